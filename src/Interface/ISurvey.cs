/*
 * Shape of a survey: its items, a read-only score, a title, a settable SurveyState, a conclusion
 * and a list of audit items.
 */
using System.Collections.Generic;
using ZENROVIA.Audit.Investigation.BusinessObject;

namespace ZENROVIA.Audit.Investigation.Interface
{
    public interface ISurvey
    {
        IList<ISurveyItem> Items { get; }
        int Score { get; }
        string Title { get; set; }

        SurveyState SurveyState { get; set; }

        SurveyConclusion SurveyConclusion { get; }

        List<SurveyAuditItem> SurveyAuditItems { get; }

    }
}
