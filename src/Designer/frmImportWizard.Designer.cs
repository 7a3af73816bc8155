namespace Designer
{
    partial class frmImportWizard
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
            this.pnSelectFile = new System.Windows.Forms.Panel();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.tbFilePath = new System.Windows.Forms.TextBox();
            this.lblSelectFile = new System.Windows.Forms.Label();
            this.pnSelectGroups = new System.Windows.Forms.Panel();
            this.clbGroups = new System.Windows.Forms.CheckedListBox();
            this.lblSelectGroups = new System.Windows.Forms.Label();
            this.btnBack = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pnSelectFile.SuspendLayout();
            this.pnSelectGroups.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnSelectFile
            // 
            this.pnSelectFile.Controls.Add(this.btnBrowse);
            this.pnSelectFile.Controls.Add(this.tbFilePath);
            this.pnSelectFile.Controls.Add(this.lblSelectFile);
            this.pnSelectFile.Location = new System.Drawing.Point(12, 12);
            this.pnSelectFile.Name = "pnSelectFile";
            this.pnSelectFile.Size = new System.Drawing.Size(460, 250);
            this.pnSelectFile.TabIndex = 0;
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(385, 30);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(75, 23);
            this.btnBrowse.TabIndex = 2;
            this.btnBrowse.Text = "Browse...";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // tbFilePath
            // 
            this.tbFilePath.Location = new System.Drawing.Point(0, 32);
            this.tbFilePath.Name = "tbFilePath";
            this.tbFilePath.Size = new System.Drawing.Size(379, 20);
            this.tbFilePath.TabIndex = 1;
            // 
            // lblSelectFile
            // 
            this.lblSelectFile.AutoSize = true;
            this.lblSelectFile.Location = new System.Drawing.Point(0, 8);
            this.lblSelectFile.Name = "lblSelectFile";
            this.lblSelectFile.Size = new System.Drawing.Size(196, 13);
            this.lblSelectFile.TabIndex = 0;
            this.lblSelectFile.Text = "Select the exam file to import from:";
            // 
            // pnSelectGroups
            // 
            this.pnSelectGroups.Controls.Add(this.clbGroups);
            this.pnSelectGroups.Controls.Add(this.lblSelectGroups);
            this.pnSelectGroups.Location = new System.Drawing.Point(12, 12);
            this.pnSelectGroups.Name = "pnSelectGroups";
            this.pnSelectGroups.Size = new System.Drawing.Size(460, 250);
            this.pnSelectGroups.TabIndex = 1;
            this.pnSelectGroups.Visible = false;
            // 
            // clbGroups
            // 
            this.clbGroups.CheckOnClick = true;
            this.clbGroups.FormattingEnabled = true;
            this.clbGroups.Location = new System.Drawing.Point(0, 32);
            this.clbGroups.Name = "clbGroups";
            this.clbGroups.Size = new System.Drawing.Size(460, 214);
            this.clbGroups.TabIndex = 1;
            // 
            // lblSelectGroups
            // 
            this.lblSelectGroups.AutoSize = true;
            this.lblSelectGroups.Location = new System.Drawing.Point(0, 8);
            this.lblSelectGroups.Name = "lblSelectGroups";
            this.lblSelectGroups.Size = new System.Drawing.Size(160, 13);
            this.lblSelectGroups.TabIndex = 0;
            this.lblSelectGroups.Text = "Select the groups to import:";
            // 
            // btnBack
            // 
            this.btnBack.Enabled = false;
            this.btnBack.Location = new System.Drawing.Point(235, 276);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(75, 23);
            this.btnBack.TabIndex = 2;
            this.btnBack.Text = "< Back";
            this.btnBack.UseVisualStyleBackColor = true;
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // btnNext
            // 
            this.btnNext.Location = new System.Drawing.Point(316, 276);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(75, 23);
            this.btnNext.TabIndex = 3;
            this.btnNext.Text = "Next >";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(397, 276);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmImportWizard
            // 
            this.AcceptButton = this.btnNext;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(484, 311);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.pnSelectGroups);
            this.Controls.Add(this.pnSelectFile);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmImportWizard";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Import Wizard";
            this.pnSelectFile.ResumeLayout(false);
            this.pnSelectFile.PerformLayout();
            this.pnSelectGroups.ResumeLayout(false);
            this.pnSelectGroups.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnSelectFile;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.TextBox tbFilePath;
        private System.Windows.Forms.Label lblSelectFile;
        private System.Windows.Forms.Panel pnSelectGroups;
        private System.Windows.Forms.CheckedListBox clbGroups;
        private System.Windows.Forms.Label lblSelectGroups;
        private System.Windows.Forms.Button btnBack;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Button btnCancel;
    }
}
