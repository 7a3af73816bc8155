/*
 * Steps a find-next search forward through the listSearchEntiy list of exam, case-study and
 * question entries, and keeps its place between calls in the searchContext field. A call first
 * moves to the next remaining match inside the field that matched last. Otherwise it scans entries
 * from a start position, resuming inside the same question after a content or choice hit. Within
 * each entry it searches the content, then the choices for multiple-choice questions, then the
 * explanation. Each hit fills searchContext and either passes it to the open form for that type or
 * selects and highlights the entry's tree node, while indexOfGroupSearch and indexOfQuestionSearch
 * track the entry last targeted. When nothing further matches, a not-found message is shown and
 * the context is rewound to the entry under the selected tree node.
 */
#region

using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using TaldenexGo_Libs;
using TaldenexGo_Libs.Entity;
using Designer;
using Font = System.Drawing.Font;
using Image = System.Drawing.Image;
using System.Runtime.Versioning;
using System.Security.Policy;
#endregion

namespace QuateRen
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Called once per find-next request. text and rtbFindType are passed unchanged to
        /// Rtf2Html.AllIndexesOf for every field searched. Nothing is returned; the results are the
        /// updated searchContext, indexOfGroupSearch, indexOfQuestionSearch and oldIndex fields,
        /// plus whatever form search or tree selection the hit causes. A null searchContext starts
        /// a new search from the entry the trackers name.
        /// </summary>
        private void findDown_New(string text, RichTextBoxFinds rtbFindType)
        {
            // A non-null context holds the previous hit, so a repeated call can first move to the
            // next match inside that same field before scanning any entries.
            if (searchContext != null)
            {
                // Index_Detail is the zero-based position in ListIndex_AllFind of the match shown
                // last. Example: with three matches and Index_Detail 1, one match is left, so it
                // advances to 2. With Index_Detail 2 the field is used up and the entry scan below
                // runs instead. A context with no ListIndex_AllFind, like the one built after a
                // not-found search, also goes to the scan.
                if (searchContext.ListIndex_AllFind != null && searchContext.Index_Detail < searchContext.ListIndex_AllFind.Count - 1)
                {
                    // The increment comes before the offset below, because that offset is
                    // multiplied by the new index.
                    searchContext.Index_Detail += 1;
                    // The offset grows by difference_text_length for every match before this one,
                    // so later matches shift further, to the left when the difference is negative.
                    // Example: with matches at 5, 20 and 40 and a difference of 3, the third match
                    // is placed at 40 + 2 * 3 = 46.
                    searchContext.CurrentPosition = searchContext.ListIndex_AllFind[searchContext.Index_Detail] + searchContext.Index_Detail * difference_text_length;

                    // This is the same dispatch a first hit uses, driven by the stored Type. The
                    // form for that type gets the context when it is open and, except for Exam,
                    // still shows the entry the trackers name. Otherwise the entry's tree node is
                    // selected.
                    switch (searchContext.Type)
                    {
                        case SearchTypeEnum.Exam:
                            if (formExam != null)
                                formExam.Search(searchContext);
                            else
                            {
                                // The exam entry maps to the root tree node, Nodes[0].
                                treeView1.SelectedNode = treeView1.Nodes[0];
                                // recolorNode is called between selecting and colouring, so the
                                // Highlight and White colours set on the next two lines are
                                // applied after it.
                                recolorNode();
                                treeView1.Nodes[0].BackColor = SystemColors.Highlight;
                                treeView1.Nodes[0].ForeColor = Color.White;
                            }
                            // Exam hits on this path reset both trackers to -1. A later new search
                            // then skips the tracker lookup in the else branch below and starts
                            // from the first entry.
                            indexOfGroupSearch = -1;
                            indexOfQuestionSearch = -1;
                            break;
                        case SearchTypeEnum.CaseStudy:
                            // The case-study panel is used only when rtbCaseStudy exists and the
                            // trackers still name this entry. Otherwise the group node
                            // Nodes[0].Nodes[GroupExamIndex] is selected, because case studies map
                            // to level-1 nodes.
                            if (rtbCaseStudy != null && searchContext.GroupExamIndex == indexOfGroupSearch && searchContext.Index == indexOfQuestionSearch)
                                CaseStudyProcessSearch(searchContext);
                            else
                            {
                                treeView1.SelectedNode = treeView1.Nodes[0].Nodes[searchContext.GroupExamIndex];
                                recolorNode();
                                treeView1.Nodes[0].Nodes[searchContext.GroupExamIndex].BackColor = SystemColors.Highlight;
                                treeView1.Nodes[0].Nodes[searchContext.GroupExamIndex].ForeColor = Color.White;
                            }

                            // Trackers are set on both paths, so a following hit in the same entry
                            // passes the tracker check for the panel call.
                            indexOfGroupSearch = searchContext.GroupExamIndex;
                            indexOfQuestionSearch = searchContext.Index;
                            break;
                        case SearchTypeEnum.MultipleChoice:
                            // Question entries map to child Index - 1 under their group node, so
                            // the entry with Index 1 is the first child. Every question branch in
                            // this method uses the same mapping.
                            if (formSearchMultipleChoice != null && searchContext.GroupExamIndex == indexOfGroupSearch && searchContext.Index == indexOfQuestionSearch)
                                formSearchMultipleChoice.Search(searchContext);
                            else
                            {
                                treeView1.SelectedNode = treeView1.Nodes[0].Nodes[searchContext.GroupExamIndex].Nodes[searchContext.Index - 1];
                                recolorNode();
                                treeView1.Nodes[0].Nodes[searchContext.GroupExamIndex].Nodes[searchContext.Index - 1].BackColor = SystemColors.Highlight;
                                treeView1.Nodes[0].Nodes[searchContext.GroupExamIndex].Nodes[searchContext.Index - 1].ForeColor = Color.White;
                            }

                            indexOfGroupSearch = searchContext.GroupExamIndex;
                            indexOfQuestionSearch = searchContext.Index;
                            break;
                        // Same handling as multiple choice, using the select-and-place form.
                        case SearchTypeEnum.SelectAndPlace:
                            if (formSelectAndPlaceQuestion != null && searchContext.GroupExamIndex == indexOfGroupSearch && searchContext.Index == indexOfQuestionSearch)
                                formSelectAndPlaceQuestion.Search(searchContext);
                            else
                            {
                                treeView1.SelectedNode = treeView1.Nodes[0].Nodes[searchContext.GroupExamIndex].Nodes[searchContext.Index - 1];
                                recolorNode();
                                treeView1.Nodes[0].Nodes[searchContext.GroupExamIndex].Nodes[searchContext.Index - 1].BackColor = SystemColors.Highlight;
                                treeView1.Nodes[0].Nodes[searchContext.GroupExamIndex].Nodes[searchContext.Index - 1].ForeColor = Color.White;
                            }

                            indexOfGroupSearch = searchContext.GroupExamIndex;
                            indexOfQuestionSearch = searchContext.Index;
                            break;
                        // Same handling as multiple choice, using the hot-area form.
                        case SearchTypeEnum.HotArea:
                            if (formHotAreaQuestion != null && searchContext.GroupExamIndex == indexOfGroupSearch && searchContext.Index == indexOfQuestionSearch)
                                formHotAreaQuestion.Search(searchContext);
                            else
                            {
                                treeView1.SelectedNode = treeView1.Nodes[0].Nodes[searchContext.GroupExamIndex].Nodes[searchContext.Index - 1];
                                recolorNode();
                                treeView1.Nodes[0].Nodes[searchContext.GroupExamIndex].Nodes[searchContext.Index - 1].BackColor = SystemColors.Highlight;
                                treeView1.Nodes[0].Nodes[searchContext.GroupExamIndex].Nodes[searchContext.Index - 1].ForeColor = Color.White;
                            }
                            indexOfGroupSearch = searchContext.GroupExamIndex;
                            indexOfQuestionSearch = searchContext.Index;
                            break;
                    }
                    // Returning here keeps the entry scan from running while matches remain in the
                    // current field.
                    return;
                }
                else
                {
                    // Exam text and case studies have a single searchable field, so None sends
                    // the next pass to the following entry. Question types keep Question, Choice or
                    // Explain here so the resume rule below can continue inside the same question.
                    if (searchContext.Type == SearchTypeEnum.Exam || searchContext.Type == SearchTypeEnum.CaseStudy)
                        searchContext.FindDetail = FindDetailEnum.None;
                }
            }
            else
            {
                // First call of a search. The context starts before the first entry (-1), so the
                // scan begins at position 0 unless the trackers name an entry.
                searchContext = new SearchContext
                {
                    FindDetail = FindDetailEnum.None,
                    IndexOfListSearchEntity = -1,
                };
                // Both trackers at -1 mean no entry is being tracked, for example after an exam
                // hit in the branch above.
                if (!(this.indexOfGroupSearch == -1 && this.indexOfQuestionSearch == -1))
                {
                    SearchEntity findBy_IndexOfGroupSearch_;
                    // Looks up the tracked entry by group and question index. FirstOrDefault takes
                    // the first entry if the same key appears more than once.
                    findBy_IndexOfGroupSearch_ = listSearchEntiy.Where(x => x.GroupExamIndex == this.indexOfGroupSearch && x.Index == this.indexOfQuestionSearch).FirstOrDefault();
                    if (findBy_IndexOfGroupSearch_ != null)
                    {
                        // Storing one before the entry's position makes the start computed below
                        // equal that position. Example: an entry at position 7 stores 6, and the
                        // scan begins at 7 with that entry's content. With no matching entry the
                        // value stays -1 and the scan begins at 0.
                        searchContext.IndexOfListSearchEntity = listSearchEntiy.IndexOf(findBy_IndexOfGroupSearch_) - 1;
                    }
                }
                // Index_Choice -1 makes a later choice loop start at choice 0.
                searchContext.Index_Choice = -1;
                searchContext.IsChangeCondition = this.isChangeCondition;
            }

            // Only a stored position up to the list count lets the scan run. A value equal to
            // Count gives a start of Count + 1, so the loop body is skipped and the not-found path
            // runs.
            if (searchContext.IndexOfListSearchEntity <= listSearchEntiy.Count)
            {
                // By default the scan starts at the entry after the stored position. After an
                // Exam, CaseStudy or Explain hit it therefore moves on by one entry, and after a
                // not-found rewind it lands on the rewound entry itself.
                int _Start_IndexOfListSearchEntity = searchContext.IndexOfListSearchEntity + 1;
                // When a question's content or one of its choices has just matched, the search
                // resumes at that same entry. Its remaining choices and its explanation are then
                // searched before the next entry. After an explanation hit (Explain) or with a
                // None context, the search moves on to the next entry with a fresh context.
                if (searchContext.IndexOfListSearchEntity >= 0 &&
                    (searchContext.FindDetail == FindDetailEnum.Question || searchContext.FindDetail == FindDetailEnum.Choice))
                {
                    // Resuming at the same position keeps the context, including FindDetail and
                    // Index_Choice. The loop does not reset the context as long as oldIndex still
                    // equals this position.
                    _Start_IndexOfListSearchEntity = searchContext.IndexOfListSearchEntity;
                }
                else
                {
                    // This fresh context drops the old hit's Type, match list and positions.
                    // IndexOfListSearchEntity is not set here, but the start was already computed
                    // from the old value.
                    searchContext = new SearchContext
                    {
                        FindDetail = FindDetailEnum.None,
                        Index_Choice = -1,
                        IsChangeCondition = this.isChangeCondition
                    };
                }

                // isFound is set only by hits that leave the loop with break. Choice and explanation
                // hits return from the method instead. So the not-found block runs only when no
                // entry from the start position onward matched.
                bool isFound = false;
                // Entries are scanned in list order, up to the end of the list only. The scan does
                // not wrap to the beginning; the not-found branch rewinds to the selected tree
                // node instead.
                for (int k = _Start_IndexOfListSearchEntity; k < listSearchEntiy.Count; k++)
                {
                    SearchEntity item = listSearchEntiy[k];
                    // oldIndex marks the entry whose context is current. Entering a different
                    // entry calls GetSearchEntity with item by ref and resets the context to None,
                    // so that entry's content is searched first. Re-entering the same entry skips
                    // both steps, so item is the list element as stored and the resume state
                    // survives.
                    if (this.oldIndex != k)
                    {
                        GetSearchEntity(ref item);
                        this.oldIndex = k;
                        searchContext = new SearchContext
                        {
                            FindDetail = FindDetailEnum.None,
                            Index_Choice = -1,
                            IsChangeCondition = this.isChangeCondition
                        };
                    }
                    // On a hit, each case either sets isFound and breaks, or returns. A plain
                    // break on a miss leaves only the switch, so the loop goes on to the next
                    // entry.
                    switch (item.Type)
                    {
                        case SearchTypeEnum.Exam:
                            // The values AllIndexesOf returns are used as match start positions in
                            // the field, and a null or empty list counts as a miss.
                            List<int> allIndexesOf_Content = Rtf2Html.AllIndexesOf(item.Content, text, rtbFindType);
                            if (allIndexesOf_Content != null && allIndexesOf_Content.Count > 0)
                            {
                                searchContext.Type = SearchTypeEnum.Exam;
                                searchContext.FindDetail = FindDetailEnum.Question;
                                searchContext.GroupExamIndex = item.GroupExamIndex;
                                searchContext.Index = item.Index;
                                // Index_Detail 0 together with the full match list lets later
                                // calls step through the other matches in the branch at the top
                                // before scanning again. Length carries the search text length
                                // alongside CurrentPosition.
                                searchContext.Index_Detail = 0;
                                searchContext.ListIndex_AllFind = allIndexesOf_Content;
                                searchContext.CurrentPosition = allIndexesOf_Content[searchContext.Index_Detail];
                                searchContext.Length = text.Length;
                                // The next call computes its start from this stored position.
                                searchContext.IndexOfListSearchEntity = k;

                                // The exam form gets the context whenever it is open, with no
                                // tracker check. The trackers are left unchanged on this path.
                                if (formExam != null)
                                    formExam.Search(searchContext);
                                else
                                {
                                    treeView1.SelectedNode = treeView1.Nodes[0];
                                    recolorNode();
                                    treeView1.Nodes[0].BackColor = SystemColors.Highlight;
                                    treeView1.Nodes[0].ForeColor = Color.White;
                                }
                                // isFound ends the for loop at the check after the switch.
                                isFound = true;
                            }
                            else break;
                            break;
                        case SearchTypeEnum.CaseStudy:
                            List<int> allIndexesOf_CaseStudyContent = Rtf2Html.AllIndexesOf(item.Content, text, rtbFindType);
                            if (allIndexesOf_CaseStudyContent != null && allIndexesOf_CaseStudyContent.Count > 0)
                            {
                                searchContext.Type = SearchTypeEnum.CaseStudy;
                                searchContext.FindDetail = FindDetailEnum.Question;
                                searchContext.GroupExamIndex = item.GroupExamIndex;
                                searchContext.Index = item.Index;
                                searchContext.Index_Detail = 0;
                                searchContext.ListIndex_AllFind = allIndexesOf_CaseStudyContent;
                                searchContext.CurrentPosition = allIndexesOf_CaseStudyContent[searchContext.Index_Detail];
                                searchContext.Length = text.Length;
                                searchContext.IndexOfListSearchEntity = k;

                                // The panel is used only when the trackers already name this
                                // entry. A first hit in another case study selects its group node
                                // instead.
                                if (rtbCaseStudy != null && item.GroupExamIndex == indexOfGroupSearch && item.Index == indexOfQuestionSearch)
                                    CaseStudyProcessSearch(searchContext);
                                else
                                {
                                    treeView1.SelectedNode = treeView1.Nodes[0].Nodes[searchContext.GroupExamIndex];
                                    recolorNode();
                                    treeView1.Nodes[0].Nodes[searchContext.GroupExamIndex].BackColor = SystemColors.Highlight;
                                    treeView1.Nodes[0].Nodes[searchContext.GroupExamIndex].ForeColor = Color.White;
                                }

                                indexOfGroupSearch = item.GroupExamIndex;
                                indexOfQuestionSearch = item.Index;
                                isFound = true;
                            }
                            else break;
                            break;
                        case SearchTypeEnum.MultipleChoice:
                            // Question content is searched only on a fresh entry. After a content
                            // hit FindDetail is Question, and the next call goes straight to the
                            // choices.
                            if (searchContext.FindDetail == FindDetailEnum.None)
                            {
                                List<int> allIndexesOf_Content_MP1 = Rtf2Html.AllIndexesOf(item.Content, text, rtbFindType);
                                if (allIndexesOf_Content_MP1 != null && allIndexesOf_Content_MP1.Count > 0)
                                {
                                    searchContext.Type = SearchTypeEnum.MultipleChoice;
                                    searchContext.FindDetail = FindDetailEnum.Question;
                                    searchContext.GroupExamIndex = item.GroupExamIndex;
                                    searchContext.Index = item.Index;
                                    searchContext.Index_Detail = 0;
                                    searchContext.ListIndex_AllFind = allIndexesOf_Content_MP1;
                                    searchContext.CurrentPosition = allIndexesOf_Content_MP1[searchContext.Index_Detail];
                                    searchContext.Length = text.Length;
                                    searchContext.IndexOfListSearchEntity = k;

                                    // The open form is reused only for the entry the trackers
                                    // name. A first hit in another question selects that
                                    // question's tree node.
                                    if (formSearchMultipleChoice != null && item.GroupExamIndex == indexOfGroupSearch && item.Index == indexOfQuestionSearch)
                                        formSearchMultipleChoice.Search(searchContext);
                                    else
                                    {
                                        treeView1.SelectedNode = treeView1.Nodes[0].Nodes[item.GroupExamIndex].Nodes[item.Index - 1];
                                        recolorNode();
                                        treeView1.Nodes[0].Nodes[item.GroupExamIndex].Nodes[item.Index - 1].BackColor = SystemColors.Highlight;
                                        treeView1.Nodes[0].Nodes[item.GroupExamIndex].Nodes[item.Index - 1].ForeColor = Color.White;
                                    }

                                    indexOfGroupSearch = item.GroupExamIndex;
                                    indexOfQuestionSearch = item.Index;
                                    isFound = true;
                                    // This break leaves the switch with isFound set, so the
                                    // choices are not searched in this call. The next call resumes
                                    // at this entry with FindDetail Question and goes straight to
                                    // the choices.
                                    break;
                                }
                            }
                            // With FindDetail Choice, choices are searched only while at least one
                            // remains after Index_Choice. After the last choice, the search falls
                            // through to the explanation.
                            if (item.Choices != null && item.Choices.Count > 0 &&
                                (searchContext.FindDetail == FindDetailEnum.None || searchContext.FindDetail == FindDetailEnum.Question || searchContext.Index_Choice < (item.Choices.Count - 1)))
                            {
                                // The loop starts after the last matched choice. Example: with
                                // four choices and Index_Choice 1, choices 2 and 3 are searched.
                                // From a fresh or Question context Index_Choice is -1, so all four
                                // are searched.
                                for (int i = searchContext.Index_Choice + 1; i < item.Choices.Count; i++)
                                {
                                    var choice = item.Choices[i];
                                    List<int> allIndexesOf_Content_MP2 = Rtf2Html.AllIndexesOf(choice, text, rtbFindType);
                                    if (allIndexesOf_Content_MP2 != null && allIndexesOf_Content_MP2.Count > 0)
                                    {
                                        searchContext.Type = SearchTypeEnum.MultipleChoice;
                                        searchContext.FindDetail = FindDetailEnum.Choice;
                                        searchContext.GroupExamIndex = item.GroupExamIndex;
                                        searchContext.Index = item.Index;
                                        searchContext.Index_Detail = 0;
                                        searchContext.ListIndex_AllFind = allIndexesOf_Content_MP2;
                                        searchContext.CurrentPosition = allIndexesOf_Content_MP2[searchContext.Index_Detail];
                                        searchContext.Length = text.Length;
                                        // Index_Choice records the matched choice so that the
                                        // resume continues after it.
                                        searchContext.Index_Choice = i;
                                        if (formSearchMultipleChoice != null)
                                        {
                                            // IndexOfListSearchEntity equals k when this call
                                            // resumed inside this entry. A choice hit in the
                                            // question already being searched therefore goes to
                                            // the open form even if the trackers name another
                                            // entry.
                                            if (searchContext.IndexOfListSearchEntity == k ||
                                                (item.GroupExamIndex == indexOfGroupSearch && item.Index == indexOfQuestionSearch))
                                            {
                                                searchContext.IndexOfListSearchEntity = k;
                                                formSearchMultipleChoice.Search(searchContext);
                                                // Choice hits return rather than set isFound, and
                                                // the trackers are not updated on this path.
                                                return;
                                            }
                                        }
                                        // Otherwise the question's tree node is selected and the
                                        // trackers move to it. After that, the next call's resume
                                        // at this entry can reach the open form.
                                        searchContext.IndexOfListSearchEntity = k;
                                        treeView1.SelectedNode = treeView1.Nodes[0].Nodes[item.GroupExamIndex].Nodes[item.Index - 1];
                                        recolorNode();
                                        treeView1.Nodes[0].Nodes[item.GroupExamIndex].Nodes[item.Index - 1].BackColor = SystemColors.Highlight;
                                        treeView1.Nodes[0].Nodes[item.GroupExamIndex].Nodes[item.Index - 1].ForeColor = Color.White;

                                        indexOfGroupSearch = item.GroupExamIndex;
                                        indexOfQuestionSearch = item.Index;
                                        return;
                                    }
                                }
                            }
                            // The explanation is searched last. Its hit sets Explain, which sends
                            // the next call on to the following entry once these matches are used
                            // up.
                            List<int> allIndexesOf_Content_MP3 = Rtf2Html.AllIndexesOf(item.Explain, text, rtbFindType);
                            // An explanation hit stores Explain, so the next call does not resume
                            // here and moves to the following entry once these matches are used
                            // up.
                            if (allIndexesOf_Content_MP3 != null && allIndexesOf_Content_MP3.Count > 0)
                            {
                                searchContext.Type = SearchTypeEnum.MultipleChoice;
                                searchContext.FindDetail = FindDetailEnum.Explain;
                                searchContext.GroupExamIndex = item.GroupExamIndex;
                                searchContext.Index = item.Index;
                                searchContext.Index_Detail = 0;
                                searchContext.ListIndex_AllFind = allIndexesOf_Content_MP3;
                                searchContext.CurrentPosition = allIndexesOf_Content_MP3[searchContext.Index_Detail];
                                searchContext.Length = text.Length;

                                // The form check for an explanation hit is the same as for
                                // choices: either a resume inside this entry or tracker agreement.
                                if (formSearchMultipleChoice != null)
                                {
                                    if (searchContext.IndexOfListSearchEntity == k ||
                                        (item.GroupExamIndex == indexOfGroupSearch && item.Index == indexOfQuestionSearch))
                                    {
                                        searchContext.IndexOfListSearchEntity = k;
                                        formSearchMultipleChoice.Search(searchContext);
                                        return;
                                    }
                                }
                                searchContext.IndexOfListSearchEntity = k;
                                treeView1.SelectedNode = treeView1.Nodes[0].Nodes[item.GroupExamIndex].Nodes[item.Index - 1];
                                recolorNode();
                                treeView1.Nodes[0].Nodes[item.GroupExamIndex].Nodes[item.Index - 1].BackColor = SystemColors.Highlight;
                                treeView1.Nodes[0].Nodes[item.GroupExamIndex].Nodes[item.Index - 1].ForeColor = Color.White;

                                indexOfGroupSearch = item.GroupExamIndex;
                                indexOfQuestionSearch = item.Index;
                                return;
                            }
                            // No field of this question matched. Returning to None means the next
                            // entry is searched from its content.
                            searchContext.FindDetail = FindDetailEnum.None;
                            // Leaving the switch without isFound continues the loop at the next
                            // entry. That entry has a different index, so the loop resets the
                            // context for it.
                            break;
                        // Select-and-place questions have content and explanation only, with no
                        // choice stage. A resume with FindDetail Question goes straight to the
                        // explanation.
                        case SearchTypeEnum.SelectAndPlace:
                            if (searchContext.FindDetail == FindDetailEnum.None)
                            {
                                List<int> allIndexesOf_Content_MW1 = Rtf2Html.AllIndexesOf(item.Content, text, rtbFindType);
                                if (allIndexesOf_Content_MW1 != null && allIndexesOf_Content_MW1.Count > 0)
                                {
                                    searchContext.Type = SearchTypeEnum.SelectAndPlace;
                                    searchContext.FindDetail = FindDetailEnum.Question;
                                    searchContext.GroupExamIndex = item.GroupExamIndex;
                                    searchContext.Index = item.Index;
                                    searchContext.Index_Detail = 0;
                                    searchContext.ListIndex_AllFind = allIndexesOf_Content_MW1;
                                    searchContext.CurrentPosition = allIndexesOf_Content_MW1[searchContext.Index_Detail];
                                    searchContext.Length = text.Length;
                                    searchContext.IndexOfListSearchEntity = k;

                                    if (formSelectAndPlaceQuestion != null && item.GroupExamIndex == indexOfGroupSearch && item.Index == indexOfQuestionSearch)
                                        formSelectAndPlaceQuestion.Search(searchContext);
                                    else
                                    {
                                        treeView1.SelectedNode = treeView1.Nodes[0].Nodes[item.GroupExamIndex].Nodes[item.Index - 1];
                                        recolorNode();
                                        treeView1.Nodes[0].Nodes[item.GroupExamIndex].Nodes[item.Index - 1].BackColor = SystemColors.Highlight;
                                        treeView1.Nodes[0].Nodes[item.GroupExamIndex].Nodes[item.Index - 1].ForeColor = Color.White;
                                    }

                                    indexOfGroupSearch = item.GroupExamIndex;
                                    indexOfQuestionSearch = item.Index;
                                    isFound = true;
                                    break;
                                }
                            }

                            // This point is reached on a resume after a content hit, or on a fresh
                            // entry whose content had no match.
                            List<int> allIndexesOf_Content_MW2 = Rtf2Html.AllIndexesOf(item.Explain, text, rtbFindType);
                            if (allIndexesOf_Content_MW2 != null && allIndexesOf_Content_MW2.Count > 0)
                            {
                                searchContext.Type = SearchTypeEnum.SelectAndPlace;
                                searchContext.FindDetail = FindDetailEnum.Explain;
                                searchContext.GroupExamIndex = item.GroupExamIndex;
                                searchContext.Index = item.Index;
                                searchContext.Index_Detail = 0;
                                searchContext.ListIndex_AllFind = allIndexesOf_Content_MW2;
                                searchContext.CurrentPosition = allIndexesOf_Content_MW2[searchContext.Index_Detail];
                                searchContext.Length = text.Length;

                                // The open form is used when this call resumed inside the entry or
                                // when the trackers name it. Otherwise the tree node is selected
                                // below.
                                if (formSelectAndPlaceQuestion != null)
                                {
                                    if (searchContext.IndexOfListSearchEntity == k ||
                                        (item.GroupExamIndex == indexOfGroupSearch && item.Index == indexOfQuestionSearch))
                                    {
                                        searchContext.IndexOfListSearchEntity = k;
                                        formSelectAndPlaceQuestion.Search(searchContext);
                                        return;
                                    }
                                }
                                searchContext.IndexOfListSearchEntity = k;
                                treeView1.SelectedNode = treeView1.Nodes[0].Nodes[item.GroupExamIndex].Nodes[item.Index - 1];
                                recolorNode();
                                treeView1.Nodes[0].Nodes[item.GroupExamIndex].Nodes[item.Index - 1].BackColor = SystemColors.Highlight;
                                treeView1.Nodes[0].Nodes[item.GroupExamIndex].Nodes[item.Index - 1].ForeColor = Color.White;

                                indexOfGroupSearch = item.GroupExamIndex;
                                indexOfQuestionSearch = item.Index;
                                return;
                            }
                            // Resetting to None means the next entry is searched from its content.
                            searchContext.FindDetail = FindDetailEnum.None;
                            break;
                        // Hot-area questions follow the same content-then-explanation order as
                        // select-and-place, using formHotAreaQuestion.
                        case SearchTypeEnum.HotArea:
                            if (searchContext.FindDetail == FindDetailEnum.None)
                            {
                                List<int> allIndexesOf_Content_HA1 = Rtf2Html.AllIndexesOf(item.Content, text, rtbFindType);
                                if (allIndexesOf_Content_HA1 != null && allIndexesOf_Content_HA1.Count > 0)
                                {
                                    searchContext.Type = SearchTypeEnum.HotArea;
                                    searchContext.FindDetail = FindDetailEnum.Question;
                                    searchContext.GroupExamIndex = item.GroupExamIndex;
                                    searchContext.Index = item.Index;
                                    searchContext.Index_Detail = 0;
                                    searchContext.ListIndex_AllFind = allIndexesOf_Content_HA1;
                                    searchContext.CurrentPosition = allIndexesOf_Content_HA1[searchContext.Index_Detail];
                                    searchContext.Length = text.Length;
                                    searchContext.IndexOfListSearchEntity = k;

                                    if (formHotAreaQuestion != null && item.GroupExamIndex == indexOfGroupSearch && item.Index == indexOfQuestionSearch)
                                        formHotAreaQuestion.Search(searchContext);
                                    else
                                    {
                                        treeView1.SelectedNode = treeView1.Nodes[0].Nodes[item.GroupExamIndex].Nodes[item.Index - 1];
                                        recolorNode();
                                        treeView1.Nodes[0].Nodes[item.GroupExamIndex].Nodes[item.Index - 1].BackColor = SystemColors.Highlight;
                                        treeView1.Nodes[0].Nodes[item.GroupExamIndex].Nodes[item.Index - 1].ForeColor = Color.White;
                                    }

                                    indexOfGroupSearch = item.GroupExamIndex;
                                    indexOfQuestionSearch = item.Index;
                                    isFound = true;
                                    break;
                                }
                            }

                            // This point is reached on a resume after a content hit, or on a fresh
                            // entry whose content did not match.
                            List<int> allIndexesOf_Content_HA2 = Rtf2Html.AllIndexesOf(item.Explain, text, rtbFindType);
                            if (allIndexesOf_Content_HA2 != null && allIndexesOf_Content_HA2.Count > 0)
                            {
                                searchContext.Type = SearchTypeEnum.HotArea;
                                searchContext.FindDetail = FindDetailEnum.Explain;
                                searchContext.GroupExamIndex = item.GroupExamIndex;
                                searchContext.Index = item.Index;
                                searchContext.Index_Detail = 0;
                                searchContext.ListIndex_AllFind = allIndexesOf_Content_HA2;
                                searchContext.CurrentPosition = allIndexesOf_Content_HA2[searchContext.Index_Detail];
                                searchContext.Length = text.Length;

                                if (formHotAreaQuestion != null)
                                {
                                    if (searchContext.IndexOfListSearchEntity == k ||
                                        (item.GroupExamIndex == indexOfGroupSearch && item.Index == indexOfQuestionSearch))
                                    {
                                        searchContext.IndexOfListSearchEntity = k;
                                        formHotAreaQuestion.Search(searchContext);
                                        return;
                                    }
                                }
                                searchContext.IndexOfListSearchEntity = k;
                                treeView1.SelectedNode = treeView1.Nodes[0].Nodes[item.GroupExamIndex].Nodes[item.Index - 1];
                                recolorNode();
                                treeView1.Nodes[0].Nodes[item.GroupExamIndex].Nodes[item.Index - 1].BackColor = SystemColors.Highlight;
                                treeView1.Nodes[0].Nodes[item.GroupExamIndex].Nodes[item.Index - 1].ForeColor = Color.White;

                                indexOfGroupSearch = item.GroupExamIndex;
                                indexOfQuestionSearch = item.Index;
                                return;
                            }

                            // Resetting to None means the next entry is searched from its content.
                            searchContext.FindDetail = FindDetailEnum.None;
                            break;
                        // Entries of any other type are skipped without being searched.
                        default:
                            break;
                    }
                    // Stops the scan at the first entry that produced a content hit.
                    if (isFound) break;
                }

                // Reached only when the scan ended without a hit, because choice and explanation
                // hits returned earlier.
                if (!isFound)
                {
                    showNotFoundMessage(text);

                    isCreateNewQuestion = false;
                    // Maps the selected tree node back to an entry key. Level 1 is a group node,
                    // taken as Index 0. Level 2 is a question whose zero-based node index is one
                    // below its Index. Example: the third question under group 1 gives group 1,
                    // Index 3. With no selection, or the root selected, both values stay -1.
                    int _GroupExamIndex = -1;
                    int _Index = -1;
                    if (treeView1.SelectedNode != null)
                    {
                        if (treeView1.SelectedNode.Level == 1)
                        {
                            _GroupExamIndex = treeView1.SelectedNode.Index;
                            _Index = 0;
                        }
                        else if (treeView1.SelectedNode.Level == 2)
                        {
                            _GroupExamIndex = treeView1.SelectedNode.Parent.Index;
                            _Index = treeView1.SelectedNode.Index + 1;
                        }
                    }
                    // With -1 keys, or a key that no entry has, nothing is found and the root node
                    // is selected below.
                    var findBy_GroupExamIndex_And_Index = listSearchEntiy.Where(x => x.GroupExamIndex == _GroupExamIndex && x.Index == _Index).FirstOrDefault();
                    if (findBy_GroupExamIndex_And_Index != null)
                    {
                        // Position minus one, so the following call starts at this entry itself,
                        // with FindDetail None so its content is searched first.
                        searchContext = new SearchContext
                        {
                            Type = findBy_GroupExamIndex_And_Index.Type,
                            FindDetail = FindDetailEnum.None,
                            GroupExamIndex = findBy_GroupExamIndex_And_Index.GroupExamIndex,
                            Index = findBy_GroupExamIndex_And_Index.Index,
                            IndexOfListSearchEntity = this.listSearchEntiy.IndexOf(findBy_GroupExamIndex_And_Index) - 1,
                        };

                        // Index 0 is the group-level entry, so its group node is selected. A
                        // positive Index selects the question node under the group.
                        if (findBy_GroupExamIndex_And_Index.Index > 0)
                        {
                            treeView1.SelectedNode = treeView1.Nodes[0].Nodes[findBy_GroupExamIndex_And_Index.GroupExamIndex].Nodes[findBy_GroupExamIndex_And_Index.Index - 1];
                            recolorNode();
                            treeView1.Nodes[0].Nodes[findBy_GroupExamIndex_And_Index.GroupExamIndex].Nodes[findBy_GroupExamIndex_And_Index.Index - 1].BackColor = SystemColors.Highlight;
                            treeView1.Nodes[0].Nodes[findBy_GroupExamIndex_And_Index.GroupExamIndex].Nodes[findBy_GroupExamIndex_And_Index.Index - 1].ForeColor = Color.White;
                        }
                        else
                        {
                            treeView1.SelectedNode = treeView1.Nodes[0].Nodes[findBy_GroupExamIndex_And_Index.GroupExamIndex];
                            recolorNode();
                            treeView1.Nodes[0].Nodes[findBy_GroupExamIndex_And_Index.GroupExamIndex].BackColor = SystemColors.Highlight;
                            treeView1.Nodes[0].Nodes[findBy_GroupExamIndex_And_Index.GroupExamIndex].ForeColor = Color.White;
                        }
                    }
                    else
                    {
                        // No entry matches the selected node, so the root node is selected.
                        // searchContext keeps its last state in this case.
                        treeView1.SelectedNode = treeView1.Nodes[0];
                        recolorNode();
                        treeView1.Nodes[0].BackColor = SystemColors.Highlight;
                        treeView1.Nodes[0].ForeColor = Color.White;
                    }

                    // Focus goes back to the find box of fFind when that form exists.
                    if (fFind != null)
                        fFind.focus_tbFind();
                }
            }
        }
    }
}
