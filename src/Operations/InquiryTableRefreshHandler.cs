/*
 * Tree-menu handler that reloads the whole LemonTree holding the clicked folder node by calling
 * UpdateData.
 */
using System;
using System.Collections.Generic;
using ZENROVIA.Common.PermissionTree;
using ZENROVIA.Audit.Investigation.BusinessObject;

namespace ZENROVIA.Audit.Investigation.Operations
{
    class InquiryTableRefreshHandler : IOperationHandle
    {
        List<KeyValue> _params = new List<KeyValue>();

        #region IOperationHandle 成员
        public List<KeyValue> Params { get { return _params; } }
        /// <summary>
        /// 调查表刷新
        /// </summary>
        public void Handle(object o, EventArgs e)
        {
            InquiryTableFolder folder = (InquiryTableFolder)((LemonNode)o).Node;
            // Only the tree is refreshed; the clicked node serves only to find it.
            LemonTree tree = (LemonTree)((LemonNode)o).TreeView;
            tree.UpdateData();
        }
        #endregion
    }
}
