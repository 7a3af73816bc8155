using System;

namespace QuateRen_Core.Models
{
    [Serializable]
    public class RectangleInfo
    {
        public int X { get; set; }
        public int Y { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
    }

    /// <summary>
    /// A drag-and-drop resource or target: its area on the background image.
    /// </summary>
    [Serializable]
    public class RecInfo
    {
        public int X { get; set; }
        public int Y { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
    }
}
