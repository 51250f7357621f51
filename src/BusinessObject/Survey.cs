/*
 * Represents a filled-in survey working paper that is built either from a stored SurveyDTO or from
 * an IInquiryTable template, and written back through the investigation service. Title, ID, state
 * and department id live in the DTO itself. The items, audit items and conclusion live in fields
 * and move to and from the DTO as XML strings: the DTO constructor deserializes them, and
 * FlushToDTO, called by Save, serializes them. Commit only moves SurveyState forward one step, so
 * Save must follow for that change to reach the database. FormateItems and UnFormateItems swap
 * line breaks in item text for ■ and back.
 */
using System;
using System.Collections.Generic;
using ZENROVIA.Audit.Budget.Contracts.DTO;
using ZENROVIA.Common.PermissionTree;
using ZENROVIA.Audit.Investigation.Interface;
using ZENROVIA.Audit.Budget.Contracts;
using ZENROVIA.Plover.Utils;
using ZENROVIA.Plover.Protocol;
using ZENROVIA.Audit.Investigation.BusinessObject.SurveyAnswer;
using ZENROVIA.Audit.BudgetDeptAdapter;
using System.Xml.Serialization;

namespace ZENROVIA.Audit.Investigation.BusinessObject
{
    /// <summary>
    /// 底稿。
    /// </summary>
    public class Survey : PermissionLeaf, ISurvey
    {
        /// <summary>
        /// Department is looked up by id in the DTO constructor or passed in by the template
        /// constructor. It may be null, and FlushToDTO then stores an empty department id.
        /// </summary>
        private Department m_DepartmentDTO;
        /// <summary>
        /// Title, ID and SurveyState read and write this DTO directly, so they are always current
        /// in it. The three collections below reach it only in FlushToDTO.
        /// </summary>
        private SurveyDTO m_SurveyDTO;
        /// <summary>
        /// Entries are typed as ISurveyItem, but FlushToDTO casts each one to SurveyItem for
        /// serialization.
        /// </summary>
        private IList<ISurveyItem> items = new List<ISurveyItem>();
        /// <summary>
        /// Stays null unless the stored XML or the template supplies a conclusion.
        /// </summary>
        private SurveyConclusion surveyConclusion;
        private List<SurveyAuditItem> surveyAuditItems = new List<SurveyAuditItem>();

        /// <summary>
        /// 构造一个调查表底稿。
        /// </summary>
        public Survey()
        {
            m_SurveyDTO = new SurveyDTO();
            // A new survey gets a fresh GUID string as its id. Both template constructors chain
            // here, so they get one too.
            m_SurveyDTO.SurveyId = Guid.NewGuid().ToString();
            m_DepartmentDTO = new Department();
        }

        /// <summary>
        /// 通过数据库传输对象构造一个底稿。
        /// </summary>
        /// <param name="dto">数据库传输对象。</param>
        public Survey(SurveyDTO dto)
        {
            m_SurveyDTO = dto;
            // The department is fetched by id through the budget department adapter each time a
            // survey is loaded from a DTO.
            m_DepartmentDTO = BugetDeptAdapterFactory.CreateBugetDeptAdapter().FindDepartmentById(dto.DepartmentId);
            if (!String.IsNullOrEmpty(dto.SurveyItems))
            {
                // Items are stored as the XML of a List<SurveyItem> and copied one by one into the
                // interface-typed list.
                List<SurveyItem> list = XmlSerializationHelper.Deserialize<List<SurveyItem>>(dto.SurveyItems);
                foreach (SurveyItem item in list)
                {
                    items.Add(item);
                }
            }
            if (!String.IsNullOrEmpty(dto.SurveyAuditItems))
            {
                // This replaces the default empty list, whereas loaded items are appended to the
                // existing one.
                surveyAuditItems = XmlSerializationHelper.Deserialize<List<SurveyAuditItem>>(dto.SurveyAuditItems);
            }
            if (!String.IsNullOrEmpty(dto.SurveyConclusion))
            {
                surveyConclusion = XmlSerializationHelper.Deserialize<SurveyConclusion>(dto.SurveyConclusion);
            }
        }

