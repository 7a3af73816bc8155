using System;
using System.Text.RegularExpressions;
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

        /// <summary>
        /// Mono writes one \par more than the text has line breaks and reads every \par back as a
        /// line break, so each save and load would add an empty line; the last \par is left out
        /// both ways.
        /// </summary>
        public new string Rtf
        {
            get { return withoutLastPar(base.Rtf); }
            set { base.Rtf = withoutLastPar(value); }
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

        private static string withoutLastPar(string rtf)
        {
            Match last = Regex.Match(rtf, @"\\par\s*\}\s*$");
            return last.Success ? rtf.Remove(last.Index, 4) : rtf;
        }

        private void fitHeight()
        {
            // A box that fills its parent takes the parent's height.
            if (Dock == DockStyle.Fill)
            {
                return;
            }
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
