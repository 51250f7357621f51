/*
 * Drives the manager form's folder tree the way a user would, then checks both the tree nodes and
 * the XML store behind them. Folder and Table write rows straight into the store through
 * XmlBudgetService before OpenManager builds the tree from them. Parent id "1" puts a row at the
 * top level. Menu and Type select a node, click a context-menu item and finish the label edit, and
 * each test reads Stored back to see what the form saved. Created builds an InquiryTableFolder
 * without any form, to test how folders load their children.
 */
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTab;
using Stubs;
using Xunit;
using ZENROVIA.Audit.Budget.Contracts.DTO;
using ZENROVIA.Audit.Investigation.BusinessObject;
using ZENROVIA.Audit.Investigation.UI;
using ZENROVIA.Common.PermissionTree;

namespace Investigation.Tests
{
    public class FolderTreeTests : StoreTest
    {
        static readonly XmlBudgetService Service = new XmlBudgetService();

        static void Folder(string id, string parent, string name)
        {
            Service.UpdateInquiryTableFolder(new InquiryTableFolderDTO { FolderId = id, ParentId = parent, Name = name });
        }

        /// <summary>
        /// Type 0 tables show when the manager opens; type 1 tables show only after the type combo
        /// is switched. The four list fields get empty serialized arrays instead of null.
        /// </summary>
        static void Table(string id, string parent, string title, int type = 0)
        {
            Service.UpdateInquiryTable(new InquiryTableDTO
            {
                InquiryTableId = id, ParentId = parent, Title = title, SurveyType = type,
                InquiryItems = "<ArrayOfString />", InquiryDept = "<ArrayOfDepartment />",
                SurveyConclusion = "<ArrayOfIntendedReply />", SurveyAuditItems = "<ArrayOfSurveyAuditItem />"
            });
        }

        static TreeNode Root(Form frm)
        {
            // The tree is a private field, read by reflection; its first top node is the template
            // root, under which rows with parent "1" appear.
            return Field<TreeView>(frm, "inquiryTableTree").Nodes[0];
        }

        static string[] Texts(TreeNode node)
        {
            return node.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
        }

        /// <summary>
        /// Right-clicks the node (which selects it) and clicks the shown menu item.
        /// </summary>
        static void Menu(TreeNode node, string text)
        {
            TreeView tree = node.TreeView;
            // Selecting first matters, because the menu items act on the selected node and a plain
            // Show does not select it the way a right-click would.
            tree.SelectedNode = node;
            // Showing the strip raises its Opening event, where items that do not fit this kind of
            // node can be hidden; Single then throws unless exactly one available item has the
            // text.
            tree.ContextMenuStrip.Show(tree, node.Bounds.Location);
            tree.ContextMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == text && i.Available).PerformClick();
        }

        /// <summary>
        /// Types the text into the label edit box (a TextBox in the tree under Mono) and ends the edit as Enter does.
        /// </summary>
        static void Type(TreeNode node, string text)
        {
            // A single visible box exists only while the node is being edited, so this fails if
            // the menu click did not start an edit.
            node.TreeView.Controls.OfType<TextBox>().Single(b => b.Visible).Text = text;
            // false means the edit is not cancelled, so the tree raises AfterLabelEdit with the
            // typed text, where the form checks the name and stores it.
            node.EndEdit(false);
        }

        static InquiryTableFolder Created(string rootId, string surveyType)
        {
            // The folder is configured through IFolderCreator key/value pairs; surveyType is
            // passed as a string, "1" for the test-program type.
            IFolderCreator creator = new InquiryTableFolder();
            creator.Add("rootid", rootId);
            creator.Add("surveytype", surveyType);
            return (InquiryTableFolder)creator.CreateFolder();
        }

