/*
 * Kinds of searchable item a SearchEntity's Type can name.
 */
namespace TaldenexGo_Libs.Entity
{
    public enum SearchTypeEnum
    {
        Exam,
        CaseStudy,
        MultipleChoice,
        SelectAndPlace,
        HotArea
    }
}
