using System.Collections.Generic;

namespace TaldenexGo_Libs.Entity
{
    /// <summary>
    /// The plain text of one searchable item of the exam.
    /// </summary>
    public class SearchEntity
    {
        public SearchTypeEnum Type { get; set; }
        /// <summary>
        /// -1 for the exam's own description.
        /// </summary>
        public int GroupExamIndex { get; set; }
        /// <summary>
        /// 0 for a group, j + 1 for its question j.
        /// </summary>
        public int Index { get; set; }
        public string Content { get; set; }
        public string Explain { get; set; }
        public List<string> Choices { get; set; }
    }
}
