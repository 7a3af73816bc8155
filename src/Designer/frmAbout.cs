using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using QuateRen_Core.Models;
using TaldenexGo_Libs.Entity;

namespace Designer
{
    public partial class frmAbout : Form
    {
        public frmAbout()
        {
            InitializeComponent();
        }
    }
}
