namespace Designer
{
    partial class frmSelectQuestionType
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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rdbHotArea = new System.Windows.Forms.RadioButton();
            this.rdbDrag = new System.Windows.Forms.RadioButton();
            this.rdbMultiple = new System.Windows.Forms.RadioButton();
            this.rdbSingle = new System.Windows.Forms.RadioButton();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rdbHotArea);
            this.groupBox1.Controls.Add(this.rdbDrag);
            this.groupBox1.Controls.Add(this.rdbMultiple);
            this.groupBox1.Controls.Add(this.rdbSingle);
            this.groupBox1.Location = new System.Drawing.Point(12, 13);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(362, 122);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Question Type";
            // 
            // rdbHotArea
            // 
            this.rdbHotArea.AutoSize = true;
            this.rdbHotArea.Location = new System.Drawing.Point(17, 89);
            this.rdbHotArea.Name = "rdbHotArea";
            this.rdbHotArea.Size = new System.Drawing.Size(122, 17);
            this.rdbHotArea.TabIndex = 3;
            this.rdbHotArea.Text = "HOTSPOT Question";
            this.rdbHotArea.UseVisualStyleBackColor = true;
            // 
            // rdbDrag
            // 
            this.rdbDrag.AutoSize = true;
            this.rdbDrag.Location = new System.Drawing.Point(17, 66);
            this.rdbDrag.Name = "rdbDrag";
            this.rdbDrag.Size = new System.Drawing.Size(141, 17);
            this.rdbDrag.TabIndex = 2;
            this.rdbDrag.Text = "Drag And Drop Question";
            this.rdbDrag.UseVisualStyleBackColor = true;
            // 
            // rdbMultiple
            // 
            this.rdbMultiple.AutoSize = true;
            this.rdbMultiple.Location = new System.Drawing.Point(17, 43);
            this.rdbMultiple.Name = "rdbMultiple";
            this.rdbMultiple.Size = new System.Drawing.Size(156, 17);
            this.rdbMultiple.TabIndex = 1;
            this.rdbMultiple.Text = "MULTIPLE Select Question";
            this.rdbMultiple.UseVisualStyleBackColor = true;
            // 
            // rdbSingle
            // 
            this.rdbSingle.AutoSize = true;
            this.rdbSingle.Checked = true;
            this.rdbSingle.Location = new System.Drawing.Point(17, 20);
            this.rdbSingle.Name = "rdbSingle";
            this.rdbSingle.Size = new System.Drawing.Size(142, 17);
            this.rdbSingle.TabIndex = 0;
            this.rdbSingle.TabStop = true;
            this.rdbSingle.Text = "SINGLE Select Question";
            this.rdbSingle.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(218, 141);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(299, 141);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // frmSelectQuestionType
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(386, 172);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.groupBox1);
            this.HelpButton = true;
            this.MinimizeBox = false;
            this.Name = "frmSelectQuestionType";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "New Question";
            this.Load += new System.EventHandler(this.frmSelectQuestionType_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rdbHotArea;
        private System.Windows.Forms.RadioButton rdbDrag;
        private System.Windows.Forms.RadioButton rdbMultiple;
        private System.Windows.Forms.RadioButton rdbSingle;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
