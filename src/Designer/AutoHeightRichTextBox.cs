using System;
using System.Windows.Forms;

namespace Designer
{
    /// <summary>
    /// A RichTextBox whose height follows its content; a change of height raises SizeChanged.
    /// </summary>
    public class AutoHeightRichTextBox : RichTextBox
    {
        public AutoHeightRichTextBox()
        {
            ScrollBars = RichTextBoxScrollBars.None;
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            fitHeight();
        }

        protected override void OnResize(EventArgs eventargs)
        {
            base.OnResize(eventargs);
            fitHeight();
        }

        private void fitHeight()
        {
            int height = GetPositionFromCharIndex(TextLength).Y + Font.Height + 8;
            if (TextLength > 0)
            {
                height = Math.Max(height, GetPositionFromCharIndex(TextLength - 1).Y + Font.Height + 8);
            }
            height = Math.Max(height, MinimumSize.Height);
            if (Height != height)
            {
                Height = height;
            }
        }
    }
}
