namespace Designer
{
    partial class frmHotAreaQuestion
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.rtbQuestion = new AutoHeightRichTextBox();
            this.labelImage = new System.Windows.Forms.Label();
            this.lbHint = new System.Windows.Forms.Label();
            this.panelImage = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.labelExplanation = new System.Windows.Forms.Label();
            this.rtbDescription = new AutoHeightRichTextBox();
            this.panelImage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.IndianRed;
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(5, 0);
            this.label1.Margin = new System.Windows.Forms.Padding(0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(790, 23);
            this.label1.TabIndex = 0;
            this.label1.Text = "Question";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // rtbQuestion
            // 
            this.rtbQuestion.Dock = System.Windows.Forms.DockStyle.Top;
            this.rtbQuestion.EnableAutoDragDrop = true;
            this.rtbQuestion.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtbQuestion.HideSelection = false;
            this.rtbQuestion.Location = new System.Drawing.Point(5, 23);
            this.rtbQuestion.Name = "rtbQuestion";
            this.rtbQuestion.Size = new System.Drawing.Size(790, 26);
            this.rtbQuestion.TabIndex = 1;
            this.rtbQuestion.Text = "";
            this.rtbQuestion.SelectionChanged += new System.EventHandler(this.rtbQuestion_SelectionChanged);
            this.rtbQuestion.TextChanged += new System.EventHandler(this.rtbQuestion_TextChanged);
            this.rtbQuestion.Enter += new System.EventHandler(this.rtbQuestion_Enter);
            this.rtbQuestion.Leave += new System.EventHandler(this.rtbQuestion_Leave);
            // 
            // labelImage
            // 
            this.labelImage.BackColor = System.Drawing.Color.IndianRed;
            this.labelImage.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelImage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelImage.ForeColor = System.Drawing.Color.White;
            this.labelImage.Location = new System.Drawing.Point(5, 49);
            this.labelImage.Margin = new System.Windows.Forms.Padding(0);
            this.labelImage.Name = "labelImage";
            this.labelImage.Size = new System.Drawing.Size(790, 23);
            this.labelImage.TabIndex = 2;
            this.labelImage.Text = "Hot Area";
            this.labelImage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbHint
            // 
            this.lbHint.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbHint.Location = new System.Drawing.Point(5, 72);
            this.lbHint.Name = "lbHint";
            this.lbHint.Size = new System.Drawing.Size(790, 36);
            this.lbHint.TabIndex = 3;
            this.lbHint.Text = "Set the picture with (Image) in BackgroundImage, or paste one. Drag on the picture to draw an area; click an area" +
    " to mark it correct or not; right-click an area to delete it.";
            this.lbHint.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelImage
            // 
            this.panelImage.AutoScroll = true;
            this.panelImage.BackColor = System.Drawing.Color.Gainsboro;
            this.panelImage.Controls.Add(this.pictureBox1);
            this.panelImage.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelImage.Location = new System.Drawing.Point(5, 108);
            this.panelImage.Name = "panelImage";
            this.panelImage.Size = new System.Drawing.Size(790, 420);
            this.panelImage.TabIndex = 4;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Cursor = System.Windows.Forms.Cursors.Cross;
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(100, 50);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox1_Paint);
            this.pictureBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseDown);
            this.pictureBox1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseMove);
            this.pictureBox1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseUp);
            // 
            // labelExplanation
            // 
            this.labelExplanation.BackColor = System.Drawing.Color.IndianRed;
            this.labelExplanation.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelExplanation.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelExplanation.ForeColor = System.Drawing.Color.White;
            this.labelExplanation.Location = new System.Drawing.Point(5, 528);
            this.labelExplanation.Margin = new System.Windows.Forms.Padding(0);
            this.labelExplanation.Name = "labelExplanation";
            this.labelExplanation.Size = new System.Drawing.Size(790, 23);
            this.labelExplanation.TabIndex = 5;
            this.labelExplanation.Text = "Explanation for correct answer(s)";
            this.labelExplanation.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // rtbDescription
            // 
            this.rtbDescription.Dock = System.Windows.Forms.DockStyle.Top;
            this.rtbDescription.EnableAutoDragDrop = true;
            this.rtbDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtbDescription.HideSelection = false;
            this.rtbDescription.Location = new System.Drawing.Point(5, 551);
            this.rtbDescription.Name = "rtbDescription";
            this.rtbDescription.Size = new System.Drawing.Size(790, 26);
            this.rtbDescription.TabIndex = 6;
            this.rtbDescription.Text = "";
            this.rtbDescription.SelectionChanged += new System.EventHandler(this.rtbDescription_SelectionChanged);
            this.rtbDescription.TextChanged += new System.EventHandler(this.rtbDescription_TextChanged);
            this.rtbDescription.Enter += new System.EventHandler(this.rtbDescription_Enter);
            this.rtbDescription.Leave += new System.EventHandler(this.rtbDescription_Leave);
            // 
            // frmHotAreaQuestion
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.Controls.Add(this.rtbDescription);
            this.Controls.Add(this.labelExplanation);
            this.Controls.Add(this.panelImage);
            this.Controls.Add(this.lbHint);
            this.Controls.Add(this.labelImage);
            this.Controls.Add(this.rtbQuestion);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmHotAreaQuestion";
            this.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.Text = "frmHotAreaQuestion";
            this.panelImage.ResumeLayout(false);
            this.panelImage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private AutoHeightRichTextBox rtbQuestion;
        private System.Windows.Forms.Label labelImage;
        private System.Windows.Forms.Label lbHint;
        private System.Windows.Forms.Panel panelImage;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label labelExplanation;
        private AutoHeightRichTextBox rtbDescription;
    }
}
