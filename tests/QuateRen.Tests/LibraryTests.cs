/*
 * Checks the library below the editor. FileHelper's encrypted exam file must open only with the
 * key it was written with, and each FileHelper reader must reject the other readers' formats.
 * Rtf2Html.ToHtml must turn RTF with text formatting, escapes and a PNG picture into paragraphs,
 * tags and an inline image. Helper's licence calls must report a network status when nothing
 * answers at the configured server address. Each test instance gets a fresh temporary folder,
 * created in the constructor and removed in Dispose. StartStub starts the licence-server script
 * and waits until its port accepts connections.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net.Sockets;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using System.Threading.Tasks;
using QuateRen_Core.Models;
using TaldenexGo_Libs;
using TaldenexGo_Libs.Entity;
using Xunit;

namespace QuateRen.Tests
{
    public class LibraryTests : IDisposable
    {
        #region Fixture

        private readonly string dir = Path.Combine(Path.GetTempPath(), "quateren-tests-" + Guid.NewGuid().ToString("N"));

        public LibraryTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// One exam with all three question kinds: a standard group holding a multiple-choice and a
        /// select-and-place question, and a Parent-type case study group holding a hot area
        /// question.
        /// </summary>
        private static Exam SampleExam()
        {
            return new Exam
            {
                Id = "id-1",
                Title = "Networking Zebra Exam",
                Name = "zebra",
                Number = "NZ-101",
                FileVersion = "1.0",
                Description = @"{\rtf1 Exam description kiwi}",
                Sections = new List<string> { "Routing" },
                ChildExams = new List<ChildExam>
                {
                    new ChildExam
                    {
                        Name = "Group 1",
                        Type = 0,
                        Questions = new List<BaseQuestion>
                        {
                            new MultipleChoiceQuestion
                            {
                                Question = "Which protocol is a giraffe?",
                                ExplanationReference = "Explanation mango",
                                Section = "Routing",
                                AnswerType = MultipleChoiceQuestion.AnswerTypeEnum.MultipleSelect,
                                NumberOfChoices = 3,
                                Choices = new List<string> { "OSPF", "BGP", "RIP" },
                                CorrectAnswers = new List<int> { 0, 2 }
                            },
                            new SelectAndPlaceQuestion
                            {
                                Question = "Drag the lemur",
                                BackgroundImage = "aW1hZ2U=",
                                DragType = SelectAndPlaceQuestion.DragTypeEnum.CopyOriginal,
                                Resouces = new List<RecInfo> { new RecInfo { X = 1, Y = 2, Width = 3, Height = 4 } },
                                Targets = new List<RecInfo> { new RecInfo { X = 5, Y = 6, Width = 7, Height = 8 } },
                                CorrectAnswers = new List<RectangleInfo> { new RectangleInfo { X = 9, Y = 10, Width = 11, Height = 12 } }
                            }
                        }
                    },
                    new ChildExam
                    {
                        Name = "Case study",
                        Type = Constants.ExamGroupType.Parent,
                        Description = "Case text walrus",
                        Questions = new List<BaseQuestion>
                        {
                            new HotAreaQuestion
                            {
                                Question = "Click the okapi",
                                Choices = new List<RectangleInfo> { new RectangleInfo { X = 1, Y = 1, Width = 20, Height = 20 } },
                                CorrectAnswers = new List<RectangleInfo> { new RectangleInfo { X = 1, Y = 1, Width = 20, Height = 20 } }
                            }
                        }
                    }
                }
            };
        }

        private string WriteTaldenex(Exam exam, string key)
        {
            // The file name is always the same, so a second write in one test replaces the first.
            string path = Path.Combine(dir, "exam.taldenex");
            ExamEncryptArea area = FileHelper.BuildExamEncyptString(exam, "2024-05-06", "", key);
            Assert.True(FileHelper.WriteObjectToBinaryFile_For_ExamEncryptString(path, area));
            return path;
        }

        #endregion

        #region FileHelper

        [Fact]
        public void Taldenex_RefusesWrongKey()
        {
            Exam exam = SampleExam();
            string path = WriteTaldenex(exam, "file-key-1");

            // The outer area is read without a key; only its DataJson and DataInfo need one.
            ExamEncryptArea area = FileHelper.ReadBinaryAndDecryptToObject_For_ExamEncryptString<ExamEncryptArea>(path);

            Exam wrong = new Exam();
            // A wrong key throws, and CopyExam leaves the ref target null rather than the empty
            // exam passed in.
            Assert.ThrowsAny<Exception>(() => FileHelper.CopyExam(area.DataJson, "file-key-2", ref wrong));
            Assert.Null(wrong);
            // DataInfo does not open with the file key either.
            Assert.ThrowsAny<Exception>(() => FileHelper.GetInfoFromExamEncryptArea(area.DataInfo, "file-key-1"));
            // Without a key no area is built, and the result is null.
            Assert.Null(FileHelper.BuildExamEncyptString(exam, "2024-05-06", "", ""));
        }

        [Fact]
        public void EachReader_ThrowsOnAnotherFormat()
        {
            string taldenex = WriteTaldenex(SampleExam(), "file-key-1");
            string binary = Path.Combine(dir, "plain.taldenex");
            using (FileStream stream = File.Create(binary))
            {
                new BinaryFormatter().Serialize(stream, SampleExam());
            }
            string text = Path.Combine(dir, "notes.txt");
            File.WriteAllText(text, "just some text");

            // The encrypted-area reader rejects both a plain serialized exam and a text file.
            Assert.ThrowsAny<Exception>(() => FileHelper.ReadBinaryAndDecryptToObject_For_ExamEncryptString<ExamEncryptArea>(binary));
            Assert.ThrowsAny<Exception>(() => FileHelper.ReadBinaryAndDecryptToObject_For_ExamEncryptString<ExamEncryptArea>(text));
            foreach (string path in new[] { taldenex, binary, text })
            {
                // ReadBinaryAndDecryptToObject rejects all three files, the encrypted area file
                // included.
                Assert.ThrowsAny<Exception>(() => FileHelper.ReadBinaryAndDecryptToObject<ExamEncrypt>(path));
            }
            Assert.ThrowsAny<Exception>(() => FileHelper.ReadFromBinaryFile<Exam>(taldenex));
            Assert.ThrowsAny<Exception>(() => FileHelper.ReadFromBinaryFile<Exam>(text));
            // ReadFromBinaryFile throws when the file holds a different type from the one asked
            // for, and reads the plain exam when the type matches.
            Assert.ThrowsAny<Exception>(() => FileHelper.ReadFromBinaryFile<ExamEncrypt>(binary));
            Assert.Equal("NZ-101", FileHelper.ReadFromBinaryFile<Exam>(binary).Number);
        }

        #endregion

        #region Rtf2Html

        [Fact]
        public void ToHtml_KeepsFormattingParagraphsAndPicture()
        {
            // A real 3x2 PNG makes the picture check exact: its bytes go into the RTF as lowercase
            // hex and must come back as the same bytes in base64.
            byte[] png;
            using (Bitmap bitmap = new Bitmap(3, 2))
            using (MemoryStream stream = new MemoryStream())
            {
                bitmap.Save(stream, ImageFormat.Png);
                png = stream.ToArray();
            }
            string hex = BitConverter.ToString(png).Replace("-", "").ToLowerInvariant();
            string rtf = @"{\rtf1\ansi\ansicpg1252\deff0{\fonttbl{\f0\fnil Arial;}}{\colortbl ;\red255\green0\blue0;}"
                + @"\pard\f0\fs17 Plain \b bold\b0  \i italic\i0  \ul under\ulnone  caf\'e9 \u8364?\par "
                + @"Second {\b\i both}\par" + "\r\n"
                + @"{\pict{\*\picprop x}\pngblip\picw3\pich2 " + hex.Substring(0, 40) + "\r\n" + hex.Substring(40) + @"}\par}";

            string html = Rtf2Html.ToHtml(rtf);

            // Font size and the font and colour tables leave no trace; each paragraph is a p with
            // zero margin.
            Assert.Contains("<p style=\"margin:0\">Plain <b>bold</b> <i>italic</i> <u>under</u> caf\u00e9 \u20ac</p>", html);
            Assert.Contains("<p style=\"margin:0\">Second <b><i>both</i></b></p>", html);
            Assert.Contains("<img width=\"3\" height=\"2\" src=\"data:image/png;base64," + Convert.ToBase64String(png) + "\" />", html);
            Assert.DoesNotContain("Arial", html);
            // Three paragraphs, one for each \par, the last around the picture.
            Assert.Equal(3, html.Split(new[] { "<p " }, StringSplitOptions.None).Length - 1);
        }

        #endregion

        #region Helper

        /// <summary>
        /// The port of LicenseServerUrl in this project's App.config.
        /// </summary>
        internal const int StubPort = 18765;

        internal static Process StartStub(int port)
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the output folder until the script is found. The assert fails once the
            // walk passes the file-system root, where GetDirectoryName gives null.
            while (!File.Exists(Path.Combine(root, "stubs", "licence-server", "server.py")))
            {
                root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
                Assert.False(string.IsNullOrEmpty(root), "stubs/licence-server not found");
            }
            // The path is quoted so spaces in it survive, and the port is the script's only
            // argument.
            Process stub = Process.Start(new ProcessStartInfo("python3", "\"" + Path.Combine(root, "stubs", "licence-server", "server.py") + "\" " + port)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            });
            // Polls up to 100 times, 100 ms apart, about ten seconds in all. The first TCP
            // connection that succeeds returns the process.
            for (int i = 0; i < 100; i++)
            {
                try
                {
                    using (new TcpClient("127.0.0.1", port))
                    {
                        return stub;
                    }
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
            // The process is killed so a server that never opened its port is not left running.
            stub.Kill();
            throw new TimeoutException("the licence-server stand-in did not start");
        }

        [Fact]
        public async Task Helper_NoServerIsNetworkError()
        {
            // The configured licence URL is the loopback address on StubPort, and this test starts
            // nothing there.
            Assert.Equal("http://127.0.0.1:" + StubPort + "/", ConfigurationManager.AppSettings["LicenseServerUrl"]);

            ApiResult offline = Helper.OpenFile(new CheckOpenFile { FileId = "id-1", Type = Constants.Editor_Type, OS = Constants.OS_Type });
            Assert.False(offline.result);
            // Status 99 with a "Network error" message is what Helper returns when it cannot reach
            // the server. The asynchronous licence check and SavePrivateKey give the same status.
            Assert.Equal(99, offline.status);
            Assert.Contains("Network error", offline.message);
            Assert.Equal(99, (await Helper.CheckLicense_Cover(Constants.Editor_Type)).status);
            Assert.Equal(99, Helper.SavePrivateKey(new SavePrivateKey { License = "" }).status);
        }

        #endregion
    }
}
