using System;

namespace ZENROVIA.Audit.Investigation.BusinessObject
{
    /// <summary>
    /// Carries the item affected by a change to an inquiry set or to the item itself.
    /// </summary>
    public class InquirySetChangedEventArgs
        : EventArgs
    {
        public ZENROVIA.Audit.Investigation.Interface.IInquiryItem inquiryItem;

        public InquirySetChangedEventArgs(ZENROVIA.Audit.Investigation.Interface.IInquiryItem inquiryItem)
        {
            this.inquiryItem = inquiryItem;
        }
    }
}
