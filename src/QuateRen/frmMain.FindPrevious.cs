/*
 * Moves a text search backwards through the exam's search entities and shows each match either in
 * an open editor form or by highlighting the matching node in treeView1. State lives between calls
 * in searchContext, oldIndex, indexOfGroupSearch and indexOfQuestionSearch. A call first steps
 * back through the match positions already found in one field. Only when those are used up does it
 * scan earlier fields and earlier entities. Within a question the fields are tried as explanation,
 * then choices from last to first, then content, and FindDetail records which field matched so the
 * next call can resume after it. When nothing more is found, a message is shown and the next
 * search is set to start from the entity of the selected tree node.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Linq;
using System.Windows.Forms;
using TaldenexGo_Libs;
using Entity = TaldenexGo_Libs.Entity;
using Designer;
using Newtonsoft.Json;
using TaldenexGo_Libs.Entity;

namespace QuateRen
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Runs one Find Previous step for text with the given match options. Each call shows at
        /// most one match and then returns, so repeated calls walk backwards. A null searchContext
        /// starts a new search from the remembered question or from the end of the list.
        /// </summary>
        private void findUp_New(string text, RichTextBoxFinds rtbFindType)
        {
            // With a context from an earlier call, the first choice is to move to the previous
            // match inside the same field before any scanning happens.
            if (searchContext != null)
            {
                // Index_Detail points into ListIndex_AllFind, the match positions of the field
                // last matched. Example: with three positions the scan shows entry 2, the next two
                // calls show entries 1 and 0 here, and the call after that finds Index_Detail at 0
                // and falls through to the scan below, keeping the old context.
                if (searchContext.Index_Detail > 0 && searchContext.ListIndex_AllFind != null)
                {
                    searchContext.Index_Detail -= 1;
                    // Only CurrentPosition changes; Type, group, question, FindDetail and Length
                    // stay as they were for the match that filled the list, so the dispatch below
                    // reaches the same question.
                    searchContext.CurrentPosition = searchContext.ListIndex_AllFind[searchContext.Index_Detail];
                    switch (searchContext.Type)
                    {
                        case SearchTypeEnum.Exam:
                            // For the exam title no group or question check is made: any open exam
                            // form takes the step.
                            if (formExam != null)
                                formExam.Search(searchContext);
                            else
                            {
                                treeView1.SelectedNode = treeView1.Nodes[0];
                                //Highlight tree node.
                                recolorNode();
                                treeView1.Nodes[0].BackColor = SystemColors.Highlight;
                                treeView1.Nodes[0].ForeColor = Color.White;
                            }
                            // With both at -1, a later fresh search skips the lookup of a
                            // remembered entity and starts at the end of the list.
                            indexOfGroupSearch = -1;
                            indexOfQuestionSearch = -1;
                            break;
                        case SearchTypeEnum.CaseStudy:
                            // The case study editor takes the step only when the remembered group
                            // and question are the ones this match belongs to; otherwise the group
                            // node is selected instead.
                            if (rtbCaseStudy != null && searchContext.GroupExamIndex == indexOfGroupSearch && searchContext.Index == indexOfQuestionSearch)
                                CaseStudyProcessSearch(searchContext);
                            else
                            {
                                // Case studies sit one level under the root, as child
                                // GroupExamIndex of Nodes[0].
                                treeView1.SelectedNode = treeView1.Nodes[0].Nodes[searchContext.GroupExamIndex];
                                //Highlight tree node.
                                recolorNode();
                                treeView1.Nodes[0].Nodes[searchContext.GroupExamIndex].BackColor = SystemColors.Highlight;
                                treeView1.Nodes[0].Nodes[searchContext.GroupExamIndex].ForeColor = Color.White;
                            }
                            // Remembering the group and question lets the next step pass the check
                            // above and go to the open editor.
                            indexOfGroupSearch = searchContext.GroupExamIndex;
                            indexOfQuestionSearch = searchContext.Index;
                            break;
                        case SearchTypeEnum.MultipleChoice:
                            // Multiple-choice, select-and-place and hot-area steps follow the same
                            // rule: the open form only for the remembered question, otherwise the
                            // question node.
                            if (formSearchMultipleChoice != null && searchContext.GroupExamIndex == indexOfGroupSearch && searchContext.Index == indexOfQuestionSearch)
                                formSearchMultipleChoice.Search(searchContext);
                            else
                            {
                                // Questions are the third level and Index is one-based: Index 3 in
                                // group 1 is Nodes[0].Nodes[1].Nodes[2].
                                treeView1.SelectedNode = treeView1.Nodes[0].Nodes[searchContext.GroupExamIndex].Nodes[searchContext.Index - 1];
                                //Highlight tree node.
                                recolorNode();
                                treeView1.Nodes[0].Nodes[searchContext.GroupExamIndex].Nodes[searchContext.Index - 1].BackColor = SystemColors.Highlight;
                                treeView1.Nodes[0].Nodes[searchContext.GroupExamIndex].Nodes[searchContext.Index - 1].ForeColor = Color.White;
                            }
                            indexOfGroupSearch = searchContext.GroupExamIndex;
                            indexOfQuestionSearch = searchContext.Index;
                            break;
                        case SearchTypeEnum.SelectAndPlace:
                            if (formSelectAndPlaceQuestion != null && searchContext.GroupExamIndex == indexOfGroupSearch && searchContext.Index == indexOfQuestionSearch)
                                formSelectAndPlaceQuestion.Search(searchContext);
                            else
                            {
                                treeView1.SelectedNode = treeView1.Nodes[0].Nodes[searchContext.GroupExamIndex].Nodes[searchContext.Index - 1];
                                //Highlight tree node.
                                recolorNode();
                                treeView1.Nodes[0].Nodes[searchContext.GroupExamIndex].Nodes[searchContext.Index - 1].BackColor = SystemColors.Highlight;
                                treeView1.Nodes[0].Nodes[searchContext.GroupExamIndex].Nodes[searchContext.Index - 1].ForeColor = Color.White;
                            }
                            indexOfGroupSearch = searchContext.GroupExamIndex;
                            indexOfQuestionSearch = searchContext.Index;
                            break;
                        case SearchTypeEnum.HotArea:
                            if (formHotAreaQuestion != null && searchContext.GroupExamIndex == indexOfGroupSearch && searchContext.Index == indexOfQuestionSearch)
                                formHotAreaQuestion.Search(searchContext);
                            else
                            {
                                treeView1.SelectedNode = treeView1.Nodes[0].Nodes[searchContext.GroupExamIndex].Nodes[searchContext.Index - 1];
                                //Highlight tree node.
                                recolorNode();
                                treeView1.Nodes[0].Nodes[searchContext.GroupExamIndex].Nodes[searchContext.Index - 1].BackColor = SystemColors.Highlight;
                                treeView1.Nodes[0].Nodes[searchContext.GroupExamIndex].Nodes[searchContext.Index - 1].ForeColor = Color.White;
                            }
                            indexOfGroupSearch = searchContext.GroupExamIndex;
                            indexOfQuestionSearch = searchContext.Index;
                            break;
                    }
                    // Returning here keeps the scan below from also running, so this call shows at
                    // most this one step.
                    return;
                }
            }
            else //Fist execute action click find next.
            {
                // First call of a search: the scan starts from a context with no field matched
                // yet.
                searchContext = new SearchContext();
                searchContext.FindDetail = FindDetailEnum.None;
                // Count makes the scan's first entity Count - 1, the last one; with 10 entities
                // the search starts at entry 9.
                searchContext.IndexOfListSearchEntity = listSearchEntiy.Count;

                // If a group or question is remembered as highlighted, the search starts at that
                // entity instead of at the end; the plus one below gives that, since the scan
                // begins one before the stored position.
                if (indexOfGroupSearch != -1 || indexOfQuestionSearch != -1)
                {
                    // Both indexes must match; when no entity does, the start stays at Count.
                    var currentEntity = listSearchEntiy.Where(x => x.GroupExamIndex == indexOfGroupSearch && x.Index == indexOfQuestionSearch).FirstOrDefault();
                    if (currentEntity != null)
                        searchContext.IndexOfListSearchEntity = listSearchEntiy.IndexOf(currentEntity) + 1;
                }

                // -1 means no choice has matched yet, so the choice loop starts from the last
                // choice.
                searchContext.Index_Choice = -1;
                searchContext.IsChangeCondition = isChangeCondition;
            }

            // A stored position above Count skips the whole scan, including the not-found
            // handling, and the call does nothing more.
            if (searchContext.IndexOfListSearchEntity <= listSearchEntiy.Count)
            {
                // The default start is the entity before the stored one: after a Question match at
                // entry 5 the stored value is 5, so the scan resumes at 4, and on the fresh path
                // Count gives Count - 1.
                int stepFor = searchContext.IndexOfListSearchEntity - 1;
                // After an Explain or Choice match the same entity is scanned again to reach its
                // remaining fields. A negative position goes to the else branch and gives
                // stepFor < 0. The loop then never runs and the call reports not found.
                if (searchContext.IndexOfListSearchEntity >= 0 && (searchContext.FindDetail == FindDetailEnum.Explain || searchContext.FindDetail == FindDetailEnum.Choice))
                    stepFor = searchContext.IndexOfListSearchEntity;
                else
                {
                    // Any other state is replaced here, after stepFor has already been taken from
                    // the old position, so the scan begins with no field marked as matched and all
                    // choices pending.
                    searchContext = new SearchContext();
                    searchContext.FindDetail = FindDetailEnum.None;
                    searchContext.Index_Choice = -1;
                    searchContext.IsChangeCondition = isChangeCondition;
                }
                bool isFind = false;
                // Walks entities from stepFor down to 0; the loop ends on a match that sets isFind
                // or on a return from inside a case.
                for (int j = stepFor; j >= 0; j--) //Search from the end.
                {
                    SearchEntity current = listSearchEntiy[j];
                    // oldIndex remembers the entity searched last, also across calls. When the
                    // scan resumes on that same entity after an Explain or Choice match, this
                    // block is skipped and the kept FindDetail and Index_Choice decide which
                    // fields remain.
                    if (oldIndex != j)
                    {
                        // current is passed by ref, so whatever GetSearchEntity assigns to it is
                        // what the switch below searches.
                        GetSearchEntity(ref current);
                        oldIndex = j;

                        // A new entity always starts from None, so all its fields are searched.
                        searchContext = new SearchContext();
                        searchContext.FindDetail = FindDetailEnum.None;
                        searchContext.Index_Choice = -1;
                        searchContext.IsChangeCondition = isChangeCondition;
                    }

                    #region PROCESS SEARCH
                    // Each case tests the entity's fields with Rtf2Html.AllIndexesOf, treating a
                    // null or empty result as no match. A match fills searchContext and then
                    // either hands it to the matching open form or selects the entity's tree node.
                    switch (current.Type)
                    {
                        case SearchTypeEnum.Exam:
                            {
                                // The exam entity is matched on its Content field alone.
                                var resultTitle = Rtf2Html.AllIndexesOf(current.Content, text, rtbFindType); //Find title.
                                if (resultTitle != null && resultTitle.Count > 0)
                                {
                                    searchContext.Type = SearchTypeEnum.Exam;
                                    searchContext.FindDetail = FindDetailEnum.Question;
                                    searchContext.GroupExamIndex = current.GroupExamIndex;
                                    searchContext.Index = current.Index;
                                    // The last entry of the result list is shown first, since the
                                    // search moves backwards; with 4 results Index_Detail is 3 and
                                    // later calls step to 2, 1 and 0.
                                    searchContext.Index_Detail = resultTitle.Count - 1;
                                    searchContext.ListIndex_AllFind = resultTitle;
                                    searchContext.CurrentPosition = resultTitle[searchContext.Index_Detail];
                                    searchContext.Length = text.Length;
                                    // Storing j lets a later scan start at j - 1 once these
                                    // positions are used up.
                                    searchContext.IndexOfListSearchEntity = j;
                                    // An open exam form handles the match; otherwise the root node
                                    // is selected.
                                    if (formExam != null)
                                    {
                                        formExam.Search(searchContext);
                                        return;
                                    }
                                    treeView1.SelectedNode = treeView1.Nodes[0];
                                    //Highlight tree node.
                                    recolorNode();
                                    treeView1.Nodes[0].BackColor = SystemColors.Highlight;
                                    treeView1.Nodes[0].ForeColor = Color.White;
                                    indexOfGroupSearch = -1;
                                    indexOfQuestionSearch = -1;
                                    return;
                                }
                            }
                            // No title match: break leaves the switch with isFind false, so the
                            // loop goes on to the previous entity.
                            break;
                        case SearchTypeEnum.CaseStudy:
                            {
                                // A case study is matched on its Content alone, like the exam.
                                var resultTitle = Rtf2Html.AllIndexesOf(current.Content, text, rtbFindType); //Find title.
                                if (resultTitle != null && resultTitle.Count > 0)
                                {
                                    searchContext.Type = SearchTypeEnum.CaseStudy;
                                    searchContext.FindDetail = FindDetailEnum.Question;
                                    searchContext.GroupExamIndex = current.GroupExamIndex;
                                    searchContext.Index = current.Index;
                                    searchContext.Index_Detail = resultTitle.Count - 1;
                                    searchContext.ListIndex_AllFind = resultTitle;
                                    searchContext.CurrentPosition = resultTitle[searchContext.Index_Detail];
                                    searchContext.Length = text.Length;
                                    searchContext.IndexOfListSearchEntity = j;
                                    // The editor takes the match only when this case study is the
                                    // remembered one; a match in any other group moves the tree
                                    // selection instead.
                                    if (rtbCaseStudy != null && current.GroupExamIndex == indexOfGroupSearch && current.Index == indexOfQuestionSearch)
                                    {
                                        CaseStudyProcessSearch(searchContext);
                                        return;
                                    }
                                    treeView1.SelectedNode = treeView1.Nodes[0].Nodes[current.GroupExamIndex];
                                    //Highlight tree node.
                                    recolorNode();
                                    treeView1.Nodes[0].Nodes[current.GroupExamIndex].BackColor = SystemColors.Highlight;
                                    treeView1.Nodes[0].Nodes[current.GroupExamIndex].ForeColor = Color.White;
                                    indexOfGroupSearch = current.GroupExamIndex;
                                    indexOfQuestionSearch = current.Index;
                                    return;
                                }
                            }
                            break;
                        case SearchTypeEnum.MultipleChoice:
                            {
                                // None means this entity has not been searched yet, so Explain is
                                // checked first.
                                if (searchContext.FindDetail == FindDetailEnum.None)
                                {
                                    // The explanation's match positions become the list that later
                                    // calls step through while FindDetail stays Explain.
                                    var result = Rtf2Html.AllIndexesOf(current.Explain, text, rtbFindType);
                                    if (result != null && result.Count > 0)
                                    {
                                        searchContext.Type = SearchTypeEnum.MultipleChoice;
                                        // Explain makes the next call rescan this entity past
                                        // Explain, starting with the choices.
                                        searchContext.FindDetail = FindDetailEnum.Explain;
                                        searchContext.GroupExamIndex = current.GroupExamIndex;
                                        searchContext.Index = current.Index;
                                        searchContext.Index_Detail = result.Count - 1;
                                        searchContext.ListIndex_AllFind = result;
                                        searchContext.CurrentPosition = result[searchContext.Index_Detail];
                                        searchContext.Length = text.Length;
                                        searchContext.IndexOfListSearchEntity = j;
                                        // The open multiple-choice form takes the match only when
                                        // this question is the remembered one; otherwise the
                                        // question node is selected.
                                        if (formSearchMultipleChoice != null && current.GroupExamIndex == indexOfGroupSearch && current.Index == indexOfQuestionSearch)
                                        {
                                            formSearchMultipleChoice.Search(searchContext);
                                            return;
                                        }
                                        treeView1.SelectedNode = treeView1.Nodes[0].Nodes[current.GroupExamIndex].Nodes[current.Index - 1];
                                        //Highlight tree node.
                                        recolorNode();
                                        treeView1.Nodes[0].Nodes[current.GroupExamIndex].Nodes[current.Index - 1].BackColor = SystemColors.Highlight;
                                        treeView1.Nodes[0].Nodes[current.GroupExamIndex].Nodes[current.Index - 1].ForeColor = Color.White;
                                        indexOfGroupSearch = current.GroupExamIndex;
                                        indexOfQuestionSearch = current.Index;
                                        return;
                                    }
                                }
                                //Search in answer content.
                                if (current.Choices != null && current.Choices.Count > 0)
                                {
                                    // Choices are searched on a new entity (None), after an
                                    // Explain match, or while an earlier choice match left
                                    // Index_Choice above 0. Index_Choice 0 means the first choice
                                    // was the last one shown, so a rescan goes straight to
                                    // Content.
                                    if (searchContext.FindDetail == FindDetailEnum.None || searchContext.FindDetail == FindDetailEnum.Explain || searchContext.Index_Choice > 0)
                                    {
                                        // The loop starts just below the last matched choice, or
                                        // at the last choice when Index_Choice is -1. Example: 4
                                        // choices give r = 3 first; a match at r = 2 stores 2, so
                                        // the next rescan starts at r = 1.
                                        for (int r = (searchContext.Index_Choice != -1 ? searchContext.Index_Choice : current.Choices.Count) - 1; r >= 0; r--)
                                        {
                                            var resultChoice = Rtf2Html.AllIndexesOf(current.Choices[r], text, rtbFindType);
                                            if (resultChoice != null && resultChoice.Count > 0)
                                            {
                                                searchContext.Type = current.Type;
                                                searchContext.FindDetail = FindDetailEnum.Choice;
                                                searchContext.GroupExamIndex = current.GroupExamIndex;
                                                searchContext.Index = current.Index;
                                                searchContext.Index_Detail = resultChoice.Count - 1;
                                                searchContext.ListIndex_AllFind = resultChoice;
                                                searchContext.CurrentPosition = resultChoice[searchContext.Index_Detail];
                                                searchContext.Length = text.Length;
                                                // Index_Choice is the resume point for the next
                                                // rescan of this entity.
                                                searchContext.Index_Choice = r;
                                                if (formSearchMultipleChoice != null)
                                                {
                                                    // IndexOfListSearchEntity equals j when this call is
                                                    // rescanning the entity it matched before; that, or
                                                    // the question being the remembered one, lets the
                                                    // open form take the match.
                                                    if (searchContext.IndexOfListSearchEntity == j || (current.GroupExamIndex == indexOfGroupSearch && current.Index == indexOfQuestionSearch))
                                                    {
                                                        searchContext.IndexOfListSearchEntity = j;
                                                        formSearchMultipleChoice.Search(searchContext);
                                                        return;
                                                    }
                                                }
                                                // Otherwise the stored position is set to j and the
                                                // question node is selected instead of going to the
                                                // form.
                                                searchContext.IndexOfListSearchEntity = j;
                                                treeView1.SelectedNode = treeView1.Nodes[0].Nodes[current.GroupExamIndex].Nodes[current.Index - 1];
                                                //Highlight tree node.
                                                recolorNode();
                                                treeView1.Nodes[0].Nodes[current.GroupExamIndex].Nodes[current.Index - 1].BackColor = SystemColors.Highlight;
                                                treeView1.Nodes[0].Nodes[current.GroupExamIndex].Nodes[current.Index - 1].ForeColor = Color.White;
                                                indexOfGroupSearch = current.GroupExamIndex;
                                                indexOfQuestionSearch = current.Index;
                                                return;
                                            }
                                        }
                                    }
                                }
                                //Search in question content.
                                var resultQuestion = Rtf2Html.AllIndexesOf(current.Content, text, rtbFindType);
                                // Content is the last field of a question. A match here sets
                                // Question, so the next call resets and moves to the previous
                                // entity.
                                if (resultQuestion != null && resultQuestion.Count > 0)
                                {
                                    // Filling the context for the question text replaces any
                                    // Choice resume state of this entity.
                                    searchContext.Type = SearchTypeEnum.MultipleChoice;
                                    searchContext.FindDetail = FindDetailEnum.Question;
                                    searchContext.GroupExamIndex = current.GroupExamIndex;
                                    searchContext.Index = current.Index;
                                    searchContext.Index_Detail = resultQuestion.Count - 1;
                                    searchContext.ListIndex_AllFind = resultQuestion;
                                    searchContext.CurrentPosition = resultQuestion[searchContext.Index_Detail];
                                    searchContext.Length = text.Length;
                                    // Same test as for a choice match: a rescan of entry j or the
                                    // remembered question lets the open form take it.
                                    if (formSearchMultipleChoice != null)
                                    {
                                        if (searchContext.IndexOfListSearchEntity == j || (current.GroupExamIndex == indexOfGroupSearch && current.Index == indexOfQuestionSearch))
                                        {
                                            searchContext.IndexOfListSearchEntity = j;
                                            formSearchMultipleChoice.Search(searchContext);
                                            return;
                                        }
                                    }
                                    searchContext.IndexOfListSearchEntity = j;
                                    treeView1.SelectedNode = treeView1.Nodes[0].Nodes[current.GroupExamIndex].Nodes[current.Index - 1];
                                    //Highlight tree node.
                                    recolorNode();
                                    treeView1.Nodes[0].Nodes[current.GroupExamIndex].Nodes[current.Index - 1].BackColor = SystemColors.Highlight;
                                    treeView1.Nodes[0].Nodes[current.GroupExamIndex].Nodes[current.Index - 1].ForeColor = Color.White;
                                    indexOfGroupSearch = current.GroupExamIndex;
                                    indexOfQuestionSearch = current.Index;
                                    // isFind makes the loop stop after the switch instead of
                                    // returning here; the next call steps through these positions
                                    // and then resumes at j - 1.
                                    isFind = true;
                                }
                                else
                                {
                                    // No content match: FindDetail is cleared and continue moves
                                    // to the previous entity, whose context is rebuilt anyway
                                    // because its index differs from oldIndex.
                                    searchContext.FindDetail = FindDetailEnum.None;
                                    continue;
                                }
                            }
                            break;
                        case SearchTypeEnum.SelectAndPlace:
                            {
                                // A select-and-place question is searched on two fields only:
                                // Explain first, then Content.
                                if (searchContext.FindDetail == FindDetailEnum.None)
                                {
                                    var result = Rtf2Html.AllIndexesOf(current.Explain, text, rtbFindType);
                                    if (result != null && result.Count > 0)
                                    {
                                        searchContext.Type = SearchTypeEnum.SelectAndPlace;
                                        // Explain makes the next call rescan this entity and go
                                        // straight to Content, since FindDetail is no longer None.
                                        searchContext.FindDetail = FindDetailEnum.Explain;
                                        searchContext.GroupExamIndex = current.GroupExamIndex;
                                        searchContext.Index = current.Index;
                                        searchContext.Index_Detail = result.Count - 1;
                                        searchContext.ListIndex_AllFind = result;
                                        searchContext.CurrentPosition = result[searchContext.Index_Detail];
                                        searchContext.Length = text.Length;
                                        searchContext.IndexOfListSearchEntity = j;
                                        // Handed to the open form only when this is the remembered
                                        // question.
                                        if (formSelectAndPlaceQuestion != null && current.GroupExamIndex == indexOfGroupSearch && current.Index == indexOfQuestionSearch)
                                        {
                                            formSelectAndPlaceQuestion.Search(searchContext);
                                            return;
                                        }
                                        treeView1.SelectedNode = treeView1.Nodes[0].Nodes[current.GroupExamIndex].Nodes[current.Index - 1];
                                        //Highlight tree node.
                                        recolorNode();
                                        treeView1.Nodes[0].Nodes[current.GroupExamIndex].Nodes[current.Index - 1].BackColor = SystemColors.Highlight;
                                        treeView1.Nodes[0].Nodes[current.GroupExamIndex].Nodes[current.Index - 1].ForeColor = Color.White;
                                        indexOfGroupSearch = current.GroupExamIndex;
                                        indexOfQuestionSearch = current.Index;
                                        return;
                                    }
                                }
                                //Search in question content.
                                var resultQuestion = Rtf2Html.AllIndexesOf(current.Content, text, rtbFindType);
                                // Reached on a new entity after Explain found nothing, or on a
                                // rescan after an Explain match.
                                if (resultQuestion != null && resultQuestion.Count > 0)
                                {
                                    searchContext.Type = SearchTypeEnum.SelectAndPlace;
                                    searchContext.FindDetail = FindDetailEnum.Question;
                                    searchContext.GroupExamIndex = current.GroupExamIndex;
                                    searchContext.Index = current.Index;
                                    searchContext.Index_Detail = resultQuestion.Count - 1;
                                    searchContext.ListIndex_AllFind = resultQuestion;
                                    searchContext.CurrentPosition = resultQuestion[searchContext.Index_Detail];
                                    searchContext.Length = text.Length;
                                    if (formSelectAndPlaceQuestion != null)
                                    {
                                        // A rescan of entry j or the remembered question lets the
                                        // open form take the match.
                                        if (searchContext.IndexOfListSearchEntity == j || (current.GroupExamIndex == indexOfGroupSearch && current.Index == indexOfQuestionSearch))
                                        {
                                            searchContext.IndexOfListSearchEntity = j;
                                            formSelectAndPlaceQuestion.Search(searchContext);
                                            return;
                                        }
                                    }
                                    searchContext.IndexOfListSearchEntity = j;
                                    treeView1.SelectedNode = treeView1.Nodes[0].Nodes[current.GroupExamIndex].Nodes[current.Index - 1];
                                    //Highlight tree node.
                                    recolorNode();
                                    treeView1.Nodes[0].Nodes[current.GroupExamIndex].Nodes[current.Index - 1].BackColor = SystemColors.Highlight;
                                    treeView1.Nodes[0].Nodes[current.GroupExamIndex].Nodes[current.Index - 1].ForeColor = Color.White;
                                    indexOfGroupSearch = current.GroupExamIndex;
                                    indexOfQuestionSearch = current.Index;
                                    // Stops the loop after this switch; the next call resumes at j
                                    // - 1 once these positions are used up.
                                    isFind = true;
                                }
                                else
                                {
                                    // No content match: move on to the previous entity.
                                    searchContext.FindDetail = FindDetailEnum.None;
                                    continue;
                                }
                            }
                            break;
                        case SearchTypeEnum.HotArea:
                            {
                                // Hot-area questions use the same two-field order as
                                // select-and-place: Explain, then Content.
                                if (searchContext.FindDetail == FindDetailEnum.None)
                                {
                                    var result = Rtf2Html.AllIndexesOf(current.Explain, text, rtbFindType);
                                    if (result != null && result.Count > 0)
                                    {
                                        searchContext.Type = SearchTypeEnum.HotArea;
                                        // Explain here also sends the next call back into this
                                        // entity for its Content.
                                        searchContext.FindDetail = FindDetailEnum.Explain;
                                        searchContext.GroupExamIndex = current.GroupExamIndex;
                                        searchContext.Index = current.Index;
                                        searchContext.Index_Detail = result.Count - 1;
                                        searchContext.ListIndex_AllFind = result;
                                        searchContext.CurrentPosition = result[searchContext.Index_Detail];
                                        searchContext.Length = text.Length;
                                        searchContext.IndexOfListSearchEntity = j;
                                        if (formHotAreaQuestion != null && current.GroupExamIndex == indexOfGroupSearch && current.Index == indexOfQuestionSearch)
                                        {
                                            formHotAreaQuestion.Search(searchContext);
                                            return;
                                        }
                                        treeView1.SelectedNode = treeView1.Nodes[0].Nodes[current.GroupExamIndex].Nodes[current.Index - 1];
                                        //Highlight tree node.
                                        recolorNode();
                                        treeView1.Nodes[0].Nodes[current.GroupExamIndex].Nodes[current.Index - 1].BackColor = SystemColors.Highlight;
                                        treeView1.Nodes[0].Nodes[current.GroupExamIndex].Nodes[current.Index - 1].ForeColor = Color.White;
                                        indexOfGroupSearch = current.GroupExamIndex;
                                        indexOfQuestionSearch = current.Index;
                                        return;
                                    }
                                }
                                //Search in question content.
                                var resultQuestion = Rtf2Html.AllIndexesOf(current.Content, text, rtbFindType);
                                // Searched on a new entity after Explain had no match, or on a
                                // rescan following an Explain match.
                                if (resultQuestion != null && resultQuestion.Count > 0)
                                {
                                    searchContext.Type = SearchTypeEnum.HotArea;
                                    searchContext.FindDetail = FindDetailEnum.Question;
                                    searchContext.GroupExamIndex = current.GroupExamIndex;
                                    searchContext.Index = current.Index;
                                    searchContext.Index_Detail = resultQuestion.Count - 1;
                                    searchContext.ListIndex_AllFind = resultQuestion;
                                    searchContext.CurrentPosition = resultQuestion[searchContext.Index_Detail];
                                    searchContext.Length = text.Length;
                                    if (formHotAreaQuestion != null)
                                    {
                                        // A rescan of entry j or the remembered question lets the
                                        // open form take the match.
                                        if (searchContext.IndexOfListSearchEntity == j || (current.GroupExamIndex == indexOfGroupSearch && current.Index == indexOfQuestionSearch))
                                        {
                                            searchContext.IndexOfListSearchEntity = j;
                                            formHotAreaQuestion.Search(searchContext);
                                            return;
                                        }
                                    }
                                    searchContext.IndexOfListSearchEntity = j;
                                    treeView1.SelectedNode = treeView1.Nodes[0].Nodes[current.GroupExamIndex].Nodes[current.Index - 1];
                                    //Highlight tree node.
                                    recolorNode();
                                    treeView1.Nodes[0].Nodes[current.GroupExamIndex].Nodes[current.Index - 1].BackColor = SystemColors.Highlight;
                                    treeView1.Nodes[0].Nodes[current.GroupExamIndex].Nodes[current.Index - 1].ForeColor = Color.White;
                                    indexOfGroupSearch = current.GroupExamIndex;
                                    indexOfQuestionSearch = current.Index;
                                    isFind = true;
                                }
                                else
                                {
                                    // No content match: move on to the previous entity.
                                    searchContext.FindDetail = FindDetailEnum.None;
                                    continue;
                                }
                            }
                            break;
                    }
                    #endregion
                    // Only Content matches that were not handed to a form reach this point with
                    // isFind set; every other match returns inside the switch.
                    if (isFind) break;
                }

                // The loop ran out of entities without a match, or never ran because stepFor was
                // below 0.
                if (!isFind)
                {
                    showNotFoundMessage(text);
                    isCreateNewQuestion = false;
                    // -1 is kept when nothing or the root is selected, and that pair is then
                    // looked up below.
                    int groupExamIndex = -1, questionIndex = -1;
                    if (treeView1.SelectedNode != null)
                    {
                        // A group node is level 1; question 0 stands for the group entity itself.
                        if (treeView1.SelectedNode.Level == 1)
                        {
                            groupExamIndex = treeView1.SelectedNode.Index;
                            questionIndex = 0;
                        }
                        else if (treeView1.SelectedNode.Level == 2)
                        {
                            // A question node's position is zero-based and entity Index is
                            // one-based: the third child, at position 2, is Index 3.
                            groupExamIndex = treeView1.SelectedNode.Parent.Index;
                            questionIndex = treeView1.SelectedNode.Index + 1;
                        }
                    }
                    // Finding the entity of the selected node lets the next search start there
                    // instead of where this scan stopped.
                    var currentEntity = listSearchEntiy.Where(x => x.GroupExamIndex == groupExamIndex && x.Index == questionIndex).FirstOrDefault();
                    if (currentEntity != null)
                    {
                        searchContext = new SearchContext();
                        searchContext.Type = currentEntity.Type;
                        searchContext.FindDetail = FindDetailEnum.None;
                        searchContext.GroupExamIndex = currentEntity.GroupExamIndex;
                        searchContext.Index = currentEntity.Index;
                        // Plus one, as on the fresh path: the scan begins one before this
                        // position, so the next call starts at the selected entity itself.
                        searchContext.IndexOfListSearchEntity = listSearchEntiy.IndexOf(currentEntity) + 1;

                        // Index 0 marks a group entity, whose node is one level up; a positive
                        // Index selects question node Index - 1.
                        if (currentEntity.Index > 0)
                        {
                            treeView1.SelectedNode = treeView1.Nodes[0].Nodes[currentEntity.GroupExamIndex].Nodes[currentEntity.Index - 1];
                            //Highlight tree node.
                            recolorNode();
                            treeView1.Nodes[0].Nodes[currentEntity.GroupExamIndex].Nodes[currentEntity.Index - 1].BackColor = SystemColors.Highlight;
                            treeView1.Nodes[0].Nodes[currentEntity.GroupExamIndex].Nodes[currentEntity.Index - 1].ForeColor = Color.White;
                        }
                        else
                        {
                            treeView1.SelectedNode = treeView1.Nodes[0].Nodes[currentEntity.GroupExamIndex];
                            //Highlight tree node.
                            recolorNode();
                            treeView1.Nodes[0].Nodes[currentEntity.GroupExamIndex].BackColor = SystemColors.Highlight;
                            treeView1.Nodes[0].Nodes[currentEntity.GroupExamIndex].ForeColor = Color.White;
                        }
                    }
                    else
                    {
                        // No matching entity: the root node is selected.
                        treeView1.SelectedNode = treeView1.Nodes[0];
                        //Highlight tree node.
                        recolorNode();
                        treeView1.Nodes[0].BackColor = SystemColors.Highlight;
                        treeView1.Nodes[0].ForeColor = Color.White;
                    }
                    // Focus goes back to the text box of the open find window.
                    if (fFind != null)
                        fFind.focus_tbFind();
                }
            }
        }
    }
}
