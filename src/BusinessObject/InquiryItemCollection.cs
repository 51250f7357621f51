/*
 * Loads every stored item of one survey type from the budget common service and watches each one:
 * an item change saves that item and is passed on as the collection's OnChanged. AddItem saves
 * before subscribing and listing, Remove deletes before unsubscribing and unlisting, and each then
 * raises OnAdded or OnRemoved. CreateItem only builds an unsaved item of the collection's type,
 * which is stored once passed to AddItem.
 */
using System;
using System.Collections.Generic;
using ZENROVIA.Audit.Budget.Contracts;
using ZENROVIA.Audit.Budget.Contracts.DTO;
using ZENROVIA.Audit.Investigation.Interface;
using ZENROVIA.Plover.Protocol;

namespace ZENROVIA.Audit.Investigation.BusinessObject
{
    /// <summary>
    /// The stored items of one survey type. Items added, changed or removed through it are stored
    /// or deleted at once.
    /// </summary>
    public class InquiryItemCollection
        : IInquirySet
    {
        private IList<IInquiryItem> items = new List<IInquiryItem>();
        private SurveyType surveyType;

        public InquiryItemCollection(SurveyType surveyType)
        {
            this.surveyType = surveyType;
            List<InquiryItemDTO> dtos = ServiceFactory.Instance.GetService<IBudgetCommonService>().FindInquiryItemsBySurveyType((int)surveyType);
            foreach (InquiryItemDTO dto in dtos)
            {
                InquiryItem item = new InquiryItem(dto);
                item.OnChanged += new EventHandler<InquirySetChangedEventArgs>(item_OnChanged);
                items.Add(item);
            }
        }

        /// <summary>
        /// Linear scan that returns the first item with a matching ID, or null; each entry is cast
        /// to InquiryItem as it is read.
        /// </summary>
        public InquiryItem FindItemByID(string id)
        {
            foreach (InquiryItem item in items)
            {
                if (item.ID == id)
                    return item;
            }
            return null;
        }

        /// <summary>
        /// Saves the changed item first, then forwards the same event args to the collection's
        /// listeners.
        /// </summary>
        private void item_OnChanged(object sender, InquirySetChangedEventArgs e)
        {
            ((InquiryItem)e.inquiryItem).Save();
            if (OnChanged != null)
                OnChanged(this, e);
        }

        #region IInquirySet Members
        public IList<IInquiryItem> Items
        {
            get
            {
                return items;
            }
        }

        public void AddItem(IInquiryItem item)
        {
            // InquiryItem does not override equality here, so Contains compares references: the
            // same object added twice is ignored, but another object with the same ID would be
            // listed again.
            if (items.Contains(item))
                return;
            ((InquiryItem)item).Save();
            item.OnChanged += new EventHandler<InquirySetChangedEventArgs>(item_OnChanged);
            items.Add(item);
            if (OnAdded != null)
                OnAdded(this, new InquirySetChangedEventArgs(item));
        }

        public void Remove(IInquiryItem item)
        {
            if (!items.Contains(item))
                return;
            ((InquiryItem)item).Delete();
            // A new delegate for the same method and target compares equal, so this removes the
            // handler added in the constructor or in AddItem.
            item.OnChanged -= new EventHandler<InquirySetChangedEventArgs>(item_OnChanged);
            items.Remove(item);
            if (OnRemoved != null)
                OnRemoved(this, new InquirySetChangedEventArgs(item));
        }

        public IInquiryItem CreateItem()
        {
            InquiryItem item = new InquiryItem();
            item.SurveyType = surveyType;
            return item;
        }

        public event EventHandler<InquirySetChangedEventArgs> OnRemoved;

        public event EventHandler<InquirySetChangedEventArgs> OnAdded;

        public event EventHandler<InquirySetChangedEventArgs> OnChanged;
        #endregion
    }
}
