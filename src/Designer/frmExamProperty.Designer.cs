namespace Designer
{
    partial class frmExamProperty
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
            this.lbFilePath = new System.Windows.Forms.Label();
            this.lbFilePathValue = new System.Windows.Forms.Label();
            this.lbName = new System.Windows.Forms.Label();
            this.lbNameValue = new System.Windows.Forms.Label();
            this.lbTitle = new System.Windows.Forms.Label();
            this.lbTitleValue = new System.Windows.Forms.Label();
            this.lbNumber = new System.Windows.Forms.Label();
            this.lbNumberValue = new System.Windows.Forms.Label();
            this.lbFileVersion = new System.Windows.Forms.Label();
            this.lbFileVersionValue = new System.Windows.Forms.Label();
            this.lbCreated = new System.Windows.Forms.Label();
            this.lbCreatedValue = new System.Windows.Forms.Label();
            this.lbModified = new System.Windows.Forms.Label();
            this.lbModifiedValue = new System.Windows.Forms.Label();
            this.ckUsePassword = new System.Windows.Forms.CheckBox();
            this.lbPassword = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbFilePath
            // 
            this.lbFilePath.AutoSize = true;
            this.lbFilePath.Location = new System.Drawing.Point(12, 12);
            this.lbFilePath.Name = "lbFilePath";
            this.lbFilePath.Size = new System.Drawing.Size(80, 13);
            this.lbFilePath.TabIndex = 0;
            this.lbFilePath.Text = "File:";
            // 
            // lbFilePathValue
            // 
            this.lbFilePathValue.AutoEllipsis = true;
            this.lbFilePathValue.Location = new System.Drawing.Point(100, 12);
            this.lbFilePathValue.Name = "lbFilePathValue";
            this.lbFilePathValue.Size = new System.Drawing.Size(300, 13);
            this.lbFilePathValue.TabIndex = 1;
            // 
            // lbName
            // 
            this.lbName.AutoSize = true;
            this.lbName.Location = new System.Drawing.Point(12, 34);
            this.lbName.Name = "lbName";
            this.lbName.Size = new System.Drawing.Size(80, 13);
            this.lbName.TabIndex = 2;
            this.lbName.Text = "Name:";
            // 
            // lbNameValue
            // 
            this.lbNameValue.AutoEllipsis = true;
            this.lbNameValue.Location = new System.Drawing.Point(100, 34);
            this.lbNameValue.Name = "lbNameValue";
            this.lbNameValue.Size = new System.Drawing.Size(300, 13);
            this.lbNameValue.TabIndex = 3;
            // 
            // lbTitle
            // 
            this.lbTitle.AutoSize = true;
            this.lbTitle.Location = new System.Drawing.Point(12, 56);
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Size = new System.Drawing.Size(80, 13);
            this.lbTitle.TabIndex = 4;
            this.lbTitle.Text = "Title:";
            // 
            // lbTitleValue
            // 
            this.lbTitleValue.AutoEllipsis = true;
            this.lbTitleValue.Location = new System.Drawing.Point(100, 56);
            this.lbTitleValue.Name = "lbTitleValue";
            this.lbTitleValue.Size = new System.Drawing.Size(300, 13);
            this.lbTitleValue.TabIndex = 5;
            // 
            // lbNumber
            // 
            this.lbNumber.AutoSize = true;
            this.lbNumber.Location = new System.Drawing.Point(12, 78);
            this.lbNumber.Name = "lbNumber";
            this.lbNumber.Size = new System.Drawing.Size(80, 13);
            this.lbNumber.TabIndex = 6;
            this.lbNumber.Text = "Number:";
            // 
            // lbNumberValue
            // 
            this.lbNumberValue.AutoEllipsis = true;
            this.lbNumberValue.Location = new System.Drawing.Point(100, 78);
            this.lbNumberValue.Name = "lbNumberValue";
            this.lbNumberValue.Size = new System.Drawing.Size(300, 13);
            this.lbNumberValue.TabIndex = 7;
            // 
            // lbFileVersion
            // 
            this.lbFileVersion.AutoSize = true;
            this.lbFileVersion.Location = new System.Drawing.Point(12, 100);
            this.lbFileVersion.Name = "lbFileVersion";
            this.lbFileVersion.Size = new System.Drawing.Size(80, 13);
            this.lbFileVersion.TabIndex = 8;
            this.lbFileVersion.Text = "File Version:";
            // 
            // lbFileVersionValue
            // 
            this.lbFileVersionValue.AutoEllipsis = true;
            this.lbFileVersionValue.Location = new System.Drawing.Point(100, 100);
            this.lbFileVersionValue.Name = "lbFileVersionValue";
            this.lbFileVersionValue.Size = new System.Drawing.Size(300, 13);
            this.lbFileVersionValue.TabIndex = 9;
            // 
            // lbCreated
            // 
            this.lbCreated.AutoSize = true;
            this.lbCreated.Location = new System.Drawing.Point(12, 122);
            this.lbCreated.Name = "lbCreated";
            this.lbCreated.Size = new System.Drawing.Size(80, 13);
            this.lbCreated.TabIndex = 10;
            this.lbCreated.Text = "Created:";
            // 
            // lbCreatedValue
            // 
            this.lbCreatedValue.AutoEllipsis = true;
            this.lbCreatedValue.Location = new System.Drawing.Point(100, 122);
            this.lbCreatedValue.Name = "lbCreatedValue";
            this.lbCreatedValue.Size = new System.Drawing.Size(300, 13);
            this.lbCreatedValue.TabIndex = 11;
            // 
            // lbModified
            // 
            this.lbModified.AutoSize = true;
            this.lbModified.Location = new System.Drawing.Point(12, 144);
            this.lbModified.Name = "lbModified";
            this.lbModified.Size = new System.Drawing.Size(80, 13);
            this.lbModified.TabIndex = 12;
            this.lbModified.Text = "Modified:";
            // 
            // lbModifiedValue
            // 
            this.lbModifiedValue.AutoEllipsis = true;
            this.lbModifiedValue.Location = new System.Drawing.Point(100, 144);
            this.lbModifiedValue.Name = "lbModifiedValue";
            this.lbModifiedValue.Size = new System.Drawing.Size(300, 13);
            this.lbModifiedValue.TabIndex = 13;
            // 
            // ckUsePassword
            // 
            this.ckUsePassword.AutoSize = true;
            this.ckUsePassword.Location = new System.Drawing.Point(15, 174);
            this.ckUsePassword.Name = "ckUsePassword";
            this.ckUsePassword.Size = new System.Drawing.Size(95, 17);
            this.ckUsePassword.TabIndex = 14;
            this.ckUsePassword.Text = "Use password";
            this.ckUsePassword.UseVisualStyleBackColor = true;
            this.ckUsePassword.CheckedChanged += new System.EventHandler(this.ckUsePassword_CheckedChanged);
            // 
            // lbPassword
            // 
            this.lbPassword.AutoSize = true;
            this.lbPassword.Location = new System.Drawing.Point(12, 203);
            this.lbPassword.Name = "lbPassword";
            this.lbPassword.Size = new System.Drawing.Size(56, 13);
            this.lbPassword.TabIndex = 15;
            this.lbPassword.Text = "Password:";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(100, 200);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(300, 20);
            this.txtPassword.TabIndex = 16;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(244, 236);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 17;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(325, 236);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 18;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmExamProperty
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(414, 271);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.lbPassword);
            this.Controls.Add(this.ckUsePassword);
            this.Controls.Add(this.lbModifiedValue);
            this.Controls.Add(this.lbModified);
            this.Controls.Add(this.lbCreatedValue);
            this.Controls.Add(this.lbCreated);
            this.Controls.Add(this.lbFileVersionValue);
            this.Controls.Add(this.lbFileVersion);
            this.Controls.Add(this.lbNumberValue);
            this.Controls.Add(this.lbNumber);
            this.Controls.Add(this.lbTitleValue);
            this.Controls.Add(this.lbTitle);
            this.Controls.Add(this.lbNameValue);
            this.Controls.Add(this.lbName);
            this.Controls.Add(this.lbFilePathValue);
            this.Controls.Add(this.lbFilePath);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmExamProperty";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Exam Properties";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lbFilePath;
        private System.Windows.Forms.Label lbFilePathValue;
        private System.Windows.Forms.Label lbName;
        private System.Windows.Forms.Label lbNameValue;
        private System.Windows.Forms.Label lbTitle;
        private System.Windows.Forms.Label lbTitleValue;
        private System.Windows.Forms.Label lbNumber;
        private System.Windows.Forms.Label lbNumberValue;
        private System.Windows.Forms.Label lbFileVersion;
        private System.Windows.Forms.Label lbFileVersionValue;
        private System.Windows.Forms.Label lbCreated;
        private System.Windows.Forms.Label lbCreatedValue;
        private System.Windows.Forms.Label lbModified;
        private System.Windows.Forms.Label lbModifiedValue;
        private System.Windows.Forms.CheckBox ckUsePassword;
        private System.Windows.Forms.Label lbPassword;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
