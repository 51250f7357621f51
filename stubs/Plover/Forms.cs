// Stand-in for the maker's Plover forms library (Plover.Forms.UIBase, .MessageBox, .Progress),
// written for this module: only the members that it calls.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace ZENROVIA.Plover.Forms.UIBase
{
    public enum EnumFormStyles
    {
        Normal,
        NoneBorderGray
    }

    /// <summary>
    /// A form with a header (icon, title, description) above the content panel panel1.
    /// </summary>
    public class FrmHeaderContainer : Form
    {
        protected PanelControl panelHeader;
        protected LabelControl labTitle;
        protected LabelControl labDescription;
        protected PictureBox pbIcon;
        protected Panel panel1;

        public FrmHeaderContainer()
        {
            panelHeader = new PanelControl();
            labTitle = new LabelControl();
            labDescription = new LabelControl();
            pbIcon = new PictureBox();
            panel1 = new Panel();

            pbIcon.Location = new Point(10, 8);
            pbIcon.Size = new Size(40, 40);
            labTitle.Location = new Point(58, 6);
            labTitle.AutoSize = true;
            labDescription.Location = new Point(60, 32);
            labDescription.AutoSize = true;
            panelHeader.Dock = DockStyle.Top;
            panelHeader.Height = 56;
            panelHeader.Controls.Add(pbIcon);
            panelHeader.Controls.Add(labTitle);
            panelHeader.Controls.Add(labDescription);
            panel1.Dock = DockStyle.Fill;
            Controls.Add(panel1);
            Controls.Add(panelHeader);
        }

        public EnumFormStyles FormStyle { get; set; }

        protected virtual void InitStyle()
        {
        }

        protected override void OnLoad(EventArgs e)
        {
            InitStyle();
            base.OnLoad(e);
        }
    }

    public class BaseUserControl : UserControl
    {
    }
}

namespace ZENROVIA.Plover.Forms.MessageBox
{
    /// <summary>
    /// Hands on to System.Windows.Forms.MessageBox. Answer, when a test sets it, answers in place
    /// of the user.
    /// </summary>
    public static class SysMessageBox
    {
        public static Func<string, DialogResult> Answer;

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            if (Answer != null)
                return Answer(text);
            return System.Windows.Forms.MessageBox.Show(text, caption, buttons, icon);
        }

        public static DialogResult ShowQuestion(string text, string caption = "询问")
        {
            return Show(text, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        public static DialogResult ShowError(string text, string caption = "错误")
        {
            return Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static DialogResult ShowWarning(string text, string caption = "警告")
        {
            return Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public static DialogResult ShowInformation(string text, string caption = "提示")
        {
            return Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}

namespace ZENROVIA.Plover.Forms.Progress
{
    /// <summary>
    /// A small window with the message, shown until Hide.
    /// </summary>
    public static class StaticProgress
    {
        private static Form window;

        public static void Show(string message)
        {
            Hide();
            window = new Form();
            window.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            window.StartPosition = FormStartPosition.CenterScreen;
            window.ShowInTaskbar = false;
            window.TopMost = true;
            window.Size = new Size(300, 90);
            window.Controls.Add(new Label { Text = message, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
            window.Show();
            window.Refresh();
        }

        public static void Hide()
        {
            if (window == null)
                return;
            window.Close();
            window.Dispose();
            window = null;
        }
    }
}
