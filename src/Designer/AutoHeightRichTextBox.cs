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

        protected override void OnSelectionChanged(EventArgs e)
        {
            // Mono's SelectionAlignment throws while the caret sits on a wrapped line of the first
            // paragraph; the event is held back there, so its handlers never meet that error.
            try
            {
                _ = SelectionAlignment;
            }
            catch (NullReferenceException)
            {
                return;
            }
            base.OnSelectionChanged(e);
        }

        private void fitHeight()
        {
            // Mono never raises ContentsResized, so the height is worked out from how far the end
            // of the text sits below its start; both move alike when the box scrolls.
            int height = GetPositionFromCharIndex(TextLength).Y - GetPositionFromCharIndex(0).Y + Font.Height + 8;
            height = Math.Max(height, MinimumSize.Height);
            if (Height != height)
            {
                Height = height;
            }
        }
    }
}
