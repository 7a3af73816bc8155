// Stand-in for the RichTextBox Print / Preview extension methods the program calls (on Windows
// they print through the control's own formatting). Here the box's text is laid out with its font
// and printed, or shown in a print preview, page by page.
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace RichTextBoxExtension
{
    public static class RichTextBoxPrint
    {
        public static void Print(this RichTextBox richTextBox, PageSettings pageSettings, PrinterSettings printerSettings, out Exception exception)
        {
            exception = null;
            try
            {
                createDocument(richTextBox, pageSettings, printerSettings).Print();
            }
            catch (Exception ex)
            {
                exception = ex;
            }
        }

        public static void Preview(this RichTextBox richTextBox, PageSettings pageSettings, PrinterSettings printerSettings, out Exception exception)
        {
            exception = null;
            try
            {
                using (PrintPreviewDialog dialog = new PrintPreviewDialog())
                {
                    dialog.Document = createDocument(richTextBox, pageSettings, printerSettings);
                    dialog.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                exception = ex;
            }
        }

        private static PrintDocument createDocument(RichTextBox richTextBox, PageSettings pageSettings, PrinterSettings printerSettings)
        {
            PrintDocument document = new PrintDocument();
            document.DefaultPageSettings = pageSettings;
            document.PrinterSettings = printerSettings;
            string text = richTextBox.Text;
            int position = 0;
            document.BeginPrint += (s, e) => position = 0;
            document.PrintPage += (s, e) =>
            {
                int chars, lines;
                e.Graphics.MeasureString(text.Substring(position), richTextBox.Font, e.MarginBounds.Size, StringFormat.GenericTypographic, out chars, out lines);
                e.Graphics.DrawString(text.Substring(position, chars), richTextBox.Font, Brushes.Black, e.MarginBounds, StringFormat.GenericTypographic);
                position += chars;
                e.HasMorePages = chars > 0 && position < text.Length;
            };
            return document;
        }
    }
}
