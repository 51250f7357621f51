/*
 * Hosts an InquiryItemCollectionView and keeps its rows in step with the items of an
 * InquiryItemCollection through a PairMap. Setting InquiryItemCollection rebuilds every row from
 * the items; rows the user adds, edits or removes raise view events whose handlers create, update
 * or remove the paired item, which the collection stores at once. The syncing flag keeps the
 * view's OnChanged from writing values back to the item while they are being copied into its row.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZENROVIA.Audit.Investigation.BusinessObject;
using ZENROVIA.Audit.Investigation.Interface;
using ZENROVIA.Plover.Forms.MessageBox;
using ZENROVIA.Plover.Forms.UIBase;

namespace ZENROVIA.Audit.Investigation.UI
{
    /// <summary>
    /// 项维护。The list shows the items of InquiryItemCollection; PairMap keeps each item with its
    /// row, so rows added, edited and removed go to the items.
    /// </summary>
    class CtrlInquiryItemManager : BaseUserControl
    {
        #region Variables
        InquiryItemCollectionView itemsView = new InquiryItemCollectionView();
        InquiryItemCollection inquiryItemCollection;
        /// <summary>
        /// Maps each item to its row; a row with no pair has not yet been turned into an item.
        /// </summary>
        PairMap pairMap = new PairMap();
        /// <summary>
        /// Set while an item is copied to its row, so the copy is not sent back.
        /// </summary>
        bool syncing = false;
        #endregion

        public CtrlInquiryItemManager()
        {
            itemsView.Dock = DockStyle.Fill;
            Controls.Add(itemsView);
            itemsView.OnAdded += new EventHandler<SetViewChangedEventArgs>(itemsView_OnAdded);
            itemsView.OnChanged += new EventHandler<SetViewChangedEventArgs>(itemsView_OnChanged);
            itemsView.OnRemoved += new EventHandler<SetViewChangedEventArgs>(itemsView_OnRemoved);
        }

        public InquiryItemCollection InquiryItemCollection
        {
            get { return inquiryItemCollection; }
            set
            {
                inquiryItemCollection = value;
                itemsView.Items.Clear();
                // A fresh map drops the old pairs, so rows of a previous collection can no longer
                // reach its items.
                pairMap = new PairMap();
                // A null collection leaves the list empty.
                if (inquiryItemCollection == null)
                    return;

                foreach (IInquiryItem item in inquiryItemCollection.Items)
                {
                    AddView(item);
                }
            }
        }

        #region public functions
        /// <summary>
        /// Tells the view the type first, then loads that type's items from the service and
        /// rebuilds the rows.
        /// </summary>
        public void RefreshItems(SurveyType surveyType)
        {
            itemsView.SurveyType = surveyType;
            InquiryItemCollection = InquiryService.FindAllInquiryItems(surveyType);
        }

        public void CreateItem()
        {
            itemsView.AddItemView();
        }

        public void ModifyItem()
        {
            itemsView.EditItem();
        }

        /// <summary>
        /// Deletes the checked rows, and so their items, after a confirmation.
        /// </summary>
        public void DelItem()
        {
            // Taken before the loop; each itemsView.Remove raises OnRemoved, whose handler deletes
            // the paired item through the collection.
            List<IInquiryItemView> views = itemsView.SelectedItemViews;
            if (views.Count < 1)
            {
                SysMessageBox.ShowInformation("请勾选要删除的项。", "提示");
                return;
            }
            if (SysMessageBox.ShowQuestion("确定删除勾选的" + views.Count + "项吗？") != DialogResult.Yes)
                return;

            foreach (IInquiryItemView view in views)
            {
                itemsView.Remove(view);
            }
        }

        public void SelectAll()
        {
            itemsView.SelectAll();
        }

        public void ClearSelectedAll()
        {
            itemsView.ClearAllSelected();
        }
        #endregion

        #region Local Functions
        private void AddView(IInquiryItem item)
        {
            // The pair is added before the row is placed, so if AddItemView raises OnAdded the
            // handler finds the pair and creates no second item.
            IInquiryItemView view = itemsView.CreateItemView();
            CopyToView(item, view);
            pairMap.AddPair(item, view);
            itemsView.AddItemView(view);
        }

        /// <summary>
        /// Writing to the row may raise the view's OnChanged; with syncing set, that handler skips
        /// copying back to the item.
        /// </summary>
        private void CopyToView(IInquiryItem item, IInquiryItemView view)
        {
            syncing = true;
            ShowItem(item, view);
            syncing = false;
        }

        /// <summary>
        /// Shows every field of the item in the row. Creator and creation time belong to the item,
        /// so they are copied only to the row.
        /// </summary>
        internal static void ShowItem(IInquiryItem item, IInquiryItemView view)
        {
            view.Content = item.Content;
            view.Title = item.Title;
            view.SurveyType = item.SurveyType;
            view.Creator = item.Creator;
            view.CreatTime = item.CreatTime;
        }

        /// <summary>
        /// Each setter raises the item's OnChanged, which makes the collection save, so one edit of
        /// a listed item saves three times.
        /// </summary>
        private void CopyToItem(IInquiryItemView view, IInquiryItem item)
        {
            item.Content = view.Content;
            item.Title = view.Title;
            item.SurveyType = view.SurveyType;
        }
        #endregion

        #region process events
        /// <summary>
        /// Runs for rows the user added. The new item is not yet subscribed, so CopyToItem triggers
        /// no save; AddItem stores it once, and the final copy shows the creator and creation time
        /// set by the new item in the row.
        /// </summary>
        private void itemsView_OnAdded(object sender, SetViewChangedEventArgs e)
        {
            if (pairMap.GetPair(e.itemView) != null)
                return;
            IInquiryItem item = inquiryItemCollection.CreateItem();
            CopyToItem(e.itemView, item);
            pairMap.AddPair(item, e.itemView);
            inquiryItemCollection.AddItem(item);
            CopyToView(item, e.itemView);
        }

        /// <summary>
        /// Ignores rows with no pair and changes caused by CopyToView.
        /// </summary>
        private void itemsView_OnChanged(object sender, SetViewChangedEventArgs e)
        {
            IInquiryItem item = pairMap.GetPair(e.itemView) as IInquiryItem;
            if (!syncing && item != null)
                CopyToItem(e.itemView, item);
        }

        /// <summary>
        /// Drops the pair first; only a paired row leads to a delete.
        /// </summary>
        private void itemsView_OnRemoved(object sender, SetViewChangedEventArgs e)
        {
            IInquiryItem item = pairMap.GetPair(e.itemView) as IInquiryItem;
            pairMap.Remove(e.itemView);
            if (item != null)
                inquiryItemCollection.Remove(item);
        }
        #endregion
    }
}
