/*
 * Exposes a read-only root IFolder from the permission tree namespace and a read-only list of
 * NodeImage values.
 */
using System.Collections.Generic;
using ZENROVIA.Common.PermissionTree;
using ZENROVIA.Audit.Investigation;

namespace ZENROVIA.Audit.Investigation.Interface
{
    internal interface IInquiryService
    {
        IFolder RootFolder
        {
            get;
        }

        List<NodeImage> NodeImage
        {
            get;
        }
    }
}
