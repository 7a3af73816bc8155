using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using QuateRen;
using QuateRen_Core.Models;
using QuateRen_Core.Utils;
using TaldenexGo_Libs.Entity;

namespace Designer
{
    public partial class frmSelectAndPlaceQuestion : Form
    {
        public frmMain.FocusOnControlDelegate FocusOnControlCallback;
        public frmMain.DrawChangeDelegate DrawChangeCallback;
        public frmMain.DrawChangeDragAndDropDelegate DrawChangeDragAndDropCallback;
        public frmMain.CallDragAndDropDelegate CallDragAndDropCallback;
        public frmMain.UpdateGroupIndexInPropertyDelegate UpdateGroupIndexInPropertyCallback;
        public frmMain.TextChangeDelegate TextChangeDelegateCallback;
        public frmMain.SelectionChangedDelegate SelectionChangedDelegateCallBack;
        public frmMain.SaveImageAfterDrawDelegate SaveImageAfterDrawCallback;

        public Exam databaseSample;
        public int objectParentIndex;
        public int objectIndex;
        public SearchContext searchContext;

        private Image backgroundImage;
        private string dragType;
        // Areas in image pixels. answers has one entry per target: the resource placed on it, or
        // an empty rectangle.
        private List<Rectangle> resources = new List<Rectangle>();
        private List<Rectangle> targets = new List<Rectangle>();
        private List<Rectangle> answers = new List<Rectangle>();
        private bool isDrawing;
        private Point startPoint;
        private Rectangle drawingRect;
        private int dragResource;

        /// <summary>
        /// The callbacks let the main form track focus, selection and text, take back the
        /// resources, targets, answer and its picture, show the group index and open the drag and
        /// drop window. The exam and the two indexes identify the question.
        /// </summary>
        public frmSelectAndPlaceQuestion(frmMain.FocusOnControlDelegate FocusOnControlCallbackFn,
            frmMain.DrawChangeDelegate DrawChangeCallbackFn,
            frmMain.DrawChangeDragAndDropDelegate DrawChangeDragAndDropCallbackFn,
            frmMain.CallDragAndDropDelegate CallDragAndDropCallbackFn,
            frmMain.UpdateGroupIndexInPropertyDelegate UpdateGroupIndexInPropertyCallbackFn,
            frmMain.TextChangeDelegate TextChangeDelegateCallbackfn,
            frmMain.SelectionChangedDelegate SelectionChangedDelegateCallbackfn,
            frmMain.SaveImageAfterDrawDelegate SaveImageAfterDrawCallbackFn,
            Exam sampleDBFromMain, int parentIndex, int nodeIndex, SearchContext _searchContext)
        {
            InitializeComponent();
            FocusOnControlCallback = FocusOnControlCallbackFn;
            DrawChangeCallback = DrawChangeCallbackFn;
            DrawChangeDragAndDropCallback = DrawChangeDragAndDropCallbackFn;
            CallDragAndDropCallback = CallDragAndDropCallbackFn;
            UpdateGroupIndexInPropertyCallback = UpdateGroupIndexInPropertyCallbackFn;
            TextChangeDelegateCallback = TextChangeDelegateCallbackfn;
            SelectionChangedDelegateCallBack = SelectionChangedDelegateCallbackfn;
            SaveImageAfterDrawCallback = SaveImageAfterDrawCallbackFn;
            AutoLoadQuestionSame(sampleDBFromMain, parentIndex, nodeIndex, _searchContext);
        }

        /// <summary>
        /// Reuses this form for another drag-and-drop question: texts, picture, resources,
        /// targets, answer, drag type and group index are loaded from the model.
        /// </summary>
        public void AutoLoadQuestionSame(Exam sampleDBFromMain, int parentIndex, int nodeIndex, SearchContext _searchContext)
        {
            databaseSample = sampleDBFromMain;
            this.objectParentIndex = parentIndex;
            this.objectIndex = nodeIndex;
            this.searchContext = _searchContext;
            SelectAndPlaceQuestion question = (SelectAndPlaceQuestion)databaseSample.ChildExams[objectParentIndex].Questions[objectIndex];
            rtbQuestion.Rtf = question.Question;
            rtbQuestion.DeselectAll();
            rtbDescription.Rtf = question.ExplanationReference;
            rtbDescription.DeselectAll();
            resources = toRectangles(question.Resouces);
            targets = toRectangles(question.Targets);
            answers = new List<Rectangle>();
            foreach (RectangleInfo info in question.CorrectAnswers)
            {
                answers.Add(new Rectangle(info.X, info.Y, info.Width, info.Height));
            }
            dragType = question.DragType.ToString();
            isDrawing = false;
            setGroup(question.GroupIndex);
            setImage(string.IsNullOrEmpty(question.BackgroundImage) ? null : ImageUtils.Base64ToImage(question.BackgroundImage), false);
            GenSearchContext();
        }

