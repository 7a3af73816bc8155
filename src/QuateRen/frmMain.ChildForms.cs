/*
 * Part of the main designer window. It manages the editing panel beside the exam tree and the
 * commands that act on the tree's selection and on the focused rich text box. callChildExamForm
 * rebuilds the panel for the selected group, hosting a child exam form that receives delegates
 * from this class. Those delegates move, delete or create questions through the tree and then call
 * callChildExamForm again, so the panel is rebuilt after each change. Most handlers share the exam
 * model, selectedNode, listSelectedNode, currentParent and lastControl, and any edit clears
 * hadSaved, which the closing handler checks before offering to save.
 */
using Designer;
using Newtonsoft.Json;
using RichTextBoxExtension;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO.Compression;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using QuateRen_Core.Models;
using QuateRen_Core.Utils;
using TaldenexGo_Libs;
using TaldenexGo_Libs.Entity;
using static TaldenexGo_Libs.Constants;

namespace QuateRen
{
    public partial class frmMain : Form
    {
        #region Method
        /// <summary>
        /// Replaces whatever is in the right panel with a new child exam form for the group at
        /// selectedNode.Index. The form gets the delegates defined below, so its actions come back
        /// into this class. A group whose Type is Parent is shown in two tabs: an editable case
        /// study and the question list. Any other group shows the child form directly. Every
        /// callback that changes the group's questions calls this again, so the panel always shows
        /// a fresh form.
        /// </summary>
        private void callChildExamForm()
        {
            // The previous child form is disposed before its replacement is built, so no other
            // code may keep a reference to mainFrm across this call.
            mainFrm.Dispose();
            mainFrm = new frmChildExam(doubleClickShowQuestionDelegate, moveNodeDelegate, moveNodeToDelegate, createNewQuestionDelegate,
                deleteNodeDelegate, changeExamGroupCallbackFn, selectionChangedDelegate, focusOnControlDelegate,
                exam, (selectedNode.Index), treeView1, disableDeleteGroupExamDelegate);
            // A Form can only be added to another control's Controls collection when TopLevel is
            // false. Without this line the Add calls below throw.
            mainFrm.TopLevel = false;
            splitContainer1.Panel2.Controls.Clear();
            if (exam.ChildExams[selectedNode.Index] != null
                && exam.ChildExams[selectedNode.Index].Type == ExamGroupType.Parent)
            {
                var tabControl = new TabControl();
                tabControl.Alignment = TabAlignment.Bottom;

                var tabPage = new TabPage();
                tabPage.Text = "Case Study";
                tabPage.Margin = new Padding(3, 3, 3, 3);
                // rtbCaseStudy is recreated on every rebuild. Its handlers are therefore attached
                // only to the current instance, and the previous box is dropped along with the
                // cleared panel.
                rtbCaseStudy = new AutoHeightRichTextBox();

                tabPage.Controls.Add(rtbCaseStudy);
                rtbCaseStudy.Dock = DockStyle.Fill;

                rtbCaseStudy.BorderStyle = BorderStyle.FixedSingle;
                rtbCaseStudy.ScrollBars = RichTextBoxScrollBars.ForcedBoth;
                rtbCaseStudy.WordWrap = false;
                // The stored description is loaded before TextChanged is subscribed two lines
                // below. Loading it therefore does not write the same RTF back to the model or
                // raise changeExamGroupCallbackFn.
                rtbCaseStudy.Rtf = exam.ChildExams[selectedNode.Index].Description;
                rtbCaseStudy.SelectionChanged += rtbCaseStudy_SelectionChanged;
                rtbCaseStudy.TextChanged += rtbCaseStudy_TextChanged;
                rtbCaseStudy.Enter += rtbCaseStudy_Enter;
                rtbCaseStudy.Leave += rtbCaseStudy_Leave;

                // If a search inside the case study is active, its current match is selected again
                // and given the highlight colours, so the match stays marked after the panel is
                // rebuilt.
                if (this.searchContext != null && searchContext.Type == SearchTypeEnum.CaseStudy && searchContext.FindDetail == FindDetailEnum.Question)
                {
                    rtbCaseStudy.SelectionStart = searchContext.CurrentPosition;
                    rtbCaseStudy.SelectionLength = searchContext.Length;
                    rtbCaseStudy.SelectionColor = Color.White;
                    rtbCaseStudy.SelectionBackColor = Color.FromArgb(0, 120, 215);
                }

                var questionTab = new TabPage();
                questionTab.Text = "Question";
                questionTab.Controls.Add(mainFrm);
                mainFrm.Dock = DockStyle.Fill;
                mainFrm.Show();

                tabControl.TabPages.Add(tabPage);
                tabControl.TabPages.Add(questionTab);

                splitContainer1.Panel2.Controls.Add(tabControl);
                splitContainer1.Panel2.BackColor = SystemColors.Control;
                tabControl.Dock = DockStyle.Fill;
            }
            else
            {
                splitContainer1.Panel2.Controls.Add(mainFrm);
                mainFrm.Dock = DockStyle.Fill;
                mainFrm.Show();
            }
        }

