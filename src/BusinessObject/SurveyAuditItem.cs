/*
 * Holds one name/value entry of a survey's audit-notes list, tagged with a SurveyAuditItemType.
 * Survey keeps a list of these entries, copies them from the template and serializes the list as
 * XML into its DTO. The public parameterless constructor and settable properties are what that
 * serialization uses.
 */
using System;

namespace ZENROVIA.Audit.Investigation.BusinessObject
{
    /// <summary>
    /// 审计调查表定义：表注意问题及实施新准则前的问题
    /// </summary>
    [Serializable]
    public class SurveyAuditItem
    {
        /// <summary>
        /// 审计调查表注意问题条目名
        /// </summary>
        private string name;
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// 审计调查表注意问题条目值
        /// </summary>
        private string value;
        public string Value
        {
            get { return this.value; }
            set { this.value = value; }
        }


        /// <summary>
        /// 表注意问题条目类型
        /// </summary>
        private SurveyAuditItemType itemType;
        public SurveyAuditItemType ItemType
        {
            get { return itemType; }
            set { itemType = value; }
        }

        public SurveyAuditItem()
        {

        }

    }
}
