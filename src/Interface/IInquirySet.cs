/*
 * Contract for a collection of inquiry items: a read-only item list, add and remove operations, a
 * factory for new items, and separate removal, addition and change events typed with
 * InquirySetChangedEventArgs.
 */
using System;
using System.Collections.Generic;
using ZENROVIA.Audit.Budget.Contracts.DTO;
using ZENROVIA.Audit.Investigation.BusinessObject;

namespace ZENROVIA.Audit.Investigation.Interface
{
    public interface IInquirySet
    {
        IList<IInquiryItem> Items
        {
            get;
        }
        void AddItem(IInquiryItem item);
        void Remove(IInquiryItem item);
        IInquiryItem CreateItem();
        event EventHandler<InquirySetChangedEventArgs> OnRemoved;
        event EventHandler<InquirySetChangedEventArgs> OnAdded;
        event EventHandler<InquirySetChangedEventArgs> OnChanged;
    }
}
