/*
 * Lets the user drag rectangular pieces cut from a background image onto target rectangles. The
 * lists pieceResources and pieceBounds are kept in step, one entry per piece on screen, and
 * dragPiece indexes both of them. A mouse press picks up an existing piece or cuts a new one from
 * a resource. Moving the mouse shifts that piece, and releasing it either snaps it onto a target
 * or removes it. Paint redraws everything from these lists, so each handler only changes the lists
 * and invalidates the picture.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using QuateRen_Core.Models;

namespace Designer
{
    public partial class frmDragAndDrop : Form
    {
        private string dragType;
        private Image backgroundImage;
        private List<Rectangle> resources = new List<Rectangle>();
        private List<Rectangle> targets = new List<Rectangle>();
        // The pieces taken off the resources: which resource each shows and where it lies now.
        private List<int> pieceResources = new List<int>();
        private List<Rectangle> pieceBounds = new List<Rectangle>();
        /// <summary>
        /// Index of the piece being dragged, or -1 when no drag is under way. removePiece moves it
        /// down when an earlier entry is removed, so it keeps naming the same piece.
        /// </summary>
        private int dragPiece = -1;
        /// <summary>
        /// Where the mouse grabbed the piece, relative to its corner. Grabbing at (50,40) a piece
        /// whose corner is at (30,30) gives (20,10), so with the mouse at (100,80) the corner goes
        /// to (80,70) and the piece does not jump to the cursor.
        /// </summary>
        private Point dragOffset;

        /// <summary>
        /// Shows the background with its resources, which the user drags onto the targets. With
        /// MoveOriginal a resource leaves its place; otherwise each drag takes a copy of it.
        /// </summary>
        public frmDragAndDrop(int type, string dragType, Image image, List<RecInfo> resources, List<RecInfo> targets)
        {
            InitializeComponent();
            this.dragType = dragType;
            backgroundImage = image;
            pictureBox1.Image = image;
            foreach (RecInfo info in resources)
            {
                this.resources.Add(new Rectangle(info.X, info.Y, info.Width, info.Height));
            }
            foreach (RecInfo info in targets)
            {
                this.targets.Add(new Rectangle(info.X, info.Y, info.Width, info.Height));
            }
        }

        private bool isMoveOriginal()
        {
            return dragType == SelectAndPlaceQuestion.DragTypeEnum.MoveOriginal.ToString();
        }

        /// <summary>
        /// Picks up the top piece under the mouse, or takes a new piece off the resource there.
        /// </summary>
        private void pictureBox1_MouseDown(object sender, MouseEventArgs e)
        {
            if (backgroundImage == null || e.Button != MouseButtons.Left)
            {
                return;
            }
            // Walks from the end because later pieces are painted on top. The topmost piece under
            // the mouse is taken, and the loop stops at the first hit.
            for (int i = pieceBounds.Count - 1; i >= 0 && dragPiece == -1; i--)
            {
                if (pieceBounds[i].Contains(e.Location))
                {
                    dragPiece = i;
                }
            }
            if (dragPiece == -1)
            {
                // Without MoveOriginal a resource yields a new piece on every press. With it, a
                // resource gives at most one piece.
                for (int r = resources.Count - 1; r >= 0 && dragPiece == -1; r--)
                {
                    // A moved resource has left its place, so there is nothing there to take.
                    if (resources[r].Contains(e.Location) && !(isMoveOriginal() && pieceResources.Contains(r)))
                    {
                        pieceResources.Add(r);
                        pieceBounds.Add(resources[r]);
                        dragPiece = pieceBounds.Count - 1;
                    }
                }
            }
            if (dragPiece != -1)
            {
                dragOffset = new Point(e.X - pieceBounds[dragPiece].X, e.Y - pieceBounds[dragPiece].Y);
            }
        }

        private void pictureBox1_MouseMove(object sender, MouseEventArgs e)
        {
            if (dragPiece == -1)
            {
                return;
            }
            pieceBounds[dragPiece] = new Rectangle(e.X - dragOffset.X, e.Y - dragOffset.Y, pieceBounds[dragPiece].Width, pieceBounds[dragPiece].Height);
            pictureBox1.Invalidate();
        }

        /// <summary>
        /// A piece dropped on a target lies at the target's corner, in place of any piece there. A
        /// piece dropped anywhere else goes back to its resource.
        /// </summary>
        private void pictureBox1_MouseUp(object sender, MouseEventArgs e)
        {
            if (dragPiece == -1)
            {
                return;
            }
            Rectangle piece = pieceBounds[dragPiece];
            // The piece's centre picks the target. A 40x20 piece at (100,60) has its centre at
            // (120,70). Where targets overlap, FindLastIndex takes the last one listed.
            Point center = new Point(piece.X + piece.Width / 2, piece.Y + piece.Height / 2);
            int target = targets.FindLastIndex(t => t.Contains(center));
            if (target != -1)
            {
                pieceBounds[dragPiece] = new Rectangle(targets[target].Location, piece.Size);
                // Any other piece whose corner already sits on this target is dropped. Walking
                // backwards keeps the indexes still to be checked valid after a removal.
                for (int i = pieceBounds.Count - 1; i >= 0; i--)
                {
                    if (i != dragPiece && pieceBounds[i].Location == targets[target].Location)
                    {
                        removePiece(i);
                    }
                }
            }
            else
            {
                // With MoveOriginal, removing the piece also makes its resource drawn in place
                // again, because Paint blanks only resources listed in pieceResources.
                removePiece(dragPiece);
            }
            dragPiece = -1;
            pictureBox1.Invalidate();
        }

        private void removePiece(int index)
        {
            // When index equals dragPiece, dragPiece is left as it is; MouseUp resets it to -1
            // afterwards.
            if (index < dragPiece)
            {
                dragPiece--;
            }
            pieceResources.RemoveAt(index);
            pieceBounds.RemoveAt(index);
        }

        private void pictureBox1_Paint(object sender, PaintEventArgs e)
        {
            // The blanks are filled before the outlines are drawn, so an emptied resource still
            // shows its blue frame.
            if (isMoveOriginal())
            {
                foreach (int r in pieceResources)
                {
                    e.Graphics.FillRectangle(Brushes.White, resources[r]);
                }
            }
            using (Pen targetPen = new Pen(Color.Red, 2))
            {
                foreach (Rectangle target in targets)
                {
                    e.Graphics.DrawRectangle(targetPen, target);
                }
            }
            using (Pen resourcePen = new Pen(Color.Blue, 2))
            {
                foreach (Rectangle resource in resources)
                {
                    e.Graphics.DrawRectangle(resourcePen, resource);
                }
                for (int i = 0; i < pieceBounds.Count; i++)
                {
                    // Each piece shows the resource's region of the background, scaled into the
                    // piece's bounds. Pieces are drawn in list order, so later pieces cover
                    // earlier ones, which matches the order MouseDown searches in.
                    e.Graphics.DrawImage(backgroundImage, pieceBounds[i], resources[pieceResources[i]], GraphicsUnit.Pixel);
                    e.Graphics.DrawRectangle(resourcePen, pieceBounds[i]);
                }
            }
        }
    }
}
