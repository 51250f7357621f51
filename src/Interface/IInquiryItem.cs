using System;
using System.Collections.Generic;
using ZENROVIA.Audit.Investigation.BusinessObject;
using ZENROVIA.Audit.Investigation.BusinessObject.SurveyAnswer;

namespace ZENROVIA.Audit.Investigation.Interface
{
    /// <summary>
    /// 调查表的接口
    /// </summary>
    public interface IInquiryItem
    {
        /// <summary>
        /// 标题
        /// </summary>
        string Title { get; set; }
        /// <summary>
        /// 创建人
        /// </summary>
        string Creator { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        string Content { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        string CreatTime { get; set; }
        /// <summary>
        /// 问卷类型
        /// </summary>
        SurveyType SurveyType { get; set; }

        /// <summary>
        /// 期待回复
        /// </summary>
        List<IntendedReply> Replies { get; }
        /// <summary>
        /// 标记是否被选中
        /// </summary>
        bool IsSelected
        {
            // Selection is a settable flag on the item itself.
            get;
            set;
        }
        /// <summary>
        /// Shares InquirySetChangedEventArgs with IInquirySet's events, so one handler type serves
        /// both item and set changes. Replies is get-only; new replies go through AddReply.
        /// </summary>
        event EventHandler<InquirySetChangedEventArgs> OnChanged;
        /// <summary>
        /// 增加期待回复类型
        /// </summary>
        /// <param name="reply"></param>
        void AddReply(IntendedReply reply);
    }
}
