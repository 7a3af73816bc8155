/*
 * Holds plain settings with no behaviour: a size and an image-quality choice as strings, an
 * orientation flag, four decimal values for the right, left, top and bottom sides, three on/off
 * flags and a target directory.
 */
namespace QuateRen_Core.Models
{
    public class ConverterConfig
    {
        public string cbSize { get; set; }
        public bool rbLandscape { get; set; }
        public decimal txtRight { get; set; }
        public decimal txtLeft { get; set; }
        public decimal txtTop { get; set; }
        public decimal txtBottom { get; set; }
        public string cbImageQuality { get; set; }
        public bool ckQuestionValue { get; set; }
        public bool cbAnswerValue { get; set; }
        public bool cbExplanValue { get; set; }
        public string targetDirectory { get; set; }
    }
}
