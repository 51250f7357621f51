/*
 * An editor tab page for one inquiry table that hosts a ShowInquiryTableView filling the page.
 * Unsaved state is tracked by two flags, this page's changedNotSave and the list's
 * ChangedNotSaved, and BoolChangeUnSave, CloseEditor and Save all treat either one as unsaved.
 * Double-clicking the list opens an items editor on a copy of the table's items together with the
 * full item set. On OK, the result is merged back through ChangeInquiryItem. Save rebuilds the
 * table's Items from the list rows' Tags, in row order, before saving.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraTab;
using ZENROVIA.Audit.Investigation.BusinessObject;
using ZENROVIA.Audit.Investigation.Interface;
using ZENROVIA.Plover.Log;
using ZENROVIA.Plover.Forms.MessageBox;

namespace ZENROVIA.Audit.Investigation.UI
{
    class InquiryTableView : XtraTabPage,IEditor
    {
        #region Variables

        ShowInquiryTableView tableView;
        IInquiryTable inquiryTable;
        IInquirySet allInquiryItems = null;

        /// <summary>
        /// Holds the number of items the table had when the page was built; zero marks a new table
        /// as unsaved.
        /// </summary>
        int tableItems = 0;

        #endregion
         
        #region IEditor 成员
        public IInquiryTable EditedInquiryTable
        {
            get { return inquiryTable; }
        }

        /// <summary>
        /// Returns the same object as EditedInquiryTable, so edits apply to the table instance that
        /// was passed in.
        /// </summary>
        public IInquiryTable OriginalInquiryTable
        {
            get { return inquiryTable; }
        }

        public ShowInquiryTableView TableView
        {
            get { return tableView; }
        }

        public bool BoolChangeUnSave
        {
            get
            {
                if (changedNotSave || tableView.ChangedNotSaved )
                {
                    return true;
                }
                else
                    return false;
            }
        }

        /// <summary>
        /// Returns false to keep the editor open. That happens on Cancel, or when Yes was chosen
        /// but the save left a change flag set. Choosing No discards the changes with UndoChange.
        /// </summary>
        public bool CloseEditor()
        {
            System.Windows.Forms.DialogResult dialogResult;
            if (changedNotSave || tableView.ChangedNotSaved)
            {
                dialogResult = SysMessageBox.Show(string.Format("是否保存对“{0}”所做的修改？", inquiryTable.Title)
                    , "提示", MessageBoxButtons.YesNoCancel
                    , MessageBoxIcon.Question);


                if (dialogResult == DialogResult.Yes)
                {
                    // Save can return early without clearing the flags when the table has no items
                    // or the title dialog is cancelled, so the flags are checked again.
                    Save();
                    if (changedNotSave || tableView.ChangedNotSaved)
                        return false;
                }
                else if (dialogResult == DialogResult.Cancel)
                    return false;
                else if (dialogResult == DialogResult.No)
                    ((InquiryTable)inquiryTable).UndoChange();
            }
            return true;
        }
        #endregion

        public bool changedNotSave = false;

        #region 构造函数
        public InquiryTableView(IInquiryTable inquiryTable, IInquirySet inquiryItemCollection)
        {
            //初始化界面
            this.inquiryTable = inquiryTable;
            // The tab caption is taken from the title once, at construction.
            this.Text = inquiryTable.Title;
            allInquiryItems = inquiryItemCollection;

           
            InitialInquiryTableView();
        }
        #endregion

        #region Local Functions

        /// <summary>
        /// 根据当前的inquiryItem的view对表格中的对象进行更新
        /// </summary>
        void UpdateInquiryTable()
        {
            // Rebuilding from the rows' Tags makes the rows' current order, including moves, the
            // table's item order.
            inquiryTable.Items.Clear();

            foreach (ListViewItem item in tableView.Items)
            {
                inquiryTable.Items.Add((IInquiryItem)item.Tag);
            }
        }

        /// <summary>
        /// 初始化当前的表样里的信息
        /// </summary>
        void InitialInquiryTableView()
        {
            //界面显示备选的items.
            tableView = new ShowInquiryTableView(inquiryTable);
            Controls.Add(tableView);
            tableView.DoubleClick += new EventHandler(tableView_DoubleClick);
           
            //界面显示已选择的项

            tableItems = inquiryTable.Items.Count;

            // A table that opens with no items counts as unsaved, so closing the tab asks whether
            // to save.
            if (tableItems <= 0)
                changedNotSave = true;
        }

        void tableView_DoubleClick(object sender, EventArgs e)
        {
            EditInquiryTable();
        }

        /// <summary>
        /// 当备选项中的已选择项都移动到备选项中时执行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void inquiryTableItemCollectionView_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // The first tableItems calls only count down; each call after that marks the table as
            // changed.
            if (tableItems >0)
                tableItems--;
            else
                changedNotSave = true;
        }

        /// <summary>
        /// 更新取出item后表样里的内容是否正确，此方法暂时不用。
        /// </summary>
        /// <param name="inquiryItemCollection"></param>
        void UpdateInquiryTableItems(IInquirySet inquiryItemCollection)
        {
            // An empty table needs no update.
            if (inquiryTable.Items.Count < 1)
                return;

            // If the first item is already in the set, the table is assumed to reference the set's
            // items and is left as it is.
            if (inquiryItemCollection.Items.Contains(inquiryTable.Items[0]))
                return;
            
            int i = inquiryTable.Items.Count;
           
            while (i > 0)
            {
                // Each item is replaced by the set's item with the same ID, working from the last
                // index down to 0.
                inquiryTable.Items[i-1] = ((InquiryItemCollection)inquiryItemCollection).FindItemByID(((InquiryItem)inquiryTable.Items[i-1]).ID);
                i--;
            }
        }
        #endregion
        #region 表格保存
        public void Save()
        {
            if (null == inquiryTable)
                return;
            UpdateInquiryTable();
            // The check runs after the rebuild, so it looks at the items the list actually shows.
            if (inquiryTable.Items.Count < 1)
            {
                SysMessageBox.ShowInformation("请选择项后保存该表。", "提示");
                return;
            }

            if (string.IsNullOrEmpty(inquiryTable.Title))
            {
                // A table without a title gets its property dialog first; Cancel stops the save
                // and keeps the flags set.
                if (new FrmInquiryTableProperty(inquiryTable).ShowDialog() == DialogResult.Cancel)
                    return;
            }
            try
            {
                // The flags are cleared once the table is saved. If the save throws, the error is
                // logged and shown, and the flags stay set.
                ((InquiryTable)inquiryTable).Save();
                changedNotSave = false;
                tableView.ChangedNotSaved = false;
                SysMessageBox.ShowInformation("保存成功。");
            }
            catch (Exception ex)
            {
                LogRecorder.WriteError(new LogMessage("保存表失败。", ex));
                SysMessageBox.ShowError(ex.Message, "提示");

            }
        }

        #endregion
        #region 表格编辑
        public void EditInquiryTable()
        {
            //新的项选择界面.
            InquiryTable tempTable = new InquiryTable();
            // The editor works on a new InquiryTable holding the same item objects, so Cancel
            // leaves the shown table untouched.
            foreach (IInquiryItem item in tableView.InquiryTable.Items)
            {
                tempTable.Items.Add(item);
            }

            //修改项类型

            tempTable.SurveyType = tableView.InquiryTable.SurveyType;

            FrmInquiryTableItemsEditor frm = new FrmInquiryTableItemsEditor(tempTable, allInquiryItems);

            // Both flags are set only on OK, before the result is merged.
            if (System.Windows.Forms.DialogResult.OK == frm.ShowDialog())
            {
                changedNotSave = true;
                tableView.ChangedNotSaved = true;
                ChangeInquiryItem(frm.InquiryTable);
            }
        }

        /// <summary>
        /// 变更本表中的项
        /// </summary>
        public void ChangeInquiryItem(InquiryTable table)
        {
            // ChangeInquiryItem sets the flag itself, so callers other than EditInquiryTable also
            // mark the table as changed.
            changedNotSave = true;
            //更新old中的数值
            foreach (InquiryItem item in tableView.InquiryTable.Items)
            {
                // Items in the result that have the same ID as a current item are replaced by the
                // current object, so the Contains checks below match them.
                for (int i=0;i<=table.Items.Count-1;i++)
                {
                    if (item.ID == ((InquiryItem)table.Items[i]).ID)
                    {
                        table.Items[i] = item;
                    }
                }
            }
            
            //删除
            for (int i = tableView.InquiryTable.Items.Count - 1; i >= 0; i--)
            {
                // Example: the current items are A(1) and B(2), and the editor returns B'(2) and
                // C(3). B' becomes B, A is removed here, and C is added below, which leaves B and
                // C.
                if (!table.Items.Contains(tableView.InquiryTable.Items[i]))
                {
                    tableView.InquiryTable.Items.RemoveAt(i);
                }
            }
            //增加
            for (int i = 0; i < table.Items.Count; i++)
            {
                if (!tableView.InquiryTable.Items.Contains(table.Items[i]))
                {
                    tableView.InquiryTable.Items.Add(table.Items[i]);
                }
            }
            //更新显示界面
            tableView.InquiryTable = tableView.InquiryTable;
            System.Diagnostics.Debug.WriteLine("-----------------"+tableView.InquiryTable.Items.Count);
        }
        #endregion
    }
}
