/*
 * Builds the HTML used to preview or print an exam: a title page, then each group and its
 * questions, with question, answer, section and explanation parts shown according to the flags
 * passed in. getTopQuestionPreview first narrows a clone of the exam to the chosen groups,
 * sections or question range, then walks it and converts each RTF field to HTML. Question and
 * explanation HTML is passed through process_Image_Question_Explanation, which caps img tag sizes
 * at the page width. Embedded base64 images are scaled down by base64String_ResizeImage, which
 * both other methods call. No state is kept between calls; each call returns a complete html
 * document string.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using QuateRen_Core.Models;
using QuateRen_Core.Utils;
using TaldenexGo_Libs;

namespace Designer
{
    /// <summary>
    /// Stateless helpers: every member is static and works only from its arguments.
    /// </summary>
    public class Ultis
    {
        /// <summary>
        /// Get html content to preview exam before export
        /// </summary>
        /// <param name="exam">Exam object</param>
        /// <param name="topQuestion">Get top question to preview. 0: all. >0: number of question</param>
        /// <param name="widthA4_A3">width of A4 or A3</param>
        /// <param name="top">value of top padding</param>
        /// <param name="right">value of right padding</param>
        /// <param name="bottom">value of bottom padding</param>
        /// <param name="left">value of left padding</param>
        /// <param name="page_width">css of img</param>
        /// <param name="rbAllValue">radio button All in html form of ParperSetting</param>
        /// <param name="rbGroupExamsValue">radio button Groups</param>
        /// <param name="rbSectionsValue">radio button Sections</param>
        /// <param name="rbTakeRangeValue">radio button Take Range</param>
        /// <param name="groups">list name of groups(childexams) checked</param>
        /// <param name="sections">list name of sections checked</param>
        /// <param name="allQuestion">number of all questions in the exam set</param>
        /// <param name="fromNumber">range from 1</param>
        /// <param name="toNumber">range from 1</param>
        /// <param name="ckQuestionValue">cb Question</param>
        /// <param name="cbAnswerValue">cb Answer</param>
        /// <param name="cbExplanValue">cb Explanation</param>
        /// <returns></returns>
        public static string getTopQuestionPreview(Exam exam, int topQuestion, int widthA4_A3, int top, int right, int bottom, int left, string page_width, bool rbAllValue, bool rbGroupExamsValue, bool rbSectionsValue, bool rbTakeRangeValue, List<string> groups, List<string> sections, int allQuestion, int fromNumber, int toNumber, bool ckQuestionValue, bool cbAnswerValue, bool cbExplanValue, bool is_printpreview = false)
        {
            // Any exception in the body is caught at the end and turns into a null result, for
            // example bad image data or an img width that is not a number. A null exam gives an
            // empty string instead, so callers can tell the two cases apart.
            try
            {
                if (exam == null)
                {
                    return string.Empty;
                }

                // Counts rendered questions across every group, not per group, so topQuestion
                // limits the whole preview. With topQuestion 3 and groups of 2 and 5 questions,
                // both questions of the first group and one of the second are shown.
                int count_question = 0;
                StringBuilder stringBuilder = new StringBuilder();

                //Append Exam title
                string html = "<div style='page-break-after: always;clear:both;'>";

                html += "<div style='font-weight:bold; text-align:center; font-size:16px;'>" + exam.Title + "</div>";
                html += "<div style='text-align:right; font-size:12pt;'>";
                html += "<span>Number: " + exam.Number + "</span><br /> ";
                html += "<span>Passing Score: " + exam.PassingScore.ToString() + "</span><br /> ";
                html += "<span>Time Limit: " + exam.TimeLimit.ToString() + "</span><br /> ";
                html += "<span>File Version: " + exam.FileVersion + "</span><br /> ";
                html += "</div>";

                // The exam description is stored as RTF and is converted to HTML before it goes
                // into the title page.
                string rtf_desc = Rtf2Html.ToHtml(exam.Description);
                // The title page closes with a div that has page-break-after plus a form-feed
                // character, so in print the questions start on a new page.
                html += "<div style='margin-top:100px; font-weight:bold'>" + rtf_desc + "</div><div class='appendix'></div></div> " + "\u000C";

                stringBuilder.Append(html);

                // Filtering is applied to clone_exam rather than to exam. It stays a full copy
                // when rbAllValue is true or when none of the three filter options is set.
                Exam clone_exam = exam.Clone() as Exam;
                // Taken before any filtering; the range branch uses it to walk the same groups in
                // exam.
                int numberOfChildExam = clone_exam.ChildExams.Count;

                // The options are tested in the order groups, sections, range, so only the first
                // true one applies.
                if (!rbAllValue)
                {
                    if (rbGroupExamsValue)
                    {
                        // Group filter: an empty group list on the copy is refilled with the
                        // groups whose Name is in groups, in their original order. Names that
                        // match no group are ignored, and an empty groups list leaves no groups at
                        // all.
                        Exam newExam = clone_exam.Clone() as Exam;
                        int count = clone_exam.ChildExams.Count;
                        newExam.ChildExams = new List<ChildExam>();
                        for (int i = 0; i < count; i++)
                        {
                            string nameChildExam = exam.ChildExams[i].Name;
                            if (groups.Contains(nameChildExam))
                            {
                                newExam.ChildExams.Add(exam.ChildExams[i]);
                            }
                        }
                        clone_exam = newExam;
                    }

                    else if (rbSectionsValue)
                    {
                        // Section filter: exam and its clone are both walked from the last group
                        // and the last question backwards. Removing a question from the clone then
                        // never shifts the index of a question still to be visited, so the two
                        // stay aligned.
                        Exam newExam = exam.Clone() as Exam;

                        int count_child_exams = exam.ChildExams.Count;
                        for (int i = 0; i < count_child_exams; i++)
                        {
                            int count_questions = exam.ChildExams[count_child_exams - 1 - i].Questions.Count;
                            for (int j = 0; j < count_questions; j++)
                            {
                                string section = exam.ChildExams[count_child_exams - 1 - i].Questions[count_questions - 1 - j].Section;
                                // A question is dropped when it has no section or when its section
                                // is not an exact match for an entry in sections.
                                if (string.IsNullOrEmpty(section) || !sections.Contains(section))
                                {
                                    newExam.ChildExams[count_child_exams - 1 - i].Questions.Remove(newExam.ChildExams[count_child_exams - 1 - i].Questions[count_questions - 1 - j]);
                                }
                            }
                        }

                        clone_exam = newExam;
                    }

                    else if (rbTakeRangeValue)
                    {
                        // Range filter: each question's position is counted over all groups in
                        // order, starting at 0.
                        Exam newExam = exam.Clone() as Exam;

                        // After this decrement, allQuestion is the zero-based position of the last
                        // question. It is lowered once per visited question as the loops walk
                        // backwards, so it holds the position of the current question. For
                        // allQuestion 5, fromNumber 1 and toNumber 3, positions 4, 3, 2, 1, 0 are
                        // visited and positions 1 to 3 are kept. This relies on allQuestion
                        // matching the real number of questions.
                        allQuestion--;

                        //remove 
                        for (int i = 0; i < numberOfChildExam; i++)
                        {
                            // A group with a null question list holds no positions, so it is
                            // skipped without changing allQuestion.
                            if (exam.ChildExams[(numberOfChildExam) - 1 - i].Questions != null)
                            {
                                int count_question_of_one_group = exam.ChildExams[(numberOfChildExam) - 1 - i].Questions.Count;
                                for (int j = 0; j < count_question_of_one_group; j++)
                                {
                                    // The question is removed when its position lies outside
                                    // fromNumber..toNumber inclusive. Removal uses the same
                                    // backward index in the clone, so indexes still to be visited
                                    // stay valid.
                                    if (fromNumber > allQuestion || toNumber < allQuestion)
                                    {
                                        newExam.ChildExams[(numberOfChildExam) - 1 - i].Questions.Remove(newExam.ChildExams[(numberOfChildExam) - 1 - i].Questions[count_question_of_one_group - 1 - j]);
                                    }

                                    allQuestion--;
                                }

                            }
                        }

                        clone_exam = newExam;

                    }

                }


                // All group content goes inside this one wrapper div, which is closed after the
                // loop.
                stringBuilder.Append("<div style='margin-top:20px; '>");

                for (int i = 0; i < clone_exam.ChildExams.Count; i++)
                {
                    ChildExam childExam = clone_exam.ChildExams[i];
                    // The group heading, and the description below it, are written before the
                    // limit check. So when topQuestion has already been reached, the next group's
                    // name still appears before the loop stops.
                    stringBuilder.Append("<br /><span style='font-weight:bold'>" + childExam.Name + "</span><br />");

                    if (childExam.Type == Constants.ExamGroupType.Parent)
                    {
                        // Only case-study groups print their description.
                        stringBuilder.Append("<div style='margin-top:20px;'>" + Rtf2Html.ToHtml(childExam.Description) + "</div><div class='appendix'></div> ");
                    }

                    if (childExam.Questions != null)
                    {
                        // This break leaves the group loop, so no later groups are rendered once
                        // the limit is hit. The inner check below stops partway through a group.
                        if (topQuestion != 0 && count_question >= topQuestion)
                        {
                            break;
                        }
                        for (int j = 0; j < childExam.Questions.Count; j++)
                        {
                            if (topQuestion != 0 && count_question >= topQuestion)
                            {
                                break;
                            }
                            // A question is counted whether or not any of its parts are rendered.
                            count_question += 1;

                            BaseQuestion question = childExam.Questions[j];

                            // The question wrapper opened here is closed at the end of the
                            // question under the same ckQuestionValue test.
                            if (ckQuestionValue)
                            {
                                stringBuilder.Append("<div style='margin-top:20px;'>");
                                // The number shown is j + 1, so numbering restarts at 1 in each
                                // group and reflects positions after filtering.
                                stringBuilder.Append("<span style='font-weight:bold'>QUESTION " + (j + 1).ToString() + "</span><br />");
                                stringBuilder.Append("<div id='question' style='margin-top:0px;'>");
                                // The question RTF is converted to HTML, then its img tags are
                                // capped at widthA4_A3 pixels wide.
                                stringBuilder.Append(process_Image_Question_Explanation(Rtf2Html.ToHtml(question.Question), widthA4_A3));
                                stringBuilder.Append("</div>");
                            }
                            if (question is MultipleChoiceQuestion)
                            {
                                MultipleChoiceQuestion multipleChoiceQuestion = question as MultipleChoiceQuestion;
                                if (ckQuestionValue && multipleChoiceQuestion.Choices != null)
                                {
                                    // Print preview gives the answer table a top margin, while the
                                    // screen preview inserts an empty first row instead.
                                    if (is_printpreview)
                                    {
                                        stringBuilder.Append("<div id='answer' style='margin-top:10px'><table>");

                                    }
                                    else
                                    {
                                        stringBuilder.Append("<div id='answer'><table>");
                                        stringBuilder.Append("<tr ><td style='padding:0px 0'></td>");
                                        stringBuilder.Append("<td style='padding:0px 0'></td>");
                                        stringBuilder.Append("</tr>");
                                    }
                                    for (int k = 0; k < multipleChoiceQuestion.Choices.Count; k++)
                                    {
                                        // The letter is the choice index added to 'A': index 0
                                        // gives "A." and index 3 gives "D.".
                                        stringBuilder.Append("<tr style='line-height:15px;'><td style='vertical-align: top; text-align: left;'><span>" + (char)(k + 'A') + ". </span></td>");
                                        stringBuilder.Append("<td style='vertical-align: top; text-align: left;'>" + Rtf2Html.ToHtml(multipleChoiceQuestion.Choices[k]) + "</td>");
                                        stringBuilder.Append("</tr>");
                                    }
                                    stringBuilder.Append("</table></div>");


                                }

                                // CorrectAnswers entries are turned into letters the same way as
                                // the choices, so {0, 2} prints "A, C"; a null list prints an
                                // empty answer.
                                List<char> ans = new List<char>();

                                if (multipleChoiceQuestion.CorrectAnswers != null)
                                {
                                    for (int k = 0; k < multipleChoiceQuestion.CorrectAnswers.Count; k++)
                                    {
                                        ans.Add((char)(multipleChoiceQuestion.CorrectAnswers[k] + 'A'));
                                    }
                                }

                                // This reference block is written for every multiple-choice
                                // question, even when all its parts are switched off.
                                stringBuilder.Append("<div id='reffer' style='margin-top:15px;'>");

                                if (cbAnswerValue)
                                {
                                    stringBuilder.Append("<span style='font-weight:bold'>Correct Answer: " + string.Join(", ", ans) + "</span><br />");
                                }
                                // The section line follows the question checkbox, not the answer
                                // checkbox.
                                if (ckQuestionValue)
                                {
                                    stringBuilder.Append("<span style='font-weight:bold'>Section: " + multipleChoiceQuestion.Section + "</span><br />");
                                }
                                // The explanation is skipped when it is null even if requested.
                                // Its images get the same width capping as the question.
                                if (cbExplanValue && multipleChoiceQuestion.ExplanationReference != null)
                                {
                                    stringBuilder.Append("<span style='font-weight:bold'>Explanation: </span><br />");
                                    stringBuilder.Append("<div id='explanation'>");
                                    stringBuilder.Append(process_Image_Question_Explanation(Rtf2Html.ToHtml(multipleChoiceQuestion.ExplanationReference), widthA4_A3));
                                    stringBuilder.Append("</div>");
                                }

                                stringBuilder.Append("</div>");
                            }

                            else if (question is SelectAndPlaceQuestion)
                            {
                                SelectAndPlaceQuestion selectAndPlaceQuestion = question as SelectAndPlaceQuestion;
                                // The question part shows the background image scaled to the page
                                // width; a null or empty background prints only the label.
                                if (ckQuestionValue)
                                {
                                    stringBuilder.Append("<div id='hotarea' style='margin-top:10px'>");
                                    stringBuilder.Append("<span style='font-weight:bold'>Select and Place:</span><br />");
                                    if (selectAndPlaceQuestion.BackgroundImage != null && selectAndPlaceQuestion.BackgroundImage != "")
                                    {
                                        stringBuilder.Append("<img  id='base64ImageForDisplay' alt='Select and Place' src='data:image/png;base64," + base64String_ResizeImage(selectAndPlaceQuestion.BackgroundImage, widthA4_A3) + "' style='max-width:100%'>");
                                    }

                                    stringBuilder.Append("</div>");
                                }

                                if (cbAnswerValue)
                                {
                                    stringBuilder.Append("<div id='answer-hotarea' style='margin-top:10px'>");
                                    stringBuilder.Append("<span style='font-weight:bold'>Correct Answer:</span><br />");

                                    // A stored correct-answer image is preferred; otherwise the
                                    // answer image is built from the background image.
                                    if (selectAndPlaceQuestion.CorrectImageAnswer != null && selectAndPlaceQuestion.CorrectImageAnswer != "")
                                    {
                                        stringBuilder.Append("<img id='base64ImageForDisplay' alt='Correct Answer' src='data:image/png;base64," + base64String_ResizeImage(selectAndPlaceQuestion.CorrectImageAnswer, widthA4_A3) + "' style='max-width:100%'>");
                                    }
                                    else if (selectAndPlaceQuestion.BackgroundImage != null && selectAndPlaceQuestion.BackgroundImage != "")
                                    {
                                        // The decoded image is copied into a Bitmap that can be
                                        // drawn on, and the decoded original is disposed straight
                                        // away.
                                        Image imageBackground = ImageUtils.Base64ToImage(selectAndPlaceQuestion.BackgroundImage);
                                        Bitmap bmBackground = new Bitmap(imageBackground);
                                        imageBackground.Dispose();

                                        List<RectangleInfo> listSources = new List<RectangleInfo>();
                                        List<Rectangle> listTargets = new List<Rectangle>();
                                        if (listSources.Count > 0 && listTargets.Count > 0)
                                        {
                                            Rectangle[] targets = listTargets.ToArray();

                                            RectangleInfo[] sources = listSources.ToArray();
                                            for (int t = 0; t < targets.Length; t++)
                                            {
                                                if (t >= sources.Length)
                                                {
                                                    break;
                                                }

                                                // Pieces only 1 pixel wide or high, or smaller, are
                                                // skipped.
                                                if (sources[t].Width > 1 && sources[t].Height > 1)
                                                {
                                                    // A white patch the size of the source piece, used
                                                    // to blank the source area.
                                                    Bitmap bmpImageSrc = new Bitmap(sources[t].Width, sources[t].Height);
                                                    using (Graphics g = Graphics.FromImage(bmpImageSrc))
                                                    {
                                                        Rectangle srcRectangeInside = new Rectangle(0, 0, sources[t].Width, sources[t].Height);
                                                        g.FillRectangle(Brushes.White, srcRectangeInside);
                                                    }

                                                    Rectangle copySource = new Rectangle(sources[t].X, sources[t].Y, sources[t].Width, sources[t].Height);
                                                    // The piece is copied out of the background before
                                                    // anything is drawn on it, so the copy keeps the
                                                    // original pixels even after the source area is
                                                    // blanked.
                                                    Image cloneImageSrc = bmBackground.Clone(copySource, bmBackground.PixelFormat);
                                                    using (Graphics g = Graphics.FromImage(bmBackground))
                                                    {
                                                        PointF pointTarget = new PointF(targets[t].X, targets[t].Y);
                                                        PointF pointSource = new PointF(sources[t].X, sources[t].Y);

                                                        // For MoveOriginal the source area is first painted
                                                        // white, so the piece appears moved rather than
                                                        // copied.
                                                        if (selectAndPlaceQuestion.DragType == SelectAndPlaceQuestion.DragTypeEnum.MoveOriginal)
                                                        {
                                                            g.DrawImage(bmpImageSrc, pointSource);
                                                        }
                                                        g.DrawImage(cloneImageSrc, pointTarget);
                                                    }
                                                }
                                            }
                                        }
                                        // The edited bitmap is encoded to bytes by ImageConverter,
                                        // then to base64, and is then scaled to the page width
                                        // like the other images.
                                        var bmToBaseConverter = new ImageConverter();
                                        string strBase = Convert.ToBase64String((byte[])bmToBaseConverter.ConvertTo(bmBackground, typeof(byte[])));
                                        bmBackground.Dispose();
                                        stringBuilder.Append("<img id='base64ImageForDisplay' alt='Correct Answer' src='data:image/png;base64," + base64String_ResizeImage(strBase, widthA4_A3) + "' style='max-width:100%'>");
                                    }
                                    stringBuilder.Append("</div>");
                                }


                                stringBuilder.Append("<div id='reffer' style='margin-top:5px;'>");

                                if (ckQuestionValue)
                                {
                                    stringBuilder.Append("<span style='font-weight:bold'>Section: " + selectAndPlaceQuestion.Section + "</span><br />");
                                }
                                // Unlike the multiple-choice case, the Explanation label is
                                // printed whenever the checkbox is set, even with no explanation
                                // text.
                                if (cbExplanValue)
                                {
                                    stringBuilder.Append("<span style='font-weight:bold'>Explanation:</span><br />");
                                    if (selectAndPlaceQuestion.ExplanationReference != null)
                                    {
                                        stringBuilder.Append("<div id='explanation'>" + process_Image_Question_Explanation(Rtf2Html.ToHtml(selectAndPlaceQuestion.ExplanationReference), widthA4_A3) + "</div>");
                                    }
                                }

                                stringBuilder.Append("</div>");


                            }

                            else if (question is HotAreaQuestion)
                            {
                                // Hot-area questions use the same layout as select-and-place:
                                // background image, then answer image, then section and
                                // explanation.
                                HotAreaQuestion hotAreaQuestion = question as HotAreaQuestion;

                                if (ckQuestionValue)
                                {
                                    stringBuilder.Append("<div id='hotarea' style='margin-top:10px'>");
                                    stringBuilder.Append("<span style='font-weight:bold'>Hot Area:</span><br />");

                                    if (hotAreaQuestion.BackgroundImage != null && hotAreaQuestion.BackgroundImage != "")
                                    {
                                        stringBuilder.Append("<img id='base64ImageForDisplay' alt='Hot Area' src='data:image/png;base64," + base64String_ResizeImage(hotAreaQuestion.BackgroundImage, widthA4_A3) + "' style='max-width:100%'>");

                                    }
                                    stringBuilder.Append("</div>");

                                }

                                if (cbAnswerValue)
                                {
                                    stringBuilder.Append("<div id='answer-hotarea' style='margin-top:10px'>");
                                    stringBuilder.Append("<span style='font-weight:bold'>Answer Area:</span><br />");

                                    // A stored answer image is preferred; otherwise the background
                                    // is reused, with outlined rectangles and filled rectangles
                                    // drawn over it.
                                    if (hotAreaQuestion.CorrectImageAnswer != null && hotAreaQuestion.CorrectImageAnswer != "")
                                    {
                                        stringBuilder.Append("<img id='base64ImageForDisplay' alt='Answer Arear' src='data:image/png;base64," + base64String_ResizeImage(hotAreaQuestion.CorrectImageAnswer, widthA4_A3) + "' style='max-width:100%'>");

                                    }
                                    else if (hotAreaQuestion.BackgroundImage != null && hotAreaQuestion.BackgroundImage != "")
                                    {

                                        Image imageBackground = ImageUtils.Base64ToImage(hotAreaQuestion.BackgroundImage);
                                        Bitmap bmBackground = new Bitmap(imageBackground);
                                        imageBackground.Dispose();

                                        List<Rectangle> listWrongAnswer = new List<Rectangle>();
                                        List<Rectangle> listAnswer = new List<Rectangle>();

                                        // An alpha of 100 out of 255 makes the gray fill
                                        // translucent, so the answer boxes shade the image without
                                        // hiding it.
                                        SolidBrush drawBrush = new SolidBrush(Color.FromArgb(100, 195, 195, 195));
                                        if (listWrongAnswer.Count > 0)
                                        {
                                            using (Graphics g = Graphics.FromImage(bmBackground))
                                            {
                                                g.DrawRectangles(new Pen(SystemColors.ActiveBorder), listWrongAnswer.ToArray());
                                            }
                                        }
                                        if (listAnswer.Count > 0)
                                        {
                                            using (Graphics g = Graphics.FromImage(bmBackground))
                                            {
                                                g.DrawRectangles(new Pen(SystemColors.ActiveBorder), listAnswer.ToArray());
                                                g.FillRectangles(drawBrush, listAnswer.ToArray());
                                            }
                                        }

                                        var bmToBaseConverter = new ImageConverter();
                                        string strBase = Convert.ToBase64String((byte[])bmToBaseConverter.ConvertTo(bmBackground, typeof(byte[])));
                                        bmBackground.Dispose();
                                        drawBrush.Dispose();
                                        stringBuilder.Append("<img id='base64ImageForDisplay' alt='Answer Arear' src='data:image/png;base64," + base64String_ResizeImage(strBase, widthA4_A3) + "' style='max-width:100%'>");
                                    }
                                    stringBuilder.Append("</div>");
                                }

                                stringBuilder.Append("<div id='reffer' style='margin-top:5px;'>");

                                if (ckQuestionValue)
                                {
                                    stringBuilder.Append("<span style='font-weight:bold'>Section: " + hotAreaQuestion.Section + "</span><br />");
                                }

                                if (cbExplanValue)
                                {
                                    stringBuilder.Append("<span style='font-weight:bold'>Explanation:</span><br />");
                                    if (hotAreaQuestion.ExplanationReference != null)
                                    {
                                        stringBuilder.Append("<div id='explanation'>" + process_Image_Question_Explanation(Rtf2Html.ToHtml(hotAreaQuestion.ExplanationReference), widthA4_A3) + "</div>");
                                    }
                                }

                                stringBuilder.Append("</div>");


                            }

                            // Closes the question wrapper opened when ckQuestionValue was set at
                            // the start of this question.
                            if (ckQuestionValue)
                            {
                                stringBuilder.Append("</div>");
                            }
                        }
                    }
                }

                stringBuilder.Append("</div>");

                // When only the first topQuestion questions are shown, a gray banner at the end
                // states that number. It states topQuestion even if the exam has fewer questions.
                if (topQuestion != 0)
                {
                    stringBuilder.Append("<div style='width:100%; height:20px'></div><div style='text-align:center;padding: 20px; background: #CCC;border-radius: 25px; width:100%; margin-top:20px '>" +
                                    "<div style='width:100%; height:15px'>&nbsp;</div>" +
                                    "<span style='padding-top:20px;font-weight:bold; display:block;font-size: 16px;margin-top:20px '>Previewing " + topQuestion.ToString() + " questions</span>" +
                                    "<br /><span style='font-weight:bold; font-size: 18px; display:block;padding-bottom:20px; margin-bottom:20px'>More questions when click SAVE button.</span>" +
                                    "<div style='width:100%; height:15px'>&nbsp;</div>" +
                                    "</div>");
                }

                // page_width is inserted as raw CSS before the img rule. The top, right, bottom
                // and left values become body padding in millimetres.
                return "<html>" +
                    "<head>" +
                    "<style> " + page_width + " img {max-width:100%}@media print {img {max-width:100%} .pagebreak { clear: both; page-break-before: always; }}</style>" +
                    "</head>"
                    + "<body style='font-family: Calibri,sans-serif;font-size: 12pt;padding-top:" + top.ToString() + "mm; padding-right:" + right.ToString() + "mm;padding-bottom:" + bottom.ToString() + "mm;padding-left:" + left.ToString() + "mm;'>" + stringBuilder.ToString() + "</body>" +
                    "</html>";
            }
            catch (Exception)
            {
                // A null result means rendering failed partway through; no partial HTML is
                // returned.
                return null;
            }

        }

        /// <summary>
        /// Scales a base64 image down to a target width, keeping its aspect ratio, and returns the
        /// result as base64. An image no wider than width comes back as the same input string.
        /// </summary>
        public static string base64String_ResizeImage(string inputBase64, int width)
        {
            Image image = ImageUtils.Base64ToImage(inputBase64);
            Bitmap newBitmap = new Bitmap(image);
            image.Dispose();
            if (newBitmap != null)
            {
                int wi = newBitmap.Width;
                if (wi <= width)
                {
                    newBitmap.Dispose();
                    return inputBase64;
                }

                // wp is the scale factor: a 1600x900 image with width 800 gives wp 0.5 and an
                // 800x450 result.
                float wp = (float)width / (float)wi;


                float newHeight = newBitmap.Height * wp;

                // The height is truncated, but kept at least 1 pixel, so a very flat image does not
                // make the Bitmap constructor throw.
                Bitmap bitmapSource = new Bitmap(width, Math.Max(1, (int)newHeight));
                using (Graphics g = Graphics.FromImage(bitmapSource))
                {
                    // These high-quality settings make GDI+ use bicubic resampling and smoothing,
                    // which reduces jagged edges when shrinking.
                    g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    g.SmoothingMode = SmoothingMode.HighQuality;
                    g.PixelOffsetMode = PixelOffsetMode.HighQuality;
                    g.CompositingQuality = CompositingQuality.HighQuality;
                    g.DrawImage(newBitmap, 0f, 0f, (float)width, newHeight);
                }
                newBitmap.Dispose();
                var bmToBaseConverter = new ImageConverter();
                // The scaled bitmap is encoded to bytes and then to base64; both bitmaps are
                // disposed before the method returns.
                string result = Convert.ToBase64String((byte[])bmToBaseConverter.ConvertTo(bitmapSource, typeof(byte[])));
                bitmapSource.Dispose();
                return result;
            }
            return string.Empty;
        }

        /// <summary>
        /// Rewrites the img tags in an HTML string so that none is wider than widthA4_A3. A tag
        /// with a width attribute gets smaller width and height values; a tag without one has its
        /// embedded base64 image resized. Other text is untouched, and a string with no img tags is
        /// returned as is.
        /// </summary>
        public static string process_Image_Question_Explanation(string document, int widthA4_A3)
        {
            List<string> list = new List<string>();

            // Collects each whole img start tag, ignoring case, so each tag can be edited and then
            // swapped back into the document.
            Regex imgRegex = new Regex(@"<(img)\b[^>]*>", RegexOptions.IgnoreCase);
            MatchCollection matchCollection = imgRegex.Matches(document);

            for (int i = 0, l = matchCollection.Count; i < l; i++)
            {
                list.Add(matchCollection[i].Value);
            }

            if (list.Count > 0)
            {
                int count = list.Count;

                // Each pattern takes the text from the attribute name up to the first space that
                // follows. So width="640" height="480" yields width="640" with its trailing space,
                // and an attribute followed directly by '>' or '/' with no space is not matched.
                string pattern_width = @"width=(.*?) ";
                string pattern_height = @"height=(.*?) ";
                string pattern_src = @"src=(.*?) ";

                Regex regex_width = new Regex(pattern_width, RegexOptions.IgnoreCase);
                Regex regex_src = new Regex(pattern_src, RegexOptions.IgnoreCase);
                Regex regex_height = new Regex(pattern_height, RegexOptions.IgnoreCase);

                foreach (string imgHtml in list)
                {
                    MatchCollection matchCollection_width = regex_width.Matches(imgHtml);

                    if (matchCollection_width != null && matchCollection_width.Count > 0)
                    {
                        for (int ki = 0, lh = matchCollection_width.Count; ki < lh; ki++)
                        {
                            string ele_w = matchCollection_width[ki].Value;
                            // Quotes are stripped to get the number. A value such as "50%" makes
                            // int.Parse throw, which getTopQuestionPreview turns into a null
                            // result.
                            string width = ele_w.Replace("width=\"", "").Replace("\"", "").Trim();
                            if (!string.IsNullOrEmpty(width) && int.Parse(width) > widthA4_A3)
                            {
                                //resize
                                float wi = int.Parse(width);
                                // The height is scaled by the same ratio as the width and then
                                // truncated. Width 1600 and height 900 with widthA4_A3 800 give wp
                                // 0.5 and a height of 450.
                                float wp = (float)widthA4_A3 / wi;


                                // The replacement keeps the trailing space the pattern consumed,
                                // so the next attribute stays separated.
                                string widthNew = "width=\"" + widthA4_A3.ToString() + "\" ";
                                string newHtml = imgHtml.Replace(ele_w, widthNew);

                                //resize height
                                MatchCollection matchCollection_height = regex_height.Matches(imgHtml);
                                // Only the first height match is used; a tag with no height
                                // attribute gets only the width change.
                                if (matchCollection_height != null && matchCollection_height.Count > 0)
                                {
                                    string heightString = matchCollection_height[0].Value.Replace("height=\"", "").Replace("\"", "").Trim();
                                    if (!string.IsNullOrEmpty(heightString))
                                    {
                                        //resize
                                        float hei = int.Parse(heightString);
                                        float newHei = hei * wp;


                                        string heightNew = "height=\"" + ((int)newHei).ToString() + "\" ";
                                        newHtml = newHtml.Replace(matchCollection_height[0].Value, heightNew);
                                    }

                                }
                                // The whole old tag is replaced everywhere it occurs, so identical
                                // tags all receive the new size.
                                document = document.Replace(imgHtml, newHtml);
                            }

                        }
                    }
                    else
                    {
                        // Only tags with no width attribute reach this branch; tags whose width is
                        // already small enough are left alone.
                        MatchCollection matchCollection_src = regex_src.Matches(imgHtml);
                        if (matchCollection_src != null && matchCollection_src.Count > 0)
                        {
                            for (int j = 0; j < matchCollection_src.Count; j++)
                            {
                                // Without a width attribute the embedded data is resized instead.
                                // The data URI's own prefix, e.g. "data:image/png;base64,", is
                                // stripped, and the result is written back under that same prefix.
                                string prefix = matchCollection_src[j].Value.Substring(0, matchCollection_src[j].Value.IndexOf(',') + 1);
                                // If the matched text has no comma, IndexOf returns -1 and the
                                // prefix is empty, so the whole matched text is passed on as
                                // base64.
                                string imageBase64 = matchCollection_src[j].Value.Substring(prefix.Length).Replace("\"", "").Trim();
                                string newBase64 = base64String_ResizeImage(imageBase64, widthA4_A3);
                                // The closing quote and the space that parsing removed are added
                                // back after the new data.
                                string newHtml = prefix + newBase64 + "\" ";

                                string imgHtmlNewreplace = imgHtml.Replace(matchCollection_src[j].Value, newHtml);

                                document = document.Replace(imgHtml, imgHtmlNewreplace);
                            }

                        }
                    }


                }

            }

            return document;
        }

    }

    /// <summary>
    /// A List&lt;Image&gt; with no members of its own.
    /// </summary>
    class PageImageList : List<Image>
    {
    }
}
