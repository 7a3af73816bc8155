/*
 * Holds the fields that every question kind shares and lets a property grid edit them.
 * Browsable(false) hides most of them, so Section and Complexity are the ones the base shows.
 * Section's dropdown comes from SectionConverter, which reads the choices from the edited
 * question's own Sections list. Clone deep-copies through DeepCopy, so every subclass also needs
 * [Serializable].
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace QuateRen_Core.Models
{
    [Serializable]
    public class BaseQuestion
    {
        public enum QuestionTypeEnum
        {
            MultipleChoice,
            DragAndDrop,
            HotArea
        }

        [Browsable(false)]
        public QuestionTypeEnum QuestionType { get; set; }
        [Browsable(false)]
        public string Question { get; set; } = "";
        [Browsable(false)]
        public string ExplanationReference { get; set; } = "";
        /// <summary>
        /// The exam's sections, offered by the grid for Section.
        /// </summary>
        [Browsable(false)]
        public List<string> Sections { get; set; }
        [TypeConverter(typeof(SectionConverter))]
        public string Section { get; set; }
        public int Complexity { get; set; }

        public virtual object Clone()
        {
            return DeepCopy.Of(this);
        }
    }

    public class SectionConverter : StringConverter
    {
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // A null context, an instance that is not a BaseQuestion, or a null Sections list each
            // give an empty dropdown rather than an error.
            BaseQuestion question = context == null ? null : context.Instance as BaseQuestion;
            return new StandardValuesCollection(question == null || question.Sections == null ? new List<string>() : question.Sections);
        }
    }
}
