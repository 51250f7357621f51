/*
 * View of one survey item: settable score, read-only content, a LostFocus call and an
 * AnswerChanged event.
 */
using System;

namespace ZENROVIA.Audit.Investigation.Interface
{
    internal interface ISurveyItemView
    {
        int Score
        {
            get;
            set;
        }
        string Content
        {
            get;
        }
        void LostFocus();
        event EventHandler AnswerChanged;
    }
}
