/*
 * A single list row that exposes an inquiry item's fields as properties. Content is the row's own
 * text, shown in the first column. Four subitems hold title, item type, creator and creation time,
 * in the column order InquiryItemCollectionView sets up. Each setter writes the shown text and
 * then raises OnChanged, which the collection view forwards. IsSelected is the row's check box,
 * and the item type is stored as an int in the type subitem's Tag, with a label as its text.
 */
using System;
using System.Windows.Forms;
using ZENROVIA.Audit.Investigation.Interface;
using ZENROVIA.Audit.Investigation.BusinessObject;

namespace ZENROVIA.Audit.Investigation.UI
{
    class InquiryItemView : ListViewItem, IInquiryItemView
    {
        #region Variables
        
        ListViewItem.ListViewSubItem titleSubItem = new ListViewItem.ListViewSubItem();
        ListViewItem.ListViewSubItem surveyTypeSubItem = new ListViewItem.ListViewSubItem();
        ListViewItem.ListViewSubItem creatorSubItem = new ListViewItem.ListViewSubItem();
        ListViewItem.ListViewSubItem creatTimeSubItem = new ListViewItem.ListViewSubItem();
        #endregion
        #region 构造函数
        public InquiryItemView()
        {
            // The add order fixes the column positions 1 to 4, after the row's own text in column
            // 0.
            this.SubItems.Add(titleSubItem);
            this.SubItems.Add(surveyTypeSubItem);
            this.SubItems.Add(creatorSubItem);
            this.SubItems.Add(creatTimeSubItem);
        }
        #endregion
        #region IInquiryItemView members

        public string Title
        {
            get 
            { 
                return titleSubItem.Text;
            }
            set 
            { 
                titleSubItem.Text = value; 
                // The event is raised on every assignment, even when the value is unchanged.
                if(OnChanged != null)
                    OnChanged(this,new SetViewChangedEventArgs(this));
            }
        }

        public string Creator
        {
            get
            {
                return creatorSubItem.Text;
            }
            set
            {
                creatorSubItem.Text = value;
                if (OnChanged != null)
                    OnChanged(this, new SetViewChangedEventArgs(this));
            }
        }

        public string CreatTime
        {
            get
            {
                return creatTimeSubItem.Text;
            }
            set
            {
                creatTimeSubItem.Text = value;
                if (OnChanged != null)
                    OnChanged(this, new SetViewChangedEventArgs(this));
            }
        }

        public string Content
        {
            get { return this.Text; }
            set 
            { 
                this.Text = value; 
                if(OnChanged != null)
                    OnChanged(this,new SetViewChangedEventArgs(this));
            }
        }
        public bool IsSelected 
        {
            get
            {
                return this.Checked;
            }
            set 
            { 
                // Checking or unchecking through this property raises OnChanged, which also
                // reaches the collection's OnChanged.
                this.Checked = value; 
                if(OnChanged != null)
                    OnChanged(this,new SetViewChangedEventArgs(this));
            }
        }
        /// <summary>
        /// 项类型。
        /// </summary>
        public SurveyType SurveyType
        {
            get
            {
                // An unset Tag reads as InternalControlSurvey, so a new row reports that type
                // until one is assigned.
                if (null == this.surveyTypeSubItem.Tag)
                    return SurveyType.InternalControlSurvey;
                else
                    return (SurveyType)(int)this.surveyTypeSubItem.Tag;
            }
            set
            {
                // The setter stores the value as an int and the getter casts back through int, so
                // both sides use the same boxed type.
                this.surveyTypeSubItem.Tag = (int)value;
                SetSurveyTypeString(value);
                if (OnChanged != null)
                    OnChanged(this, new SetViewChangedEventArgs(this));
            }
        }
        void SetSurveyTypeString(SurveyType surveyType)
        {
            // A value outside the three listed cases leaves the previous label in place, while Tag
            // still takes the new value.
            switch (surveyType)
            {
                case SurveyType.InternalControlSurvey:
                    this.surveyTypeSubItem.Text = "内部控制项";
                    break;
                case SurveyType.InternalControlTestSurvey:
                    this.surveyTypeSubItem.Text = "内部控制测试项";
                    break;
                case SurveyType.AuditProceduresSurvey:
                    this.surveyTypeSubItem.Text = "审计程序项";
                    break;
            }
        
        }

        #endregion
        #region Events
        public event EventHandler<SetViewChangedEventArgs> OnChanged;
        #endregion
    }
}
