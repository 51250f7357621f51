/*
 * A Label that keeps its width and fits its height to the wrapped text, using the same per-line
 * measurement as TitleControl. The measurement reruns on every Text set and size change, and
 * clicks give the label focus.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZENROVIA.Audit.Investigation.UI.SurveyControls
{
    internal class WrapLabel:Label
    {
        public WrapLabel() 
        {
            // Subscribing here makes every resize, including the one SetControlSize causes,
            // re-measure the text.
            this.SizeChanged += new EventHandler(WrapLabel_SizeChanged);
        }

        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;

                SetControlSize(this, this.Text.Split('\n'));
            }
        }

        private void WrapLabel_SizeChanged(object sender, EventArgs e)
        {
            SetControlSize(this, this.Text.Split('\n'));
        }

        private void SetControlSize(Control label, string[] strLines)
        {
            int width = label.Width;
            // label is this at each shown call, so this fallback reads the same width again.
            if (width == 0)
                width = this.Width;
            // A label of no width has nothing to wrap into; the next size change measures it.
            if (width == 0)
                return;
            Graphics g = label.CreateGraphics();
            int totalHeight = 0;
            foreach (string line in strLines)
            {
                string s = line.Trim('\r');
                int count = TextRenderer.MeasureText(g, s, label.Font).Width / width + 1;
                totalHeight += TextRenderer.MeasureText(g, s, label.Font).Height * count;
            }
            g.Dispose();
            // The resize reruns this through SizeChanged; the same width gives the same height, so
            // it stops there.
            label.Size = new Size(width, totalHeight);
        }
        protected override void OnClick(EventArgs e)
        {
            this.Focus();
            base.OnClick(e);
        }
    }
}
