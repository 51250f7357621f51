/*
 * Folder node of the inquiry-table tree. It loads its subfolders and tables from
 * IBudgetCommonService on first access and stores adds, removes and renames through the same
 * service. A surveyType string passes from the creating folder down to each loaded subfolder and
 * selects which tables Leaves fetches. It also acts as a folder factory: callers store key/value
 * parameters with Add, and CreateFolder then reads the root folder id and survey type from them.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using ZENROVIA.Plover.Protocol;
using ZENROVIA.Common.PermissionTree;
using ZENROVIA.Audit.Budget.Contracts;
using ZENROVIA.Audit.Budget.Contracts.DTO;
using ZENROVIA.Plover.Log;
using ZENROVIA.Audit.Investigation.Interface;

namespace ZENROVIA.Audit.Investigation.BusinessObject
{
    internal class InquiryTableFolder
        : PermissionFolder
        , IFolderCreator
        , ISelfOperation
    {
        private InquiryTableFolderDTO m_InquiryTableFolderDTO;
        /// <summary>
        /// Numeric survey type held as text; when empty, InquiryService.SurveyType is used when
        /// loading tables.
        /// </summary>
        private string surveyType;

        public InquiryTableFolder()
        {
            m_InquiryTableFolderDTO = new InquiryTableFolderDTO();
            m_InquiryTableFolderDTO.FolderId = Guid.NewGuid().ToString();
        }

        public InquiryTableFolder(InquiryTableFolderDTO dto)
        {
            m_InquiryTableFolderDTO = dto;
            this.Name = m_InquiryTableFolderDTO.Name;
        }

        public override ArrayList SubFolders
        {
            get
            {
                // Loads only while the cache is empty, so a folder with no stored children queries
                // the service on every access; each child gets this folder as Parent and inherits
                // its surveyType.
                if (this.subFolders.Count < 1)
                {
                    List<InquiryTableFolderDTO> folders = ServiceFactory.Instance.GetService<IBudgetCommonService>().FindInquiryTableFolderByParentId(this.m_InquiryTableFolderDTO.FolderId);
                    foreach (var item in folders)
                    {
                        InquiryTableFolder subFolder = new InquiryTableFolder(item);
                        subFolder.Parent = this;
                        subFolder.surveyType = this.surveyType;
                        this.subFolders.Add(subFolder);
                    }
                }
                return base.SubFolders;
            }
        }

        public override ArrayList Leaves
        {
            get
            {
                if (leaves.Count < 1)
                {
                    List<InquiryTableDTO> dtos = new List<InquiryTableDTO>();
                    // An empty surveyType falls back to InquiryService.SurveyType; otherwise
                    // int.Parse is used, which throws FormatException for non-numeric text.
                    if (string.IsNullOrEmpty(surveyType))
                    {
                        dtos = ServiceFactory.Instance.GetService<IBudgetCommonService>().FindInquiryTablesByFolderID(this.m_InquiryTableFolderDTO.FolderId, (int)InquiryService.SurveyType);
                    }
                    else
                    {
                        dtos = ServiceFactory.Instance.GetService<IBudgetCommonService>().FindInquiryTablesByFolderID(this.m_InquiryTableFolderDTO.FolderId, int.Parse(surveyType));
                    }

                    // DTOs are sorted by Title before being wrapped, so the leaves are in title
                    // order after loading.
                    if (dtos.Count > 0)
                    {
                        InquiryTableLeavesSort sortRule = new InquiryTableLeavesSort();
                        dtos.Sort(sortRule);
                    }

                    foreach (var item in dtos)
                    {
                        InquiryTable leaf = new InquiryTable(item);
                        leaf.Parent = this;
                        leaves.Add(leaf);
                    }
                }
                return leaves;
            }
        }

        public string ParentId
        {
            get
            {
                return m_InquiryTableFolderDTO.ParentId;
            }
            set
            {
                m_InquiryTableFolderDTO.ParentId = value;
            }
        }

        public string FolderId
        {
            get
            {
                return m_InquiryTableFolderDTO.FolderId;
            }
            set
            {
                m_InquiryTableFolderDTO.FolderId = value;
            }
        }
        

        /// <summary>
        /// Reads the leaves field rather than the Leaves property, so it does not trigger loading
        /// and sees only tables already loaded or added.
        /// </summary>
        public bool ExistedInquiryTableWithName(string name)
        {
            foreach (IInquiryTable leaf in leaves)
            {
                if (leaf.Title == name)
                    return true;
            }

            return false;
        }

        public bool ExistedSameNameInquiryTable(IInquiryTable inquiryTable)
        {
            foreach (IInquiryTable leaf in leaves)
            {
                // The Equals test excludes the table being checked, so a table saved under its own
                // unchanged title is not reported as a duplicate.
                if (leaf.Title == inquiryTable.Title && !leaf.Equals(inquiryTable))
                    return true;
            }

            return false;
        }

        public override ILeaf AddLeaf(ILeaf leaf)
        {
            // The name check uses leaf.Name, which InquiryTable keeps equal to Title. The leaf
            // must be an InquiryTable for the cast, and setting ParentID points its stored record
            // at this folder.
            if (ExistedInquiryTableWithName(leaf.Name))
                throw new ArgumentException("相同名称的表已存在。");

            ((InquiryTable)leaf).ParentID = this.m_InquiryTableFolderDTO.FolderId;
            return base.AddLeaf(leaf);
        }

        public override void Remove(IFolder folder)
        {
            if (folder is InquiryTableFolder)
            {
                // The stored folder is deleted before the folder is detached from the in-memory
                // tree.
                ServiceFactory.Instance.GetService<IBudgetCommonService>().DeleteInquiryTableFolder(((InquiryTableFolder)folder).FolderId);
            }
            base.Remove(folder);
        }

        public override void Remove(ILeaf leaf)
        {
            InquiryTable inquiryTable = leaf as InquiryTable;
            // Deletes the stored table by ID, then detaches it from the tree.
            ServiceFactory.Instance.GetService<IBudgetCommonService>().DeleteInquiryTable(inquiryTable.ID);
            base.Remove(leaf);
        }

        public override void Save()
        {
            // Only Name is copied into the DTO here; ParentId and FolderId reach the DTO through
            // their own setters.
            m_InquiryTableFolderDTO.Name = this.Name;
            ServiceFactory.Instance.GetService<IBudgetCommonService>().UpdateInquiryTableFolder(this.m_InquiryTableFolderDTO);
        }


        #region IFolder Members

        override public IFolder AddFolder(string name)
        {
            InquiryTableFolder newFolder = new InquiryTableFolder();
            // The new folder already has a fresh Guid FolderId from its constructor.
            newFolder.name = name;
            return AddFolder(newFolder);
        }

        /// <summary>
        /// 添加调查表文件夹
        /// </summary>
        override public IFolder AddFolder(IFolder folder)
        {
            if (folder is InquiryTableFolder)
            {
                InquiryTableFolder inquiryFolder = (InquiryTableFolder)folder;
                // ParentId is set and the folder is stored before it is attached, so its stored
                // record already points at this parent.
                inquiryFolder.ParentId = m_InquiryTableFolderDTO.FolderId;
                inquiryFolder.Save();
            }
            return base.AddFolder(folder);
        }

        #endregion
        #region IFolderCreator Members

        protected Dictionary<string, string> parameters = new Dictionary<string, string>();

        public void Add(string key, string value)
        {
            // Dictionary.Add throws ArgumentException when the same key, with identical casing, is
            // added twice.
            parameters.Add(key, value);
        }

        public IFolder CreateFolder()
        {
            // Keys match case-insensitively. For parameters RootId=abc and SurveyType=2, the
            // folder id abc is looked up and the new folder loads tables of type 2. surveyType is
            // reset first, so a missing key leaves it empty.
            string folderId = "";
            surveyType = "";
            foreach (var item in parameters)
            {
                if (item.Key.ToLower().Equals("rootid"))
                    folderId = item.Value;
                if (item.Key.ToLower().Equals("surveytype"))
                    surveyType = item.Value;
            }

            InquiryTableFolderDTO dto = ServiceFactory.Instance.GetService<IBudgetCommonService>().FindInquiryTableFolderById(folderId);
            InquiryTableFolder folder;
            // When no stored folder has that id, an unsaved placeholder folder with a fixed id and
            // name is returned instead.
            if (dto == null)
            {
                folder = new InquiryTableFolder();
                folder.Name = "模板";
                folder.FolderId = "1";
            }
            else
            {
                folder = new InquiryTableFolder(dto);
            }

            folder.surveyType = this.surveyType;
            return folder;
        }

        #endregion
        public class InquiryTableLeavesSort
            : IComparer<InquiryTableDTO>
        {
            public int Compare(InquiryTableDTO x, InquiryTableDTO y)
            {
                // Culture-sensitive comparison of Title, giving ascending title order.
                return x.Title.CompareTo(y.Title);
            }
        }
    }
}
