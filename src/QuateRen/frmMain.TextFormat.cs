/*
 * Part of the main form: it loads converter settings from a key=value text file, keeps the
 * formatting toolbar in step with the rich text selection, rewrites RTF font size and font table
 * entries with regular expressions, stores drawn images as base64 on the selected question, and
 * fills search entities with plain text taken from exam RTF fields. The members share form state,
 * mainly config, exam, selectedNode, isSelect and lastFindIndex. Plain text conversion goes
 * through the static ConvertToText, which GetSearchEntity calls for every field it fills.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Windows.Forms;
using System.Diagnostics;
using QuateRen_Core.Models;

namespace QuateRen
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Reads configPath line by line and assigns each known key onto the existing config
        /// object, so keys missing from the file keep whatever config already held. Unknown keys
        /// are ignored. Any exception, such as a line with no '=' or a value that cannot be
        /// converted, replaces config with the defaults and discards every value already read.
        /// </summary>
        private void getConfig()
        {
            try
            {
                if (File.Exists(configPath))
                {
                    string[] allLines = File.ReadAllLines(configPath);

                    foreach (string line in allLines)
                    {
                        // Skips only truly empty lines. A line of spaces still reaches the switch
                        // and matches no case.
                        if (line != "" && line != string.Empty)
                        {
                            // Only the text between the first and second '=' becomes the value, so
                            // "targetDirectory=C:\a=b" yields "C:\a".
                            string[] split = line.Split('=');

                            switch (split[0])
                            {
                                case "cbSize":
                                    config.cbSize = split[1];
                                    break;
                                case "rbLandscape":
                                    // Convert.ToBoolean accepts "True" or "False" in any letter
                                    // case. Any other text throws, and the catch then resets all
                                    // settings.
                                    config.rbLandscape = Convert.ToBoolean(split[1]);
                                    break;
                                case "txtRight":
                                    // Convert.ToDecimal parses with the current culture, so "18"
                                    // becomes 18m.
                                    config.txtRight = Convert.ToDecimal(split[1]);
                                    break;
                                case "txtLeft":
                                    config.txtLeft = Convert.ToDecimal(split[1]);
                                    break;
                                case "txtTop":
                                    config.txtTop = Convert.ToDecimal(split[1]);
                                    break;
                                case "txtBottom":
                                    config.txtBottom = Convert.ToDecimal(split[1]);
                                    break;
                                case "cbImageQuality":
                                    config.cbImageQuality = split[1];
                                    break;
                                case "ckQuestionValue":
                                    config.ckQuestionValue = Convert.ToBoolean(split[1]);
                                    break;
                                case "cbAnswerValue":
                                    config.cbAnswerValue = Convert.ToBoolean(split[1]);
                                    break;
                                case "cbExplanValue":
                                    config.cbExplanValue = Convert.ToBoolean(split[1]);
                                    break;
                                case "targetDirectory":
                                    config.targetDirectory = split[1];
                                    break;
                            }
                        }
                    }
                }
                else
                {
                    // Defaults used when no config file exists: A4 portrait, 18 on every margin,
                    // "Highest" image quality, all three include flags on, and output to the
                    // user's Personal folder.
                    config = new ConverterConfig();
                    config.cbSize = "A4";
                    config.rbLandscape = false;
                    config.txtRight = 18;
                    config.txtLeft = 18;
                    config.txtTop = 18;
                    config.txtBottom = 18;
                    config.cbImageQuality = "Highest";
                    config.ckQuestionValue = true;
                    config.cbAnswerValue = true;
                    config.cbExplanValue = true;
                    config.targetDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                }
            }
            catch (Exception)
            {

                // Same defaults as the no-file branch; change both together so a corrupt file and
                // a missing file give the same result.
                config = new ConverterConfig();
                config.cbSize = "A4";
                config.rbLandscape = false;
                config.txtRight = 18;
                config.txtLeft = 18;
                config.txtTop = 18;
                config.txtBottom = 18;
                config.cbImageQuality = "Highest";
                config.ckQuestionValue = true;
                config.cbAnswerValue = true;
                config.cbExplanValue = true;
                config.targetDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            }
        }
        /// <summary>
        /// Runs on a selection change in a RichTextBox. It sets isSelect, stores the caret position
        /// in lastFindIndex, then mirrors the selection's font, style and alignment onto the
        /// toolbar controls.
        /// </summary>
        private void selectionChangedDelegate(Control ctr)
        {
            try
            {
                isSelect = true;
                RichTextBox richTextBox = (RichTextBox)ctr;

                lastFindIndex = richTextBox.SelectionStart;

                // SelectionFont is null when the selection spans more than one font. The else
                // branch then shows the default family at 10 pt.
                Font f = richTextBox.SelectionFont;

                if (f != null)
                {
                    toolStripComboBox2.SelectedIndex = convertSizeToIndex(f.SizeInPoints);
                    // Index 1 of the family combo stands for the generic monospace family and
                    // index 0 for everything else. Matching is by family name.
                    if (f.FontFamily.Name == FontFamily.GenericMonospace.Name)
                    {
                        toolStripComboBox1.SelectedIndex = 1;
                    }
                    else
                    {
                        toolStripComboBox1.SelectedIndex = 0;
                    }
                }
                else
                {
                    toolStripComboBox1.SelectedIndex = 0;
                    toolStripComboBox2.SelectedIndex = convertSizeToIndex(10f);
                }

                // Only one style button ends up checked. The order of precedence is bold, then
                // italic, then underline, so bold italic text shows only Bold.
                if (f != null && f.Bold)
                {
                    boldStripButton.Checked = true;
                    italicStripButton.Checked = false;
                    underLineStripButton.Checked = false;
                }
                else if (f != null && f.Italic)
                {
                    boldStripButton.Checked = false;
                    italicStripButton.Checked = true;
                    underLineStripButton.Checked = false;
                }
                else if (f != null && f.Underline)
                {
                    boldStripButton.Checked = false;
                    italicStripButton.Checked = false;
                    underLineStripButton.Checked = true;
                }
                else
                {
                    boldStripButton.Checked = false;
                    italicStripButton.Checked = false;
                    underLineStripButton.Checked = false;
                }

                // Any alignment other than Right or Center is shown as Left.
                switch (richTextBox.SelectionAlignment)
                {
                    case HorizontalAlignment.Left:
                        leftAlignToolStripButton.Checked = true;
                        rightAlignToolStripButton.Checked = false;
                        centerAlignToolStripButton.Checked = false;
                        break;
                    case HorizontalAlignment.Right:
                        leftAlignToolStripButton.Checked = false;
                        rightAlignToolStripButton.Checked = true;
                        centerAlignToolStripButton.Checked = false;
                        break;
                    case HorizontalAlignment.Center:
                        leftAlignToolStripButton.Checked = false;
                        rightAlignToolStripButton.Checked = false;
                        centerAlignToolStripButton.Checked = true;
                        break;
                    default:
                        leftAlignToolStripButton.Checked = true;
                        rightAlignToolStripButton.Checked = false;
                        centerAlignToolStripButton.Checked = false;
                        break;
                }
                // Copy is enabled on every selection change, even when the selection is empty.
                copyToolStripMenuItem.Enabled = true;
            }
            catch (Exception ex)
            {
                // Errors are shown in a message box and not rethrown, so a failure here leaves the
                // toolbar partly updated.
                MessageBox.Show("Trouble in selectionChangedDelegate: " + ex.Message, TaldenexGo_Libs.Constants.DesignerTitle, MessageBoxButtons.OK);
            }
        }
        /// <summary>
        /// RTF \fs values are in half-points, so 12f becomes \fs24. A size not in the list, such as
        /// 13f, falls back to \fs20 (10 pt). The regex replaces every \fsN in the string, so every
        /// run ends up with the one chosen size.
        /// </summary>
        private string convertRtfTextSize(string rtf, float size)
        {

            string fsValue = "\\fs20";

            if (size == 8f)
            {
                fsValue = "\\fs16";
            }
            else if (size == 9f)
            {
                fsValue = "\\fs18";
            }
            else if (size == 10f)
            {
                fsValue = "\\fs20";
            }
            else if (size == 11f)
            {
                fsValue = "\\fs22";
            }
            else if (size == 12f)
            {
                fsValue = "\\fs24";
            }
            else if (size == 14f)
            {
                fsValue = "\\fs28";
            }

            return System.Text.RegularExpressions.Regex.Replace(rtf, @"\\fs[0-9]+", fsValue);


        }

        private void toolStripContentToLink_Click(object sender, EventArgs e)
        {
            // clickOutControl runs before the browser opens, so the editor leaves its current
            // control first.
            clickOutControl();
            Process.Start(@"https://support.example/frequently-asked-questions-faq/");
        }

        private void checkForUpdateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Shown as a modal dialog centred on this form. The same pattern is used for the
            // convert tool below.
            new Designer.frmCheckForUpdate { StartPosition = FormStartPosition.CenterParent }.ShowDialog();
        }

        private void toolStripHelpConvert_Click(object sender, EventArgs e)
        {
            new Designer.frmToolConvert { StartPosition = FormStartPosition.CenterParent }.ShowDialog();
        }

        /// <summary>
        /// Rewrites font table entry f0 to Courier New when type is exactly "Monospace", and to
        /// Microsoft Sans Serif otherwise.
        /// </summary>
        private string convertRtfFonttext(string rtf, string type)
        {

            string fsValue = "{\\f0\\fnil\\fcharset0 Microsoft Sans Serif;}";

            if (type == "Monospace")
            {
                fsValue = "{\\f0\\fnil\\fcharset0 Courier New;}";
            }

            // The name pattern allows only letters and spaces, so an f0 entry whose name holds
            // digits or other characters is left unchanged.
            rtf = System.Text.RegularExpressions.Regex.Replace(rtf, @"{\\f0\\fnil\\fcharset0[a-zA-Z ]+;}", fsValue);
            // Removes the f1 font table entry, and the next step strips "\f1" wherever another
            // control word follows it, so those runs fall back to f0. A "\f1" followed by a space
            // or text is not matched.
            rtf = System.Text.RegularExpressions.Regex.Replace(rtf, @"{\\f1\\fnil\\fcharset0[a-zA-Z ]+;}", "");
            rtf = System.Text.RegularExpressions.Regex.Replace(rtf, @"\\f1\\", @"\");
            return rtf;


        }

        /// <summary>
        /// Stores a base64 image on the question selected in the tree. The parent node index
        /// chooses the child exam and the node index chooses the question. Type 0 sets a
        /// select-and-place correct image, type 1 a hot-area correct image and type 2 a hot-area
        /// latest image; any other type does nothing. The cast throws if the question is not of the
        /// expected kind.
        /// </summary>
        private void saveImageAfterDrawDelegate(string base64Image, int type)
        {
            switch (type)
            {
                case 0:
                    var sQuestion = (SelectAndPlaceQuestion)exam.ChildExams[selectedNode.Parent.Index].Questions[selectedNode.Index];
                    sQuestion.CorrectImageAnswer = base64Image;
                    break;
                case 1:
                    var hQuestion = (HotAreaQuestion)exam.ChildExams[selectedNode.Parent.Index].Questions[selectedNode.Index];
                    hQuestion.CorrectImageAnswer = base64Image;
                    break;
                case 2:
                    hQuestion = (HotAreaQuestion)exam.ChildExams[selectedNode.Parent.Index].Questions[selectedNode.Index];
                    hQuestion.LastestImage = base64Image;
                    break;
            }
        }

        /// <summary>
        /// Loads the RTF into a temporary RichTextBox, which is disposed afterwards, and returns
        /// its Text. Null or empty input returns string.Empty without creating a control.
        /// </summary>
        public static string ConvertToText(string rtf)
        {
            String temp;
            if (!string.IsNullOrEmpty(rtf))
            {
                using (RichTextBox Rich = new RichTextBox())
                {
                    Rich.Rtf = rtf;
                    temp = Rich.Text;
                }
            }
            else
            {
                return string.Empty;
            }
            return temp;
        }
        /// <summary>
        /// Fills the caller's entity, passed by ref, according to its Type. A type not listed
        /// leaves the entity unchanged.
        /// </summary>
        public void GetSearchEntity(ref TaldenexGo_Libs.Entity.SearchEntity _searchEntity)
        {
            switch (_searchEntity.Type)
            {
                case TaldenexGo_Libs.Entity.SearchTypeEnum.Exam:
                    _searchEntity.Content = ConvertToText(exam.Description);
                    break;
                case TaldenexGo_Libs.Entity.SearchTypeEnum.CaseStudy:
                    _searchEntity.Content = ConvertToText(exam.ChildExams[_searchEntity.GroupExamIndex].Description);
                    break;
                case TaldenexGo_Libs.Entity.SearchTypeEnum.MultipleChoice:
                    {
                        // Index is one-based while GroupExamIndex is zero-based: Index 1 reads
                        // Questions[0].
                        BaseQuestion model = exam.ChildExams[_searchEntity.GroupExamIndex].Questions[_searchEntity.Index - 1];
                        _searchEntity.Content = ConvertToText(model.Question);
                        _searchEntity.Explain = ConvertToText(model.ExplanationReference);

                        // Choices is assigned only when the model has at least one choice.
                        // Otherwise it keeps whatever value the entity already had.
                        MultipleChoiceQuestion multipleChoiceModel = (MultipleChoiceQuestion)model;
                        if (multipleChoiceModel != null && multipleChoiceModel.Choices != null && multipleChoiceModel.Choices.Count > 0)
                        {
                            List<string> choicesList = new List<string>();

                            foreach (var item in multipleChoiceModel.Choices)
                            {
                                choicesList.Add(ConvertToText(item));
                            }
                            // Each choice is converted from RTF to plain text in its original
                            // order.
                            _searchEntity.Choices = choicesList;
                        }
                    }
                    break;
                case TaldenexGo_Libs.Entity.SearchTypeEnum.SelectAndPlace:
                    {
                        // Select-and-place and hot-area entries carry only question and
                        // explanation text, with no choices.
                        BaseQuestion model = exam.ChildExams[_searchEntity.GroupExamIndex].Questions[_searchEntity.Index - 1];
                        _searchEntity.Content = ConvertToText(model.Question);
                        _searchEntity.Explain = ConvertToText(model.ExplanationReference);
                    }
                    break;
                case TaldenexGo_Libs.Entity.SearchTypeEnum.HotArea:
                    {
                        BaseQuestion model = exam.ChildExams[_searchEntity.GroupExamIndex].Questions[_searchEntity.Index - 1];
                        _searchEntity.Content = ConvertToText(model.Question);
                        _searchEntity.Explain = ConvertToText(model.ExplanationReference);
                    }
                    break;
            }
        }

        /// <summary>
        /// Disposes the designer's component container before handing off to the base form, which
        /// disposes the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