        /// <summary>
        /// Shows the picture the resources and targets are drawn on. A new picture (isNew) starts
        /// with none, and the emptied lists are handed back.
        /// </summary>
        public void setImage(Image image, bool isNew)
        {
            backgroundImage = image;
            pictureBox1.Image = image;
            if (isNew)
            {
                resources.Clear();
                targets.Clear();
                saveDraw();
            }
        }

        /// <summary>
        /// A new drag type changes how the answer looks, so the answer starts over.
        /// </summary>
        public void resetAnswer(string dragTypeName)
        {
            dragType = dragTypeName;
            answers = new List<Rectangle>();
            foreach (Rectangle target in targets)
            {
                answers.Add(Rectangle.Empty);
            }
            saveAnswer();
        }

        /// <summary>
        /// The group index is what the mouse draws: 0 resources, 1 targets, 2 the answer.
        /// </summary>
        public void setGroup(int groupIndex)
        {
            rbResource.Checked = groupIndex == 0;
            rbTarget.Checked = groupIndex == 1;
            rbAnswer.Checked = groupIndex == 2;
            pictureBox1.Invalidate();
        }

        /// <summary>
        /// Called before the tree loads another node: an area still being drawn is dropped.
        /// </summary>
        public void ClickOutSideBeforeLoad()
        {
            isDrawing = false;
            pictureBox1.Invalidate();
        }

        #region draw

        /// <summary>
        /// Resources or targets changed: they are handed back, and the answer, which points at
        /// them, starts over.
        /// </summary>
        private void saveDraw()
        {
            DrawChangeDragAndDropCallback(toRecInfos(resources), 0);
            DrawChangeDragAndDropCallback(toRecInfos(targets), 1);
            resetAnswer(dragType);
        }

        /// <summary>
        /// Hands back the answer and, when there is a picture, the picture of the answer.
        /// </summary>
        private void saveAnswer()
        {
            pictureBox1.Invalidate();
            List<RectangleInfo> infos = new List<RectangleInfo>();
            foreach (Rectangle answer in answers)
            {
                infos.Add(new RectangleInfo { X = answer.X, Y = answer.Y, Width = answer.Width, Height = answer.Height });
            }
            DrawChangeCallback(infos, 0, "SelectAndPlace");
            if (backgroundImage != null)
            {
                Bitmap picture = new Bitmap(backgroundImage);
                using (Graphics g = Graphics.FromImage(picture))
                {
                    drawAnswer(g);
                }
                SaveImageAfterDrawCallback(ImageUtils.ConvertImageToBase64(picture), 0);
            }
        }

        /// <summary>
        /// Draws each placed resource on its target. With MoveOriginal its own place is blanked
        /// first, so it looks moved rather than copied.
        /// </summary>
        private void drawAnswer(Graphics g)
        {
            for (int t = 0; t < answers.Count && t < targets.Count; t++)
            {
                if (!answers[t].IsEmpty && dragType == SelectAndPlaceQuestion.DragTypeEnum.MoveOriginal.ToString())
                {
                    g.FillRectangle(Brushes.White, answers[t]);
                }
            }
            for (int t = 0; t < answers.Count && t < targets.Count; t++)
            {
                if (!answers[t].IsEmpty)
                {
                    g.DrawImage(backgroundImage, new Rectangle(targets[t].Location, answers[t].Size), answers[t], GraphicsUnit.Pixel);
                }
            }
        }

        private static void drawAreas(Graphics g, List<Rectangle> areas, Color color, string prefix)
        {
            using (Pen pen = new Pen(color, 2))
            using (Brush brush = new SolidBrush(color))
            {
                for (int i = 0; i < areas.Count; i++)
                {
                    g.DrawRectangle(pen, areas[i]);
                    g.DrawString(prefix + (i + 1), SystemFonts.DefaultFont, brush, areas[i].Location);
                }
            }
        }

        /// <summary>
        /// The list the mouse draws in, or null in answer mode.
        /// </summary>
        private List<Rectangle> drawnList()
        {
            return rbResource.Checked ? resources : rbTarget.Checked ? targets : null;
        }

        /// <summary>
        /// The last drawn area of the list under the point, or -1.
        /// </summary>
        private static int findArea(List<Rectangle> areas, Point point)
        {
            for (int i = areas.Count - 1; i >= 0; i--)
            {
                if (areas[i].Contains(point))
                {
                    return i;
                }
            }
            return -1;
        }

