namespace Designer
{
    partial class frmExam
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
            this.lbTitle = new System.Windows.Forms.Label();
            this.txtTitle = new System.Windows.Forms.TextBox();
            this.lbNumber = new System.Windows.Forms.Label();
            this.txtNumber = new System.Windows.Forms.TextBox();
            this.lbPassingScore = new System.Windows.Forms.Label();
            this.numPassingScore = new System.Windows.Forms.NumericUpDown();
            this.lbTimeLimit = new System.Windows.Forms.Label();
            this.numTimeLimit = new System.Windows.Forms.NumericUpDown();
            this.lbFileVersion = new System.Windows.Forms.Label();
            this.txtFileVersion = new System.Windows.Forms.TextBox();
            this.lbExamType = new System.Windows.Forms.Label();
            this.txtExamType = new System.Windows.Forms.TextBox();
            this.ckShowDescription = new System.Windows.Forms.CheckBox();
            this.lbSections = new System.Windows.Forms.Label();
            this.txtSections = new System.Windows.Forms.TextBox();
            this.lbDescription = new System.Windows.Forms.Label();
            this.rtbExamDescription = new System.Windows.Forms.RichTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.numPassingScore)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTimeLimit)).BeginInit();
            this.SuspendLayout();
            // 
            // lbTitle
            // 
            this.lbTitle.AutoSize = true;
            this.lbTitle.Location = new System.Drawing.Point(12, 15);
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Size = new System.Drawing.Size(90, 13);
            this.lbTitle.TabIndex = 0;
            this.lbTitle.Text = "Title:";
            // 
            // txtTitle
            // 
            this.txtTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTitle.Location = new System.Drawing.Point(120, 12);
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.Size = new System.Drawing.Size(660, 20);
            this.txtTitle.TabIndex = 1;
            this.txtTitle.TextChanged += new System.EventHandler(this.changeExam);
            this.txtTitle.Enter += new System.EventHandler(this.enterControl);
            this.txtTitle.Leave += new System.EventHandler(this.leaveControl);
            // 
            // lbNumber
            // 
            this.lbNumber.AutoSize = true;
            this.lbNumber.Location = new System.Drawing.Point(12, 41);
            this.lbNumber.Name = "lbNumber";
            this.lbNumber.Size = new System.Drawing.Size(90, 13);
            this.lbNumber.TabIndex = 2;
            this.lbNumber.Text = "Number:";
            // 
            // txtNumber
            // 
            this.txtNumber.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtNumber.Location = new System.Drawing.Point(120, 38);
            this.txtNumber.Name = "txtNumber";
            this.txtNumber.Size = new System.Drawing.Size(660, 20);
            this.txtNumber.TabIndex = 3;
            this.txtNumber.TextChanged += new System.EventHandler(this.changeExam);
            this.txtNumber.Enter += new System.EventHandler(this.enterControl);
            this.txtNumber.Leave += new System.EventHandler(this.leaveControl);
            // 
            // lbPassingScore
            // 
            this.lbPassingScore.AutoSize = true;
            this.lbPassingScore.Location = new System.Drawing.Point(12, 67);
            this.lbPassingScore.Name = "lbPassingScore";
            this.lbPassingScore.Size = new System.Drawing.Size(90, 13);
            this.lbPassingScore.TabIndex = 4;
            this.lbPassingScore.Text = "Passing Score:";
            // 
            // numPassingScore
            // 
            this.numPassingScore.Location = new System.Drawing.Point(120, 64);
            this.numPassingScore.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.numPassingScore.Name = "numPassingScore";
            this.numPassingScore.Size = new System.Drawing.Size(120, 20);
            this.numPassingScore.TabIndex = 5;
            this.numPassingScore.ValueChanged += new System.EventHandler(this.changeExam);
            this.numPassingScore.Enter += new System.EventHandler(this.enterControl);
            this.numPassingScore.Leave += new System.EventHandler(this.leaveControl);
            // 
            // lbTimeLimit
            // 
            this.lbTimeLimit.AutoSize = true;
            this.lbTimeLimit.Location = new System.Drawing.Point(12, 93);
            this.lbTimeLimit.Name = "lbTimeLimit";
            this.lbTimeLimit.Size = new System.Drawing.Size(90, 13);
            this.lbTimeLimit.TabIndex = 6;
            this.lbTimeLimit.Text = "Time Limit (min):";
            // 
            // numTimeLimit
            // 
            this.numTimeLimit.Location = new System.Drawing.Point(120, 90);
            this.numTimeLimit.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.numTimeLimit.Name = "numTimeLimit";
            this.numTimeLimit.Size = new System.Drawing.Size(120, 20);
            this.numTimeLimit.TabIndex = 7;
            this.numTimeLimit.ValueChanged += new System.EventHandler(this.changeExam);
            this.numTimeLimit.Enter += new System.EventHandler(this.enterControl);
            this.numTimeLimit.Leave += new System.EventHandler(this.leaveControl);
            // 
            // lbFileVersion
            // 
            this.lbFileVersion.AutoSize = true;
            this.lbFileVersion.Location = new System.Drawing.Point(12, 119);
            this.lbFileVersion.Name = "lbFileVersion";
            this.lbFileVersion.Size = new System.Drawing.Size(90, 13);
            this.lbFileVersion.TabIndex = 8;
            this.lbFileVersion.Text = "File Version:";
            // 
            // txtFileVersion
            // 
            this.txtFileVersion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFileVersion.Location = new System.Drawing.Point(120, 116);
            this.txtFileVersion.Name = "txtFileVersion";
            this.txtFileVersion.Size = new System.Drawing.Size(660, 20);
            this.txtFileVersion.TabIndex = 9;
            this.txtFileVersion.TextChanged += new System.EventHandler(this.changeExam);
            this.txtFileVersion.Enter += new System.EventHandler(this.enterControl);
            this.txtFileVersion.Leave += new System.EventHandler(this.leaveControl);
            // 
            // lbExamType
            // 
            this.lbExamType.AutoSize = true;
            this.lbExamType.Location = new System.Drawing.Point(12, 145);
            this.lbExamType.Name = "lbExamType";
            this.lbExamType.Size = new System.Drawing.Size(90, 13);
            this.lbExamType.TabIndex = 10;
            this.lbExamType.Text = "Exam Type:";
            // 
            // txtExamType
            // 
            this.txtExamType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtExamType.Location = new System.Drawing.Point(120, 142);
            this.txtExamType.Name = "txtExamType";
            this.txtExamType.Size = new System.Drawing.Size(660, 20);
            this.txtExamType.TabIndex = 11;
            this.txtExamType.TextChanged += new System.EventHandler(this.changeExam);
            this.txtExamType.Enter += new System.EventHandler(this.enterControl);
            this.txtExamType.Leave += new System.EventHandler(this.leaveControl);
            // 
            // ckShowDescription
            // 
            this.ckShowDescription.AutoSize = true;
            this.ckShowDescription.Location = new System.Drawing.Point(120, 168);
            this.ckShowDescription.Name = "ckShowDescription";
            this.ckShowDescription.Size = new System.Drawing.Size(110, 17);
            this.ckShowDescription.TabIndex = 12;
            this.ckShowDescription.Text = "Show description";
            this.ckShowDescription.UseVisualStyleBackColor = true;
            this.ckShowDescription.CheckedChanged += new System.EventHandler(this.changeExam);
            // 
            // lbSections
            // 
            this.lbSections.AutoSize = true;
            this.lbSections.Location = new System.Drawing.Point(12, 197);
            this.lbSections.Name = "lbSections";
            this.lbSections.Size = new System.Drawing.Size(90, 13);
            this.lbSections.TabIndex = 13;
            this.lbSections.Text = "Sections:";
            // 
            // txtSections
            // 
            this.txtSections.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSections.Location = new System.Drawing.Point(120, 194);
            this.txtSections.Multiline = true;
            this.txtSections.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtSections.Name = "txtSections";
            this.txtSections.Size = new System.Drawing.Size(660, 60);
            this.txtSections.TabIndex = 14;
            this.txtSections.TextChanged += new System.EventHandler(this.changeExam);
            this.txtSections.Enter += new System.EventHandler(this.enterControl);
            this.txtSections.Leave += new System.EventHandler(this.leaveControl);
            // 
            // lbDescription
            // 
            this.lbDescription.AutoSize = true;
            this.lbDescription.Location = new System.Drawing.Point(12, 263);
            this.lbDescription.Name = "lbDescription";
            this.lbDescription.Size = new System.Drawing.Size(63, 13);
            this.lbDescription.TabIndex = 15;
            this.lbDescription.Text = "Description:";
            // 
            // rtbExamDescription
            // 
            this.rtbExamDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rtbExamDescription.HideSelection = false;
            this.rtbExamDescription.Location = new System.Drawing.Point(12, 282);
            this.rtbExamDescription.Name = "rtbExamDescription";
            this.rtbExamDescription.Size = new System.Drawing.Size(768, 306);
            this.rtbExamDescription.TabIndex = 16;
            this.rtbExamDescription.Text = "";
            this.rtbExamDescription.SelectionChanged += new System.EventHandler(this.rtbExamDescription_SelectionChanged);
            this.rtbExamDescription.TextChanged += new System.EventHandler(this.changeExam);
            this.rtbExamDescription.Enter += new System.EventHandler(this.rtbExamDescription_Enter);
            this.rtbExamDescription.Leave += new System.EventHandler(this.rtbExamDescription_Leave);
            // 
            // frmExam
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.Controls.Add(this.rtbExamDescription);
            this.Controls.Add(this.lbDescription);
            this.Controls.Add(this.txtSections);
            this.Controls.Add(this.lbSections);
            this.Controls.Add(this.ckShowDescription);
            this.Controls.Add(this.txtExamType);
            this.Controls.Add(this.lbExamType);
            this.Controls.Add(this.txtFileVersion);
            this.Controls.Add(this.lbFileVersion);
            this.Controls.Add(this.numTimeLimit);
            this.Controls.Add(this.lbTimeLimit);
            this.Controls.Add(this.numPassingScore);
            this.Controls.Add(this.lbPassingScore);
            this.Controls.Add(this.txtNumber);
            this.Controls.Add(this.lbNumber);
            this.Controls.Add(this.txtTitle);
            this.Controls.Add(this.lbTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmExam";
            this.Text = "frmExam";
            ((System.ComponentModel.ISupportInitialize)(this.numPassingScore)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTimeLimit)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lbTitle;
        private System.Windows.Forms.TextBox txtTitle;
        private System.Windows.Forms.Label lbNumber;
        private System.Windows.Forms.TextBox txtNumber;
        private System.Windows.Forms.Label lbPassingScore;
        private System.Windows.Forms.NumericUpDown numPassingScore;
        private System.Windows.Forms.Label lbTimeLimit;
        private System.Windows.Forms.NumericUpDown numTimeLimit;
        private System.Windows.Forms.Label lbFileVersion;
        private System.Windows.Forms.TextBox txtFileVersion;
        private System.Windows.Forms.Label lbExamType;
        private System.Windows.Forms.TextBox txtExamType;
        private System.Windows.Forms.CheckBox ckShowDescription;
        private System.Windows.Forms.Label lbSections;
        private System.Windows.Forms.TextBox txtSections;
        private System.Windows.Forms.Label lbDescription;
        private System.Windows.Forms.RichTextBox rtbExamDescription;
    }
}
