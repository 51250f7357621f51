/*
 * Base class for the UI tests. The constructor points the store at a fresh temp file, answers
 * message boxes from Reply while recording their texts, and resets the static survey type. Dispose
 * disposes every open form and deletes the file. The helpers reach private fields by reflection,
 * walk control trees and answer modal dialogs from a timer. Test parallelization is off because
 * this state is static and shared.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Stubs;
using Xunit;
using ZENROVIA.Audit.Investigation;
using ZENROVIA.Audit.Investigation.BusinessObject;
using ZENROVIA.Audit.Investigation.UI;
using ZENROVIA.Plover.Forms.MessageBox;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Investigation.Tests
{
    /// <summary>
    /// Each test works on a data file of its own; the message boxes are answered with Reply and
    /// their texts kept in Messages.
    /// </summary>
    public abstract class StoreTest : IDisposable
    {
        protected readonly List<string> Messages = new List<string>();
        /// <summary>
        /// Yes unless a test sets No to decline a question.
        /// </summary>
        protected DialogResult Reply = DialogResult.Yes;

        protected StoreTest()
        {
            XmlBudgetService.DataFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            // Every box that is shown is recorded, whatever its buttons.
            SysMessageBox.Answer = text => { Messages.Add(text); return Reply; };
            // Static, so a type left by an earlier test would otherwise carry over.
            InquiryService.SurveyType = SurveyType.InternalControlSurvey;
        }

        public void Dispose()
        {
            // Copied to a list first, since disposing a form removes it from OpenForms during the
            // loop.
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                form.Dispose();
            SysMessageBox.Answer = null;
            File.Delete(XmlBudgetService.DataFile);
        }

        protected static BudgetData Stored
        {
            // Loads the file again on each access, so it shows what the forms have saved so far.
            get { return BudgetData.Load(); }
        }

        /// <summary>
        /// Opens the manager as Program does.
        /// </summary>
        protected static FrmInquiryTableManager OpenManager()
        {
            FrmInquiryTableManager frm = new FrmInquiryTableManager();
            // Hooked before Show so that InitInquiryTable runs as the form loads; DoEvents then
            // lets queued messages run before the test looks at the form.
            frm.Load += delegate { frm.InitInquiryTable(); };
            frm.Show();
            Application.DoEvents();
            return frm;
        }

        protected static T Field<T>(object o, string name)
        {
            // Looks only at fields declared on the object's own type; an unknown name gives a null
            // field and a NullReferenceException.
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        /// <summary>
        /// Clicks the shown toolbar button with the caption.
        /// </summary>
        protected static void ClickToolbar(Form frm, string caption)
        {
            // The main toolbar is taken to be the first strip with more than five items.
            ToolStrip bar = Controls(frm).OfType<ToolStrip>().First(t => t.Items.Count > 5);
            bar.Items.Cast<ToolStripItem>().Single(i => i.Text == caption && i.Available).PerformClick();
        }

        protected static IEnumerable<Control> Controls(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control d in Controls(c))
                    yield return d;
            }
        }

        /// <summary>
        /// Runs act on the dialog of type T once the code under test shows it.
        /// </summary>
        protected static void OnDialog<T>(Action<T> act) where T : Form
        {
            // A Windows Forms timer ticks on the UI thread through the message loop, so it keeps
            // ticking inside the modal loop of the dialog that blocks the test. The newest visible
            // T is used, and the timer stops before act so that act runs only once.
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                T form = Application.OpenForms.OfType<T>().LastOrDefault(f => f.Visible);
                if (form == null)
                    return;
                timer.Stop();
                act(form);
            };
            timer.Start();
        }

        protected static void ClickButton(Form form, string text)
        {
            // Buttons are matched by text, and exactly one must match.
            Controls(form).OfType<Button>().Single(b => b.Text == text).PerformClick();
        }
    }
}