        /// <summary>
        /// Clears the previous highlight and marks the current match in the case study box. It does
        /// nothing if no case study box has been built. When IsChangeCondition is set, the whole
        /// text is reset to black on white first. Otherwise only the current selection is reset.
        /// The match position, its length and the FindDetail test are read from the searchContext
        /// field, not from the parameter.
        /// </summary>
        private void CaseStudyProcessSearch(SearchContext _searchContext)
        {
            if (rtbCaseStudy != null)
            {
                if (_searchContext.IsChangeCondition)
                {
                    rtbCaseStudy.SelectAll();
                }
                rtbCaseStudy.SelectionColor = Color.Black;
                rtbCaseStudy.SelectionBackColor = Color.White;
                rtbCaseStudy.DeselectAll();
                if (searchContext.FindDetail == FindDetailEnum.Question)
                {
                    rtbCaseStudy.SelectionStart = searchContext.CurrentPosition;
                    rtbCaseStudy.SelectionLength = searchContext.Length;
                    rtbCaseStudy.SelectionColor = Color.White;
                    rtbCaseStudy.SelectionBackColor = Color.FromArgb(0, 120, 215);
                }
            }
        }

        /// <summary>
        /// Replaces the highlighted match with textReplace and returns the box's whole RTF so the
        /// caller can store it. It returns an empty string when there is no case study box or the
        /// context is not a case-study question search. The selection colours are reset first, so
        /// the inserted text does not keep the highlight.
        /// </summary>
        public string CaseStudyProcessReplace(SearchContext _searchContext, string textReplace)
        {
            if (rtbCaseStudy != null && _searchContext != null && _searchContext.Type == SearchTypeEnum.CaseStudy && _searchContext.FindDetail == FindDetailEnum.Question)
            {
                rtbCaseStudy.SelectionColor = Color.Black;
                rtbCaseStudy.SelectionBackColor = Color.White;
                rtbCaseStudy.SelectedText = textReplace;
                return rtbCaseStudy.Rtf;
            }
            return string.Empty;
        }

        /// <summary>
        /// Each edit writes the full RTF into the group's Description and passes it to
        /// changeExamGroupCallbackFn with the group index. This keeps the model and the child form
        /// in step.
        /// </summary>
        private void rtbCaseStudy_TextChanged(object sender, EventArgs e)
        {
            exam.ChildExams[selectedNode.Index].Description = rtbCaseStudy.Rtf;
            changeExamGroupCallbackFn(selectedNode.Index, rtbCaseStudy.Rtf);
        }

        private void rtbCaseStudy_SelectionChanged(object sender, EventArgs e)
        {
            selectionChangedDelegate(rtbCaseStudy);
        }

        private void rtbCaseStudy_Enter(object sender, EventArgs e)
        {
            // Tells the shared focus handler that the group description box gained focus. The
            // "ExamGroupDescription" key names which field is being edited. Leave sends false with
            // the same key.
            focusOnControlDelegate(true, rtbCaseStudy, "ExamGroupDescription");
        }

        private void rtbCaseStudy_Leave(object sender, EventArgs e)
        {
            focusOnControlDelegate(false, rtbCaseStudy, "ExamGroupDescription");
        }
        #endregion

        #region Event_Definition
        /// <summary>
        /// nodeIndex is a question's position inside the group currently selected in the tree, not
        /// an index into the whole tree. The matching level-2 node becomes the tree's selection.
        /// </summary>
        private void doubleClickShowQuestionDelegate(int nodeIndex)
        {
            var newNode = new TreeNode();
            var parentNode = treeView1.SelectedNode;
            newNode = treeView1.Nodes[0].Nodes[parentNode.Index].Nodes[nodeIndex];
            treeView1.SelectedNode = newNode;
        }

        /// <summary>
        /// Disables both delete commands. configButtonNode turns them on again unconditionally at
        /// its end, so this lasts only until the next refresh of the button states.
        /// </summary>
        private void disableDeleteGroupExamDelegate()
        {
            deleteToolStripMenuItem.Enabled = false;
            deleteToolStripMenuItem1.Enabled = false;
        }

        /// <summary>
        /// When the tree loses focus, each node in listSelectedNode is painted LightGray. For
        /// question nodes, the loop stops completely if the first group has no children or the node
        /// has been detached. A node whose index is past the current child count is skipped, so
        /// nodes removed since they were selected do not throw.
        /// </summary>
        private void treeView1_Leave(object sender, EventArgs e)
        {
            foreach (var item in listSelectedNode)
            {
                if (item.Level == 2)
                {
                    if (treeView1.Nodes[0].Nodes[0].Nodes.Count == 0) { return; }
                    if (item.Parent == null) { return; }
                    if (treeView1.Nodes[0].Nodes[item.Parent.Index].Nodes.Count > item.Index)
                    { treeView1.Nodes[0].Nodes[item.Parent.Index].Nodes[item.Index].BackColor = Color.LightGray; }
                }
                else if (item.Level == 1)
                {
                    if (treeView1.Nodes[0].Nodes.Count == 0) { return; }
                    if (treeView1.Nodes[0].Nodes.Count > item.Index) { treeView1.Nodes[0].Nodes[item.Index].BackColor = Color.LightGray; }
                }
                else { treeView1.Nodes[0].BackColor = Color.LightGray; }
            }
        }

