/*
 * Opens a single exam file in this form. LoadExamAsync first offers to save when the tree holds
 * nodes, then snapshots the fields for the current file and exam, and calls OpenFileWhenDragDrop
 * on a pool thread. The field dragdropFileSuccess and the returned status decide what follows. On
 * success, AccessOpenFile must allow the file, an encrypted exam is rebuilt with
 * FileHelper.CopyExam, a password is asked for when the exam uses one, and bindExamToView shows
 * the result. A throw or a refusal puts the snapshot back, and a failed decrypt shows a message
 * and returns.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;

using Newtonsoft.Json;
using TaldenexGo_Libs;
using QuateRen_Core.Models;
using QuateRen_Core.Utils;
using System.Xml.Serialization;
using System.Drawing.Printing;
using Designer;
using Newtonsoft.Json.Linq;
using System.Net.NetworkInformation;
using Newtonsoft.Json.Serialization;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;

namespace QuateRen
{
    public partial class frmMain : Form
    {

        /// <summary>
        /// These are callback signatures that carry text, controls, lists of node indexes, find and
        /// replace options, drawn rectangles, a new Exam, an image as base64 text, or a password
        /// with its on/off flag.
        /// </summary>
        public delegate void TextChangeDelegate(string text);
        public delegate void SelectionChangedDelegate(Control ctrl);
        public delegate void CheckedChangeDelegate(Control ctrl);
        public delegate void ChangeExamGroupDelegate(int index, string description);
        public delegate void MoveNodeDelegate(List<int> indexs, int actionType);
        public delegate void MoveNodeToDelegate(List<int> indexs);
        public delegate void UpdateGroupIndexInPropertyDelegate(int index);
        public delegate void CallDragAndDropDelegate(int type, string dragType);
        public delegate void DeleteNodeDelegate(List<int> indexs);
        public delegate void FocusOnControlDelegate(bool isFocus, Control ctrl, string typeName);
        public delegate void FindDelegate(string text, RichTextBoxFinds rtbFindType, bool isFindDown);
        public delegate void ReplaceDelegate(string text, string replaceText, RichTextBoxFinds rtbFindType, bool isReplaceAll);
        public delegate void DrawChangeDelegate(List<RectangleInfo> recInfo, int type, string name);
        public delegate void DrawChangeDragAndDropDelegate(List<RecInfo> recInfos, int type);
        public delegate void AddChoiceDelegate();
        public delegate string DeleteChoiceDelegate(int indexChoice);
        public delegate void ChangeExamDelegate(Exam newExam);
        public delegate void SaveImageAfterDrawDelegate(string base64, int type);
        public delegate void DoubleClickShowQuestionDelegate(int nodeIndex);
        public delegate void SavePasswordDelegate(string password, bool usePassword);
        public delegate void DisableDeleteGroupExamDelegate();
        public delegate void CreateNewQuestionDelegate();

        /// <summary>
        /// 794 pixels is the 210 mm A4 width at 96 pixels per inch: 210 / 25.4 × 96 ≈ 793.7,
        /// rounded up.
        /// </summary>
        static int width_A4 = 794;

        /// <summary>
        /// Loads a file that was opened or dropped on the window. Callers do not await it, so
        /// exceptions not caught here are not returned to any caller.
        /// </summary>
        private async Task LoadExamAsync(string[] files)
        {
            Console.WriteLine("Start: " + DateTime.Now.ToString());
            // Any node in the tree triggers the prompt. Cancel, or a save that reports false,
            // returns before the loading panel shows or any field changes. No continues without
            // saving.
            if (treeView1.Nodes.Count > 0)
            {
                // A null or empty filePath shows the default name Exam1.taldenex in the question.
                string message = "Save changes to " + (filePath != null && filePath != "" ? filePath : "Exam1.taldenex") + "?";
                {
                    string title = Constants.DesignerTitle;
                    DialogResult result = MessageBox.Show(message, title, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation);
                    if (result == DialogResult.Cancel)
                    {
                        return;
                    }
                    else if (result == DialogResult.Yes)
                    {
                        if (!await saveExam())
                        {
                            return;
                        }
                    }
                }
            }
            // The panel is shown before the file count check, so each early return below has to
            // hide it again.
            pnLoading.Visible = true;
            // Two or more files are refused, and a null array skips loading altogether.
            if (files != null && files.Length > 1)
            {
                pnLoading.Visible = false;
                MessageBox.Show("Drag and drop only one file!");
                return;
            }
            if (files != null)
            {
                var status = 0;
                // Takes a snapshot of filePath, safeFileName, privateKey_ExamEncrypt,
                // create_date_admin and exam, to put back when the new file's read throws or the
                // file is refused.
                string oldFilePath = filePath, oldSafeFileName = safeFileName, oldPrivateKey = privateKey_ExamEncrypt, oldCreateDate = create_date_admin;
                Exam oldExam = exam;
                // The read runs off the UI thread and the method awaits it. status holds what
                // OpenFileWhenDragDrop returns, or 1 when it throws, and it only matters below
                // when dragdropFileSuccess is not true.
                await Task.Run(async () =>
                {
                    try
                    {
                        status = await OpenFileWhenDragDrop(files);
                    }
                    catch (Exception)
                    {
                        // The last reader throws when no format fits: the file is refused below
                        // and the open exam keeps its own file.
                        dragdropFileSuccess = false;
                        filePath = oldFilePath;
                        safeFileName = oldSafeFileName;
                        exam = oldExam;
                        privateKey_ExamEncrypt = oldPrivateKey;
                        create_date_admin = oldCreateDate;
                        status = 1;
                    }
                });

                // The catch above sets this field false; only a true value continues to the access
                // check and the rebuild below.
                if (dragdropFileSuccess == true)
                {
                    bool isOpen = AccessOpenFile();
                    if (!isOpen)
                    {
                        // A refused file leaves the open exam as it was, with its own file.
                        pnLoading.Visible = false;
                        filePath = oldFilePath;
                        safeFileName = oldSafeFileName;
                        exam = oldExam;
                        privateKey_ExamEncrypt = oldPrivateKey;
                        create_date_admin = oldCreateDate;
                        return;
                    }
                    // Cleared only now, so a file of another format or a refused one leaves the
                    // open exam as it was.
                    treeView1.Nodes.Clear();

                    // An encrypted file's exam is rebuilt with privateKey_ExamEncrypt. The source
                    // is examEncryptString.DataJson when that object exists and its DataInfo is
                    // non-empty, and examEncrypt.Data otherwise.
                    if (isExamEncrypt)
                    {
                        if (examEncryptString != null && !string.IsNullOrEmpty(examEncryptString.DataInfo))
                        {
                            try
                            {
                                // A fresh Exam is passed by ref for CopyExam to fill. In this
                                // branch a failure shows up as an exception, while the other
                                // branch checks for a null exam instead; both show the same
                                // message code.
                                exam = new Exam();
                                FileHelper.CopyExam(examEncryptString.DataJson, privateKey_ExamEncrypt, ref exam);
                            }
                            catch (Exception)
                            {
                                pnLoading.Visible = false;
                                MessageBox.Show(Utils.GetStatusLicenseOpenFileErrorName(8), Constants.DesignerTitle, MessageBoxButtons.OK);
                                return;
                            }
                        }
                        else
                        {
                            var data = examEncrypt.Data;
                            exam = new Exam();
                            FileHelper.CopyExam(data, privateKey_ExamEncrypt, ref exam);
                            if (exam == null)
                            {
                                pnLoading.Visible = false;
                                MessageBox.Show(Utils.GetStatusLicenseOpenFileErrorName(8), Constants.DesignerTitle, MessageBoxButtons.OK);
                                return;
                            }
                        }
                    }
                    // The panel is hidden for every file that got this far, before the modal
                    // password dialog can open.
                    pnLoading.Visible = false;

                    bool check = true;

                    // Because of the short-circuit &&, the dialog is only built when UsePassword
                    // is true. Cancel skips both setting hadSaved and binding the exam to the
                    // view.
                    if (exam.UsePassword && new frmPassword(exam, files[0]).ShowDialog() == DialogResult.Cancel)
                    {
                        check = false;
                    }
                    if (check)
                    {
                        // hadSaved is set before binding, so the exam just loaded starts out
                        // marked as saved.
                        hadSaved = true;
                        bindExamToView(exam);
                    }

                }
                else
                {
                    // With a false flag, only status 1 shows the format message; any other status
                    // ends the method without one.
                    if (status == 1)
                    {
                        pnLoading.Visible = false;
                        MessageBox.Show("Error: File format. Please recheck.");
                        return;
                    }
                }
            }
            Console.WriteLine("End: " + DateTime.Now.ToString());
        }
    }
}
