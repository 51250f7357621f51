/*
 * A tree of inquiry tables and their folders, built on LemonTree. Folder nodes get context
 * operations for new table, new folder, rename, delete and refresh, and model nodes get modify and
 * delete. Node images and the root folder come from a new InquiryService each time the tree is
 * loaded. RefreshTree sets the type-level InquiryService.SurveyType before rebuilding, so the
 * reload uses the chosen item type.
 */
using ZENROVIA.Common.PermissionTree;
using ZENROVIA.Audit.Investigation.BusinessObject;
using ZENROVIA.Audit.Investigation.Interface;
using ZENROVIA.Audit.Investigation.Operations;

namespace ZENROVIA.Audit.Investigation.UI
{
    class InquiryTableTree : LemonTree
    {
        public InquiryTableTree()
        {
            // The operations are registered before InitializeInquiryTableTree loads any nodes.
            this.AddOperation(typeof(FolderNode), "新建表", new InquiryTableAddHandler());
            this.AddOperation(typeof(FolderNode), "新建文件夹", new InquiryTableFolderAddHanlder());
            this.AddOperation(typeof(FolderNode), "重命名", new InquiryTableFolderRenameHanlder());
            this.AddOperation(typeof(FolderNode), "删除", new InquiryTableFolderDeleteHandler());
            this.AddOperation(typeof(FolderNode), "刷新", new InquiryTableRefreshHandler());
            this.AddOperation(typeof(ModelNode), "修改", new InquiryTableModifyHandler());
            this.AddOperation(typeof(ModelNode), "删除", new InquiryTableDeleteHandler());
            InitializeInquiryTableTree();
        }

        void InitializeInquiryTableTree()
        {
            IInquiryService service = new InquiryService();
            this.NodeImges = service.NodeImage;
            this.AddForrest(service.RootFolder);
            this.UpdateData();
            // Only the first root node is expanded, and only if the service supplied any.
            if(this.Nodes.Count >0 )
                this.Nodes[0].Expand();   
        }

        public void RefreshTree(SurveyType surveyType)
        {
            // The nodes are cleared first so that reloading does not append a second copy of the
            // forest.
            this.Nodes.Clear();
            // This is set on the type, not on an instance, so it must come before
            // InitializeInquiryTableTree creates its InquiryService.
            InquiryService.SurveyType = surveyType;
            InitializeInquiryTableTree();
        }
    }

   
}