        private void importToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // showImportWizard stays true while the modal wizard is open. ImportWizardForm_Closed
            // clears it. The wizard reports its result through changeExamCallbackFn, and the form
            // is disposed once ShowDialog returns.
            clickOutControl();
            showImportWizard = true;
            var frm = new frmImportWizard(changeExamCallbackFn);
            frm.FormClosed += ImportWizardForm_Closed;
            frm.ShowDialog();
            frm.Dispose();
        }

        private void ImportWizardForm_Closed(object sender, FormClosedEventArgs e)
        {
            showImportWizard = false;
        }

        /// <summary>
        /// Each index is relative to the group under selectedNode. That group index is captured
        /// once before the loop, so every entry resolves against the same group. The last argument,
        /// false, is passed to moveNode for each node, and the panel is rebuilt once after all
        /// moves.
        /// </summary>
        private void moveNodeDelegate(List<int> nodeIndexs, int actionType)
        {
            var selectedIndex = selectedNode.Index;
            for (var i = 0; i < nodeIndexs.Count; i++)
            {
                var node = treeView1.Nodes[0].Nodes[selectedIndex].Nodes[nodeIndexs[i]];
                moveNode(node, actionType, false);
            }
            callChildExamForm();
        }

        /// <summary>
        /// All nodes are collected before moveNodeTo runs, so the indexes are resolved against the
        /// tree as it was before anything moved.
        /// </summary>
        private void moveNodeToDelegate(List<int> nodeIndexs)
        {
            var nodes = new List<TreeNode>();
            var selectedIndex = selectedNode.Index;
            for (var i = 0; i < nodeIndexs.Count; i++)
            {
                var node = treeView1.Nodes[0].Nodes[selectedIndex].Nodes[nodeIndexs[i]];
                nodes.Add(node);
            }
            moveNodeTo(nodes, false);
            callChildExamForm();
        }

        /// <summary>
        /// Each node is looked up by index just before deleteIfConfirm is called for it. The panel
        /// is rebuilt once after the loop, whatever the user answered.
        /// </summary>
        private void deleteNodeDelegate(List<int> nodeIndexs)
        {
            var selectedIndex = selectedNode.Index;
            for (var i = 0; i < nodeIndexs.Count; i++)
            {
                var node = treeView1.Nodes[0].Nodes[selectedIndex].Nodes[nodeIndexs[i]];
                deleteIfConfirm(node);
            }
            callChildExamForm();
        }

        private void createNewQuestionDelegate()
        {
            createNewQuestion(selectedNode);
            callChildExamForm();
        }

        /// <summary>
        /// The property grid must hold a SelectAndPlaceQuestion here, or the cast throws. Assigning
        /// SelectedObject again makes the grid redraw the changed GroupIndex.
        /// </summary>
        private void updateGroupIndexInPropertyDelegate(int index)
        {
            var question = (SelectAndPlaceQuestion)propertyGrid1.SelectedObject;
            question.GroupIndex = index;
            propertyGrid1.SelectedObject = question;
            hadSaved = false;
        }

        /// <summary>
        /// Stores the rectangles drawn in the image editor on the question at selectedNode.
        /// selectedNode must be a question node, because its parent's index picks the group. For
        /// "HotArea", type 0 replaces Choices and any other type replaces CorrectAnswers. Any other
        /// name treats the question as SelectAndPlaceQuestion and replaces CorrectAnswers, whatever
        /// type is.
        /// </summary>
        private void drawChangeDelegate(List<RectangleInfo> recInfo, int type, string name)
        {
            if (name == "HotArea")
            {
                if (type == 0) { ((HotAreaQuestion)exam.ChildExams[selectedNode.Parent.Index].Questions[selectedNode.Index]).Choices = recInfo; }
                else { ((HotAreaQuestion)exam.ChildExams[selectedNode.Parent.Index].Questions[selectedNode.Index]).CorrectAnswers = recInfo; }
            }
            else
            {
                ((SelectAndPlaceQuestion)exam.ChildExams[selectedNode.Parent.Index].Questions[selectedNode.Index]).CorrectAnswers = recInfo;
            }
            hadSaved = false;
        }

        /// <summary>
        /// Type 0 replaces the drag-and-drop question's Resouces list. Any other value replaces
        /// Targets. Both mark the exam unsaved.
        /// </summary>
        private void drawChangeDragAndDropDelegate(List<RecInfo> recInfo, int type)
        {
            if (type == 0) { ((SelectAndPlaceQuestion)exam.ChildExams[selectedNode.Parent.Index].Questions[selectedNode.Index]).Resouces = recInfo; }
            else { ((SelectAndPlaceQuestion)exam.ChildExams[selectedNode.Parent.Index].Questions[selectedNode.Index]).Targets = recInfo; }
            hadSaved = false;
        }

