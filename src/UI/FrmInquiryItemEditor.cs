/*
 * Dialog to enter an item's content and title. Given a row, OK writes the text boxes into that
 * row; without one, OK creates an InquiryItemView of the dialog's SurveyType, readable through
 * InquiryItem afterwards. Content must be non-blank, while the title may be empty.
 */
using System;
using System.Windows.Forms;
using ZENROVIA.Audit.Investigation.BusinessObject;
using ZENROVIA.Audit.Investigation.Interface;
using ZENROVIA.Plover.Forms.MessageBox;

namespace ZENROVIA.Audit.Investigation.UI
{
    /// <summary>
    /// 项编辑。Edits the given row, or makes a new one that InquiryItem hands back; only OK changes
    /// anything, and it closes with DialogResult.Yes.
    /// </summary>
    class FrmInquiryItemEditor : Form
    {
        IInquiryItemView inquiryItem;
        SurveyType surveyType;

        public FrmInquiryItemEditor()
        {
            InitializeComponent();
            this.Text = "新建项";
        }

        public FrmInquiryItemEditor(IInquiryItemView inquiryItem)
            : this()
        {
            this.inquiryItem = inquiryItem;
            this.Text = "修改项";
            txtContent.Text = inquiryItem.Content;
            txtTitle.Text = inquiryItem.Title;
        }

        public IInquiryItemView InquiryItem
        {
            get { return inquiryItem; }
        }

        /// <summary>
        /// Set it before OK when creating a row, since OK copies it to the new row.
        /// </summary>
        public SurveyType SurveyType
        {
            get { return surveyType; }
            set
            {
                surveyType = value;
                // The enum's int value indexes the three names, so a value outside 0 to 2 throws
                // IndexOutOfRangeException.
                labType.Text = "项类型：" + new string[] { "内部控制项", "内部控制测试项", "审计程序项" }[(int)value];
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtContent.Text.Trim()))
            {
                SysMessageBox.ShowWarning("请输入项内容。", "提示");
                return;
            }
            // Only a new row gets the dialog's SurveyType; an edited row keeps its own.
            if (inquiryItem == null)
            {
                inquiryItem = new InquiryItemView();
                inquiryItem.SurveyType = surveyType;
            }
            // Stored untrimmed; the trim above serves only the blank check.
            inquiryItem.Content = txtContent.Text;
            inquiryItem.Title = txtTitle.Text;
            this.DialogResult = DialogResult.Yes;
        }

        private TextBox txtContent;
        private TextBox txtTitle;
        private Label labType;

        private void InitializeComponent()
        {
            Label labContent = new Label();
            Label labTitle = new Label();
            Button btnOK = new Button();
            Button btnCancel = new Button();
            this.txtContent = new TextBox();
            this.txtTitle = new TextBox();
            this.labType = new Label();
            this.SuspendLayout();

            labContent.Text = "内容：";
            labContent.SetBounds(12, 15, 60, 20);
            this.txtContent.Multiline = true;
            this.txtContent.ScrollBars = ScrollBars.Vertical;
            this.txtContent.SetBounds(75, 12, 400, 120);
            labTitle.Text = "标题：";
            labTitle.SetBounds(12, 145, 60, 20);
            this.txtTitle.SetBounds(75, 142, 400, 21);
            this.labType.SetBounds(75, 175, 250, 20);
            btnOK.Text = "确定";
            btnOK.SetBounds(310, 205, 75, 25);
            btnOK.Click += new EventHandler(btnOK_Click);
            btnCancel.Text = "取消";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.SetBounds(400, 205, 75, 25);

            this.CancelButton = btnCancel;
            this.ClientSize = new System.Drawing.Size(490, 245);
            this.Controls.AddRange(new Control[] { labContent, this.txtContent, labTitle, this.txtTitle, this.labType, btnOK, btnCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
