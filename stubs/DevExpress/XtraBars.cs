// Stand-in for the DevExpress WinForms library: DevExpress.XtraBars (bar manager and toolbars).
// Written for this project, with only the members that the project calls, on plain WinForms:
// each bar becomes a ToolStrip inside the BarDockControl on its side, built when the BarManager's
// EndInit runs. Later changes to Caption, Enabled, Visibility and EditValue show at once.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    public enum BarDockStyle { None, Left, Top, Right, Bottom, Standalone }
    public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }
    public enum BarItemPaintStyle { Standard, Caption, CaptionInMenu, CaptionGlyph }

    // Which LinkPersistInfo settings override the item's own.
    [Flags]
    public enum BarLinkUserDefines { None = 0, PaintStyle = 1, Width = 2 }

    public class BarShortcut
    {
        public BarShortcut(Keys key) { Key = key; }
        public Keys Key { get; }
    }

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item) { Item = item; }
        /// <summary>
        /// Carries only the item; the DevExpress arguments also give the clicked link.
        /// </summary>
        public BarItem Item { get; }
    }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    // A place of an item on a bar. keyTip, mostRecentlyUsed and extra are not used here.
    public class LinkPersistInfo
    {
        internal ToolStripSeparator Separator;

        public LinkPersistInfo(BarItem item) : this(item, false) { }

        public LinkPersistInfo(BarItem item, bool beginGroup)
        {
            Item = item;
            BeginGroup = beginGroup;
            Visible = true;
        }

        public LinkPersistInfo(BarLinkUserDefines userDefines, BarItem item, BarItemPaintStyle paintStyle)
            : this(userDefines, item, "", false, true, false, 0, null, paintStyle) { }

        public LinkPersistInfo(BarLinkUserDefines userDefines, BarItem item, string keyTip, bool beginGroup,
            bool visible, bool mostRecentlyUsed, int width)
            : this(userDefines, item, keyTip, beginGroup, visible, mostRecentlyUsed, width, null, BarItemPaintStyle.Standard) { }

        public LinkPersistInfo(BarLinkUserDefines userDefines, BarItem item, string keyTip, bool beginGroup,
            bool visible, bool mostRecentlyUsed, int width, object extra, BarItemPaintStyle paintStyle)
            : this(item, beginGroup)
        {
            UserDefines = userDefines;
            Visible = visible;
            Width = width;
            PaintStyle = paintStyle;
        }

        public BarItem Item { get; }
        public BarLinkUserDefines UserDefines { get; }
        public bool BeginGroup { get; }
        public bool Visible { get; }
        public int Width { get; }
        public BarItemPaintStyle PaintStyle { get; }
    }

    // Base of the items on a bar; each link of an item is shown by one ToolStripItem (its view).
    public abstract class BarItem
    {
        private readonly List<ToolStripItem> views = new List<ToolStripItem>();
        private string caption;
        private bool enabled = true;
        private BarItemVisibility visibility;

        public int Id { get; set; }
        public string Name { get; set; }
        public string Caption { get { return caption; } set { caption = value; UpdateViews(); } }
        public bool Enabled { get { return enabled; } set { enabled = value; UpdateViews(); } }
        public BarItemVisibility Visibility { get { return visibility; } set { visibility = value; UpdateViews(); } }

        public event ItemClickEventHandler ItemClick;

        internal void PerformClick()
        {
            if (ItemClick != null) ItemClick(this, new ItemClickEventArgs(this));
        }

        internal ToolStripItem AddView(LinkPersistInfo link)
        {
            ToolStripItem view = CreateView(link);
            view.Tag = link;
            views.Add(view);
            Apply(view);
            return view;
        }

        protected abstract ToolStripItem CreateView(LinkPersistInfo link);

        protected void UpdateViews()
        {
            foreach (ToolStripItem view in views) Apply(view);
        }

        // Available, not Visible: Visible also reads false while the form is not shown.
        protected virtual void Apply(ToolStripItem view)
        {
            LinkPersistInfo link = (LinkPersistInfo)view.Tag;
            view.Enabled = Enabled;
            // Only Never hides the item here; OnlyInCustomizing, which in DevExpress keeps an item
            // hidden at run time, shows like Always.
            view.Available = link.Visible && Visibility != BarItemVisibility.Never;
            if (link.Separator != null) link.Separator.Available = view.Available;
        }
    }

    public class BarStaticItem : BarItem
    {
        /// <summary>
        /// Border and TextAlignment are only stored and never applied to the ToolStripLabel,
        /// whereas DevExpress draws both.
        /// </summary>
        public BorderStyles Border { get; set; }
        public StringAlignment TextAlignment { get; set; }

        protected override ToolStripItem CreateView(LinkPersistInfo link) { return new ToolStripLabel(); }

        protected override void Apply(ToolStripItem view)
        {
            view.Text = Caption;
            base.Apply(view);
        }
    }

    public class BarButtonItem : BarItem
    {
        private Image glyph;
        private SuperToolTip superTip;
        private BarItemPaintStyle paintStyle;

        public BarShortcut ItemShortcut { get; set; }
        public Image Glyph { get { return glyph; } set { glyph = value; UpdateViews(); } }
        public SuperToolTip SuperTip { get { return superTip; } set { superTip = value; UpdateViews(); } }
        public BarItemPaintStyle PaintStyle { get { return paintStyle; } set { paintStyle = value; UpdateViews(); } }

        protected override ToolStripItem CreateView(LinkPersistInfo link)
        {
            ToolStripButton button = new ToolStripButton { AutoToolTip = false };
            button.Click += (s, e) => PerformClick();
            return button;
        }

        protected override void Apply(ToolStripItem view)
        {
            LinkPersistInfo link = (LinkPersistInfo)view.Tag;
            BarItemPaintStyle style = (link.UserDefines & BarLinkUserDefines.PaintStyle) != 0 ? link.PaintStyle : PaintStyle;
            view.Text = Caption;
            view.Image = Glyph;
            view.DisplayStyle = Glyph == null || style == BarItemPaintStyle.Caption ? ToolStripItemDisplayStyle.Text
                : style == BarItemPaintStyle.CaptionGlyph ? ToolStripItemDisplayStyle.ImageAndText
                : ToolStripItemDisplayStyle.Image;
            string tip = SuperTip == null ? "" : SuperTip.GetText();
            view.ToolTipText = tip.Length > 0 ? tip : Caption;
            base.Apply(view);
        }
    }

    // An editor on a bar. A RepositoryItemImageComboBox shows as a drop-down list of the item
    // descriptions; EditValue is the Value of the chosen item.
    public class BarEditItem : BarItem
    {
        private object editValue;
        private bool filling;

        public RepositoryItem Edit { get; set; }
        public event EventHandler EditValueChanged;

        public object EditValue
        {
            get { return editValue; }
            set
            {
                if (Equals(editValue, value)) return;
                editValue = value;
                UpdateViews();
                if (EditValueChanged != null) EditValueChanged(this, EventArgs.Empty);
            }
        }

        protected override ToolStripItem CreateView(LinkPersistInfo link)
        {
            ToolStripComboBox combo = new ToolStripComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            if ((link.UserDefines & BarLinkUserDefines.Width) != 0 && link.Width > 0)
            {
                combo.AutoSize = false;
                combo.Width = link.Width;
            }
            // Items are added to the repository item at run time, so the list is refreshed on opening.
            combo.DropDown += (s, e) => Fill(combo);
            combo.SelectedIndexChanged += (s, e) =>
            {
                ImageComboBoxItem item = combo.SelectedItem as ImageComboBoxItem;
                if (!filling && item != null) EditValue = item.Value;
            };
            return combo;
        }

        protected override void Apply(ToolStripItem view)
        {
            Fill((ToolStripComboBox)view);
            base.Apply(view);
        }

        // Shows the current repository items and selects the one whose Value is EditValue.
        private void Fill(ToolStripComboBox combo)
        {
            RepositoryItemImageComboBox edit = Edit as RepositoryItemImageComboBox;
            // Only RepositoryItemImageComboBox is supported: any other repository item gives an
            // empty list, where DevExpress would show that editor.
            List<ImageComboBoxItem> items = edit == null ? new List<ImageComboBoxItem>() : edit.Items;
            filling = true;
            try
            {
                bool same = combo.Items.Count == items.Count;
                for (int i = 0; same && i < items.Count; i++)
                    same = combo.Items[i] == items[i] && combo.Items[i].ToString() == items[i].ToString();
                if (!same)
                {
                    combo.Items.Clear();
                    combo.Items.AddRange(items.ToArray());
                }
                int index = items.FindIndex(item => Equals(item.Value, editValue));
                if (combo.SelectedIndex != index) combo.SelectedIndex = index;
            }
            finally
            {
                filling = false;
            }
        }
    }

    /// <summary>
    /// Only DrawDragBorder has an effect here (grip shown or hidden); the others are only stored,
    /// whereas in DevExpress UseWholeRow stretches the bar across its row and RotateWhenVertical
    /// turns it on vertical docks.
    /// </summary>
    public class BarOptions
    {
        public bool AllowQuickCustomization { get; set; }
        public bool DrawDragBorder { get; set; } = true;
        public bool RotateWhenVertical { get; set; }
        public bool UseWholeRow { get; set; }
    }

    public class Bar
    {
        public string BarName { get; set; }
        public string Text { get; set; }
        /// <summary>
        /// DockCol and DockRow are ignored: bars go in the order of the Bars list, while in
        /// DevExpress they set the bar's column and row in its dock.
        /// </summary>
        public int DockCol { get; set; }
        public int DockRow { get; set; }
        public BarDockStyle DockStyle { get; set; }
        public List<LinkPersistInfo> LinksPersistInfo { get; } = new List<LinkPersistInfo>();
        public BarOptions OptionsBar { get; } = new BarOptions();

        internal ToolStrip CreateToolStrip()
        {
            ToolStrip strip = new ToolStrip { Text = Text, ShowItemToolTips = true };
            strip.GripStyle = OptionsBar.DrawDragBorder ? ToolStripGripStyle.Visible : ToolStripGripStyle.Hidden;
            foreach (LinkPersistInfo link in LinksPersistInfo)
            {
                if (link.BeginGroup)
                    strip.Items.Add(link.Separator = new ToolStripSeparator());
                strip.Items.Add(link.Item.AddView(link));
            }
            return strip;
        }
    }

    // One side of the form that holds bars; the BarManager docks it and sizes it to its bars.
    public class BarDockControl : Control
    {
        internal void FitToBars()
        {
            bool horizontal = Dock == System.Windows.Forms.DockStyle.Top || Dock == System.Windows.Forms.DockStyle.Bottom;
            int extent = 0;
            foreach (Control bar in Controls)
                extent += horizontal ? bar.Height : bar.Width;
            if (horizontal) Height = extent;
            else Width = extent;
            Visible = extent > 0; // Mono keeps an empty docked control 1 pixel wide
        }
    }

    public class BarManager : Component, ISupportInitialize
    {
        private Control form;
        private bool built;

        public BarManager(IContainer container)
        {
            if (container != null) container.Add(this);
        }

        /// <summary>
        /// These options are only stored; in DevExpress, AllowCustomization and
        /// AllowShowToolbarsPopup, for instance, switch the customization dialog and the toolbar
        /// popup menu on or off.
        /// </summary>
        public bool AllowCustomization { get; set; }
        public bool AllowMoveBarOnToolbar { get; set; }
        public bool AllowQuickCustomization { get; set; }
        public bool AllowShowToolbarsPopup { get; set; }
        public bool CloseButtonAffectAllTabs { get; set; }
        public int MaxItemId { get; set; }
        public List<Bar> Bars { get; } = new List<Bar>();
        public List<BarDockControl> DockControls { get; } = new List<BarDockControl>(); // Top, Bottom, Left, Right
        public List<BarItem> Items { get; } = new List<BarItem>();
        public List<RepositoryItem> RepositoryItems { get; } = new List<RepositoryItem>();

        // Item shortcuts work anywhere in this form (it gets KeyPreview).
        public Control Form
        {
            get { return form; }
            set
            {
                if (form != null) form.KeyDown -= OnFormKeyDown;
                form = value;
                if (form == null) return;
                if (form is Form) ((Form)form).KeyPreview = true;
                form.KeyDown += OnFormKeyDown;
            }
        }

        private void OnFormKeyDown(object sender, KeyEventArgs e)
        {
            foreach (BarItem item in Items)
            {
                BarButtonItem button = item as BarButtonItem;
                if (button == null || button.ItemShortcut == null || button.ItemShortcut.Key != e.KeyData
                    || !button.Enabled || button.Visibility == BarItemVisibility.Never)
                    continue;
                e.Handled = e.SuppressKeyPress = true;
                button.PerformClick();
                return;
            }
        }

        /// <summary>
        /// Does nothing, unlike DevExpress, which holds back updates until EndInit; here nothing is
        /// built before EndInit anyway.
        /// </summary>
        public void BeginInit() { }

        public void EndInit()
        {
            // Bars are built once, so a bar added to Bars after the first EndInit never appears,
            // whereas DevExpress shows bars as they are added.
            if (built) return;
            built = true;
            DockStyle[] sides = { DockStyle.Top, DockStyle.Bottom, DockStyle.Left, DockStyle.Right };
            for (int i = 0; i < DockControls.Count && i < sides.Length; i++)
                DockControls[i].Dock = sides[i];
            foreach (Bar bar in Bars)
            {
                // Standalone and None fall back to the top dock here; in DevExpress a Standalone
                // bar sits in its own standalone dock control and None leaves it floating.
                DockStyle side = bar.DockStyle == BarDockStyle.Bottom ? DockStyle.Bottom
                    : bar.DockStyle == BarDockStyle.Left ? DockStyle.Left
                    : bar.DockStyle == BarDockStyle.Right ? DockStyle.Right : DockStyle.Top;
                BarDockControl dock = DockControls.Find(d => d.Dock == side);
                if (dock == null) continue;
                ToolStrip strip = bar.CreateToolStrip();
                strip.Dock = side;
                strip.SizeChanged += (s, e) => dock.FitToBars();
                dock.Controls.Add(strip);
            }
            foreach (BarDockControl dock in DockControls)
                dock.FitToBars();
        }
    }
}
