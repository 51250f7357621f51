/*
 * Extends IInquirySet and ICloneable with table-level data: departments, title, author, memo,
 * survey type, the intended replies forming the audit conclusion and the audit items. NewSurvey
 * returns an ISurvey.
 */
using System;
using System.Collections.Generic;
using ZENROVIA.Audit.Investigation.BusinessObject;
using ZENROVIA.Audit.Budget.Contracts.DTO;

namespace ZENROVIA.Audit.Investigation.Interface
{
    public interface IInquiryTable:IInquirySet, ICloneable
    {
        IList<Department> DepartmentList { get; set; }
        ISurvey NewSurvey();
        string Title { get; set; }
        string Author { get; set; }
        string Memo { get; set; }
        SurveyType SurveyType { get; set; }

        /// <summary>
        /// 审计结论
        /// </summary>
        IList<BusinessObject.SurveyAnswer.IntendedReply> SurveyConclusion { get; set; }

        IList<SurveyAuditItem> SurveyAuditItems { get; set; }
    }

}
