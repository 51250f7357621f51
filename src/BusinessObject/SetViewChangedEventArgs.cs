/*
 * Event data carrying the inquiry item view whose change is being reported, exposed as a public
 * field.
 */
using System;

namespace ZENROVIA.Audit.Investigation.BusinessObject
{
    class SetViewChangedEventArgs
        : EventArgs
    {
        public ZENROVIA.Audit.Investigation.Interface.IInquiryItemView itemView;

        public SetViewChangedEventArgs(ZENROVIA.Audit.Investigation.Interface.IInquiryItemView itemView)
        {
            this.itemView = itemView;
        }
    }
}
