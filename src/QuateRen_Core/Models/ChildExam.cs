/*
 * A named group of questions inside an exam; Questions holds BaseQuestion subclasses, and Clone's
 * serialize-and-deserialize copy keeps each item's runtime type.
 */
using System;
using System.Collections.Generic;

namespace QuateRen_Core.Models
{
    [Serializable]
    public class ChildExam
    {
        public string Name { get; set; }
        /// <summary>
        /// 0 standard group, 1 case study.
        /// </summary>
        public int Type { get; set; }
        public string Description { get; set; } = "";
        public List<BaseQuestion> Questions { get; set; } = new List<BaseQuestion>();

        public object Clone()
        {
            return DeepCopy.Of(this);
        }
    }
}
