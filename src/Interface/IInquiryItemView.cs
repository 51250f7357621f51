/*
 * Declares the view side of an inquiry item: editable title, creator, creation time, content,
 * selection flag and survey type. Its OnChanged event carries SetViewChangedEventArgs, unlike
 * IInquiryItem's InquirySetChangedEventArgs.
 */
using System;
using ZENROVIA.Audit.Investigation.BusinessObject;

namespace ZENROVIA.Audit.Investigation.Interface
{
    internal interface IInquiryItemView
    {
        string Title
        {
            get;
            set;
        }
        string Creator
        {
            get;
            set;
        }
        string CreatTime
        {
            get;
            set;
        }
        string Content
        {
            get;
            set;
        }
        bool IsSelected { get; set; }
        SurveyType SurveyType { get; set; }
        event EventHandler<SetViewChangedEventArgs> OnChanged;


    }
}
