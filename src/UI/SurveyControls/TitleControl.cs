/*
 * Shows a numbered title row: numberLabel holds an integer and contentLabel the text, which the
 * Text property reads and writes in place of the control's own text. Each Text set or contentLabel
 * resize refits contentLabel's height through SetControlSize. Clicks on the row or the label move
 * focus to contentLabel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZENROVIA.Plover.Forms.UIBase;

namespace ZENROVIA.Audit.Investigation.UI.SurveyControls
{
    internal class TitleControl : BaseUserControl
    {
        public TitleControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Before Number is first set the label is empty, so the getter's int.Parse throws
        /// FormatException.
        /// </summary>
        public int Number
        {
            get
            {
                return int.Parse(this.numberLabel.Text);
            }
            set
            {
                this.numberLabel.Text = value.ToString();
            }
        }

        public override string Text
        {
            get
            {
                return this.contentLabel.Text;
            }
            set
            {
                this.contentLabel.Text = value;

                SetControlSize(contentLabel, this.contentLabel.Text.Split('\n'));
            }
        }

        /// <summary>
        /// Keeps the width and fits the height to wrapped text: each '\n' line takes measured width
        /// / available width + 1 rows of its measured height. A 1300 px line in 598 px gives 3 rows;
        /// at 14 px a row, 42 px.
        /// </summary>
        private void SetControlSize(Control label, string[] strLines)
        {
            int width = label.Width;
            // The fallback uses this control's width when the label has none yet.
            if (width == 0) 
                width = this.Width;
            // With no width either, the next size change measures it.
            if (width == 0)
                return;
            Graphics g = label.CreateGraphics();
            int totalHeight = 0;
            foreach (string line in strLines)
            {
                // Dropping '\r' keeps Windows line endings from adding width to the measurement.
                string s = line.Trim('\r');
                // Integer division adds a row even at an exact fit: a 598 px line in 598 px counts
                // 2 rows.
                int count = TextRenderer.MeasureText(g, s, label.Font).Width / width + 1;
                totalHeight += TextRenderer.MeasureText(g, s, label.Font).Height * count;
            }
            g.Dispose();
            // Setting Size raises SizeChanged, which reruns this; with the width kept, the rerun
            // yields the same height, so no further event follows.
            label.Size = new Size(width, totalHeight);
        }

        private void contentLabel_Click(object sender, EventArgs e)
        {
            this.contentLabel.Focus();
        }

        /// <summary>
        /// contentLabel is anchored left and right, so widening the control widens it and its
        /// height is refitted here.
        /// </summary>
        private void contentLabel_SizeChanged(object sender, EventArgs e)
        {
            SetControlSize(contentLabel, this.contentLabel.Text.Split('\n'));
        }

        protected override void OnClick(EventArgs e)
        {
            this.contentLabel.Focus();
            base.OnClick(e);
        }

        private System.Windows.Forms.Label numberLabel;
        private System.Windows.Forms.Label contentLabel;
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.numberLabel = new System.Windows.Forms.Label();
            this.contentLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // numberLabel
            // 
            this.numberLabel.Location = new System.Drawing.Point(0, 8);
            this.numberLabel.Name = "numberLabel";
            this.numberLabel.Size = new System.Drawing.Size(23, 12);
            this.numberLabel.TabIndex = 2;
            // 
            // contentLabel
            // 
            this.contentLabel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.contentLabel.Location = new System.Drawing.Point(26, 8);
            this.contentLabel.Margin = new System.Windows.Forms.Padding(0);
            this.contentLabel.Name = "contentLabel";
            this.contentLabel.Size = new System.Drawing.Size(598, 12);
            this.contentLabel.TabIndex = 3;
            this.contentLabel.Click += new System.EventHandler(this.contentLabel_Click);
            this.contentLabel.SizeChanged += new System.EventHandler(this.contentLabel_SizeChanged);
            // 
            // TitleControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.numberLabel);
            this.Controls.Add(this.contentLabel);
            this.Name = "TitleControl";
            this.Size = new System.Drawing.Size(624, 28);
            this.ResumeLayout(false);

        }
    }
}
