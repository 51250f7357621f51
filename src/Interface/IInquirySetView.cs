/*
 * View counterpart of IInquirySet. It holds item views and tracks the selected ones, offers
 * select-all and clear-selection, and adds an item view either from a given view or with no
 * argument. It edits and removes items and raises removed, changed and added events with
 * SetViewChangedEventArgs.
 */
using System;
using System.Collections.Generic;
using ZENROVIA.Audit.Investigation.BusinessObject;

namespace ZENROVIA.Audit.Investigation.Interface
{
    internal interface IInquirySetView
    {
        void SelectAll();
        void ClearAllSelected();
        void AddItemView();
        void AddItemView(IInquiryItemView view);
        void EditItem();
        void Remove(IInquiryItemView view);
        IInquiryItemView CreateItemView();
        SurveyType SurveyType { get; set; }
        IList<IInquiryItemView> ItemViews { get; }
        List<IInquiryItemView> SelectedItemViews { get; }
        event EventHandler<SetViewChangedEventArgs> OnRemoved;
        event EventHandler<SetViewChangedEventArgs> OnChanged;
        event EventHandler<SetViewChangedEventArgs> OnAdded;
    }
}
