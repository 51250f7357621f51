/*
 * One survey question: a string answer, a settable score, the content text and a read-only
 * Answsers list of Answer objects.
 */
using System.Collections.Generic;
using ZENROVIA.Audit.Investigation.BusinessObject;
using ZENROVIA.Audit.Investigation.BusinessObject.SurveyAnswer;

namespace ZENROVIA.Audit.Investigation.Interface
{
    public interface ISurveyItem
    {
        string Answer { get; set; }
        int Score { get; set; }
        string Content { get; set; }
        List<Answer> Answsers { get; }
    }
}
