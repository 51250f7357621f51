/*
 * Values carried by ISurvey.SurveyState; the enum itself enforces no order among them.
 */
namespace ZENROVIA.Audit.Investigation.BusinessObject
{
    /// <summary>
    /// 某个调查表的状态
    /// 未回答、完成回答未打分、完成回答并已打分
    /// </summary>
    public enum SurveyState
    {
        NotAnswered,
        AnsweredNotScored,
        Scored
    }
}
