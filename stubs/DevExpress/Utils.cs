// Stand-in for the DevExpress WinForms library: DevExpress.Utils (super tooltips, DefaultBoolean,
// appearance), DevExpress.Skins, DevExpress.UserSkins and DevExpress.LookAndFeel.
// Written for this project, with only the members that the project calls. Skins and look-and-feel
// only store their values; nothing is drawn differently.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False, Default }

    public abstract class BaseToolTipItem
    {
        public string Text { get; set; }
    }

    public class ToolTipTitleItem : BaseToolTipItem
    {
    }

    public class ToolTipItem : BaseToolTipItem
    {
        public int LeftIndent { get; set; }
    }

    public class SuperToolTip
    {
        public List<BaseToolTipItem> Items { get; } = new List<BaseToolTipItem>();

        // The plain tooltip text: one line per item that has text.
        internal string GetText()
        {
            List<string> lines = new List<string>();
            foreach (BaseToolTipItem item in Items)
                if (!string.IsNullOrEmpty(item.Text))
                    lines.Add(item.Text);
            return string.Join("\n", lines);
        }
    }

    // Font and colour for a control; they take effect only while the matching option is on.
    public class AppearanceObject
    {
        private Font font;
        private Color foreColor;

        public AppearanceObject()
        {
            Options = new AppearanceOptions(this);
        }

        public event EventHandler Changed;

        public AppearanceOptions Options { get; }

        public Font Font { get { return font; } set { font = value; OnChanged(); } }
        public Color ForeColor { get { return foreColor; } set { foreColor = value; OnChanged(); } }

        internal void OnChanged()
        {
            if (Changed != null) Changed(this, EventArgs.Empty);
        }
    }

    public class AppearanceOptions
    {
        private readonly AppearanceObject owner;
        private bool useFont, useForeColor;

        internal AppearanceOptions(AppearanceObject owner) { this.owner = owner; }

        public bool UseFont { get { return useFont; } set { useFont = value; owner.OnChanged(); } }
        public bool UseForeColor { get { return useForeColor; } set { useForeColor = value; owner.OnChanged(); } }
    }
}

namespace DevExpress.Skins
{
    public class SkinManager
    {
        public static SkinManager Default { get; } = new SkinManager();

        private readonly List<Assembly> assemblies = new List<Assembly>();

        public void RegisterAssembly(Assembly assembly)
        {
            if (!assemblies.Contains(assembly))
                assemblies.Add(assembly);
        }
    }
}

namespace DevExpress.UserSkins
{
    // Marks the assembly that would hold the splitter skins.
    public class SpliterSkin
    {
    }
}

namespace DevExpress.LookAndFeel
{
    public class UserLookAndFeel
    {
        public bool UseDefaultLookAndFeel { get; set; } = true;
        public string SkinName { get; set; }
    }
}
