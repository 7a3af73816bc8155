namespace Designer
{
    partial class frmMultipleChoiceQuestion
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.rtbDescription = new AutoHeightRichTextBox();
            this.labelExplanation = new System.Windows.Forms.Label();
            this.panelChoice = new System.Windows.Forms.Panel();
            this.panelQuestion = new System.Windows.Forms.Panel();
            this.panelQuestionContent = new System.Windows.Forms.Panel();
            this.panelDelete = new System.Windows.Forms.Panel();
            this.panelCheckBox = new System.Windows.Forms.Panel();
            this.label6 = new System.Windows.Forms.Label();
            this.rtbQuestion = new AutoHeightRichTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.lbDescription = new AutoHeightRichTextBox();
            this.lbAnswer = new System.Windows.Forms.Label();
            this.panelPreviewChoice = new System.Windows.Forms.Panel();
            this.panelPreviewQuestion = new System.Windows.Forms.Panel();
            this.panelPreviewCheck = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lbQuestionContent = new AutoHeightRichTextBox();
            this.panel6 = new System.Windows.Forms.Panel();
            this.label5 = new System.Windows.Forms.Label();
            this.button2 = new System.Windows.Forms.Button();
            this.lbItemIndex = new System.Windows.Forms.Label();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.panelChoice.SuspendLayout();
            this.panelQuestion.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panelPreviewChoice.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel6.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Margin = new System.Windows.Forms.Padding(0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(800, 450);
            this.tabControl1.TabIndex = 1;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            this.tabControl1.Selected += new System.Windows.Forms.TabControlEventHandler(this.tabControl1_Selected);
            this.tabControl1.TabIndexChanged += new System.EventHandler(this.tabControl1_TabIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.AutoScroll = true;
            this.tabPage1.BackColor = System.Drawing.Color.White;
            this.tabPage1.Controls.Add(this.rtbDescription);
            this.tabPage1.Controls.Add(this.labelExplanation);
            this.tabPage1.Controls.Add(this.panelChoice);
            this.tabPage1.Controls.Add(this.label6);
            this.tabPage1.Controls.Add(this.rtbQuestion);
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Location = new System.Drawing.Point(4, 4);
            this.tabPage1.Margin = new System.Windows.Forms.Padding(0);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.tabPage1.Size = new System.Drawing.Size(792, 424);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Question & Answer";
            // 
            // rtbDescription
            // 
            this.rtbDescription.BackColor = System.Drawing.Color.White;
            this.rtbDescription.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.rtbDescription.Dock = System.Windows.Forms.DockStyle.Top;
            this.rtbDescription.EnableAutoDragDrop = true;
            this.rtbDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtbDescription.HideSelection = false;
            this.rtbDescription.Location = new System.Drawing.Point(5, 102);
            this.rtbDescription.Name = "rtbDescription";
            this.rtbDescription.Size = new System.Drawing.Size(782, 26);
            this.rtbDescription.TabIndex = 12;
            this.rtbDescription.Text = "";
            this.rtbDescription.SelectionChanged += new System.EventHandler(this.rtbDescription_SelectionChanged);
            this.rtbDescription.SizeChanged += new System.EventHandler(this.rtbDescription_SizeChanged);
            this.rtbDescription.TextChanged += new System.EventHandler(this.rtbDescription_TextChanged);
            this.rtbDescription.Enter += new System.EventHandler(this.rtbDescription_Enter);
            this.rtbDescription.Leave += new System.EventHandler(this.rtbDescription_Leave);
            this.rtbDescription.MouseHover += new System.EventHandler(this.rtbDescription_MouseHover);
            // 
            // labelExplanation
            // 
            this.labelExplanation.BackColor = System.Drawing.Color.IndianRed;
            this.labelExplanation.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelExplanation.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelExplanation.ForeColor = System.Drawing.Color.White;
            this.labelExplanation.Location = new System.Drawing.Point(5, 79);
            this.labelExplanation.Margin = new System.Windows.Forms.Padding(0);
            this.labelExplanation.Name = "labelExplanation";
            this.labelExplanation.Size = new System.Drawing.Size(782, 23);
            this.labelExplanation.TabIndex = 11;
            this.labelExplanation.Text = "Explanation for correct answer(s)";
            this.labelExplanation.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelChoice
            // 
            this.panelChoice.AutoSize = true;
            this.panelChoice.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelChoice.BackColor = System.Drawing.Color.Transparent;
            this.panelChoice.Controls.Add(this.panelQuestion);
            this.panelChoice.Controls.Add(this.panelCheckBox);
            this.panelChoice.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelChoice.Location = new System.Drawing.Point(5, 73);
            this.panelChoice.Name = "panelChoice";
            this.panelChoice.Padding = new System.Windows.Forms.Padding(3);
            this.panelChoice.Size = new System.Drawing.Size(782, 6);
            this.panelChoice.TabIndex = 9;
            this.panelChoice.Paint += new System.Windows.Forms.PaintEventHandler(this.panelChoice_Paint);
            // 
            // panelQuestion
            // 
            this.panelQuestion.AutoSize = true;
            this.panelQuestion.BackColor = System.Drawing.Color.Transparent;
            this.panelQuestion.Controls.Add(this.panelQuestionContent);
            this.panelQuestion.Controls.Add(this.panelDelete);
            this.panelQuestion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelQuestion.Location = new System.Drawing.Point(53, 3);
            this.panelQuestion.Name = "panelQuestion";
            this.panelQuestion.Size = new System.Drawing.Size(726, 0);
            this.panelQuestion.TabIndex = 1;
            // 
            // panelQuestionContent
            // 
            this.panelQuestionContent.AutoSize = true;
            this.panelQuestionContent.BackColor = System.Drawing.Color.Transparent;
            this.panelQuestionContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelQuestionContent.Location = new System.Drawing.Point(0, 0);
            this.panelQuestionContent.Name = "panelQuestionContent";
            this.panelQuestionContent.Size = new System.Drawing.Size(695, 0);
            this.panelQuestionContent.TabIndex = 1;
            // 
            // panelDelete
            // 
            this.panelDelete.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelDelete.Location = new System.Drawing.Point(695, 0);
            this.panelDelete.Name = "panelDelete";
            this.panelDelete.Size = new System.Drawing.Size(31, 0);
            this.panelDelete.TabIndex = 0;
            // 
            // panelCheckBox
            // 
            this.panelCheckBox.AutoSize = true;
            this.panelCheckBox.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.panelCheckBox.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelCheckBox.Location = new System.Drawing.Point(3, 3);
            this.panelCheckBox.MinimumSize = new System.Drawing.Size(50, 0);
            this.panelCheckBox.Name = "panelCheckBox";
            this.panelCheckBox.Size = new System.Drawing.Size(50, 0);
            this.panelCheckBox.TabIndex = 0;
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.Color.IndianRed;
            this.label6.Dock = System.Windows.Forms.DockStyle.Top;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.ForeColor = System.Drawing.Color.White;
            this.label6.Location = new System.Drawing.Point(5, 50);
            this.label6.Margin = new System.Windows.Forms.Padding(0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(782, 23);
            this.label6.TabIndex = 8;
            this.label6.Text = "Answer Options";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // rtbQuestion
            // 
            this.rtbQuestion.Dock = System.Windows.Forms.DockStyle.Top;
            this.rtbQuestion.EnableAutoDragDrop = true;
            this.rtbQuestion.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtbQuestion.Location = new System.Drawing.Point(5, 24);
            this.rtbQuestion.Name = "rtbQuestion";
            this.rtbQuestion.Size = new System.Drawing.Size(782, 26);
            this.rtbQuestion.TabIndex = 7;
            this.rtbQuestion.Text = "";
            this.rtbQuestion.SelectionChanged += new System.EventHandler(this.rtbQuestion_SelectionChanged);
            this.rtbQuestion.TextChanged += new System.EventHandler(this.rtbQuestion_TextChanged);
            this.rtbQuestion.Enter += new System.EventHandler(this.rtbQuestion_Enter);
            this.rtbQuestion.Leave += new System.EventHandler(this.rtbQuestion_Leave);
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
            this.label1.Size = new System.Drawing.Size(782, 24);
            this.label1.TabIndex = 0;
            this.label1.Text = "Question (User edit content and image)";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tabPage2
            // 
            this.tabPage2.AutoScroll = true;
            this.tabPage2.BackColor = System.Drawing.Color.White;
            this.tabPage2.Controls.Add(this.panel1);
            this.tabPage2.Controls.Add(this.panelPreviewChoice);
            this.tabPage2.Controls.Add(this.panel2);
            this.tabPage2.Controls.Add(this.panel6);
            this.tabPage2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tabPage2.Location = new System.Drawing.Point(4, 4);
            this.tabPage2.Margin = new System.Windows.Forms.Padding(0);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.tabPage2.Size = new System.Drawing.Size(792, 424);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Preview";
            // 
            // panel1
            // 
            this.panel1.AutoSize = true;
            this.panel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panel1.BackColor = System.Drawing.Color.LightYellow;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.panel5);
            this.panel1.Controls.Add(this.lbDescription);
            this.panel1.Controls.Add(this.lbAnswer);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(5, 60);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(782, 65);
            this.panel1.TabIndex = 11;
            this.panel1.Visible = false;
            // 
            // panel5
            // 
            this.panel5.AutoSize = true;
            this.panel5.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panel5.BackColor = System.Drawing.Color.LightYellow;
            this.panel5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel5.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel5.Location = new System.Drawing.Point(0, 61);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(780, 2);
            this.panel5.TabIndex = 10;
            this.panel5.Visible = false;
            // 
            // lbDescription
            // 
            this.lbDescription.BackColor = System.Drawing.SystemColors.Info;
            this.lbDescription.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lbDescription.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbDescription.ForeColor = System.Drawing.Color.Black;
            this.lbDescription.Location = new System.Drawing.Point(0, 43);
            this.lbDescription.Name = "lbDescription";
            this.lbDescription.Size = new System.Drawing.Size(780, 18);
            this.lbDescription.TabIndex = 9;
            this.lbDescription.Text = "";
            // 
            // lbAnswer
            // 
            this.lbAnswer.BackColor = System.Drawing.Color.LightYellow;
            this.lbAnswer.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbAnswer.Location = new System.Drawing.Point(0, 0);
            this.lbAnswer.Name = "lbAnswer";
            this.lbAnswer.Padding = new System.Windows.Forms.Padding(5);
            this.lbAnswer.Size = new System.Drawing.Size(780, 43);
            this.lbAnswer.TabIndex = 6;
            this.lbAnswer.Text = "Answer: ";
            // 
            // panelPreviewChoice
            // 
            this.panelPreviewChoice.AutoSize = true;
            this.panelPreviewChoice.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelPreviewChoice.Controls.Add(this.panelPreviewQuestion);
            this.panelPreviewChoice.Controls.Add(this.panelPreviewCheck);
            this.panelPreviewChoice.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelPreviewChoice.Location = new System.Drawing.Point(5, 50);
            this.panelPreviewChoice.Name = "panelPreviewChoice";
            this.panelPreviewChoice.Padding = new System.Windows.Forms.Padding(5);
            this.panelPreviewChoice.Size = new System.Drawing.Size(782, 10);
            this.panelPreviewChoice.TabIndex = 10;
            // 
            // panelPreviewQuestion
            // 
            this.panelPreviewQuestion.AutoSize = true;
            this.panelPreviewQuestion.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelPreviewQuestion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelPreviewQuestion.Location = new System.Drawing.Point(55, 5);
            this.panelPreviewQuestion.MinimumSize = new System.Drawing.Size(500, 0);
            this.panelPreviewQuestion.Name = "panelPreviewQuestion";
            this.panelPreviewQuestion.Size = new System.Drawing.Size(722, 0);
            this.panelPreviewQuestion.TabIndex = 1;
            // 
            // panelPreviewCheck
            // 
            this.panelPreviewCheck.AutoSize = true;
            this.panelPreviewCheck.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelPreviewCheck.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelPreviewCheck.Location = new System.Drawing.Point(5, 5);
            this.panelPreviewCheck.MinimumSize = new System.Drawing.Size(50, 0);
            this.panelPreviewCheck.Name = "panelPreviewCheck";
            this.panelPreviewCheck.Size = new System.Drawing.Size(50, 0);
            this.panelPreviewCheck.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.AutoSize = true;
            this.panel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panel2.Controls.Add(this.lbQuestionContent);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(5, 32);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(782, 18);
            this.panel2.TabIndex = 9;
            // 
            // lbQuestionContent
            // 
            this.lbQuestionContent.BackColor = System.Drawing.Color.White;
            this.lbQuestionContent.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lbQuestionContent.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbQuestionContent.Location = new System.Drawing.Point(0, 0);
            this.lbQuestionContent.Name = "lbQuestionContent";
            this.lbQuestionContent.Size = new System.Drawing.Size(782, 18);
            this.lbQuestionContent.TabIndex = 0;
            this.lbQuestionContent.Text = "";
            // 
            // panel6
            // 
            this.panel6.AutoSize = true;
            this.panel6.Controls.Add(this.label5);
            this.panel6.Controls.Add(this.button2);
            this.panel6.Controls.Add(this.lbItemIndex);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel6.Location = new System.Drawing.Point(5, 0);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(782, 32);
            this.panel6.TabIndex = 0;
            // 
            // label5
            // 
            this.label5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label5.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.label5.Location = new System.Drawing.Point(0, 31);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(782, 1);
            this.label5.TabIndex = 3;
            // 
            // button2
            // 
            this.button2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button2.AutoSize = true;
            this.button2.Location = new System.Drawing.Point(659, 3);
            this.button2.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(118, 23);
            this.button2.TabIndex = 2;
            this.button2.Text = "Show Answer";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // lbItemIndex
            // 
            this.lbItemIndex.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.lbItemIndex.AutoSize = true;
            this.lbItemIndex.Location = new System.Drawing.Point(3, 8);
            this.lbItemIndex.Name = "lbItemIndex";
            this.lbItemIndex.Size = new System.Drawing.Size(57, 13);
            this.lbItemIndex.TabIndex = 0;
            this.lbItemIndex.Text = "Item 1 of 4";
            this.lbItemIndex.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // frmMultipleChoiceQuestion
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmMultipleChoiceQuestion";
            this.Text = "frmMultipleChoiceQuestion";
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.panelChoice.ResumeLayout(false);
            this.panelChoice.PerformLayout();
            this.panelQuestion.ResumeLayout(false);
            this.panelQuestion.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panelPreviewChoice.ResumeLayout(false);
            this.panelPreviewChoice.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Label lbItemIndex;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label labelExplanation;
        private System.Windows.Forms.Panel panelChoice;
        private System.Windows.Forms.Label label6;
        private AutoHeightRichTextBox rtbQuestion;
        private System.Windows.Forms.Panel panelQuestion;
        private System.Windows.Forms.Panel panelCheckBox;
        private AutoHeightRichTextBox rtbDescription;
        private System.Windows.Forms.Panel panel2;
        private AutoHeightRichTextBox lbQuestionContent;
        private System.Windows.Forms.Panel panel5;
        private AutoHeightRichTextBox lbDescription;
        private System.Windows.Forms.Label lbAnswer;
        private System.Windows.Forms.Panel panelPreviewChoice;
        private System.Windows.Forms.Panel panelPreviewQuestion;
        private System.Windows.Forms.Panel panelPreviewCheck;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panelQuestionContent;
        private System.Windows.Forms.Panel panelDelete;
    }
}
