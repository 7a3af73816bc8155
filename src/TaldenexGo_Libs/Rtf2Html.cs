/*
 * Turns RTF into an HTML fragment of paragraphs, and finds every match of a string in plain text.
 * ToHtml sends non-RTF text straight to HtmlBuilder as one paragraph a line. RTF goes to
 * RtfParser, which walks the string once. Each brace group gets a copy of the GroupState it opens
 * in, and the parser feeds text, breaks, paragraph ends and finished pictures to one HtmlBuilder.
 * HtmlBuilder gathers equally formatted characters into a run, closes runs into the current
 * paragraph, and closes paragraphs into the output that Finish returns.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace TaldenexGo_Libs
{
    /// <summary>
    /// RTF to an HTML fragment, and plain-text search as RichTextBox.Find does it. Uses no control, so it runs
    /// on any thread.
    /// </summary>
    public static class Rtf2Html
    {
        #region Search

        /// <summary>
        /// Every start of value in source, ascending whatever the direction in options, matches not overlapping.
        /// </summary>
        public static List<int> AllIndexesOf(string source, string value, RichTextBoxFinds options)
        {
            List<int> indexes = new List<int>();
            // An empty source or an empty search value gives an empty list rather than matching at
            // every position.
            if (string.IsNullOrEmpty(source) || string.IsNullOrEmpty(value))
            {
                return indexes;
            }
            // Only MatchCase and WholeWord are read; Reverse and the other flags change nothing,
            // so the list is always in ascending order.
            StringComparison comparison = (options & RichTextBoxFinds.MatchCase) != 0 ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            bool wholeWord = (options & RichTextBoxFinds.WholeWord) != 0;
            int start = 0;
            // Stops once too few characters remain for a match. Example: "aaaa" and "aa" find 0,
            // jump to 2, find 2, jump to 4, and stop, giving [0, 2].
            while (start <= source.Length - value.Length)
            {
                int found = source.IndexOf(value, start, comparison);
                if (found < 0)
                {
                    break;
                }
                if (wholeWord && !IsWholeWord(source, found, value.Length))
                {
                    // A rejected hit moves on by just one character, so a whole-word match that
                    // overlaps it can still be found. Example: "cat concat cat" and "cat" take 0,
                    // reject 7 (after "n"), and take 11.
                    start = found + 1;
                    continue;
                }
                indexes.Add(found);
                // Skipping the whole match keeps the results from overlapping.
                start = found + value.Length;
            }
            return indexes;
        }

        private static bool IsWholeWord(string source, int start, int length)
        {
            int end = start + length;
            // A match is a whole word when the characters on both sides are either beyond the
            // string or not word characters.
            return (start == 0 || !IsWordChar(source[start - 1]))
                && (end == source.Length || !IsWordChar(source[end]));
        }

        private static bool IsWordChar(char c)
        {
            // Letters, digits and underscore count as word characters; everything else,
            // punctuation included, ends a word.
            return char.IsLetterOrDigit(c) || c == '_';
        }

        #endregion

        #region ToHtml

        /// <summary>
        /// Paragraphs become &lt;p&gt;, bold, italic and underline &lt;b&gt;, &lt;i&gt;, &lt;u&gt;, and PNG or JPEG
        /// pictures &lt;img width="W" height="H" src="data:...;base64,..." /&gt;. Text that is not RTF is
        /// escaped, one paragraph a line.
        /// </summary>
        public static string ToHtml(string rtf)
        {
            if (string.IsNullOrEmpty(rtf))
            {
                return string.Empty;
            }
            // Only text beginning with "{\rtf", after any leading whitespace, is parsed as RTF.
            if (!rtf.TrimStart().StartsWith("{\\rtf", StringComparison.Ordinal))
            {
                HtmlBuilder plain = new HtmlBuilder();
                // Example: "a\r\nb" gives two lines and the output <p style="margin:0">a</p><p
                // style="margin:0">b</p>.
                string[] lines = rtf.Replace("\r\n", "\n").Split('\n');
                for (int i = 0; i < lines.Length; i++)
                {
                    plain.AddText(lines[i], new CharFormat());
                    // The last line is not closed here; Finish closes it only when it holds text,
                    // so a trailing newline adds no empty paragraph.
                    if (i < lines.Length - 1)
                    {
                        plain.EndParagraph(null);
                    }
                }
                return plain.Finish(null);
            }
            return new RtfParser(rtf).Parse();
        }

        #endregion

        #region Parser

        /// <summary>
        /// Held by value, so each group's copy of the format changes without touching its parent's.
        /// </summary>
        private struct CharFormat
        {
            public bool Bold;
            public bool Italic;
            public bool Underline;

            public bool SameAs(CharFormat other)
            {
                return Bold == other.Bold && Italic == other.Italic && Underline == other.Underline;
            }
        }

        /// <summary>
        /// The state of one brace group; it is restored when the group closes, which undoes
        /// formatting, alignment and skipping set inside it.
        /// </summary>
        private class GroupState
        {
            public CharFormat Format;
            public string Align;
            public bool Skip;
            /// <summary>
            /// Set by \*: the next control word names a destination to skip unless it is known.
            /// </summary>
            public bool Ignorable;
            public int UnicodeSkip = 1;
            /// <summary>
            /// A reference, so nested groups inside a picture share the same Picture object.
            /// </summary>
            public Picture Picture;

            public GroupState Copy()
            {
                // Ignorable is left out on purpose, so a \* affects only the group it is written
                // in.
                return new GroupState { Format = Format, Align = Align, Skip = Skip, UnicodeSkip = UnicodeSkip, Picture = Picture };
            }
        }

        private class Picture
        {
            public string Mime;
            public int Width;
            public int Height;
            public int GoalWidth;
            public int GoalHeight;
            /// <summary>
            /// Percent scale applied to the goal width; 100 means no scaling.
            /// </summary>
            public int ScaleX = 100;
            public int ScaleY = 100;
            /// <summary>
            /// Hex digits of the picture data, gathered from the picture group's text.
            /// </summary>
            public StringBuilder Hex = new StringBuilder();
        }

        /// <summary>
        /// Destinations whose content is not document text.
        /// </summary>
        private static readonly HashSet<string> SkippedDestinations = new HashSet<string>
        {
            "fonttbl", "colortbl"
        };

        /// <summary>
        /// One pass over the RTF string, with pos as the read position. Opening a brace pushes
        /// state and works on a copy; closing pops it.
        /// </summary>
        private class RtfParser
        {
            private readonly string rtf;
            private int pos;
            private readonly Stack<GroupState> stack = new Stack<GroupState>();
            private GroupState state = new GroupState();
            private readonly HtmlBuilder html = new HtmlBuilder();
            /// <summary>
            /// Code page for \'hh bytes until \ansicpg names another.
            /// </summary>
            private Encoding encoding = Encoding.GetEncoding(1252);
            private int skipChars;
            /// <summary>
            /// Consecutive \'hh bytes are buffered so a character spread over several bytes, as in
            /// a double-byte code page, decodes as one.
            /// </summary>
            private readonly List<byte> pendingBytes = new List<byte>();
            /// <summary>
            /// The alignment in effect when the outermost group closed; it is used for a last
            /// paragraph that has no \par.
            /// </summary>
            private string documentAlign;

            public RtfParser(string rtf)
            {
                this.rtf = rtf;
            }

            public string Parse()
            {
                while (pos < rtf.Length)
                {
                    char c = rtf[pos];
                    if (c == '{')
                    {
                        // Buffered bytes are decoded with the format of the group they came from,
                        // before the state changes.
                        FlushBytes();
                        pos++;
                        // Fallback characters never carry across a group boundary.
                        skipChars = 0;
                        stack.Push(state);
                        state = state.Copy();
                        // A group nested inside a picture (for example an identifier group) is
                        // skipped so its text is not taken for hex data.
                        if (state.Picture != null)
                        {
                            state.Skip = true;
                        }
                    }
                    else if (c == '}')
                    {
                        FlushBytes();
                        pos++;
                        skipChars = 0;
                        GroupState closed = state;
                        // A stray closing brace with nothing to pop starts over from a default
                        // state instead of failing.
                        state = stack.Count > 0 ? stack.Pop() : new GroupState();
                        // The picture is emitted only when the group that started it closes, that
                        // is when the restored parent has no picture; a picture inside a skipped
                        // group is dropped.
                        if (closed.Picture != null && state.Picture == null && !closed.Skip)
                        {
                            html.AddPicture(closed.Picture);
                        }
                        if (stack.Count == 0)
                        {
                            documentAlign = closed.Align;
                        }
                    }
                    else if (c == '\\')
                    {
                        ReadControl();
                    }
                    else if (c == '\r' || c == '\n')
                    {
                        // Raw line breaks in RTF source are formatting only; paragraphs come from
                        // \par.
                        pos++;
                    }
                    else
                    {
                        pos++;
                        if (state.Picture != null)
                        {
                            // In a picture group, spaces and line breaks between hex digits are
                            // ignored.
                            if (!state.Skip && Uri.IsHexDigit(c))
                            {
                                state.Picture.Hex.Append(c);
                            }
                        }
                        else
                        {
                            AddChar(c);
                        }
                    }
                }
                FlushBytes();
                return html.Finish(documentAlign);
            }

            private void ReadControl()
            {
                pos++;
                if (pos >= rtf.Length)
                {
                    return;
                }
                char c = rtf[pos];
                // A backslash followed by a non-letter is a control symbol of exactly one
                // character.
                if (!IsAsciiLetter(c))
                {
                    pos++;
                    switch (c)
                    {
                        case '\'':
                            // \'hh holds one byte in the current code page; it is decoded later by
                            // FlushBytes.
                            if (pos + 2 <= rtf.Length && byte.TryParse(rtf.Substring(pos, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out byte b))
                            {
                                pos += 2;
                                if (skipChars > 0)
                                {
                                    skipChars--;
                                }
                                else if (!state.Skip && state.Picture == null)
                                {
                                    pendingBytes.Add(b);
                                }
                            }
                            break;
                        case '*':
                            state.Ignorable = true;
                            break;
                        case '~':
                            AddChar('\u00A0');
                            break;
                        case '_':
                            AddChar('\u2011');
                            break;
                        case '-':
                            // An optional hyphen shows nothing.
                            break;
                        // A backslash followed by a line break ends a paragraph, like \par.
                        case '\r':
                        case '\n':
                            FlushBytes();
                            EndParagraph();
                            break;
                        default:
                            // Escaped characters such as \\, \{ and \} are added as themselves.
                            AddChar(c);
                            break;
                    }
                    return;
                }
                int start = pos;
                // A control word is a run of ASCII letters; any optional number after it is its
                // parameter.
                while (pos < rtf.Length && IsAsciiLetter(rtf[pos]))
                {
                    pos++;
                }
                string word = rtf.Substring(start, pos - start);
                int? param = null;
                int paramStart = pos;
                if (pos < rtf.Length && (rtf[pos] == '-' || char.IsDigit(rtf[pos])))
                {
                    pos++;
                    while (pos < rtf.Length && char.IsDigit(rtf[pos]))
                    {
                        pos++;
                    }
                    // A number too large for int leaves the parameter null, as if none were given.
                    if (int.TryParse(rtf.Substring(paramStart, pos - paramStart), NumberStyles.Integer, CultureInfo.InvariantCulture, out int value))
                    {
                        param = value;
                    }
                }
                // One space after a control word only ends it and is not text.
                if (pos < rtf.Length && rtf[pos] == ' ')
                {
                    pos++;
                }
                // Bytes read before the word are decoded before the word can change the format or
                // the code page.
                FlushBytes();
                ApplyWord(word, param);
            }

            private void ApplyWord(string word, int? param)
            {
                // After \* only \shppict is kept, so the picture inside it is read; any other
                // starred destination skips its whole group.
                if (state.Ignorable)
                {
                    state.Ignorable = false;
                    if (word != "shppict")
                    {
                        state.Skip = true;
                    }
                    return;
                }
                if (SkippedDestinations.Contains(word))
                {
                    state.Skip = true;
                    return;
                }
                // Inside a picture only picture words matter, so text words such as \par do not
                // reach the HTML.
                if (state.Picture != null)
                {
                    ApplyPictureWord(word, param);
                    return;
                }
                switch (word)
                {
                    case "ansicpg":
                        encoding = Encoding.GetEncoding(param.Value);
                        break;
                    case "pict":
                        state.Picture = new Picture();
                        break;
                    case "par":
                    case "row":
                        // Each table row ends a paragraph; cells within a row are joined by
                        // spaces.
                        EndParagraph();
                        break;
                    case "cell":
                        AddChar(' ');
                        break;
                    case "line":
                        if (!state.Skip)
                        {
                            html.AddBreak();
                        }
                        break;
                    case "tab":
                        AddChar('\t');
                        break;
                    case "emdash":
                        AddChar('\u2014');
                        break;
                    case "endash":
                        AddChar('\u2013');
                        break;
                    case "bullet":
                        AddChar('\u2022');
                        break;
                    case "lquote":
                        AddChar('\u2018');
                        break;
                    case "rquote":
                        AddChar('\u2019');
                        break;
                    case "ldblquote":
                        AddChar('\u201C');
                        break;
                    case "rdblquote":
                        AddChar('\u201D');
                        break;
                    case "u":
                        if (param.HasValue)
                        {
                            AddUnicode(param.Value);
                        }
                        break;
                    case "uc":
                        state.UnicodeSkip = Math.Max(0, param ?? 1);
                        break;
                    case "b":
                        // \b alone has a null parameter, which is not 0, so it turns bold on; \b0
                        // turns it off.
                        state.Format.Bold = param != 0;
                        break;
                    case "i":
                        state.Format.Italic = param != 0;
                        break;
                    case "ul":
                        state.Format.Underline = param != 0;
                        break;
                    case "ulnone":
                        state.Format.Underline = false;
                        break;
                    case "plain":
                        state.Format = new CharFormat();
                        break;
                    case "pard":
                        // \pard resets alignment only; character formatting stays until \plain.
                        state.Align = null;
                        break;
                    case "qc":
                        state.Align = "center";
                        break;
                    case "qr":
                        state.Align = "right";
                        break;
                    case "qj":
                        state.Align = "justify";
                        break;
                    case "ql":
                        state.Align = null;
                        break;
                }
            }

            /// <summary>
            /// Records the picture's type, size and scale; unknown words, including other blip
            /// types, leave Mime null so the picture is dropped.
            /// </summary>
            private void ApplyPictureWord(string word, int? param)
            {
                Picture picture = state.Picture;
                switch (word)
                {
                    case "pngblip":
                        picture.Mime = "image/png";
                        break;
                    case "jpegblip":
                        picture.Mime = "image/jpeg";
                        break;
                    case "picw":
                        picture.Width = param ?? 0;
                        break;
                    case "pich":
                        picture.Height = param ?? 0;
                        break;
                    case "picwgoal":
                        picture.GoalWidth = param ?? 0;
                        break;
                    case "pichgoal":
                        picture.GoalHeight = param ?? 0;
                        break;
                    case "picscalex":
                        picture.ScaleX = param ?? 100;
                        break;
                    case "picscaley":
                        picture.ScaleY = param ?? 100;
                        break;
                }
            }

            private void EndParagraph()
            {
                // The alignment used is the one of the group where the paragraph ends.
                if (!state.Skip && state.Picture == null)
                {
                    html.EndParagraph(state.Align);
                }
            }

            private void AddChar(char c)
            {
                if (skipChars > 0)
                {
                    skipChars--;
                    return;
                }
                if (!state.Skip && state.Picture == null)
                {
                    // Pending bytes are written first so text keeps its order.
                    FlushBytes();
                    html.AddText(c.ToString(), state.Format);
                }
            }

            private void AddUnicode(int code)
            {
                if (code < 0)
                {
                    code += 65536;
                }
                if (!state.Skip && state.Picture == null)
                {
                    html.AddText(((char)code).ToString(), state.Format);
                }
                // The fallback count is set even in skipped groups, so the characters after it are
                // still dropped.
                skipChars = state.UnicodeSkip;
            }

            private void FlushBytes()
            {
                if (pendingBytes.Count == 0)
                {
                    return;
                }
                // Decoded as one block in the current code page, with the current format.
                html.AddText(encoding.GetString(pendingBytes.ToArray()), state.Format);
                pendingBytes.Clear();
            }

            private static bool IsAsciiLetter(char c)
            {
                return (c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z');
            }
        }

        #endregion

        #region Html

        /// <summary>
        /// Collects runs of equally formatted text into paragraphs; every run is closed where it ends, so the
        /// tags always nest.
        /// </summary>
        private class HtmlBuilder
        {
            /// <summary>
            /// output holds closed paragraphs, paragraph holds closed runs and pictures, and run
            /// holds text in runFormat still to be wrapped.
            /// </summary>
            private readonly StringBuilder output = new StringBuilder();
            private readonly StringBuilder paragraph = new StringBuilder();
            private readonly StringBuilder run = new StringBuilder();
            private CharFormat runFormat;
            private bool paragraphHasContent;

            public void AddText(string text, CharFormat format)
            {
                if (text.Length == 0)
                {
                    return;
                }
                // A change of format closes the current run so each run has one format.
                if (run.Length > 0 && !runFormat.SameAs(format))
                {
                    FlushRun();
                }
                runFormat = format;
                foreach (char c in text)
                {
                    switch (c)
                    {
                        case '\t':
                            // A tab becomes one em space, since HTML would collapse a tab
                            // character.
                            run.Append("&emsp;");
                            break;
                        case '\u00A0':
                            run.Append("&nbsp;");
                            break;
                        case '&':
                            run.Append("&amp;");
                            break;
                        case '<':
                            run.Append("&lt;");
                            break;
                        case '>':
                            run.Append("&gt;");
                            break;
                        case '"':
                            run.Append("&quot;");
                            break;
                        default:
                            run.Append(c);
                            break;
                    }
                }
                // Marks the paragraph as holding content, so Finish closes it.
                paragraphHasContent = true;
            }

            public void AddBreak()
            {
                FlushRun();
                paragraph.Append("<br />");
                paragraphHasContent = true;
            }

            public void AddPicture(Picture picture)
            {
                // Pictures of other types, or with no data, are left out of the HTML.
                if (picture.Mime == null || picture.Hex.Length < 2)
                {
                    return;
                }
                // An odd last hex digit is ignored.
                byte[] data = new byte[picture.Hex.Length / 2];
                for (int i = 0; i < data.Length; i++)
                {
                    data[i] = Convert.ToByte(picture.Hex.ToString(i * 2, 2), 16);
                }
                // Goal sizes are in twips, 15 a pixel at 96 DPI. Example: picwgoal 1500 and
                // picscalex 50 give 1500 * 50 / 100 / 15 = 50 pixels.
                int width = picture.GoalWidth > 0 ? picture.GoalWidth * picture.ScaleX / 100 / 15 : picture.Width;
                int height = picture.GoalHeight > 0 ? picture.GoalHeight * picture.ScaleY / 100 / 15 : picture.Height;
                // Without a usable size the image itself is decoded to read it; data that cannot
                // be decoded drops the picture.
                if (width <= 0 || height <= 0)
                {
                    try
                    {
                        using (MemoryStream stream = new MemoryStream(data))
                        using (Image image = Image.FromStream(stream))
                        {
                            width = image.Width;
                            height = image.Height;
                        }
                    }
                    catch (Exception)
                    {
                        return;
                    }
                }
                FlushRun();
                paragraph.Append("<img width=\"" + width + "\" height=\"" + height + "\" src=\"data:" + picture.Mime + ";base64," + Convert.ToBase64String(data) + "\" />");
                paragraphHasContent = true;
            }

            public void EndParagraph(string align)
            {
                FlushRun();
                // Margin 0 keeps paragraphs as close together as the RTF lines.
                output.Append(align == null ? "<p style=\"margin:0\">" : "<p style=\"margin:0;text-align:" + align + "\">");
                // An empty paragraph gets a break so it still takes up one line.
                output.Append(paragraph.Length > 0 ? paragraph.ToString() : "<br />");
                output.Append("</p>");
                paragraph.Clear();
                paragraphHasContent = false;
            }

            public string Finish(string align)
            {
                FlushRun();
                // An unfinished last paragraph is closed only when it has content.
                if (paragraphHasContent)
                {
                    EndParagraph(align);
                }
                return output.ToString();
            }

            private void FlushRun()
            {
                if (run.Length == 0)
                {
                    return;
                }
                string text = run.ToString();
                // Tags are added from the inside out, giving <b><i><u>text</u></i></b>, so every
                // run closes what it opens.
                if (runFormat.Underline)
                {
                    text = "<u>" + text + "</u>";
                }
                if (runFormat.Italic)
                {
                    text = "<i>" + text + "</i>";
                }
                if (runFormat.Bold)
                {
                    text = "<b>" + text + "</b>";
                }
                paragraph.Append(text);
                run.Clear();
            }
        }

        #endregion
    }
}
