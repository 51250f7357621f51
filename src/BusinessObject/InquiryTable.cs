/*
 * Models one inquiry table. Header fields live directly in an InquiryTableDTO, while inquiry
 * items, departments, survey conclusions and audit items are kept as lists and written into that
 * DTO as XML strings only when FlushToDTO runs. A new table gets a fresh Guid id and four default
 * audit items. A table built from a DTO rebuilds its items by fetching each stored id from
 * IBudgetCommonService. Save stores the table through its parent InquiryTableFolder, and
 * EnableChange/UndoChange keep a snapshot of which items the table holds. NewSurvey and
 * ReleaseToSurvey first give each item expected replies chosen by SurveyType, then build Survey
 * objects from the table.
 */
using System;
using System.Collections.Generic;
using ZENROVIA.Audit.Investigation.BusinessObject.SurveyAnswer;
using ZENROVIA.Audit.Investigation.Interface;
using ZENROVIA.Audit.Utils.Util;
using ZENROVIA.Audit.Budget.Contracts.DTO;
using ZENROVIA.Audit.Budget.Contracts;
using ZENROVIA.Plover.AccessControl.Util;
using ZENROVIA.Plover.Protocol;
using ZENROVIA.Plover.Utils;
using ZENROVIA.Common.PermissionTree;

