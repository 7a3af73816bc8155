/*
 * Tests for the exam file workflow: creating, editing, saving and opening exams, plus the password
 * dialog and the exam properties. Save and open begin part-way through, after the licence step:
 * each test writes the file key and date fields that the server's answer would fill, then calls
 * the private save or load steps by name. Rich-text helpers turn plain strings into RTF and back,
 * so assertions can compare readable text. Each test runs in its own temporary folder, created in
 * the constructor and deleted in Dispose.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Designer;
using QuateRen_Core.Models;
using QuateRen_Core.Utils;
using TaldenexGo_Libs;
using Xunit;

namespace QuateRen.Tests
{
    /// <summary>
    /// New, Save, Open, the exam editor, the password and exam properties. Save and Open start
    /// behind the licence server: the file key and its date are set as the server's answer would
    /// set them.
    /// </summary>
    public class FileTests : IDisposable
    {
        #region Fixture

        private const string Key = "file-key-from-the-server";
        /// <summary>
        /// The Guid in "N" format gives each test instance its own folder. xUnit builds a new
        /// instance per test, so saved files never collide between tests.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "quateren-file-tests-" + Guid.NewGuid().ToString("N"));

        public FileTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            // The recursive delete also removes every exam file the test saved.
            Directory.Delete(dir, true);
        }

        private static T Field<T>(object owner, string name)
        {
            // Reads an instance field of any visibility by name. A misspelt name makes GetField
            // return null, so the test fails with a NullReferenceException rather than an
            // assertion.
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(owner);
        }

        private static void Click(object form, string handler)
        {
            // Runs a non-public event handler directly, with a null sender and EventArgs.Empty, as
            // a button click would, without showing the form.
            form.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty });
        }

        private static string Rtf(string text)
        {
            using (RichTextBox box = new RichTextBox())
            {
                box.Text = text;
                // The RichTextBox turns the plain text into RTF markup, which is the form the exam
                // model stores.
                return box.Rtf;
            }
        }

        private static string PlainText(string rtf)
        {
            using (RichTextBox box = new RichTextBox())
            {
                box.Rtf = rtf;
                // Trailing newlines are trimmed so the round-tripped text equals the original
                // plain string.
                return box.Text.TrimEnd('\n');
            }
        }

        private static string[] TreeTexts(TreeView tree)
        {
            List<string> texts = new List<string>();
            // Only three levels are walked (root, group, question), each indented one more space.
            // The default tree gives "Untitled Exam", " Exam A", "  Question 1".
            foreach (TreeNode root in tree.Nodes)
            {
                texts.Add(root.Text);
                foreach (TreeNode group in root.Nodes)
                {
                    texts.Add(" " + group.Text);
                    foreach (TreeNode question in group.Nodes)
                    {
                        texts.Add("  " + question.Text);
                    }
                }
            }
            return texts.ToArray();
        }

        /// <summary>
        /// A new exam filled in as a user would: a title, a description and a multiple-select
        /// question with four choices of which B and D are correct.
        /// </summary>
        private static Exam NewFilledExam(MainWindow main)
        {
            main.Call("createExam");
            Exam exam = main.Get<Exam>("exam");
            exam.Title = "Networking Basics";
            exam.Description = Rtf("Every cable is checked first.");
            MultipleChoiceQuestion question = (MultipleChoiceQuestion)exam.ChildExams[0].Questions[0];
            question.Question = Rtf("Which cables connect a PC to a switch?");
            question.Choices = new List<string> { Rtf("Rollover"), Rtf("Straight-through"), Rtf("Console"), Rtf("Fibre patch") };
            question.AnswerType = MultipleChoiceQuestion.AnswerTypeEnum.MultipleSelect;
            // Indexes are zero-based, so 1 and 3 mark the second and fourth choices, B and D.
            question.CorrectAnswers = new List<int> { 1, 3 };
            return exam;
        }

        /// <summary>
        /// Save from after the key request: ProcessEncryptAndSaveExam with the key cached.
        /// </summary>
        private string SaveBehindTheKey(MainWindow main, string name)
        {
            // The file is named after the exam name with a .taldenex extension, inside the test
            // folder.
            string path = Path.Combine(dir, name + ".taldenex");
            main.Set("filePath", path);
            main.Set("privateKey_ExamEncrypt", Key);
            main.Set("create_date_admin", "2026-12-10");
            // The key and date are in place before the call, so saving needs no server. Result
            // blocks until the save finishes and must be true.
            Assert.True(((Task<bool>)main.Call("ProcessEncryptAndSaveExam", name, false)).Result);
            return path;
        }

        /// <summary>
        /// LoadExamAsync from after AccessOpenFile: the file is read, the server's key is set, the
        /// exam is decrypted and bound.
        /// </summary>
        private static Exam OpenBehindTheKey(MainWindow main, string path)
        {
            // A result of 0 means the file was accepted. It also sets dragdropFileSuccess and
            // fills examEncryptString, which is decrypted below.
            Assert.Equal(0, ((Task<int>)main.Call("OpenFileWhenDragDrop", new object[] { new[] { path } })).Result);
            Assert.True(main.Get<bool>("dragdropFileSuccess"));
            main.Set("privateKey_ExamEncrypt", Key);
            Exam exam = new Exam();
            // CopyExam decrypts the stored JSON with the same key used for saving and fills the
            // exam passed by ref.
            FileHelper.CopyExam(main.Get<ExamEncryptArea>("examEncryptString").DataJson, Key, ref exam);
            main.Set("exam", exam);
            main.Call("bindExamToView", exam);
            return exam;
        }

        #endregion

        #region Jobs

        [Fact]
        public void New_ShowsTheDefaultTreeAndTheExamEditor()
        {
            using (MainWindow main = new MainWindow())
            {
                main.Call("createExam");

                Assert.Equal(new[] { "Untitled Exam", " Exam A", "  Question 1" }, TreeTexts(main.Get<TreeView>("treeView1")));
                frmExam editor = main.Get<frmExam>("formExam");
                // The editor form must be the first control hosted in the right-hand panel of the
                // split container.
                Assert.Same(editor, main.Get<SplitContainer>("splitContainer1").Panel2.Controls[0]);
                Assert.Equal("Untitled Exam", Field<TextBox>(editor, "txtTitle").Text);
                // 800 is the passing score a new exam starts with.
                Assert.Equal(800m, Field<NumericUpDown>(editor, "numPassingScore").Value);
                Assert.True(main.Get<ToolStripMenuItem>("saveToolStripMenuItem").Enabled);
            }
        }

        [Fact]
        public void ExamEditor_TypedTitleAndDescription_AreInTheExamAndMarkItUnsaved()
        {
            using (MainWindow main = new MainWindow())
            {
                main.Call("createExam");
                // Setting hadSaved to true first is what lets the final assertion prove that
                // editing cleared it.
                main.Set("hadSaved", true);
                frmExam editor = main.Get<frmExam>("formExam");

                Field<TextBox>(editor, "txtTitle").Text = "Networking Basics";
                Field<NumericUpDown>(editor, "numTimeLimit").Value = 90;
                // The blank line between the two sections is dropped, leaving exactly two entries
                // in exam.Sections.
                Field<TextBox>(editor, "txtSections").Text = "Cabling\r\n\r\nSwitching";
                Field<RichTextBox>(editor, "rtbExamDescription").Text = "Every cable is checked first.";

                Exam exam = main.Get<Exam>("exam");
                Assert.Equal("Networking Basics", exam.Title);
                Assert.Equal(90, exam.TimeLimit);
                Assert.Equal(new[] { "Cabling", "Switching" }, exam.Sections);
                Assert.Equal("Every cable is checked first.", PlainText(exam.Description));
                Assert.False(main.Get<bool>("hadSaved"));
            }
        }

        [Fact]
        public void SaveAndOpen_GiveTheSameExam_AndTheFileHoldsNoPlainText()
        {
            string path;
            using (MainWindow main = new MainWindow())
            {
                NewFilledExam(main);
                path = SaveBehindTheKey(main, "network");
                Assert.True(main.Get<bool>("hadSaved"));
                // After saving, the root node shows the file name rather than the exam title.
                Assert.Equal("network", main.Get<TreeView>("treeView1").Nodes[0].Text);
            }

            // The raw bytes are read as UTF-8 text so that any plain title, choice or tree label
            // left in the file would show up as a substring.
            string bytes = Encoding.UTF8.GetString(File.ReadAllBytes(path));
            foreach (string text in new[] { "Networking", "cable", "Straight", "Rollover", "Exam A", "Question" })
            {
                Assert.DoesNotContain(text, bytes);
            }

            // A fresh window proves that everything asserted below comes from the file, not from
            // memory.
            using (MainWindow main = new MainWindow())
            {
                Exam exam = OpenBehindTheKey(main, path);

                Assert.Equal(path, main.Get<string>("filePath"));
                Assert.Equal("2026-12-10", main.Get<string>("create_date_admin"));
                // After opening, the root node shows the exam title again, not the file name.
                Assert.Equal(new[] { "Networking Basics", " Exam A", "  Question 1" }, TreeTexts(main.Get<TreeView>("treeView1")));
                Assert.Equal("Every cable is checked first.", PlainText(exam.Description));
                MultipleChoiceQuestion question = (MultipleChoiceQuestion)exam.ChildExams[0].Questions[0];
                Assert.Equal("Which cables connect a PC to a switch?", PlainText(question.Question));
                Assert.Equal(new[] { "Rollover", "Straight-through", "Console", "Fibre patch" }, question.Choices.ConvertAll(PlainText));
                Assert.Equal(MultipleChoiceQuestion.AnswerTypeEnum.MultipleSelect, question.AnswerType);
                Assert.Equal(new[] { 1, 3 }, question.CorrectAnswers);
            }
        }

        [Fact]
        public void Save_OfAnExamWithAFile_SetsTheTitleOnTheWindowsThread()
        {
            using (MainWindow main = new MainWindow())
            {
                NewFilledExam(main);
                main.Set("filePath", Path.Combine(dir, "network.taldenex"));
                main.Set("privateKey_ExamEncrypt", Key);
                main.Set("create_date_admin", "2026-12-10");
                main.Form.Text = "";
                int titleThread = 0;
                // Records which thread raised TextChanged when the save sets the window title.
                main.Form.TextChanged += delegate { titleThread = Thread.CurrentThread.ManagedThreadId; };

                Task<bool> save = (Task<bool>)main.Call("saveExam");

                // Waits up to five seconds. If the title never changes, titleThread stays 0 and
                // the next assertion fails.
                SpinWait.SpinUntil(() => titleThread != 0, 5000);
                // The title must be set on the test's own thread, the one that created the window.
                Assert.Equal(Thread.CurrentThread.ManagedThreadId, titleThread);
                Assert.True(save.Result);
            }
        }

        [Fact]
        public void Open_TextFile_IsRefusedAndTheOpenExamStays()
        {
            string text = Path.Combine(dir, "notes.txt");
            File.WriteAllText(text, "Networking Basics");
            using (MainWindow main = new MainWindow())
            {
                NewFilledExam(main);
                string path = SaveBehindTheKey(main, "network");

                // A result of 1 means the text file was refused. The assertions after it check
                // that the refusal left the saved exam's path, key and tree untouched.
                Assert.Equal(1, ((Task<int>)main.Call("OpenFileWhenDragDrop", new object[] { new[] { text } })).Result);

                Assert.False(main.Get<bool>("dragdropFileSuccess"));
                Assert.Equal(path, main.Get<string>("filePath"));
                Assert.Equal(Key, main.Get<string>("privateKey_ExamEncrypt"));
                Assert.Equal(new[] { "network", " Exam A", "  Question 1" }, TreeTexts(main.Get<TreeView>("treeView1")));
            }
        }

        [Fact]
        public void GenaretationKey_ComputesAsWritten()
        {
            using (MainWindow main = new MainWindow())
            {
                // Pins the exact strings produced for two input pairs, so any change to the
                // computation breaks this test.
                Assert.Equal("vMcYoF2Rh7tKaWmDyPf3rI8UkB032024", main.Form.GenaretationKey(3, 2024));
                Assert.Equal("1VQLGB3WRMHC5XSNID7YTOJE9Z112025", main.Form.GenaretationKey(11, 2025));
            }
        }

        #endregion

        #region Password

        [Fact]
        public void PasswordDialog_OpensOnlyWithTheRightPassword()
        {
            // Only the SHA-256 hash is stored, so the dialog must hash the typed text to compare.
            Exam exam = new Exam { UsePassword = true, Password = CryptoHelp.convertTextToSHA256("s3cret") };
            using (frmPassword dialog = new frmPassword(exam, "/tmp/locked.taldenex"))
            {
                // The case differs from the stored password, so the check is case-sensitive and
                // must fail.
                Field<TextBox>(dialog, "txtPassword").Text = "S3cret";
                Click(dialog, "btnOK_Click");
                // A DialogResult of None keeps the dialog open and shows the error message
                // instead.
                Assert.Equal(DialogResult.None, dialog.DialogResult);
                Assert.Equal("The password is incorrect.", Field<Label>(dialog, "lbMessage").Text);

                Field<TextBox>(dialog, "txtPassword").Text = "s3cret";
                Click(dialog, "btnOK_Click");
                Assert.Equal(DialogResult.OK, dialog.DialogResult);
            }
        }

        [Fact]
        public void Properties_KeepTheStoredPasswordUnchanged_AndClearItWhenTurnedOff()
        {
            using (MainWindow main = new MainWindow())
            {
                Exam exam = NewFilledExam(main);
                string hash = CryptoHelp.convertTextToSHA256("s3cret");
                exam.UsePassword = true;
                exam.Password = hash;
                // Binds the window's private savePasswordDelegate method to the delegate type the
                // properties dialog expects.
                frmMain.SavePasswordDelegate save = (frmMain.SavePasswordDelegate)Delegate.CreateDelegate(typeof(frmMain.SavePasswordDelegate), main.Form, "savePasswordDelegate");

                // Pressing OK without changing anything must not hash the stored hash again.
                Click(new frmExamProperty(save, exam, ""), "btnOK_Click");
                Assert.Equal(hash, exam.Password);

                frmExamProperty property = new frmExamProperty(save, exam, "");
                // Turning the password off and pressing OK must clear both the flag and the stored
                // hash.
                Field<CheckBox>(property, "ckUsePassword").Checked = false;
                Click(property, "btnOK_Click");
                Assert.False(exam.UsePassword);
                Assert.Equal("", exam.Password);
            }
        }

        #endregion
    }
}
