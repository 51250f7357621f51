/*
 * Shows audit items as SurveyAuditItemControl rows split across the two panels of splitContainer1,
 * with all labels set to one shared width. Each row's change event is re-raised as
 * SurveyAuditItemsChanged, and SetReadonly and UpdateSurveyAuditItems pass the call on to every
 * row in the order the items were given.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZENROVIA.Audit.Investigation.BusinessObject;
using ZENROVIA.Plover.Forms.UIBase;

namespace ZENROVIA.Audit.Investigation.UI.SurveyControls
{
    internal partial class SurveyAuditorControl : BaseUserControl
    {
        /// <summary>
        /// Rows keep the order of the given items; the index of each row sets its panel and tab
        /// order in PaintAllControls.
        /// </summary>
        private List<SurveyAuditItemControl> surveyAuditItemControls = new List<SurveyAuditItemControl>();
        
        public SurveyAuditorControl()
        {
            InitializeComponent();
        }

        public SurveyAuditorControl(List<SurveyAuditItem> surveyAuditItems)
            : this()
        {
            foreach (SurveyAuditItem surveyAuditItem in surveyAuditItems)
            {
                SurveyAuditItemControl control = new SurveyAuditItemControl(surveyAuditItem);
                control.SurveyAuditItemChanged += new EventHandler(control_SurveyAuditItemChanged);

                surveyAuditItemControls.Add(control);
            }

            // Layout runs once, after every row exists, because the shared label width needs all
            // the rows.
            PaintAllControls();
        }

        private void control_SurveyAuditItemChanged(object sender, EventArgs e)
        {
            if (SurveyAuditItemsChanged != null)
            {
                SurveyAuditItemsChanged(sender, e);
            }
        }

        private void PaintAllControls()
        {
            int maxWidth = 0;
            foreach (SurveyAuditItemControl control in surveyAuditItemControls)
            {
                if (control.LabelWidth > maxWidth)
                    maxWidth = control.LabelWidth;
            }

            // The parity is chosen so that even indices go to Panel1 and odd ones to Panel2: with
            // 3 items, index 2 goes to Panel1, 1 to Panel2 and 0 to Panel1.
            bool intoPanel2 = surveyAuditItemControls.Count % 2 == 0;
            int height=0;
            
            // Walking from the last item down adds index 0 last, so with Dock Top stacking it ends
            // up at the top of its panel.
            for (int i = surveyAuditItemControls.Count - 1; i >= 0; i--)
            {
                SurveyAuditItemControl control = surveyAuditItemControls[i];
                control.LabelWidth = maxWidth;
                control.Dock = DockStyle.Top;
                
                control.TabIndex = i;
                
                if (intoPanel2)
                    this.splitContainer1.Panel2.Controls.Add(control);
                else{
                    this.splitContainer1.Panel1.Controls.Add(control);
                    // Only Panel1 heights are summed; that panel holds ceil(n/2) rows, at least as
                    // many as Panel2, and with no items the height ends as 0.
                    height +=control.Height;
                }
                intoPanel2 = !intoPanel2;
            }

            this.splitContainer1.Height = height;
        }

        public void SetReadonly()
        {
            foreach (SurveyAuditItemControl control in surveyAuditItemControls)
            {
                control.SetReadOnly();
            }
        }

        public void UpdateSurveyAuditItems()
        {
            foreach (SurveyAuditItemControl control in surveyAuditItemControls)
            {
                control.UpdateSurveyAuditItems();
            }
        }

        public event EventHandler SurveyAuditItemsChanged;
    }
}
