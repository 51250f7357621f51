/*
 * Dialog listing every item of a survey set as checkable rows, with a row checked when its item ID
 * is in the given table. The PairMap ties each row to the set's item object, so OK clears the
 * table's item list and refills it with the set's objects for the checked rows. Cancel leaves the
 * table untouched.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZENROVIA.Audit.Investigation.BusinessObject;
using ZENROVIA.Audit.Investigation.Interface;

namespace ZENROVIA.Audit.Investigation.UI
{
    /// <summary>
    /// 选择表的项。Lists every item of the set with a check box, those of the table checked; OK
    /// puts the checked items, taken from the set, into the table.
    /// </summary>
    class FrmInquiryTableItemsEditor : Form
    {
        InquiryTable inquiryTable;
        InquiryItemCollectionView itemsView = new InquiryItemCollectionView();
        PairMap pairMap = new PairMap();

        public FrmInquiryTableItemsEditor(InquiryTable inquiryTable, IInquirySet inquirySet)
        {
            InitializeComponent();
            this.inquiryTable = inquiryTable;

            // Items are matched by ID, since the table may hold other objects for the same items.
            List<string> ids = new List<string>();
            // Both loops cast each entry to InquiryItem, so the table and the set must hold
            // InquiryItem objects.
            foreach (InquiryItem item in inquiryTable.Items)
            {
                ids.Add(item.ID);
            }
            foreach (InquiryItem item in inquirySet.Items)
            {
                IInquiryItemView view = itemsView.CreateItemView();
                CtrlInquiryItemManager.ShowItem(item, view);
                view.IsSelected = ids.Contains(item.ID);
                pairMap.AddPair(item, view);
                itemsView.AddItemView(view);
            }
        }

        public InquiryTable InquiryTable
        {
            get { return inquiryTable; }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Cleared first, so unchecking every row leaves the table with no items.
            inquiryTable.Items.Clear();
            foreach (IInquiryItemView view in itemsView.SelectedItemViews)
            {
                inquiryTable.Items.Add((IInquiryItem)pairMap.GetPair(view));
            }
            this.DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            Panel panelButtons = new Panel();
            Button btnOK = new Button();
            Button btnCancel = new Button();
            this.SuspendLayout();

            this.itemsView.Dock = DockStyle.Fill;
            btnOK.Text = "确定";
            btnOK.SetBounds(520, 8, 75, 25);
            btnOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnOK.Click += new EventHandler(btnOK_Click);
            btnCancel.Text = "取消";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.SetBounds(605, 8, 75, 25);
            btnCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            panelButtons.Dock = DockStyle.Bottom;
            panelButtons.Size = new System.Drawing.Size(690, 40);
            panelButtons.Controls.AddRange(new Control[] { btnOK, btnCancel });

            this.CancelButton = btnCancel;
            this.ClientSize = new System.Drawing.Size(690, 420);
            this.Controls.Add(this.itemsView);
            this.Controls.Add(panelButtons);
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "选择项";
            this.ResumeLayout(false);
        }
    }
}
