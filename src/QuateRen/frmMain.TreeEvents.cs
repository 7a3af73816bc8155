/*
 * Keeps a three-level tree in step with the exam being edited: the root stands for the exam,
 * level-1 nodes for the entries of exam.ChildExams and level-2 nodes for each group's Questions,
 * all matched by node index. Selecting a node docks the matching editor form in
 * splitContainer1.Panel2, fills propertyGrid1 with a fresh settings object and sets which toolbar
 * and menu commands are enabled. Mouse clicks keep listSelectedNode, a multi-selection of siblings
 * under currentParent anchored at firstNode, which drawColor paints and showHideButton uses for
 * the previous/next items. The remaining handlers pass menu commands to shared helpers, and two
 * callbacks let editor forms replace or update the exam.
 */
namespace QuateRen {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Designer;
    using Newtonsoft.Json;
    using TaldenexGo_Libs;
    using TaldenexGo_Libs.Entity;
    using QuateRen_Core.Models;

    public partial class frmMain : Form {
        /// <summary>
        /// Runs whenever the tree selection changes, including when code sets
        /// treeView1.SelectedNode. It resets the text-formatting controls, since the tree rather
        /// than a text editor now has the focus, and turns find and replace on. It then builds the
        /// right-hand editor for the node's level and sets the caption shown in labelCurrentNode.
        /// </summary>
        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e) {
            this.selectedNode = this.treeView1.SelectedNode;
            this.configButtonNode();
            this.showHideButton(e.Node);
            lastControl = treeView1;
            textFormatButton(false);
            // An index of -1 leaves both combo boxes with no item selected, so they show no font
            // settings while the tree has the focus.
            toolStripComboBox1.SelectedIndex = -1;
            toolStripComboBox2.SelectedIndex = -1;
            leftAlignToolStripButton.Checked = false;
            rightAlignToolStripButton.Checked = false;
            centerAlignToolStripButton.Checked = false;
            findToolStripMenuItem.Enabled = true;
            toolStripButton10.Enabled = true;
            replaceToolStripMenuItem.Enabled = true;
            toolStripButton11.Enabled = true;
            isSelect = true;
            lastFindControl = "";
            string labelText = string.Empty;
            switch (this.selectedNode.Level) {
                //Root node selected
                case 0:
                    // Root node: the current editor is disposed and replaced by a frmExam that
                    // receives changeExamCallbackFn, so the exam settings it edits come back
                    // through that callback.
                    f.Dispose();
                    splitContainer1.Panel2.Controls.Clear();
                    f = new frmExam(focusOnControlDelegate, changeExamCallbackFn, selectionChangedDelegate, exam, searchContext);
                    formExam = (frmExam)f;
                    // A Form must have TopLevel set to false before it can be added to another
                    // control's Controls collection; WinForms throws otherwise.
                    f.TopLevel = false;
                    splitContainer1.Panel2.Controls.Add(f);
                    f.Dock = DockStyle.Fill;
                    f.Show();
                    toolNewStandardAndCaseSduty.Enabled = true;
                    toolStripButton16.Enabled = false;
                    newExamToolStripMenuItem.Enabled = true;
                    newQuestionToolStripMenuItem.Enabled = false;
                    moveToToolStripMenuItem.Enabled = false;
                    this.propertyGrid1.Visible = false;
                    labelText = exam.Title;
                    break;

                //Child node selected
                case 1:
                    this.callChildExamForm();
                    toolNewStandardAndCaseSduty.Enabled = true;
                    toolStripButton16.Enabled = true;
                    newExamToolStripMenuItem.Enabled = true;
                    newQuestionToolStripMenuItem.Enabled = true;
                    moveToToolStripMenuItem.Enabled = false;
                    this.propertyGrid1.Visible = false;
                    // A group node's index is used directly as an index into exam.ChildExams, so
                    // the tree order must match the list order.
                    labelText = exam.ChildExams[this.selectedNode.Index].Name;
                    break;

                //Question node selected
                case 2:
                    // The editor and the property proxies below are built from the result of
                    // exam.Clone(), which then replaces this.exam; if the clone comes back null,
                    // the selection change stops here with a warning.
                    Exam examClone = exam.Clone() as Exam;
                    if (examClone == null) {
                        MessageBox.Show("Memory is overloaded, please try again.", Constants.DesignerTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    this.exam = examClone;
                    // The parent's index picks the group and the node's own index picks the
                    // question inside it.
                    BaseQuestion question = this.exam.ChildExams[this.selectedNode.Parent.Index].Questions[this.selectedNode.Index];
                    List<string> lstSection = new List<string>();
                    // When the exam has no sections, the proxies get an empty list instead of
                    // null.
                    if (exam.Sections != null && exam.Sections.Count > 0)
                    {
                        lstSection = exam.Sections;
                    }
                    this.propertyGrid1.Visible = true;
                    switch (question.QuestionType) {
                        //MultipleChoice selected
                        case BaseQuestion.QuestionTypeEnum.MultipleChoice:
                            MultipleChoiceQuestion multipleChoiceQuestion = (MultipleChoiceQuestion)question;
                            // The property grid is given a new MultipleChoiceQuestion holding
                            // copies of the grid-editable fields, not the question stored in the
                            // exam.
                            this.ppt = new MultipleChoiceQuestion();
                            this.ppt.AnswerType = multipleChoiceQuestion.AnswerType;
                            this.ppt.NumberOfChoices = multipleChoiceQuestion.NumberOfChoices;
                            // The proxy keeps its own default LastChoiceLetter when the stored
                            // question has none.
                            ppt.LastChoiceLetter = (multipleChoiceQuestion.LastChoiceLetter != null ? multipleChoiceQuestion.LastChoiceLetter : ppt.LastChoiceLetter);
                            ppt.Sections = lstSection;
                            ppt.Section = multipleChoiceQuestion.Section;
                            ppt.Complexity = multipleChoiceQuestion.Complexity;
                            this.propertyGrid1.SelectedObject = this.ppt;

                            // When the docked editor is already a multiple-choice form, it is
                            // reloaded in place with the new group and question indices instead of
                            // being rebuilt; formSearchMultipleChoice is only filled in here if it
                            // was still empty.
                            if (f != null && f is frmMultipleChoiceQuestion && splitContainer1.Panel2.Controls.Contains(f)) {
                                ((frmMultipleChoiceQuestion)f).AutoLoadQuestionSame(sampleDB(), selectedNode.Parent.Index, selectedNode.Index, searchContext);
                                if (formSearchMultipleChoice == null) formSearchMultipleChoice = (frmMultipleChoiceQuestion)f;
                            } else {
                                // For any other editor, the old form is disposed and a new
                                // multiple-choice form is created and docked, with the delegates
                                // it uses to report focus, check, text, selection and choice
                                // add/delete events.
                                f.Dispose();
                                splitContainer1.Panel2.Controls.Clear();
                                f = new frmMultipleChoiceQuestion(focusOnControlDelegate, checkedChangeDelegate, textChangeDelegate, selectionChangedDelegate, sampleDB(), selectedNode.Parent.Index,
                                                                       selectedNode.Index, searchContext, deleteChoiceDelegate, addChoiceDelegate);
                                formSearchMultipleChoice = (frmMultipleChoiceQuestion)f;
                                f.TopLevel = false;
                                splitContainer1.Panel2.Controls.Add(f);
                                f.Dock = DockStyle.Fill;
                                f.Show();
                            }
                            break;

                        //DragAndDrop selected
                        case BaseQuestion.QuestionTypeEnum.DragAndDrop:
                            SelectAndPlaceQuestion selectAndPlaceQuestion = (SelectAndPlaceQuestion)question;
                            this.selectPpt = new SelectAndPlaceQuestion();

                            selectPpt.Sections = lstSection;
                            selectPpt.Section = selectAndPlaceQuestion.Section;
                            selectPpt.Complexity = selectAndPlaceQuestion.Complexity;
                            selectPpt.DragType = selectAndPlaceQuestion.DragType;
                            // The proxy only gets a label telling whether a background image is
                            // set: a non-null, non-empty value gives "(Image) ", anything else
                            // gives "(Empty) ".
                            selectPpt.BackgroundImage = selectAndPlaceQuestion.BackgroundImage != null && !selectAndPlaceQuestion.BackgroundImage.Equals("") ? "(Image) " : "(Empty) ";
                            this.propertyGrid1.SelectedObject = this.selectPpt;

                            // The drag-and-drop editor is reused or rebuilt by the same rule as
                            // the multiple-choice one, keyed on the frmSelectAndPlaceQuestion
                            // type.
                            if (f != null && f is frmSelectAndPlaceQuestion && splitContainer1.Panel2.Controls.Contains(f)) {
                                ((frmSelectAndPlaceQuestion)f).AutoLoadQuestionSame(sampleDB(), selectedNode.Parent.Index, selectedNode.Index, searchContext);
                                if (formSelectAndPlaceQuestion == null) formSelectAndPlaceQuestion = (frmSelectAndPlaceQuestion)f;
                            } else {
                                f.Dispose();
                                splitContainer1.Panel2.Controls.Clear();
                                f = new frmSelectAndPlaceQuestion(focusOnControlDelegate, drawChangeDelegate, drawChangeDragAndDropDelegate, callDragAndDropDelegate, updateGroupIndexInPropertyDelegate,
                                                     textChangeDelegate, selectionChangedDelegate, saveImageAfterDrawDelegate,
                                                     sampleDB(), selectedNode.Parent.Index, selectedNode.Index, searchContext);
                                formSelectAndPlaceQuestion = (frmSelectAndPlaceQuestion)f;
                                f.TopLevel = false;
                                splitContainer1.Panel2.Controls.Add(f);
                                f.Dock = DockStyle.Fill;
                                f.Show();
                            }
                            break;

                        //HotArea selected
                        case BaseQuestion.QuestionTypeEnum.HotArea:
                            HotAreaQuestion hotAreaQuestion = (HotAreaQuestion)question;
                            this.hotAreaPpt = new HotAreaQuestion();

                            hotAreaPpt.Sections = lstSection;
                            hotAreaPpt.Section = hotAreaQuestion.Section;
                            hotAreaPpt.Complexity = hotAreaQuestion.Complexity;
                            // Same image label rule as for drag-and-drop questions: "(Image) "
                            // when a background image is set, otherwise "(Empty) ".
                            hotAreaPpt.BackgroundImage = hotAreaQuestion.BackgroundImage != null && !hotAreaQuestion.BackgroundImage.Equals("") ? "(Image) " : "(Empty) ";
                            this.propertyGrid1.SelectedObject = this.hotAreaPpt;

                            // Hot-area questions follow the same reuse-or-rebuild rule, keyed on
                            // frmHotAreaQuestion.
                            if (f != null && f is frmHotAreaQuestion && splitContainer1.Panel2.Controls.Contains(f)) {
                                ((frmHotAreaQuestion)f).AutoLoadQuestionSame(sampleDB(), selectedNode.Parent.Index, selectedNode.Index, searchContext);
                                if (formHotAreaQuestion == null) formHotAreaQuestion = (frmHotAreaQuestion)f;
                            } else {
                                f.Dispose();
                                splitContainer1.Panel2.Controls.Clear();
                                f = new frmHotAreaQuestion(focusOnControlDelegate, drawChangeDelegate, textChangeDelegate, selectionChangedDelegate, saveImageAfterDrawDelegate, sampleDB(), selectedNode.Parent.Index,
                                                    selectedNode.Index, searchContext);
                                formHotAreaQuestion = (frmHotAreaQuestion)f;
                                f.TopLevel = false;
                                splitContainer1.Panel2.Controls.Add(f);
                                f.Dock = DockStyle.Fill;
                                f.Show();
                            }
                            break;
                    }
                    // With more than one node selected, the type-specific proxy set above is
                    // replaced by a plain BaseQuestion that carries only the section list, while
                    // the editor still shows the clicked question.
                    if (listSelectedNode != null && listSelectedNode.Count > 1) {
                        var bQuestion = new BaseQuestion();
                        bQuestion.Sections = lstSection;
                        this.propertyGrid1.SelectedObject = bQuestion;
                    }
                    toolNewStandardAndCaseSduty.Enabled = true;
                    toolStripButton16.Enabled = true;
                    newExamToolStripMenuItem.Enabled = true;
                    newQuestionToolStripMenuItem.Enabled = true;
                    moveToToolStripMenuItem.Enabled = true;
                    // For example, the third of ten questions in a group named "Exam A" gives
                    // "Exam A - Question 3/10", because the zero-based node index is shifted by
                    // one.
                    labelText = exam.ChildExams[this.selectedNode.Parent.Index].Name + " - Question " + ((this.selectedNode.Index + 1).ToString() + "/" + this.exam.ChildExams[this.selectedNode.Parent.Index].Questions.Count.ToString());
                    break;
            }
            labelCurrentNode.Text = labelText;
            // Mono gives the focus to a newly shown editor; the tree takes it back, so the arrow
            // keys keep moving through the nodes and the edit commands act on the tree.
            treeView1.Focus();
            lastControl = treeView1;
        }

        private void newExamToolStripMenuItem1_Click(object sender, EventArgs e) {
            // Handler that only calls creatNewNode(0).
            this.creatNewNode(0);
        }

        private void toolStripMenuItem1_Click(object sender, EventArgs e) {
            // Like newExamToolStripMenuItem1_Click, but after creatNewNode(0) it also opens the
            // child-exam form.
            creatNewNode(0);
            callChildExamForm();
        }

        /// <summary>
        /// Maintains listSelectedNode for left clicks: a plain click selects only the clicked node,
        /// Ctrl toggles a node and Shift selects a range from the anchor firstNode. Both only count
        /// while the clicked node has the same parent as the previous click. Afterwards it resets
        /// the editors' search selections, sets the search start position, and repaints and
        /// re-enables the commands. BeginUpdate and EndUpdate bracket the whole change so the tree
        /// redraws once.
        /// </summary>
        private void treeView1_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e) {
            treeView1.BeginUpdate();
            // Any running search is dropped, and the search start indices are cleared before being
            // set again for the clicked node below.
            searchContext = null;
            indexOfGroupSearch = -1;
            indexOfQuestionSearch = -1;
            if (e.Button == (MouseButtons.Left)) {
                // The root node never enters listSelectedNode on a left click.
                if (e.Node.Parent != null) {
                    // The first selection after an empty list also becomes the anchor for later
                    // Shift clicks.
                    if (listSelectedNode.Count == 0) {
                        firstNode = e.Node;
                        listSelectedNode.Clear();
                        listSelectedNode.Add(e.Node);
                    } else {
                        if (ModifierKeys == Keys.Control) {
                            // currentParent still holds the parent from the previous click here,
                            // because it is only updated near the end of the method; a click under
                            // a different parent starts a new single selection.
                            if (currentParent != null && currentParent.Index == e.Node.Parent.Index && currentParent.Level == e.Node.Parent.Level) {
                                if (listSelectedNode.Contains(e.Node)) {
                                    // When the anchor itself is toggled off, the node last added
                                    // with Ctrl becomes the new anchor.
                                    if (e.Node == firstNode) {
                                        firstNode = lastNode;
                                    }
                                    // The tree's own selected node is cleared along with the
                                    // isSelectedNode flag before the node is removed from the
                                    // list.
                                    isSelectedNode = false;
                                    treeView1.SelectedNode = null;
                                    listSelectedNode.Remove(e.Node);
                                } else {
                                    lastNode = e.Node;
                                    listSelectedNode.Add(e.Node);
                                }
                            } else {
                                firstNode = e.Node;
                                lastNode = null;
                                listSelectedNode.Clear();
                                listSelectedNode.Add(e.Node);
                            }
                        } else if (ModifierKeys == Keys.Shift) {
                            if (currentParent != null && currentParent.Index == e.Node.Parent.Index && currentParent.Level == e.Node.Parent.Level) {
                                // Shift-clicking a node that is already selected leaves the
                                // selection as it is.
                                if (!listSelectedNode.Contains(e.Node)) {
                                    listSelectedNode.Clear();
                                    listSelectedNode.Add(firstNode);
                                    lastNode = e.Node;
                                    // Range trace: with the anchor at index 5 and a Shift click at
                                    // index 2, the offset is 3 and the loop adds indices 4, 3 and
                                    // 2 after the anchor. Level-1 nodes are looked up under the
                                    // root and level-2 nodes under their group.
                                    if (e.Node.Index < firstNode.Index) {
                                        var indexOffset = firstNode.Index - e.Node.Index;
                                        for (int i = 0; i < indexOffset; i++) {
                                            if (e.Node.Level == 1) {
                                                listSelectedNode.Add(treeView1.Nodes[0].Nodes[firstNode.Index - 1 - i]);
                                            } else {
                                                listSelectedNode.Add(treeView1.Nodes[0].Nodes[e.Node.Parent.Index].Nodes[firstNode.Index - 1 - i]);
                                            }
                                        }
                                    } else {
                                        // Range trace downwards: anchor at index 2, click at index
                                        // 5, offset 3, so indices 3, 4 and 5 are added.
                                        var indexOffset = e.Node.Index - firstNode.Index;
                                        for (int i = 0; i < indexOffset; i++) {
                                            if (e.Node.Level == 1) {
                                                listSelectedNode.Add(treeView1.Nodes[0].Nodes[firstNode.Index + i + 1]);
                                            } else {
                                                listSelectedNode.Add(treeView1.Nodes[0].Nodes[firstNode.Parent.Index].Nodes[firstNode.Index + i + 1]);
                                            }
                                        }
                                    }
                                }
                            } else {
                                firstNode = e.Node;
                                lastNode = null;
                                listSelectedNode.Clear();
                                listSelectedNode.Add(e.Node);
                            }
                        } else {
                            // A click without Ctrl or Shift makes the clicked node the only
                            // selection and the new anchor; lastNode is left unchanged on this
                            // path.
                            firstNode = e.Node;
                            listSelectedNode.Clear();
                            listSelectedNode.Add(e.Node);
                        }
                    }
                    // The list is passed through sortTreeNode after every change, and the other
                    // handlers rely on that order, for example the move handlers.
                    listSelectedNode = sortTreeNode(listSelectedNode);
                }
                // Every level clears the search selections of the four question editors, and only
                // a click below the root also clears the exam editor's.
                switch (e.Node.Level) {
                    case 0:
                        ResetSelectionSearch_MultipleChoice();
                        ResetSelectionSearch_SelectAndPlace();
                        ResetSelectionSearch_HotArea();
                        ResetSelectionSearch_CaseStudy();
                        break;
                    case 1:
                        ResetSelectionSearch_Exam();
                        ResetSelectionSearch_MultipleChoice();
                        ResetSelectionSearch_SelectAndPlace();
                        ResetSelectionSearch_HotArea();
                        ResetSelectionSearch_CaseStudy();
                        break;
                    case 2:
                        ResetSelectionSearch_Exam();
                        ResetSelectionSearch_MultipleChoice();
                        ResetSelectionSearch_SelectAndPlace();
                        ResetSelectionSearch_HotArea();
                        ResetSelectionSearch_CaseStudy();
                        break;
                }
            } else {
                // A right-click on a selected node keeps the current multi-selection, so the context
                // menu acts on every selected node. Otherwise the selection becomes just the clicked
                // node.
                if (e.Node.Parent != null) {
                    // The selection is replaced when there is no current parent, the parent
                    // differs, or the clicked node is not already selected.
                    if (currentParent == null || currentParent.Index != e.Node.Parent.Index || currentParent.Level != e.Node.Parent.Level || !listSelectedNode.Contains(e.Node)) {
                        listSelectedNode.Clear();
                        listSelectedNode.Add(e.Node);
                    }
                }
            }
            // Sets where the next search starts: a group click starts at its first question (0),
            // while a question click starts one past it, so a click on the question at index 3
            // gives indexOfQuestionSearch 4. The root gives -1 for both.
            switch (e.Node.Level) {
                case 0:
                    indexOfGroupSearch = -1;
                    indexOfQuestionSearch = -1;
                    break;
                case 1:
                    indexOfGroupSearch = e.Node.Index;
                    indexOfQuestionSearch = 0;
                    break;
                case 2:
                    indexOfGroupSearch = e.Node.Parent.Index;
                    indexOfQuestionSearch = e.Node.Index + 1;
                    break;
            }

            // Recorded after the checks above so that the next click compares against this one.
            currentParent = e.Node.Parent;
            // Setting SelectedNode to a different node raises AfterSelect, which rebuilds the
            // editor for it.
            treeView1.SelectedNode = e.Node;
            showHideButton(e.Node);
            this.drawColor();
            configButtonNode();
            treeView1.EndUpdate();

        }

        /// <summary>
        /// Enables the previous/next item commands from the current selection. For several selected
        /// nodes it finds the highest selected index (bUp) and disables "next" only when nothing
        /// follows it. For a single node the decision depends on the node's level.
        /// </summary>
        private void showHideButton(TreeNode node) {
            int numOfGroup = treeView1.Nodes[0].Nodes.Count;
            if (listSelectedNode.Count > 1) {
                previousItemToolStripMenuItem.Enabled = true;
                // Both bounds start at -1, and the first item sets both; later items move only one
                // bound.
                int bLow = -1;
                int bUp = -1;
                foreach (TreeNode item in listSelectedNode) {
                    if (bLow == -1 && bUp == -1) {
                        bLow = item.Index;
                        bUp = item.Index;
                    } else {
                        if (bLow > item.Index) {
                            bLow = item.Index;
                        } else {
                            if (bUp < item.Index) {
                                bUp = item.Index;
                            }
                        }
                    }
                }
                // Without a recorded parent, only "previous" has been enabled and "next" is left
                // as it was.
                if (currentParent == null) {
                    return;
                }
                int level = currentParent.Level;
                switch (level) {
                    case 0:
                        // Groups selected under the root: "next" is off only when the highest
                        // selected group is the last one and has no questions to step into.
                        if (currentParent.Nodes.Count - 1 == bUp && currentParent.Nodes[bUp].Nodes.Count == 0) {
                            nextItemToolStripMenuItem.Enabled = false;
                        } else {
                            nextItemToolStripMenuItem.Enabled = true;
                        }

                        break;
                    case 1:
                        // Questions selected: "next" is off only when their group is the last
                        // group and the highest selected question is the group's last question.
                        if (currentParent.Index == numOfGroup - 1 && currentParent.Nodes.Count - 1 == bUp) {
                            nextItemToolStripMenuItem.Enabled = false;
                        } else {
                            nextItemToolStripMenuItem.Enabled = true;
                        }
                        break;
                }
                return;
            }
            switch (node.Level) {
                // The root has no previous item; "next" depends on whether it has any groups.
                case 0:
                    previousItemToolStripMenuItem.Enabled = false;
                    if (node.Nodes.Count > 0)
                        nextItemToolStripMenuItem.Enabled = true;
                    else nextItemToolStripMenuItem.Enabled = false;

                    break;
                case 1:
                    previousItemToolStripMenuItem.Enabled = true;
                    // A group node disables "next" only when it is the last group and has no
                    // questions.
                    if (node.Index == node.Parent.Nodes.Count - 1 && node.Nodes.Count == 0)
                        nextItemToolStripMenuItem.Enabled = false;
                    else nextItemToolStripMenuItem.Enabled = true;
                    break;
                case 2:
                    previousItemToolStripMenuItem.Enabled = true;
                    // A question disables "next" only when it is the last question of the last
                    // group.
                    if (node.Index == node.Parent.Nodes.Count - 1 && node.Parent.Index == numOfGroup - 1)
                        nextItemToolStripMenuItem.Enabled = false;
                    else nextItemToolStripMenuItem.Enabled = true;
                    break;
            }
        }

        /// <summary>
        /// After recolorNode runs, each node in listSelectedNode is painted with the system
        /// highlight colour and white text. Each node is found again by index, under the root for
        /// groups or under group currentParent.Index for questions. Nothing is painted when
        /// currentParent is null.
        /// </summary>
        private void drawColor() {
            this.recolorNode();
            if (currentParent != null) {
                foreach (var item in listSelectedNode) {
                    if (item != null) {
                        if (currentParent.Level == 1) {
                            treeView1.Nodes[0].Nodes[currentParent.Index].Nodes[item.Index].BackColor = SystemColors.Highlight;
                            treeView1.Nodes[0].Nodes[currentParent.Index].Nodes[item.Index].ForeColor = Color.White;
                        }

                        if (currentParent.Level == 0) {
                            treeView1.Nodes[0].Nodes[item.Index].BackColor = SystemColors.Highlight;
                            treeView1.Nodes[0].Nodes[item.Index].ForeColor = Color.White;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Owner-draw handler: it fills the node's bounds with the tree's background colour and
        /// draws the text in the tree's fore colour. Checked nodes are drawn underlined.
        /// </summary>
        private void treeView1_DrawNode(object sender, DrawTreeNodeEventArgs e) {
            // Draw the node background.
            using (SolidBrush brush = new SolidBrush(e.Node.TreeView.BackColor)) {
                e.Graphics.FillRectangle(brush, e.Node.Bounds);
            }

            // Retrieve the node font. If the node font has not been set,
            // use the TreeView font.
            Font nodeFont = e.Node.NodeFont;
            if (nodeFont == null) nodeFont = e.Node.TreeView.Font;

            // Draw the node text.
            if (e.Node.Checked) {
                // A new underlined Font is created only for checked nodes, and only that font is
                // disposed at the end, so the node's own font or the TreeView font is never
                // disposed.
                nodeFont = new Font(nodeFont, FontStyle.Underline);
            }
            using (SolidBrush brush = new SolidBrush(e.Node.TreeView.ForeColor)) {
                e.Graphics.DrawString(e.Node.Text, nodeFont, brush, e.Bounds);
            }
            if (e.Node.Checked) nodeFont.Dispose();
        }

        /// <summary>
        /// The context-menu item and toolStripMenuItem10 both pass on to delete().
        /// </summary>
        private void deleteToolStripMenuItem1_Click(object sender, EventArgs e) {
            delete();
        }

        private void toolStripMenuItem10_Click(object sender, EventArgs e) {
            delete();
        }

        /// <summary>
        /// Adds a question. On a group node, the question goes into that group and the group form
        /// is reopened. On a question node, the question goes into the parent group and the
        /// parent's last node becomes the only selection. The root level does nothing.
        /// </summary>
        private void toolStripButton16_Click(object sender, EventArgs e) {
            this.treeView1.BeginUpdate();
            switch (this.selectedNode.Level) {
                case 1:
                    createNewQuestion(selectedNode);
                    this.callChildExamForm();
                    break;

                case 2:
                    // The flag stays true while SelectedNode changes, so handlers raised by that
                    // change run with it set, and it is cleared at the end of the case.
                    this.isCreateNewQuestion = true;
                    var parent = selectedNode.Parent;
                    createNewQuestion(parent);
                    listSelectedNode.Clear();
                    // The code takes the group's last child as the newly created question.
                    treeView1.SelectedNode = treeView1.SelectedNode.Parent.LastNode;
                    listSelectedNode.Add(treeView1.SelectedNode);
                    drawColor();
                    configButtonNode();
                    this.isCreateNewQuestion = false;
                    break;
            }
            treeView1.EndUpdate();
        }

        private void toolStripMenuItem5_Click(object sender, EventArgs e) {
            // Passes every selected node to moveNode with direction 0, first to last in list
            // order; toolStripMenuItem5 and moveUpToolStripMenuItem1 do the same.
            for (var i = 0; i < listSelectedNode.Count; i++) {
                moveNode(listSelectedNode[i], 0, true);
            }
        }

        private void toolStripMenuItem6_Click(object sender, EventArgs e) {
            // Passes the selected nodes to moveNode with direction 1, walking the list from its
            // end, the reverse of the direction-0 handlers, so the node furthest along the list is
            // moved first.
            for (var i2 = 0; i2 < listSelectedNode.Count; i2++) {
                var i = listSelectedNode.Count - 1 - i2;
                moveNode(listSelectedNode[i], 1, true);
            }
        }

        private void node2QuestionStrip1_Opening(object sender, CancelEventArgs e) {
            // Both context menus refresh which commands are enabled just before they open.
            configButtonNode();
        }

        private void moveUpToolStripMenuItem1_Click(object sender, EventArgs e) {
            for (var i = 0; i < listSelectedNode.Count; i++) {
                moveNode(listSelectedNode[i], 0, true);
            }
        }

        private void moveDownToolStripMenuItem1_Click(object sender, EventArgs e) {
            // Same as toolStripMenuItem6_Click: direction 1, list walked from last to first.
            for (var i2 = 0; i2 < listSelectedNode.Count; i2++) {
                var i = listSelectedNode.Count - 1 - i2;
                moveNode(listSelectedNode[i], 1, true);
            }

        }

        private void node1QuestionStrip1_Opening(object sender, CancelEventArgs e) {
            configButtonNode();
        }

        private void toolStripMenuItem4_Click(object sender, EventArgs e) {
            // Moves the whole selection at once instead of node by node.
            moveNodeTo(listSelectedNode, true);
        }

        private void renameToolStripMenuItem_Click(object sender, EventArgs e) {
            // Only non-root nodes can be renamed; the root, or no selection at all, gets a message
            // box instead.
            TreeNode theNode = this.treeView1.SelectedNode;
            if (theNode != null && theNode.Parent != null) {
                // Label editing is switched on for the tree before BeginEdit, and an edit is only
                // started when the node is not already being edited.
                treeView1.LabelEdit = true;
                if (!theNode.IsEditing) {
                    theNode.BeginEdit();
                    editGroupName = true;
                    // Copy, paste and both delete items are disabled when the edit starts, and
                    // editGroupName records that a rename is in progress.
                    copyToolStripMenuItem.Enabled = false;
                    pasteToolStripMenuItem.Enabled = false;
                    deleteToolStripMenuItem1.Enabled = false;
                    deleteToolStripMenuItem.Enabled = false;
                }
            } else {
                MessageBox.Show("No tree node selected or selected node is a root node.\nEditing of root nodes is not allowed.", "Invalid selection");
            }
        }

        private void copyQuestionNodeItem_Click(object sender, EventArgs e) {
            // Copy, paste and cut each have a context-menu item and a second handler, and both
            // pass on to the same helper.
            copyNode();
        }

        private void pasteQuestionNodeItem_Click(object sender, EventArgs e) {
            pasteNode();
        }

        private void copyToolStripMenuItem1_Click(object sender, EventArgs e) {
            copyNode();
        }

        private void pasteToolStripMenuItem1_Click(object sender, EventArgs e) {
            pasteNode();
        }

        private void cutToolStripMenuItem1_Click(object sender, EventArgs e) {
            cut();
        }

        private void toolStripMenuItem7_Click(object sender, EventArgs e) {
            cut();
        }

        /// <summary>
        /// Passed to frmExam when the root node is selected. During an import it merges the
        /// imported groups into the exam. Otherwise it adopts the edited exam as the current one.
        /// </summary>
        private void changeExamCallbackFn(Exam newExam) {
            if (showImportWizard) {
                // The flag is consumed, so only the first callback after the wizard opens is
                // treated as an import.
                showImportWizard = false;
                List<ChildExam> importedExams = newExam.ChildExams;
                // When no exam is open yet, a default exam with an empty section list and no
                // groups is created to take the imported groups.
                if (exam == null) {
                    Exam emptyExam = new Exam();
                    emptyExam.Title = "Untitled Exam";
                    emptyExam.Name = generateExamName();
                    emptyExam.Number = "000-000";
                    emptyExam.FileVersion = "1.0";
                    emptyExam.PassingScore = 800;
                    emptyExam.TimeLimit = 120;
                    emptyExam.ExamType = "Standard Exam";
                    emptyExam.IsShowDescription = false;
                    emptyExam.Sections = new List<string>();
                    emptyExam.ChildExams = new List<ChildExam>();
                    exam = emptyExam;
                }
                int existingCount = exam.ChildExams.Count;
                for (int i = 0; i < importedExams.Count; i++) {
                    // Imported groups are renamed with letters that follow the existing groups:
                    // with 2 existing groups and 3 imported ones, the names become "Exam C", "Exam
                    // D" and "Exam E".
                    importedExams[i].Name = "Exam " + (char)('A' + i + existingCount);
                    exam.ChildExams.Add(importedExams[i]);
                }
                // The tree is rebuilt from the merged exam, and the method returns without
                // touching hadSaved.
                bindExamToView(exam);
                return;
            }
            // Outside an import, the callback swaps in the whole exam object, which the exam
            // editor has changed.
            exam = newExam;
            // hadSaved is cleared, which marks the exam as having unsaved changes.
            isSelect = true;
            hadSaved = false;
        }

        private void changeExamGroupCallbackFn(int index, string description) {
            // The description is only changed for a group whose type is ExamGroupType.Parent;
            // index must be a valid position in ChildExams, because the List indexer throws
            // ArgumentOutOfRangeException otherwise.
            if (exam != null && exam.ChildExams[index] != null && exam.ChildExams[index].Type == Constants.ExamGroupType.Parent) {
                exam.ChildExams[index].Description = description;
            }
        }
    }
}