        /// <summary>
        /// 构造一个调查表底稿。
        /// </summary>
        /// <param name="inquiryTable"></param>
        public Survey(IInquiryTable inquiryTable)
            : this(inquiryTable, null)
        {

        }

        /// <summary>
        /// 构造一个调查表底稿。
        /// </summary>
        /// <param name="inquiryTable"></param>
        public Survey(IInquiryTable inquiryTable, Department department)
            : this()
        {
            // Overrides the Department set by this(). With the one-argument constructor it becomes
            // null.
            m_DepartmentDTO = department;
            this.Title = inquiryTable.Title;
            // Items are numbered from 1 in template order, so a three-item template gives the IDs
            // "1", "2" and "3".
            int count = 1;
            foreach (IInquiryItem item in inquiryTable.Items)
            {
                SurveyItem surveyItem = new SurveyItem(item);
                surveyItem.ID = count.ToString();
                this.Items.Add(surveyItem);
                count++;
            }
            // A null or empty conclusion list in the template leaves surveyConclusion null.
            if (inquiryTable.SurveyConclusion != null && inquiryTable.SurveyConclusion.Count > 0)
                InitializeSurveyConclusion(inquiryTable);

            // AddRange copies references, so these are the template's own SurveyAuditItem objects.
            if (inquiryTable.SurveyAuditItems != null && inquiryTable.SurveyAuditItems.Count > 0)
                surveyAuditItems.AddRange(inquiryTable.SurveyAuditItems);
        }

        #region ISurvey 成员
        /// <summary>
        /// 部门。
        /// </summary>
        public Budget.Contracts.DTO.Department Department
        {
            get
            {
                return m_DepartmentDTO;
            }
            set
            {
                m_DepartmentDTO = value;
            }
        }

        /// <summary>
        /// ID。
        /// </summary>
        public string ID
        {
            get { return m_SurveyDTO.SurveyId; }
        }


        /// <summary>
        /// 初始化结论。
        /// </summary>
        /// <param name="inquiryTable">调查表模板。</param>
        private void InitializeSurveyConclusion(IInquiryTable inquiryTable)
        {
            surveyConclusion = new SurveyConclusion();
            // The title depends on the survey type: InternalControlSurvey gets 结论,
            // InternalControlTestSurvey gets 总体结论, and any other type keeps a null title.
            if (inquiryTable.SurveyType == SurveyType.InternalControlSurvey) surveyConclusion.Title = "结论";
            if (inquiryTable.SurveyType == SurveyType.InternalControlTestSurvey) surveyConclusion.Title = "总体结论";
            // An AuditProceduresSurvey gets a conclusion with no answers. Every other type gets
            // one answer per template reply.
            if (inquiryTable.SurveyType != SurveyType.AuditProceduresSurvey)
            {
                foreach (IntendedReply reply in inquiryTable.SurveyConclusion)
                {
                    surveyConclusion.Answers.Add(Answer.CreateAnswerFromReply(reply));
                }
            }
        }

        /// <summary>
        /// 格式化条目。
        /// </summary>
        public void FormateItems()
        {
            if (Items == null) return;
            foreach (ISurveyItem item in Items)
            {
                // \r\n is replaced first so that a Windows line break becomes one ■ rather than
                // two; the lone \r and \n passes then catch the rest. Example: "a\r\nb\nc" becomes
                // "a■b■c".
                item.Content = item.Content.Replace("\r\n", "■");
                item.Content = item.Content.Replace("\r", "■");
                item.Content = item.Content.Replace("\n", "■");
            }
        }

