using System.Collections.Generic;

namespace TaldenexGo_Libs.Entity
{
    /// <summary>
    /// Where Find or Replace stands: the entry searched, the field and the match in it.
    /// </summary>
    public class SearchContext
    {
        #region Entry

        public SearchTypeEnum Type { get; set; }
        public int GroupExamIndex { get; set; }
        /// <summary>
        /// 1-based question number; 0 for a group.
        /// </summary>
        public int Index { get; set; }
        public int IndexOfListSearchEntity { get; set; }

        #endregion

        #region Match

        public FindDetailEnum FindDetail { get; set; }
        public int Index_Choice { get; set; }
        public int Index_Detail { get; set; }
        public List<int> ListIndex_AllFind { get; set; }
        public int CurrentPosition { get; set; }
        public int Length { get; set; }
        public bool IsChangeCondition { get; set; }

        #endregion
    }
}
