/*
 * View of a whole survey: its item views, a read-only score, a title and a SurveyChanged event.
 */
using System;
using System.Collections.Generic;

namespace ZENROVIA.Audit.Investigation.Interface
{
    internal interface ISurveyView
    {
        IList<ISurveyItemView> ItemViews { get; }
        event EventHandler SurveyChanged;
        int Score { get; }
        string Title { get; set; }

    }
}
