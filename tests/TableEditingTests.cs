/*
 * Drives the inquiry table manager through its tree, toolbar, row menus, keys and dialogs, and
 * checks both what the form shows and what reaches the store behind the shared service. Each test
 * seeds one folder with three items and some tables, opens the manager, and answers each dialog
 * with a handler registered before the action that opens it. Later tests skip the UI and exercise
 * the table model's undo, save and clone directly. The helpers find controls by field name and
 * menus, buttons and nodes by their Chinese captions, so renaming any of these breaks the lookups.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraTab;
using Stubs;
using Xunit;
using ZENROVIA.Audit.Budget.Contracts.DTO;
using ZENROVIA.Audit.Investigation;
using ZENROVIA.Audit.Investigation.BusinessObject;
using ZENROVIA.Audit.Investigation.Interface;
using ZENROVIA.Audit.Investigation.UI;
using ZENROVIA.Plover.Utils;

namespace Investigation.Tests
{
    public class TableEditingTests : StoreTest
    {
        /// <summary>
        /// One service instance serves every test; seeding writes through it and the assertions
        /// read back through Stored.
        /// </summary>
        static readonly XmlBudgetService Service = new XmlBudgetService();

        /// <summary>
        /// Folder f1 (审计) with items a, b, c (contents A, B, C) and the given tables.
        /// </summary>
        static void Seed(params InquiryTableDTO[] tables)
        {
            // Folder() takes the first child of the first root node, so f1 must come out as that
            // child under parent "1".
            Service.UpdateInquiryTableFolder(new InquiryTableFolderDTO { FolderId = "f1", ParentId = "1", Name = "审计" });
            foreach (string id in new[] { "a", "b", "c" })
                Service.UpdateInquiryItem(new InquiryItemDTO { InquiryItemId = id, Content = id.ToUpper() });
            foreach (InquiryTableDTO table in tables)
                Service.UpdateInquiryTable(table);
        }

        static InquiryTableDTO Table(string title, params string[] items)
        {
            // The table id is its title, so two tables made here with one title would share an id;
            // items are stored as an XML-serialized list of item ids.
            return new InquiryTableDTO { InquiryTableId = title, ParentId = "f1", Title = title, InquiryItems = XmlSerializationHelper.Serialize<List<string>>(items.ToList()) };
        }

        static List<string> StoredItems(string title)
        {
            // Single throws unless exactly one stored table has this title.
            return XmlSerializationHelper.Deserialize<List<string>>(Stored.Tables.Single(t => t.Title == title).InquiryItems);
        }

        static IEnumerable<string> Ids(IInquirySet set)
        {
            // Cast to the concrete item to read its ID; the interface does not expose it here.
            return set.Items.Select(i => ((InquiryItem)i).ID);
        }

        static TreeNode Folder(FrmInquiryTableManager frm)
        {
            return Field<TreeView>(frm, "inquiryTableTree").Nodes[0].Nodes[0];
        }

        static TreeNode Node(FrmInquiryTableManager frm, string text)
        {
            // Matches on node text, so an untitled table is found with "" and duplicate texts make
            // Single throw.
            return Folder(frm).Nodes.Cast<TreeNode>().Single(n => n.Text == text);
        }

        static void Select(TreeNode node)
        {
            // Setting SelectedNode fires the tree's selection handling, which the tests rely on to
            // open or close an editor.
            node.TreeView.SelectedNode = node;
        }

        static void TreeMenu(TreeNode node, string text)
        {
            Select(node);
            // First, not Single: if two entries share a caption, the first one is clicked.
            node.TreeView.ContextMenuStrip.Items.Cast<ToolStripItem>().First(i => i.Text == text).PerformClick();
        }

        static InquiryTableView Editor(FrmInquiryTableManager frm)
        {
            // The as-cast yields null when no editor tab is selected, which is how tests assert
            // that the editor closed.
            return Field<XtraTabControl>(frm, "tableControl").SelectedTabPage as InquiryTableView;
        }

        static string[] Rows(FrmInquiryTableManager frm)
        {
            return Editor(frm).TableView.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
        }

        static void Raise(Control control, string method, EventArgs e)
        {
            // Calls Control's protected On* method by reflection, so the control's handlers run
            // without real input.
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
        }

        /// <summary>
        /// Right-clicks the row and clicks the menu item.
        /// </summary>
        static void RowMenu(FrmInquiryTableManager frm, int row, string text)
        {
            ShowInquiryTableView list = Editor(frm).TableView;
            // Clicks 5 pixels inside the row's bounds so the mouse-down hits that row and not
            // empty list space.
            System.Drawing.Rectangle bounds = list.Items[row].Bounds;
            Raise(list, "OnMouseDown", new MouseEventArgs(MouseButtons.Right, 1, bounds.X + 5, bounds.Y + 5, 0));
            list.ContextMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == text).PerformClick();
        }

        /// <summary>
        /// Answers the items dialog with exactly these contents checked.
        /// </summary>
        static void Choose(params string[] contents)
        {
            // Checks exactly the items whose text is listed and unchecks the rest; the order given
            // does not matter, so Choose("C", "B") still yields b, c in list order.
            OnDialog<FrmInquiryTableItemsEditor>(d =>
            {
                foreach (ListViewItem item in Field<InquiryItemCollectionView>(d, "itemsView").Items)
                    item.Checked = contents.Contains(item.Text);
                ClickButton(d, "确定");
            });
        }

        [Fact]
        public void NewTableIsStoredUnderTheFolderAndOpened()
        {
            Seed();
            FrmInquiryTableManager frm = OpenManager();
            Select(Folder(frm));
            string caption = null;
            OnDialog<FrmInquiryTableProperty>(d =>
            {
                caption = d.Text;
                Field<TextBox>(d, "txtTitle").Text = "T";
                // Registered before the button that opens the items dialog, so the nested dialog
                // finds its answer waiting.
                Choose("C", "B");
                ClickButton(d, "选择项...");
                ClickButton(d, "确定");
            });
            ClickToolbar(frm, "新建");

            Assert.Equal("新建表", caption);
            Assert.Equal("T", Folder(frm).Nodes[0].Text);
            Assert.Equal("T", Editor(frm).Text);
            // Stored in list order b, c, not in the order passed to Choose.
            Assert.Equal(new[] { "b", "c" }, StoredItems("T"));
            Assert.Equal(new[] { "保存成功。" }, Messages);
        }

        [Fact]
        public void NewTableRefusesEmptyOrTakenTitlesAndCancelMakesNothing()
        {
            Seed(Table("T", "a"));
            FrmInquiryTableManager frm = OpenManager();
            OnDialog<FrmInquiryTableProperty>(d =>
            {
                TextBox title = Field<TextBox>(d, "txtTitle");
                // A title of only spaces counts as empty and is refused like a blank one.
                title.Text = " ";
                ClickButton(d, "确定");
                title.Text = "T";
                ClickButton(d, "确定");
                // Cancel after the two refused OKs leaves the store, the tree and the editor tab
                // as they were.
                ClickButton(d, "取消");
            });
            TreeMenu(Folder(frm), "新建表");
            Assert.Equal(new[] { "请输入表名称。", "相同名称的表已存在，请更改表名称。" }, Messages);
            Assert.Single(Stored.Tables);
            Assert.Single(Folder(frm).Nodes);
            Assert.Null(Editor(frm));

            Messages.Clear();
            // OK with the default title stores a table named 新建表 with no items, warns that items
            // are needed, and leaves the editor marked unsaved.
            OnDialog<FrmInquiryTableProperty>(d => ClickButton(d, "确定"));
            TreeMenu(Folder(frm), "新建表");
            Assert.Equal(new[] { "请选择项后保存该表。" }, Messages);
            Assert.Empty(StoredItems("新建表"));
            Assert.True(Editor(frm).BoolChangeUnSave);
        }

        [Fact]
        public void SelectingATableOpensItsItemsInStoredOrder()
        {
            // Stored order c, a, b is kept; rows are not sorted by content.
            Seed(Table("T", "c", "a", "b"));
            FrmInquiryTableManager frm = OpenManager();
            Select(Node(frm, "T"));
            Assert.Equal("T", Editor(frm).Text);
            Assert.Equal(new[] { "C", "A", "B" }, Rows(frm));

            Select(Folder(frm));
            Assert.Null(Editor(frm));
            Assert.Empty(Messages);
        }

        [Fact]
        public void LeavingAChangedTableAsksWhetherToSave()
        {
            InquiryTableDTO untitled = Table("e", "a", "b");
            // Blanking the title after Table() keeps the id "e" while the tree shows an empty node
            // text.
            untitled.Title = "";
            Seed(Table("T", "a", "b"), untitled);
            FrmInquiryTableManager frm = OpenManager();
            Select(Node(frm, "T"));
            RowMenu(frm, 0, "下移");
            // Cancel on the save question keeps the editor with its unsaved order B, A.
            Reply = DialogResult.Cancel;
            Select(Folder(frm));
            Assert.Equal(new[] { "是否保存对“T”所做的修改？" }, Messages);
            Assert.Equal(new[] { "B", "A" }, Rows(frm));

            // No discards the change, so reopening shows the stored order A, B again.
            Reply = DialogResult.No;
            Select(Node(frm, "T"));
            Select(Folder(frm));
            Assert.Null(Editor(frm));
            Select(Node(frm, "T"));
            Assert.Equal(new[] { "A", "B" }, Rows(frm));

            // Yes writes the moved order, so the store now holds b, a.
            Reply = DialogResult.Yes;
            RowMenu(frm, 0, "下移");
            Select(Folder(frm));
            Assert.Null(Editor(frm));
            Assert.Equal(new[] { "b", "a" }, StoredItems("T"));

            // Yes, then Cancel on the title that an untitled table needs, keeps the editor open.
            Select(Node(frm, ""));
            RowMenu(frm, 0, "下移");
            // Saving an untitled table asks for a title first; cancelling that dialog aborts the
            // whole leave.
            OnDialog<FrmInquiryTableProperty>(d => ClickButton(d, "取消"));
            Select(Folder(frm));
            Assert.NotNull(Editor(frm));
        }

        [Fact]
        public void ModifyAppliesTitleAuthorMemoAndItemsAndCancelChangesNothing()
        {
            Seed(Table("T", "a"));
            FrmInquiryTableManager frm = OpenManager();
            Select(Node(frm, "T"));
            OnDialog<FrmInquiryTableProperty>(d =>
            {
                Field<TextBox>(d, "txtTitle").Text = "U";
                Choose("B");
                ClickButton(d, "选择项...");
                // Cancel on the property dialog throws away its changes, even those accepted in
                // the nested items dialog.
                ClickButton(d, "取消");
            });
            TreeMenu(Node(frm, "T"), "修改");
            Assert.Equal("T", Editor(frm).EditedInquiryTable.Title);
            Assert.Equal(new[] { "A" }, Rows(frm));
            Assert.False(Editor(frm).BoolChangeUnSave);

            string caption = null;
            OnDialog<FrmInquiryTableProperty>(d =>
            {
                caption = d.Text;
                Field<TextBox>(d, "txtTitle").Text = "U";
                Field<TextBox>(d, "txtAuthor").Text = "张";
                Field<TextBox>(d, "txtMemo").Text = "备";
                Choose("B");
                ClickButton(d, "选择项...");
                ClickButton(d, "确定");
            });
            // Toolbar 修改 applies title, author, memo and items to the editor but stores nothing
            // until 保存.
            ClickToolbar(frm, "修改");
            Assert.Equal("修改表", caption);
            Assert.Equal("U", Editor(frm).Text);
            Assert.Equal(new[] { "B" }, Rows(frm));

            ClickToolbar(frm, "保存");
            Assert.Equal("U", Folder(frm).Nodes[0].Text);
            InquiryTableDTO stored = Stored.Tables.Single();
            // The memo field is stored as Description.
            Assert.Equal(new[] { "U", "张", "备" }, new[] { stored.Title, stored.Author, stored.Description });
            Assert.Equal(new[] { "b" }, StoredItems("U"));
        }

        [Fact]
        public void DoubleClickChangesItemsAndMenuOrKeysMoveTheSelectedOne()
        {
            Seed(Table("T", "a", "b"));
            FrmInquiryTableManager frm = OpenManager();
            Select(Node(frm, "T"));
            string[] checkedItems = null;
            bool okShown = false;
            OnDialog<FrmInquiryTableItemsEditor>(d =>
            {
                Button ok = Controls(d).OfType<Button>().Single(b => b.Text == "确定");
                // Maps the OK button's screen rectangle into dialog client coordinates; Contains
                // needs the whole button inside, so a clipped button fails.
                okShown = d.ClientRectangle.Contains(d.RectangleToClient(ok.RectangleToScreen(ok.ClientRectangle)));
                ListView list = Field<InquiryItemCollectionView>(d, "itemsView");
                // The dialog opens with the table's current items pre-checked.
                checkedItems = list.Items.Cast<ListViewItem>().Where(i => i.Checked).Select(i => i.Text).ToArray();
                // Index 2 is C, since the list shows A, B, C in that order.
                list.Items[2].Checked = true;
                ClickButton(d, "确定");
            });
            Raise(Editor(frm).TableView, "OnDoubleClick", EventArgs.Empty);
            Assert.True(okShown);
            Assert.Equal(new[] { "A", "B" }, checkedItems);
            Assert.Equal(new[] { "A", "B", "C" }, Rows(frm));
            Assert.True(Editor(frm).BoolChangeUnSave);

            // Moves C from row 2 up to row 1.
            RowMenu(frm, 2, "上移");
            Assert.Equal(new[] { "A", "C", "B" }, Rows(frm));
            ShowInquiryTableView view = Editor(frm).TableView;
            // With C still selected, Ctrl+Up gives C, A, B, then each Ctrl+Down moves it one row
            // down, ending at A, B, C.
            foreach (Keys keys in new[] { Keys.Control | Keys.Up, Keys.Control | Keys.Down, Keys.Control | Keys.Down })
            {
                // 0x100 is WM_KEYDOWN; wParam carries only the key code, while the modifiers go in
                // the separate keyData argument.
                Message msg = Message.Create(view.Handle, 0x100, (IntPtr)(int)(keys & Keys.KeyCode), IntPtr.Zero);
                typeof(Control).GetMethod("ProcessCmdKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, new object[] { msg, keys });
            }
            Assert.Equal(new[] { "A", "B", "C" }, Rows(frm));
        }

        [Fact]
        public void AnItemMadeOnTheItemTabIsOfferedByTheNextDoubleClick()
        {
            Seed(Table("T", "a"));
            FrmInquiryTableManager frm = OpenManager();
            XtraTabControl tabs = Field<XtraTabControl>(frm, "xtraTabControl");
            // Tab 1 holds the item list; the toolbar's 新建 there creates an item instead of a
            // table.
            tabs.SelectedTabPage = tabs.TabPages[1];
            OnDialog<FrmInquiryItemEditor>(d =>
            {
                Field<TextBox>(d, "txtContent").Text = "D";
                ClickButton(d, "确定");
            });
            ClickToolbar(frm, "新建");
            // Back on tab 0 the toolbar acts on tables again.
            tabs.SelectedTabPage = tabs.TabPages[0];

            Select(Node(frm, "T"));
            Choose("D");
            Raise(Editor(frm).TableView, "OnDoubleClick", EventArgs.Empty);
            ClickToolbar(frm, "保存");
            // The new item's id is assigned on creation, so the test finds it by content.
            Assert.Equal(new[] { Stored.Items.Single(i => i.Content == "D").InquiryItemId }, StoredItems("T"));
        }

        [Fact]
        public void CtrlSStoresTheItemsInTheirOrderForTheNextStart()
        {
            Seed(Table("T", "a", "b"));
            FrmInquiryTableManager frm = OpenManager();
            Select(Node(frm, "T"));
            RowMenu(frm, 0, "下移");
            // Ctrl+S raised on the form itself saves the open table.
            Raise(frm, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.S));
            Assert.Equal(new[] { "保存成功。" }, Messages);
            Assert.False(Editor(frm).BoolChangeUnSave);
            // A fresh manager reads only from the store, so the reopened rows prove the order was
            // persisted.
            frm.Dispose();

            frm = OpenManager();
            Select(Node(frm, "T"));
            Assert.Equal(new[] { "B", "A" }, Rows(frm));
        }

        [Fact]
        public void SaveRefusesATitleThatAnotherTableOfTheFolderHolds()
        {
            Seed(Table("T", "a"), Table("U", "b"));
            FrmInquiryTableManager frm = OpenManager();
            Select(Node(frm, "U"));
            OnDialog<FrmInquiryTableProperty>(d =>
            {
                Field<TextBox>(d, "txtTitle").Text = "T";
                ClickButton(d, "确定");
            });
            // Renaming U to T is accepted in the dialog; the clash is only caught on save.
            ClickToolbar(frm, "修改");
            ClickToolbar(frm, "保存");
            Assert.Equal(new[] { "相同名称的表已存在，请更改表名称后保存。" }, Messages);
            Assert.Equal(new[] { "T", "U" }, Stored.Tables.Select(t => t.Title).OrderBy(t => t));
            // After the refusal both stored titles stay and the editor stays dirty.
            Assert.True(Editor(frm).BoolChangeUnSave);
        }

        [Fact]
        public void ALoadedTableStaysSavedUntilItsItemsChange()
        {
            Seed(Table("T", "a"));
            FrmInquiryTableManager frm = OpenManager();
            Select(Node(frm, "T"));
            Assert.False(Editor(frm).BoolChangeUnSave);

            // Cancelling the items dialog changes nothing, so the table stays clean.
            OnDialog<FrmInquiryTableItemsEditor>(d => ClickButton(d, "取消"));
            Raise(Editor(frm).TableView, "OnDoubleClick", EventArgs.Empty);
            Assert.False(Editor(frm).BoolChangeUnSave);
        }

        [Fact]
        public void UndoChangeReturnsToTheItemsOfTheLastLoadOrSave()
        {
            Seed(Table("T", "a", "b"));
            // Works on the model alone, with no form; the first subfolder is f1 and its first leaf
            // is T.
            InquiryTableFolder folder = (InquiryTableFolder)new InquiryService().RootFolder.SubFolders[0];
            InquiryTable table = (InquiryTable)folder.Leaves[0];
            IInquiryItem a = table.Items[0];
            IInquiryItem c = InquiryService.FindAllInquiryItems(SurveyType.InternalControlSurvey).FindItemByID("c");
            table.Remove(a);
            table.AddItem(c);
            // Remove a and add c gives b, c; undo returns to the loaded a, b.
            table.UndoChange();
            Assert.Equal(new[] { "a", "b" }, Ids(table));

            table.Remove(a);
            table.AddItem(c);
            table.AddItem(a);
            // b, c, a becomes the new baseline for undo and is written to the store.
            table.Save();
            table.Remove(c);
            // Dropping c gives b, a; undo goes back to the saved b, c, a, not to the first load.
            table.UndoChange();
            Assert.Equal(new[] { "b", "c", "a" }, Ids(table));
            Assert.Equal(new[] { "b", "c", "a" }, Ids(new InquiryTable(Stored.Tables.Single())));
        }

        [Fact]
        public void CloneCarriesUnsavedItemsButIsNotALeafOfTheFolder()
        {
            Seed(Table("T", "a"));
            InquiryTableFolder folder = (InquiryTableFolder)new InquiryService().RootFolder.SubFolders[0];
            InquiryTable table = (InquiryTable)folder.Leaves[0];
            table.AddItem(InquiryService.FindAllInquiryItems(SurveyType.InternalControlSurvey).FindItemByID("b"));
            // The clone copies the unsaved b and keeps the same ID and parent, yet is not added to
            // the folder's leaves.
            InquiryTable copy = (InquiryTable)table.Clone();
            Assert.Equal(new[] { "a", "b" }, Ids(copy));
            Assert.Equal(table.ID, copy.ID);
            Assert.Same(folder, copy.Parent);
            Assert.Single(folder.Leaves);

            copy.Title = "U";
            // The copy has its own item list and title, so clearing or renaming it leaves the
            // original untouched.
            copy.Items.Clear();
            Assert.Equal("T", table.Title);
            Assert.Equal(new[] { "a", "b" }, Ids(table));
        }

        [Fact]
        public void StoredContentWithCrLfLoadsAsTwoItemsAndUndoDropsTheFirst()
        {
            Seed(Table("T", "a", "b"));
            // Overwrites item a's content with text holding two CR/LF pairs after the table was
            // seeded.
            Service.UpdateInquiryItem(new InquiryItemDTO { InquiryItemId = "a", Content = "上\r\n下\r\n尾" });
            InquiryTable table = new InquiryTable(Stored.Tables.Single());
            // Loading turns that content into items 上 and 下, followed by B.
            Assert.Equal(new[] { "上", "下", "B" }, table.Items.Select(i => i.Content));

            // Undo goes back to the stored id list, so the ids read a, b again.
            table.UndoChange();
            Assert.Equal(new[] { "a", "b" }, Ids(table));
        }
    }
}
