using System;
using System.Windows.Forms;

namespace Designer
{
    /// <summary>
    /// A multi-line TextBox whose height follows its lines.
    /// </summary>
    public class AutoHeightTextBox : TextBox
    {
        public AutoHeightTextBox()
        {
            Multiline = true;
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Height = Math.Max(1, Lines.Length) * Font.Height + 8;
        }
    }
}