        /// <summary>
        /// Opens the drag-and-drop editor without blocking. It is given the question's background
        /// image, decoded from base64 only when one is stored, together with its current Resouces
        /// and Targets lists.
        /// </summary>
        private void callDragAndDropDelegate(int type, string dragType)
        {
            var question = (SelectAndPlaceQuestion)exam.ChildExams[selectedNode.Parent.Index].Questions[selectedNode.Index];
            var image = question.BackgroundImage != null ? ImageUtils.Base64ToImage(question.BackgroundImage) : null;
            var horizontalResources = question.Resouces;
            var verticalResources = question.Targets;
            var frmDragAndDropForm = new frmDragAndDrop(type, dragType, image, horizontalResources, verticalResources);
            frmDragAndDropForm.Show();
        }
        #endregion
        /// <summary>
        /// Button states are recomputed just before the Exam menu opens, so its items reflect the
        /// current selection.
        /// </summary>
        private void examToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            configButtonNode();
        }
        /// <summary>
        /// Resets every node command to disabled, then enables them from the selection. Copy, cut
        /// and related items need at least one selected node. Paste also needs listCopyNode to be
        /// non-empty. Move To needs every selected node to be a question. The loop finds the
        /// smallest selected index (selectedIndex) and the largest (parentCount). With indexes 2
        /// and 4 in a group of five, 4 equals the last index 4, so Move Down stays off, while 2
        /// &gt; 0 turns Move Up on. Delete is always enabled at the end.
        /// </summary>
        private void configButtonNode()
        {
            var selectedIndex = 0;
            var parentCount = 0;
            upToolStripButton.Enabled = false;
            moveUpToolStripMenuItem.Enabled = false;
            moveUpToolStripMenuItem1.Enabled = false;
            toolStripMenuItem5.Enabled = false;
            moveDownToolStripMenuItem.Enabled = false;
            downToolStripButton.Enabled = false;
            moveDownToolStripMenuItem1.Enabled = false;
            toolStripMenuItem6.Enabled = false;
            copyToolStripMenuItem1.Enabled = false;
            copyQuestionNodeItem.Enabled = false;
            toolStripButton6.Enabled = false;
            cutToolStripMenuItem1.Enabled = false;
            toolStripMenuItem7.Enabled = false;
            toolStripButton5.Enabled = false;
            toolStripMenuItem4.Enabled = false;
            moveToToolStripMenuItem.Enabled = false;
            newQuestionToolStripMenuItem.Enabled = false;
            undoToolStripMenuItem.Enabled = false;
            toolStripButton8.Enabled = false;
            redoToolStripMenuItem.Enabled = false;
            toolStripButton9.Enabled = false;
            toolStripButton7.Enabled = false;
            pasteToolStripMenuItem1.Enabled = false;
            pasteQuestionNodeItem.Enabled = false;
            if (listSelectedNode.Count > 0)
            {
                copyToolStripMenuItem1.Enabled = true;
                copyQuestionNodeItem.Enabled = true;
                toolStripButton6.Enabled = true;
                cutToolStripMenuItem1.Enabled = true;
                toolStripMenuItem7.Enabled = true;
                toolStripButton5.Enabled = true;
                toolStripMenuItem4.Enabled = true;
                moveToToolStripMenuItem.Enabled = listSelectedNode.TrueForAll(node => node.Level == 2);
                if (listCopyNode.Count > 0)
                {
                    toolStripButton7.Enabled = true;
                    pasteToolStripMenuItem1.Enabled = true;
                    pasteQuestionNodeItem.Enabled = true;
                }
                var isFisrt = 0;
                foreach (var item in listSelectedNode)
                {
                    if (isFisrt == 0)
                    {
                        selectedIndex = item.Index;
                        parentCount = item.Index;
                    }
                    else
                    {
                        if (selectedIndex > item.Index)
                        {
                            selectedIndex = item.Index;
                        }
                        if (item.Index > parentCount)
                        {
                            parentCount = item.Index;
                        }
                    }
                    isFisrt++;
                }
            }
            // Move commands require a selected non-root node and a currentParent with at least two
            // children. A single child cannot move anywhere.
            if (treeView1.SelectedNode != null && treeView1.SelectedNode.Level != 0)
            {
                newQuestionToolStripMenuItem.Enabled = true;
                if (currentParent != null && currentParent.Nodes.Count > 1)
                {
                    if (parentCount < currentParent.Nodes.Count - 1)
                    {
                        moveDownToolStripMenuItem.Enabled = true;
                        downToolStripButton.Enabled = true;
                        moveDownToolStripMenuItem1.Enabled = true;
                        toolStripMenuItem6.Enabled = true;
                    }
                    if ((selectedIndex > 0) || (listSelectedNode.Count == 1 && parentCount > 0))
                    {
                        upToolStripButton.Enabled = true;
                        moveUpToolStripMenuItem.Enabled = true;
                        moveUpToolStripMenuItem1.Enabled = true;
                        toolStripMenuItem5.Enabled = true;
                    }
                }
            }
            deleteToolStripMenuItem.Enabled = true;
            deleteToolStripMenuItem1.Enabled = true;
        }
        /// <summary>
        /// Applies the frmExam resources for the given culture to each control directly in this
        /// form's Controls collection. Nested controls are not visited by this loop.
        /// </summary>
        private void ChangeLanguage(String lang)
        {
            var lang_ = CultureInfo.CreateSpecificCulture(lang);
            var rm = new ResourceManager("Designer.Languages.String", typeof(frmExam).Assembly);
            foreach (Control c in this.Controls)
            {
                var resources = new ComponentResourceManager(typeof(frmExam));
                resources.ApplyResources(c, c.Name, new CultureInfo(lang));
            }
        }

        /// <summary>
        /// Returns the suffix shown after a question's name for the two special question types. Any
        /// other name gives an empty string.
        /// </summary>
        private string generateName(string name)
        {
            var option = "";
            switch (name)
            {
                case "HotArea":
                    option += " - (HOTSPOT)";
                    break;
                case "DragAndDrop":
                    option += " - (Drag Drop)";
                    break;
                default:
                    break;
            }
            return option;
        }

        /// <summary>
        /// With a password turned on, the value is hashed only when it differs from the stored one.
        /// A value equal to the stored hash therefore is not hashed a second time. Turning the
        /// password off clears it to an empty string.
        /// </summary>
        private void savePasswordDelegate(string password, bool usePassword)
        {
            if (usePassword)
            {
                if (password != exam.Password)
                { exam.Password = CryptoHelp.convertTextToSHA256(password); }
            }
            else { exam.Password = String.Empty; }
            exam.UsePassword = usePassword;
            hadSaved = false;
        }

        /// <summary>
        /// Selection sort on TreeNode.Index that reorders the given list in place and returns the
        /// same list. For nodes with indexes 3, 1, 2, the first pass swaps 1 to the front, giving
        /// 1, 3, 2, and the second pass gives 1, 2, 3.
        /// </summary>
        private List<TreeNode> sortTreeNode(List<TreeNode> oldList)
        {
            for (int i = 0; i < oldList.Count; i++)
            {
                int m = i;
                var min = oldList[i];
                for (int j = i + 1; j < oldList.Count; j++)
                {
                    if (oldList[j].Index < min.Index)
                    {
                        m = j; min = oldList[j];
                    }
                }
                Swap(oldList, i, m);
            };
            return oldList;
        }
        #region ButtonEvents
        /// <summary>
        /// Opens the exam property dialog modally. savePasswordDelegate receives any password
        /// change, and the dialog is disposed once closed.
        /// </summary>
        private void propertyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var frm = new frmExamProperty(savePasswordDelegate, exam, filePath);
            frm.ShowDialog();
            frm.Dispose();
        }

        private void propertyGrid1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Moves every selected node up, in the order of listSelectedNode. The count is read once,
        /// before the loop starts.
        /// </summary>
        private void upToolStripButton_Click(object sender, EventArgs e)
        {
            var count = listSelectedNode.Count;
            for (var i = 0; i < count; i++)
            {
                moveNode(listSelectedNode[i], 0, true);
            }
        }

        /// <summary>
        /// Moving down walks listSelectedNode from its last entry to its first, the reverse of the
        /// up loop.
        /// </summary>
        private void downToolStripButton_Click(object sender, EventArgs e)
        {
            var count = listSelectedNode.Count;
            for (var i = 0; i < count; i++)
            {
                moveNode(listSelectedNode[count - 1 - i], 1, true);
            }
        }
        #endregion
        private static void Swap(List<TreeNode> oldLis, int i, int m)
        {
            TreeNode min = oldLis[i];
            oldLis[i] = oldLis[m];
            oldLis[m] = min;
        }

        /// <summary>
        /// Steps backward in display order, starting from the first node in listSelectedNode. From
        /// the first group it goes to the root. From any other group it goes to the last question
        /// of the previous group, or to that group itself when it has none. From the first question
        /// of a group it goes to the group, and otherwise to the previous question.
        /// </summary>
        private void previousItem()
        {
            clickOutControl();
            var selectedNode = listSelectedNode[0];
            switch (currentParent.Level)
            {
                case 0:
                    if (selectedNode.Index == 0) { treeView1.SelectedNode = treeView1.Nodes[0]; }
                    else
                    {
                        if (currentParent.Nodes[selectedNode.Index - 1].Nodes.Count > 0)
                            treeView1.SelectedNode = currentParent.Nodes[selectedNode.Index - 1].Nodes[currentParent.Nodes[selectedNode.Index - 1].Nodes.Count - 1];
                        else treeView1.SelectedNode = selectedNode.PrevNode;
                    }
                    break;
                case 1:
                    if (selectedNode.Index == 0) { treeView1.SelectedNode = currentParent; }
                    else { treeView1.SelectedNode = currentParent.Nodes[selectedNode.Index - 1]; }
                    break;
                default:
                    break;
            }
            // currentParent and listSelectedNode are reset to the single newly selected node, so
            // later commands and the button refresh work on it alone.
            currentParent = treeView1.SelectedNode.Parent;
            listSelectedNode.Clear();
            listSelectedNode.Add(treeView1.SelectedNode);
            drawColor();
            configButtonNode();
        }

        /// <summary>
        /// Steps forward in display order. From the root it goes to the first group. From a group
        /// it goes to its first question, or else to the next group. From the last question of a
        /// group it goes to the next group, and from the last question of the last group it stays.
        /// </summary>
        private void nextItem()
        {
            clickOutControl();
            var selectedNode = listSelectedNode[0];
            // A null currentParent means the root is selected. The step goes to the first group
            // only when one exists.
            if (currentParent == null)
            {
                if (treeView1.Nodes[0].Nodes.Count > 0) { treeView1.SelectedNode = treeView1.Nodes[0].Nodes[0]; }
            }
            else
            {
                switch (currentParent.Level)
                {
                    case 0:
                        if (selectedNode.Nodes.Count > 0) { treeView1.SelectedNode = selectedNode.Nodes[0]; }
                        else
                        {
                            if ((currentParent.Nodes.Count - 1) > selectedNode.Index) { treeView1.SelectedNode = currentParent.Nodes[selectedNode.Index + 1]; }
                        }
                        break;
                    case 1:
                        if ((currentParent.Nodes.Count - 1) > selectedNode.Index) { treeView1.SelectedNode = currentParent.Nodes[selectedNode.Index + 1]; }
                        else
                            if ((currentParent.Nodes.Count - 1) == selectedNode.Index)
                        { treeView1.SelectedNode = currentParent.NextNode ?? selectedNode; }
                        break;
                    default:
                        break;
                }
            }
            // Same resynchronisation as in previousItem: the new selection becomes the only
            // selected node before it is recoloured and the buttons are refreshed.
            currentParent = treeView1.SelectedNode.Parent;
            listSelectedNode.Clear();
            listSelectedNode.Add(treeView1.SelectedNode);
            drawColor();
            configButtonNode();
        }

        private void propertyToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            clickOutControl();
            var frm = new frmExamProperty(savePasswordDelegate, exam, filePath);
            frm.ShowDialog();
            frm.Dispose();
        }

        /// <summary>
        /// Find and Replace windows are closed first, walking OpenForms backwards because closing a
        /// form removes it from the collection. Errors there are swallowed so the save prompt below
        /// is still reached. No discards the changes; Yes holds the close until the save is done,
        /// and closes only when the exam was saved.
        /// </summary>
        private async void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                FormCollection fc = Application.OpenForms;
                for (int i = fc.Count - 1; i >= 0; i--)
                {
                    Form frm = fc[i];
                    if (frm.Name == "frmReplace")
                    {
                        frm.Close();
                    }
                    if (frm.Name == "frmFind")
                    {
                        frm.Close();
                    }
                }
            }
            catch (Exception)
            {

            }
            if ((exam != null) && (!hadSaved))
            {
                // A file that has never been saved is named "Exam1" in the prompt.
                var file = filePath != null && filePath != "" ? filePath : "Exam1";
                if (MessageBox.Show("Save changes to " + file + "?",
                    DesignerTitle,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    e.Cancel = true;
                    if (await saveExam())
                    {
                        // Close raises FormClosing again, so whether the prompt appears a second
                        // time depends on the state saveExam leaves in hadSaved.
                        Close();
                    }
                }
                return;
            }
        }

        /// <summary>
        /// Only turns paste, copy and delete items on, never off. Paste is enabled whenever any
        /// clipboard data object exists. The "listExam" and "listQuestion" formats are checked only
        /// when the tree has focus and the clipboard holds no text.
        /// </summary>
        private void frmMain_Activated(object sender, EventArgs e)
        {
            if (Clipboard.GetDataObject() != null) { pasteToolStripMenuItem.Enabled = true; }
            if (treeView1.Focused)
            {
                copyToolStripMenuItem.Enabled = true;
                deleteToolStripMenuItem.Enabled = true;
                if (!Clipboard.ContainsText())
                {
                    if (Clipboard.ContainsData("listExam"))
                    {
                        pasteToolStripMenuItem1.Enabled = true;
                        pasteToolStripMenuItem.Enabled = true;
                    }
                    if (Clipboard.ContainsData("listQuestion"))
                    {
                        pasteQuestionNodeItem.Enabled = true;
                        pasteToolStripMenuItem.Enabled = true;
                        pasteToolStripMenuItem1.Enabled = true;
                    }
                }
            }
        }
        /// <summary>
        /// Records text changes for undo, but only while lastControl is a RichTextBox. When
        /// isActionRedoUndo is set, one change is ignored and the flag is cleared, so that text is
        /// not pushed onto undoList. The undo controls follow the box's own CanUndo.
        /// </summary>
        private void textChangeDelegate(string text)
        {
            isNotFound = false;
            if (!(lastControl is RichTextBox)) return;
            if (isActionRedoUndo)
            {
                isActionRedoUndo = false;
                return;
            }
            hadSaved = false;
            undoList.Push(text);
            undoToolStripMenuItem.Enabled = (lastControl as RichTextBox).CanUndo;
            toolStripButton8.Enabled = (lastControl as RichTextBox).CanUndo;
        }

        #region Toolbox Editer Event

        /// <summary>
        /// Applies the chosen font style to lastControl. The isSelect flag suppresses the change,
        /// and toolStripComboBox1_Click clears that flag.
        /// </summary>
        private void toolStripComboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!(lastControl is RichTextBox) && !(lastControl is AutoHeightRichTextBox)) return;
            if (isSelect) return;

            hadSaved = false;

            // For a question node, lastControl is cast to AutoHeightRichTextBox. With nothing
            // selected, the whole control's font is replaced. Otherwise only the selected RTF is
            // rewritten, and insertText then runs for the edited box. Group nodes reach neither
            // branch, and for the root the same steps run without insertText.
            if (treeView1.SelectedNode.Parent != null && treeView1.SelectedNode.Level == 2)
            {
                if ((lastControl as AutoHeightRichTextBox).SelectedText == "")
                {
                    (lastControl as AutoHeightRichTextBox).Font = new Font(generateFontStyle(toolStripComboBox1.SelectedItem.ToString()), lastControl.Font.Size);
                }
                else
                {
                    string rtfText = (lastControl as AutoHeightRichTextBox).SelectedRtf;
                    (lastControl as AutoHeightRichTextBox).SelectedRtf = convertRtfFonttext(rtfText, toolStripComboBox1.SelectedItem.ToString());
                }
                insertText(lastControl, rtbTypeName);
            }
            else
            {
                if (treeView1.SelectedNode.Level == 0)
                {
                    if ((lastControl as RichTextBox).SelectedText == "")
                    {
                        (lastControl as RichTextBox).Font = new Font(generateFontStyle(toolStripComboBox1.SelectedItem.ToString()), lastControl.Font.Size);
                        return;
                    }
                    else
                    {
                        string rtfText = (lastControl as RichTextBox).SelectedRtf;
                        (lastControl as RichTextBox).SelectedRtf = convertRtfFonttext(rtfText, toolStripComboBox1.SelectedItem.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// "Ordinary" maps to the generic sans-serif family and combo index 0. Every other name
        /// maps to monospace and index 1. The combo selection is set here as a side effect.
        /// </summary>
        private FontFamily generateFontStyle(string name)
        {
            if (name == "Ordinary") { toolStripComboBox1.SelectedIndex = 0; return FontFamily.GenericSansSerif; }
            else { toolStripComboBox1.SelectedIndex = 1; return FontFamily.GenericMonospace; }
        }

        /// <summary>
        /// Uses the text before the first dot of safeFileName, so "final.v2.qex" gives "final". An
        /// empty safeFileName gives "Exam 1".
        /// </summary>
        private string generateExamName()
        {
            string examName = "Exam 1";
            if (safeFileName != "")
            {
                examName = safeFileName.Split('.')[0];
            }
            return examName;
        }
        private void toolStripComboBox1_Click(object sender, EventArgs e)
        {
            isSelect = false;
        }

        /// <summary>
        /// Question and group nodes expect lastControl to be an AutoHeightRichTextBox and then call
        /// insertText for it. The root expects a plain RichTextBox. The three alignment buttons are
        /// then set so that exactly one is checked.
        /// </summary>
        private void leftAlignToolStripButton_Click(object sender, EventArgs e)
        {
            hadSaved = false;
            isNotFound = false;
            if (treeView1.SelectedNode.Parent != null)
            {
                if (treeView1.SelectedNode.Level == 2 || treeView1.SelectedNode.Level == 1)
                {
                    (lastControl as AutoHeightRichTextBox).SelectionAlignment = HorizontalAlignment.Left;
                    insertText(lastControl, rtbTypeName);
                }
                else if (treeView1.SelectedNode.Level == 0)
                { (lastControl as RichTextBox).SelectionAlignment = HorizontalAlignment.Left; }
            }
            else if (treeView1.SelectedNode.Level == 0) { (lastControl as RichTextBox).SelectionAlignment = HorizontalAlignment.Left; }
            leftAlignToolStripButton.Checked = true;
            rightAlignToolStripButton.Checked = false;
            centerAlignToolStripButton.Checked = false;
        }

        /// <summary>
        /// Same dispatch as the left alignment handler, with centre alignment. Only the centre
        /// button ends up checked.
        /// </summary>
        private void centerAlignToolStripButton_Click(object sender, EventArgs e)
        {
            hadSaved = false;
            isNotFound = false;
            if (treeView1.SelectedNode.Parent != null)
            {
                if (treeView1.SelectedNode.Level == 2 || treeView1.SelectedNode.Level == 1)
                {
                    (lastControl as AutoHeightRichTextBox).SelectionAlignment = HorizontalAlignment.Center;
                    insertText(lastControl, rtbTypeName);
                }
                else if (treeView1.SelectedNode.Level == 0)
                { (lastControl as RichTextBox).SelectionAlignment = HorizontalAlignment.Center; }
            }
            else if (treeView1.SelectedNode.Level == 0) { (lastControl as RichTextBox).SelectionAlignment = HorizontalAlignment.Center; }
            leftAlignToolStripButton.Checked = false;
            rightAlignToolStripButton.Checked = false;
            centerAlignToolStripButton.Checked = true;
        }

        /// <summary>
        /// Same dispatch as the left alignment handler, with right alignment. Only the right button
        /// ends up checked.
        /// </summary>
        private void rightAlignToolStripButton_Click(object sender, EventArgs e)
        {
            hadSaved = false;
            isNotFound = false;
            if (treeView1.SelectedNode.Parent != null)
            {
                if (treeView1.SelectedNode.Level == 2 || treeView1.SelectedNode.Level == 1)
                {
                    (lastControl as AutoHeightRichTextBox).SelectionAlignment = HorizontalAlignment.Right;
                    insertText(lastControl, rtbTypeName);
                }
                else if (treeView1.SelectedNode.Level == 0)
                { (lastControl as RichTextBox).SelectionAlignment = HorizontalAlignment.Right; }
            }
            else if (treeView1.SelectedNode.Level == 0) { (lastControl as RichTextBox).SelectionAlignment = HorizontalAlignment.Right; }
            leftAlignToolStripButton.Checked = false;
            rightAlignToolStripButton.Checked = true;
            centerAlignToolStripButton.Checked = false;
        }

        /// <summary>
        /// Toggles bold on lastControl. The size is parsed from toolStripComboBox2 with "pt"
        /// removed, so "12pt" gives 12. Any parse failure keeps the control's current size.
        /// </summary>
        private void boldStripButton_Click(object sender, EventArgs e)
        {
            var oldFont = (lastControl as RichTextBox).Font;
            float fontSize = oldFont.Size;
            try
            {
                fontSize = float.Parse(toolStripComboBox2.SelectedItem.ToString().Replace("pt", string.Empty));
            }
            catch (Exception)
            {
            }
            // Each new Font carries a single style, which replaces any other style. Turning bold
            // on therefore also unchecks the underline and italic buttons. With no selection the
            // whole control's font changes, and the handler returns early.
            if (boldStripButton.Checked)
            {
                boldStripButton.Checked = false;
                if ((lastControl as RichTextBox).SelectedText == "")
                {
                    (lastControl as RichTextBox).Font = new Font(oldFont.FontFamily.Name, fontSize, FontStyle.Regular);
                    return;
                }
                // SelectionFont can be null when the selection mixes fonts. The control's font
                // family is then used instead.
                var f = (lastControl as RichTextBox).SelectionFont;
                if (f == null)
                {
                    f = oldFont;
                }
                (lastControl as RichTextBox).SelectionFont = new Font(f.FontFamily.Name, fontSize, FontStyle.Regular);
            }
            else
            {
                boldStripButton.Checked = true;
                underLineStripButton.Checked = false;
                italicStripButton.Checked = false;
                if ((lastControl as RichTextBox).SelectedText == "")
                {
                    (lastControl as RichTextBox).Font = new Font(oldFont.FontFamily.Name, fontSize, FontStyle.Bold);
                    return;
                }
                var f = (lastControl as RichTextBox).SelectionFont;
                if (f == null)
                {
                    f = oldFont;
                }
                (lastControl as RichTextBox).SelectionFont = new Font(f.FontFamily.Name, fontSize, FontStyle.Bold);
            }
        }

        /// <summary>
        /// Italic works like bold: the size comes from the combo or stays as it is, and one style
        /// replaces the others.
        /// </summary>
        private void italicStripButton_Click(object sender, EventArgs e)
        {
            var oldFont = (lastControl as RichTextBox).Font;
            float fontSize = oldFont.Size;
            try
            {
                fontSize = float.Parse(toolStripComboBox2.SelectedItem.ToString().Replace("pt", string.Empty));
            }
            catch (Exception)
            {

            }
            if (italicStripButton.Checked == true)
            {
                italicStripButton.Checked = false;
                if ((lastControl as RichTextBox).SelectedText == "")
                {
                    (lastControl as RichTextBox).Font = new Font(oldFont.FontFamily.Name, fontSize, FontStyle.Regular);
                    return;
                }
                // A null SelectionFont falls back to the control's font, as in the bold handler.
                var f = (lastControl as RichTextBox).SelectionFont;
                if (f == null)
                {
                    f = oldFont;
                }
                (lastControl as RichTextBox).SelectionFont = new Font(f.FontFamily.Name, fontSize, FontStyle.Regular);
            }
            else
            {
                // Turning italic on clears the bold and underline buttons, because the new Font
                // carries only the Italic style.
                italicStripButton.Checked = true;
                underLineStripButton.Checked = false;
                boldStripButton.Checked = false;
                if ((lastControl as RichTextBox).SelectedText == "")
                {
                    (lastControl as RichTextBox).Font = new Font(oldFont.FontFamily.Name, fontSize, FontStyle.Italic);
                    return;
                }
                var f = (lastControl as RichTextBox).SelectionFont;
                if (f == null)
                {
                    f = oldFont;
                }
                (lastControl as RichTextBox).SelectionFont = new Font(f.FontFamily.Name, fontSize, FontStyle.Italic);
            }
        }
        #endregion
    }
}
