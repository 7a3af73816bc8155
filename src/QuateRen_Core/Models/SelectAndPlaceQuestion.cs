/*
 * A drag-and-drop question: Resouces and Targets are RecInfo areas on a background image, while
 * CorrectAnswers uses RectangleInfo, a separate type of the same shape, so areas can't move
 * between these lists without copying their fields. BackgroundImageConverter, which
 * HotAreaQuestion also uses, gives the grid a dropdown for BackgroundImage.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace QuateRen_Core.Models
{
    [Serializable]
    public class SelectAndPlaceQuestion : BaseQuestion
    {
        public enum DragTypeEnum
        {
            MoveOriginal,
            CopyOriginal
        }

        public SelectAndPlaceQuestion()
        {
            QuestionType = QuestionTypeEnum.DragAndDrop;
        }

        public DragTypeEnum DragType { get; set; }
        public int GroupIndex { get; set; }
        [TypeConverter(typeof(BackgroundImageConverter))]
        public string BackgroundImage { get; set; }
        [Browsable(false)]
        public string CorrectImageAnswer { get; set; }
        [Browsable(false)]
        public List<RecInfo> Resouces { get; set; } = new List<RecInfo>();
        [Browsable(false)]
        public List<RecInfo> Targets { get; set; } = new List<RecInfo>();
        [Browsable(false)]
        public List<RectangleInfo> CorrectAnswers { get; set; } = new List<RectangleInfo>();
    }

    /// <summary>
    /// Lets the grid pick "(Image)" to load a background image.
    /// </summary>
    public class BackgroundImageConverter : StringConverter
    {
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// The single standard value "(Image)" is only offered, not enforced: StringConverter's
        /// standard values are not exclusive, so the user can still type other text.
        /// </summary>
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return new StandardValuesCollection(new[] { "(Image)" });
        }
    }
}
