/*
 * Defines the answer types that a survey item or conclusion holds, and the template reply they are
 * made from. An IntendedReply names an answer, gives its ReplyType and, for enum replies, lists
 * the allowed option values. CreateAnswerFromReply turns a reply into a BoolAnswer, StringAnswer,
 * EnumAnswer or SimpleAnswer with the same name, leaving the answer value at its default. Each
 * class keeps a parameterless constructor, which XmlSerializer needs for the types named in
 * XmlArrayItem attributes.
 */
using System;
using System.Collections.Generic;
namespace ZENROVIA.Audit.Investigation.BusinessObject.SurveyAnswer
{
    /// <summary>
    /// 答案类。
    /// </summary>
    public class Answer
    {
        public Answer()
        {
        }

        public Answer(string name)
        {
            this.Name = name;
        }

        private string name;

        /// <summary>
        /// 内容。
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// 根据预期的答案，创建特定的答案。
        /// </summary>
        /// <param name="reply">预期的答案。</param>
        /// <returns>答案。</returns>
        public static Answer CreateAnswerFromReply(IntendedReply reply)
        {
            // The switch picks the subclass from AnswerType. Any reply type not listed here
            // returns null, and SurveyItem and Survey add that null to their answer lists as it
            // is.
            switch (reply.AnswerType)
            {
                case ReplyType.Bool:
                    return new BoolAnswer(reply.Name);
                case ReplyType.String:
                    return new StringAnswer(reply.Name);
                case ReplyType.Enum:
                    // Only the enum case passes the whole reply, so that the option values come
                    // along with the name.
                    return new EnumAnswer(reply);
                case ReplyType.SimpleString:
                    return new SimpleAnswer(reply.Name);
                default:
                    return null;
            }
        }


    }

    /// <summary>
    /// 表示能提供布尔值的答案。
    /// </summary>
    public class BoolAnswer : Answer
    {
        public BoolAnswer()
        {
        }

        public BoolAnswer(string name)
            : base(name)
        {
        }

        /// <summary>
        /// Reads false until it is set.
        /// </summary>
        private bool answer;

        /// <summary>
        /// 获取或设置答案。
        /// </summary>
        public bool Answer
        {
            get { return answer; }
            set { answer = value; }
        }
    }

    /// <summary>
    /// 表示能够提供枚举值的答案。
    /// </summary>
    public class EnumAnswer : Answer
    {
        public EnumAnswer()
        {
        }

        public EnumAnswer(IntendedReply reply)
            : base(reply.Name)
        {
            // The list is shared by reference with the reply, so a change to one option list shows
            // in the other.
            opertionValues = reply.OpertionValues;
        }

        private string answer;

        /// <summary>
        /// 选项的值。
        /// </summary>
        public string Answer
        {
            get { return answer; }
            set { answer = value; }
        }

        private List<string> opertionValues;

        /// <summary>
        /// 获取或设置答案的可择项。
        /// </summary>
        public List<string> OpertionValues
        {
            get { return opertionValues; }
            set { opertionValues = value; }
        }
    }

    /// <summary>
    /// 预期的答案。
    /// </summary>
    [Serializable]
    public class IntendedReply
    {
        /// <summary>
        /// 构造函数。
        /// </summary>
        public IntendedReply()
        {
            // Starts with an empty option list, so non-enum replies do not carry a null one. The
            // setter can still assign null.
            OpertionValues = new List<string>();
        }

        private string fieldName;
        /// <summary>
        /// 答案的名称。
        /// </summary>
        public string Name
        {
            get
            {
                return fieldName;
            }
            set
            {
                fieldName = value;
            }
        }

        private ReplyType fieldReplyType;
        /// <summary>
        /// 答案类型。
        /// </summary>
        public ReplyType AnswerType
        {
            get
            {
                return fieldReplyType;
            }
            set
            {
                fieldReplyType = value;
            }
        }

        /// <summary>
        /// 是为枚举类型准备的。它记录该答案可择值的范围。
        /// </summary>
        private List<string> opertionValues;
        public List<string> OpertionValues
        {
            get
            {
                return opertionValues;
            }
            set
            {
                opertionValues = value;
            }
        }

    }

    /// <summary>
    /// 表示带有简单文本的问题。
    /// </summary>
    public class SimpleAnswer : Answer
    {
        /// <summary>
        /// 构造函数。
        /// </summary>
        public SimpleAnswer()
        {
        }

        public SimpleAnswer(string name)
            : base(name)
        { }

        /// <summary>
        /// Has the same shape as StringAnswer. CreateAnswerFromReply chooses between the two by
        /// ReplyType.SimpleString versus ReplyType.String.
        /// </summary>
        private string content;
        /// <summary>
        /// 获取或设置结论。
        /// </summary>
        public string Content
        {
            set
            {
                content = value;
            }
            get
            {
                return content;
            }
        }

    }

    /// <summary>
    /// 能够提供String的答案。
    /// </summary>
    public class StringAnswer : Answer
    {
        public StringAnswer()
        {
        }
        public StringAnswer(string name)
            : base(name)
        {
        }

        private string content;
        /// <summary>
        /// 获取或设置结论。
        /// </summary>
        public string Content
        {
            get
            {
                return content;
            }
            set
            {
                content = value;
            }
        }
    }
}