        private static List<Rectangle> toRectangles(List<RecInfo> infos)
        {
            List<Rectangle> rectangles = new List<Rectangle>();
            foreach (RecInfo info in infos)
            {
                rectangles.Add(new Rectangle(info.X, info.Y, info.Width, info.Height));
            }
            return rectangles;
        }

        private static List<RecInfo> toRecInfos(List<Rectangle> rectangles)
        {
            List<RecInfo> infos = new List<RecInfo>();
            foreach (Rectangle rectangle in rectangles)
            {
                infos.Add(new RecInfo { X = rectangle.X, Y = rectangle.Y, Width = rectangle.Width, Height = rectangle.Height });
            }
            return infos;
        }

        #endregion

        #region config events

        private void rtbQuestion_TextChanged(object sender, EventArgs e)
        {
            TextChangeDelegateCallback(rtbQuestion.Rtf);
        }

        private void rtbQuestion_Enter(object sender, EventArgs e)
        {
            FocusOnControlCallback(true, rtbQuestion, "QuestionContent");
        }

        private void rtbQuestion_Leave(object sender, EventArgs e)
        {
            FocusOnControlCallback(false, rtbQuestion, "QuestionContent");
        }

        private void rtbQuestion_SelectionChanged(object sender, EventArgs e)
        {
            SelectionChangedDelegateCallBack(rtbQuestion);
        }

        private void rtbDescription_TextChanged(object sender, EventArgs e)
        {
            TextChangeDelegateCallback(rtbDescription.Rtf);
        }

        private void rtbDescription_Enter(object sender, EventArgs e)
        {
            FocusOnControlCallback(true, rtbDescription, "QuestionDescript");
        }

        private void rtbDescription_Leave(object sender, EventArgs e)
        {
            FocusOnControlCallback(false, rtbDescription, "QuestionDescript");
        }

        private void rtbDescription_SelectionChanged(object sender, EventArgs e)
        {
            SelectionChangedDelegateCallBack(rtbDescription);
        }

        private void rbGroup_Click(object sender, EventArgs e)
        {
            UpdateGroupIndexInPropertyCallback(rbResource.Checked ? 0 : rbTarget.Checked ? 1 : 2);
            pictureBox1.Invalidate();
        }

        private void btnDragAndDrop_Click(object sender, EventArgs e)
        {
            CallDragAndDropCallback(0, dragType);
        }

        /// <summary>
        /// The picture becomes the target of Edit > Paste, so a pasted picture replaces it.
        /// </summary>
        private void pictureBox1_MouseDown(object sender, MouseEventArgs e)
        {
            FocusOnControlCallback(true, pictureBox1, "SelectAndPlaceImage");
            if (backgroundImage == null || e.Button != MouseButtons.Left)
            {
                return;
            }
            startPoint = e.Location;
            drawingRect = Rectangle.Empty;
            if (rbAnswer.Checked)
            {
                dragResource = findArea(resources, e.Location);
                isDrawing = dragResource != -1;
            }
            else
            {
                isDrawing = drawnList() != null;
            }
        }

        private void pictureBox1_MouseMove(object sender, MouseEventArgs e)
        {
            if (!isDrawing)
            {
                return;
            }
            if (rbAnswer.Checked)
            {
                // The resource follows the mouse.
                Rectangle resource = resources[dragResource];
                drawingRect = new Rectangle(resource.X + e.X - startPoint.X, resource.Y + e.Y - startPoint.Y, resource.Width, resource.Height);
            }
            else
            {
                Rectangle rectangle = Rectangle.FromLTRB(Math.Min(startPoint.X, e.X), Math.Min(startPoint.Y, e.Y), Math.Max(startPoint.X, e.X), Math.Max(startPoint.Y, e.Y));
                drawingRect = Rectangle.Intersect(rectangle, new Rectangle(Point.Empty, backgroundImage.Size));
            }
            pictureBox1.Invalidate();
        }

