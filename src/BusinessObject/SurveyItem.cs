/*
 * Represents one question of a survey: its content, ID, score, free-text answer and list of typed
 * answers. The IInquiryItem constructor copies the template content and creates one answer per
 * template reply through Answer.CreateAnswerFromReply, and Survey then assigns the ID. Score feeds
 * Survey.Score, and Content is the text that FormateItems rewrites.
 */
using System.Collections.Generic;
using ZENROVIA.Audit.Investigation.Interface;
using ZENROVIA.Audit.Investigation.BusinessObject.SurveyAnswer;
using ZENROVIA.Common.PermissionTree;
using System.Xml.Serialization;

namespace ZENROVIA.Audit.Investigation.BusinessObject
{
    public class SurveyItem : ISurveyItem
    {
        /// <summary>
        /// The property has no setter, so answers are added to this same list rather than replacing
        /// it.
        /// </summary>
        private readonly List<Answer> _answsers = new List<Answer>();

        public SurveyItem()
        {

        }
        public SurveyItem(IInquiryItem item)
        {
            this.Content = item.Content;
            foreach (IntendedReply reply in item.Replies)
            {
                Answer answer = SurveyAnswer.Answer.CreateAnswerFromReply(reply);
                this.Answsers.Add(answer);
            }
        }
        #region ISurveyItem 成员
        /// <summary>
        /// 答案。
        /// </summary>
        public string Answer
        {
            get;
            set;
        }

        /// <summary>
        /// 分值。
        /// </summary>
        public int Score
        {
            get;
            set;
        }

        public string Content
        {
            get;
            set;
        }

        /// <summary>
        /// Every answer kind is declared for XML, as in SurveyConclusion.
        /// </summary>
        [XmlArrayItem(typeof(SimpleAnswer))]
        [XmlArrayItem(typeof(StringAnswer))]
        [XmlArrayItem(typeof(BoolAnswer))]
        [XmlArrayItem(typeof(EnumAnswer))]
        public List<Answer> Answsers
        {
            get { return _answsers; }
        }

        #endregion

        #region ISurveyItem 成员

        public string ID
        {
            get;
            set;
        }

        #endregion
    }
}
