/*
 * A choice question whose defaults describe four choices: NumberOfChoices is 4, LastChoiceLetter
 * is "D" and Choices has four empty strings. Nothing here keeps those three in step when one of
 * them changes, and CorrectAnswers starts empty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace QuateRen_Core.Models
{
    [Serializable]
    public class MultipleChoiceQuestion : BaseQuestion
    {
        public enum AnswerTypeEnum
        {
            SingleSelect,
            MultipleSelect
        }

        /// <summary>
        /// Sets the base's type tag to match the class.
        /// </summary>
        public MultipleChoiceQuestion()
        {
            QuestionType = QuestionTypeEnum.MultipleChoice;
        }

        public AnswerTypeEnum AnswerType { get; set; }
        public int NumberOfChoices { get; set; } = 4;
        public string LastChoiceLetter { get; set; } = "D";
        public bool AllowShuffleChoices { get; set; }
        [Browsable(false)]
        public List<string> Choices { get; set; } = new List<string> { "", "", "", "" };
        [Browsable(false)]
        public List<int> CorrectAnswers { get; set; } = new List<int>();
    }
}
