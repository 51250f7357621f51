// Stand-in for the maker's remote budget service and its department adapter: one in-process
// implementation that keeps everything in an XML file. The file's path is the appSettings key
// InvestigationDataFile (default investigation-data.xml); tests set DataFile to a file of their own.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using ZENROVIA.Audit.Budget.Contracts;
using ZENROVIA.Audit.Budget.Contracts.DTO;

namespace Stubs
{
    public class BudgetData
    {
        public List<Department> Departments = new List<Department>();
        public List<InquiryTableFolderDTO> Folders = new List<InquiryTableFolderDTO>();
        public List<InquiryTableDTO> Tables = new List<InquiryTableDTO>();
        public List<InquiryItemDTO> Items = new List<InquiryItemDTO>();
        public List<SurveyDTO> Surveys = new List<SurveyDTO>();

        private static readonly XmlSerializer serializer = new XmlSerializer(typeof(BudgetData));

        /// <summary>
        /// Reads the file anew, so every caller gets its own copies of what is stored.
        /// </summary>
        public static BudgetData Load()
        {
            if (!File.Exists(XmlBudgetService.DataFile))
                return new BudgetData();
            using (FileStream stream = File.OpenRead(XmlBudgetService.DataFile))
                return (BudgetData)serializer.Deserialize(new XmlTextReader(stream) { Normalization = false });
        }

        public void Save()
        {
            using (FileStream stream = File.Create(XmlBudgetService.DataFile))
                serializer.Serialize(stream, this);
        }
    }

    public class XmlBudgetService : IBudgetCommonService, IInvestigationService
    {
        public static string DataFile = ConfigurationManager.AppSettings["InvestigationDataFile"] ?? "investigation-data.xml";

        private static void Update<T>(Func<BudgetData, List<T>> list, Predicate<T> same, T value)
        {
            BudgetData data = BudgetData.Load();
            int index = list(data).FindIndex(same);
            if (value == null)
                list(data).RemoveAll(same);
            else if (index < 0)
                list(data).Add(value);
            else
                list(data)[index] = value;
            data.Save();
        }

        public InquiryTableFolderDTO FindInquiryTableFolderById(string folderId)
        {
            return BudgetData.Load().Folders.Find(f => f.FolderId == folderId);
        }

        public List<InquiryTableFolderDTO> FindInquiryTableFolderByParentId(string parentId)
        {
            return BudgetData.Load().Folders.FindAll(f => f.ParentId == parentId);
        }

        public void UpdateInquiryTableFolder(InquiryTableFolderDTO folder)
        {
            Update(d => d.Folders, f => f.FolderId == folder.FolderId, folder);
        }

        public void DeleteInquiryTableFolder(string folderId)
        {
            Update(d => d.Folders, f => f.FolderId == folderId, null);
        }

        public List<InquiryTableDTO> FindInquiryTablesByFolderID(string folderId, int surveyType)
        {
            return BudgetData.Load().Tables.FindAll(t => t.ParentId == folderId && t.SurveyType == surveyType);
        }

        public void UpdateInquiryTable(InquiryTableDTO table)
        {
            Update(d => d.Tables, t => t.InquiryTableId == table.InquiryTableId, table);
        }

        public void DeleteInquiryTable(string tableId)
        {
            Update(d => d.Tables, t => t.InquiryTableId == tableId, null);
        }

        public InquiryItemDTO FindInquiryItemById(string itemId)
        {
            return BudgetData.Load().Items.Find(i => i.InquiryItemId == itemId);
        }

        public List<InquiryItemDTO> FindInquiryItemsBySurveyType(int surveyType)
        {
            return BudgetData.Load().Items.FindAll(i => i.SurveyType == surveyType);
        }

        public void UpdateInquiryItem(InquiryItemDTO item)
        {
            Update(d => d.Items, i => i.InquiryItemId == item.InquiryItemId, item);
        }

        public void DeleteInquiryItem(string itemId)
        {
            Update(d => d.Items, i => i.InquiryItemId == itemId, null);
        }

        public void UpdateSurvey(SurveyDTO survey)
        {
            Update(d => d.Surveys, s => s.SurveyId == survey.SurveyId, survey);
        }
    }
}

namespace ZENROVIA.Audit.BudgetDeptAdapter
{
    public class BugetDeptAdapter
    {
        /// <summary>
        /// Finds the department among those that the data file lists; null when none has the id.
        /// </summary>
        public Department FindDepartmentById(string id)
        {
            return Stubs.BudgetData.Load().Departments.Find(d => d.ID == id);
        }
    }

    public static class BugetDeptAdapterFactory
    {
        public static BugetDeptAdapter CreateBugetDeptAdapter()
        {
            return new BugetDeptAdapter();
        }
    }
}
