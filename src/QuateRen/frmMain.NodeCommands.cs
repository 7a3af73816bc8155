/*
 * Implements the designer's tree commands: moving, reordering, cutting, copying, pasting, creating
 * and deleting exam and question nodes, plus storing edits from text controls and editing
 * multiple-choice answers. The tree has three levels: the root at 0, child exams at 1 and
 * questions at 2. Each structural command changes exam.ChildExams and the matching Questions list
 * at the same positions as the tree, so a node's Index also serves as its model index. Handlers
 * find the current question through treeView1.SelectedNode, so clickOutControl must store the last
 * focused editor's text before the selection or the tree changes. After removals and reorders,
 * renameQuestionAfterDeleteAChild renumbers the question texts, and commands that change data
 * clear hadSaved.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Designer;
using TaldenexGo_Libs;
using RadioButton = System.Windows.Forms.RadioButton;
using TextBox = System.Windows.Forms.TextBox;
using QuateRen_Core.Models;
using BaseQuestion = QuateRen_Core.Models.BaseQuestion;
using QuateRen_Core.Utils;
using MultipleChoiceQuestion = QuateRen_Core.Models.MultipleChoiceQuestion;

namespace QuateRen
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Moves each given node under the exam picked in frmMove. The dialog is filled with one
        /// anonymous TEXT/INDEX pair per exam node, in tree order. Each moved question is appended
        /// at the end of the target exam in both the tree and the model. It is then removed from
        /// its old exam, and that exam's remaining questions are renumbered.
        /// </summary>
        private void moveNodeTo(List<TreeNode> treeNodes, bool needFocus)
        {
            List<object> lst = new List<object>();
            foreach (TreeNode childNode in treeView1.Nodes[0].Nodes)
            {
                var name = childNode.Text;
                var index = childNode.Index;
                lst.Add(new { TEXT = name, INDEX = index });
            }
            frmMove.items = lst;
            if (frmMove.ShowDialog() == DialogResult.OK)
            {
                treeView1.BeginUpdate();
                if (needFocus)
                {
                    treeView1.SelectedNode = null;
                }
                for (int i = 0; i < treeNodes.Count; i++)
                {
                    // Index is read inside the loop, after earlier removals, so it is the node's
                    // current position and matches its model index in the old exam.
                    var _selectedNode = treeNodes[i];
                    var nodeIndex = frmMove.nodeIndex;
                    var oldParent = _selectedNode.Parent;
                    // The clone, not the original, goes into the target exam, because the original
                    // is removed from its old parent further down.
                    var oldNode = _selectedNode.Clone() as TreeNode;
                    // A node that is already under the target exam, or that has no parent, is
                    // skipped and nothing changes for it.
                    if (oldParent != null && oldParent.Index != nodeIndex)
                    {

                        var index = _selectedNode.Index;
                        // Counts the questions already in the target exam. With three questions
                        // the last index is 2, so this gives 3 and the moved node is named
                        // "Question 4" plus the type suffix.
                        var totalLastExamNode = treeView1.Nodes[0].Nodes[nodeIndex].Nodes.Count > 0
                            ? treeView1.Nodes[0].Nodes[nodeIndex].LastNode.Index + 1
                            : 0;
                        // The name of QuestionType selects the suffix that generateName adds to
                        // the new text.
                        var qType = exam.ChildExams[oldParent.Index].Questions[index].QuestionType.ToString();
                        BaseQuestion question = exam.ChildExams[oldParent.Index].Questions[index];
                        switch (qType)
                        {
                            case "MultipleChoice":
                                question = ((MultipleChoiceQuestion)exam.ChildExams[oldParent.Index].Questions[index]);
                                break;
                            case "HotArea":
                                question = ((HotAreaQuestion)exam.ChildExams[oldParent.Index].Questions[index]);
                                break;
                            case "DragAndDrop":
                                question = ((SelectAndPlaceQuestion)exam.ChildExams[oldParent.Index].Questions[index]);
                                break;
                        }
                        oldNode.Text = $"Question {1 + totalLastExamNode}{generateName(qType)}";
                        // Both the tree and the model append at the end, so the new node's index
                        // equals the question's new model index.
                        treeView1.Nodes[0].Nodes[nodeIndex].Nodes.Add(oldNode);
                        // Questions can be null for an exam that has none yet, so the list is
                        // created on first use.
                        if (exam.ChildExams[nodeIndex].Questions != null)
                        {
                            exam.ChildExams[nodeIndex].Questions.Add(question);
                        }
                        else
                        {
                            List<BaseQuestion> qts = new List<BaseQuestion>();
                            qts.Add(question);
                            exam.ChildExams[nodeIndex].Questions = qts;
                        }
                        // The model removal and the node removal both use the index read before
                        // any change, which keeps the old exam's list aligned with its nodes.
                        exam.ChildExams[oldParent.Index].Questions.RemoveAt(index);
                        oldParent.Nodes.RemoveAt(index);
                        renameQuestionAfterDeleteAChild(oldParent);

                        // Only the last node in the list gets the focus, and only if it was
                        // actually moved.
                        if (needFocus && i == treeNodes.Count - 1)
                        {
                            treeView1.SelectedNode = oldNode;
                            treeView1.Select();
                            currentParent = treeView1.SelectedNode.Parent;
                            // The moved nodes have left the tree, so the selection becomes the
                            // node shown after the move.
                            listSelectedNode = new List<TreeNode>();
                            listSelectedNode.Add(oldNode);
                        }
                    }
                }
                treeView1.EndUpdate();

                hadSaved = false;
            }
        }

        /// <summary>
        /// Swaps node with its previous sibling when type is 0 and with its next sibling otherwise.
        /// This works for questions within one exam or for exams under the root. The caller must
        /// make sure that neighbour exists, because neither index is checked. Pending editor text
        /// is stored first, so it reaches the question that is selected now.
        /// </summary>
        private void moveNode(TreeNode node, int type, bool needSelect)
        {
            clickOutControl();

            // A node without a parent falls back to the parent of the selectedNode field.
            var parent = node.Parent != null ? node.Parent : selectedNode.Parent;
            var expectedSelectedNode = node.Clone() as TreeNode;

            var selectedIndex = node.Index;
            // Moving up from index 3: the neighbour at 2 is removed, so the moved node slides to
            // 2, and a clone of the neighbour is inserted at 3. Moving down from 3: the neighbour
            // at 4 is removed and its clone is inserted at 3, which pushes the moved node to 4.
            var expectedSwitchIndex = type == 0 ? selectedIndex - 1 : selectedIndex + 1;
            var expectedSwitchedNode = new TreeNode();
            // A level-1 parent means node is a question, so the neighbour is taken from that exam.
            // Otherwise node is an exam and the neighbour is taken from the root's children.
            if (parent.Level == 1)
            {
                expectedSwitchedNode = treeView1.Nodes[0].Nodes[parent.Index].Nodes[expectedSwitchIndex].Clone() as TreeNode;
            }
            else
            {
                expectedSwitchedNode = treeView1.Nodes[0].Nodes[expectedSwitchIndex].Clone() as TreeNode;
            }
            treeView1.BeginUpdate();
            // The neighbour is replaced by its clone, and TreeNode.Clone copies its child nodes.
            // The moved node keeps its identity, so callers that hold a reference to it can still
            // use it.
            parent.Nodes.RemoveAt(expectedSwitchIndex);
            parent.Nodes.Insert(selectedIndex, expectedSwitchedNode);

            if (parent.Level == 1)
            {
                // In the model the moved item is removed and reinserted at the neighbour's index,
                // which gives the same order as the tree. Up from 3: remove at 3, insert at 2.
                // Down from 3: remove at 3, then insert at 4 in the shortened list.
                var selectedQuestion = exam.ChildExams[parent.Index].Questions[selectedIndex];
                exam.ChildExams[parent.Index].Questions.RemoveAt(selectedIndex);
                exam.ChildExams[parent.Index].Questions.Insert(expectedSwitchIndex, selectedQuestion);
                // Renumbering keeps the "Question N" texts in line with the new positions.
                renameQuestionAfterDeleteAChild(parent);
            }
            else
            {
                // Exam nodes keep their names, so no renumbering follows this branch.
                var selectedChildExam = exam.ChildExams[selectedIndex];
                exam.ChildExams.RemoveAt(selectedIndex);
                exam.ChildExams.Insert(expectedSwitchIndex, selectedChildExam);
            }
            treeView1.EndUpdate();
            if (needSelect)
            {
                // The moved node itself stays in the tree; its clone is in no tree, and Mono
                // would select that detached clone as if it were the root.
                treeView1.SelectedNode = node;
                if (node.Level == 1)
                {
                    node.Expand();
                }
                treeView1.Select();
            }
            configButtonNode();
            drawColor();
            hadSaved = false;
        }

        /// <summary>
        /// Cuts the selected nodes. Their questions or exams are collected into cloneListQuestion
        /// or cloneListExam, removed from the model and the tree, and put on the clipboard for
        /// pasteNode. Any exception is caught and reported in a message box.
        /// </summary>
        private void cutNode()
        {
            try
            {
                if (listSelectedNode.Count > 0)
                {
                    lastCopyControl = treeView1;
                    cloneListQuestion.Clear();
                    cloneListExam.Clear();

                    var parentList = new List<TreeNode>();
                    int parent = 0;
                    int child = 0;
                    foreach (var node in listSelectedNode)
                    {
                        // listCopyNode is added to but not cleared here, so it builds up across
                        // cut and copy calls.
                        listCopyNode.Add(node);
                        nodeLevelBefore = node.Level;
                        if (node.Level == 2)
                        {
                            var _parent = node.Parent;

                            // Each affected exam is recorded once, so its questions are renumbered
                            // a single time after all removals.
                            if (!parentList.Contains(_parent))
                            {
                                parentList.Add(_parent);
                            }
                            cloneListQuestion.Add(exam.ChildExams[node.Parent.Index].Questions[node.Index]);
                            // The model entry is removed before node.Remove, while node.Index
                            // still gives its position.
                            exam.ChildExams[_parent.Index].Questions.RemoveAt(node.Index);
                            // Chooses what to select afterwards: the question that slides into the
                            // cut position, or the new last question when the cut one was last.
                            // With three questions, cutting index 1 or index 2 both leave two and
                            // select index 1. With no questions left, child becomes -1 and the
                            // exam node is selected.
                            if (node.Index < exam.ChildExams[_parent.Index].Questions.Count)
                            {
                                parent = _parent.Index;
                                child = node.Index;
                            }
                            else
                            {
                                parent = _parent.Index;
                                child = exam.ChildExams[_parent.Index].Questions.Count - 1;
                            }

                        }
                        else
                        {
                            cloneListExam.Add(exam.ChildExams[node.Index]);
                            exam.ChildExams.RemoveAt(node.Index);
                            // Cutting an exam sends the selection to the root. Whatever the last
                            // cut node set decides the final selection.
                            parent = -1;
                            child = -1;
                        }
                        lastCopyControl = treeView1;
                        node.Remove();
                    }
                    foreach (var _parent in parentList)
                    {
                        renameQuestionAfterDeleteAChild(_parent);
                    }


                    if (parent > -1)
                    {
                        if (child > -1)
                        {
                            treeView1.SelectedNode = treeView1.Nodes[0].Nodes[parent].Nodes[child];
                        }
                        else
                        {
                            treeView1.SelectedNode = treeView1.Nodes[0].Nodes[parent];
                        }
                    }
                    else
                    {
                        treeView1.SelectedNode = treeView1.Nodes != null && treeView1.Nodes.Count > 0 ? treeView1.Nodes[0] : null;
                    }
                    // The selection list is reset to the single node that is selected now.
                    listSelectedNode = new List<TreeNode>();
                    listSelectedNode.Add(treeView1.SelectedNode);

                    // Cut questions go to the clipboard first. Cut exams are placed there only
                    // when no question was cut.
                    if (cloneListQuestion.Count > 0)
                    {
                        Clipboard.SetData("listQuestion", cloneListQuestion);
                    }
                    else if (cloneListExam.Count > 0)
                    {
                        Clipboard.SetData("listExam", cloneListExam);
                    }
                }
                // hadSaved is cleared even when nothing was selected.
                hadSaved = false;
            }
            catch (Exception)
            {
                MessageBox.Show("Error when cut Node. Please try again or contact admin.");
            }
        }

        /// <summary>
        /// Works like cutNode but leaves the model and the tree unchanged. It passes the lists of
        /// model objects to the clipboard, and pasteNode inserts clones of them.
        /// </summary>
        private void copyNode()
        {
            if (listSelectedNode.Count > 0)
            {

                lastCopyControl = treeView1;
                cloneListQuestion.Clear();
                cloneListExam.Clear();

                foreach (var node in listSelectedNode)
                {
                    listCopyNode.Add(node);
                    if (node.Level == 2)
                    {
                        cloneListQuestion.Add(exam.ChildExams[node.Parent.Index].Questions[node.Index]);
                    }
                    else
                    {
                        cloneListExam.Add(exam.ChildExams[node.Index]);
                    }
                }

                // Same priority as in cutNode: questions take precedence over exams.
                if (cloneListQuestion.Count > 0)
                {
                    Clipboard.SetData("listQuestion", cloneListQuestion);
                }
                else if (cloneListExam.Count > 0)
                {
                    Clipboard.SetData("listExam", cloneListExam);
                }
            }
        }

        /// <summary>
        /// Pastes clipboard content. When a non-empty "listExam" entry is present, those exams are
        /// appended under the root and any questions are ignored. Otherwise questions are appended
        /// to the end of the selected exam, or of the selected question's exam. Nothing happens
        /// without a selected node, and questions are not pasted while the root is selected.
        /// </summary>
        private void pasteNode()
        {
            try
            {
                var selected = treeView1.SelectedNode;

                List<ChildExam> tmplstExam = null;
                List<BaseQuestion> tmplstQuestions = null;

                if (Clipboard.ContainsData("listExam"))
                {
                    tmplstExam = (List<ChildExam>)Clipboard.GetData("listExam");
                }
                if (Clipboard.ContainsData("listQuestion"))
                {
                    tmplstQuestions = (List<BaseQuestion>)Clipboard.GetData("listQuestion");
                }
                if (treeView1.SelectedNode != null)
                {
                    if (tmplstExam != null && tmplstExam.Count > 0)
                    {
                        foreach (var node in tmplstExam)
                        {
                            // A clone of each exam goes into the model, and its name is reused for
                            // the new node.
                            var childExam = node.Clone() as ChildExam;
                            // Type 1 makes createNewExamNode build only the tree node, because the
                            // cloned exam is added to the model below.
                            createNewExamNode(treeView1.Nodes[0], 1, node.Type, childExam.Name);

                            // Question nodes under a pasted exam are numbered from 1 in the exam's
                            // own order. Their model objects are the ones carried by the cloned
                            // exam.
                            int i = 1;
                            foreach (var question in node.Questions ?? new List<BaseQuestion>())
                            {
                                var qType = question.QuestionType.ToString();
                                var newNode = new TreeNode();
                                newNode.Text = $"Question {i++}" + generateName(qType);
                                newNode.ImageIndex = 2;
                                newNode.SelectedImageIndex = 2;
                                newNode.ContextMenuStrip = node2QuestionStrip1;
                                treeView1.Nodes[0].LastNode.Nodes.Add(newNode);
                            }
                            treeView1.Nodes[0].LastNode.Expand();
                            exam.ChildExams.Add(childExam);
                        }
                    }
                    else if (tmplstQuestions != null && tmplstQuestions.Count > 0)
                    {
                        if (selected.Level == 0) return;
                        int parIndex = 0;

                        foreach (var question in tmplstQuestions)
                        {
                            // Counts the questions already in the target exam. With four, the
                            // pasted question becomes "Question 5", added after all the others
                            // rather than after the selected question.
                            int index = selected.Level == 1 ? selected.Nodes.Count : selected.Parent.Nodes.Count;
                            var qType = question.QuestionType.ToString();
                            var text = $"Question {1 + index++}" + generateName(qType);
                            var newNode = new TreeNode();
                            newNode.Text = text;

                            newNode.ImageIndex = 2;
                            newNode.SelectedImageIndex = 2;
                            newNode.ContextMenuStrip = node2QuestionStrip1;

                            // Each paste adds a clone rather than the clipboard's own object.
                            BaseQuestion clone = question.Clone() as BaseQuestion;
                            int parent = selected.Level == 1 ? selected.Index : selected.Parent.Index;
                            if (selected.Level == 1)
                            {
                                selected.Nodes.Add(newNode);
                            }
                            else
                            {
                                selected.Parent.Nodes.Add(newNode);
                            }
                            if (exam.ChildExams[parent].Questions != null)
                            {
                                exam.ChildExams[parent].Questions.Add(clone);
                            }
                            else
                            {
                                exam.ChildExams[parent].Questions = new List<BaseQuestion>() { clone };
                            }
                            parIndex = parent;
                        }

                        // With a question selected, the header label is rebuilt to show that
                        // question's position over the exam's new, larger total.
                        if (selected.Level == 2)
                        {
                            labelCurrentNode.Text = exam.ChildExams[parIndex].Name + " - Question " + (selected.Index + 1) + "/" + exam.ChildExams[parIndex].Questions.Count;
                        }
                    }
                }
                hadSaved = false;

            }
            catch (Exception)
            {
                MessageBox.Show("Error when paste Node. Please try again or contact admin.");
            }
        }

        /// <summary>
        /// Handles the New command by the level of the selectedNode field. At the root it creates
        /// an exam (type 0) or a case study (type 1). On an exam it creates a question. On a
        /// question it does nothing.
        /// </summary>
        private void creatNewNode(int type = 0)
        {
            switch (selectedNode.Level)
            {
                case 0:
                    switch (type)
                    {
                        case 0:
                            createNewExamNode(selectedNode, 0);
                            break;
                        case 1:
                            createNewExamNode(selectedNode, 0, Constants.ExamGroupType.Parent);
                            break;
                    }
                    break;
                case 1:
                    createNewQuestion(selectedNode);
                    break;
            }
        }

        //type = 0: create new single node,  type = 1: moveNode
        private void createNewExamNode(TreeNode node, int type, int examType = 0, string oldGroupExamName = "")
        {
            clickOutControl();
            // Exam nodes are capped at 260. At the cap a warning is shown and nothing is added,
            // though hadSaved is still cleared.
            if (node.Nodes.Count >= 260)
            {
                MessageBox.Show("Maximum number of exam is 260 (A-Z9)", Constants.DesignerTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                // A given old name is kept as it is. Otherwise the name is the prefix plus the
                // next position: with two exams, the new one uses convertNumberToTextName(3).
                var groupNameText = !string.IsNullOrEmpty(oldGroupExamName) ? oldGroupExamName : (examType == 0 ? "Exam " : "Case Study ") + Utils.convertNumberToTextName(node.Nodes.Count + 1);
                node.Nodes.Add(groupNameText);
                node.Expand();
                // examType 0 gets image 1, and any other value gets image 3.
                if (examType == 0)
                {
                    node.LastNode.ImageIndex = 1;
                    node.LastNode.SelectedImageIndex = 1;
                }
                else
                {
                    node.LastNode.ImageIndex = 3;
                    node.LastNode.SelectedImageIndex = 3;
                }
                node.LastNode.ContextMenuStrip = node1QuestionStrip1;

                // Callers using type 1 add their own ChildExam, so only other types create an
                // empty one here with the computed name.
                if (type != 1)
                {
                    var _childExam = new ChildExam();
                    _childExam.Name = groupNameText;
                    _childExam.Type = examType;
                    exam.ChildExams.Add(_childExam);
                }
            }
            hadSaved = false;
        }

        /// <summary>
        /// Shows selectTypeDialog. On OK it appends a question node and a matching new question to
        /// the exam at node.Index, so node must be an exam node. The dialog's questionType string
        /// both picks the branch and is parsed into QuestionTypeEnum, so it must be one of that
        /// enum's member names.
        /// </summary>
        private void createNewQuestion(TreeNode node)
        {
            clickOutControl();
            if (selectTypeDialog.ShowDialog() == DialogResult.OK)
            {
                // With three existing questions the new node is "Question 4" plus the type suffix.
                node.Nodes.Add("Question " + (node.Nodes.Count + 1) + generateName(selectTypeDialog.questionType));
                node.Expand();
                node.LastNode.ImageIndex = 2;
                node.LastNode.SelectedImageIndex = 2;
                node.LastNode.ContextMenuStrip = node2QuestionStrip1;
                switch (selectTypeDialog.questionType)
                {
                    case "MultipleChoice":
                        MultipleChoiceQuestion question_type_1 = new MultipleChoiceQuestion();
                        question_type_1.QuestionType = (BaseQuestion.QuestionTypeEnum)Enum.Parse(typeof(BaseQuestion.QuestionTypeEnum), selectTypeDialog.questionType);
                        List<string> lstChoice = new List<string>();
                        // Choices gets one empty string for each of the NumberOfChoices the new
                        // object starts with.
                        for (int i = 0; i < question_type_1.NumberOfChoices; i++)
                        {
                            lstChoice.Add("");
                        }
                        // isMultiple from the dialog chooses between multiple and single
                        // selection.
                        question_type_1.AnswerType = selectTypeDialog.isMultiple ? MultipleChoiceQuestion.AnswerTypeEnum.MultipleSelect : MultipleChoiceQuestion.AnswerTypeEnum.SingleSelect;
                        question_type_1.Choices = lstChoice;
                        question_type_1.QuestionType = (BaseQuestion.QuestionTypeEnum)Enum.Parse(typeof(BaseQuestion.QuestionTypeEnum), selectTypeDialog.questionType);
                        // Each new question starts with Complexity 5.
                        question_type_1.Complexity = 5;
                        // Questions may be null for a new exam, so the list is created on first
                        // use.
                        if (exam.ChildExams[node.Index].Questions != null)
                        {
                            exam.ChildExams[node.Index].Questions.Add(question_type_1);
                        }
                        else
                        {
                            List<BaseQuestion> qts = new List<BaseQuestion>();
                            qts.Add(question_type_1);
                            exam.ChildExams[node.Index].Questions = qts;
                        }

                        break;
                    case "HotArea":
                        HotAreaQuestion question_type_4 = new HotAreaQuestion();
                        question_type_4.QuestionType = (BaseQuestion.QuestionTypeEnum)Enum.Parse(typeof(BaseQuestion.QuestionTypeEnum), selectTypeDialog.questionType);
                        question_type_4.Complexity = 5;
                        if (exam.ChildExams[node.Index].Questions != null)
                        {
                            exam.ChildExams[node.Index].Questions.Add(question_type_4);
                        }
                        else
                        {
                            List<BaseQuestion> qts = new List<BaseQuestion>();
                            qts.Add(question_type_4);
                            exam.ChildExams[node.Index].Questions = qts;
                        }
                        break;
                    case "DragAndDrop":
                        SelectAndPlaceQuestion question_type_10 = new SelectAndPlaceQuestion();
                        question_type_10.QuestionType = (BaseQuestion.QuestionTypeEnum)Enum.Parse(typeof(BaseQuestion.QuestionTypeEnum), selectTypeDialog.questionType);
                        question_type_10.Complexity = 5;
                        if (exam.ChildExams[node.Index].Questions != null)
                        {
                            exam.ChildExams[node.Index].Questions.Add(question_type_10);
                        }
                        else
                        {
                            List<BaseQuestion> qts = new List<BaseQuestion>();
                            qts.Add(question_type_10);
                            exam.ChildExams[node.Index].Questions = qts;
                        }
                        break;
                }
            }
            hadSaved = false;
        }

        private void deleteNode(List<TreeNode> nodes)
        {
            string nodeType = "Exam";

            // The root is the whole exam and is never deleted here.
            if (treeView1.SelectedNode.Level == 0)
            {
                return;
            }
            // The wording comes from the selected node only.
            switch (treeView1.SelectedNode.Level)
            {
                case 1:
                    nodeType = "Exam"; //Since show message only need exam or question type
                    break;
                case 2:
                    nodeType = "Question";
                    break;
            }

            string message = "Are you sure you want to delete this " + nodeType.ToLower() + "?";
            string caption = "Confirm " + nodeType + " Delete";
            MessageBoxButtons buttons = MessageBoxButtons.YesNo;
            if (MessageBox.Show(message, caption, buttons) == DialogResult.Yes)
            {
                // Nodes are deleted from the last list entry to the first. Each deleteIfConfirm
                // call reads node.Index at that moment, so positions stay current as siblings
                // disappear.
                for (int i = 0; i < nodes.Count; i++)
                {
                    deleteIfConfirm(nodes[nodes.Count - 1 - i]);
                }

            }
            // hadSaved is cleared even when the user answers No.
            hadSaved = false;
        }

        /// <summary>
        /// Removes one node and its model entry. It then moves the selection to the node's exam
        /// (for a question) or to the root (for an exam) and resets the selection state to that
        /// node.
        /// </summary>
        private void deleteIfConfirm(TreeNode node)
        {
            var parentNode = node.Parent;
            var level = node.Level;
            if (level == 2)
            {
                // The model removal uses node.Index before node.Remove changes it, and the
                // selection moves off the node before the node is removed.
                exam.ChildExams[parentNode.Index].Questions.RemoveAt(node.Index);
                treeView1.SelectedNode = treeView1.Nodes[0].Nodes[parentNode.Index];
            }
            else
            {
                exam.ChildExams.RemoveAt(node.Index);
                treeView1.SelectedNode = treeView1.Nodes[0];
            }
            node.Remove();
            if (level == 2)
            {
                // Only question removals renumber; exam names stay as they are.
                renameQuestionAfterDeleteAChild(parentNode);
            }
            hadSaved = false;
            currentParent = treeView1.SelectedNode.Parent;
            listSelectedNode = new List<TreeNode>();
            listSelectedNode.Add(treeView1.SelectedNode);
            configButtonNode();
        }

        /// <summary>
        /// Stores an editor control's text into the selected question, choosing the field by
        /// typeName. "QuestionChoice" writes Choices at the control's TabIndex, "QuestionContent"
        /// writes Question, and "QuestionDescript" writes ExplanationReference. Rich text controls
        /// supply their RTF, and plain ones their Text.
        /// </summary>
        private void insertText(Control ctrl, string typeName)
        {
            if (ctrl is TextBox || ctrl is RichTextBox || ctrl is AutoHeightTextBox || ctrl is AutoHeightRichTextBox)
            {
                var text = ctrl.Text;
                if (ctrl is RichTextBox)
                {
                    text = ((RichTextBox)ctrl).Rtf;
                }
                if (ctrl is AutoHeightRichTextBox)
                {
                    text = ((AutoHeightRichTextBox)ctrl).Rtf;
                }
                var selectedNode = treeView1.SelectedNode;
                // Nothing is stored without a selection or while the root is selected.
                if (selectedNode == null || selectedNode.Parent == null)
                {
                    return;
                }
                // Any exception in the conversion or the store is caught and ignored, so a failed
                // conversion stores nothing.
                try
                {
                    var dataString = text;
                    // A temporary RichTextBox sets all the text to black on white. The stored RTF
                    // has those colours whatever the editor showed, and the editor itself is not
                    // changed.
                    using (RichTextBox richTextBox1 = new RichTextBox())
                    {
                        richTextBox1.Rtf = text;
                        richTextBox1.SelectAll();
                        richTextBox1.SelectionColor = Color.Black;
                        richTextBox1.SelectionBackColor = Color.White;
                        richTextBox1.DeselectAll();
                        dataString = richTextBox1.Rtf;
                    }

                    if (typeName == "QuestionChoice")
                    {
                        ((MultipleChoiceQuestion)exam.ChildExams[selectedNode.Parent.Index].Questions[selectedNode.Index]).Choices[ctrl.TabIndex] = dataString;
                    }

                    if (typeName == "QuestionContent")
                    {
                        exam.ChildExams[selectedNode.Parent.Index].Questions[selectedNode.Index].Question = dataString;
                    }

                    if (typeName == "QuestionDescript")
                    {
                        exam.ChildExams[selectedNode.Parent.Index].Questions[selectedNode.Index].ExplanationReference = dataString;
                    }
                }
                catch (Exception)
                {
                }
            }
            hadSaved = false;
        }

        /// <summary>
        /// Resets every node on the tree's three levels to black text on a white background.
        /// </summary>
        private void recolorNode()
        {
            foreach (TreeNode node in treeView1.Nodes)
            {
                node.BackColor = Color.White;
                node.ForeColor = Color.Black;
                foreach (TreeNode childNode in node.Nodes)
                {
                    childNode.BackColor = Color.White;
                    childNode.ForeColor = Color.Black;
                    foreach (TreeNode qNode in childNode.Nodes)
                    {
                        qNode.BackColor = Color.White;
                        qNode.ForeColor = Color.Black;
                    }
                }
            }
        }

        /// <summary>
        /// Handles focus entering (isFocus true) or leaving an editor control. On entry the control
        /// is recorded, and for rich text the font toolbar is synced, undo and redo restart, and
        /// lastFindControl is set. On leaving, the text is stored through insertText. Nothing
        /// happens while isCreateNewQuestion is set.
        /// </summary>
        private void focusOnControlDelegate(bool isFocus, Control ctrl, string typeName)
        {
            //when create new question, do not excute focus on control
            if (isCreateNewQuestion)
            {
                return;
            }

            // lastControl and rtbTypeName are what clickOutControl later uses to store this
            // control's text.
            lastControl = ctrl;
            isNotFound = false;
            rtbTypeName = typeName;

            if (ctrl is RichTextBox || ctrl is AutoHeightRichTextBox)
            {
                rtb = ctrl is RichTextBox ? (RichTextBox)ctrl : (AutoHeightRichTextBox)ctrl;
                if (isFocus)
                {
                    textFormatButton(true);
                    lastFindIndex = rtb.SelectionStart;
                    var font = rtb.SelectionFont;
                    if (font != null)
                    {
                        // The font size and family combos follow the font at the caret. A null
                        // SelectionFont, which the selection returns when it holds several fonts,
                        // leaves them unchanged.
                        toolStripComboBox2.SelectedIndex = convertSizeToIndex(font.SizeInPoints);
                        // Only the generic monospace family maps to entry 1; any other family
                        // shows entry 0.
                        if (font.FontFamily.Name == FontFamily.GenericMonospace.Name)
                        {
                            toolStripComboBox1.SelectedIndex = 1;
                        }
                        else
                        {
                            toolStripComboBox1.SelectedIndex = 0;
                        }
                    }
                    toolStripButton12.Enabled = true;
                    copyToolStripMenuItem.Enabled = false;
                    //undo + redo
                    undoList.Clear();
                    redoList.Clear();
                    if (lastControl is RichTextBox && ((RichTextBox)lastControl).Text != "")
                    {
                        undoList.Push(((RichTextBox)lastControl).Text);
                    }
                    else
                    {
                        undoList.Push("");
                    }
                    lastFindControl = "";
                    // The part after '-' gives the choice index: "txtAnswer-2" yields "choice-2".
                    // Such names must contain '-' followed by an integer.
                    if (ctrl.Name.Contains("txtAnswer"))
                    {
                        var choiceIndex = int.Parse(ctrl.Name.Split('-')[1]);
                        lastFindControl = "choice" + "-" + choiceIndex;
                    }
                    // Description and explanation editors map to "explain", question editors map
                    // to "question", and any other editor leaves the value empty.
                    if (ctrl.Name == "rtbDescription" || ctrl.Name == "rtbExplain")
                    {
                        lastFindControl = "explain";
                    }
                    if (ctrl.Name == "rtbQuestion" || ctrl.Name == "rtbContent")
                    {
                        lastFindControl = "question";
                    }
                }
                else
                {
                    undoList.Clear();
                    redoList.Clear();
                    toolStripButton12.Enabled = false;
                    // Leaving a rich editor stores its text, clears its undo state and disables
                    // the undo, redo and two toolbar buttons.
                    insertText(ctrl, typeName);
                    copyToolStripMenuItem.Enabled = true;
                    redoToolStripMenuItem.Enabled = false;
                    undoToolStripMenuItem.Enabled = false;
                    toolStripButton8.Enabled = false;
                    toolStripButton9.Enabled = false;
                }
            }
            if (ctrl is TextBox || ctrl is AutoHeightTextBox)
            {
                if (isFocus)
                {
                    copyToolStripMenuItem.Enabled = false;
                }
                else
                {
                    insertText(ctrl, typeName);
                    copyToolStripMenuItem.Enabled = true;
                }
            }
            if (ctrl is PictureBox)
            {
                copyToolStripMenuItem.Enabled = true;
            }
        }

        /// <summary>
        /// Stores the last focused text editor into the selected question. Commands call it before
        /// changing the selection or the tree, because insertText writes to whichever node is
        /// selected at that moment. lastControl is not cleared, so later calls store the same
        /// control again.
        /// </summary>
        private void clickOutControl()
        {
            if (lastControl == null)
            {
                return;
            }
            if (lastControl is TextBox || lastControl is AutoHeightTextBox || lastControl is RichTextBox || lastControl is AutoHeightRichTextBox)
            {
                insertText(lastControl, rtbTypeName);
                copyToolStripMenuItem.Enabled = true;
            }
        }


        /// <summary>
        /// Updates CorrectAnswers of the selected multiple-choice question from an answer control
        /// whose TabIndex is the choice index.
        /// </summary>
        private void checkedChangeDelegate(Control ctrl)
        {
            var selectedNode = treeView1.SelectedNode;
            // multiple selection uses check boxes, single selection uses radio buttons
            if (ctrl is CheckBox)
            {
                var index = ctrl.TabIndex;
                var lst = ((MultipleChoiceQuestion)exam.ChildExams[selectedNode.Parent.Index].Questions[selectedNode.Index]).CorrectAnswers;
                // Checking adds the index and sorts, so [0, 2] plus 1 gives [0, 1, 2]. A null or
                // empty list is replaced by a new one that holds only the index.
                if (((CheckBox)ctrl).Checked)
                {
                    if (lst == null || lst.Count == 0)
                    {
                        List<int> tmp = new List<int>();
                        tmp.Add(index);
                        ((MultipleChoiceQuestion)exam.ChildExams[selectedNode.Parent.Index].Questions[selectedNode.Index]).CorrectAnswers = tmp;
                    }
                    else
                    {
                        lst.Add(index);
                        lst.Sort();
                        ((MultipleChoiceQuestion)exam.ChildExams[selectedNode.Parent.Index].Questions[selectedNode.Index]).CorrectAnswers = lst;
                    }
                }
                else
                {
                    // Unchecking removes the first occurrence of the index.
                    lst.Remove(index);
                    ((MultipleChoiceQuestion)exam.ChildExams[selectedNode.Parent.Index].Questions[selectedNode.Index]).CorrectAnswers = lst;
                }
            }
            else
            {
                // A radio button replaces the whole list with its own single index.
                List<int> tmp = new List<int>();
                tmp.Add(ctrl.TabIndex);
                ((MultipleChoiceQuestion)exam.ChildExams[selectedNode.Parent.Index].Questions[selectedNode.Index]).CorrectAnswers = tmp;
            }
            hadSaved = false;
        }

        /// <summary>
        /// Removes the choice at indexChoice from the selected multiple-choice question, then
        /// updates its count and LastChoiceLetter and renumbers its correct answers. It returns the
        /// correct answers as concatenated convertNumberToTextName results of their 1-based
        /// positions. When indexChoice exceeds the choice count it returns an empty string.
        /// </summary>
        private string deleteChoiceDelegate(int indexChoice)
        {
            var selectedNode = treeView1.SelectedNode;
            var mQuestion = ((MultipleChoiceQuestion)exam.ChildExams[selectedNode.Parent.Index].Questions[selectedNode.Index]);
            if (indexChoice <= mQuestion.Choices.Count)
            {
                mQuestion.Choices.RemoveAt(indexChoice);
                mQuestion.NumberOfChoices = mQuestion.Choices.Count;
                mQuestion.LastChoiceLetter = Utils.convertNumberToTextName(mQuestion.NumberOfChoices);
                // The count and letter are also copied into the property grid's object and into
                // form f, so all three show the new count.
                ppt = (MultipleChoiceQuestion)propertyGrid1.SelectedObject;
                ppt.NumberOfChoices = mQuestion.NumberOfChoices;
                ppt.LastChoiceLetter = mQuestion.LastChoiceLetter;
                propertyGrid1.SelectedObject = ppt;
                // Mono ignores the same object set again; Refresh makes the grid read it.
                propertyGrid1.Refresh();
                ((frmMultipleChoiceQuestion)f).NumberOfChoices = mQuestion.NumberOfChoices;

                var lst = mQuestion.CorrectAnswers;
                List<int> lstRemake = new List<int>();
                if (lst != null && lst.Count > 0)
                {
                    // The deleted choice stops being correct, and each higher index shifts down by
                    // one. The loop runs to NumberOfChoices inclusive, because after the removal
                    // the highest old index equals the new count. With five choices, correct [1,
                    // 3], deleting 2: the count becomes 4, i runs 0..4, 1 stays 1 and 3 becomes 2,
                    // giving [1, 2].
                    lst.RemoveAll(x => x == indexChoice);
                    for (int i = 0; i <= mQuestion.NumberOfChoices; i++)
                    {
                        if (lst.Contains(i))
                        {
                            // An index equal to indexChoice never reaches here, since it was
                            // removed above.
                            lstRemake.Add(i <= indexChoice ? i : i - 1);
                        }
                    }
                }
                // The ascending loop keeps the rebuilt list sorted. A null or empty list becomes a
                // new empty list.
                mQuestion.CorrectAnswers = lstRemake;
                var convertCorrectData = string.Empty;
                foreach (var item in lstRemake)
                {
                    // Each index is named by convertNumberToTextName of its 1-based position, so
                    // index 1 uses convertNumberToTextName(2).
                    convertCorrectData += Utils.convertNumberToTextName(item + 1);
                }
                hadSaved = false;
                return convertCorrectData;
            }
            hadSaved = false;
            return string.Empty;
        }

        /// <summary>
        /// Appends an empty choice to the selected multiple-choice question and passes the new
        /// count and LastChoiceLetter to the property grid object and form f. Existing correct
        /// answers keep their indexes, because the new choice goes at the end.
        /// </summary>
        private void addChoiceDelegate()
        {
            var selectedNode = treeView1.SelectedNode;
            var mainQuestion = ((MultipleChoiceQuestion)exam.ChildExams[selectedNode.Parent.Index].Questions[selectedNode.Index]);
            mainQuestion.Choices.Add("");
            mainQuestion.NumberOfChoices = mainQuestion.Choices.Count;
            mainQuestion.LastChoiceLetter = Utils.convertNumberToTextName(mainQuestion.NumberOfChoices);

            ppt = (MultipleChoiceQuestion)propertyGrid1.SelectedObject;
            ppt.NumberOfChoices = mainQuestion.NumberOfChoices;
            ppt.LastChoiceLetter = mainQuestion.LastChoiceLetter;
            propertyGrid1.SelectedObject = ppt;
            // Mono ignores the same object set again; Refresh makes the grid read it.
            propertyGrid1.Refresh();
            ((frmMultipleChoiceQuestion)f).NumberOfChoices = mainQuestion.NumberOfChoices;
            hadSaved = false;
        }

        /// <summary>
        /// Returns the same exam object that the tree commands edit.
        /// </summary>
        private Exam sampleDB()
        {
            return exam;
        }
    }
}
