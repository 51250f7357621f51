/*
 * Editor that can be asked to close; CloseEditor returns a bool.
 */
using System.Windows.Forms;

namespace ZENROVIA.Audit.Investigation.UI
{
    internal interface IEditor
    {
        bool CloseEditor();
    }
}
