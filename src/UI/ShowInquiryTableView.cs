/*
 * A ListView that shows one inquiry table's items, one row per item, with the item kept in the
 * row's Tag. Assigning InquiryTable rebuilds every row. Rows are reordered with a context menu or
 * Ctrl+Up and Ctrl+Down. Each move is applied to the row first and then to the table's Items list,
 * which keeps the two orders the same, and sets ChangedNotSaved. The menu is attached only while a
 * row is selected, and a mouse press selects the row under the cursor.
 */
using System;
using System.Collections.Generic;
using ZENROVIA.Audit.Investigation.BusinessObject;
using ZENROVIA.Audit.Investigation.Interface;
using System.Windows.Forms;
using ZENROVIA.Plover.Log;

namespace ZENROVIA.Audit.Investigation.UI
{
    class ShowInquiryTableView : ListView
    {
        #region Variables

        IInquiryTable inquiryTable;

        /// <summary>
        /// Set by moves here and by InquiryTableView; InquiryTableView clears it after a save, and
        /// setting it does not refill the rows.
        /// </summary>
        public bool ChangedNotSaved
        {
            get { return changedNotSave; }
            set { changedNotSave = value; }
        }

        public IInquiryTable InquiryTable
        {
            get { return inquiryTable; }
            set
            {
                inquiryTable = value;
                // Every assignment clears and refills the rows, including assigning the current
                // table again.
                FillItemView();
            }
        }

        /// <summary>
        /// A single menu that is reused; it is attached as ContextMenuStrip only while a row is
        /// selected.
        /// </summary>
        ContextMenuStrip menu = new ContextMenuStrip();

        bool changedNotSave = false;
        #endregion

        #region Constructors
        public ShowInquiryTableView(IInquiryTable inquiryTable)
        {
            AddListViewColumns();

            // Goes through the setter, so the rows are filled here, after the columns exist.
            this.InquiryTable = inquiryTable;

            CreateRightButtonMenu();
            this.MouseDown += new MouseEventHandler(ShowInquiryTableView_MouseDown);

            this.FullRowSelect = true;
            this.Dock = DockStyle.Fill;
            this.MultiSelect = false;
            this.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ResumeLayout(false);

            this.DoubleBuffered = true;
            // The highlighted row stays visible when focus moves away, for example to the context
            // menu.
            HideSelection = false;
        }

        #endregion

        #region Common functions

        private void FillItemView()
        {
            this.Items.Clear();

            foreach (IInquiryItem item in inquiryTable.Items)
            {
                ListViewItem lvItem = CreateItemView(item);
                // A null item ends the fill, so it and any items after it get no row.
                if (null == lvItem)
                    return;
                this.Items.Add(lvItem);
            }
        }
        /// <summary>
        /// 根据指定的枚举类型值，获得对应的字符串描述。
        /// </summary>
        /// <param name="surveyType">枚举类型值</param>
        /// <returns></returns>
        private string GetSurveyTypeString(SurveyType surveyType)
        {
            // A type outside the three listed cases gives an empty label.
            string strSurveyType = "";
            switch (surveyType)
            {
                case SurveyType.InternalControlSurvey:
                    strSurveyType = "内部控制项";
                    break;
                case SurveyType.InternalControlTestSurvey:
                    strSurveyType = "内部控制测试项";
                    break;
                case SurveyType.AuditProceduresSurvey:
                    strSurveyType = "审计程序项";
                    break;
            }
            return strSurveyType;
        }

        private ListViewItem CreateItemView(IInquiryItem item)
        {
            if (item == null)
                return null;
            else
            {
                // The values follow the column order set in AddListViewColumns.
                String[] values = {item.Content,item.Title , GetSurveyTypeString(item.SurveyType)
                            , item.Creator, item.CreatTime};
                ListViewItem listViewItem = new ListViewItem(values);
                // The Tag lets moves and InquiryTableView.UpdateInquiryTable get from a row back
                // to its item.
                listViewItem.Tag = item;
                return listViewItem;
            }
        }
        #endregion

        #region Private function

        private void AddListViewColumns()
        {
            this.View = View.Details;
            this.Columns.Add("内容", 270);
            this.Columns.Add("标题", 100);
            this.Columns.Add("项类型", 100);
            this.Columns.Add("创建人", 100);
            this.Columns.Add("创建时间", 80);
        }
        //移动上下

        /// <summary>
        /// 向上移动项
        /// </summary>
        /// <param name="selectedItem">The selected item.</param>
        public void MoveToUp(IInquiryItem selectedItem)
        {
            changedNotSave = true;
            // ItemMoveUp calls this only when the row is not first, so index is at least 1.
            // Example: the item at 3 is removed and reinserted at 2.
            int index = inquiryTable.Items.IndexOf(selectedItem);
            inquiryTable.Items.Remove(selectedItem);
            inquiryTable.Items.Insert(index - 1, selectedItem);
        }

        /// <summary>
        /// 向下移动项
        /// </summary>
        /// <param name="selectedItem">The selected item.</param>
        public void MoveToDown(IInquiryItem selectedItem)
        {
            changedNotSave = true;
            // Example with 5 items: the item at 3 is removed, which leaves 4 items, and is
            // reinserted at 4, the end. ItemMoveDown never passes the last item.
            int index = inquiryTable.Items.IndexOf(selectedItem);
            inquiryTable.Items.Remove(selectedItem);
            inquiryTable.Items.Insert(index + 1, selectedItem);
        }