        /// <summary>
        /// 反向格式化条目。
        /// </summary>
        public void UnFormateItems()
        {
            if (Items == null) return;
            foreach (ISurveyItem item in Items)
            {
                // Every ■ becomes \r\n. A lone \r or \n turned into ■ by FormateItems therefore
                // comes back as \r\n, and a ■ typed by the user also becomes a line break.
                item.Content = item.Content.Replace("■", "\r\n");
            }

        }

        /// <summary>
        /// 提交数据到数据库。
        /// </summary>
        public void Commit()
        {
            // Each call moves the state one step, from NotAnswered to AnsweredNotScored and then
            // to Scored. Scored and any other state stay unchanged. Nothing is written to the
            // database here.
            if (this.SurveyState == SurveyState.NotAnswered)
            {
                this.SurveyState = SurveyState.AnsweredNotScored;
            }
            else if (this.SurveyState == SurveyState.AnsweredNotScored)
            {
                this.SurveyState = SurveyState.Scored;
            }
        }

        /// <summary>
        /// 把类中的数据放到传输对象中。
        /// </summary>
        private void FlushToDTO()
        {
            List<SurveyItem> list = new List<SurveyItem>();
            foreach (ISurveyItem item in items)
            {
                // An item that is not a SurveyItem becomes a null entry in the serialized list.
                list.Add(item as SurveyItem);
            }
            m_SurveyDTO.SurveyItems = XmlSerializationHelper.Serialize(list);
            m_SurveyDTO.DepartmentId = m_DepartmentDTO == null ? String.Empty : m_DepartmentDTO.ID;
            // InquiryTableId is written only when the parent is an InquiryTable; otherwise the DTO
            // keeps whatever value it already had.
            if (Parent != null && Parent is InquiryTable)
            {
                m_SurveyDTO.InquiryTableId = ((InquiryTable)Parent).ID;
            }
            m_SurveyDTO.SurveyAuditItems = XmlSerializationHelper.Serialize(SurveyAuditItems);
            m_SurveyDTO.SurveyConclusion = XmlSerializationHelper.Serialize(surveyConclusion);
        }

        /// <summary>
        /// 保存。
        /// </summary>
        public override void Save()
        {
            // Flushing must come first, so the service receives the current items, audit items and
            // conclusion rather than the XML loaded at construction.
            FlushToDTO();
            // The service is obtained as IBudgetCommonService and cast to IInvestigationService.
            // The cast throws if the returned object does not implement that interface.
            IInvestigationService investigationService = (IInvestigationService)ServiceFactory.Instance.GetService<IBudgetCommonService>();
            investigationService.UpdateSurvey(m_SurveyDTO);
            base.Save();
        }
        /// <summary>
        /// 条目。
        /// </summary>
        [XmlIgnore]
        public IList<ISurveyItem> Items
        {
            get { return items; }
        }
        #endregion

        #region ISurvey 成员
        /// <summary>
        /// 分值。
        /// </summary>
        public int Score
        {
            get
            {
                // Computed on every read as the sum of the item scores. A survey with no items
                // scores 0.
                int score = 0;
                foreach (ISurveyItem item in items)
                {
                    score += item.Score;
                }
                return score;
            }
        }

        public string Title
        {
            get
            {
                return m_SurveyDTO.Title;
            }
            set
            {
                m_SurveyDTO.Title = value;
            }
        }

        /// <summary>
        /// 状态。
        /// </summary>
        public SurveyState SurveyState
        {
            get
            {
                // State is stored in the DTO as an int and cast in both directions.
                return (SurveyState)m_SurveyDTO.SurveyState;
            }
            set
            {
                m_SurveyDTO.SurveyState = (Int32)value;
            }
        }
        /// <summary>
        /// 表注意问题论断
        /// </summary>
        public SurveyConclusion SurveyConclusion
        {
            get
            {
                return surveyConclusion;
            }
        }

        /// <summary>
        /// 表注意问题
        /// </summary>
        public List<SurveyAuditItem> SurveyAuditItems
        {
            get { return surveyAuditItems; }
        }
        #endregion
    }
}
