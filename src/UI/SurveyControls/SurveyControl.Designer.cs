namespace ZENROVIA.Audit.Investigation.UI.SurveyControls
{
    partial class SurveyControl
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SurveyControl));
            this.panelContainer = new System.Windows.Forms.Panel();
            this.panelControls = new System.Windows.Forms.Panel();
            this.titleLabel = new System.Windows.Forms.Label();
            this.panelContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelContainer
            // 
            this.panelContainer.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.panelContainer.AutoSize = true;
            this.panelContainer.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.panelContainer.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panelContainer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelContainer.Controls.Add(this.panelControls);
            this.panelContainer.Controls.Add(this.titleLabel);
            this.panelContainer.Location = new System.Drawing.Point(11, 20);
            this.panelContainer.Margin = new System.Windows.Forms.Padding(20);
            this.panelContainer.Name = "panelContainer";
            this.panelContainer.Size = new System.Drawing.Size(765, 508);
            this.panelContainer.TabIndex = 0;
            // 
            // panelControls
            // 
            this.panelControls.AutoSize = true;
            this.panelControls.Location = new System.Drawing.Point(82, 109);
            this.panelControls.Margin = new System.Windows.Forms.Padding(3, 3, 3, 40);
            this.panelControls.Name = "panelControls";
            this.panelControls.Size = new System.Drawing.Size(595, 347);
            this.panelControls.TabIndex = 3;
            // 
            // titleLabel
            // 
            this.titleLabel.AutoSize = true;
            this.titleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.titleLabel.Location = new System.Drawing.Point(76, 48);
            this.titleLabel.Name = "titleLabel";
            this.titleLabel.Size = new System.Drawing.Size(68, 31);
            this.titleLabel.TabIndex = 1;
            this.titleLabel.Text = "标题";
            // 
            // SurveyControl
            // 
            this.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Controls.Add(this.panelContainer);
            this.Size = new System.Drawing.Size(791, 548);
            this.panelContainer.ResumeLayout(false);
            this.panelContainer.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel panelContainer;
        private System.Windows.Forms.Label titleLabel;
        private System.Windows.Forms.Panel panelControls;


    }
}
