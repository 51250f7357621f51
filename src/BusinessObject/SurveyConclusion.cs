/*
 * Holds a survey's conclusion, made of a title and a list of answers. Survey builds it from the
 * template's conclusion replies and stores it as XML. The XmlArrayItem attributes name each Answer
 * subclass, so the list is written and read back with the right concrete types.
 */
using System.Collections.Generic;
using ZENROVIA.Audit.Investigation.BusinessObject.SurveyAnswer;
using System.Xml.Serialization;
using ZENROVIA.Common.PermissionTree;

namespace ZENROVIA.Audit.Investigation.BusinessObject
{
    /// <summary>
    /// 结论类。
    /// </summary>
    public class SurveyConclusion
    {

        /// <summary>
        /// 构造函数。
        /// </summary>
        public SurveyConclusion()
        {
        }

        private string title;
        /// <summary>
        /// 获取或设置表头。
        /// </summary>
        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        /// <summary>
        /// Never null after construction, though the setter accepts null.
        /// </summary>
        private List<Answer> answers = new List<Answer>();
        /// <summary>
        /// 表结论
        /// </summary>
        [XmlArrayItem(typeof(SimpleAnswer))]
        [XmlArrayItem(typeof(StringAnswer))]
        [XmlArrayItem(typeof(BoolAnswer))]
        [XmlArrayItem(typeof(EnumAnswer))]
        public List<Answer> Answers
        {
            get { return answers; }
            set { answers = value; }
        }

    }
}
