/*
 * A question answered by areas on a background image: Choices and CorrectAnswers are RectangleInfo
 * areas and are hidden from the grid. The constructor sets QuestionType so that the base's type
 * tag matches the class.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace QuateRen_Core.Models
{
    [Serializable]
    public class HotAreaQuestion : BaseQuestion
    {
        public HotAreaQuestion()
        {
            QuestionType = QuestionTypeEnum.HotArea;
        }

        [TypeConverter(typeof(BackgroundImageConverter))]
        public string BackgroundImage { get; set; }
        [Browsable(false)]
        public string CorrectImageAnswer { get; set; }
        [Browsable(false)]
        public string LastestImage { get; set; }
        [Browsable(false)]
        public List<RectangleInfo> Choices { get; set; } = new List<RectangleInfo>();
        [Browsable(false)]
        public List<RectangleInfo> CorrectAnswers { get; set; } = new List<RectangleInfo>();
    }
}
