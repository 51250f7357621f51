/*
 * Checks the manager's first view after it opens with one stored folder: the main toolbar's
 * visible items, the expanded 模板 root with the folder under it, and the two tabs.
 */
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTab;
using Stubs;
using Xunit;
using ZENROVIA.Audit.Budget.Contracts.DTO;
using ZENROVIA.Audit.Investigation.UI;

namespace Investigation.Tests
{
    public class StartTests : StoreTest
    {
        [Fact]
        public void ManagerOpensWithToolbarTreeAndTabs()
        {
            new XmlBudgetService().UpdateInquiryTableFolder(new InquiryTableFolderDTO { FolderId = "f1", ParentId = "1", Name = "审计" });
            FrmInquiryTableManager frm = OpenManager();

            ToolStrip bar = Controls(frm).OfType<ToolStrip>().First(t => t.Items.Count > 5);
            // Only available items that are not separators are counted, and the last of them has
            // no text.
            Assert.Equal(new[] { "表类型:", "内部控制调查表", "新建", "修改", "删除", "保存", "预览", "另存为", null },
                bar.Items.Cast<ToolStripItem>().Where(i => i.Available && !(i is ToolStripSeparator)).Select(i => i.Text));
            TreeView tree = Field<TreeView>(frm, "inquiryTableTree");
            Assert.Equal("模板", tree.Nodes[0].Text);
            // The root starts expanded, so the folder node shows at once.
            Assert.True(tree.Nodes[0].IsExpanded);
            Assert.Equal("审计", tree.Nodes[0].Nodes[0].Text);
            XtraTabControl tabs = Field<XtraTabControl>(frm, "xtraTabControl");
            Assert.Equal(new[] { "表维护", "项维护" }, tabs.TabPages.Cast<XtraTabPage>().Select(p => p.Text));
        }
    }
}
