/*
 * Drives frmImportWizard through its non-public steps rather than its pages. WriteTaldenex
 * encrypts an exam into a temporary folder with FileKey, and LoadFile reads that file, decrypts it
 * with the same key and fills the group list. btnNext_Click or btnCancel_Click then ends the run.
 * OpenWizard binds the wizard to a MainWindow's changeExamCallbackFn, so a finished import lands
 * in that window's exam field and tree, which the tests read back. The reading tests use a
 * callback that throws, so the wizard must not hand anything over while it only reads a file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using Designer;
using QuateRen_Core.Models;
using TaldenexGo_Libs;
using TaldenexGo_Libs.Entity;
using Xunit;

namespace QuateRen.Tests
{
    /// <summary>
    /// File > Import behind the licence check: the wizard reads the file as Open does, the test
    /// plays the server by handing the wizard the key it wrote the file with, and Finish goes to
    /// frmMain's changeExamCallbackFn as importToolStripMenuItem_Click joins them.
    /// </summary>
    public class ImportTests : IDisposable
    {
        #region Fixture

        /// <summary>
        /// Public is left out, so every member looked up with these flags must be non-public, or
        /// GetMethod and GetField return null.
        /// </summary>
        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.NonPublic;
        /// <summary>
        /// Used both to write each file and to decrypt it, so decryption always has the matching
        /// key.
        /// </summary>
        private const string FileKey = "import-file-key";

        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own folder. Dispose
        /// deletes the folder together with its contents.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "quateren-import-" + Guid.NewGuid().ToString("N"));

        public ImportTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// Each name becomes one multiple-choice question with an RTF question, four plain choices
        /// built from it (e.g. "cherry three") and answers 1 and 3, so an import can be checked
        /// field by field.
        /// </summary>
        private static ChildExam Group(string name, params string[] questions)
        {
            return new ChildExam
            {
                Name = name,
                Questions = questions.Select(q => (BaseQuestion)new MultipleChoiceQuestion
                {
                    Question = @"{\rtf1 " + q + "}",
                    Choices = new List<string> { q + " one", q + " two", q + " three", q + " four" },
                    CorrectAnswers = new List<int> { 1, 3 }
                }).ToList()
            };
        }

        private static Exam ExamOf(string title, params ChildExam[] groups)
        {
            // Id and Title come from the title; Number, FileVersion and Name are the same for
            // every exam.
            return new Exam { Id = "id-" + title, Title = title, Number = "IM-1", FileVersion = "2.0", Name = "other", ChildExams = groups.ToList() };
        }

        private string WriteTaldenex(Exam exam, string name = "other.taldenex")
        {
            string path = Path.Combine(dir, name);
            // The write must report success before the file is used.
            Assert.True(FileHelper.WriteObjectToBinaryFile_For_ExamEncryptString(path, FileHelper.BuildExamEncyptString(exam, "2024-05-06", "", FileKey)));
            return path;
        }

        /// <summary>
        /// The wizard as File > Import opens it, with the main window's callback and its flag.
        /// </summary>
        private static frmImportWizard OpenWizard(MainWindow main)
        {
            main.Set("showImportWizard", true);
            MethodInfo callback = typeof(frmMain).GetMethod("changeExamCallbackFn", Members);
            // CreateDelegate binds the non-public callback to main.Form, so finishing the wizard
            // changes that window's exam.
            return new frmImportWizard((frmMain.ChangeExamDelegate)Delegate.CreateDelegate(typeof(frmMain.ChangeExamDelegate), main.Form, callback));
        }

        private static object Call(frmImportWizard wizard, string method, params object[] args)
        {
            try
            {
                return typeof(frmImportWizard).GetMethod(method, Members).Invoke(wizard, args);
            }
            catch (TargetInvocationException ex)
            {
                // Rethrowing the inner exception lets a failing step surface with its own type and
                // message instead of the reflection wrapper.
                throw ex.InnerException;
            }
        }

        private static T Get<T>(frmImportWizard wizard, string field)
        {
            return (T)typeof(frmImportWizard).GetField(field, Members).GetValue(wizard);
        }

        /// <summary>
        /// Page one after the server gave the file's key: read, decrypt, list the groups.
        /// </summary>
        private static CheckedListBox LoadFile(frmImportWizard wizard, string path)
        {
            // readExamFile gives null for a file that is not an exam, so non-null means the file
            // was read.
            Assert.NotNull(Call(wizard, "readExamFile", path));
            // The decrypted exam goes straight to loadGroups, which fills clbGroups with every
            // group checked.
            Call(wizard, "loadGroups", Call(wizard, "decryptExam", FileKey));
            return Get<CheckedListBox>(wizard, "clbGroups");
        }

        private static void OpenExam(MainWindow main, Exam exam)
        {
            main.Set("exam", exam);
            main.Call("bindExamToView", exam);
        }

        private static string[] GroupNodes(MainWindow main)
        {
            // The root's children, one per group, in tree order.
            return main.Get<TreeView>("treeView1").Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
        }

        #endregion

        #region Jobs

        [Fact]
        public void Import_GroupsAAndC_IntoExamWithAAndB_GivesABCD()
        {
            using (MainWindow main = new MainWindow())
            {
                OpenExam(main, ExamOf("Open exam", Group("Exam A", "own one"), Group("Exam B", "own two")));
                string path = WriteTaldenex(ExamOf("Other", Group("Exam A", "apple", "pear"), Group("Exam B", "plum"), Group("Exam C", "cherry")));

                frmImportWizard wizard = OpenWizard(main);
                CheckedListBox groups = LoadFile(wizard, path);
                // Each item reads the group name, a dash and its question count.
                Assert.Equal(new[] { "Exam A - 2 question(s)", "Exam B - 1 question(s)", "Exam C - 1 question(s)" }, groups.Items.Cast<string>());
                // Unchecking Exam B leaves A and C to import.
                groups.SetItemChecked(1, false);
                Call(wizard, "btnNext_Click", null, EventArgs.Empty);

                Exam exam = main.Get<Exam>("exam");
                // The open exam keeps A and B, and the two imported groups follow as C and D,
                // taking the next names rather than their own.
                Assert.Equal(new[] { "Exam A", "Exam B", "Exam C", "Exam D" }, exam.ChildExams.Select(g => g.Name));
                Assert.Equal(new[] { "Exam A", "Exam B", "Exam C", "Exam D" }, GroupNodes(main));
                // Group C is the imported Exam A with both its questions in order; group D is the
                // imported Exam C.
                Assert.Equal(new[] { @"{\rtf1 apple}", @"{\rtf1 pear}" }, exam.ChildExams[2].Questions.Select(q => q.Question));
                MultipleChoiceQuestion cherry = (MultipleChoiceQuestion)exam.ChildExams[3].Questions[0];
                Assert.Equal(@"{\rtf1 cherry}", cherry.Question);
                Assert.Equal("cherry three", cherry.Choices[2]);
                // Choices and correct answers come through the encrypted file unchanged.
                Assert.Equal(new[] { 1, 3 }, cherry.CorrectAnswers);
                Assert.Equal(2, main.Get<TreeView>("treeView1").Nodes[0].Nodes[2].Nodes.Count);
                // The open exam's own questions stay as they were.
                Assert.Equal(@"{\rtf1 own two}", exam.ChildExams[1].Questions[0].Question);
            }
        }

        [Fact]
        public void Import_WithNoExamOpen_MakesDefaultExamOfTheGroups()
        {
            using (MainWindow main = new MainWindow())
            {
                string path = WriteTaldenex(ExamOf("Other", Group("Exam A", "apple"), Group("Exam B", "plum")));

                frmImportWizard wizard = OpenWizard(main);
                LoadFile(wizard, path);
                Call(wizard, "btnNext_Click", null, EventArgs.Empty);

                Exam exam = main.Get<Exam>("exam");
                // With no exam open the callback makes one titled "Untitled Exam", holding the
                // imported groups under their names.
                Assert.Equal("Untitled Exam", exam.Title);
                Assert.Equal(new[] { "Exam A", "Exam B" }, exam.ChildExams.Select(g => g.Name));
                Assert.Equal("Untitled Exam", main.Get<TreeView>("treeView1").Nodes[0].Text);
                Assert.Equal(new[] { "Exam A", "Exam B" }, GroupNodes(main));
            }
        }

        [Fact]
        public void Cancel_HandsNothing()
        {
            using (MainWindow main = new MainWindow())
            {
                Exam open = ExamOf("Open exam", Group("Exam A", "own one"));
                OpenExam(main, open);
                string path = WriteTaldenex(ExamOf("Other", Group("Exam A", "apple")));

                frmImportWizard wizard = OpenWizard(main);
                LoadFile(wizard, path);
                Call(wizard, "btnCancel_Click", null, EventArgs.Empty);

                // Assert.Same shows the exam object itself was not replaced, not only that its
                // content matches.
                Assert.Same(open, main.Get<Exam>("exam"));
                Assert.Equal(new[] { "Exam A" }, open.ChildExams.Select(g => g.Name));
                Assert.Equal(new[] { "Exam A" }, GroupNodes(main));
            }
        }

        #endregion

        #region Reading the file as Open does

        [Theory]
        [InlineData("notes.txt", "Exam A")]
        [InlineData("notes.taldenex", "plain text, not an exam")]
        public void NotAnExam_IsRefused(string name, string text)
        {
            string path = Path.Combine(dir, name);
            File.WriteAllText(path, text);
            // The callback throws if it is called, so reading alone must never hand an exam to the
            // window.
            using (frmImportWizard wizard = new frmImportWizard(e => throw new InvalidOperationException()))
            {
                // A text file under the exam extension and a .txt file are both refused with null,
                // not an exception.
                Assert.Null(Call(wizard, "readExamFile", path));
            }
        }

        [Fact]
        public void PlainExamFile_NeedsNoKeyToDecrypt()
        {
            string path = Path.Combine(dir, "plain.taldenex");
            using (FileStream stream = File.Create(path))
            {
                // A bare BinaryFormatter exam, not wrapped in an encrypted area.
                new BinaryFormatter().Serialize(stream, ExamOf("Plain", Group("Exam A", "apple")));
            }
            using (frmImportWizard wizard = new frmImportWizard(e => throw new InvalidOperationException()))
            {
                Assert.Equal("Plain", ((CheckOpenFile)Call(wizard, "readExamFile", path)).Title);
                // decryptExam with a null key still returns the exam for this plain file.
                Assert.Equal(@"{\rtf1 apple}", ((Exam)Call(wizard, "decryptExam", (string)null)).ChildExams[0].Questions[0].Question);
            }
        }

        #endregion
    }
}