        [Fact]
        public void TreeListsStoredFoldersAndTablesOfTheChosenType()
        {
            Folder("f1", "1", "采购");
            Table("t1", "1", "根表");
            Table("t2", "f1", "采购表");
            Table("t3", "f1", "测试表", 1);
            FrmInquiryTableManager frm = OpenManager();

            TreeNode root = Root(frm);
            // Folder f1 is listed before table t1, and t2 shows under f1 while t3, of type 1, does
            // not.
            Assert.Equal(new[] { "采购", "根表" }, Texts(root));
            Assert.Equal(new[] { "采购表" }, Texts(root.Nodes[0]));
            // Folders use image 0 and tables use image 1.
            Assert.Equal(new[] { 0, 1 }, new[] { root.Nodes[0].ImageIndex, root.Nodes[1].ImageIndex });

            ToolStripComboBox combo = Controls(frm).OfType<ToolStrip>().SelectMany(t => t.Items.OfType<ToolStripComboBox>()).Single();
            // Picking the other type replaces the root node, so Root is called again: t1, a type 0
            // table, drops out, and only t3 shows under 采购.
            combo.SelectedItem = combo.Items.Cast<object>().Single(i => i.ToString() == "内部控制测试程序表");
            root = Root(frm);
            Assert.Equal(new[] { "采购" }, Texts(root));
            Assert.Equal(new[] { "测试表" }, Texts(root.Nodes[0]));
        }

        [Fact]
        public void NewFolderIsStoredAndTakesTheTypedName()
        {
            FrmInquiryTableManager frm = OpenManager();
            TreeNode root = Root(frm);

            Menu(root, "新建文件夹");
            TreeNode node = root.Nodes.Cast<TreeNode>().Single();
            // The new node starts in label edit with the default name, yet it is already stored
            // under parent "1" before anything is typed.
            Assert.True(node.IsEditing);
            Assert.Equal("新建文件夹", node.Text);
            InquiryTableFolderDTO stored = Stored.Folders.Single();
            Assert.Equal(new[] { "1", "新建文件夹" }, new[] { stored.ParentId, stored.Name });

            // Ending the edit renames the stored row rather than adding a second one; reopening
            // the manager after Dispose shows that the name comes back from the store.
            Type(node, "审计");
            Assert.Equal("审计", Stored.Folders.Single().Name);
            frm.Dispose();
            Assert.Equal(new[] { "审计" }, Texts(Root(OpenManager())));
        }

        [Fact]
        public void RenameStoresNameUnder50AndRefusesBlankOrLonger()
        {
            Folder("f1", "1", "旧名");
            TreeNode node = Root(OpenManager()).Nodes[0];
            // 49 characters is the longest name accepted; the 50-character try below is refused.
            string name49 = new string('名', 49);

            // Three renames in turn: the 49-character name is kept, the blank one is dropped with
            // no message, and the 50-character one brings up the length message.
            Menu(node, "重命名");
            Type(node, name49);
            Menu(node, "重命名");
            Type(node, "  ");
            Menu(node, "重命名");
            Type(node, new string('长', 50));

            Assert.Equal(new[] { "文件夹名请输入50字以内。" }, Messages);
            // Neither refused try changed the stored name or the node text.
            Assert.Equal(name49, Stored.Folders.Single().Name);
            Assert.Equal(name49, node.Text);
        }

        [Fact]
        public void DeleteRemovesOnlyAnEmptyFolder()
        {
            Folder("f1", "1", "有子目录");
            Folder("f2", "f1", "子目录");
            Folder("f3", "1", "有表");
            Table("t1", "f3", "表");
            Folder("f4", "1", "空");
            FrmInquiryTableManager frm = OpenManager();
            TreeNode root = Root(frm);

            // f1 has a subfolder and f3 has a table, so both are refused with the same message;
            // only the empty f4 is removed.
            Menu(root.Nodes[0], "删除");
            Menu(root.Nodes[1], "删除");
            Menu(root.Nodes[2], "删除");

            Assert.Equal(Enumerable.Repeat("该文件夹下存在子文件夹和表，不能删除。", 2), Messages);
            Assert.Equal(new[] { "有子目录", "有表" }, Texts(root));
            // f2 stays in the store because its parent was not deleted.
            Assert.Equal(new[] { "f1", "f2", "f3" }, Stored.Folders.Select(f => f.FolderId));
        }

