using System;
using System.Windows.Forms;
using ZENROVIA.Audit.Investigation.UI;

namespace ZENROVIA.Audit.Investigation
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            FrmInquiryTableManager frm = new FrmInquiryTableManager();
            // Subscribed after the form's own Load handler, which builds the tree InitInquiryTable needs.
            frm.Load += new EventHandler(frm_Load);
            Application.Run(frm);
        }

        static void frm_Load(object sender, EventArgs e)
        {
            ((FrmInquiryTableManager)sender).InitInquiryTable();
        }
    }
}
