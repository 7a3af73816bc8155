using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using QuateRen_Core.Utils;

namespace Designer
{
    public partial class frmLoadImage : Form
    {
        /// <summary>
        /// The chosen image as base64, or the current one while nothing else is chosen.
        /// </summary>
        public string file;

        /// <summary>
        /// currentFile is the question's current image as base64, or null when it has none.
        /// </summary>
        public frmLoadImage(string currentFile)
        {
            InitializeComponent();
            file = currentFile;
            if (file != null)
            {
                pictureBox1.Image = ImageUtils.Base64ToImage(file);
            }
            btnOK.Enabled = file != null;
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                loadFile(openFileDialog1.FileName);
            }
        }

        /// <summary>
        /// A file that cannot be read as an image is refused: the message names it, and the shown
        /// image and file stay as they were.
        /// </summary>
        private void loadFile(string path)
        {
            Image image;
            try
            {
                using (FileStream stream = File.OpenRead(path))
                {
                    image = new Bitmap(Image.FromStream(stream));
                }
            }
            catch (Exception)
            {
                lbMessage.ForeColor = Color.Red;
                lbMessage.Text = Path.GetFileName(path) + " is not an image.";
                return;
            }
            file = ImageUtils.ConvertImageToBase64(image);
            pictureBox1.Image = image;
            lbMessage.ForeColor = SystemColors.ControlText;
            lbMessage.Text = Path.GetFileName(path);
            btnOK.Enabled = true;
        }
    }
}
