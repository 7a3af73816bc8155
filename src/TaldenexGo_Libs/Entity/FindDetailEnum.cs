namespace TaldenexGo_Libs.Entity
{
    public enum FindDetailEnum
    {
        /// <summary>
        /// Nothing matched yet in the current entry.
        /// </summary>
        None,
        Question,
        Choice,
        Explain
    }
}