namespace ZENROVIA.Audit.Investigation.BusinessObject
{
    public class InquiryTable
        : PermissionLeaf
        , IInquiryTable
    {
        /// <summary>
        /// Backing store for the header fields and, after FlushToDTO, the XML forms of the lists;
        /// it is what UpdateInquiryTable sends and what Clone copies.
        /// </summary>
        private InquiryTableDTO m_InquiryTableDTO;

        public InquiryTable()
        {
            m_InquiryTableDTO = new InquiryTableDTO();
            m_InquiryTableDTO.InquiryTableId = Guid.NewGuid().ToString();
            // Field initializers have already created an empty surveyAuditItems list, so this
            // always adds the defaults here; the DTO constructor does not call it and keeps
            // whatever list was stored.
            InitializeSurveyAuditItems();
        }

        public InquiryTable(InquiryTableDTO dto)
        {
            m_InquiryTableDTO = dto;
            // Name mirrors Title, so the folder's Name-based duplicate check and the Title-based
            // one compare the same text.
            this.Name = m_InquiryTableDTO.Title;
            GetInquiryItemsFromXmlString(m_InquiryTableDTO.InquiryItems);
            // These three deserialized lists replace the empty lists from the field initializers;
            // clonedItems was already filled while the items loaded.
            departmentList = XmlSerializationHelper.Deserialize<List<Department>>(m_InquiryTableDTO.InquiryDept);
            surveyConclusion = XmlSerializationHelper.Deserialize<List<IntendedReply>>(m_InquiryTableDTO.SurveyConclusion);
            surveyAuditItems = XmlSerializationHelper.Deserialize<List<SurveyAuditItem>>(m_InquiryTableDTO.SurveyAuditItems);
        }

        public string ID
        {
            get
            {
                return m_InquiryTableDTO.InquiryTableId;
            }
        }

        public string ParentID
        {
            get
            {
                return m_InquiryTableDTO.ParentId;
            }
            set
            {
                m_InquiryTableDTO.ParentId = value;
            }
        }

        private void InitializeSurveyAuditItems()
        {
            // Fills only an empty list, adding a person-name entry followed by a date entry,
            // twice, for four SurveyAuditItems in all.
            if (surveyAuditItems != null && surveyAuditItems.Count > 0)
                return;

            SurveyAuditItem item1 = new SurveyAuditItem();
            item1.Name = "审计人员";
            item1.ItemType = SurveyAuditItemType.PersonName;
            SurveyAuditItem item2 = new SurveyAuditItem();
            item2.Name = "审计日期";
            item2.ItemType = SurveyAuditItemType.Date;
            SurveyAuditItem item3 = new SurveyAuditItem();
            item3.Name = "复核人员";
            item3.ItemType = SurveyAuditItemType.PersonName;
            SurveyAuditItem item4 = new SurveyAuditItem();
            item4.Name = "复核日期";
            item4.ItemType = SurveyAuditItemType.Date;

            surveyAuditItems.Add(item1);
            surveyAuditItems.Add(item2);
            surveyAuditItems.Add(item3);
            surveyAuditItems.Add(item4);
        }

        private void GetInquiryItemsFromXmlString(string xmlString)
        {
            // xmlString is the serialized id list written by GetXmlStringForInquiryItems; each id
            // is fetched from the service, and ids the service cannot find are skipped.
            List<string> itemIds = XmlSerializationHelper.Deserialize<List<string>>(xmlString);
            foreach (string itemId in itemIds)
            {
                InquiryItemDTO inquiryItemDTO = ServiceFactory.Instance.GetService<IBudgetCommonService>().FindInquiryItemById(itemId);
                if (inquiryItemDTO != null)
                {
                    // Content containing CRLF is split: the first line becomes an extra item added
                    // just before the fetched one, and the fetched item keeps only the second
                    // line. For content with three lines A, B and C, this yields an item A, then
                    // the stored item with content B; C is not kept.
                    string[] array = inquiryItemDTO.Content.Split(new string[] { "\r\n" }, StringSplitOptions.None);
                    if (array.Length > 1)
                    {
                        InquiryItemDTO splitItemDTO = new InquiryItemDTO();
                        splitItemDTO.Content = array[0];
                        inquiryItemDTO.Content = array[1];
                        InquiryItem newItem = new InquiryItem(splitItemDTO);
                        items.Add(newItem);
                    }

                    // Only the fetched item is recorded in clonedItems, so the snapshot used by
                    // UndoChange holds the fetched items but not the split-off first lines.
                    InquiryItem copyItem = new InquiryItem(inquiryItemDTO);
                    if (null != copyItem)
                    {
                        items.Add(copyItem);
                        clonedItems.Add(copyItem);
                    }
                }
            }
        }

        /// <summary>
        /// 生成调查成果表的调查项目的XML字符串
        /// </summary>
        private string GetXmlStringForInquiryItems()
        {
            // Each entry is cast to InquiryItem to read its ID, so every item must be an
            // InquiryItem. The id list keeps table order and is what GetInquiryItemsFromXmlString
            // reads back.
            List<string> inquiryItemIds = new List<string>();
            foreach (var item in items)
            {
                InquiryItem inquiryItem = (InquiryItem)item;
                inquiryItemIds.Add(inquiryItem.ID);
            }
            return XmlSerializationHelper.Serialize<List<string>>(inquiryItemIds);
        }

        /// <summary>
        /// 发布时设置调查项目中回答对象的调查人信息
        /// </summary>
        private void SetIntendedReplyForInquiryItem()
        {
            // Internal control surveys get two Bool replies, and every other type gets two String
            // replies; the same two IntendedReply objects are passed to AddReply for each item.
            List<IntendedReply> replies = new List<IntendedReply>();
            if (this.SurveyType == SurveyType.InternalControlSurvey)
            {
                IntendedReply replyInquiry = new IntendedReply();
                replyInquiry.Name = "内控环节是否存在";
                replyInquiry.AnswerType = ReplyType.Bool;
                replies.Add(replyInquiry);

                IntendedReply replyTest = new IntendedReply();
                replyTest.Name = "内控测试是否测试";
                replyTest.AnswerType = ReplyType.Bool;
                replies.Add(replyTest);
            }
            else
            {
                IntendedReply replyInquiry = new IntendedReply();
                replyInquiry.Name = "执行情况说明";
                replyInquiry.AnswerType = ReplyType.String;
                replies.Add(replyInquiry);

                IntendedReply replyTest = new IntendedReply();
                replyTest.Name = "工作底稿";
                replyTest.AnswerType = ReplyType.String;
                replies.Add(replyTest);
            }

            foreach (var item in items)
            {
                // Replies are cleared on every item first, so publishing again does not stack
                // replies; an item with no Creator is left with none.
                item.Replies.Clear();
                if (string.IsNullOrEmpty(item.Creator))
                    continue;

                foreach (var reply in replies)
                {
                    item.AddReply(reply);
                }
            }
        }

        public void Delete()
        {
            // Removing through the folder also deletes the stored table, because
            // InquiryTableFolder.Remove calls DeleteInquiryTable.
            InquiryTableFolder folder = this.Parent as InquiryTableFolder;
            if (folder.Leaves.Contains(this))
                folder.Remove(this);
        }

        override public void Save()
        {
            InquiryTableFolder folder = this.Parent as InquiryTableFolder;
            if (folder == null)
                throw new ArgumentNullException();

            // A table not yet in the folder is added first. AddLeaf rejects a duplicate name and
            // sets ParentID, and this must happen before UpdateInquiryTable so the stored record
            // carries the folder id.
            if (!folder.Leaves.Contains(this))
            {
                folder.AddLeaf(this);
                FlushToDTO();
                ServiceFactory.Instance.GetService<IBudgetCommonService>().UpdateInquiryTable(m_InquiryTableDTO);
                // After each store, the current items become the new snapshot for UndoChange.
                EnableChange();
            }
            else
            {
                // For a table already in the folder, the name check ignores the table itself, so
                // saving under an unchanged title succeeds; only this path calls base.Save().
                if (folder.ExistedSameNameInquiryTable(this))
                    throw new ArgumentException("相同名称的表已存在，请更改表名称后保存。");

                FlushToDTO();
                ServiceFactory.Instance.GetService<IBudgetCommonService>().UpdateInquiryTable(m_InquiryTableDTO);
                EnableChange();
                base.Save();
            }
        }

        private void FlushToDTO()
        {
            // Header fields are already in the DTO through the property setters, so only the lists
            // need serializing. This must run before the DTO's XML fields are read, as it does in
            // Save and Clone.
            m_InquiryTableDTO.InquiryDept = XmlSerializationHelper.Serialize<List<Department>>(departmentList);
            m_InquiryTableDTO.InquiryItems = GetXmlStringForInquiryItems();
            m_InquiryTableDTO.SurveyAuditItems = XmlSerializationHelper.Serialize<List<SurveyAuditItem>>(this.surveyAuditItems);
            m_InquiryTableDTO.SurveyConclusion = XmlSerializationHelper.Serialize<List<IntendedReply>>(surveyConclusion);
        }

        public void UndoChange()
        {
            // Restores which items the table holds to the last snapshot; the entries are the same
            // object references, so edits made to an item's own fields are not reverted.
            if (clonedItems == null)
                return;

            items.Clear();
            foreach (var item in clonedItems)
            {
                items.Add(item);
            }
        }

        public void EnableChange()
        {
            if (items == null)
                return;

            // Copies references only: the snapshot lists the same item objects, not copies of
            // them.
            clonedItems.Clear();
            foreach (var item in items)
            {
                clonedItems.Add(item);
            }
        }

        /// <summary>
        /// Each department gets a Survey built from this table and stored under it; replies are
        /// set first so every survey sees the same expected answers.
        /// </summary>
        public void ReleaseToSurvey()
        {
            SetIntendedReplyForInquiryItem();
            // With an empty departmentList no Survey is created, but every item's replies have
            // still been reset.
            foreach (var item in departmentList)
            {
                Survey survey = new Survey(this, item);
                survey.Parent = this;
                survey.Save();
            }
        }

        /// <summary>
        /// Working list of items; its order is the order of ids written to the DTO and restored on
        /// load.
        /// </summary>
        private IList<IInquiryItem> items = new List<IInquiryItem>();
        /// <summary>
        /// Snapshot of item membership, refreshed by EnableChange and restored by UndoChange.
        /// </summary>
        private IList<IInquiryItem> clonedItems = new List<IInquiryItem>();
        private IList<Department> departmentList = new List<Department>();
        private IList<IntendedReply> surveyConclusion = new List<IntendedReply>();
        private IList<SurveyAuditItem> surveyAuditItems = new List<SurveyAuditItem>();

        #region IInquiryTable Members
        public IList<Department> DepartmentList
        {
            get
            {
                return departmentList;
            }
            // Replaces the list reference; the DTO sees the new list only at the next FlushToDTO.
            set
            {
                departmentList = value;
            }
        }

        public ISurvey NewSurvey()
        {
            // Replies are set on the items before the Survey is constructed, as in
            // ReleaseToSurvey.
            SetIntendedReplyForInquiryItem();
            return new Survey(this);
        }

        #region 表头信息属性
        public string Title
        {
            get
            {
                return m_InquiryTableDTO.Title;
            }
            set
            {
                // Name is updated together with Title so the tree name and the folder's
                // duplicate-name checks stay in step.
                m_InquiryTableDTO.Title = value;
                this.Name = value;
            }
        }

        public string Author
        {
            get
            {
                return m_InquiryTableDTO.Author;
            }
            set
            {
                m_InquiryTableDTO.Author = value;
            }
        }

        public string Memo
        {
            get
            {
                return m_InquiryTableDTO.Description;
            }
            set
            {
                m_InquiryTableDTO.Description = value;
            }
        }

        public SurveyType SurveyType
        {
            get
            {
                // Stored as an int in the DTO and cast in both directions; an int with no matching
                // enum member passes through unchanged.
                return (SurveyType)m_InquiryTableDTO.SurveyType;
            }
            set
            {
                m_InquiryTableDTO.SurveyType = (int)value;
            }
        }

        public IList<IntendedReply> SurveyConclusion
        {
            get
            {
                return surveyConclusion;
            }
            set
            {
                surveyConclusion = value;
            }
        }

        public IList<SurveyAuditItem> SurveyAuditItems
        {
            get
            {
                return surveyAuditItems;
            }
            set
            {
                surveyAuditItems = value;
            }
        }

        public void AddItem(IInquiryItem item)
        {
            // Contains uses the item's Equals, so adding an item that is already present does
            // nothing.
            if (items.Contains(item))
                return;
            items.Add(item);
        }

        public void Remove(IInquiryItem item)
        {
            // Removing an item that is not in the list does nothing.
            if (!items.Contains(item))
                return;
            items.Remove(item);
        }

        /// <summary>
        /// A new item of this table's type; it joins the table only through AddItem.
        /// </summary>
        public IInquiryItem CreateItem()
        {
            InquiryItem item = new InquiryItem();
            // The survey type is copied once at creation; later changes to the table's SurveyType
            // do not reach this item.
            item.SurveyType = this.SurveyType;
            return item;
        }
        #endregion
        #region IInquirySet Members

        public event EventHandler<InquirySetChangedEventArgs> OnRemoved;

        public event EventHandler<InquirySetChangedEventArgs> OnAdded;

        public event EventHandler<InquirySetChangedEventArgs> OnChanged;


        public IList<IInquiryItem> Items
        {
            get
            {
                // Returns the live list, so callers can change it directly without AddItem's
                // duplicate check.
                return items;
            }
        }

        #endregion
        #endregion
        #region ICloneable Members

        public object Clone()
        {
            // FlushToDTO runs first so the copied DTO carries the current lists. No new id is
            // assigned, the copy reloads its items from the service by id, and it gets this Parent
            // without being added to the folder's leaves.
            FlushToDTO();
            InquiryTableDTO dto = (InquiryTableDTO)ObjectCloner.Clone(this.m_InquiryTableDTO);
            InquiryTable inquiryTable = new InquiryTable(dto);
            inquiryTable.Parent = this.Parent;
            return inquiryTable;
        }

        #endregion
    }
}
