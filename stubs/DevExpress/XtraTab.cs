// Stand-in for the DevExpress WinForms library: DevExpress.XtraTab (tab control and tab pages).
// Written for this project, with only the members that the project calls, on plain WinForms:
// pages are child controls of the tab control, and the header is a ToolStrip of check buttons.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraTab
{
    [Flags]
    public enum TabButtons { None = 0, Prev = 1, Next = 2, Close = 4, Default = 8 }

    public enum TabHeaderLocation { Top, Bottom, Left, Right }

    public class TabPageChangedEventArgs : EventArgs
    {
        public TabPageChangedEventArgs(XtraTabPage page) { Page = page; }

        public XtraTabPage Page { get; }
    }

    public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);

    // A page of an XtraTabControl; its Text is the header caption.
    public class XtraTabPage : Panel
    {
        internal ToolStripButton HeaderButton;

        protected override void OnTextChanged(EventArgs e)
        {
            if (HeaderButton != null) HeaderButton.Text = Text;
            base.OnTextChanged(e);
        }
    }

    public class XtraTabPageCollection : IEnumerable<XtraTabPage>
    {
        private readonly XtraTabControl owner;
        internal readonly List<XtraTabPage> List = new List<XtraTabPage>();

        internal XtraTabPageCollection(XtraTabControl owner) { this.owner = owner; }

        public int Count { get { return List.Count; } }
        public XtraTabPage this[int index] { get { return List[index]; } }

        public void Add(XtraTabPage page) { owner.AddPage(page); }
        public void AddRange(XtraTabPage[] pages) { foreach (XtraTabPage page in pages) Add(page); }
        public void Remove(XtraTabPage page) { owner.RemovePage(page); }

        public IEnumerator<XtraTabPage> GetEnumerator() { return List.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    // Shows the selected page, docked to fill; the header lets the user pick another page.
    public class XtraTabControl : Control, ISupportInitialize
    {
        private readonly ToolStrip header = new ToolStrip();
        private XtraTabPage selected;
        private XtraTabPage pendingSelection;
        private TabHeaderLocation headerLocation;
        private DefaultBoolean showTabHeader = DefaultBoolean.Default;

        public XtraTabControl()
        {
            TabPages = new XtraTabPageCollection(this);
            header.GripStyle = ToolStripGripStyle.Hidden;
            header.CanOverflow = false;
            HeaderLocation = TabHeaderLocation.Top;
            Controls.Add(header);
        }

        public event TabPageChangedEventHandler SelectedPageChanged;
#pragma warning disable 67 // the header has no close buttons, so this is never raised
        public event EventHandler CloseButtonClick;
#pragma warning restore 67

        public XtraTabPageCollection TabPages { get; }
        /// <summary>
        /// Only stored in this stub, so the header never shows prev, next or close buttons; in
        /// DevExpress this value chooses which of those buttons the tab header shows.
        /// </summary>
        public TabButtons HeaderButtons { get; set; }
        /// <summary>
        /// Only stored in this stub, so it changes nothing on screen; the DevExpress tab control
        /// draws its border by this value.
        /// </summary>
        public BorderStyles BorderStyle { get; set; }

        public TabHeaderLocation HeaderLocation
        {
            get { return headerLocation; }
            set
            {
                headerLocation = value;
                header.Dock = value == TabHeaderLocation.Right ? DockStyle.Right
                    : value == TabHeaderLocation.Left ? DockStyle.Left
                    : value == TabHeaderLocation.Bottom ? DockStyle.Bottom : DockStyle.Top;
                header.LayoutStyle = value == TabHeaderLocation.Right || value == TabHeaderLocation.Left
                    ? ToolStripLayoutStyle.VerticalStackWithOverflow : ToolStripLayoutStyle.HorizontalStackWithOverflow;
            }
        }

        public DefaultBoolean ShowTabHeader
        {
            get { return showTabHeader; }
            set { showTabHeader = value; header.Visible = value != DefaultBoolean.False; }
        }

        // Null when there are no pages or after it is set to null. A page that is not added yet
        // (as the designer does before AddRange) is selected once it is added.
        public XtraTabPage SelectedTabPage
        {
            get { return selected; }
            set
            {
                if (value != null && !TabPages.List.Contains(value))
                {
                    pendingSelection = value;
                    return;
                }
                pendingSelection = null;
                SelectPage(value);
            }
        }

        internal void AddPage(XtraTabPage page)
        {
            if (page == null || TabPages.List.Contains(page)) return;
            TabPages.List.Add(page);
            page.Visible = false;
            page.Dock = DockStyle.Fill;
            page.HeaderButton = new ToolStripButton(page.Text) { Tag = page };
            page.HeaderButton.Click += (s, e) => SelectedTabPage = (XtraTabPage)((ToolStripItem)s).Tag;
            header.Items.Add(page.HeaderButton);
            Controls.Add(page);
            if (page == pendingSelection)
                SelectedTabPage = page;
            else if (selected == null)
                SelectPage(page);
        }

        internal void RemovePage(XtraTabPage page)
        {
            int index = page == null ? -1 : TabPages.List.IndexOf(page);
            if (index < 0) return;
            TabPages.List.RemoveAt(index);
            if (page == pendingSelection) pendingSelection = null;
            if (page == selected)
            {
                int count = TabPages.List.Count;
                SelectPage(count == 0 ? null : TabPages.List[Math.Min(index, count - 1)]);
            }
            header.Items.Remove(page.HeaderButton);
            page.HeaderButton.Dispose();
            page.HeaderButton = null;
            Controls.Remove(page);
            page.Visible = true;
        }

        private void SelectPage(XtraTabPage page)
        {
            if (page == selected) return;
            XtraTabPage prev = selected;
            selected = page;
            if (page != null)
            {
                page.Visible = true;
                page.BringToFront(); // in front of the header, so it fills only the space left
            }
            if (prev != null) prev.Visible = false;
            foreach (XtraTabPage p in TabPages.List)
                p.HeaderButton.Checked = p == page;
            if (SelectedPageChanged != null)
                SelectedPageChanged(this, new TabPageChangedEventArgs(page));
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}
