/*
 * Converts images to and from Base64 text, and always writes PNG.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace QuateRen_Core.Utils
{
    public static class ImageUtils
    {
        public static Image Base64ToImage(string base64)
        {
            // Text that is not valid Base64 throws FormatException here.
            using (MemoryStream stream = new MemoryStream(Convert.FromBase64String(base64)))
            {
                // Copying into a new Bitmap lets the stream be disposed; an image from
                // Image.FromStream needs its stream to stay open for as long as the image lives.
                return new Bitmap(Image.FromStream(stream));
            }
        }

        public static string ConvertImageToBase64(Image image)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                new Bitmap(image).Save(stream, ImageFormat.Png);
                return Convert.ToBase64String(stream.ToArray());
            }
        }
    }
}
