/*
 * Tests the picture-based question editors that MainWindow hosts. Each of these tests builds an
 * exam around a generated picture, selects the question's node, drives the editor's pictureBox1
 * mouse handlers through reflection, then checks both the question model and the editor's private
 * lists. Picture draws two coloured squares on white, so pixel reads of the stored base64 answer
 * images can tell shaded, moved or copied areas from background. The editor is read from the
 * window's f field only after Select has chosen question 1. The last test drives frmLoadImage
 * directly with two temporary files.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Designer;
using QuateRen_Core.Models;
using QuateRen_Core.Utils;
using Xunit;

namespace QuateRen.Tests
{
    /// <summary>
    /// The hot-area and drag-and-drop editors as frmMain hosts them, driven through their mouse
    /// handlers, and the two dialogs they rest on.
    /// </summary>
    public class DrawingTests
    {
        #region Helpers

        /// <summary>
        /// Lets Invoke and Field reach private handlers and fields as well as public members.
        /// </summary>
        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>
        /// A 200 x 100 picture: white, with a red square at 10,10 and a blue one at 60,10.
        /// </summary>
        private static Bitmap Picture()
        {
            Bitmap picture = new Bitmap(200, 100);
            using (Graphics g = Graphics.FromImage(picture))
            {
                g.Clear(Color.White);
                // Red covers x 10 to 49 and y 10 to 39, and blue covers x 60 to 99. Drags from
                // 10,10 to 50,40 and from 60,10 to 100,40 therefore frame the squares exactly, and
                // a point like 20,20 lies inside the red one.
                g.FillRectangle(Brushes.Red, 10, 10, 40, 30);
                g.FillRectangle(Brushes.Blue, 60, 10, 40, 30);
            }
            return picture;
        }

        /// <summary>
        /// The default new exam with the question added after its multiple-choice question 1.
        /// </summary>
        private static MainWindow OpenExamWith(BaseQuestion question)
        {
            MainWindow main = new MainWindow();
            // The default exam's first child exam already holds multiple-choice question 1, so the
            // added question sits at index 1. That is where Select(main, 1) and Question<T> look.
            Exam exam = (Exam)main.Call("createExamObject");
            exam.ChildExams[0].Questions.Add(question);
            // The exam is stored before binding, so the view and the tests read the same object.
            main.Set("exam", exam);
            main.Call("bindExamToView", exam);
            return main;
        }

        private static void Select(MainWindow main, int question)
        {
            TreeView tree = main.Get<TreeView>("treeView1");
            // The path runs from the root to the first child exam, then to the question index.
            tree.SelectedNode = tree.Nodes[0].Nodes[0].Nodes[question];
        }

        private static T Question<T>(MainWindow main) where T : BaseQuestion
        {
            // Always reads index 1, the question OpenExamWith added.
            return (T)main.Get<Exam>("exam").ChildExams[0].Questions[1];
        }

        private static object Invoke(object form, string method, params object[] args)
        {
            try
            {
                // An exception thrown inside the handler is unwrapped below, so it surfaces as its
                // own type. A name that is not found gives a null MethodInfo and a
                // NullReferenceException.
                return form.GetType().GetMethod(method, Members).Invoke(form, args);
            }
            catch (TargetInvocationException ex)
            {
                throw ex.InnerException;
            }
        }

        private static T Field<T>(object form, string field)
        {
            return (T)form.GetType().GetField(field, Members).GetValue(form);
        }

        private static void Drag(object form, int x1, int y1, int x2, int y2, MouseButtons button = MouseButtons.Left)
        {
            // A press, a single move to the end point and a release, all with the same button. A
            // Click is this with the start equal to the end, a drag of zero length.
            Invoke(form, "pictureBox1_MouseDown", null, new MouseEventArgs(button, 1, x1, y1, 0));
            Invoke(form, "pictureBox1_MouseMove", null, new MouseEventArgs(button, 0, x2, y2, 0));
            Invoke(form, "pictureBox1_MouseUp", null, new MouseEventArgs(button, 1, x2, y2, 0));
        }

        private static void Click(object form, int x, int y, MouseButtons button = MouseButtons.Left)
        {
            Drag(form, x, y, x, y, button);
        }

        private static Color Pixel(string base64, int x, int y)
        {
            // Decodes a stored base64 image so a single pixel of it can be compared.
            return ((Bitmap)ImageUtils.Base64ToImage(base64)).GetPixel(x, y);
        }

        /// <summary>
        /// The property grid reports a changed row as this item.
        /// </summary>
        private class ChangedRow : GridItem
        {
            /// <summary>
            /// Only the descriptor and the new value carry information. The other members return
            /// fixed values, which is enough for PropertyValueChangedEventArgs.
            /// </summary>
            private readonly PropertyDescriptor descriptor;
            private readonly object value;

            public ChangedRow(Type type, string name, object value)
            {
                // The property is looked up by name on the type. A misspelled name gives null, and
                // Label would then throw.
                descriptor = TypeDescriptor.GetProperties(type)[name];
                this.value = value;
            }

            public override PropertyDescriptor PropertyDescriptor { get { return descriptor; } }
            public override object Value { get { return value; } }
            public override string Label { get { return descriptor.Name; } }
            public override GridItem Parent { get { return null; } }
            public override GridItemType GridItemType { get { return GridItemType.Property; } }
            public override GridItemCollection GridItems { get { return null; } }
            public override bool Select() { return false; }
        }

        #endregion

        #region Hot area

        [Fact]
        public void HotArea_ThreeAreasTwoCorrect_StayAfterAnotherNodeIsSelected()
        {
            using (MainWindow main = OpenExamWith(new HotAreaQuestion { BackgroundImage = ImageUtils.ConvertImageToBase64(Picture()) }))
            {
                Select(main, 1);
                Form editor = main.Get<Form>("f");
                Assert.Equal("frmHotAreaQuestion", editor.Name);
                // Three areas of 40 x 30 at x 10, 60 and 110. The third lies on white, not on a
                // square.
                Drag(editor, 10, 10, 50, 40);
                Drag(editor, 60, 10, 100, 40);
                Drag(editor, 110, 10, 150, 40);
                // A click inside an area marks it correct, here the first and the third.
                Click(editor, 20, 20);
                Click(editor, 120, 20);

                // These selections reload the question several times: other question, this one,
                // the group node, this one. The checks below show the areas and marks survive each
                // reload.
                Select(main, 0);
                Select(main, 1);
                TreeView tree = main.Get<TreeView>("treeView1");
                tree.SelectedNode = tree.Nodes[0].Nodes[0];
                Select(main, 1);

                HotAreaQuestion question = Question<HotAreaQuestion>(main);
                Assert.Equal(new[] { 10, 60, 110 }, question.Choices.ConvertAll(area => area.X));
                Assert.Equal(new[] { 10, 110 }, question.CorrectAnswers.ConvertAll(area => area.X));
                // Width 40 is 50 minus 10, from the first drag.
                Assert.Equal(40, question.CorrectAnswers[0].Width);
                editor = main.Get<Form>("f");
                Assert.IsType<frmHotAreaQuestion>(editor);
                Assert.Contains(editor, main.Get<SplitContainer>("splitContainer1").Panel2.Controls.Cast<Control>());
                // The reloaded editor's private lists match the model: three areas and two marks.
                Assert.Equal(3, Field<List<Rectangle>>(editor, "choices").Count);
                Assert.Equal(2, Field<List<Rectangle>>(editor, "correctAnswers").Count);
                Assert.Equal(new Size(200, 100), Field<PictureBox>(editor, "pictureBox1").Image.Size);
                // The answer picture shades the correct areas only; the latest one outlines all.
                Assert.NotEqual(Color.White.ToArgb(), Pixel(question.CorrectImageAnswer, 130, 30).ToArgb());
                // 55,45 lies outside every area, and 130,30 lies inside the third area, 110 to 150
                // by 10 to 40. The third area is correct, so it is shaded in the answer picture.
                // In the latest picture its inside stays white and its left edge at x 110 is
                // drawn.
                Assert.Equal(Color.White.ToArgb(), Pixel(question.CorrectImageAnswer, 55, 45).ToArgb());
                Assert.Equal(Color.White.ToArgb(), Pixel(question.LastestImage, 130, 30).ToArgb());
                Assert.NotEqual(Color.White.ToArgb(), Pixel(question.LastestImage, 110, 30).ToArgb());
            }
        }

        [Fact]
        public void HotArea_ClickUnmarks_RightClickDeletes_NewPictureClears_SmallDragDrawsNothing()
        {
            using (MainWindow main = OpenExamWith(new HotAreaQuestion { BackgroundImage = ImageUtils.ConvertImageToBase64(Picture()) }))
            {
                Select(main, 1);
                Form editor = main.Get<Form>("f");
                Drag(editor, 10, 10, 50, 40);
                // This drag ends past the 200 x 100 picture. The area is cut to 200 minus 60 = 140
                // wide and 100 minus 10 = 90 high.
                Drag(editor, 60, 10, 300, 300);
                // A 2 x 2 drag adds no area, so the count stays at two.
                Drag(editor, 5, 90, 7, 92);
                HotAreaQuestion question = Question<HotAreaQuestion>(main);
                Assert.Equal(2, question.Choices.Count);
                // A drag past the picture ends at its edge.
                Assert.Equal(new[] { 140, 90 }, new[] { question.Choices[1].Width, question.Choices[1].Height });

                // Clicks mark the first area, mark the second, then unmark the first, so only the
                // area at x 60 remains correct.
                Click(editor, 20, 20);
                Click(editor, 70, 20);
                Click(editor, 20, 20);
                Assert.Equal(new[] { 60 }, question.CorrectAnswers.ConvertAll(area => area.X));
                // A right-click inside the second area deletes it, and its mark goes with it.
                Click(editor, 70, 20, MouseButtons.Right);
                Assert.Equal(new[] { 10 }, question.Choices.ConvertAll(area => area.X));
                Assert.Empty(question.CorrectAnswers);

                ((frmHotAreaQuestion)editor).setImage(new Bitmap(50, 50), true);
                // After setImage with a new 50 x 50 bitmap and true, every area is gone and the
                // answer picture is rebuilt at the new size.
                Assert.Empty(question.Choices);
                Assert.Equal(new Size(50, 50), ImageUtils.Base64ToImage(question.CorrectImageAnswer).Size);
            }
        }

        #endregion

        #region Drag and drop

        /// <summary>
        /// Resources at the two squares, targets below them, and, unless answer is false, the red
        /// square placed on the second target.
        /// </summary>
        private static Form DrawDragAndDrop(MainWindow main, bool answer = true)
        {
            Select(main, 1);
            Form editor = main.Get<Form>("f");
            Assert.Equal("frmSelectAndPlaceQuestion", editor.Name);
            // With the starting group, the two drags frame the squares as resources.
            Drag(editor, 10, 10, 50, 40);
            Drag(editor, 60, 10, 100, 40);
            ((frmSelectAndPlaceQuestion)editor).setGroup(1);
            // After setGroup(1) the drags make two 40 x 30 targets, at 10,60 and 110,60, below the
            // squares.
            Drag(editor, 10, 60, 50, 90);
            Drag(editor, 110, 60, 150, 90);
            if (answer)
            {
                ((frmSelectAndPlaceQuestion)editor).setGroup(2);
                // With group 2, a drag from inside the red resource to inside the second target
                // places it there.
                Drag(editor, 20, 20, 120, 70);
            }
            return editor;
        }

        [Fact]
        public void DragAndDrop_TwoResourcesTwoTargets_OpenInTheDragWindow_WhereAResourceGoesOntoATarget()
        {
            using (MainWindow main = OpenExamWith(new SelectAndPlaceQuestion { BackgroundImage = ImageUtils.ConvertImageToBase64(Picture()) }))
            {
                Form editor = DrawDragAndDrop(main);
                SelectAndPlaceQuestion question = Question<SelectAndPlaceQuestion>(main);
                Assert.Equal(new[] { 10, 60 }, question.Resouces.ConvertAll(area => area.X));
                Assert.Equal(new[] { 10, 110 }, question.Targets.ConvertAll(area => area.X));
                // There is one answer entry per target, in target order. The first target is empty
                // (X 0). The second holds the red resource, whose bounds start at x 10.
                Assert.Equal(new[] { 0, 10 }, question.CorrectAnswers.ConvertAll(area => area.X));
                // MoveOriginal: the red square has left its place for the second target.
                Assert.Equal(Color.White.ToArgb(), Pixel(question.CorrectImageAnswer, 20, 20).ToArgb());
                // 120,70 lies inside the second target and 20,20 inside the red resource's old
                // place.
                Assert.Equal(Color.Red.ToArgb(), Pixel(question.CorrectImageAnswer, 120, 70).ToArgb());

                // The handler returns while the window stays open, so the test finds it by name
                // among Application.OpenForms. The finally block disposes it so it does not
                // outlive the test.
                Invoke(editor, "btnDragAndDrop_Click", null, EventArgs.Empty);
                frmDragAndDrop window = (frmDragAndDrop)Application.OpenForms["frmDragAndDrop"];
                try
                {
                    Assert.Equal(new Size(200, 100), Field<PictureBox>(window, "pictureBox1").Image.Size);
                    Assert.Equal(2, Field<List<Rectangle>>(window, "resources").Count);
                    Assert.Equal(2, Field<List<Rectangle>>(window, "targets").Count);
                    // 70,20 lies in the blue resource, index 1, and 130,70 in the second target.
                    // The piece snaps to that target's rectangle 110,60,40,30.
                    Drag(window, 70, 20, 130, 70);
                    Assert.Equal(new[] { 1 }, Field<List<int>>(window, "pieceResources"));
                    Assert.Equal(new Rectangle(110, 60, 40, 30), Field<List<Rectangle>>(window, "pieceBounds")[0]);
                }
                finally
                {
                    window.Dispose();
                }
            }
        }

        [Fact]
        public void DragAndDrop_DragTypeChangedInTheGrid_ResetsTheAnswer()
        {
            using (MainWindow main = OpenExamWith(new SelectAndPlaceQuestion { BackgroundImage = ImageUtils.ConvertImageToBase64(Picture()) }))
            {
                Form editor = DrawDragAndDrop(main);
                SelectAndPlaceQuestion question = Question<SelectAndPlaceQuestion>(main);

                // The row reports DragType's new value CopyOriginal, while the event carries
                // MoveOriginal as the old value.
                ChangedRow row = new ChangedRow(typeof(SelectAndPlaceQuestion), "DragType", "CopyOriginal");
                main.Call("propertyGrid1_PropertyValueChanged", null, new PropertyValueChangedEventArgs(row, "MoveOriginal"));

                Assert.Equal(SelectAndPlaceQuestion.DragTypeEnum.CopyOriginal, question.DragType);
                // Every answer entry is empty after the change, and the red square no longer shows
                // on the second target.
                Assert.True(question.CorrectAnswers.TrueForAll(area => area.Width == 0));
                Assert.Equal(Color.White.ToArgb(), Pixel(question.CorrectImageAnswer, 120, 70).ToArgb());
                // CopyOriginal: a placed resource also stays in its place.
                Drag(editor, 20, 20, 120, 70);
                Assert.Equal(Color.Red.ToArgb(), Pixel(question.CorrectImageAnswer, 20, 20).ToArgb());
                Assert.Equal(Color.Red.ToArgb(), Pixel(question.CorrectImageAnswer, 120, 70).ToArgb());
            }
        }

        [Fact]
        public void DragAndDrop_DropsAndRightClicksSetTheAnswer_TargetsChangedResetIt_GroupReachesTheGrid()
        {
            using (MainWindow main = OpenExamWith(new SelectAndPlaceQuestion { BackgroundImage = ImageUtils.ConvertImageToBase64(Picture()) }))
            {
                Form editor = DrawDragAndDrop(main);
                SelectAndPlaceQuestion question = Question<SelectAndPlaceQuestion>(main);
                // Dropped where there is no target: nothing changes.
                Drag(editor, 70, 20, 180, 20);
                // X 0 and 10 are the empty first target and the red resource on the second, as
                // DrawDragAndDrop left them.
                Assert.Equal(new[] { 0, 10 }, question.CorrectAnswers.ConvertAll(area => area.X));
                // A right-click on the second target at 120,70 removes its piece, leaving both
                // entries empty.
                Click(editor, 120, 70, MouseButtons.Right);
                Assert.Equal(new[] { 0, 0 }, question.CorrectAnswers.ConvertAll(area => area.X));

                // The red resource goes onto the first target at 20,70.
                Drag(editor, 20, 20, 20, 70);
                ((frmSelectAndPlaceQuestion)editor).setGroup(1);
                // In the target group, a right-click at 20,70 deletes the first target. The answer
                // is then reset to a single empty entry.
                Click(editor, 20, 70, MouseButtons.Right);
                Assert.Single(question.Targets);
                Assert.Equal(new[] { 0 }, question.CorrectAnswers.ConvertAll(area => area.Width));

                RadioButton answer = Field<RadioButton>(editor, "rbAnswer");
                answer.Checked = true;
                // Checking rbAnswer and raising its click sets the group, which reaches the grid's
                // object as GroupIndex 2.
                Invoke(editor, "rbGroup_Click", answer, EventArgs.Empty);
                Assert.Equal(2, ((SelectAndPlaceQuestion)main.Get<PropertyGrid>("propertyGrid1").SelectedObject).GroupIndex);
            }
        }

        #endregion

        #region Load image

        [Fact]
        public void LoadImage_RefusesAFileThatIsNoImage_AndTakesAPicture()
        {
            // The current picture is 30 x 20. One temporary file holds text and the other a PNG of
            // Picture.
            string current = ImageUtils.ConvertImageToBase64(new Bitmap(30, 20));
            string text = Path.GetTempFileName();
            string png = Path.GetTempFileName();
            File.WriteAllText(text, "not a picture");
            Picture().Save(png, System.Drawing.Imaging.ImageFormat.Png);
            try
            {
                using (frmLoadImage dialog = new frmLoadImage(current))
                {
                    Invoke(dialog, "loadFile", text);
                    // A refused file leaves file as the same string instance and keeps the current
                    // picture on show.
                    Assert.Same(current, dialog.file);
                    Assert.Contains("is not an image", Field<Label>(dialog, "lbMessage").Text);
                    Assert.Equal(new Size(30, 20), Field<PictureBox>(dialog, "pictureBox1").Image.Size);

                    Invoke(dialog, "loadFile", png);
                    // A real image replaces file with its own base64 data, at the PNG's 200 x 100
                    // size.
                    Assert.Equal(new Size(200, 100), ImageUtils.Base64ToImage(dialog.file).Size);
                }
                using (frmLoadImage dialog = new frmLoadImage(null))
                {
                    Invoke(dialog, "loadFile", text);
                    // With no current picture, a refused file leaves file null and the OK button
                    // disabled.
                    Assert.Null(dialog.file);
                    Assert.False(Field<Button>(dialog, "btnOK").Enabled);
                }
            }
            finally
            {
                // The temporary files are deleted even when an assertion fails.
                File.Delete(text);
                File.Delete(png);
            }
        }

        #endregion
    }
}
