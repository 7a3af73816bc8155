/*
 * Imports groups from another exam file through two pages on one form. On the first page, Next
 * reads the file named in tbFilePath, builds a CheckOpenFile from its header and asks the server
 * through Helper.OpenFile for a key. It then decrypts the exam and lists its groups. readExamFile
 * fills the three file fields that decryptExam reads, so the two must run in that order. On the
 * second page, Finish copies the ticked groups into a new Exam and passes it to
 * changeExamCallbackFn; whether importExam is null tells btnNext_Click which page is showing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using QuateRen_Core.Models;
using QuateRen_Core.Utils;
using TaldenexGo_Libs;
using TaldenexGo_Libs.Entity;

namespace Designer
{
    /// <summary>
    /// File > Import. The first page picks an exam file, read and opened with its licence check as
    /// Open does; the second picks its groups. Finish hands an exam holding those groups to
    /// changeExamCallbackFn; Cancel hands nothing.
    /// </summary>
    public partial class frmImportWizard : Form
    {
        /// <summary>
        /// Called at most once, on Finish; Back and Cancel never call it.
        /// </summary>
        private QuateRen.frmMain.ChangeExamDelegate changeExamCallbackFn;
        /// <summary>
        /// Compared against Path.GetExtension, which keeps the dot and case, so "a.taldenex" passes
        /// while "a.TALDENEX", an empty path or a file with no extension is refused before any
        /// read.
        /// </summary>
        private List<String> extensionAllow = new List<string> { ".taldenex" };

        //The file as read, in one of Open's formats
        private ExamEncryptArea examEncryptString;
        /// <summary>
        /// Set by the second or fourth reader; its Data is what decryptExam decrypts when
        /// examEncryptString is null.
        /// </summary>
        private ExamEncrypt examEncrypt;
        /// <summary>
        /// Set only by the plain, unencrypted reader; decryptExam returns it as it is and ignores
        /// the server key.
        /// </summary>
        private Exam exam;

        //The decrypted exam whose groups are offered; null on the first page
        private Exam importExam;

        public frmImportWizard(QuateRen.frmMain.ChangeExamDelegate changeExamCallbackFn)
        {
            InitializeComponent();
            this.changeExamCallbackFn = changeExamCallbackFn;
        }

        #region Page select file

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                openFileDialog.Filter = "TaldeNex Go Files(*.taldenex;)|*.taldenex;";
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // Only fills the text box; nothing is read until Next is pressed.
                    tbFilePath.Text = openFileDialog.FileName;
                }
            }
        }

        /// <summary>
        /// Reads the file with Open's readers, newest format first, and returns what AccessOpenFile
        /// sends the server for it; null when the file is not an exam.
        /// </summary>
        private CheckOpenFile readExamFile(string path)
        {
            if (!extensionAllow.Contains(Path.GetExtension(path)))
            {
                return null;
            }

            // Cleared first so that fields left from a file read before Back cannot be mistaken
            // for this file's.
            examEncryptString = null;
            examEncrypt = null;
            exam = null;

            CheckOpenFile file;
            try
            {
                // Newest format first: an area whose info block is decrypted separately with the
                // fixed level-one key.
                examEncryptString = FileHelper.ReadBinaryAndDecryptToObject_For_ExamEncryptString<ExamEncryptArea>(path);
                ExamEncrypt_DataInfo infarea = FileHelper.GetInfoFromExamEncryptArea(examEncryptString.DataInfo, FileHelper.privateKey_ExamEncrypt_Lv1);
                file = new CheckOpenFile
                {
                    FileId = infarea.Id,
                    Title = infarea.Title,
                    Number = infarea.Number,
                    FileVersion = infarea.FileVersion,
                    Name = infarea.Name,
                    FileMAC = infarea.MAC,
                    FileSerialDisk = infarea.SerialDisk,
                    PublicKey = string.Empty,
                    CreateDate = infarea.CreateDate,
                };
            }
            catch (Exception)
            {
                // Reset because the first reader may have assigned examEncryptString before
                // GetInfoFromExamEncryptArea threw, and decryptExam chooses its source by whether
                // this is null.
                examEncryptString = null;
                try
                {
                    // Older formats are tried in turn: encrypted ExamEncrypt, plain Exam, then
                    // unencrypted ExamEncrypt. The first that reads wins; if all four readers
                    // fail, the file is treated as not an exam.
                    examEncrypt = FileHelper.ReadBinaryAndDecryptToObject<ExamEncrypt>(path);
                }
                catch (Exception)
                {
                    try
                    {
                        exam = FileHelper.ReadFromBinaryFile<Exam>(path);
                    }
                    catch (Exception)
                    {
                        try
                        {
                            examEncrypt = FileHelper.ReadFromBinaryFile<ExamEncrypt>(path);
                        }
                        catch (Exception)
                        {
                            return null;
                        }
                    }
                }

                // A plain Exam carries no public key or creation date, so both are sent empty.
                if (exam != null)
                {
                    file = new CheckOpenFile
                    {
                        FileId = exam.Id,
                        Title = exam.Title,
                        Number = exam.Number,
                        FileVersion = exam.FileVersion,
                        Name = exam.Name,
                        FileMAC = exam.MAC,
                        FileSerialDisk = exam.SerialDisk,
                        PublicKey = string.Empty,
                        CreateDate = string.Empty,
                    };
                }
                else
                {
                    file = new CheckOpenFile
                    {
                        FileId = examEncrypt.Id,
                        Title = examEncrypt.Title,
                        Number = examEncrypt.Number,
                        FileVersion = examEncrypt.FileVersion,
                        Name = examEncrypt.Name,
                        FileMAC = examEncrypt.MAC,
                        FileSerialDisk = examEncrypt.SerialDisk,
                        PublicKey = examEncrypt.PublicKey,
                        CreateDate = examEncrypt.CreateDate,
                    };
                }
            }

            // The file's own MAC and disk serial stay in FileMAC and FileSerialDisk, while MAC and
            // SerialDisk carry this machine's, the serial derived from the same MAC that is sent.
            string tempMAC = Helper.GetMacAddress();
            file.Lisence = Helper.GetLicenseString(Constants.Editor_Type);
            file.MAC = tempMAC;
            file.SerialDisk = Helper.Get_OSInfo(tempMAC);
            file.OS = Constants.OS_Type;
            file.Type = Constants.Editor_Type;
            return file;
        }

        /// <summary>
        /// The file's exam, decrypted as LoadExamAsync does with the key the server gave; null when
        /// that key does not open it.
        /// </summary>
        private Exam decryptExam(string privateKey)
        {
            if (exam != null)
            {
                return exam;
            }
            Exam fileExam = new Exam();
            try
            {
                // Decrypts whichever payload readExamFile stored; any exception, such as a key
                // that does not fit, gives null.
                FileHelper.CopyExam(examEncryptString != null ? examEncryptString.DataJson : examEncrypt.Data, privateKey, ref fileExam);
            }
            catch (Exception)
            {
                return null;
            }
            return fileExam;
        }

        /// <summary>
        /// The server is asked for the file's key as AccessOpenFile asks: after a refusal the user
        /// may enter a new licence in frmActive and the server is asked again; a refusal is shown
        /// and the page stays.
        /// </summary>
        private void openExamFile(string path)
        {
            CheckOpenFile file = readExamFile(path);
            if (file == null)
            {
                MessageBox.Show("Error: File format. Please recheck.", Constants.DesignerTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // A null result skips the licence prompt and is reported below with status 99's
            // message; a refusal with status 99 also skips the prompt.
            ApiResult res = Helper.OpenFile(file);
            if (res != null && !res.result && res.status != 99)
            {
                // Answering No or cancelling frmActive leaves the page without another message.
                // Otherwise the licence string is read again so the second request carries the
                // newly entered licence.
                if (MessageBox.Show(getOpenFileErrorMessage(res) + "\n" + "Do you want to import a new License to continue using?", Constants.DesignerTitle, MessageBoxButtons.YesNo) != DialogResult.Yes
                    || new frmActive().ShowDialog() == DialogResult.Cancel)
                {
                    return;
                }
                file.Lisence = Helper.GetLicenseString(Constants.Editor_Type);
                res = Helper.OpenFile(file);
            }
            if (res == null || !res.result)
            {
                MessageBox.Show(getOpenFileErrorMessage(res), Constants.DesignerTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            Exam fileExam = decryptExam(res.private_key);
            if (fileExam == null)
            {
                // A key that does not open the payload is reported with status 8's message, and
                // the first page stays.
                MessageBox.Show(Utils.GetStatusLicenseOpenFileErrorName(8), Constants.DesignerTitle, MessageBoxButtons.OK);
                return;
            }
            loadGroups(fileExam);
        }

        private string getOpenFileErrorMessage(ApiResult res)
        {
            if (res == null)
            {
                return Utils.GetStatusLicenseOpenFileErrorName(99);
            }
            string message = Utils.GetStatusLicenseOpenFileErrorName(res.status);
            // Only these statuses' messages are treated as format strings; for example, status 4
            // with num_of_file 3 puts 3 into the message's placeholder.
            if (res.status == 3 || res.status == 4 || res.status == 5)
            {
                message = string.Format(message, res.num_of_file);
            }
            return message;
        }

        #endregion

        #region Page select groups

        /// <summary>
        /// Lists the exam's groups, all ticked, on the second page.
        /// </summary>
        private void loadGroups(Exam fileExam)
        {
            // Once this is non-null, btnNext_Click treats the next press as Finish.
            importExam = fileExam;
            clbGroups.Items.Clear();
            foreach (ChildExam child in importExam.ChildExams)
            {
                // Items are added in ChildExams order, so a checked index maps straight back to a
                // ChildExams entry; a group named "Part A" with 12 questions shows as "Part A - 12
                // question(s)".
                clbGroups.Items.Add(child.Name + " - " + child.Questions.Count + " question(s)", true);
            }
            pnSelectFile.Visible = false;
            pnSelectGroups.Visible = true;
            btnBack.Enabled = true;
            btnNext.Text = "Finish";
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            // Clearing importExam sends the next Next back through the file step, which rereads
            // the file and refills the list.
            importExam = null;
            pnSelectGroups.Visible = false;
            pnSelectFile.Visible = true;
            btnBack.Enabled = false;
            btnNext.Text = "Next >";
        }

        #endregion

        private void btnNext_Click(object sender, EventArgs e)
        {
            if (importExam == null)
            {
                openExamFile(tbFilePath.Text);
                return;
            }

            // CheckedIndices run in ascending order, so the groups keep their source order; with
            // nothing ticked, an exam with no groups is still passed on.
            Exam newExam = new Exam();
            foreach (int index in clbGroups.CheckedIndices)
            {
                newExam.ChildExams.Add(importExam.ChildExams[index]);
            }
            // The callback runs before Close, while the wizard and importExam are still live.
            changeExamCallbackFn(newExam);
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes without calling the callback; the Esc key reaches here too, because this
            // button is the form's CancelButton.
            Close();
        }
    }
}