        /// <summary>
        /// 创建右键菜单
        /// </summary>
        private void CreateRightButtonMenu()
        {
            ToolStripMenuItem up = new ToolStripMenuItem("上移");
            ToolStripMenuItem down = new ToolStripMenuItem("下移");

            up.Click += new EventHandler(up_Click);
            down.Click += new EventHandler(down_Click);

            // The selection handler controls whether the menu and its shortcut keys are available.
            SelectedIndexChanged += new EventHandler(ShowInquiryTableView_SelectedIndexChanged);

            // The shortcuts reach the menu through PreProcessMessage and ProcessCmdKey, which only
            // see the menu while it is attached.
            up.ShortcutKeys = Keys.Control | Keys.Up;
            down.ShortcutKeys = Keys.Control | Keys.Down;

            menu.Items.Add(up);
            menu.Items.Add(down);

        }


        /// <summary>
        /// 当没选择时，上移下移不可用。
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void ShowInquiryTableView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Attaching the menu only with a selection keeps Up and Down from acting on nothing.
            if (this.SelectedItems.Count < 1)
                this.ContextMenuStrip = null;
            if (this.SelectedItems.Count > 0)
                this.ContextMenuStrip = menu;
        }

        /// <summary>
        /// 项上移
        /// </summary>
        public void ItemMoveUp()
        {
            if (SelectedItems == null || SelectedItems.Count == 0)
                return;
            //是否已是第一行
            if (SelectedItems[0].Index == 0)
                return;

            // The row and its index are captured before removal, because removing the row changes
            // SelectedItems.
            ListViewItem selectedListViewItem = SelectedItems[0];
            IInquiryItem selectItem = (IInquiryItem)selectedListViewItem.Tag;
            int selectedIndex = SelectedItems[0].Index;

            // BeginUpdate holds off redrawing until the remove and insert are both done.
            this.BeginUpdate();
            try
            {
                //先在界面上移动
                this.Items.Remove(selectedListViewItem);
                this.Items.Insert(selectedIndex - 1, selectedListViewItem);

                //再在实体对象上移动
                MoveToUp(selectItem);

            }
            catch (Exception ex)
            {
                LogRecorder.WriteError(new LogMessage("上移项出错。", ex));
                // The error is logged and then rethrown to the caller; EndUpdate still runs in
                // finally.
                throw ex;
            }
            finally
            {
                this.EndUpdate();
            }

            //上移后默认当前项为选中状态
            this.Items[selectedIndex - 1].Selected = true;

        }

        /// <summary>
        /// 项下移
        /// </summary>
        public void ItemMoveDown()
        {
            if (SelectedItems == null || SelectedItems.Count == 0)
                return;


            // The last row cannot move down.
            if (SelectedItems[0].Index == this.Items.Count - 1)
                return;

            ListViewItem selectedListViewItem = SelectedItems[0];
            IInquiryItem selectItem = (IInquiryItem)selectedListViewItem.Tag;
            int selectedIndex = SelectedItems[0].Index;

            this.BeginUpdate();
            try
            {
                //先在界面上移动
                this.Items.Remove(selectedListViewItem);
                this.Items.Insert(selectedIndex + 1, selectedListViewItem);
                // In ItemMoveDown, reselection happens inside the update, right after the insert.
                selectedListViewItem.Selected = true;

                //再在实体对象上移动
                MoveToDown(selectItem);

            }
            catch (Exception ex)
            {
                LogRecorder.WriteError(new LogMessage("下移项出错。", ex));
                throw ex;
            }
            finally
            {
                this.EndUpdate();
            }
        }

        private void down_Click(object sender, EventArgs e)
        {
            ItemMoveDown();
        }

        private void up_Click(object sender, EventArgs e)
        {
            ItemMoveUp();
        }

        /// <summary>
        /// 触发右键菜单，并mouseDown到鼠标点击位置的行。
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.MouseEventArgs"/> instance containing the event data.</param>
        private void ShowInquiryTableView_MouseDown(object sender, MouseEventArgs e)
        {

            // A press on empty space returns null and disables the menu. A press on a row selects
            // it first, so the menu acts on the row that was clicked.
            ListViewItem item = GetItemAt(e.X, e.Y);

            if (item == null)
            {
                menu.Enabled = false;
                return;
            }
            item.Selected = true;
            menu.Enabled = true;


        }

        /// <summary>
        /// Offers a key to the menu's shortcuts first: Mono's ListView would otherwise move its
        /// selection on Ctrl+Up or Ctrl+Down before the item is moved.
        /// </summary>
        public override bool PreProcessMessage(ref Message msg)
        {
            // 0x100 is WM_KEYDOWN. The key combined with the current modifiers goes to
            // ProcessCmdKey, and returning true when a shortcut handled it consumes the key.
            if (msg.Msg == 0x100 && ProcessCmdKey(ref msg, (Keys)msg.WParam.ToInt32() | Control.ModifierKeys))
                return true;
            return base.PreProcessMessage(ref msg);
        }

        /// <summary>
        /// 添加上下移功能快捷键
        /// </summary>
        /// <param name="e">The <see cref="System.Windows.Forms.KeyEventArgs"/> instance containing the event data.</param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);

            // The key code combined with the live modifier state must equal Ctrl plus the arrow
            // exactly, so Ctrl+Shift+Up does not match.
            if ((e.KeyCode | Control.ModifierKeys) == (Keys.Control | Keys.Up))
            {
                ItemMoveUp();
            }
            else if ((e.KeyCode | Control.ModifierKeys) == (Keys.Control | Keys.Down))
            {
                ItemMoveDown();
            }
        }
        #endregion
    }

}
