using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using QuateRen_Core.Models;
using TaldenexGo_Libs.Entity;

namespace Designer
{
    public partial class frmFind : Form
    {
        public frmFind(QuateRen.frmMain.FindDelegate findDelegate)
        {
            InitializeComponent();
        }

        public void focus_tbFind()
        {
        }
    }
}
