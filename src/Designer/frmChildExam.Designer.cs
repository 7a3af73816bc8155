namespace Designer
{
    partial class frmChildExam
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmChildExam));
            this.itemQuestionStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.newStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.moveupStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.moveDownStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.moveToStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator25 = new System.Windows.Forms.ToolStripSeparator();
            this.DelStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator26 = new System.Windows.Forms.ToolStripSeparator();
            this.propertyStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.itemQuestionStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // itemQuestionStrip1
            // 
            this.itemQuestionStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newStripMenuItem,
            this.toolStripSeparator1,
            this.moveupStripMenuItem,
            this.moveDownStripMenuItem,
            this.moveToStripMenuItem,
            this.toolStripSeparator25,
            this.DelStripMenuItem,
            this.toolStripSeparator26,
            this.propertyStripMenuItem});
            this.itemQuestionStrip1.Name = "node1QuestionStrip1";
            this.itemQuestionStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.itemQuestionStrip1.Size = new System.Drawing.Size(150, 154);
            this.itemQuestionStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.itemQuestionStrip1_Opening);
            // 
            // newStripMenuItem
            // 
            this.newStripMenuItem.Name = "newStripMenuItem";
            this.newStripMenuItem.Size = new System.Drawing.Size(149, 22);
            this.newStripMenuItem.Text = "New Question";
            this.newStripMenuItem.Click += new System.EventHandler(this.newStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(146, 6);
            // 
            // moveupStripMenuItem
            // 
            this.moveupStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("moveupStripMenuItem.Image")));
            this.moveupStripMenuItem.Name = "moveupStripMenuItem";
            this.moveupStripMenuItem.Size = new System.Drawing.Size(149, 22);
            this.moveupStripMenuItem.Text = "Move Up";
            this.moveupStripMenuItem.Click += new System.EventHandler(this.moveupStripMenuItem_Click);
            // 
            // moveDownStripMenuItem
            // 
            this.moveDownStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("moveDownStripMenuItem.Image")));
            this.moveDownStripMenuItem.Name = "moveDownStripMenuItem";
            this.moveDownStripMenuItem.Size = new System.Drawing.Size(149, 22);
            this.moveDownStripMenuItem.Text = "Move Down";
            this.moveDownStripMenuItem.Click += new System.EventHandler(this.moveDownStripMenuItem_Click);
            // 
            // moveToStripMenuItem
            // 
            this.moveToStripMenuItem.Name = "moveToStripMenuItem";
            this.moveToStripMenuItem.Size = new System.Drawing.Size(149, 22);
            this.moveToStripMenuItem.Text = "Move To...";
            this.moveToStripMenuItem.Click += new System.EventHandler(this.moveToStripMenuItem_Click);
            // 
            // toolStripSeparator25
            // 
            this.toolStripSeparator25.Name = "toolStripSeparator25";
            this.toolStripSeparator25.Size = new System.Drawing.Size(146, 6);
            // 
            // DelStripMenuItem
            // 
            this.DelStripMenuItem.Image = global::Designer.Properties.Resources.ic_delete;
            this.DelStripMenuItem.Name = "DelStripMenuItem";
            this.DelStripMenuItem.ShortcutKeyDisplayString = "Del";
            this.DelStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.DelStripMenuItem.Size = new System.Drawing.Size(149, 22);
            this.DelStripMenuItem.Text = "Delete";
            this.DelStripMenuItem.Click += new System.EventHandler(this.DelStripMenuItem_Click);
            // 
            // toolStripSeparator26
            // 
            this.toolStripSeparator26.Name = "toolStripSeparator26";
            this.toolStripSeparator26.Size = new System.Drawing.Size(146, 6);
            // 
            // propertyStripMenuItem
            // 
            this.propertyStripMenuItem.Image = global::Designer.Properties.Resources.ic_propeties;
            this.propertyStripMenuItem.Name = "propertyStripMenuItem";
            this.propertyStripMenuItem.ShortcutKeyDisplayString = "";
            this.propertyStripMenuItem.Size = new System.Drawing.Size(149, 22);
            this.propertyStripMenuItem.Text = "Property";
            // 
            // listView1
            // 
            this.listView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.listView1.ContextMenuStrip = this.itemQuestionStrip1;
            this.listView1.FullRowSelect = true;
            this.listView1.HideSelection = false;
            this.listView1.Location = new System.Drawing.Point(12, 12);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(776, 426);
            this.listView1.TabIndex = 0;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listView1_ColumnClick);
            this.listView1.SelectedIndexChanged += new System.EventHandler(this.listView1_SelectedIndexChanged);
            this.listView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listView1_KeyDown);
            this.listView1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listView1_MouseDoubleClick);
            this.listView1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listView1_MouseDown);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Item";
            this.columnHeader1.Width = 230;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Type";
            this.columnHeader2.Width = 233;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Section";
            this.columnHeader3.Width = 157;
            // 
            // frmChildExam
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.listView1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmChildExam";
            this.Text = "frmChildExam";
            this.itemQuestionStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ContextMenuStrip itemQuestionStrip1;
        private System.Windows.Forms.ToolStripMenuItem moveupStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem moveDownStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem moveToStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator25;
        private System.Windows.Forms.ToolStripMenuItem DelStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator26;
        private System.Windows.Forms.ToolStripMenuItem propertyStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem newStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
    }
}
