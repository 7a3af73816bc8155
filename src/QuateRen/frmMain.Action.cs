/*
 * Handles the main window's save, HTML preview, print, print preview, undo, redo and find actions.
 * Saving requests a key through the helper library when none is cached, builds an encrypted
 * payload from a clone of the exam, and writes it to the filePath field. Print and print preview
 * both rely on createRtfFromExam, which assembles the whole exam in the rtbBuffer control and uses
 * rtbBuffer2 as a scratch box that turns each RTF fragment or styled text into RTF that can be
 * appended. Undo and redo act on lastControl. Find keeps its last criteria and position in form
 * fields between calls, so a repeated search carries on from where the previous one stopped.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using Designer;
using QuateRen_Core.Models;
using RichTextBoxExtension;
using QuateRen_Core.Utils;
using TaldenexGo_Libs;
using TaldenexGo_Libs.Entity;

namespace QuateRen
{
    public partial class frmMain : Form
    {
        #region Aciton Save_As
        /// <summary>
        /// Requests a key if none is cached, builds an encrypted payload from a clone of the exam,
        /// and writes it to the filePath field. The fileName argument is used only for the tree
        /// root text and the window title. Returns false after showing a message when licence
        /// status is 99, when the key or creation date is missing, or when the payload cannot be
        /// built or written.
        /// </summary>
        private async Task<bool> ProcessEncryptAndSaveExam(string fileName, bool isSaveAS = false)
        {
            // Save As drops the cached public key file, private key and creation date, so the
            // block below always requests a new key for the new file.
            if (isSaveAS)
            {
                publicKeyFile = string.Empty;
                privateKey_ExamEncrypt = string.Empty;
                create_date_admin = string.Empty;
            }
            // After a successful request the key and creation date stay in fields, so later plain
            // saves of the same file skip the request. The request carries the licence string for
            // the editor type.
            if (string.IsNullOrEmpty(privateKey_ExamEncrypt))
            {
                var get_server_key = TaldenexGo_Libs.Helper.SavePrivateKey(new SavePrivateKey { License = TaldenexGo_Libs.Helper.GetLicenseString(Constants.Editor_Type) });
                if (get_server_key != null && get_server_key.result)
                {
                    privateKey_ExamEncrypt = get_server_key.private_key;
                    create_date_admin = get_server_key.create_date;
                }
                else
                {
                    // A failed request with status 99 clears filePath and stops here. Any other
                    // failure, or a null response, leaves the key empty; the check below then
                    // catches it and shows the status 7 message instead.
                    if (get_server_key != null && get_server_key.status == 99)
                    {
                        filePath = "";
                        MessageBox.Show(QuateRen_Core.Utils.Utils.GetStatusLicenseOpenFileErrorName(99), Constants.DesignerTitle, MessageBoxButtons.OK);
                        return false;
                    }
                }

            }


            // The payload builder needs both values, so if either is missing nothing is written.
            if (string.IsNullOrEmpty(privateKey_ExamEncrypt)
                || string.IsNullOrEmpty(create_date_admin)
                )
            {
                MessageBox.Show(QuateRen_Core.Utils.Utils.GetStatusLicenseOpenFileErrorName(7), Constants.DesignerTitle, MessageBoxButtons.OK);
                return false;
            }

            // The builder gets a clone, not the exam field itself. A null result means no payload
            // could be built, and it is reported with the same status 7 message as a missing key.
            var examCryptArea = FileHelper.BuildExamEncyptString(exam.Clone() as Exam, create_date_admin, publicKeyFile, privateKey_ExamEncrypt);
            if (examCryptArea == null)
            {
                MessageBox.Show(QuateRen_Core.Utils.Utils.GetStatusLicenseOpenFileErrorName(7), Constants.DesignerTitle, MessageBoxButtons.OK);
                return false;
            }

            if (FileHelper.WriteObjectToBinaryFile_For_ExamEncryptString(filePath, examCryptArea))
            {
                pnLoading.Visible = false;
            }
            else
            {
                // The file could not be written (a missing folder, no rights, a full disk): the
                // exam stays unsaved.
                MessageBox.Show("The exam could not be saved to " + filePath + ".", Constants.DesignerTitle, MessageBoxButtons.OK);
                return false;
            }
            pnLoading.Visible = false;
            // hadSaved, the tree root text and the window title change only after the write
            // succeeds. After any failed step the window still shows the previous name.
            hadSaved = true;
            treeView1.Nodes[0].Text = fileName;
            Text = $"{fileName} - {Constants.DesignerTitle}";
            return true;

        }
        #endregion

        #region Save As
        private void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            saveAsExam();

        }
        /// <summary>
        /// Shared path for Save As. clickOutControl runs before the dialog opens, just as it does
        /// before preview, print, undo, redo and find.
        /// </summary>
        private void saveAsExam()
        {
            clickOutControl();
            OpenSaveDialog();
        }
        #endregion
        #region Preview Main
        private void toolStripButton3_Click(object sender, EventArgs e)
        {
            PreViewMain();
        }

        private void printToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PreViewMain();
        }
        /// <summary>
        /// Declared async void because click handlers call it. An exception from the HTML build is
        /// caught below and only hides the loading panel, so no message is shown.
        /// </summary>
        private async void PreViewMain()
        {
            try
            {
                if (exam == null)
                {
                    return;
                }
                clickOutControl();
                pnLoading.Visible = true;
                // htmlAll is the shared result field that stringAllHtml fills, and it is emptied
                // before each build.
                htmlAll = "";
                var isOK = false;
                // The HTML is built on a thread-pool thread while the loading panel is visible.
                // The await resumes on the UI thread, where the browser control can be used.
                await Task.Run( async () =>
                {
                    isOK = await stringAllHtml();
                });
                if (isOK)
                {
                    // Assigning DocumentText starts the browser load. The print preview dialog
                    // waits for DocumentCompleted, not for this assignment.
                    webPrintPreview.DocumentText = htmlAll;
                    // Removing the handler before adding it leaves exactly one subscription
                    // however many times the preview runs, so each load opens the dialog once.
                    webPrintPreview.DocumentCompleted -= webBrowser_DocumentCompleted;
                    webPrintPreview.DocumentCompleted += webBrowser_DocumentCompleted;
                }
            }
            catch (Exception)
            {
                pnLoading.Visible = false;
            }
        }

        /// <summary>
        /// Produces the whole preview in one call to Ultis.getTopQuestionPreview, using page width
        /// widthA4_A3 and page_a4, and stores it in htmlAll. Run mode is on, group editing is off,
        /// no group is open, group indexes are hidden and bank questions are shown. It returns true
        /// once that call returns; an exception propagates to PreViewMain.
        /// </summary>
        private async Task<bool> stringAllHtml()
        {
            List<string> mathInnerDataList = new List<string>();
            List<string> mathInnerTextList = new List<string>();
            var isRun = true;
            var isGroupEdit = false;
            var isOpenGroup = false;
            var is_show_group_index = false;
            var open_group_index = 0;
            var open_question_index = 0;
            var is_show_bank_question = true;
            htmlAll = Ultis.getTopQuestionPreview(exam, 0, widthA4_A3, 0, 0, 0, 0, page_a4, isRun, isGroupEdit, isOpenGroup, is_show_group_index, mathInnerTextList, mathInnerDataList, 0, open_group_index, open_question_index, is_show_bank_question, true, true, true);
            return true;
        }

        /// <summary>
        /// Runs after the browser has loaded htmlAll. Only then is the loading panel hidden and the
        /// print preview dialog shown, so the dialog does not open on a page that is still loading.
        /// </summary>
        private void webBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            pnLoading.Visible = false;
            webPrintPreview.ShowPrintPreviewDialog();
        }
        #endregion

        #region Print Exam
        /// <summary>
        /// Builds the RTF in rtbBuffer and prints it through the RichTextBoxExtension Print method,
        /// which hands back any failure through the PrintException field. The buffer is cleared
        /// only when PrintException is null, so after a failure it still holds the exam text.
        /// </summary>
        private void printExam()
        {
            if (exam == null)
            {
                return;
            }
            clickOutControl();
            createRtfFromExam(exam);
            rtbBuffer.Print(printDocument1.DefaultPageSettings, printDocument1.PrinterSettings, out PrintException);
            if (PrintException == null)
            {
                rtbBuffer.Clear();
            }
        }
        #endregion
        #region Preview
        private void printPreviewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            printPreviewExam();
        }
        private void toolStripButton4_Click(object sender, EventArgs e)
        {
            printPreviewExam();
        }
        /// <summary>
        /// Rebuilds rtbBuffer from scratch in this order: a fixed RTF header with the title,
        /// number, passing score, time limit and file version; the exam description; a page break;
        /// then, for each child exam, its name, its description if it is a parent group, and each
        /// question with its answers. Every fragment from the model goes through rtbBuffer2 before
        /// it is appended.
        /// </summary>
        private void createRtfFromExam(Exam ex)
        {
            string all;
            string rtf = @"{\rtf1\ansi\ansicpg1252\deff0\nouicompat\deflang1033\deflangfe1033{\fonttbl{\f0\fswiss\fprq2\fcharset0 Arial;}{\f1\fnil Arial;}}";
            rtf += @"{\colortbl ;\red0\green0\blue0;\red0\green0\blue255;}";                //Colour 1: black, Colour 2: blue
            rtf += @"{\stylesheet{ Normal;}{\s1 heading 1;}}";
            rtf += @"{\*\generator Riched20 10.0.19041}{\*\mmathPr\mnaryLim0\mdispDef1\mwrapIndent1440 }\viewkind4\uc1";
            // \fs24 is 24 half-points, so the centred bold title is 12 pt. \fs20 switches back to
            // 10 pt for the text that follows.
            rtf += @"\pard\widctlpar\li343\sa366\sl252\slmult1\qc\cf1\b\f0\fs24 " + ex.Title + @"\b0\fs20  \par";
            rtf += @"\pard\widctlpar\ri14\sl252\slmult1\qr\ulc1\ul Number\ulnone : " + ex.Number + @" \par";
            rtf += @"\pard\widctlpar\fi-10\li10\ri-15\sa2\sl252\slmult1\qr\ulc1\ul Passing Score\ulnone : " + ex.PassingScore + @" \par";
            rtf += @"\ulc1\ul Time Limit\ulnone : " + ex.TimeLimit + @" min \par";
            rtf += @"\pard\widctlpar\fi-10\li10\ri-15\sa216\sl252\slmult1\qr\ulc1\ul File Version\ulnone : " + ex.FileVersion + @" \par";
            rtf += @"\pard\widctlpar\li5421\sa284\sl252\slmult1  \par";
            rtf += @"\par";
            rtf += @"\pard\widctlpar\sl252\slmult1  \par";
            rtf += @"}";
            rtbBuffer.Rtf = rtf;

            // Description must be valid RTF, because assigning a non-RTF string to the Rtf
            // property throws ArgumentException and nothing in this method catches it. The same
            // rule applies to child descriptions, questions, choices and explanations below.
            rtbBuffer2.Rtf = ex.Description;
            // A zero-length selection at TextLength is the insertion point at the very end, so
            // assigning SelectedRtf appends instead of replacing. The whole method appends content
            // this way.
            rtbBuffer.Select(rtbBuffer.TextLength, 0);
            rtbBuffer.SelectedRtf = rtbBuffer2.Rtf;
            all = rtbBuffer.Rtf;
            // The page break is spliced in as raw RTF just before the document's last closing
            // brace, so it stays inside the RTF group and ends the title page. For example, a
            // document ending in "\par }" ends in "\par \page\par" and a line break before the
            // "}".
            int lastBrace = all.LastIndexOf("}");
            string insertStr = "\\page\\par\r\n";
            rtbBuffer.Rtf = all.Insert(lastBrace, insertStr);
            rtbBuffer.SelectAll();

            // Child exams print in list order. ChildExams must not be null, but a child's
            // Questions may be.
            for (int i = 0; i < ex.ChildExams.Count; i++)
            {
                ChildExam cex = ex.ChildExams[i];
                // The scratch box's font is set before its Text, so the RTF read back from it
                // carries bold Arial 10, and that RTF is what gets appended.
                rtbBuffer2.Font = new Font("Arial", 10, FontStyle.Bold);
                // Every name except the first gets a leading newline, so consecutive groups are
                // separated by a blank line. The first name follows the page break directly.
                if (i == 0)
                {
                    rtbBuffer2.Text = cex.Name + "\n";
                }
                else
                {
                    rtbBuffer2.Text = "\n" + cex.Name + "\n";
                }
                rtbBuffer.Select(rtbBuffer.TextLength, 0);
                rtbBuffer.SelectionFont = new Font("Arial", 10, FontStyle.Bold);
                rtbBuffer.SelectedRtf = rtbBuffer2.Rtf;

                // Only groups of type Parent print their own description.
                if (cex.Type == Constants.ExamGroupType.Parent)
                {
                    rtbBuffer2.Rtf = cex.Description;
                    rtbBuffer.Select(rtbBuffer.TextLength, 0);
                    rtbBuffer.SelectionFont = new Font("Arial", 10, FontStyle.Bold);
                    rtbBuffer.SelectedRtf = rtbBuffer2.Rtf;
                }

                if (cex.Questions != null)
                {
                    // Question numbers come from j, not from a running count, so they restart at 1
                    // in each child exam. The second group's first question also prints as
                    // "QUESTION 1".
                    for (int j = 0; j < cex.Questions.Count; j++)
                    {
                        BaseQuestion bq = cex.Questions[j];

                        rtbBuffer.Select(rtbBuffer.TextLength, 0);
                        rtbBuffer.SelectionFont = new Font("Arial", 10, FontStyle.Bold);
                        // SelectedText inserts plain text in the bold selection font set just
                        // before it.
                        rtbBuffer.SelectedText = "\nQUESTION " + (j + 1) + "\n";

                        rtbBuffer2.Rtf = bq.Question;
                        rtbBuffer.Select(rtbBuffer.TextLength, 0);
                        rtbBuffer.SelectionFont = new Font("Arial", 10, FontStyle.Bold);
                        rtbBuffer.SelectedRtf = rtbBuffer2.Rtf;

                        // Three question kinds are handled. A question of any other type prints
                        // only its number and its text.
                        if (bq is MultipleChoiceQuestion)
                        {
                            MultipleChoiceQuestion q = bq as MultipleChoiceQuestion;

                            if (q.Choices != null)
                            {
                                // Choice letters come from the index: k + 65 is the character code
                                // of 'A', so index 0 prints "A. " and index 3 prints "D. ". The
                                // letter is bold-free (regular weight), like the choice text.
                                for (int k = 0; k < q.Choices.Count; k++)
                                {
                                    rtbBuffer.Select(rtbBuffer.TextLength, 0);
                                    rtbBuffer.SelectionFont = new Font("Arial", 10, FontStyle.Regular);
                                    rtbBuffer.SelectedText = (char)(k + 65) + ". ";
                                    rtbBuffer2.Font = new Font("Arial", 10, FontStyle.Regular);
                                    rtbBuffer2.Rtf = q.Choices[k];
                                    rtbBuffer.Select(rtbBuffer.TextLength, 0);
                                    rtbBuffer.SelectionFont = new Font("Arial", 10, FontStyle.Regular);
                                    rtbBuffer.SelectedRtf = rtbBuffer2.Rtf;
                                }
                            }

                            // CorrectAnswers holds zero-based choice indexes, which become letters
                            // the same way. For example, [0, 2] prints "Correct Answer: A, C",
                            // while a null or empty list prints the label with nothing after it.
                            List<char> correctAnswers = new List<char>();
                            if (q.CorrectAnswers != null)
                            {
                                for (int l = 0; l < q.CorrectAnswers.Count; l++)
                                {
                                    correctAnswers.Add((char)(q.CorrectAnswers[l] + 65));
                                }
                            }
                            rtbBuffer.Select(rtbBuffer.TextLength, 0);
                            rtbBuffer.SelectionFont = new Font("Arial", 10, FontStyle.Bold);
                            rtbBuffer.SelectedText = "\nCorrect Answer: " + string.Join(", ", correctAnswers) + "\nSection: " + q.Section + "\n" + "Explanation:\n";
                            // The Explanation heading prints even when ExplanationReference is
                            // null; only the body is skipped.
                            if (q.ExplanationReference != null)
                            {
                                rtbBuffer2.Font = new Font("Arial", 10, FontStyle.Regular);
                                rtbBuffer2.Rtf = q.ExplanationReference;
                                rtbBuffer.Select(rtbBuffer.TextLength, 0);
                                rtbBuffer.SelectionFont = new Font("Arial", 10, FontStyle.Regular);
                                rtbBuffer.SelectedRtf = rtbBuffer2.Rtf;
                            }
                        }
                        else if (bq is SelectAndPlaceQuestion)
                        {
                            SelectAndPlaceQuestion q = bq as SelectAndPlaceQuestion;
                            rtbBuffer.Select(rtbBuffer.TextLength, 0);
                            rtbBuffer.SelectionFont = new Font("Arial", 10, FontStyle.Bold);
                            rtbBuffer.SelectedText = "\nSelect and Place:\n";
                            // Images go in through the clipboard. The decoded base64 bitmap is
                            // placed there with up to 10 retries 100 ms apart, pasted at the end
                            // of rtbBuffer, and the clipboard is then cleared. This replaces
                            // whatever the user had copied. If CanPaste is false, the image is
                            // skipped and the bitmap stays on the clipboard.
                            if (q.BackgroundImage != null && q.BackgroundImage != "")
                            {
                                Clipboard.SetDataObject(new Bitmap(ImageUtils.Base64ToImage(q.BackgroundImage)), true, 10, 100);
                                DataFormats.Format format = DataFormats.GetFormat(DataFormats.Bitmap);
                                if (rtbBuffer.CanPaste(format))
                                {
                                    rtbBuffer.SelectionStart = rtbBuffer.TextLength;
                                    rtbBuffer.Paste(format);
                                    Clipboard.Clear();
                                }
                            }
                            rtbBuffer.Select(rtbBuffer.TextLength, 0);
                            rtbBuffer.SelectionFont = new Font("Arial", 10, FontStyle.Bold);
                            rtbBuffer.SelectedText = "\nCorrect Answer:\n";
                            // A stored correct-answer image is pasted as it is, the same way as
                            // the background.
                            if (q.CorrectImageAnswer != null && q.CorrectImageAnswer != "")
                            {
                                Clipboard.SetDataObject(new Bitmap(ImageUtils.Base64ToImage(q.CorrectImageAnswer)), true, 10, 100);
                                DataFormats.Format format = DataFormats.GetFormat(DataFormats.Bitmap);
                                if (rtbBuffer.CanPaste(format))
                                {
                                    rtbBuffer.SelectionStart = rtbBuffer.TextLength;
                                    rtbBuffer.Paste(format);
                                    Clipboard.Clear();
                                }
                            }
                            else if (q.BackgroundImage != null && q.BackgroundImage != "")
                            {
                                var background = new Bitmap(ImageUtils.Base64ToImage(q.BackgroundImage));
                                List<RectangleInfo> rBefore = new List<RectangleInfo>();
                                List<Rectangle> rAfter = new List<Rectangle>();
                                if (rBefore.Count > 0 && rAfter.Count > 0)
                                {
                                    Rectangle[] rAfterList = rAfter.ToArray();
                                    RectangleInfo[] rBefordList = rBefore.ToArray();
                                    for (int index = 0; index < rAfterList.Length; index++)
                                    {
                                        if (index >= rBefordList.Length)
                                        {
                                            break;
                                        }
                                        if (rBefordList[index].Width > 1 && rBefordList[index].Height > 1)
                                        {
                                            Bitmap erase = new Bitmap(rBefordList[index].Width, rBefordList[index].Height);
                                            using (Graphics eGraphics = Graphics.FromImage(erase))
                                            {
                                                Rectangle erect = new Rectangle(0, 0, rBefordList[index].Width, rBefordList[index].Height);
                                                eGraphics.FillRectangle(Brushes.White, erect);
                                            }
                                            Rectangle rect = new Rectangle(rBefordList[index].X, rBefordList[index].Y, rBefordList[index].Width, rBefordList[index].Height);
                                            Image image = background.Clone(rect, background.PixelFormat);
                                            using (Graphics graphics = Graphics.FromImage(background))
                                            {
                                                PointF newPositionAnwser = new PointF(rAfterList[index].X, rAfterList[index].Y);
                                                PointF oldPositionAnwser = new PointF(rBefordList[index].X, rBefordList[index].Y);
                                                if (q.DragType == SelectAndPlaceQuestion.DragTypeEnum.MoveOriginal)
                                                {
                                                    graphics.DrawImage(erase, oldPositionAnwser);
                                                }
                                                graphics.DrawImage(image, newPositionAnwser);
                                            }
                                        }
                                    }
                                    Clipboard.SetDataObject(background, true, 10, 100);
                                    DataFormats.Format format = DataFormats.GetFormat(DataFormats.Bitmap);
                                    if (rtbBuffer.CanPaste(format))
                                    {
                                        rtbBuffer.SelectionStart = rtbBuffer.TextLength;
                                        rtbBuffer.Paste(format);
                                        Clipboard.Clear();
                                    }
                                }
                            }
                            rtbBuffer.Select(rtbBuffer.TextLength, 0);
                            rtbBuffer.SelectionFont = new Font("Arial", 10, FontStyle.Bold);
                            rtbBuffer.SelectedText = "\nSection: " + q.Section + "\n" + "Explanation:\n";
                            if (q.ExplanationReference != null)
                            {
                                rtbBuffer2.Font = new Font("Arial", 10, FontStyle.Regular);
                                rtbBuffer2.Rtf = q.ExplanationReference;
                                rtbBuffer.Select(rtbBuffer.TextLength, 0);
                                rtbBuffer.SelectionFont = new Font("Arial", 10, FontStyle.Regular);
                                rtbBuffer.SelectedRtf = rtbBuffer2.Rtf;
                            }
                        }
                        else if (bq is HotAreaQuestion)
                        {
                            // Hot area questions use the same layout as select-and-place:
                            // background image, answer label and image, then section and
                            // explanation. Only the labels differ.
                            HotAreaQuestion q = bq as HotAreaQuestion;
                            rtbBuffer.Select(rtbBuffer.TextLength, 0);
                            rtbBuffer.SelectionFont = new Font("Arial", 10, FontStyle.Bold);
                            rtbBuffer.SelectedText = "\nHot Area:\n";
                            if (q.BackgroundImage != null && q.BackgroundImage != "")
                            {
                                Clipboard.SetDataObject(new Bitmap(ImageUtils.Base64ToImage(q.BackgroundImage)), true, 10, 100);
                                DataFormats.Format format = DataFormats.GetFormat(DataFormats.Bitmap);
                                if (rtbBuffer.CanPaste(format))
                                {
                                    rtbBuffer.SelectionStart = rtbBuffer.TextLength;
                                    rtbBuffer.Paste(format);
                                    Clipboard.Clear();
                                }
                            }
                            rtbBuffer.Select(rtbBuffer.TextLength, 0);
                            rtbBuffer.SelectionFont = new Font("Arial", 10, FontStyle.Bold);
                            rtbBuffer.SelectedText = "\nAnswer Area:\n";
                            if (q.CorrectImageAnswer != null && q.CorrectImageAnswer != "")
                            {
                                Clipboard.SetDataObject(new Bitmap(ImageUtils.Base64ToImage(q.CorrectImageAnswer)), true, 10, 100);
                                DataFormats.Format format = DataFormats.GetFormat(DataFormats.Bitmap);
                                if (rtbBuffer.CanPaste(format))
                                {
                                    rtbBuffer.SelectionStart = rtbBuffer.TextLength;
                                    rtbBuffer.Paste(format);
                                    Clipboard.Clear();
                                }
                            }
                            else if (q.BackgroundImage != null && q.BackgroundImage != "")
                            {
                                var background = new Bitmap(ImageUtils.Base64ToImage(q.BackgroundImage));
                                List<Rectangle> allRectangle = new List<Rectangle>();
                                List<Rectangle> safeArea = new List<Rectangle>();
                                SolidBrush safeAreaBrush = new SolidBrush(Color.FromArgb(100, 195, 195, 195));
                                if (allRectangle.Count > 0)
                                {
                                    using (var g = Graphics.FromImage(background))
                                    {
                                        g.DrawRectangles(new Pen(SystemColors.ActiveBorder), allRectangle.ToArray());
                                    }
                                }
                                if (safeArea.Count > 0)
                                {
                                    using (var g = Graphics.FromImage(background))
                                    {
                                        g.DrawRectangles(new Pen(SystemColors.ActiveBorder), safeArea.ToArray());
                                        g.FillRectangles(safeAreaBrush, safeArea.ToArray());
                                    }
                                }
                                Clipboard.SetDataObject(background, true, 10, 100);
                                DataFormats.Format format = DataFormats.GetFormat(DataFormats.Bitmap);
                                if (rtbBuffer.CanPaste(format))
                                {
                                    rtbBuffer.SelectionStart = rtbBuffer.TextLength;
                                    rtbBuffer.Paste(format);
                                    Clipboard.Clear();
                                }
                            }
                            rtbBuffer.Select(rtbBuffer.TextLength, 0);
                            rtbBuffer.SelectionFont = new Font("Arial", 10, FontStyle.Bold);
                            rtbBuffer.SelectedText = "\nSection: " + q.Section + "\n" + "Explanation:\n";
                            if (q.ExplanationReference != null)
                            {
                                rtbBuffer2.Font = new Font("Arial", 10, FontStyle.Regular);
                                rtbBuffer2.Rtf = q.ExplanationReference;
                                rtbBuffer.Select(rtbBuffer.TextLength, 0);
                                rtbBuffer.SelectionFont = new Font("Arial", 10, FontStyle.Regular);
                                rtbBuffer.SelectedRtf = rtbBuffer2.Rtf;
                            }
                        }
                    }
                }
            }
            // Only the scratch box is cleared here. rtbBuffer keeps the built document so the
            // caller can print or preview it.
            rtbBuffer2.Clear();
        }
        /// <summary>
        /// Follows the same steps as printExam but shows the RichTextBoxExtension Preview instead
        /// of printing. The buffer is kept whenever PrintException is set.
        /// </summary>
        private void printPreviewExam()
        {
            if (exam == null)
            {
                return;
            }
            clickOutControl();
            createRtfFromExam(exam);
            rtbBuffer.Preview(printDocument1.DefaultPageSettings, printDocument1.PrinterSettings, out PrintException);
            if (PrintException == null)
            {
                rtbBuffer.Clear();
            }
        }
        #endregion
        #region Edit
        private void undoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            undo();
        }

        private void toolStripButton8_Click(object sender, EventArgs e)
        {
            undo();
        }

        /// <summary>
        /// lastControl must be a RichTextBox or the cast throws. The menu and toolbar states come
        /// from CanUndo and CanRedo as read after Undo runs.
        /// </summary>
        private void undo()
        {
            clickOutControl();
            ((RichTextBox)lastControl).Undo();
            bool undoStatus = ((RichTextBox)lastControl).CanUndo;
            bool redoStatus = ((RichTextBox)lastControl).CanRedo;
            // Toolbar buttons 8 and 9 mirror the Undo and Redo menu items, so each pair always
            // gets the same state.
            undoToolStripMenuItem.Enabled = undoStatus;
            toolStripButton8.Enabled = undoStatus;
            redoToolStripMenuItem.Enabled = redoStatus;
            toolStripButton9.Enabled = redoStatus;
        }

        private void redoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            redo();
        }
        private void toolStripButton9_Click(object sender, EventArgs e)
        {
            redo();
        }
        /// <summary>
        /// Same precondition as undo. The states are read after Redo runs.
        /// </summary>
        private void redo()
        {
            clickOutControl();
            ((RichTextBox)lastControl).Redo();
            bool redoStatus = ((RichTextBox)lastControl).CanRedo;
            bool undoStatus = ((RichTextBox)lastControl).CanUndo;
            undoToolStripMenuItem.Enabled = undoStatus;
            toolStripButton8.Enabled = undoStatus;
            redoToolStripMenuItem.Enabled = redoStatus;
            toolStripButton9.Enabled = redoStatus;
        }

        private void cutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            cut();
        }
        private void toolStripButton5_Click(object sender, EventArgs e)
        {
            cut();
        }

        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            copy();
        }
        private void toolStripButton6_Click(object sender, EventArgs e)
        {
            copy();
        }
        private void pasteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            paste();
        }

        private void toolStripButton7_Click(object sender, EventArgs e)
        {
            paste();
        }

        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            delete();
        }

        private void selectAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            selectAll();
        }

        private void findToolStripMenuItem_Click(object sender, EventArgs e)
        {
            find();
        }
        private void toolStripButton10_Click(object sender, EventArgs e)
        {
            find();
        }
        /// <summary>
        /// Resets oldIndex to -1 and rebuilds the search list through LoadListSearchEntity, so
        /// every opening starts from a new list. Any open form named frmFind is activated instead
        /// of creating a second one.
        /// </summary>
        private void find()
        {
            try
            {
                clickOutControl();
                oldIndex = -1;
                LoadListSearchEntity();
                foreach (Form form in Application.OpenForms)
                {
                    if (form.Name == "frmFind")
                    {
                        form.Activate();
                        // Returning here leaves fFind pointing at the window that already exists.
                        return;
                    }
                }
                try
                {
                    // The find window reports each search back through findDelegate, which
                    // forwards it to findAction.
                    fFind = new frmFind(findDelegate);
                    fFind.Show();
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Search cannot be used at this time: " + ex.Message + "! You can turn the Editor Pro app off and back on to use Search!", Constants.DesignerTitle, MessageBoxButtons.OK);
                    return;
                }

            }
            catch (Exception ex)
            {
                // Catches failures from clickOutControl or LoadListSearchEntity and shows the same
                // message the inner handler uses when the window cannot be created.
                MessageBox.Show("Search cannot be used at this time: " + ex.Message + "! You can turn the Editor Pro app off and back on to use Search!", Constants.DesignerTitle, MessageBoxButtons.OK);
            }
        }
        /// <summary>
        /// Adapter that matches the callback frmFind is constructed with.
        /// </summary>
        private void findDelegate(string text, RichTextBoxFinds rtbFindType, bool isFindDown)
        {
            findAction(text, rtbFindType, isFindDown);
        }
        /// <summary>
        /// A temporary TopMost owner form makes the message box open in front of other windows; the
        /// using block disposes that form once the box is closed.
        /// </summary>
        private void showNotFoundMessage(string text)
        {
            string message = "Cannot find \"" + text + "\"";
            using (Form owner = new Form { TopMost = true })
            {
                MessageBox.Show(owner, message, Constants.DesignerTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            // The search's scratch box goes; an editor of the open form (it has a parent) stays.
            if (rtbShift.Parent == null)
            {
                rtbShift.Dispose();
            }
            // isNotFound makes later searches with the same text, options and direction show this
            // message again without searching.
            isNotFound = true;
        }
        /// <summary>
        /// Runs one search step for the find window. While oldText, oldOption and oldIsFindDown
        /// stay the same, each call continues from searchContext and oldIndex; after a search
        /// reaches not-found, repeats only show the message. isCreateNewQuestion is true while the
        /// search runs and goes back to false on every exit path.
        /// </summary>
        private void findAction(string text, RichTextBoxFinds rtbFindType, bool isFindDown)
        {
            isCreateNewQuestion = true;
            isChangeCondition = false;

            // Any change to the text, options or direction restarts the search state. If the
            // previous search had a position, the new one is seeded from it: position 0 in the
            // search list gives -1 for both indexes, and any other position gives the context's
            // group and question index. For example, switching from down to up after a hit at
            // group 2, question 5 seeds 2 and 5.
            if (oldOption != rtbFindType || oldText != text || oldIsFindDown != isFindDown)
            {
                if (searchContext != null)
                {
                    if (searchContext.IndexOfListSearchEntity == 0)
                    {
                        indexOfGroupSearch = -1;
                        indexOfQuestionSearch = -1;
                    }
                    else
                    {
                        indexOfGroupSearch = searchContext.GroupExamIndex;
                        indexOfQuestionSearch = searchContext.Index;
                    }
                    isChangeCondition = true;
                }
                // Clearing the context, oldIndex and isNotFound makes the first search after a
                // change start again, even if the old criteria had reached not-found.
                searchContext = null;
                oldIndex = -1;
                isNotFound = false;
            }
            if (isNotFound)
            {
                showNotFoundMessage(text);

                isCreateNewQuestion = false;
                return;
            }

            // The criteria are stored after the not-found check but before the search runs, so the
            // next call treats them as current even if this search throws.
            oldOption = rtbFindType;
            oldText = text;
            oldIsFindDown = isFindDown;
            try
            {
                if (isFindDown)
                {
                    findDown_New(text, rtbFindType);
                }
                else
                {
                    findUp_New(text, rtbFindType);
                }
                // difference_text_length is reset to 0 after every completed search.
                difference_text_length = 0;
                isCreateNewQuestion = false;
                if (fFind != null)
                {
                    fFind.focus_tbFind();
                }

            }
            catch (Exception ex)
            {
                // A failed search step shows a plain message box and leaves isNotFound and the
                // stored criteria as they are.
                isCreateNewQuestion = false;
                MessageBox.Show("Find Error: " + ex.Message);
            }
        }
        #endregion
    }
}
