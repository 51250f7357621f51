// Stand-in for the DevExpress WinForms library: DevExpress.XtraEditors (split container, spin
// edit, label, panel), DevExpress.XtraEditors.Repository and DevExpress.XtraEditors.Controls.
// Written for this project, with only the members that the project calls, on plain WinForms.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles { Default, NoBorder, Simple, Style3D }

    public enum ButtonPredefines { Combo, DropDown, Ellipsis, Glyph }

    public class EditorButton
    {
        public EditorButton(ButtonPredefines kind) { }
    }

    public class ImageComboBoxItem
    {
        public object Value { get; set; }
        public string Description { get; set; }

        // The text shown in the drop-down list.
        public override string ToString()
        {
            return Description ?? "";
        }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    // Settings of an editor, kept apart from the editor itself.
    public class RepositoryItem : Component, ISupportInitialize
    {
        public string Name { get; set; }
        public bool AutoHeight { get; set; } = true;
        public List<EditorButton> Buttons { get; } = new List<EditorButton>();

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class RepositoryItemComboBox : RepositoryItem
    {
    }

    public class RepositoryItemImageComboBox : RepositoryItem
    {
        public List<ImageComboBoxItem> Items { get; } = new List<ImageComboBoxItem>();
    }

    public class RepositoryItemSpinEdit : RepositoryItem
    {
        private readonly SpinEdit owner;

        internal RepositoryItemSpinEdit(SpinEdit owner) { this.owner = owner; }

        public bool IsFloatValue
        {
            get { return owner.DecimalPlaces > 0; }
            set { owner.DecimalPlaces = value ? 2 : 0; owner.Value = owner.Value; }
        }

        public decimal MinValue { get { return owner.Minimum; } set { owner.Minimum = value; } }
        public decimal MaxValue { get { return owner.Maximum; } set { owner.Maximum = value; } }
    }
}

namespace DevExpress.XtraEditors
{
    // Number editor; without IsFloatValue it keeps whole numbers. Values are held within
    // MinValue..MaxValue.
    public class SpinEdit : NumericUpDown
    {
        public SpinEdit() { Properties = new RepositoryItemSpinEdit(this); }

        public RepositoryItemSpinEdit Properties { get; }

        public new decimal Value
        {
            get { return base.Value; }
            set { base.Value = Math.Max(Minimum, Math.Min(Maximum, Fit(value))); }
        }

        private decimal Fit(decimal value)
        {
            return DecimalPlaces == 0 ? Math.Round(value, MidpointRounding.AwayFromZero) : value;
        }

        protected override void OnValueChanged(EventArgs e)
        {
            // Typed text may have decimals; round it as the value is taken.
            if (Fit(base.Value) != base.Value)
            {
                Value = base.Value;
                return;
            }
            base.OnValueChanged(e);
        }
    }

    // A label whose Appearance font and colour are applied while their options are on.
    public class LabelControl : Label
    {
        public LabelControl()
        {
            AutoSize = true;
            Appearance = new AppearanceObject();
            Appearance.Changed += (s, e) => ApplyAppearance();
        }

        public AppearanceObject Appearance { get; }

        private void ApplyAppearance()
        {
            if (Appearance.Options.UseFont && Appearance.Font != null) Font = Appearance.Font;
            else ResetFont();
            if (Appearance.Options.UseForeColor) ForeColor = Appearance.ForeColor;
            else ResetForeColor();
        }
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }

    // One side of a SplitContainerControl.
    public class SplitGroupPanel : Panel
    {
        private BorderStyles borderStyle;

        public new BorderStyles BorderStyle
        {
            get { return borderStyle; }
            set
            {
                borderStyle = value;
                base.BorderStyle = value == BorderStyles.Simple ? System.Windows.Forms.BorderStyle.FixedSingle
                    : value == BorderStyles.Style3D ? System.Windows.Forms.BorderStyle.Fixed3D
                    : System.Windows.Forms.BorderStyle.None;
            }
        }
    }

    // Two panels side by side with a movable splitter; SplitterPosition is the width of Panel1.
    public class SplitContainerControl : Control, ISupportInitialize
    {
        private readonly SplitContainer split = new SplitContainer();
        private int splitterPosition;
        private bool positionApplied;

        public SplitContainerControl()
        {
            Panel1 = new SplitGroupPanel { Dock = DockStyle.Fill };
            Panel2 = new SplitGroupPanel { Dock = DockStyle.Fill };
            split.Dock = DockStyle.Fill;
            split.FixedPanel = FixedPanel.Panel1;
            split.Panel1.Controls.Add(Panel1);
            split.Panel2.Controls.Add(Panel2);
            split.SizeChanged += (s, e) => ApplyPosition();
            Controls.Add(split);
        }

        public SplitGroupPanel Panel1 { get; }
        public SplitGroupPanel Panel2 { get; }
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();

        public int SplitterPosition
        {
            get { return positionApplied ? split.SplitterDistance : splitterPosition; }
            set { splitterPosition = value; positionApplied = false; ApplyPosition(); }
        }

        // SplitContainer rejects (on Mono: throws for) a distance that does not fit its current
        // width, so the position is applied once the control is wide enough.
        private void ApplyPosition()
        {
            if (positionApplied || splitterPosition < split.Panel1MinSize
                || split.Width < splitterPosition + split.SplitterWidth + split.Panel2MinSize)
                return;
            split.SplitterDistance = splitterPosition;
            positionApplied = true;
        }

        public void BeginInit() { }
        public void EndInit() { ApplyPosition(); }
    }
}
