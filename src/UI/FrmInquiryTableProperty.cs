/*
 * Dialog for a table's title, author and memo, and for choosing its items. Item choice runs
 * FrmInquiryTableItemsEditor on a temporary table, so the real table keeps its items until OK. On
 * OK the trimmed title is required, a new table's name is checked against its folder, and then the
 * fields and any chosen items are written.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZENROVIA.Audit.Investigation.BusinessObject;
using ZENROVIA.Audit.Investigation.Interface;
using ZENROVIA.Plover.Forms.MessageBox;

namespace ZENROVIA.Audit.Investigation.UI
{
    /// <summary>
    /// 表属性。Title, author, memo and the chosen items are written into the given table only on
    /// OK, which closes with DialogResult.OK.
    /// </summary>
    class FrmInquiryTableProperty : Form
    {
        IInquiryTable inquiryTable;
        /// <summary>
        /// The items chosen with the items button; null while none were chosen.
        /// </summary>
        IList<IInquiryItem> chosenItems = null;

        public FrmInquiryTableProperty(IInquiryTable inquiryTable)
        {
            InitializeComponent();
            this.inquiryTable = inquiryTable;
            txtTitle.Text = inquiryTable.Title;
            txtAuthor.Text = inquiryTable.Author;
            txtMemo.Text = inquiryTable.Memo;
            labItems.Text = "已选择" + inquiryTable.Items.Count + "项";
        }

        /// <summary>
        /// Set before showing; read in OnLoad for the caption and in btnOK_Click for the
        /// duplicate-name check.
        /// </summary>
        public bool IsNew { get; set; }

        protected override void OnLoad(EventArgs e)
        {
            this.Text = IsNew ? "新建表" : "修改表";
            base.OnLoad(e);
        }

        private void btnItems_Click(object sender, EventArgs e)
        {
            // Starts from the previous choice when there is one, so reopening checks the last
            // chosen rows rather than the table's stored items.
            InquiryTable tempTable = new InquiryTable();
            foreach (IInquiryItem item in chosenItems ?? inquiryTable.Items)
            {
                tempTable.Items.Add(item);
            }
            tempTable.SurveyType = inquiryTable.SurveyType;

            // Loads the type's items fresh from the service on every click.
            FrmInquiryTableItemsEditor frm = new FrmInquiryTableItemsEditor(tempTable, InquiryService.FindAllInquiryItems(inquiryTable.SurveyType));
            if (frm.ShowDialog() == DialogResult.OK)
            {
                // Keeps the temporary table's list; the real table is changed only on OK.
                chosenItems = frm.InquiryTable.Items;
                labItems.Text = "已选择" + chosenItems.Count + "项";
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string title = txtTitle.Text.Trim();
            if (title.Length == 0)
            {
                SysMessageBox.ShowWarning("请输入表名称。", "提示");
                return;
            }
            // A new table must not take the name of a table that its folder holds.
            if (IsNew && ((InquiryTableFolder)((InquiryTable)inquiryTable).Parent).ExistedInquiryTableWithName(title))
            {
                SysMessageBox.ShowWarning("相同名称的表已存在，请更改表名称。", "提示");
                return;
            }

            // Only the title is trimmed; author and memo are taken as typed.
            inquiryTable.Title = title;
            inquiryTable.Author = txtAuthor.Text;
            inquiryTable.Memo = txtMemo.Text;
            // With no choice made, the table keeps its items as they were.
            if (chosenItems != null)
            {
                inquiryTable.Items.Clear();
                foreach (IInquiryItem item in chosenItems)
                {
                    inquiryTable.Items.Add(item);
                }
            }
            this.DialogResult = DialogResult.OK;
        }

        private TextBox txtTitle;
        private TextBox txtAuthor;
        private TextBox txtMemo;
        private Label labItems;

        private void InitializeComponent()
        {
            Label labTitle = new Label();
            Label labAuthor = new Label();
            Label labMemo = new Label();
            Button btnItems = new Button();
            Button btnOK = new Button();
            Button btnCancel = new Button();
            this.txtTitle = new TextBox();
            this.txtAuthor = new TextBox();
            this.txtMemo = new TextBox();
            this.labItems = new Label();
            this.SuspendLayout();

            labTitle.Text = "表名称：";
            labTitle.SetBounds(12, 15, 70, 20);
            this.txtTitle.SetBounds(85, 12, 380, 21);
            labAuthor.Text = "作者：";
            labAuthor.SetBounds(12, 45, 70, 20);
            this.txtAuthor.SetBounds(85, 42, 380, 21);
            labMemo.Text = "备注：";
            labMemo.SetBounds(12, 75, 70, 20);
            this.txtMemo.Multiline = true;
            this.txtMemo.SetBounds(85, 72, 380, 80);
            btnItems.Text = "选择项...";
            btnItems.SetBounds(85, 162, 90, 25);
            btnItems.Click += new EventHandler(btnItems_Click);
            this.labItems.SetBounds(185, 167, 200, 20);
            btnOK.Text = "确定";
            btnOK.SetBounds(300, 200, 75, 25);
            btnOK.Click += new EventHandler(btnOK_Click);
            btnCancel.Text = "取消";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.SetBounds(390, 200, 75, 25);

            this.AcceptButton = btnOK;
            this.CancelButton = btnCancel;
            this.ClientSize = new System.Drawing.Size(480, 240);
            this.Controls.AddRange(new Control[] { labTitle, this.txtTitle, labAuthor, this.txtAuthor, labMemo, this.txtMemo, btnItems, this.labItems, btnOK, btnCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
