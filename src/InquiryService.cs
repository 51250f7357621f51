using System.Collections.Generic;
using System.Drawing;
using ZENROVIA.Audit.Investigation.BusinessObject;
using ZENROVIA.Audit.Investigation.Interface;
using ZENROVIA.Common.PermissionTree;

namespace ZENROVIA.Audit.Investigation
{
    /// <summary>
    /// Gives the folder tree of the chosen survey type, its node images and the items of a type.
    /// </summary>
    class InquiryService : IInquiryService
    {
        /// <summary>
        /// The type whose tables the tree lists; set by InquiryTableTree.RefreshTree.
        /// </summary>
        public static SurveyType SurveyType;

        public IFolder RootFolder
        {
            get
            {
                // The root id "1" is not stored, so the creator falls back to the root 模板.
                IFolderCreator creator = new InquiryTableFolder();
                creator.Add("rootid", "1");
                creator.Add("surveytype", ((int)SurveyType).ToString());
                return creator.CreateFolder();
            }
        }

        public List<NodeImage> NodeImage
        {
            get
            {
                List<NodeImage> images = new List<NodeImage>();
                images.Add(new NodeImage(typeof(InquiryTableFolder), new Bitmap(16, 16)));
                images.Add(new NodeImage(typeof(InquiryTable), new Bitmap(16, 16)));
                return images;
            }
        }

        public static InquiryItemCollection FindAllInquiryItems(SurveyType surveyType)
        {
            return new InquiryItemCollection(surveyType);
        }
    }
}
