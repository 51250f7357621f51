// Stand-in for the contracts of the maker's remote budget service (the inquiry-table and survey
// parts), written for this module: only the members that it calls.
using System.Collections.Generic;
using ZENROVIA.Audit.Budget.Contracts.DTO;

namespace ZENROVIA.Audit.Budget.Contracts.DTO
{
    public class InquiryTableFolderDTO
    {
        public string FolderId { get; set; }
        public string ParentId { get; set; }
        public string Name { get; set; }
    }

    public class InquiryTableDTO
    {
        public string InquiryTableId { get; set; }
        public string ParentId { get; set; }
        public string Title { get; set; }
        public string Author { get; set; }
        public string Description { get; set; }
        public int SurveyType { get; set; }
        public string InquiryItems { get; set; }
        public string InquiryDept { get; set; }
        public string SurveyConclusion { get; set; }
        public string SurveyAuditItems { get; set; }
    }

    public class InquiryItemDTO
    {
        public string InquiryItemId { get; set; }
        public string Title { get; set; }
        public string Content { get; set; }
        public string Creator { get; set; }
        public string CreateTime { get; set; }
        public int SurveyType { get; set; }
    }

    public class SurveyDTO
    {
        public string SurveyId { get; set; }
        public string InquiryTableId { get; set; }
        public string DepartmentId { get; set; }
        public string Title { get; set; }
        public int SurveyState { get; set; }
        public string SurveyItems { get; set; }
        public string SurveyAuditItems { get; set; }
        public string SurveyConclusion { get; set; }
    }

    public class Department
    {
        public string ID { get; set; }
        public string Name { get; set; }
    }
}

namespace ZENROVIA.Audit.Budget.Contracts
{
    public interface IBudgetCommonService
    {
        InquiryTableFolderDTO FindInquiryTableFolderById(string folderId);
        List<InquiryTableFolderDTO> FindInquiryTableFolderByParentId(string parentId);
        void UpdateInquiryTableFolder(InquiryTableFolderDTO folder);
        void DeleteInquiryTableFolder(string folderId);
        List<InquiryTableDTO> FindInquiryTablesByFolderID(string folderId, int surveyType);
        void UpdateInquiryTable(InquiryTableDTO table);
        void DeleteInquiryTable(string tableId);
        InquiryItemDTO FindInquiryItemById(string itemId);
        List<InquiryItemDTO> FindInquiryItemsBySurveyType(int surveyType);
        void UpdateInquiryItem(InquiryItemDTO item);
        void DeleteInquiryItem(string itemId);
    }

    public interface IInvestigationService
    {
        void UpdateSurvey(SurveyDTO survey);
    }
}
