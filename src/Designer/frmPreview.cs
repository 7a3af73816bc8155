/*
 * A dialog that picks which questions of an exam to export, sets page size, orientation, margins
 * and image quality, and writes the exam as a PDF. The constructor fills the controls from the
 * passed ConverterConfig and lists the exam's groups and sections. On export, saveConfig copies
 * the controls back into that same config object and writes them to configPath. Then export builds
 * HTML with Ultis.getTopQuestionPreview and hands it to Pdf.HtmlToPdf. If either step throws, the
 * error goes to a message box and the dialog stays open.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using ConvertToPdf;
using QuateRen_Core.Models;
using TaldenexGo_Libs;

namespace Designer
{
    public partial class frmPreview : Form
    {
        private Exam exam;
        private ConverterConfig config;
        /// <summary>
        /// Sum of the question counts of all child exams; a group whose Questions is null adds
        /// nothing. It bounds the range spinners and is passed on to the HTML builder.
        /// </summary>
        private int allQuestion;
        private string configPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "TaldenexGo\\converter\\config.txt");

        public frmPreview(Exam exam, ConverterConfig config, int type)
        {
            InitializeComponent();
            this.exam = exam;
            this.config = config;
            loadConfig();
            loadQuestions();
        }

        #region Settings
        private void loadConfig()
        {
            // IndexOf gives -1 when the stored text is not among the items, so Math.Max falls back
            // to the first entry rather than leaving nothing selected.
            cbSize.SelectedIndex = Math.Max(0, cbSize.Items.IndexOf(config.cbSize));
            rbLandscape.Checked = config.rbLandscape;
            rbPortrait.Checked = !config.rbLandscape;
            // NumericUpDown.Value throws ArgumentOutOfRangeException for a stored margin outside
            // the spinner's Minimum..Maximum, which would fail the constructor.
            txtTop.Value = config.txtTop;
            txtRight.Value = config.txtRight;
            txtBottom.Value = config.txtBottom;
            txtLeft.Value = config.txtLeft;
            cbImageQuality.SelectedIndex = Math.Max(0, cbImageQuality.Items.IndexOf(config.cbImageQuality));
            ckQuestion.Checked = config.ckQuestionValue;
            cbAnswer.Checked = config.cbAnswerValue;
            cbExplan.Checked = config.cbExplanValue;
            txtTarget.Text = config.targetDirectory;
        }

        /// <summary>
        /// The settings go into frmMain's config and into the file its getConfig reads, so the next
        /// export starts from them.
        /// </summary>
        private void saveConfig()
        {
            config.cbSize = cbSize.Text;
            config.rbLandscape = rbLandscape.Checked;
            config.txtTop = txtTop.Value;
            config.txtRight = txtRight.Value;
            config.txtBottom = txtBottom.Value;
            config.txtLeft = txtLeft.Value;
            config.cbImageQuality = cbImageQuality.Text;
            config.ckQuestionValue = ckQuestion.Checked;
            config.cbAnswerValue = cbAnswer.Checked;
            config.cbExplanValue = cbExplan.Checked;
            config.targetDirectory = txtTarget.Text;

            // Under Mono the backslashes of configPath are folders only with MONO_IOMAP=all.
            Directory.CreateDirectory(Path.GetDirectoryName(configPath.Replace('\\', Path.DirectorySeparatorChar)));
            // Each line is key=value built by string concatenation, so booleans come out as
            // "True"/"False" and decimals in the current culture's format.
            File.WriteAllLines(configPath, new string[]
            {
                "cbSize=" + config.cbSize,
                "rbLandscape=" + config.rbLandscape,
                "txtRight=" + config.txtRight,
                "txtLeft=" + config.txtLeft,
                "txtTop=" + config.txtTop,
                "txtBottom=" + config.txtBottom,
                "cbImageQuality=" + config.cbImageQuality,
                "ckQuestionValue=" + config.ckQuestionValue,
                "cbAnswerValue=" + config.cbAnswerValue,
                "cbExplanValue=" + config.cbExplanValue,
                "targetDirectory=" + config.targetDirectory
            });
        }

        private void loadQuestions()
        {
            foreach (ChildExam childExam in exam.ChildExams)
            {
                clbGroups.Items.Add(childExam.Name);
                if (childExam.Questions != null)
                {
                    allQuestion += childExam.Questions.Count;
                }
            }
            foreach (string section in exam.Sections)
            {
                clbSections.Items.Add(section);
            }
            // Math.Max keeps the maximum at 1 or more, so an exam with no questions still gives a
            // valid 1..1 range. For example, groups of 12 and 8 questions give 20, and txtTo
            // starts at 20 so the default range covers every question.
            txtFrom.Maximum = Math.Max(1, allQuestion);
            txtTo.Maximum = txtFrom.Maximum;
            txtTo.Value = txtTo.Maximum;
        }

        private void rbAll_CheckedChanged(object sender, EventArgs e)
        {
            // Enables only the inputs that belong to the checked scope option; with rbAll checked,
            // all four are disabled.
            clbGroups.Enabled = rbGroupExams.Checked;
            clbSections.Enabled = rbSections.Checked;
            txtFrom.Enabled = rbTakeRange.Checked;
            txtTo.Enabled = rbTakeRange.Checked;
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog { SelectedPath = txtTarget.Text })
            {
                // Cancelling the dialog leaves the current folder unchanged.
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    txtTarget.Text = dialog.SelectedPath;
                }
            }
        }
        #endregion

        #region Export
        private void btnExport_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                // Settings are saved before exporting, so they are kept even when the export then
                // fails.
                saveConfig();
                string pdfPath = export();
                Cursor = Cursors.Default;
                MessageBox.Show(this, "Exported to " + pdfPath, Constants.DesignerTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Setting DialogResult closes the form when it is shown modally.
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                Cursor = Cursors.Default;
                MessageBox.Show(this, ex.Message, Constants.DesignerTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Writes &lt;target folder&gt;/&lt;exam name&gt;.pdf and returns its path. The margins are
        /// the page's, so the HTML itself gets no padding.
        /// </summary>
        private string export()
        {
            // Page width in pixels at 96 dpi, less the side margins.
            int pageWidth = cbSize.Text == "A3" ? (rbLandscape.Checked ? 1587 : 1123) : (rbLandscape.Checked ? 1123 : 794);
            // Millimetres are converted to pixels at 96 dpi and the result is truncated. For
            // example, A4 portrait is 794 px; with margins of 10+10 mm, 20*96/25.4 = 75.59 becomes
            // 75, which gives a width of 719.
            int width = pageWidth - (int)((txtLeft.Value + txtRight.Value) * 96 / 25.4m);

            List<string> groups = new List<string>();
            foreach (object item in clbGroups.CheckedItems)
            {
                groups.Add(item.ToString());
            }
            List<string> sections = new List<string>();
            foreach (object item in clbSections.CheckedItems)
            {
                sections.Add(item.ToString());
            }

            // getTopQuestionPreview counts question positions from 0.
            string html = Ultis.getTopQuestionPreview(exam, 0, width, 0, 0, 0, 0, " body {width: " + width + "px;} ", rbAll.Checked, rbGroupExams.Checked, rbSections.Checked, rbTakeRange.Checked, groups, sections, allQuestion, (int)txtFrom.Value - 1, (int)txtTo.Value - 1, ckQuestion.Checked, cbAnswer.Checked, cbExplan.Checked);
            // A null or empty result becomes an exception so that btnExport_Click reports it in
            // its message box.
            if (string.IsNullOrEmpty(html))
            {
                throw new InvalidOperationException("The exam could not be converted.");
            }

            string pdfPath = Path.Combine(txtTarget.Text, exam.Name + ".pdf");
            // Indexed by cbImageQuality.SelectedIndex, so the combo box items must follow this
            // order and number no more than four.
            int[] imageQuality = { 100, 90, 75, 50 };
            Pdf.HtmlToPdf(html, pdfPath, cbSize.Text, rbLandscape.Checked, txtTop.Value, txtRight.Value, txtBottom.Value, txtLeft.Value, imageQuality[cbImageQuality.SelectedIndex]);
            return pdfPath;
        }
        #endregion
    }
}
