// Stand-in for DevExpress.Office.Utils.Units (DevExpress Office File API), which cannot be had
// here: only the conversion the program calls. Document units are 1/300 inch.
namespace DevExpress.Office.Utils
{
    public static class Units
    {
        public static float PixelsToDocumentsF(float value, float dpi)
        {
            return value * 300f / dpi;
        }
    }
}
