/*
 * Shows the questions of one child exam in a details list and lets the user create, reorder, move
 * and delete them through a context menu, the Delete key and double-clicks. The caller supplies
 * the Exam, the child exam's index and a shared TreeView; under that tree's root node, the child
 * at the same index holds one node per question. Row text is copied from those nodes, and each
 * row's Tag holds its question's index. The handlers here change only the list's rows and pass
 * question indexes to the frmMain callbacks. The menu's Opening handler sets which items are
 * enabled from the current selection each time the menu is shown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Resources;
using DalviVo;
using QuateRen_Core.Models;
using QuateRen_Core.Utils;
namespace Designer
{
    public partial class frmChildExam : Form
    {

        /// <summary>
        /// Callbacks into the main form. Moving, creating and deleting questions and showing one
        /// are all carried out through these, and this form only updates its own rows.
        /// </summary>
        QuateRen.frmMain.DisableDeleteGroupExamDelegate DisableDeleteGroupExamCallback;
        QuateRen.frmMain.DoubleClickShowQuestionDelegate DoubleClickShowQuestionCallback;
        QuateRen.frmMain.MoveNodeDelegate MoveNodeCallback;
        QuateRen.frmMain.MoveNodeToDelegate MoveNodeToCallback;
        QuateRen.frmMain.CreateNewQuestionDelegate CreateNewQuestionCallback;
        QuateRen.frmMain.DeleteNodeDelegate DeleteNodeCallback;
        QuateRen.frmMain.ChangeExamGroupDelegate ChangeExamGroupCallBack;
        public QuateRen.frmMain.SelectionChangedDelegate SelectionChangedDelegateCallBack;
        public QuateRen.frmMain.FocusOnControlDelegate FocusOnRichTextBoxCallback;
        /// <summary>
        /// The exam whose ChildExams[objectIndex] is listed. objectIndex also picks the matching
        /// child of the tree's root node, so both must refer to the same group.
        /// </summary>
        public Exam databaseSample;
        public int objectIndex = 0;
        /// <summary>
        /// The main form's tree, read for question node texts and never changed here.
        /// </summary>
        TreeView treeView1;
        /// <summary>
        /// First selected row, kept by SelectedIndexChanged for the double-click handler; null when
        /// nothing is selected.
        /// </summary>
        ListViewItem currentItem;
        public frmChildExam(QuateRen.frmMain.DoubleClickShowQuestionDelegate doubleClickShowQuestionCallbackfn,
                                QuateRen.frmMain.MoveNodeDelegate moveNodeCallbackfn,
                                QuateRen.frmMain.MoveNodeToDelegate moveNodeToCallbackfn,
                                QuateRen.frmMain.CreateNewQuestionDelegate createNewQuestionCallbackfn,
                                QuateRen.frmMain.DeleteNodeDelegate deleteNodeCallbackfn,
                                QuateRen.frmMain.ChangeExamGroupDelegate changeExamGroupCallbackFn,
                                QuateRen.frmMain.SelectionChangedDelegate SelectionChangedDelegateCallbackfn,
                                QuateRen.frmMain.FocusOnControlDelegate focusOnControlDelegate,
                                Exam sampleDBFromMain,
                                int index, TreeView treeView,
                                QuateRen.frmMain.DisableDeleteGroupExamDelegate disableDeleteGroupExamDelegate)
        {
            // Must run before the rest, because configLayout and blindData use the menu items and
            // list it creates.
            InitializeComponent();
            
            this.databaseSample = sampleDBFromMain;
            this.objectIndex = index;
            this.DoubleClickShowQuestionCallback = doubleClickShowQuestionCallbackfn;
            this.CreateNewQuestionCallback = createNewQuestionCallbackfn;
            this.MoveNodeCallback = moveNodeCallbackfn;
            this.MoveNodeToCallback = moveNodeToCallbackfn;
            this.DeleteNodeCallback = deleteNodeCallbackfn;
            this.ChangeExamGroupCallBack = changeExamGroupCallbackFn;
            this.SelectionChangedDelegateCallBack = SelectionChangedDelegateCallbackfn;
            this.FocusOnRichTextBoxCallback = focusOnControlDelegate;
            this.treeView1 = treeView;
            this.DisableDeleteGroupExamCallback = disableDeleteGroupExamDelegate;

            // The fields are assigned first because blindData reads the exam, the index and the
            // tree.
            configLayout();
            blindData();

        }

        /// <summary>
        /// Disables every action that needs a selected question. New Question stays enabled. This
        /// is also the state the Opening handler restores when nothing is selected.
        /// </summary>
        private void configLayout()
        {
            moveDownStripMenuItem.Enabled = false;
            moveupStripMenuItem.Enabled = false;
            moveToStripMenuItem.Enabled = false;
            DelStripMenuItem.Enabled = false;
            propertyStripMenuItem.Enabled = false;
        }

        private void blindData()
        {
            // Builds one row per question. Row i takes its text from the tree's child node i, so
            // it expects the tree's nodes to follow the order of the Questions list.
            if (databaseSample.ChildExams[objectIndex].Questions != null)
                for (int i = 0; i < databaseSample.ChildExams[objectIndex].Questions.Count; i++)
                {
                    if (treeView1.Nodes[0].Nodes[objectIndex].Nodes.Count > 0)
                    {
                        // A question with no Section shows "(none)" in the Section column.
                        string section = databaseSample.ChildExams[objectIndex].Questions[i].Section != null ? databaseSample.ChildExams[objectIndex].Questions[i].Section.ToString() : "(none)";
                        ListViewItem item = new ListViewItem();
                        item.Text = treeView1.Nodes[0].Nodes[objectIndex].Nodes[i].Text;
                        item.SubItems.Add(generateName(databaseSample.ChildExams[objectIndex].Questions[i].QuestionType.ToString()));
                        item.SubItems.Add(section);
                        // The row keeps its question's index, which a column sort does not change.
                        item.Tag = i;
                        listView1.Items.Add(item);
                    }
                }
        }

        /// <summary>
        /// Turns a question type name into display text, for example "HotArea" into "Hot Area". Any
        /// name not in the switch gives an empty string, leaving the Type cell blank.
        /// </summary>
        private string generateName(string name)
        {
            string result = "";

            switch (name)
            {
                case "MultipleChoice":
                    result = "Multiple Choices";

                    break;
                case "HotArea":
                    result = "Hot Area";

                    break;
                case "DragAndDrop":
                    result = "Drag And Drop";

                    break;
            }
            return result;
        }

        private void listView1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Nothing happens when no row is selected, or when no node's text matches the row's
            // text.
            if (currentItem != null)
            {
                // A column sort reorders the rows, so the question is found by its node text, as
                // Move To does, and not by the row's position.
                foreach (TreeNode node in treeView1.Nodes[0].Nodes[objectIndex].Nodes)
                {
                    if (node.Text == currentItem.Text)
                    {
                        DoubleClickShowQuestionCallback.Invoke(node.Index);
                        break;
                    }
                }
            }
        }

        private void newStripMenuItem_Click(object sender, EventArgs e)
        {
            CreateNewQuestionCallback.Invoke();
        }

        private void moveupStripMenuItem_Click(object sender, EventArgs e)
        {
            // Each selected row moves up one position by its Tag. For example, with the rows
            // tagged 2 and 3 selected, row 2 is put back at position 1 and then row 3 at position
            // 2, and the callback gets [2, 3] with direction 0.
            int n = listView1.SelectedItems.Count;

            if (n > 0)
            {
                List<int> listIndex = new List<int>();
                for (int i = 0; i < n; i++)
                {
                    ListViewItem item = listView1.SelectedItems[i];
                    int index = (int)item.Tag;
                    listIndex.Add(index);
                    listView1.Items.RemoveAt(item.Index);
                    // Each row goes to its question's index - 1, so the first question would give
                    // -1. The Opening handler keeps this item disabled when it is selected.
                    listView1.Items.Insert(index - 1, item);
                }

                // The second argument gives the direction: 0 for up, 1 for down. The list holds
                // the questions' indexes from before the move, first question first, also when a
                // column sort shows the rows in another order.
                listIndex.Sort();
                MoveNodeCallback.Invoke(listIndex, 0);
            }
        }

        private void moveDownStripMenuItem_Click(object sender, EventArgs e)
        {
            int n = listView1.SelectedItems.Count;

            if (n > 0)
            {
                List<int> listIndex = new List<int>();
                for (int i = 0; i < n; i++)
                {
                    // Selected rows are taken from the last to the first, so the lower row moves
                    // before the one above it takes its place. For example, with the rows tagged 1
                    // and 2 selected, row 2 goes to position 3 and then row 1 to position 2, and
                    // the callback gets [2, 1] with direction 1.
                    ListViewItem item = listView1.SelectedItems[n - 1 - i];
                    int index = (int)item.Tag;
                    listIndex.Add(index);
                    listView1.Items.RemoveAt(item.Index);
                    listView1.Items.Insert(index + 1, item);
                }

                // The questions' indexes go last question first, in the reverse of the order used
                // for moving up.
                listIndex = listIndex.OrderByDescending(x => x).ToList();
                MoveNodeCallback.Invoke(listIndex, 1);
            }
        }

        private void moveToStripMenuItem_Click(object sender, EventArgs e)
        {
            int n = listView1.SelectedItems.Count;

            if (n > 0)
            {
                List<int> listIndex = new List<int>();
                for (int i = 0; i < n; i++)
                {

                    // Each selected row is matched by text against every question node, and every
                    // matching index is added, so the list follows the selection order. The rows
                    // themselves are not moved here.
                    for (int j = 0; j < databaseSample.ChildExams[objectIndex].Questions.Count; j++)
                    {
                        if (listView1.SelectedItems[i].Text == treeView1.Nodes[0].Nodes[objectIndex].Nodes[j].Text)
                        {
                            listIndex.Add(j);
                        }
                    }
                }

                MoveNodeToCallback.Invoke(listIndex);
            }
        }

        private void DelStripMenuItem_Click(object sender, EventArgs e)
        {
            deleteQuestion();
        }

        private void deleteQuestion()
        {
            int n = listView1.SelectedItems.Count;
            if (n > 0)
            {

                // One confirmation covers every selected row. Answering No leaves the rows and the
                // questions unchanged.
                string message = "Are you sure you want to delete this question?";
                string title = "Confirm Question Delete";
                MessageBoxButtons buttons = MessageBoxButtons.YesNo;
                DialogResult result = MessageBox.Show(message, title, buttons);
                if (result == DialogResult.Yes)
                {
                    List<int> listIndex = new List<int>();
                    for (int i = 0; i < n; i++)
                    {
                        ListViewItem item = listView1.SelectedItems[n - 1 - i];
                        // The question number is read from the row text rather than from the Tag.
                        // "Question" is removed, and the part before the first '-' is parsed and
                        // lowered by one: "Question 3" gives index 2. int.Parse throws if that
                        // part is not a whole number.
                        string[] a = item.Text.Replace("Question", "").Trim().Split('-');
                        int index = 0;
                        if (a.Length > 0)
                        {
                            index = int.Parse(a[0].Trim()) - 1;
                        }
                        listIndex.Add(index);
                        listView1.Items.RemoveAt(item.Index);
                    }

                    // The indexes reach the callback highest first, whatever the selection order
                    // was.
                    listIndex = listIndex.OrderByDescending(x => x).ToList();
                    DeleteNodeCallback.Invoke(listIndex);
                }
            }
        }
        
        /// <summary>
        /// Recomputes the enabled items each time the menu opens. Move To and Delete need only a
        /// selection, while Move Up and Move Down also need the list to hold more than one row.
        /// </summary>
        private void itemQuestionStrip1_Opening(object sender, CancelEventArgs e)
        {
            int n = listView1.SelectedItems.Count;

            int min = 0;
            int max = 0;
            if (n > 0)
            {
                moveToStripMenuItem.Enabled = true;
                DelStripMenuItem.Enabled = true;

                if (listView1.Items.Count> 1)
                {
                    // min and max gather the lowest and highest selected Tags. The states are set
                    // again on every pass, so the final pass, made with the whole selection
                    // counted, decides them.
                    for (int i = 0; i < n; i++)
                    {
                        ListViewItem item = listView1.SelectedItems[i];

                        if (i == 0)
                        {
                            min = (int)item.Tag;
                            max = (int)item.Tag;
                        }
                        else
                        {
                            if (min > (int)item.Tag)
                            {
                                min = (int)item.Tag;
                            }
                            if ((int)item.Tag > max)
                            {
                                max = (int)item.Tag;
                            }
                        }
                        // Move Down needs the highest selected question above the last row. For
                        // example, with 5 rows and Tags 1 and 4 selected, max is 4, which equals
                        // Count - 1, so Move Down is disabled, while min is 1, so Move Up is
                        // enabled.
                        if (max < listView1.Items.Count - 1)
                        {
                            moveDownStripMenuItem.Enabled = true;
                        }
                        else
                        {
                            moveDownStripMenuItem.Enabled = false;
                        }
                        // Move Up is offered when the first selected question is below the group's
                        // first question. A single selection qualifies once it is anywhere past
                        // index 0.
                        if (min > 0 || (n == 1 && max > 0))
                        {
                            moveupStripMenuItem.Enabled = true;
                        }
                        else
                        {
                            moveupStripMenuItem.Enabled = false;
                        }
                    }
                }
                else
                {
                    moveupStripMenuItem.Enabled = false;
                    moveDownStripMenuItem.Enabled = false;
                }

            }
            else
            {
                configLayout();
            }
        }

        /// <summary>
        /// Only the first selected row is kept, so a double-click with several rows selected opens
        /// that one.
        /// </summary>
        private void listView1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listView1.SelectedItems.Count > 0)
            {
                currentItem = listView1.SelectedItems[0];

            }
            else
            {
                currentItem = null;
            }
        }

        private void listView1_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // The list's sorter is created on the first column click and reused afterwards.
            // Clicking the column it already sorts switches between ascending and descending, and
            // clicking another column sorts that column ascending.
            ItemComparer sorter = listView1.ListViewItemSorter as ItemComparer;
            // Determine if clicked column is already the column that is being sorted.
            if (sorter == null)
            {
                // Create a comparer for the selected column
                sorter = new ItemComparer(e.Column);

                sorter.Order = SortOrder.Ascending;
                listView1.ListViewItemSorter = sorter;
            }
            if (e.Column == sorter.Column)
            {
                // Reverse the current sort direction for this column.
                if (sorter.Order == SortOrder.Ascending)
                {
                    sorter.Order = SortOrder.Descending;
                }
                else
                {
                    sorter.Order = SortOrder.Ascending;
                }
            }
            else
            {
                // Set the column number that is to be sorted and default to ascending.
                sorter.Column = e.Column;
                sorter.Order = SortOrder.Ascending;
            }
                  
            // Perform the sort with these new sort options.
            listView1.Sort();
        }

        /// <summary>
        /// Every mouse press in the list, on a row or on empty space, calls the main form's
        /// callback before any selection change is handled.
        /// </summary>
        private void listView1_MouseDown(object sender, MouseEventArgs e)
        {
            DisableDeleteGroupExamCallback.Invoke();
        }

        /// <summary>
        /// The Delete key runs the same confirm-and-delete path as the menu item.
        /// </summary>
        private void listView1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                deleteQuestion();
            }
        }
    }
}
