/*
 * Wraps one stored inquiry item DTO: property setters write into the DTO and then raise OnChanged,
 * and Save and Delete send the DTO or its id to the budget common service. The item never saves
 * itself; a listener such as the owning collection reacts to OnChanged by calling Save. Replies
 * and the selection flag live only in memory beside the DTO, and Save does not send them.
 */
using System;
using System.Collections.Generic;
using ZENROVIA.Audit.Budget.Contracts;
using ZENROVIA.Audit.Budget.Contracts.DTO;
using ZENROVIA.Audit.Investigation.BusinessObject.SurveyAnswer;
using ZENROVIA.Audit.Investigation.Interface;
using ZENROVIA.Plover.AccessControl.ApplicationData;
using ZENROVIA.Plover.Protocol;

namespace ZENROVIA.Audit.Investigation.BusinessObject
{
    /// <summary>
    /// 调查项。Its fields live in the DTO; every change raises OnChanged. Replies are not stored,
    /// they are set when a table is released.
    /// </summary>
    public class InquiryItem
        : IInquiryItem
    {
        private InquiryItemDTO m_InquiryItemDTO;
        /// <summary>
        /// Starts empty for every instance, including one built around a stored DTO.
        /// </summary>
        private List<IntendedReply> replies = new List<IntendedReply>();
        /// <summary>
        /// Selection state for the UI only; it is not in the DTO and changing it raises no event.
        /// </summary>
        private bool isSelected;

        /// <summary>
        /// A new item gets a fresh GUID id, the signed-in user as creator and the creation time.
        /// </summary>
        public InquiryItem()
        {
            m_InquiryItemDTO = new InquiryItemDTO();
            m_InquiryItemDTO.InquiryItemId = Guid.NewGuid().ToString();
            m_InquiryItemDTO.Creator = ApplicationData.UserProvider.CurrentUser.UserName;
            m_InquiryItemDTO.CreateTime = DateTime.Now.ToString();
        }

        /// <summary>
        /// Keeps the given DTO as is and fills in no id, creator or time, so the DTO must already
        /// carry its InquiryItemId.
        /// </summary>
        public InquiryItem(InquiryItemDTO dto)
        {
            m_InquiryItemDTO = dto;
        }

        public string ID
        {
            get
            {
                return m_InquiryItemDTO.InquiryItemId;
            }
        }

        /// <summary>
        /// Sends the whole DTO as an update; the collection calls this both for a new item in
        /// AddItem and on each change, so new items are also stored through it.
        /// </summary>
        public void Save()
        {
            ServiceFactory.Instance.GetService<IBudgetCommonService>().UpdateInquiryItem(m_InquiryItemDTO);
        }

        public void Delete()
        {
            ServiceFactory.Instance.GetService<IBudgetCommonService>().DeleteInquiryItem(m_InquiryItemDTO.InquiryItemId);
        }

        /// <summary>
        /// Called after the DTO field is set, so handlers read the new value; with no subscriber
        /// nothing happens.
        /// </summary>
        private void RaiseChanged()
        {
            if (OnChanged != null)
                OnChanged(this, new InquirySetChangedEventArgs(this));
        }

        #region IInquiryItem Members
        public string Title
        {
            get { return m_InquiryItemDTO.Title; }
            set
            {
                m_InquiryItemDTO.Title = value;
                RaiseChanged();
            }
        }

        public string Creator
        {
            get { return m_InquiryItemDTO.Creator; }
            set
            {
                m_InquiryItemDTO.Creator = value;
                RaiseChanged();
            }
        }

        public string Content
        {
            get { return m_InquiryItemDTO.Content; }
            set
            {
                m_InquiryItemDTO.Content = value;
                RaiseChanged();
            }
        }

        /// <summary>
        /// Holds the text written by DateTime.Now.ToString in the default constructor, so its
        /// format follows the current culture.
        /// </summary>
        public string CreatTime
        {
            get { return m_InquiryItemDTO.CreateTime; }
            set
            {
                m_InquiryItemDTO.CreateTime = value;
                RaiseChanged();
            }
        }

        /// <summary>
        /// Stored in the DTO as an int; the enum cast does no range check, so any stored number
        /// comes back as a SurveyType value.
        /// </summary>
        public SurveyType SurveyType
        {
            get { return (SurveyType)m_InquiryItemDTO.SurveyType; }
            set
            {
                m_InquiryItemDTO.SurveyType = (int)value;
                RaiseChanged();
            }
        }

        /// <summary>
        /// Returns the live list, so callers may add to it directly; neither this nor AddReply
        /// raises OnChanged.
        /// </summary>
        public List<IntendedReply> Replies
        {
            get { return replies; }
        }

        public bool IsSelected
        {
            get { return isSelected; }
            set { isSelected = value; }
        }

        public event EventHandler<InquirySetChangedEventArgs> OnChanged;

        public void AddReply(IntendedReply reply)
        {
            replies.Add(reply);
        }
        #endregion
    }
}
