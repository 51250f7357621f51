/*
 * Base for controls that show one survey answer. CreateControlForAnswer picks the subclass from
 * the answer's runtime type; subclasses show the value, report user edits through AnswerChanged,
 * and write the value back only when UpdateAnswer is called. OnLayout sizes the control to the sum
 * of its child heights plus the vertical padding.
 */
using System;
using System.Windows.Forms;
using ZENROVIA.Audit.Investigation.BusinessObject.SurveyAnswer;
using ZENROVIA.Plover.Forms.UIBase;

namespace ZENROVIA.Audit.Investigation.UI.SurveyAnswerControl
{
    /// <summary>
    /// 答案控件的基类：显示一个答案，并把用户的输入写回答案。
    /// </summary>
    internal abstract class AnswerControl : BaseUserControl
    {
        #region 变量

        /// <summary>
        /// 结束编辑时接收焦点的标题控件，由子类设置。
        /// </summary>
        protected Control captionControl;

        #endregion

        #region 构造函数

        protected AnswerControl()
        {
            // Two pixels above and below, which OnLayout adds as Padding.Vertical of 4.
            this.Padding = new Padding(0, 2, 0, 2);
        }

        #endregion

        #region 创建控件

        /// <summary>
        /// 根据答案的类型，创建对应的答案控件。
        /// </summary>
        /// <param name="answer">答案。</param>
        /// <returns>答案控件。</returns>
        public static AnswerControl CreateControlForAnswer(Answer answer)
        {
            // The tests run in this order and the first match wins; an answer of none of these
            // types gives null, which callers must handle.
            if (answer is BoolAnswer)
                return new BoolAnswerControl((BoolAnswer)answer);
            if (answer is StringAnswer)
                return new StringAnswerControl((StringAnswer)answer);
            if (answer is EnumAnswer)
                return new EnumAnswerControl((EnumAnswer)answer);
            if (answer is SimpleAnswer)
                return new SimpleStringControl((SimpleAnswer)answer);
            return null;
        }

        #endregion

        #region 答案

        /// <summary>
        /// 把控件显示的值写回答案。
        /// </summary>
        public abstract void UpdateAnswer();

        /// <summary>
        /// 设置为只读，不再接受输入。
        /// </summary>
        public abstract void SetReadonly();

        /// <summary>
        /// 结束编辑：输入焦点在本控件中时移到标题上。答案不会写回，由 UpdateAnswer 负责。
        /// </summary>
        public new void LostFocus()
        {
            // Focus moves only when it is inside this control, so calling this on a control not
            // being edited leaves focus where it is.
            if (this.ContainsFocus && captionControl != null)
                captionControl.Focus();
        }

        /// <summary>
        /// 用户改变了显示的值；sender 为本控件。
        /// </summary>
        public event EventHandler AnswerChanged;

        /// <summary>
        /// 子类把输入控件的变化事件接到这里。
        /// </summary>
        protected void Editor_Changed(object sender, EventArgs e)
        {
            if (AnswerChanged != null)
            {
                AnswerChanged(this, e);
            }
        }

        #endregion

        #region 布局

        /// <summary>
        /// 子控件都停靠在顶部；高度取它们的高度之和加上下边距，宽度由停靠的父控件决定。
        /// </summary>
        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);

            // Example: one 26-pixel row with padding 2 above and below gives 26 + 4 = 30.
            int height = this.Padding.Vertical;
            foreach (Control control in this.Controls)
            {
                height += control.Height;
            }
            // Set only on change, since a new Height starts another layout pass.
            if (this.Height != height)
                this.Height = height;
        }

        #endregion
    }
}
