/*
 * A bare form built from an exam, exposing two public integer fields, child and question.
 */
using System.Windows.Forms;
using QuateRen_Core.Models;

namespace Designer
{
    public partial class frmGoTo : Form
    {
        public frmGoTo(Exam exam)
        {
            InitializeComponent();
        }

        public int child;
        public int question;
    }
}
