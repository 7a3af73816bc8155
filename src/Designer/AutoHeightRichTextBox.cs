using System;
using System.Drawing;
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
            // Mono draws no SelectionBackColor, so a search hit, which is left selected, shows only
            // as the selection, also while another control has the focus.
            HideSelection = false;
            // Mono applies a font or colour set before the handle exists to the whole text once the
            // handle is made, which would drop the formatting of rich text loaded before the box is
            // shown. Making the handle now applies it while the box is still empty.
            CreateHandle();
        }

        /// <summary>
        /// Under Mono, colouring an empty selection while the caret sits on an empty run (text loaded
        /// from rich text often ends its lines with one) loses the caret, and the next caret update
        /// throws. An empty selection has no text to colour, so it is left alone.
        /// </summary>
        public new Color SelectionColor
        {
            get
            {
                return base.SelectionColor;
            }
            set
            {
                if (SelectionLength > 0)
                {
                    base.SelectionColor = value;
                }
            }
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
            // A box that fills its parent (the case study tab) takes the parent's height; setting
            // it here would fight the docking without end.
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
