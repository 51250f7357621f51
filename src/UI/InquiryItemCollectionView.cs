/*
 * A checkbox ListView in Details view whose rows are inquiry item views, with five columns in the
 * same order as the subitems InquiryItemView adds. Rows come in through AddItemView, either given
 * directly or built by an editor dialog. Each added row's OnChanged is forwarded as this list's
 * OnChanged, and Remove detaches that handler and raises OnRemoved. ItemViews, SelectedItemViews,
 * SelectAll and ClearAllSelected work on the check boxes. Clicking a column header sorts by that
 * column, and clicking the same header again reverses the direction.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZENROVIA.Audit.Investigation.Interface;
using ZENROVIA.Audit.Investigation.BusinessObject;
using ZENROVIA.Plover.Forms.MessageBox;


namespace ZENROVIA.Audit.Investigation.UI
{
    class InquiryItemCollectionView : ListView, IInquirySetView
    {
        #region Variables

        /// <summary>
        /// -1 means no column has been sorted yet, so the first click on any header, column 0
        /// included, sorts ascending.
        /// </summary>
        private int sortedColumn = -1;
        private bool ascended = true;
        #endregion
        #region 构造函数
        public InquiryItemCollectionView()
        {
            InitializeComponent();
            this.CheckBoxes = true;
            this.View = View.Details;
            this.Columns.Add("内容", 300);
            this.Columns.Add("标题", 100);
            this.Columns.Add("项类型", 100);
            this.Columns.Add("创建人", 100);
            this.Columns.Add("创建时间", 100);
            this.ColumnClick += new ColumnClickEventHandler(InquiryItemCollectionView_ColumnClick);
            this.DoubleBuffered = true;
            BorderStyle = BorderStyle.None;

            ascended = true;
        }

        #endregion
        #region IInquirySetView implementation
        public IList<IInquiryItemView> ItemViews
        {
            get
            {
                IList<IInquiryItemView>  list = new List<IInquiryItemView>();
                // Every row is cast to IInquiryItemView, so rows are expected to be added only as
                // item views such as InquiryItemView.
                foreach (IInquiryItemView item in this.Items)
                {
                    list.Add(item);
                }

                return list;
            }
        }

        public List<IInquiryItemView> SelectedItemViews
        {
            get 
            {
                List<IInquiryItemView> list = new List<IInquiryItemView>();

                foreach (IInquiryItemView item in this.Items)
                {
                    // IsSelected is the check state for InquiryItemView, not the highlighted
                    // selection that EditItem uses.
                    if(item.IsSelected)
                        list.Add(item);
                }
                
                return list;
            }
        }

        public SurveyType SurveyType { get; set; }

        private void InquiryItemCollectionView_ColumnClick(object sender, ColumnClickEventArgs e)
        {

            // Example: clicking column 2 twice gives ascending and then descending; clicking
            // column 3 next starts again at ascending.
            ascended = (e.Column.Equals(sortedColumn)) ? !ascended : true;
            sortedColumn = e.Column;

            // Assigning a new comparer to ListViewItemSorter makes the ListView re-sort right
            // away, so no separate Sort call is made.
            this.ListViewItemSorter = new ListViewItemComparer(e.Column, ascended);
        }

        public void AddItemView()
        {
            FrmInquiryItemEditor frmInquiryItem = new FrmInquiryItemEditor();

            frmInquiryItem.SurveyType = SurveyType;

            frmInquiryItem.ShowDialog();

            // Only a Yes result adds the edited item; any other result drops it, and the form is
            // disposed either way.
            if (frmInquiryItem.DialogResult == DialogResult.Yes)
                AddItemView(frmInquiryItem.InquiryItem);
            frmInquiryItem.Dispose();
        }

        public void AddItemView(IInquiryItemView view)
        {
            // The view must also be a ListViewItem, such as InquiryItemView, for the list to show
            // it.
            this.Items.Add(view as ListViewItem);
            // If the same view is added twice, it is subscribed twice and each of its changes is
            // forwarded twice.
            view.OnChanged += new EventHandler<SetViewChangedEventArgs>(view_OnChanged);
            if (OnAdded != null)
                OnAdded(this, new SetViewChangedEventArgs(view));
        }

        /// <summary>
        /// Re-raises the item's change with this list as sender; the args still carry the changed
        /// item.
        /// </summary>
        void view_OnChanged(object sender, SetViewChangedEventArgs e)
        {
            if (OnChanged != null)
                OnChanged(this, e);
        }
        public void SelectAll()
        {
            foreach (ListViewItem item in Items)
            {
                item.Checked = true;
            }
        }

        public void ClearAllSelected()
        {
            foreach (ListViewItem item in Items)
            {
                item.Checked = false;
            }
        }

        public IInquiryItemView CreateItemView()
        {
            return new InquiryItemView();
        }

        /// <summary>
        /// The handler attached in AddItemView is detached here, so a removed item no longer
        /// raises changes through this set.
        /// </summary>
        public void Remove(IInquiryItemView view)
        {
            this.Items.Remove(view as ListViewItem);
            // A new delegate instance detaches the earlier one because delegates compare equal by
            // target and method.
            view.OnChanged -= new EventHandler<SetViewChangedEventArgs>(view_OnChanged);
            if (OnRemoved != null)
                OnRemoved(this, new SetViewChangedEventArgs(view));
        }
        #endregion
        #region public functions

        /// <summary>
        /// 编辑项
        /// </summary>
        public void EditItem()
        {
            // Only the first highlighted row is edited; nothing happens when no row is
            // highlighted.
            if (this.SelectedItems.Count < 1)
                return;
            FrmInquiryItemEditor frm =new FrmInquiryItemEditor(this.SelectedItems[0] as IInquiryItemView);
            frm.SurveyType = (this.SelectedItems[0] as IInquiryItemView).SurveyType;
            frm.ShowDialog();
            frm.Dispose();
        }
        #endregion

        #region Events
        public new event EventHandler<SetViewChangedEventArgs> OnAdded;
        public new event EventHandler<SetViewChangedEventArgs> OnRemoved;
        public event EventHandler<SetViewChangedEventArgs> OnChanged;
        #endregion
        #region process events
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.FullRowSelect = true;
            this.ResumeLayout(false);
        }


        #endregion

    }
}
