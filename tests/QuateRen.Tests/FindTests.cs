/*
 * Drives frmMain's search engine through a MainWindow wrapper: Open builds and binds a fixed exam
 * and loads the search list, then each test calls findDelegate, replaceDelegate or
 * findDown_ReplaceAll by member name. Afterwards it reads back searchContext, the tree selection
 * and the exam's stored RTF. Hit turns searchContext into a short label, and Highlighted picks the
 * editor that context points at and returns its selection. Together they let one assertion check
 * both where the engine stands and what it shows. Stored fields are compared as plain text through
 * frmMain.ConvertToText, while Contains checks on the raw RTF show that formatting beside a
 * replaced word is kept.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Designer;
using QuateRen_Core.Models;
using TaldenexGo_Libs.Entity;
using Xunit;

namespace QuateRen.Tests
{
    /// <summary>
    /// Find and Replace through frmMain's own engine, as the find and replace windows call it
    /// (findDelegate, replaceDelegate), on an exam whose description, case study, question, choice A
    /// and explanation each hold "cable". No path here ends in "not found" or "Replace All
    /// Success", which show a message box.
    /// </summary>
    public class FindTests
    {
        #region Fixture

        /// <summary>
        /// Non-public is included so that fields and handlers of the designer forms are found
        /// whether or not they are public.
        /// </summary>
        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>
        /// Wraps the body in a one-font RTF document ending in \par. Every fixture field goes
        /// through it, so ConvertToText gives back only the body's text, while any bold, italic or
        /// underline in the body stays in the stored RTF for the Contains checks.
        /// </summary>
        private static string Rtf(string body)
        {
            return @"{\rtf1\ansi\deff0{\fonttbl{\f0\fnil Arial;}}\f0\fs24 " + body + @"\par}";
        }

        /// <summary>
        /// Group 0 is the default standard group with its empty question; group 1 is a case study
        /// holding one multiple-choice question and the questions given.
        /// </summary>
        private static MainWindow Open(params BaseQuestion[] more)
        {
            MainWindow main = new MainWindow();
            // createExamObject supplies the default exam; the test then fills its description and
            // adds the case study group to it.
            Exam exam = (Exam)main.Call("createExamObject");
            // Bold around "network" beside the hit lets the replace tests check that formatting
            // next to a replaced word is kept.
            exam.Description = Rtf(@"This exam covers the \b network\b0  cable.");
            // Hits sit in the question, in choice 0 (inside "cables", so WholeWord skips it) and
            // in the explanation; choices 1 to 3 hold none.
            MultipleChoiceQuestion question = new MultipleChoiceQuestion
            {
                Question = Rtf(@"Which \b cable\b0  type is \ul best\ulnone ?"),
                Choices = new List<string> { Rtf(@"Twisted pair \b cables\b0"), Rtf(@"\i Fibre\i0"), Rtf("Other"), Rtf("None") },
                ExplanationReference = Rtf(@"A \ul copper\ulnone  cable is cheap."),
                CorrectAnswers = new List<int>()
            };
            List<BaseQuestion> questions = new List<BaseQuestion> { question };
            // Extra questions go after the multiple-choice one, so their hits come after its
            // explanation in search order.
            questions.AddRange(more);
            // The case study becomes group 1, after the default group. Its "Cable" is capitalised,
            // so MatchCase skips it while the case-blind default search stops on it.
            exam.ChildExams.Add(new ChildExam { Name = "Case Study B", Type = 1, Description = Rtf(@"The \i office\i0  has one Cable per desk."), Questions = questions });
            main.Set("exam", exam);
            // The exam is set and bound before LoadListSearchEntity runs. Tests that change a
            // field after Open repeat both calls so the search sees the new text.
            main.Call("bindExamToView", exam);
            main.Call("LoadListSearchEntity");
            return main;
        }

        private static Exam Exam(MainWindow main)
        {
            // Read back from the window each time, so a test sees whatever object the engine left
            // in the field.
            return main.Get<Exam>("exam");
        }

        private static string Text(string rtf)
        {
            // ConvertToText leaves trailing line breaks; trimming them lets expected strings be
            // written bare, e.g. "This exam covers the network wire.".
            return frmMain.ConvertToText(rtf).TrimEnd('\n');
        }

        /// <summary>
        /// Arguments go in the delegate's order: text, options, down. Down true is Find Next and
        /// false is Find Previous. Options default to None, which ignores case and also matches
        /// inside longer words.
        /// </summary>
        private static void Find(MainWindow main, string text, bool down = true, RichTextBoxFinds options = RichTextBoxFinds.None)
        {
            main.Call("findDelegate", text, options, down);
        }

        /// <summary>
        /// Where the search stands: "Exam", "CaseStudy", "MultipleChoice Question" and so on, a
        /// choice with its index.
        /// </summary>
        private static string Hit(MainWindow main)
        {
            SearchContext context = main.Get<SearchContext>("searchContext");
            string hit = context.Type.ToString();
            // Exam and case study hits have a single field, so only the type is shown. A question
            // hit adds its field, e.g. "MultipleChoice Question", and a choice also adds its
            // index, e.g. "MultipleChoice Choice 0".
            if (context.Type != SearchTypeEnum.Exam && context.Type != SearchTypeEnum.CaseStudy)
            {
                hit += " " + context.FindDetail + (context.FindDetail == FindDetailEnum.Choice ? " " + context.Index_Choice : "");
            }
            return hit;
        }

        private static T Field<T>(object form, string field)
        {
            // Looks the field up on the form's runtime type. An unknown name makes GetField return
            // null, and GetValue then throws.
            return (T)form.GetType().GetField(field, Members).GetValue(form);
        }

        private static void Click(Form form, string handler)
        {
            // Calls the click handler directly with a null sender and EventArgs.Empty, so the
            // window never needs to be shown.
            form.GetType().GetMethod(handler, Members).Invoke(form, new object[] { null, EventArgs.Empty });
        }

        /// <summary>
        /// The text selected, that is highlighted, in the editor that shows the hit.
        /// </summary>
        private static string Highlighted(MainWindow main)
        {
            SearchContext context = main.Get<SearchContext>("searchContext");
            // Each search type has its own editor: the case study box on the main window, or a
            // question form. On a question form, any detail other than Question, such as Explain,
            // is read from rtbDescription.
            switch (context.Type)
            {
                case SearchTypeEnum.CaseStudy:
                    return main.Get<RichTextBox>("rtbCaseStudy").SelectedText;
                case SearchTypeEnum.MultipleChoice:
                    Form form = main.Get<Form>("formSearchMultipleChoice");
                    if (context.FindDetail == FindDetailEnum.Choice)
                    {
                        Control panel = Field<Control>(form, "panelQuestionContent");
                        // Choice boxes are told apart by a TabIndex equal to the choice index.
                        // Single throws if no box, or more than one box, carries it.
                        return panel.Controls.OfType<AutoHeightRichTextBox>().Single(c => c.TabIndex == context.Index_Choice).SelectedText;
                    }
                    return Field<RichTextBox>(form, context.FindDetail == FindDetailEnum.Question ? "rtbQuestion" : "rtbDescription").SelectedText;
                case SearchTypeEnum.HotArea:
                    return Field<RichTextBox>(main.Get<Form>("formHotAreaQuestion"), context.FindDetail == FindDetailEnum.Question ? "rtbQuestion" : "rtbDescription").SelectedText;
                case SearchTypeEnum.SelectAndPlace:
                    return Field<RichTextBox>(main.Get<Form>("formSelectAndPlaceQuestion"), context.FindDetail == FindDetailEnum.Question ? "rtbQuestion" : "rtbDescription").SelectedText;
            }
            // Any other type, Exam here, falls through to the exam form's description box.
            return Field<RichTextBox>(main.Get<Form>("formExam"), "rtbExamDescription").SelectedText;
        }

        #endregion

        #region Jobs

        [Fact]
        public void FindNext_VisitsTheHitsInOrder_AndHighlightsEachInItsEditor()
        {
            using (MainWindow main = Open())
            {
                List<string> hits = new List<string>();
                // Five finds walk the five hits once each in field order. The default group's
                // empty question gives none.
                for (int i = 0; i < 5; i++)
                {
                    Find(main, "cable");
                    hits.Add(Hit(main) + ": " + Highlighted(main));
                }
                // The case study's "Cable" and the "cable" inside "cables" both count because no
                // option is set. The selection shows each hit's text as it is written in the
                // field.
                Assert.Equal(new[] { "Exam: cable", "CaseStudy: Cable", "MultipleChoice Question: cable", "MultipleChoice Choice 0: cable", "MultipleChoice Explain: cable" }, hits);
            }
        }

        [Fact]
        public void FindPrevious_WalksBack()
        {
            using (MainWindow main = Open())
            {
                // Go forward to the explanation, the last hit, before turning round.
                for (int i = 0; i < 5; i++)
                {
                    Find(main, "cable");
                }
                List<string> hits = new List<string>();
                for (int i = 0; i < 5; i++)
                {
                    Find(main, "cable", false);
                    hits.Add(Hit(main) + ": " + Highlighted(main));
                }
                // Turning round starts again at the last hit's question, from its explanation.
                Assert.Equal(new[] { "MultipleChoice Explain: cable", "MultipleChoice Choice 0: cable", "MultipleChoice Question: cable", "CaseStudy: Cable", "Exam: cable" }, hits);
            }
        }

        [Fact]
        public void Replace_ChangesTheCurrentHitOnly_AndShowsTheNext()
        {
            using (MainWindow main = Open())
            {
                Find(main, "cable");
                // The arguments are text, replacement, options and a replace-all flag. With false,
                // only the hit the context stands on, the exam description, is replaced, and the
                // search then moves to the next hit.
                main.Call("replaceDelegate", "cable", "wire", RichTextBoxFinds.None, false);

                Exam exam = Exam(main);
                Assert.Equal("This exam covers the network wire.", Text(exam.Description));
                Assert.Contains(@"\b network\b0", exam.Description);
                // The case study's text is still unchanged after the first call, and the context
                // has moved on to it.
                Assert.Equal("The office has one Cable per desk.", Text(exam.ChildExams[1].Description));
                Assert.Equal("CaseStudy: Cable", Hit(main) + ": " + Highlighted(main));

                // Case-blind matching lets "cable" replace "Cable". The question keeps its "cable"
                // for now, and the context stands on it.
                main.Call("replaceDelegate", "cable", "wire", RichTextBoxFinds.None, false);
                exam = Exam(main);
                MultipleChoiceQuestion question = (MultipleChoiceQuestion)exam.ChildExams[1].Questions[0];
                Assert.Equal("The office has one wire per desk.", Text(exam.ChildExams[1].Description));
                Assert.Contains(@"\i office\i0", exam.ChildExams[1].Description);
                Assert.Equal("Which cable type is best?", Text(question.Question));
                Assert.Equal("MultipleChoice Question: cable", Hit(main) + ": " + Highlighted(main));
            }
        }

        [Fact]
        public void FindNext_And_ReplaceWithAShorterText_MeetEachHitOfAField()
        {
            using (MainWindow main = Open())
            {
                // Three hits in one field, the last inside "patch leads"; the field changes after
                // Open, so binding and loading run again.
                Exam(main).Description = Rtf("This exam covers the network patch lead. Every patch lead is tested; patch leads come later.");
                main.Call("bindExamToView", Exam(main));
                main.Call("LoadListSearchEntity");
                List<string> hits = new List<string>();
                // Each Find must move past the previous hit in the same field rather than stop on
                // it again; three finds give three selections.
                for (int i = 0; i < 3; i++)
                {
                    Find(main, "patch lead");
                    hits.Add(Highlighted(main));
                }
                Assert.Equal(new[] { "patch lead", "patch lead", "patch lead" }, hits);
            }
            using (MainWindow main = Open())
            {
                Exam(main).Description = Rtf("This exam covers the network patch lead. Every patch lead is tested; patch leads come later.");
                // A further hit in the case study keeps the run of replaces from running out of
                // hits.
                Exam(main).ChildExams[1].Description = Rtf("The office has one patch lead per desk.");
                main.Call("bindExamToView", Exam(main));
                main.Call("LoadListSearchEntity");
                for (int i = 0; i < 4; i++)
                {
                    // "patch lead" has ten characters and "cord" four, so each replacement moves
                    // the later hits six characters nearer the start. The expected text shows all
                    // three were still met, including the one inside "patch leads".
                    main.Call("replaceDelegate", "patch lead", "cord", RichTextBoxFinds.None, false);
                }
                Assert.Equal("This exam covers the network cord. Every cord is tested; cords come later.", Text(Exam(main).Description));
            }
        }

        [Fact]
        public void ReplaceAll_ChangesEveryHit_KeepingTheFormattingOfTheRest()
        {
            using (MainWindow main = Open())
            {
                // The arguments are text, replacement and options; every field is changed in one
                // call. Choice 1 has no hit and is listed to show it stays as it was.
                main.Call("findDown_ReplaceAll", "cable", "wire", RichTextBoxFinds.None);

                Exam exam = Exam(main);
                MultipleChoiceQuestion question = (MultipleChoiceQuestion)exam.ChildExams[1].Questions[0];
                Assert.Equal(new[] { "This exam covers the network wire.", "The office has one wire per desk.", "Which wire type is best?", "Twisted pair wires", "Fibre", "A copper wire is cheap." },
                    new[] { exam.Description, exam.ChildExams[1].Description, question.Question, question.Choices[0], question.Choices[1], question.ExplanationReference }.Select(Text));
                // Bold, italic and underline next to each replaced word stay in the stored RTF.
                Assert.Contains(@"\b network\b0", exam.Description);
                Assert.Contains(@"\i office\i0", exam.ChildExams[1].Description);
                Assert.Contains(@"\ul copper", question.ExplanationReference);
                // The last entry replaced, the question, is shown.
                TreeNode selected = main.Get<TreeView>("treeView1").SelectedNode;
                // Level 0 is the exam, 1 a group and 2 a question, so a level-2 node under group 1
                // is the case study's multiple-choice question.
                Assert.Equal(new[] { 2, 1 }, new[] { selected.Level, selected.Parent.Index });
            }
        }

        #endregion

        #region Options

        [Fact]
        public void MatchCase_SkipsTheCaseStudysCable_WholeWord_SkipsCables()
        {
            using (MainWindow main = Open())
            {
                List<string> hits = new List<string>();
                for (int i = 0; i < 4; i++)
                {
                    // MatchCase drops the case study's "Cable", leaving four hits; choice 0's
                    // "cables" still matches.
                    Find(main, "cable", true, RichTextBoxFinds.MatchCase);
                    hits.Add(Hit(main));
                }
                Assert.Equal(new[] { "Exam", "MultipleChoice Question", "MultipleChoice Choice 0", "MultipleChoice Explain" }, hits);
            }
            using (MainWindow main = Open())
            {
                List<string> hits = new List<string>();
                for (int i = 0; i < 4; i++)
                {
                    // WholeWord drops choice 0, where "cable" is only part of "cables". It keeps
                    // the case study's "Cable" because case is not matched.
                    Find(main, "cable", true, RichTextBoxFinds.WholeWord);
                    hits.Add(Hit(main));
                }
                Assert.Equal(new[] { "Exam", "CaseStudy", "MultipleChoice Question", "MultipleChoice Explain" }, hits);
            }
        }

        [Fact]
        public void FindWindow_And_ReplaceWindow_HandTheirOptionsToTheEngine()
        {
            List<string> calls = new List<string>();
            // The delegates record each call as text, so the assertion shows exactly what each
            // window passed, including the down or replace-all flag.
            frmMain.FindDelegate find = (text, options, down) => calls.Add("find " + text + " " + options + " " + down);
            frmMain.ReplaceDelegate replace = (text, by, options, all) => calls.Add("replace " + text + " " + by + " " + options + " " + all);
            using (frmFind findWindow = new frmFind(find))
            using (frmReplace replaceWindow = new frmReplace(find, replace))
            {
                // The windows are never shown; their fields are set and their handlers invoked
                // directly.
                Field<TextBox>(findWindow, "tbFind").Text = "Cable";
                Field<CheckBox>(findWindow, "cbMatchCase").Checked = true;
                // Up reaches the engine as down = false.
                Field<RadioButton>(findWindow, "rbUp").Checked = true;
                Click(findWindow, "btnFindNext_Click");

                Field<TextBox>(replaceWindow, "tbFind").Text = "cable";
                Field<TextBox>(replaceWindow, "tbReplace").Text = "wire";
                Field<CheckBox>(replaceWindow, "cbWholeWord").Checked = true;
                // rbUp is left alone in this window, so Find Next goes down; only WholeWord is
                // checked, so only it is passed.
                Click(replaceWindow, "btnFindNext_Click");
                Click(replaceWindow, "btnReplace_Click");
                // Replace passes false and Replace All passes true as the last argument, both with
                // the same options.
                Click(replaceWindow, "btnReplaceAll_Click");
            }
            Assert.Equal(new[] { "find Cable MatchCase False", "find cable WholeWord True", "replace cable wire WholeWord False", "replace cable wire WholeWord True" }, calls);
        }

        #endregion

        #region Editors

        [Fact]
        public void HotAreaAndDragAndDropEditors_HighlightAndReplaceTheirHits()
        {
            HotAreaQuestion hotArea = new HotAreaQuestion { Question = Rtf(@"Click the \b socket\b0 ."), ExplanationReference = Rtf(@"The \i left\i0  socket.") };
            SelectAndPlaceQuestion dragAndDrop = new SelectAndPlaceQuestion { Question = Rtf(@"Drag each plug to its \b socket\b0 ."), ExplanationReference = Rtf("One plug a socket.") };
            // Both questions follow the multiple-choice question in the case study, and "socket"
            // appears nowhere else, so the first find lands on the hot area question.
            using (MainWindow main = Open(hotArea, dragAndDrop))
            {
                List<string> hits = new List<string>();
                Find(main, "socket");
                hits.Add(Hit(main) + ": " + Highlighted(main));
                // Replacing the hot area question moves the search to its explanation without
                // changing it; the next Find moves on from there to the drag-and-drop question.
                main.Call("replaceDelegate", "socket", "port", RichTextBoxFinds.None, false);
                hits.Add(Hit(main) + ": " + Highlighted(main));
                Find(main, "socket");
                hits.Add(Hit(main) + ": " + Highlighted(main));
                main.Call("replaceDelegate", "socket", "port", RichTextBoxFinds.None, false);
                hits.Add(Hit(main) + ": " + Highlighted(main));
                Assert.Equal(new[] { "HotArea Question: socket", "HotArea Explain: socket", "SelectAndPlace Question: socket", "SelectAndPlace Explain: socket" }, hits);

                List<BaseQuestion> questions = Exam(main).ChildExams[1].Questions;
                // Only the two questions were replaced; both explanations, where the search only
                // stopped, still read "socket".
                Assert.Equal(new[] { "Click the port.", "The left socket.", "Drag each plug to its port.", "One plug a socket." },
                    new[] { questions[1].Question, questions[1].ExplanationReference, questions[2].Question, questions[2].ExplanationReference }.Select(Text));
                Assert.Contains(@"\i left\i0", questions[1].ExplanationReference);
            }
        }

        #endregion

        #region Slips

        [Fact]
        public void ReplaceAll_WithTheLastHitInTheExamsDescription_SelectsTheRoot()
        {
            using (MainWindow main = Open())
            {
                // Only the exam description holds "covers", so the last entry replaced is the
                // root.
                main.Call("findDown_ReplaceAll", "covers", "spans", RichTextBoxFinds.None);

                Assert.Equal("This exam spans the network cable.", Text(Exam(main).Description));
                Assert.Equal(0, main.Get<TreeView>("treeView1").SelectedNode.Level);
                // The root was selected already; its editor is loaded again with the new text.
                Assert.StartsWith("This exam spans", Field<RichTextBox>(main.Get<Form>("formExam"), "rtbExamDescription").Text);
            }
        }

        [Fact]
        public void FindNext_InTheReplaceWindow_StartsAgainAtTheEntryFindStoppedOn()
        {
            // It gives Find a later entry to jump to, so the asserts can tell starting again at
            // the first question from moving on.
            MultipleChoiceQuestion next = new MultipleChoiceQuestion { Question = Rtf("Another Cable"), Choices = new List<string> { Rtf("a"), Rtf("b"), Rtf("c"), Rtf("d") }, ExplanationReference = Rtf(""), CorrectAnswers = new List<int>() };
            using (MainWindow main = Open(next))
            {
                for (int i = 0; i < 3; i++)
                {
                    Find(main, "cable");
                }
                main.Call("replace");
                // Any replace window left open is disposed so the test leaves none behind.
                foreach (Form window in Application.OpenForms.Cast<Form>().Where(w => w.Name == "frmReplace").ToList())
                {
                    window.Dispose();
                }
                // The search starts over on the first question instead of carrying on past it, so
                // its question text is found again, then choice 0.
                Find(main, "cable");
                Assert.Equal("MultipleChoice Question: cable", Hit(main) + ": " + Highlighted(main));
                Find(main, "cable");
                Assert.Equal("MultipleChoice Choice 0", Hit(main));
            }
        }

        [Fact]
        public void Replace_WithNoHitShown_KeepsTheCaseStudysText()
        {
            using (MainWindow main = Open())
            {
                TreeView tree = main.Get<TreeView>("treeView1");
                // Nodes[0] is the exam, and its child at index 1 is the case study group.
                tree.SelectedNode = tree.Nodes[0].Nodes[1];
                // As "not found" leaves it: the search anchored on the selected case study.
                main.Set("searchContext", new SearchContext { Type = SearchTypeEnum.CaseStudy, FindDetail = FindDetailEnum.None, GroupExamIndex = 1 });
                // No hit is shown, so replace must not write into the case study even though its
                // text holds "Cable".
                main.Call("replaceDelegate", "cable", "wire", RichTextBoxFinds.None, false);

                Assert.Equal("The office has one Cable per desk.", Text(Exam(main).ChildExams[1].Description));
            }
        }

        #endregion
    }
}
