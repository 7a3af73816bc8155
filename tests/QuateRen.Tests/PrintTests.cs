/*
 * Builds one exam in memory with BuildExam, puts it into a MainWindow by reflection and checks two
 * outputs. The print preview's HTML comes from PreViewMain, whose awaits are run on the test
 * thread by Continuations. The PDF export goes through frmPreview's private saveConfig and export
 * methods and is read back with the pdftotext and pdfinfo programs. Each test instance gets its
 * own temporary folder, and XDG_CONFIG_HOME points into it from the constructor until Dispose, so
 * converter settings written by one export are read back by the next one in the same test.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Designer;
using QuateRen_Core.Models;
using QuateRen_Core.Utils;
using Xunit;

namespace QuateRen.Tests
{
    /// <summary>
    /// File > Print and File > Export to PDF, on an exam with a case study and a question of each
    /// type, two of them with a picture.
    /// </summary>
    public class PrintTests : IDisposable
    {
        /// <summary>
        /// Instance members of any visibility, so private fields and methods of the forms can be
        /// reached.
        /// </summary>
        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>
        /// The GUID in "N" format is 32 hex digits with no dashes, so every instance writes into a
        /// folder of its own.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "PrintTests-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Captured at construction; when it is null, restoring it in Dispose removes the variable
        /// again.
        /// </summary>
        private readonly string oldConfigHome = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");

        public PrintTests()
        {
            // The converter settings file lives under ApplicationData, which is kept in the test's folder.
            Directory.CreateDirectory(folder);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", folder);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", oldConfigHome);
            // Recursive, so exported PDFs and the settings file go with the folder.
            Directory.Delete(folder, true);
        }

        #region Print

        [Fact]
        public void Print_HandsTheWholeExamAsHtmlToThePreview()
        {
            using (MainWindow main = new MainWindow())
            {
                // Sets the exam field directly instead of opening a file.
                main.Set("exam", BuildExam());

                string html = preview(main);

                // The expected answer letters follow the zero-based CorrectAnswers: { 1 } shows as
                // B, { 0, 2 } as A, C and { 0 } as A; the bold tag comes from the description's
                // \b.
                foreach (string text in new[] { "About <b>cables</b> and routers", "Exam A", "Exam B", "Exam C", "Case study: the Contoso office",
                    "Which cable is a crossover alpha?", "Straight alpha", "Crossover alpha", "Fibre alpha", "Coax alpha", "Correct Answer: B", "Crossover swaps the pairs.",
                    "Pick two bravo items", "Bravo four", "Correct Answer: A, C", "One and three are bravo.",
                    "Click the charlie switch.", "Hot Area:", "Answer Area:", "The switch is left charlie.",
                    "Drag the delta cables.", "Select and Place:", "Delta cables go right.",
                    "Which zebra protocol routes?", "HTTP zebra", "Correct Answer: A", "OSPF is zebra routing." })
                {
                    // Contains is a plain substring check, so the HTML must keep these phrases
                    // unbroken by markup.
                    Assert.Contains(text, html);
                }
                // The question's own picture and the hot-area and drag-and-drop images.
                Assert.Equal(5, html.Split(new[] { "<img" }, StringSplitOptions.None).Length - 1);
            }
        }

        [Fact]
        public void Print_Twice_OpensThePrintPreviewOnce()
        {
            using (MainWindow main = new MainWindow())
            {
                main.Set("exam", BuildExam());

                preview(main);
                preview(main);

                WebBrowser browser = main.Get<WebBrowser>("webPrintPreview");
                // Reads the delegate stored in WebBrowser's DocumentCompleted field; a second
                // preview that subscribed again would leave two entries in its invocation list.
                Delegate completed = (Delegate)typeof(WebBrowser).GetField("DocumentCompleted", Members).GetValue(browser);
                Assert.Single(completed.GetInvocationList());
            }
        }

        /// <summary>
        /// Runs PreViewMain to its end: the HTML is built on the pool and handed to webPrintPreview
        /// back on this thread. Returns what it handed over.
        /// </summary>
        private static string preview(MainWindow main)
        {
            // The MainWindow constructor left a WindowsFormsSynchronizationContext here, which a
            // test never pumps.
            SynchronizationContext old = SynchronizationContext.Current;
            Continuations continuations = new Continuations();
            // Installed before the call so PreViewMain, as an async void method, reports
            // OperationStarted and OperationCompleted to it and posts its continuations to it.
            SynchronizationContext.SetSynchronizationContext(continuations);
            try
            {
                // Returns at the method's first real await; the rest arrives through the queue.
                main.Call("PreViewMain");
                continuations.RunUntilCompleted();
            }
            finally
            {
                // Restored even when RunUntilCompleted throws its timeout.
                SynchronizationContext.SetSynchronizationContext(old);
            }
            // htmlAll holds what was handed to webPrintPreview.
            return main.Get<string>("htmlAll");
        }

        /// <summary>
        /// Runs the continuations of an async void method on the test's thread until it completes.
        /// </summary>
        private sealed class Continuations : SynchronizationContext
        {
            /// <summary>
            /// Posted work in arrival order; a null entry marks that the async method has finished.
            /// </summary>
            private readonly BlockingCollection<Action> work = new BlockingCollection<Action>();

            public override void Post(SendOrPostCallback d, object state)
            {
                work.Add(() => d(state));
            }

            public override void OperationCompleted()
            {
                // Added after every earlier post, so all posted continuations have run by the time
                // the marker is taken.
                work.Add(null);
            }

            public void RunUntilCompleted()
            {
                Action action;
                // The 60 second limit applies to each wait for the next item, not to the whole
                // run.
                while (work.TryTake(out action, 60000))
                {
                    if (action == null)
                    {
                        return;
                    }
                    // Runs on the test thread; an action may post further work, which is taken on
                    // a later pass.
                    action();
                }
                throw new TimeoutException("PreViewMain did not complete.");
            }
        }

        [Fact]
        public void PreviewPicture_PngWithoutWidth_IsScaledToThePageWidth()
        {
            // The picture is 300 pixels wide with no width attribute, and the call is given 200 as
            // the width.
            string html = Ultis.process_Image_Question_Explanation("<img src=\"data:image/png;base64," + Picture(Color.LightBlue) + "\" alt=\"cable\" />", 200);

            // Takes the base64 text of the first image: everything after its data prefix up to the
            // closing quote.
            string data = html.Split(new[] { "src=\"data:image/png;base64," }, StringSplitOptions.None)[1].Split('"')[0];
            using (Image image = ImageUtils.Base64ToImage(data))
            {
                Assert.Equal(200, image.Width);
            }
        }

        #endregion

        #region Export to PDF

        [Fact]
        public void ExportToPdf_TwoOfThreeGroupsInLandscape_WritesThoseGroupsOnly()
        {
            using (MainWindow main = new MainWindow())
            using (frmPreview preview = openExport(main, BuildExam()))
            {
                // Groups are the child exams in order, so ticking items 0 and 1 selects Exam A and
                // Exam B and leaves out Exam C.
                Radio("rbGroupExams", preview).Checked = true;
                CheckedListBox groups = Field<CheckedListBox>(preview, "clbGroups");
                groups.SetItemChecked(0, true);
                groups.SetItemChecked(1, true);
                Radio("rbLandscape", preview).Checked = true;
                Field<TextBox>(preview, "txtTarget").Text = folder;

                string text = export(preview);

                // A4 is 595 x 842 points upright, so landscape reports the width first.
                Assert.Contains("842 x 595 pts (A4)", run("pdfinfo", Path.Combine(folder, "NetExam.pdf")));
                foreach (string shown in new[] { "Which cable is a crossover alpha?", "Correct Answer: B", "Pick two bravo items", "Correct Answer: A, C", "Case study: the Contoso office", "Click the charlie switch.", "Drag the delta cables." })
                {
                    Assert.Contains(shown, text);
                }
                // Every zebra text belongs to the only question of Exam C.
                Assert.DoesNotContain("zebra", text);
            }
        }

        [Fact]
        public void ExportToPdf_Second_StartsWithTheFirstsSettingsAndLeavesTheAnswersOut()
        {
            using (MainWindow main = new MainWindow())
            {
                using (frmPreview preview = openExport(main, BuildExam()))
                {
                    Radio("rbLandscape", preview).Checked = true;
                    // Turns answers off, so the second export can show whether this setting was
                    // kept.
                    Field<CheckBox>(preview, "cbAnswer").Checked = false;
                    Field<TextBox>(preview, "txtTarget").Text = folder;
                    export(preview);
                }

                // The config object of a new start, so the settings come from the file.
                main.Set("config", new ConverterConfig());
                // getConfig inside openExport now fills the fresh config from the settings file
                // written by the first export.
                using (frmPreview preview = openExport(main, BuildExam()))
                {
                    Assert.True(Radio("rbLandscape", preview).Checked);
                    Assert.False(Field<CheckBox>(preview, "cbAnswer").Checked);
                    Assert.Equal(folder, Field<TextBox>(preview, "txtTarget").Text);

                    string text = export(preview);

                    Assert.Contains("Which cable is a crossover alpha?", text);
                    Assert.Contains("Which zebra protocol routes?", text);
                    // With answers off, neither the correct-answer lines nor the answer areas of
                    // the hot-area and drag-and-drop questions are written.
                    Assert.DoesNotContain("Correct Answer", text);
                    Assert.DoesNotContain("Answer Area", text);
                }
            }
        }

        [Fact]
        public void ExportToPdf_Range_CountsQuestionsFromOne()
        {
            using (MainWindow main = new MainWindow())
            using (frmPreview preview = openExport(main, BuildExam()))
            {
                // Questions are numbered across the child exams in order: 1 alpha, 2 bravo, 3
                // charlie, 4 delta, 5 zebra, so 2 to 4 drops only the first and the last.
                Radio("rbTakeRange", preview).Checked = true;
                Field<NumericUpDown>(preview, "txtFrom").Value = 2;
                Field<NumericUpDown>(preview, "txtTo").Value = 4;
                Field<TextBox>(preview, "txtTarget").Text = folder;

                string text = export(preview);

                Assert.DoesNotContain("crossover alpha", text);
                Assert.Contains("Pick two bravo items", text);
                Assert.Contains("Drag the delta cables.", text);
                Assert.DoesNotContain("zebra", text);
            }
        }

        /// <summary>
        /// What toolExportToPDF_Click does before it shows the dialog.
        /// </summary>
        private static frmPreview openExport(MainWindow main, Exam exam)
        {
            // The exam must be set before getConfig, in the same order as the click handler.
            main.Set("exam", exam);
            main.Call("getConfig");
            return new frmPreview(exam, main.Get<ConverterConfig>("config"), 1);
        }

        /// <summary>
        /// What Export does before its message: keeps the settings and writes the PDF. Returns the
        /// PDF's text.
        /// </summary>
        private static string export(frmPreview preview)
        {
            try
            {
                // Settings are saved before the PDF is written, so a later dialog starts from
                // them.
                typeof(frmPreview).GetMethod("saveConfig", Members).Invoke(preview, null);
                string pdfPath = (string)typeof(frmPreview).GetMethod("export", Members).Invoke(preview, null);
                // The "-" sends the text to standard output; the quotes keep a path with spaces as
                // one argument.
                return run("pdftotext", "\"" + pdfPath + "\" -");
            }
            catch (TargetInvocationException ex)
            {
                // Unwraps the reflection wrapper so a failing test shows the export's own
                // exception.
                throw ex.InnerException;
            }
        }

        private static RadioButton Radio(string name, frmPreview preview)
        {
            return Field<RadioButton>(preview, name);
        }

        private static T Field<T>(frmPreview preview, string name)
        {
            // A misspelled name makes GetField return null and the call fail with
            // NullReferenceException.
            return (T)typeof(frmPreview).GetField(name, Members).GetValue(preview);
        }

        private static string run(string program, string arguments)
        {
            // Redirecting standard output requires UseShellExecute to be false.
            ProcessStartInfo info = new ProcessStartInfo(program, arguments) { UseShellExecute = false, RedirectStandardOutput = true };
            using (Process process = Process.Start(info))
            {
                // Reading to the end before WaitForExit keeps a full output pipe from blocking the
                // child process.
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                // Lines joined with spaces, so a phrase wrapped onto two lines of the PDF still
                // matches.
                return output.Replace("\n", " ");
            }
        }

        #endregion

        #region Exam

        private static string Rtf(string text)
        {
            // A minimal RTF document in Arial; \fs20 is in half points, so 10 point text.
            return @"{\rtf1\ansi\ansicpg1252\deff0{\fonttbl{\f0\fnil Arial;}}\pard\f0\fs20 " + text + @"\par}";
        }

        private static string Picture(Color color)
        {
            // The 300 x 120 size is the one the embedded RTF picture in BuildExam declares.
            using (Bitmap bitmap = new Bitmap(300, 120))
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                graphics.Clear(color);
                return ImageUtils.ConvertImageToBase64(bitmap);
            }
        }

        /// <summary>
        /// Four choices, each ending in word; answers are zero-based indices into them.
        /// </summary>
        private static MultipleChoiceQuestion Choice(string question, string word, List<int> answers, string explanation, string section)
        {
            return new MultipleChoiceQuestion
            {
                Question = Rtf(question),
                Choices = new List<string> { Rtf("Straight " + word), Rtf("Crossover " + word), Rtf("Fibre " + word), Rtf("Coax " + word) },
                CorrectAnswers = answers,
                ExplanationReference = Rtf(explanation),
                Section = section
            };
        }

        private static Exam BuildExam()
        {
            // RTF pictures carry their bytes as hex, so the base64 picture is turned into hex
            // digits without dashes.
            string hex = BitConverter.ToString(Convert.FromBase64String(Picture(Color.LightBlue))).Replace("-", "");
            // picw and pich are 300 x 120 pixels; the goals are in twips, 4500 x 1800, which is 15
            // twips per pixel, 300 x 120 at 96 dpi.
            MultipleChoiceQuestion bravo = Choice(@"Pick two bravo items {\pict\pngblip\picw300\pich120\picwgoal4500\pichgoal1800 " + hex + "}", "bravo", new List<int> { 0, 2 }, "One and three are bravo.", "Routing");
            bravo.AnswerType = MultipleChoiceQuestion.AnswerTypeEnum.MultipleSelect;
            // Replaces the fourth choice so the preview can be checked for the text Bravo four.
            bravo.Choices[3] = Rtf("Bravo four");
            MultipleChoiceQuestion zebra = Choice("Which zebra protocol routes?", "zebra", new List<int> { 0 }, "OSPF is zebra routing.", "Routing");
            // The fourth choice becomes HTTP zebra, while choice A, Straight zebra, stays the
            // correct answer.
            zebra.Choices[3] = Rtf("HTTP zebra");

            ChildExam a = new ChildExam { Name = "Exam A" };
            a.Questions.Add(Choice("Which cable is a crossover alpha?", "alpha", new List<int> { 1 }, "Crossover swaps the pairs.", "Cabling"));
            a.Questions.Add(bravo);
            // Exam B carries the case-study description and the two picture questions, hot area
            // and select-and-place.
            ChildExam b = new ChildExam { Name = "Exam B", Type = 1, Description = Rtf("Case study: the Contoso office") };
            b.Questions.Add(new HotAreaQuestion { Question = Rtf("Click the charlie switch."), BackgroundImage = Picture(Color.LightGreen), ExplanationReference = Rtf("The switch is left charlie."), Section = "Cabling" });
            b.Questions.Add(new SelectAndPlaceQuestion { Question = Rtf("Drag the delta cables."), BackgroundImage = Picture(Color.LightYellow), ExplanationReference = Rtf("Delta cables go right."), Section = "Routing" });
            ChildExam c = new ChildExam { Name = "Exam C" };
            c.Questions.Add(zebra);

            // Three child exams in the order the group and range tests rely on: A, then B, then C.
            return new Exam
            {
                Title = "Network Exam",
                Name = "NetExam",
                Number = "200-301",
                FileVersion = "1.0",
                PassingScore = 800,
                TimeLimit = 120,
                Description = Rtf(@"About \b cables\b0  and routers"),
                Sections = new List<string> { "Cabling", "Routing" },
                ChildExams = new List<ChildExam> { a, b, c }
            };
        }

        #endregion
    }
}
