namespace Designer
{
    partial class frmPreview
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
            this.grpPaper = new System.Windows.Forms.GroupBox();
            this.lbSize = new System.Windows.Forms.Label();
            this.cbSize = new System.Windows.Forms.ComboBox();
            this.rbPortrait = new System.Windows.Forms.RadioButton();
            this.rbLandscape = new System.Windows.Forms.RadioButton();
            this.lbMargin = new System.Windows.Forms.Label();
            this.lbTop = new System.Windows.Forms.Label();
            this.txtTop = new System.Windows.Forms.NumericUpDown();
            this.lbRight = new System.Windows.Forms.Label();
            this.txtRight = new System.Windows.Forms.NumericUpDown();
            this.lbBottom = new System.Windows.Forms.Label();
            this.txtBottom = new System.Windows.Forms.NumericUpDown();
            this.lbLeft = new System.Windows.Forms.Label();
            this.txtLeft = new System.Windows.Forms.NumericUpDown();
            this.lbImageQuality = new System.Windows.Forms.Label();
            this.cbImageQuality = new System.Windows.Forms.ComboBox();
            this.grpContent = new System.Windows.Forms.GroupBox();
            this.ckQuestion = new System.Windows.Forms.CheckBox();
            this.cbAnswer = new System.Windows.Forms.CheckBox();
            this.cbExplan = new System.Windows.Forms.CheckBox();
            this.grpQuestions = new System.Windows.Forms.GroupBox();
            this.rbAll = new System.Windows.Forms.RadioButton();
            this.rbGroupExams = new System.Windows.Forms.RadioButton();
            this.clbGroups = new System.Windows.Forms.CheckedListBox();
            this.rbSections = new System.Windows.Forms.RadioButton();
            this.clbSections = new System.Windows.Forms.CheckedListBox();
            this.rbTakeRange = new System.Windows.Forms.RadioButton();
            this.lbFrom = new System.Windows.Forms.Label();
            this.txtFrom = new System.Windows.Forms.NumericUpDown();
            this.lbTo = new System.Windows.Forms.Label();
            this.txtTo = new System.Windows.Forms.NumericUpDown();
            this.lbTarget = new System.Windows.Forms.Label();
            this.txtTarget = new System.Windows.Forms.TextBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.btnExport = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.grpPaper.SuspendLayout();
            this.grpContent.SuspendLayout();
            this.grpQuestions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBottom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFrom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTo)).BeginInit();
            this.SuspendLayout();
            // 
            // grpPaper
            // 
            this.grpPaper.Controls.Add(this.lbSize);
            this.grpPaper.Controls.Add(this.cbSize);
            this.grpPaper.Controls.Add(this.rbPortrait);
            this.grpPaper.Controls.Add(this.rbLandscape);
            this.grpPaper.Controls.Add(this.lbMargin);
            this.grpPaper.Controls.Add(this.lbTop);
            this.grpPaper.Controls.Add(this.txtTop);
            this.grpPaper.Controls.Add(this.lbRight);
            this.grpPaper.Controls.Add(this.txtRight);
            this.grpPaper.Controls.Add(this.lbBottom);
            this.grpPaper.Controls.Add(this.txtBottom);
            this.grpPaper.Controls.Add(this.lbLeft);
            this.grpPaper.Controls.Add(this.txtLeft);
            this.grpPaper.Controls.Add(this.lbImageQuality);
            this.grpPaper.Controls.Add(this.cbImageQuality);
            this.grpPaper.Location = new System.Drawing.Point(12, 12);
            this.grpPaper.Name = "grpPaper";
            this.grpPaper.Size = new System.Drawing.Size(560, 120);
            this.grpPaper.TabIndex = 0;
            this.grpPaper.TabStop = false;
            this.grpPaper.Text = "Paper";
            // 
            // lbSize
            // 
            this.lbSize.AutoSize = true;
            this.lbSize.Location = new System.Drawing.Point(12, 27);
            this.lbSize.Name = "lbSize";
            this.lbSize.Size = new System.Drawing.Size(58, 13);
            this.lbSize.TabIndex = 0;
            this.lbSize.Text = "Paper size:";
            // 
            // cbSize
            // 
            this.cbSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSize.FormattingEnabled = true;
            this.cbSize.Items.AddRange(new object[] {
            "A4",
            "A3"});
            this.cbSize.Location = new System.Drawing.Point(110, 24);
            this.cbSize.Name = "cbSize";
            this.cbSize.Size = new System.Drawing.Size(80, 21);
            this.cbSize.TabIndex = 1;
            // 
            // rbPortrait
            // 
            this.rbPortrait.AutoSize = true;
            this.rbPortrait.Checked = true;
            this.rbPortrait.Location = new System.Drawing.Point(220, 25);
            this.rbPortrait.Name = "rbPortrait";
            this.rbPortrait.Size = new System.Drawing.Size(58, 17);
            this.rbPortrait.TabIndex = 2;
            this.rbPortrait.TabStop = true;
            this.rbPortrait.Text = "Portrait";
            this.rbPortrait.UseVisualStyleBackColor = true;
            // 
            // rbLandscape
            // 
            this.rbLandscape.AutoSize = true;
            this.rbLandscape.Location = new System.Drawing.Point(320, 25);
            this.rbLandscape.Name = "rbLandscape";
            this.rbLandscape.Size = new System.Drawing.Size(78, 17);
            this.rbLandscape.TabIndex = 3;
            this.rbLandscape.Text = "Landscape";
            this.rbLandscape.UseVisualStyleBackColor = true;
            // 
            // lbMargin
            // 
            this.lbMargin.AutoSize = true;
            this.lbMargin.Location = new System.Drawing.Point(12, 59);
            this.lbMargin.Name = "lbMargin";
            this.lbMargin.Size = new System.Drawing.Size(72, 13);
            this.lbMargin.TabIndex = 4;
            this.lbMargin.Text = "Margins (mm):";
            // 
            // lbTop
            // 
            this.lbTop.AutoSize = true;
            this.lbTop.Location = new System.Drawing.Point(110, 59);
            this.lbTop.Name = "lbTop";
            this.lbTop.Size = new System.Drawing.Size(40, 13);
            this.lbTop.TabIndex = 5;
            this.lbTop.Text = "Top:";
            // 
            // txtTop
            // 
            this.txtTop.Location = new System.Drawing.Point(158, 57);
            this.txtTop.Name = "txtTop";
            this.txtTop.Size = new System.Drawing.Size(52, 20);
            this.txtTop.TabIndex = 6;
            // 
            // lbRight
            // 
            this.lbRight.AutoSize = true;
            this.lbRight.Location = new System.Drawing.Point(222, 59);
            this.lbRight.Name = "lbRight";
            this.lbRight.Size = new System.Drawing.Size(40, 13);
            this.lbRight.TabIndex = 7;
            this.lbRight.Text = "Right:";
            // 
            // txtRight
            // 
            this.txtRight.Location = new System.Drawing.Point(270, 57);
            this.txtRight.Name = "txtRight";
            this.txtRight.Size = new System.Drawing.Size(52, 20);
            this.txtRight.TabIndex = 8;
            // 
            // lbBottom
            // 
            this.lbBottom.AutoSize = true;
            this.lbBottom.Location = new System.Drawing.Point(334, 59);
            this.lbBottom.Name = "lbBottom";
            this.lbBottom.Size = new System.Drawing.Size(40, 13);
            this.lbBottom.TabIndex = 9;
            this.lbBottom.Text = "Bottom:";
            // 
            // txtBottom
            // 
            this.txtBottom.Location = new System.Drawing.Point(382, 57);
            this.txtBottom.Name = "txtBottom";
            this.txtBottom.Size = new System.Drawing.Size(52, 20);
            this.txtBottom.TabIndex = 10;
            // 
            // lbLeft
            // 
            this.lbLeft.AutoSize = true;
            this.lbLeft.Location = new System.Drawing.Point(446, 59);
            this.lbLeft.Name = "lbLeft";
            this.lbLeft.Size = new System.Drawing.Size(40, 13);
            this.lbLeft.TabIndex = 11;
            this.lbLeft.Text = "Left:";
            // 
            // txtLeft
            // 
            this.txtLeft.Location = new System.Drawing.Point(494, 57);
            this.txtLeft.Name = "txtLeft";
            this.txtLeft.Size = new System.Drawing.Size(52, 20);
            this.txtLeft.TabIndex = 12;
            // 
            // lbImageQuality
            // 
            this.lbImageQuality.AutoSize = true;
            this.lbImageQuality.Location = new System.Drawing.Point(12, 91);
            this.lbImageQuality.Name = "lbImageQuality";
            this.lbImageQuality.Size = new System.Drawing.Size(72, 13);
            this.lbImageQuality.TabIndex = 13;
            this.lbImageQuality.Text = "Image quality:";
            // 
            // cbImageQuality
            // 
            this.cbImageQuality.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbImageQuality.FormattingEnabled = true;
            this.cbImageQuality.Items.AddRange(new object[] {
            "Highest",
            "High",
            "Medium",
            "Low"});
            this.cbImageQuality.Location = new System.Drawing.Point(110, 88);
            this.cbImageQuality.Name = "cbImageQuality";
            this.cbImageQuality.Size = new System.Drawing.Size(100, 21);
            this.cbImageQuality.TabIndex = 14;
            // 
            // grpContent
            // 
            this.grpContent.Controls.Add(this.ckQuestion);
            this.grpContent.Controls.Add(this.cbAnswer);
            this.grpContent.Controls.Add(this.cbExplan);
            this.grpContent.Location = new System.Drawing.Point(12, 140);
            this.grpContent.Name = "grpContent";
            this.grpContent.Size = new System.Drawing.Size(560, 52);
            this.grpContent.TabIndex = 1;
            this.grpContent.TabStop = false;
            this.grpContent.Text = "With";
            // 
            // ckQuestion
            // 
            this.ckQuestion.AutoSize = true;
            this.ckQuestion.Location = new System.Drawing.Point(15, 22);
            this.ckQuestion.Name = "ckQuestion";
            this.ckQuestion.Size = new System.Drawing.Size(68, 17);
            this.ckQuestion.TabIndex = 0;
            this.ckQuestion.Text = "Question";
            this.ckQuestion.UseVisualStyleBackColor = true;
            // 
            // cbAnswer
            // 
            this.cbAnswer.AutoSize = true;
            this.cbAnswer.Location = new System.Drawing.Point(130, 22);
            this.cbAnswer.Name = "cbAnswer";
            this.cbAnswer.Size = new System.Drawing.Size(61, 17);
            this.cbAnswer.TabIndex = 1;
            this.cbAnswer.Text = "Answer";
            this.cbAnswer.UseVisualStyleBackColor = true;
            // 
            // cbExplan
            // 
            this.cbExplan.AutoSize = true;
            this.cbExplan.Location = new System.Drawing.Point(245, 22);
            this.cbExplan.Name = "cbExplan";
            this.cbExplan.Size = new System.Drawing.Size(81, 17);
            this.cbExplan.TabIndex = 2;
            this.cbExplan.Text = "Explanation";
            this.cbExplan.UseVisualStyleBackColor = true;
            // 
            // grpQuestions
            // 
            this.grpQuestions.Controls.Add(this.rbAll);
            this.grpQuestions.Controls.Add(this.rbGroupExams);
            this.grpQuestions.Controls.Add(this.clbGroups);
            this.grpQuestions.Controls.Add(this.rbSections);
            this.grpQuestions.Controls.Add(this.clbSections);
            this.grpQuestions.Controls.Add(this.rbTakeRange);
            this.grpQuestions.Controls.Add(this.lbFrom);
            this.grpQuestions.Controls.Add(this.txtFrom);
            this.grpQuestions.Controls.Add(this.lbTo);
            this.grpQuestions.Controls.Add(this.txtTo);
            this.grpQuestions.Location = new System.Drawing.Point(12, 200);
            this.grpQuestions.Name = "grpQuestions";
            this.grpQuestions.Size = new System.Drawing.Size(560, 200);
            this.grpQuestions.TabIndex = 2;
            this.grpQuestions.TabStop = false;
            this.grpQuestions.Text = "Questions";
            // 
            // rbAll
            // 
            this.rbAll.AutoSize = true;
            this.rbAll.Checked = true;
            this.rbAll.Location = new System.Drawing.Point(15, 22);
            this.rbAll.Name = "rbAll";
            this.rbAll.Size = new System.Drawing.Size(36, 17);
            this.rbAll.TabIndex = 0;
            this.rbAll.TabStop = true;
            this.rbAll.Text = "All";
            this.rbAll.UseVisualStyleBackColor = true;
            this.rbAll.CheckedChanged += new System.EventHandler(this.rbAll_CheckedChanged);
            // 
            // rbGroupExams
            // 
            this.rbGroupExams.AutoSize = true;
            this.rbGroupExams.Location = new System.Drawing.Point(15, 47);
            this.rbGroupExams.Name = "rbGroupExams";
            this.rbGroupExams.Size = new System.Drawing.Size(59, 17);
            this.rbGroupExams.TabIndex = 1;
            this.rbGroupExams.Text = "Groups";
            this.rbGroupExams.UseVisualStyleBackColor = true;
            this.rbGroupExams.CheckedChanged += new System.EventHandler(this.rbAll_CheckedChanged);
            // 
            // clbGroups
            // 
            this.clbGroups.CheckOnClick = true;
            this.clbGroups.Enabled = false;
            this.clbGroups.FormattingEnabled = true;
            this.clbGroups.Location = new System.Drawing.Point(15, 70);
            this.clbGroups.Name = "clbGroups";
            this.clbGroups.Size = new System.Drawing.Size(170, 116);
            this.clbGroups.TabIndex = 2;
            // 
            // rbSections
            // 
            this.rbSections.AutoSize = true;
            this.rbSections.Location = new System.Drawing.Point(200, 47);
            this.rbSections.Name = "rbSections";
            this.rbSections.Size = new System.Drawing.Size(66, 17);
            this.rbSections.TabIndex = 3;
            this.rbSections.Text = "Sections";
            this.rbSections.UseVisualStyleBackColor = true;
            this.rbSections.CheckedChanged += new System.EventHandler(this.rbAll_CheckedChanged);
            // 
            // clbSections
            // 
            this.clbSections.CheckOnClick = true;
            this.clbSections.Enabled = false;
            this.clbSections.FormattingEnabled = true;
            this.clbSections.Location = new System.Drawing.Point(200, 70);
            this.clbSections.Name = "clbSections";
            this.clbSections.Size = new System.Drawing.Size(170, 116);
            this.clbSections.TabIndex = 4;
            // 
            // rbTakeRange
            // 
            this.rbTakeRange.AutoSize = true;
            this.rbTakeRange.Location = new System.Drawing.Point(385, 47);
            this.rbTakeRange.Name = "rbTakeRange";
            this.rbTakeRange.Size = new System.Drawing.Size(57, 17);
            this.rbTakeRange.TabIndex = 5;
            this.rbTakeRange.Text = "Range";
            this.rbTakeRange.UseVisualStyleBackColor = true;
            this.rbTakeRange.CheckedChanged += new System.EventHandler(this.rbAll_CheckedChanged);
            // 
            // lbFrom
            // 
            this.lbFrom.AutoSize = true;
            this.lbFrom.Location = new System.Drawing.Point(385, 74);
            this.lbFrom.Name = "lbFrom";
            this.lbFrom.Size = new System.Drawing.Size(33, 13);
            this.lbFrom.TabIndex = 6;
            this.lbFrom.Text = "From:";
            // 
            // txtFrom
            // 
            this.txtFrom.Enabled = false;
            this.txtFrom.Location = new System.Drawing.Point(430, 72);
            this.txtFrom.Name = "txtFrom";
            this.txtFrom.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txtFrom.Size = new System.Drawing.Size(60, 20);
            this.txtFrom.TabIndex = 7;
            this.txtFrom.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lbTo
            // 
            this.lbTo.AutoSize = true;
            this.lbTo.Location = new System.Drawing.Point(385, 102);
            this.lbTo.Name = "lbTo";
            this.lbTo.Size = new System.Drawing.Size(23, 13);
            this.lbTo.TabIndex = 8;
            this.lbTo.Text = "To:";
            // 
            // txtTo
            // 
            this.txtTo.Enabled = false;
            this.txtTo.Location = new System.Drawing.Point(430, 100);
            this.txtTo.Name = "txtTo";
            this.txtTo.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txtTo.Size = new System.Drawing.Size(60, 20);
            this.txtTo.TabIndex = 9;
            this.txtTo.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lbTarget
            // 
            this.lbTarget.AutoSize = true;
            this.lbTarget.Location = new System.Drawing.Point(12, 415);
            this.lbTarget.Name = "lbTarget";
            this.lbTarget.Size = new System.Drawing.Size(71, 13);
            this.lbTarget.TabIndex = 3;
            this.lbTarget.Text = "Target folder:";
            // 
            // txtTarget
            // 
            this.txtTarget.Location = new System.Drawing.Point(100, 412);
            this.txtTarget.Name = "txtTarget";
            this.txtTarget.Size = new System.Drawing.Size(390, 20);
            this.txtTarget.TabIndex = 4;
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(497, 410);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(75, 23);
            this.btnBrowse.TabIndex = 5;
            this.btnBrowse.Text = "Browse...";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // btnExport
            // 
            this.btnExport.Location = new System.Drawing.Point(416, 448);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(75, 23);
            this.btnExport.TabIndex = 6;
            this.btnExport.Text = "Export";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(497, 448);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // frmPreview
            // 
            this.AcceptButton = this.btnExport;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(584, 483);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnExport);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.txtTarget);
            this.Controls.Add(this.lbTarget);
            this.Controls.Add(this.grpQuestions);
            this.Controls.Add(this.grpContent);
            this.Controls.Add(this.grpPaper);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmPreview";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Export to PDF";
            this.grpPaper.ResumeLayout(false);
            this.grpPaper.PerformLayout();
            this.grpContent.ResumeLayout(false);
            this.grpContent.PerformLayout();
            this.grpQuestions.ResumeLayout(false);
            this.grpQuestions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBottom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFrom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.GroupBox grpPaper;
        private System.Windows.Forms.Label lbSize;
        private System.Windows.Forms.ComboBox cbSize;
        private System.Windows.Forms.RadioButton rbPortrait;
        private System.Windows.Forms.RadioButton rbLandscape;
        private System.Windows.Forms.Label lbMargin;
        private System.Windows.Forms.Label lbTop;
        private System.Windows.Forms.NumericUpDown txtTop;
        private System.Windows.Forms.Label lbRight;
        private System.Windows.Forms.NumericUpDown txtRight;
        private System.Windows.Forms.Label lbBottom;
        private System.Windows.Forms.NumericUpDown txtBottom;
        private System.Windows.Forms.Label lbLeft;
        private System.Windows.Forms.NumericUpDown txtLeft;
        private System.Windows.Forms.Label lbImageQuality;
        private System.Windows.Forms.ComboBox cbImageQuality;
        private System.Windows.Forms.GroupBox grpContent;
        private System.Windows.Forms.CheckBox ckQuestion;
        private System.Windows.Forms.CheckBox cbAnswer;
        private System.Windows.Forms.CheckBox cbExplan;
        private System.Windows.Forms.GroupBox grpQuestions;
        private System.Windows.Forms.RadioButton rbAll;
        private System.Windows.Forms.RadioButton rbGroupExams;
        private System.Windows.Forms.CheckedListBox clbGroups;
        private System.Windows.Forms.RadioButton rbSections;
        private System.Windows.Forms.CheckedListBox clbSections;
        private System.Windows.Forms.RadioButton rbTakeRange;
        private System.Windows.Forms.Label lbFrom;
        private System.Windows.Forms.NumericUpDown txtFrom;
        private System.Windows.Forms.Label lbTo;
        private System.Windows.Forms.NumericUpDown txtTo;
        private System.Windows.Forms.Label lbTarget;
        private System.Windows.Forms.TextBox txtTarget;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.Button btnExport;
        private System.Windows.Forms.Button btnCancel;
    }
}
