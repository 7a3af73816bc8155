// Stand-in for the PDF converter library the program uses to turn the exam's HTML into a PDF file.
// Here the HTML goes to Debian's wkhtmltopdf (apt-get install -y wkhtmltopdf), run headless; that
// build ignores --image-quality, so the image quality setting has no effect here.
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;

namespace ConvertToPdf
{
    public static class Pdf
    {
        /// <summary>
        /// pageSize is "A4" or "A3", margins in millimetres, imageQuality the JPEG quality (1-100) of
        /// the pictures. Throws when no PDF was written.
        /// </summary>
        public static void HtmlToPdf(string html, string pdfPath, string pageSize, bool landscape, decimal top, decimal right, decimal bottom, decimal left, int imageQuality)
        {
            string htmlPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + ".html");
            try
            {
                File.WriteAllText(htmlPath, html, new UTF8Encoding(false));
                if (File.Exists(pdfPath))
                {
                    File.Delete(pdfPath);
                }
                ProcessStartInfo info = new ProcessStartInfo("wkhtmltopdf")
                {
                    Arguments = string.Format(CultureInfo.InvariantCulture, "--quiet --encoding utf-8 --page-size {0} --orientation {1} -T {2}mm -R {3}mm -B {4}mm -L {5}mm --image-quality {6} \"{7}\" \"{8}\"",
                        pageSize, landscape ? "Landscape" : "Portrait", top, right, bottom, left, imageQuality, htmlPath, pdfPath),
                    UseShellExecute = false,
                    RedirectStandardError = true,
                    CreateNoWindow = true
                };
                info.EnvironmentVariables["QT_QPA_PLATFORM"] = "offscreen";
                using (Process process = Process.Start(info))
                {
                    string error = process.StandardError.ReadToEnd();
                    process.WaitForExit();
                    if (process.ExitCode != 0 || !File.Exists(pdfPath))
                    {
                        throw new IOException(pdfPath + " could not be written.\n" + error.Trim());
                    }
                }
            }
            finally
            {
                File.Delete(htmlPath);
            }
        }
    }
}
