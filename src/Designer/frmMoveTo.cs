using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using QuateRen_Core.Models;
using TaldenexGo_Libs.Entity;

namespace Designer
{
    public partial class frmMoveTo : Form
    {
        public frmMoveTo()
        {
            InitializeComponent();
        }

        public List<object> items;
        public int nodeIndex;
    }
}
