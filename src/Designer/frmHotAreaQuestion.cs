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
    public partial class frmHotAreaQuestion : Form
    {
        public frmMain.FocusOnControlDelegate FocusOnControlCallback;
        public frmMain.DrawChangeDelegate DrawChangeCallback;
        public frmMain.TextChangeDelegate TextChangeDelegateCallback;
        public frmMain.SelectionChangedDelegate SelectionChangedDelegateCallBack;
        public frmMain.SaveImageAfterDrawDelegate SaveImageAfterDrawCallback;

        public Exam databaseSample;
        public int objectParentIndex;
        public int objectIndex;
        public SearchContext searchContext;

        private Image backgroundImage;
        // The areas in image pixels. A correct answer is an area that is also in correctAnswers.
        private List<Rectangle> choices = new List<Rectangle>();
        private List<Rectangle> correctAnswers = new List<Rectangle>();
        private bool isDrawing;
        private Point startPoint;
        private Rectangle drawingRect;

        /// <summary>
        /// The callbacks let the main form track focus, selection and text, and take back the
        /// areas and the pictures drawn from them. The exam and the two indexes identify the
        /// question.
        /// </summary>
        public frmHotAreaQuestion(frmMain.FocusOnControlDelegate FocusOnControlCallbackFn,
            frmMain.DrawChangeDelegate DrawChangeCallbackFn,
            frmMain.TextChangeDelegate TextChangeDelegateCallbackfn,
            frmMain.SelectionChangedDelegate SelectionChangedDelegateCallbackfn,
            frmMain.SaveImageAfterDrawDelegate SaveImageAfterDrawCallbackFn,
            Exam sampleDBFromMain, int parentIndex, int nodeIndex, SearchContext _searchContext)
        {
            InitializeComponent();
            FocusOnControlCallback = FocusOnControlCallbackFn;
            DrawChangeCallback = DrawChangeCallbackFn;
            TextChangeDelegateCallback = TextChangeDelegateCallbackfn;
            SelectionChangedDelegateCallBack = SelectionChangedDelegateCallbackfn;
            SaveImageAfterDrawCallback = SaveImageAfterDrawCallbackFn;
            AutoLoadQuestionSame(sampleDBFromMain, parentIndex, nodeIndex, _searchContext);
        }

        /// <summary>
        /// Reuses this form for another hot-area question: texts, picture and areas are loaded
        /// from the model.
        /// </summary>
        public void AutoLoadQuestionSame(Exam sampleDBFromMain, int parentIndex, int nodeIndex, SearchContext _searchContext)
        {
            databaseSample = sampleDBFromMain;
            this.objectParentIndex = parentIndex;
            this.objectIndex = nodeIndex;
            this.searchContext = _searchContext;
            HotAreaQuestion question = (HotAreaQuestion)databaseSample.ChildExams[objectParentIndex].Questions[objectIndex];
            rtbQuestion.Rtf = question.Question;
            rtbQuestion.DeselectAll();
            rtbDescription.Rtf = question.ExplanationReference;
            rtbDescription.DeselectAll();
            choices = toRectangles(question.Choices);
            correctAnswers = toRectangles(question.CorrectAnswers);
            isDrawing = false;
            setImage(string.IsNullOrEmpty(question.BackgroundImage) ? null : ImageUtils.Base64ToImage(question.BackgroundImage), false);
            GenSearchContext();
        }

        /// <summary>
        /// Shows the picture the areas are drawn on. A new picture (isNew) starts with no areas,
        /// and the emptied lists and pictures are handed back.
        /// </summary>
        public void setImage(Image image, bool isNew)
        {
            backgroundImage = image;
            pictureBox1.Image = image;
            if (isNew)
            {
                choices.Clear();
                correctAnswers.Clear();
                saveDraw();
            }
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
        /// Hands the areas, the correct answers and the two pictures back to the main form: type 2
        /// is the picture with every area outlined, type 1 also shades the correct ones.
        /// </summary>
        private void saveDraw()
        {
            pictureBox1.Invalidate();
            DrawChangeCallback(toRectangleInfos(choices), 0, "HotArea");
            DrawChangeCallback(toRectangleInfos(correctAnswers), 1, "HotArea");
            SaveImageAfterDrawCallback(ImageUtils.ConvertImageToBase64(drawPicture(false)), 2);
            SaveImageAfterDrawCallback(ImageUtils.ConvertImageToBase64(drawPicture(true)), 1);
        }

        private Bitmap drawPicture(bool withAnswers)
        {
            Bitmap picture = new Bitmap(backgroundImage);
            using (Graphics g = Graphics.FromImage(picture))
            {
                drawAreas(g, withAnswers);
            }
            return picture;
        }

        private void drawAreas(Graphics g, bool withAnswers)
        {
            using (Brush answerBrush = new SolidBrush(Color.FromArgb(100, 0, 160, 0)))
            using (Pen areaPen = new Pen(Color.Blue, 2))
            {
                foreach (Rectangle area in choices)
                {
                    if (withAnswers && correctAnswers.Contains(area))
                    {
                        g.FillRectangle(answerBrush, area);
                    }
                    g.DrawRectangle(areaPen, area);
                }
            }
        }

        /// <summary>
        /// The last drawn area under the point, or -1.
        /// </summary>
        private int findArea(Point point)
        {
            for (int i = choices.Count - 1; i >= 0; i--)
            {
                if (choices[i].Contains(point))
                {
                    return i;
                }
            }
            return -1;
        }

        private static List<Rectangle> toRectangles(List<RectangleInfo> infos)
        {
            List<Rectangle> rectangles = new List<Rectangle>();
            foreach (RectangleInfo info in infos)
            {
                rectangles.Add(new Rectangle(info.X, info.Y, info.Width, info.Height));
            }
            return rectangles;
        }

        private static List<RectangleInfo> toRectangleInfos(List<Rectangle> rectangles)
        {
            List<RectangleInfo> infos = new List<RectangleInfo>();
            foreach (Rectangle rectangle in rectangles)
            {
                infos.Add(new RectangleInfo { X = rectangle.X, Y = rectangle.Y, Width = rectangle.Width, Height = rectangle.Height });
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

        /// <summary>
        /// The picture becomes the target of Edit > Paste, so a pasted picture replaces it.
        /// </summary>
        private void pictureBox1_MouseDown(object sender, MouseEventArgs e)
        {
            FocusOnControlCallback(true, pictureBox1, "HotAreaImage");
            if (backgroundImage == null || e.Button != MouseButtons.Left)
            {
                return;
            }
            isDrawing = true;
            startPoint = e.Location;
            drawingRect = Rectangle.Empty;
        }

        private void pictureBox1_MouseMove(object sender, MouseEventArgs e)
        {
            if (!isDrawing)
            {
                return;
            }
            Rectangle rectangle = Rectangle.FromLTRB(Math.Min(startPoint.X, e.X), Math.Min(startPoint.Y, e.Y), Math.Max(startPoint.X, e.X), Math.Max(startPoint.Y, e.Y));
            drawingRect = Rectangle.Intersect(rectangle, new Rectangle(Point.Empty, backgroundImage.Size));
            pictureBox1.Invalidate();
        }

        /// <summary>
        /// A drag draws a new area. A click on an area marks it correct, or unmarks it. A right
        /// click on an area deletes it.
        /// </summary>
        private void pictureBox1_MouseUp(object sender, MouseEventArgs e)
        {
            if (backgroundImage == null)
            {
                return;
            }
            int index = findArea(e.Location);
            if (e.Button == MouseButtons.Right)
            {
                if (index != -1)
                {
                    correctAnswers.Remove(choices[index]);
                    choices.RemoveAt(index);
                    saveDraw();
                }
                return;
            }
            if (!isDrawing)
            {
                return;
            }
            isDrawing = false;
            // Anything smaller than 4 pixels across is a click, not an area.
            if (drawingRect.Width > 3 && drawingRect.Height > 3)
            {
                choices.Add(drawingRect);
            }
            else if (index != -1)
            {
                if (!correctAnswers.Remove(choices[index]))
                {
                    correctAnswers.Add(choices[index]);
                }
            }
            else
            {
                pictureBox1.Invalidate();
                return;
            }
            saveDraw();
        }

        private void pictureBox1_Paint(object sender, PaintEventArgs e)
        {
            drawAreas(e.Graphics, true);
            if (isDrawing)
            {
                using (Pen drawingPen = new Pen(Color.Blue, 1))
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
            if (_searchContext != null && _searchContext.Type == SearchTypeEnum.HotArea)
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
            if (searchContext != null && searchContext.Type == SearchTypeEnum.HotArea)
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