        /// <summary>
        /// Resources and targets: a drag draws one, a right click deletes one. Answer: a resource
        /// dropped on a target is placed there, a right click on a target takes its resource off.
        /// </summary>
        private void pictureBox1_MouseUp(object sender, MouseEventArgs e)
        {
            if (backgroundImage == null)
            {
                return;
            }
            List<Rectangle> list = drawnList();
            if (e.Button == MouseButtons.Right)
            {
                if (rbAnswer.Checked)
                {
                    int target = findArea(targets, e.Location);
                    if (target != -1 && target < answers.Count)
                    {
                        answers[target] = Rectangle.Empty;
                        saveAnswer();
                    }
                }
                else if (list != null && findArea(list, e.Location) != -1)
                {
                    list.RemoveAt(findArea(list, e.Location));
                    saveDraw();
                }
                return;
            }
            if (!isDrawing)
            {
                return;
            }
            isDrawing = false;
            if (rbAnswer.Checked)
            {
                int target = findArea(targets, e.Location);
                if (target != -1 && target < answers.Count)
                {
                    answers[target] = resources[dragResource];
                    saveAnswer();
                    return;
                }
            }
            // Anything smaller than 4 pixels across is a click, not an area.
            else if (drawingRect.Width > 3 && drawingRect.Height > 3)
            {
                list.Add(drawingRect);
                saveDraw();
                return;
            }
            pictureBox1.Invalidate();
        }

        private void pictureBox1_Paint(object sender, PaintEventArgs e)
        {
            if (rbAnswer.Checked && backgroundImage != null)
            {
                drawAnswer(e.Graphics);
            }
            drawAreas(e.Graphics, resources, Color.Blue, "R");
            drawAreas(e.Graphics, targets, Color.Red, "T");
            if (isDrawing)
            {
                using (Pen drawingPen = new Pen(rbTarget.Checked ? Color.Red : Color.Blue, 1))
                {
                    drawingPen.DashStyle = DashStyle.Dash;
                    e.Graphics.DrawRectangle(drawingPen, drawingRect);
                }
            }
        }

        #endregion

        #region search

        /// <summary>
        /// Clears the previous highlight before showing the next match. When the search condition
        /// changed, the whole text is reset; otherwise only the current selection, the last match.
        /// </summary>
        public void Search(SearchContext _searchContext)
        {
            this.searchContext = _searchContext;
            if (searchContext.IsChangeCondition)
            {
                rtbQuestion.SelectAll();
                rtbDescription.SelectAll();
            }
            rtbQuestion.SelectionColor = Color.Black;
            rtbQuestion.SelectionBackColor = Color.White;
            rtbQuestion.DeselectAll();
            rtbDescription.SelectionColor = Color.Black;
            rtbDescription.SelectionBackColor = Color.White;
            rtbDescription.DeselectAll();
            GenSearchContext();
        }

        /// <summary>
        /// Selects the next match in the field ("question" or "explain") from start on, or with
        /// Reverse the last match before start, and gives that field the focus.
        /// </summary>
        public void find(string text, int start, RichTextBoxFinds options, string field)
        {
            RichTextBox rtb = field == "question" ? rtbQuestion : rtbDescription;
            int index = (options & RichTextBoxFinds.Reverse) == 0 ? rtb.Find(text, start, options) : rtb.Find(text, 0, start, options);
            if (index != -1)
            {
                rtb.Focus();
            }
        }

        /// <summary>
        /// Replaces the match GenSearchContext left selected and returns the field's new RTF. It
        /// returns an empty string when the context holds no match of this question.
        /// </summary>
        public string Replace(SearchContext _searchContext, string textReplace)
        {
            if (_searchContext != null && _searchContext.Type == SearchTypeEnum.SelectAndPlace)
            {
                switch (_searchContext.FindDetail)
                {
                    case FindDetailEnum.Question:
                        rtbQuestion.SelectionColor = Color.Black;
                        rtbQuestion.SelectionBackColor = Color.White;
                        rtbQuestion.SelectedText = textReplace;
                        return rtbQuestion.Rtf;
                    case FindDetailEnum.Explain:
                        rtbDescription.SelectionColor = Color.Black;
                        rtbDescription.SelectionBackColor = Color.White;
                        rtbDescription.SelectedText = textReplace;
                        return rtbDescription.Rtf;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Highlights the current match by selecting it and painting it white on blue. The
        /// selection is left in place for Replace and the next Search.
        /// </summary>
        private void GenSearchContext()
        {
            if (searchContext != null && searchContext.Type == SearchTypeEnum.SelectAndPlace)
            {
                AutoHeightRichTextBox rtb = null;
                switch (searchContext.FindDetail)
                {
                    case FindDetailEnum.Question:
                        rtb = rtbQuestion;
                        break;
                    case FindDetailEnum.Explain:
                        rtb = rtbDescription;
                        break;
                }
                if (rtb != null)
                {
                    rtb.SelectionStart = searchContext.CurrentPosition;
                    rtb.SelectionLength = searchContext.Length;
                    rtb.SelectionColor = Color.White;
                    rtb.SelectionBackColor = Color.FromArgb(0, 120, 215);
                }
            }
        }

        #endregion
    }
}
