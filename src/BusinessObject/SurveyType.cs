namespace ZENROVIA.Audit.Investigation.BusinessObject
{
    /// <summary>
    /// Survey的类型
    /// 内部控制调查问卷
    /// 内部控制测试问卷
    /// 审计程序问卷
    /// </summary>
    public enum SurveyType
    {
        /// <summary>
        /// Members take the default values 0, 1 and 2; reordering them changes their numbers.
        /// </summary>
        InternalControlSurvey,
        InternalControlTestSurvey,
        AuditProceduresSurvey
    }
}