        [Fact]
        public void DeleteRemovesATableOnceConfirmed()
        {
            Table("t1", "1", "甲表");
            FrmInquiryTableManager frm = OpenManager();
            TreeNode root = Root(frm);

            // The first try is declined, so the table must survive it; both tries show the same
            // question quoting the title.
            Reply = DialogResult.No;
            Menu(root.Nodes[0], "删除");
            Assert.Single(Stored.Tables);
            Reply = DialogResult.Yes;
            Menu(root.Nodes[0], "删除");

            Assert.Equal(Enumerable.Repeat("确定删除“甲表”吗？", 2), Messages);
            Assert.Empty(Stored.Tables);
            Assert.Empty(root.Nodes);
            // The delete also leaves no editor tab open for the table.
            Assert.Empty(Field<XtraTabControl>(frm, "tableControl").TabPages);
        }

        [Fact]
        public void ToolbarDeleteOfATableWithUnsavedEditorClosesTheEditor()
        {
            Table("t1", "1", "甲表");
            FrmInquiryTableManager frm = OpenManager();
            TreeNode root = Root(frm);
            // 修改 opens the property dialog modally, so its handler is armed first; clicking 确定
            // there opens the table in an editor tab.
            OnDialog<FrmInquiryTableProperty>(f => ClickButton(f, "确定"));
            Menu(root.Nodes[0], "修改");

            // With the table open and unsaved, the toolbar delete asks a different question; Reply
            // is still Yes, so the table is deleted and its tab closed.
            ClickToolbar(frm, "删除");

            Assert.Equal(new[] { "该表正在编辑，是否删除？" }, Messages);
            Assert.Empty(Stored.Tables);
            Assert.Empty(root.Nodes);
            Assert.Empty(Field<XtraTabControl>(frm, "tableControl").TabPages);
        }

        [Fact]
        public void RefreshShowsWhatWasStoredSince()
        {
            Folder("f1", "1", "空");
            FrmInquiryTableManager frm = OpenManager();
            // Stored after the tree was built, so it shows only once 刷新 reloads the tree.
            Folder("f2", "f1", "后加");

            Menu(Root(frm), "刷新");

            Assert.Equal(new[] { "后加" }, Texts(Root(frm).Nodes[0]));
        }

        [Fact]
        public void FoldersCacheLoadedChildrenAndListTablesOfTheirTypeByTitle()
        {
            Folder("f1", "1", "甲");
            Table("t1", "1", "B", 1);
            Table("t2", "1", "A", 1);
            Table("t3", "1", "C");
            // Root id "1" with type "1": Leaves holds only type 1 tables ordered by title, so A
            // comes before B even though B was stored first, and C, of type 0, is left out.
            InquiryTableFolder root = Created("1", "1");
            Assert.Equal(new[] { "A", "B" }, root.Leaves.Cast<InquiryTable>().Select(t => t.Title));
            InquiryTableFolder sub = (InquiryTableFolder)root.SubFolders.Cast<object>().Single();
            // Reading the empty subfolder's lists here does not fix them as empty: after f3 and t5
            // are stored, sub shows them.
            Assert.Empty(sub.SubFolders);
            Assert.Empty(sub.Leaves);

            Folder("f2", "1", "乙");
            Table("t4", "1", "D", 1);
            Folder("f3", "f1", "丙");
            Table("t5", "f1", "E", 1);
            Table("t6", "f1", "F");

            // The root keeps the lists it loaded first, so f2 and t4, stored later, do not appear.
            Assert.Single(root.SubFolders);
            Assert.Equal(2, root.Leaves.Count);
            Assert.Single(sub.SubFolders);
            // Of t5 and t6, only E is listed, because t6 is type 0.
            Assert.Equal("E", sub.Leaves.Cast<InquiryTable>().Single().Title);
        }
    }
}
