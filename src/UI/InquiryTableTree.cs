using ZENROVIA.Common.PermissionTree;
using ZENROVIA.Audit.Investigation.BusinessObject;
using ZENROVIA.Audit.Investigation.Interface;

namespace ZENROVIA.Audit.Investigation.UI
{
    /// <summary>
    /// A folder tree of saved tables. Its content comes from InquiryService.
    /// </summary>
    class InquiryTableTree : LemonTree
    {
        public InquiryTableTree()
        {
            InitializeInquiryTableTree();
        }

        void InitializeInquiryTableTree()
        {
            IInquiryService service = new InquiryService();
            this.NodeImges = service.NodeImage;
            this.AddForrest(service.RootFolder);
            this.UpdateData();
            if(this.Nodes.Count >0 )
                this.Nodes[0].Expand();   
        }

        /// <summary>
        /// Existing nodes are cleared first, so the rebuild does not add duplicates. The survey
        /// type is static on InquiryService and must be set before InitializeInquiryTableTree reads
        /// RootFolder.
        /// </summary>
        public void RefleshTree(SurveyType surveryType)
        {
            this.Nodes.Clear();
            InquiryService.SurveyType = surveryType;
            InitializeInquiryTableTree();
        }
    }

   
}
