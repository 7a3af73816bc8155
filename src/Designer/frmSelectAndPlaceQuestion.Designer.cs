namespace Designer
{
    partial class frmSelectAndPlaceQuestion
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
            this.panelTool = new System.Windows.Forms.Panel();
            this.rbResource = new System.Windows.Forms.RadioButton();
            this.rbTarget = new System.Windows.Forms.RadioButton();
            this.rbAnswer = new System.Windows.Forms.RadioButton();
            this.btnDragAndDrop = new System.Windows.Forms.Button();
            this.panelImage = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.labelExplanation = new System.Windows.Forms.Label();
            this.rtbDescription = new AutoHeightRichTextBox();
            this.panelTool.SuspendLayout();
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
            this.labelImage.Text = "Select and Place";
            this.labelImage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbHint
            // 
            this.lbHint.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbHint.Location = new System.Drawing.Point(5, 72);
            this.lbHint.Name = "lbHint";
            this.lbHint.Size = new System.Drawing.Size(790, 36);
            this.lbHint.TabIndex = 3;
            this.lbHint.Text = "Set the picture with (Image) in BackgroundImage, or paste one. Resources, Targets: drag on the picture to draw" +
    " one; right-click one to delete it. Answer: drag a resource onto its target; right-click a target to clear it.";
            this.lbHint.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelTool
            // 
            this.panelTool.Controls.Add(this.btnDragAndDrop);
            this.panelTool.Controls.Add(this.rbAnswer);
            this.panelTool.Controls.Add(this.rbTarget);
            this.panelTool.Controls.Add(this.rbResource);
            this.panelTool.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTool.Location = new System.Drawing.Point(5, 108);
            this.panelTool.Name = "panelTool";
            this.panelTool.Size = new System.Drawing.Size(790, 30);
            this.panelTool.TabIndex = 4;
            // 
            // rbResource
            // 
            this.rbResource.AutoSize = true;
            this.rbResource.Location = new System.Drawing.Point(3, 6);
            this.rbResource.Name = "rbResource";
            this.rbResource.Size = new System.Drawing.Size(76, 17);
            this.rbResource.TabIndex = 0;
            this.rbResource.Text = "Resources";
            this.rbResource.UseVisualStyleBackColor = true;
            this.rbResource.Click += new System.EventHandler(this.rbGroup_Click);
            // 
            // rbTarget
            // 
            this.rbTarget.AutoSize = true;
            this.rbTarget.Location = new System.Drawing.Point(100, 6);
            this.rbTarget.Name = "rbTarget";
            this.rbTarget.Size = new System.Drawing.Size(61, 17);
            this.rbTarget.TabIndex = 1;
            this.rbTarget.Text = "Targets";
            this.rbTarget.UseVisualStyleBackColor = true;
            this.rbTarget.Click += new System.EventHandler(this.rbGroup_Click);
            // 
            // rbAnswer
            // 
            this.rbAnswer.AutoSize = true;
            this.rbAnswer.Location = new System.Drawing.Point(190, 6);
            this.rbAnswer.Name = "rbAnswer";
            this.rbAnswer.Size = new System.Drawing.Size(60, 17);
            this.rbAnswer.TabIndex = 2;
            this.rbAnswer.Text = "Answer";
            this.rbAnswer.UseVisualStyleBackColor = true;
            this.rbAnswer.Click += new System.EventHandler(this.rbGroup_Click);
            // 
            // btnDragAndDrop
            // 
            this.btnDragAndDrop.Location = new System.Drawing.Point(280, 3);
            this.btnDragAndDrop.Name = "btnDragAndDrop";
            this.btnDragAndDrop.Size = new System.Drawing.Size(110, 23);
            this.btnDragAndDrop.TabIndex = 3;
            this.btnDragAndDrop.Text = "Drag and Drop...";
            this.btnDragAndDrop.UseVisualStyleBackColor = true;
            this.btnDragAndDrop.Click += new System.EventHandler(this.btnDragAndDrop_Click);
            // 
            // panelImage
            // 
            this.panelImage.AutoScroll = true;
            this.panelImage.BackColor = System.Drawing.Color.Gainsboro;
            this.panelImage.Controls.Add(this.pictureBox1);
            this.panelImage.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelImage.Location = new System.Drawing.Point(5, 138);
            this.panelImage.Name = "panelImage";
            this.panelImage.Size = new System.Drawing.Size(790, 420);
            this.panelImage.TabIndex = 5;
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
            this.labelExplanation.Location = new System.Drawing.Point(5, 558);
            this.labelExplanation.Margin = new System.Windows.Forms.Padding(0);
            this.labelExplanation.Name = "labelExplanation";
            this.labelExplanation.Size = new System.Drawing.Size(790, 23);
            this.labelExplanation.TabIndex = 6;
            this.labelExplanation.Text = "Explanation for correct answer(s)";
            this.labelExplanation.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // rtbDescription
            // 
            this.rtbDescription.Dock = System.Windows.Forms.DockStyle.Top;
            this.rtbDescription.EnableAutoDragDrop = true;
            this.rtbDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtbDescription.HideSelection = false;
            this.rtbDescription.Location = new System.Drawing.Point(5, 581);
            this.rtbDescription.Name = "rtbDescription";
            this.rtbDescription.Size = new System.Drawing.Size(790, 26);
            this.rtbDescription.TabIndex = 7;
            this.rtbDescription.Text = "";
            this.rtbDescription.SelectionChanged += new System.EventHandler(this.rtbDescription_SelectionChanged);
            this.rtbDescription.TextChanged += new System.EventHandler(this.rtbDescription_TextChanged);
            this.rtbDescription.Enter += new System.EventHandler(this.rtbDescription_Enter);
            this.rtbDescription.Leave += new System.EventHandler(this.rtbDescription_Leave);
            // 
            // frmSelectAndPlaceQuestion
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.Controls.Add(this.rtbDescription);
            this.Controls.Add(this.labelExplanation);
            this.Controls.Add(this.panelImage);
            this.Controls.Add(this.panelTool);
            this.Controls.Add(this.lbHint);
            this.Controls.Add(this.labelImage);
            this.Controls.Add(this.rtbQuestion);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmSelectAndPlaceQuestion";
            this.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.Text = "frmSelectAndPlaceQuestion";
            this.panelTool.ResumeLayout(false);
            this.panelTool.PerformLayout();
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
        private System.Windows.Forms.Panel panelTool;
        private System.Windows.Forms.RadioButton rbResource;
        private System.Windows.Forms.RadioButton rbTarget;
        private System.Windows.Forms.RadioButton rbAnswer;
        private System.Windows.Forms.Button btnDragAndDrop;
        private System.Windows.Forms.Panel panelImage;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label labelExplanation;
        private AutoHeightRichTextBox rtbDescription;
    }
}
