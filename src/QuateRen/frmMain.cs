/*
 * Main window of an exam editor. It holds the open exam, a three-level tree view that mirrors it
 * (exam, groups, questions), and the find, copy and undo state as fields. The constructor builds
 * the controls, starts a license check that runs in the background, and disables most commands
 * until an exam exists. createExam and openExam replace the current exam, first offering to save
 * it. bindExamToView rebuilds the tree and creates a frmExam editor for the exam. saveExam writes
 * in place or goes through OpenSaveDialog, and returns whether the write succeeded so that
 * createExam can stop on failure.
 */
using DevExpress.Office.Utils;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using Designer;
using System.Security.Cryptography;
using System.Threading.Tasks;
using System.Windows.Forms;
using QuateRen_Core.Models;
using QuateRen_Core.Utils;
using TaldenexGo_Libs;
using TaldenexGo_Libs.Entity;
using Font = System.Drawing.Font;
using Image = System.Drawing.Image;

namespace QuateRen
{
    public partial class frmMain : Form
    {
        private List<BaseQuestion> cloneListQuestion = new List<BaseQuestion>();
        private List<ChildExam> cloneListExam = new List<ChildExam>();
        private string privateKey_ExamEncrypt = string.Empty;
        private string publicKeyFile = string.Empty;
        private MultipleChoiceQuestion ppt;
        private SelectAndPlaceQuestion selectPpt;
        private HotAreaQuestion hotAreaPpt;
        private Exam exam;
        private ExamEncrypt examEncrypt;
        private ExamEncryptArea examEncryptString;
        private bool isExamEncrypt;

        /// <summary>
        /// An empty string means the exam has no file yet. saveExam then goes through the Save
        /// dialog instead of overwriting, and createExam offers "Exam1.taldenex" as the name in its
        /// save prompt.
        /// </summary>
        private string filePath = "";
        private string safeFileName = "";
        /// <summary>
        /// Editor form for the current exam, created by bindExamToView. The previous one is
        /// disposed before a new one replaces it.
        /// </summary>
        private Form f;
        private RichTextBox rtb;
        private Control lastControl;
        private Control lastCopyControl;
        /// <summary>
        /// Prefix of every question node label: bindExamToView builds "Question 3" plus the
        /// generateName text for the third question of a group.
        /// </summary>
        private string questionStr = "Question";

        private TreeNode selectedNode;
        private TreeNode currentParent;
        /// <summary>
        /// Nodes treated as the current selection. createExam resets it to hold only the root node.
        /// </summary>
        private List<TreeNode> listSelectedNode = new List<TreeNode>();
        private List<TreeNode> listCopyNode = new List<TreeNode>();
        private TreeNode firstNode;
        private TreeNode lastNode;
        private bool isActionRedoUndo;
        private Stack<string> undoList = new Stack<string>();
        private Stack<string> redoList = new Stack<string>();
        private string fileId = string.Empty;
        private string fileTitle = string.Empty;
        private string fileNumber = string.Empty;
        private string fileFileVersion = string.Empty;
        private string fileNameExam = string.Empty;
        private string fileMAC = string.Empty;
        private string fileSerialDisk = string.Empty;
        private string fileCreateDate = string.Empty;
        private string create_date_admin = string.Empty;
        private string expired;
        private bool hadSaved;
        /// <summary>
        /// Settings file under the user's roaming application data folder, in a
        /// TaldenexGo\converter subfolder.
        /// </summary>
        private string configPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "TaldenexGo\\converter\\config.txt");
        private ConverterConfig config = new ConverterConfig();
        /// <summary>
        /// width_A4 less two 20-pixel margins, converted from pixels at 96 DPI to document units by
        /// the DevExpress Units helper.
        /// </summary>
        private int widthA4_A3 = width_A4 - (2 * (int)Units.PixelsToDocumentsF(20, 96));
        private string htmlAll = string.Empty;
        /// <summary>
        /// CSS rule that fixes the HTML body to width_A4 pixels.
        /// </summary>
        private string page_a4 = " body {width: " + width_A4 + "px;} ";
        private bool isNotFound = false;
        private bool isCreateNewQuestion;
        private frmExam formExam;
        private frmMultipleChoiceQuestion formSearchMultipleChoice;
        private frmHotAreaQuestion formHotAreaQuestion;
        private frmSelectAndPlaceQuestion formSelectAndPlaceQuestion;
        private Exception PrintException = null;
        private frmFind fFind;
        RichTextBoxFinds oldOption;
        private string oldText;
        private bool oldIsFindDown;
        private bool isChangeCondition;
        SearchContext searchContext;
        int indexOfGroupSearch = -1;
        int indexOfQuestionSearch = -1;
        private List<SearchEntity> listSearchEntiy = new List<SearchEntity>();
        private int lastExamFound;
        private frmSelectQuestionType selectTypeDialog = new frmSelectQuestionType();
        private int lastFindIndex = -2;
        private RichTextBox rtbShift = new RichTextBox();
        private int oldIndex = -1;
        private string lastFindControl = "";
        private int lastQuestionFound = -1;
        private bool replaceDone;
        private int difference_text_length = 0;
        private bool isSelectedNode = true;
        private bool editGroupName;
        private frmMoveTo frmMove = new frmMoveTo();
        private TreeNode cloneNode;
        private int nodeLevelBefore = 0;
        /// <summary>
        /// Only the .taldenex extension is listed.
        /// </summary>
        private List<String> extensionAllow = new List<string> { ".taldenex" };
        private string rtbTypeName;
        AutoHeightRichTextBox rtbCaseStudy = new AutoHeightRichTextBox();
        private bool showImportWizard;
        private bool dragdropFileSuccess = true;
        private bool isSelect;
        private Form mainFrm = new Form();

        #region controls
        private IContainer components;
        private MenuStrip menuStrip1;
        public ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem newToolStripMenuItem;
        public ToolStripMenuItem editToolStripMenuItem;
        public ToolStripMenuItem examToolStripMenuItem;
        public ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem opentCtrlOToolStripMenuItem;
        private ToolStripMenuItem undoToolStripMenuItem;
        private ToolStripMenuItem newQuestionToolStripMenuItem;
        private ToolStripMenuItem importToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem exitToolStripMenuItem;
        private ToolStrip toolStrip1;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem saveToolStripMenuItem;
        private ToolStripMenuItem saveAsToolStripMenuItem;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel labelCurrentNode;
        private ToolStrip toolStrip2;
        private ToolStripLabel toolStripLabel1;
        private ToolStripComboBox toolStripComboBox1;
        private SplitContainer splitContainer1;
        private SplitContainer splitContainer2;
        private ToolStripPanel BottomToolStripPanel;
        private ToolStripPanel TopToolStripPanel;
        private ToolStripPanel RightToolStripPanel;
        private ToolStripPanel LeftToolStripPanel;
        private Label label1;
        private ToolStripMenuItem printToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem redoToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripMenuItem copyToolStripMenuItem;
        private ToolStripMenuItem pasteToolStripMenuItem;
        private ToolStripMenuItem deleteToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripMenuItem findToolStripMenuItem;
        private ToolStripMenuItem replaceToolStripMenuItem;
        private ToolStripMenuItem cutToolStripMenuItem;
        private ToolStripMenuItem newExamToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator11;
        private ToolStripMenuItem moveUpToolStripMenuItem;
        private ToolStripMenuItem moveDownToolStripMenuItem;
        private ToolStripMenuItem moveToToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator12;
        private ToolStripMenuItem previousItemToolStripMenuItem;
        private ToolStripMenuItem nextItemToolStripMenuItem;
        private ToolStripMenuItem quateRenOnTheWebToolStripMenuItem;
        private ToolStripMenuItem licenseInformationToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator14;
        private ToolStripMenuItem aboutQuateRenDesignerToolStripMenuItem;
        private ToolStripButton toolStripButton1;
        private ToolStripButton toolStripButton2;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton toolStripButton3;
        private ToolStripSeparator toolStripSeparator15;
        private ToolStripButton toolStripButton5;
        private ToolStripButton toolStripButton6;
        private ToolStripButton toolStripButton7;
        private ToolStripSeparator toolStripSeparator16;
        private ToolStripButton toolStripButton8;
        private ToolStripButton toolStripButton9;
        private ToolStripSeparator toolStripSeparator17;
        private ToolStripButton toolStripButton10;
        private ToolStripButton toolStripButton11;
        private ToolStripSeparator toolStripSeparator18;
        private ToolStripButton toolStripButton12;
        private ToolStripSeparator toolStripSeparator19;
        private Button button1;
        private ToolStrip toolStrip3;
        private ToolStripButton toolStripButton16;
        private ToolStripSeparator toolStripSeparator20;
        private ToolStripMenuItem newStandardExamToolStripMenuItem;
        private ColorDialog colorDialog1;
        private ContextMenuStrip node0QuestionStrip1;
        private ToolStripMenuItem newExamToolStripMenuItem1;
        private ToolStripMenuItem propertyToolStripMenuItem;
        private ContextMenuStrip node1QuestionStrip1;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripSeparator toolStripSeparator21;
        private ToolStripMenuItem moveUpToolStripMenuItem1;
        private ToolStripMenuItem moveDownToolStripMenuItem1;
        private ToolStripSeparator toolStripSeparator22;
        private ToolStripMenuItem cutToolStripMenuItem1;
        private ToolStripMenuItem copyToolStripMenuItem1;
        private ToolStripMenuItem pasteToolStripMenuItem1;
        private ToolStripMenuItem deleteToolStripMenuItem1;
        private ToolStripSeparator toolStripSeparator23;
        private ToolStripMenuItem renameToolStripMenuItem;
        private ContextMenuStrip node2QuestionStrip1;
        private ToolStripMenuItem toolStripMenuItem5;
        private ToolStripMenuItem toolStripMenuItem6;
        private ToolStripMenuItem toolStripMenuItem4;
        private ToolStripSeparator toolStripSeparator25;
        private ToolStripMenuItem toolStripMenuItem7;
        private ToolStripMenuItem copyQuestionNodeItem;
        private ToolStripMenuItem pasteQuestionNodeItem;
        private ToolStripMenuItem toolStripMenuItem10;
        private ImageList imageList1;
        private ToolStripButton upToolStripButton;
        private ToolStripButton downToolStripButton;
        private ToolStripMenuItem propertyToolStripMenuItem1;
        private ToolStripSeparator toolStripSeparator24;
        private ToolStripButton leftAlignToolStripButton;
        private ToolStripButton centerAlignToolStripButton;
        private ToolStripButton rightAlignToolStripButton;
        private ToolStripSeparator toolStripSeparator27;
        private ToolStripButton boldStripButton;
        private ToolStripButton italicStripButton;
        private ToolStripButton underLineStripButton;
        private ToolStripSeparator toolStripSeparator28;
        private ToolStripComboBox toolStripComboBox2;
        private PageSetupDialog pageSetupDialog1;
        private System.Drawing.Printing.PrintDocument printDocument1;
        private PrintDialog printDialog1;
        private PrintPreviewDialog printPreviewDialog1;
        private RichTextBox rtbBuffer;
        private RichTextBox rtbBuffer2;
        private ToolStripMenuItem toolStripMenuItem8;
        private PictureBox pbLoading;
        private Panel pnLoading;
        private ToolStripMenuItem newCaseStudyToolStripMenuItem;
        private ImageList imageList2;
        private ToolStripButton toolStripStandardExam;
        private ToolStripDropDownButton toolNewStandardAndCaseSduty;
        private ToolStripMenuItem newExamToolStripMenuItem2;
        private ToolStripMenuItem newCaseStudyToolStripMenuItem1;
        private TreeView treeView1;
        private ToolStripMenuItem toolStripMenuItem2;
        private ToolStripMenuItem toolExportToPDF;
        private WebBrowser webPrintPreview;
        private Panel panelMenuTop;
        private ToolStripMenuItem toolStripContentToLink;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripMenuItem checkForUpdateToolStripMenuItem;
        private PropertyGrid propertyGrid1;
        #endregion

        #region contructor
        /// <summary>
        /// InitializeComponent has to run first, because configLayout touches its controls.
        /// CheckLisence is async void, so the constructor does not wait for it: configLayout runs
        /// and the window can appear while the license result is still pending.
        /// </summary>
        public frmMain()
        {
            //add component
            InitializeComponent();

            //check lisence
            CheckLisence();
            configLayout();
        }

        /// <summary>
        /// check license
        /// </summary>
        private async void CheckLisence()
        {
            // Any exception, including one from the network call, falls to the outer catch, which
            // shows a message and ends the process.
            try
            {
                // Stays false when the check returns null, so a null result leads to the
                // activation path the same way a negative one does.
                bool isActive = false;
                var result = await Helper.CheckLicense_Cover(Constants.Editor_Type);
                if (result != null)
                {
                    // Only a positive result marks the editor active and records the expiry text
                    // it returned.
                    if (result.result)
                    {
                        isActive = true;
                        expired = result.expired_at;
                    }
                    else
                    {
                        isActive = false;
                    }
                }
                if (!isActive)
                {
                    switch (result.status)
                    {
                        // Status 99 shows its warning and ends the process. Every other status
                        // falls through to the activation dialog.
                        case 99:
                            MessageBox.Show(Utils.GetStatusLicenseOpenFileErrorName(99), Constants.DesignerTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            Environment.Exit(0);
                            break;
                    }

                    // Cancelling activation ends the process. Otherwise the license is checked a
                    // second time.
                    frmActive frmActive = new frmActive();
                    if (frmActive.ShowDialog() == DialogResult.Cancel)
                    {
                        Environment.Exit(0);
                    }
                    try
                    {
                        // If the second check also fails, its status is shown and one more
                        // activation dialog follows. Cancelling it exits; confirming it continues
                        // without a third check.
                        var result1 = await Helper.CheckLicense_Cover(Constants.Editor_Type);
                        if (!result1.result)
                        {
                            frmNotification notification = new frmNotification(result1.status);
                            notification.ShowDialog();
                            frmActive frmActive2 = new frmActive();
                            if (frmActive2.ShowDialog() == DialogResult.Cancel)
                            {
                                Environment.Exit(0);
                            }
                        }
                        // Expiry comes from the second check whether or not that check passed.
                        expired = result1.expired_at;
                    }
                    catch (Exception ex)
                    {
                        // Errors during activation or the second check end the process, just as
                        // errors in the first check do.
                        MessageBox.Show("Cannot connect to network. Please check your connect and reopen application." + "\n" + ex.Message, Constants.DesignerTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Environment.Exit(0);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Cannot connect to network. Please check your connect and reopen application." + "\n" + ex.Message, Constants.DesignerTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Environment.Exit(0);
            }
        }

        /// <summary>
        /// Puts the startup command state in place. Saving, editing, find and replace, moving,
        /// formatting and new-question commands start disabled; enableIconHasExam turns the save
        /// commands back on once an exam is bound.
        /// </summary>
        private void configLayout()
        {
            this.Text = Constants.DesignerTitle;

            toolStripMenuItem8.Visible = false;
            saveToolStripMenuItem.Enabled = false;
            toolStripButton2.Enabled = false;
            saveAsToolStripMenuItem.Enabled = false;
            undoToolStripMenuItem.Enabled = false;
            toolStripButton8.Enabled = false;
            redoToolStripMenuItem.Enabled = false;
            toolStripButton9.Enabled = false;
            cutToolStripMenuItem.Enabled = false;
            toolStripButton5.Enabled = false;
            copyToolStripMenuItem.Enabled = false;
            toolStripButton6.Enabled = false;
            pasteToolStripMenuItem.Enabled = false;
            toolStripButton7.Enabled = false;
            deleteToolStripMenuItem.Enabled = false;
            findToolStripMenuItem.Enabled = false;
            toolStripButton10.Enabled = false;
            replaceToolStripMenuItem.Enabled = false;
            toolStripButton11.Enabled = false;
            toolStripButton12.Enabled = false;
            toolNewStandardAndCaseSduty.Enabled = false;
            toolStripButton16.Enabled = false;
            toolStripMenuItem5.Enabled = false;
            toolStripMenuItem6.Enabled = false;
            moveUpToolStripMenuItem1.Enabled = false;
            moveDownToolStripMenuItem1.Enabled = false;
            pasteToolStripMenuItem1.Enabled = false;
            newQuestionToolStripMenuItem.Enabled = false;
            newExamToolStripMenuItem.Enabled = false;
            nextItemToolStripMenuItem.Enabled = false;
            previousItemToolStripMenuItem.Enabled = false;
            moveToToolStripMenuItem.Enabled = false;
            moveDownToolStripMenuItem.Enabled = false;
            moveUpToolStripMenuItem.Enabled = false;
            upToolStripButton.Enabled = false;
            downToolStripButton.Enabled = false;
            propertyToolStripMenuItem1.Enabled = false;
            toolStripComboBox1.Enabled = false;
            toolStripComboBox2.Enabled = false;
            leftAlignToolStripButton.Enabled = false;
            rightAlignToolStripButton.Enabled = false;
            centerAlignToolStripButton.Enabled = false;
            underLineStripButton.Enabled = false;
            italicStripButton.Enabled = false;
            boldStripButton.Enabled = false;
            toolStripMenuItem8.Enabled = false;

            // Print, print button and PDF export are enabled and shown only when the
            // IsShowPrintAndExportPDF_Editor constant is true. The two separators next to them are
            // hidden with them, so the menu and toolbar keep no empty dividers.
            printToolStripMenuItem.Enabled = Constants.IsShowPrintAndExportPDF_Editor;
            toolExportToPDF.Enabled = Constants.IsShowPrintAndExportPDF_Editor;
            toolStripButton3.Enabled = Constants.IsShowPrintAndExportPDF_Editor;

            printToolStripMenuItem.Visible = Constants.IsShowPrintAndExportPDF_Editor;
            toolExportToPDF.Visible = Constants.IsShowPrintAndExportPDF_Editor;
            toolStripButton3.Visible = Constants.IsShowPrintAndExportPDF_Editor;
            toolStripSeparator15.Visible = Constants.IsShowPrintAndExportPDF_Editor;
            toolStripSeparator4.Visible = Constants.IsShowPrintAndExportPDF_Editor;

        }
        #endregion

        #region event menu top

        #region toolStripMenuItem2_Click
        /// <summary>
        /// Menu entry that starts a new exam through createExam.
        /// </summary>
        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            createExam();
        }

        #endregion

        #region newStandardExamToolStripMenuItem_Click
        /// <summary>
        /// newStandardExamToolStripMenuItem_Click
        /// </summary>
        private void newStandardExamToolStripMenuItem_Click(object sender, EventArgs e)
        {
            createExam();
        }

        #endregion

        #region createExam
        /// <summary>
        /// Runs in two passes when an exam is already open. The first pass asks to save, clears the
        /// tree, then calls itself; the second pass sees an empty tree and builds the new exam.
        /// After the inner call returns, the outer pass runs the selection reset at the end again,
        /// to the same effect. With no exam open, only the else branch runs.
        /// </summary>
        private async void createExam()
        {
            //if have tree view
            if (treeView1.Nodes.Count > 0)
            {
                this.clickOutControl();
                //save before open exam
                var fileName = "";
                // An exam never saved is offered as "Exam1.taldenex" in the prompt.
                if (filePath != null && filePath != "")
                {
                    fileName = filePath;
                }
                else
                {
                    fileName = "Exam1.taldenex";
                }
                var result = MessageBox.Show("Save changes to " + fileName + "?", Constants.DesignerTitle, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
                // Cancel leaves the open exam and tree untouched. No skips saving and goes
                // straight to replacing the exam.
                if (result == DialogResult.Cancel)
                {
                    return;
                }
                else if (result == DialogResult.Yes)
                {
                    // Awaited, so the new exam is not built while the save still runs, and a save
                    // that did not succeed keeps the open exam.
                    if (!await this.saveExam()) //save and re new create
                    {
                        return;
                    }
                }
                // Emptying the tree is what sends the recursive call into the new-exam branch.
                // Without it the prompt would repeat on every call.
                treeView1.Nodes.Clear();
                this.Text = generateExamName() + " - " + Constants.DesignerTitle;
                createExam();//callback  re new create
            }
            else
            {
                /* not have exam and create new exam */
                splitContainer1.Panel2.Controls.Clear();
                //option data
                filePath = "";
                safeFileName = "";
                exam = createExamObject();
                // bindExamToView sets the window title, and the next line then replaces it with
                // the plain designer title.
                bindExamToView(exam);
                this.Text = Constants.DesignerTitle;
            }
            // Selection is reduced to the root node alone. bindExamToView has just added that
            // node, so Nodes[0] exists here.
            listSelectedNode.Clear();
            treeView1.SelectedNode = treeView1.Nodes[0];
            listSelectedNode.Add(treeView1.Nodes[0]);
            // Properties need a selected node, and the root node now qualifies.
            propertyToolStripMenuItem1.Enabled = true;
        }
        #endregion

        #region bindExamToView
        /// <summary>
        /// Rebuilds the tree from the exam. The root is the exam title with the node0 menu; there
        /// is one child per ChildExam with the node1 menu, and one grandchild per question with the
        /// node2 menu. The tree position of a group or question equals its index in ChildExams and
        /// Questions, then a new frmExam is created with the three callbacks.
        /// </summary>
        private void bindExamToView(Exam exam)
        {
            if (f != null)
            {
                // The old editor form is disposed before the new one takes its place.
                f.Dispose();
            }

            // BeginUpdate/EndUpdate suppresses a redraw for every node added in the loops below.
            treeView1.BeginUpdate();
            treeView1.Nodes.Clear();

            // Image 2 is the default for nodes with no image of their own, which here are the
            // question nodes.
            treeView1.ImageIndex = 2;
            treeView1.SelectedImageIndex = 2;

            treeView1.Nodes.Add(exam.Title);
            treeView1.Nodes[0].ContextMenuStrip = node0QuestionStrip1;
            treeView1.Nodes[0].ImageIndex = 0;
            treeView1.Nodes[0].SelectedImageIndex = 0;

            //fill ChildExams
            for (int i = 0; i < exam.ChildExams.Count; i++)
            {
                var child = exam.ChildExams[i]; //lay exam thu i
                treeView1.Nodes[0].Nodes.Add(child.Name); //add group name
                treeView1.Nodes[0].Nodes[i].ContextMenuStrip = node1QuestionStrip1;
                // Group type 0 gets image 1 and every other type gets image 3, so the two kinds of
                // group look different in the tree.
                if (child.Type == 0) //exam type =0
                {
                    treeView1.Nodes[0].Nodes[i].ImageIndex = 1;
                    treeView1.Nodes[0].Nodes[i].SelectedImageIndex = 1;
                }
                else//exam type !=0
                {
                    treeView1.Nodes[0].Nodes[i].ImageIndex = 3;
                    treeView1.Nodes[0].Nodes[i].SelectedImageIndex = 3;
                }

                //fill Questions
                if (child.Questions != null)
                {
                    for (int j = 0; j < child.Questions.Count; j++)
                    {
                        var question = child.Questions[j];
                        // Numbering is 1-based: j = 0 gives "Question 1", followed by generateName
                        // for the question type.
                        treeView1.Nodes[0].Nodes[i].Nodes.Add(questionStr + " " + (j + 1).ToString() + generateName(question.QuestionType.ToString()));
                        treeView1.Nodes[0].Nodes[i].Nodes[j].ContextMenuStrip = node2QuestionStrip1;
                    }
                }
            }
            treeView1.EndUpdate();
            f = new frmExam(focusOnControlDelegate, changeExamCallbackFn, selectionChangedDelegate, exam, null);
            treeView1.SelectedNode = treeView1.Nodes[0];
            // treeView1.Nodes holds only the root, so this expands the root alone: group nodes
            // become visible while their questions stay collapsed.
            foreach (TreeNode item in treeView1.Nodes)
            {
                item.Expand();
            }
            propertyToolStripMenuItem1.Enabled = true;
            // An exam is now bound, so saving can be turned on.
            enableIconHasExam();
            this.Text = generateExamName() + " - " + Constants.DesignerTitle;
        }
        #endregion

        #region LoadListSearchEntity
        /// <summary>
        /// Flattens the exam into the order that find and replace walk through. First comes one
        /// Exam entry with group index -1. Then, for each group whose Questions is not null, a
        /// CaseStudy entry with Index 0 is followed by one entry per question with Index j + 1. For
        /// example, groups holding 2 and 1 questions give six entries: Exam, (0,0), (0,1), (0,2),
        /// (1,0), (1,1).
        /// </summary>
        private void LoadListSearchEntity()
        {
            // Clearing the context makes the next search start over against the rebuilt list.
            searchContext = null;
            listSearchEntiy = new List<SearchEntity>();
            var entity = new SearchEntity();
            entity.Type = SearchTypeEnum.Exam;
            entity.GroupExamIndex = -1;
            listSearchEntiy.Add(entity);

            for (int i = 0; i < exam.ChildExams.Count; i++)
            {
                var groupExam = exam.ChildExams[i];
                // A group with a null Questions list gets no entry at all, not even its CaseStudy
                // one.
                if (groupExam.Questions != null)
                {
                    entity = new SearchEntity();
                    entity.Type = SearchTypeEnum.CaseStudy;
                    entity.GroupExamIndex = i;
                    entity.Index = 0;
                    listSearchEntiy.Add(entity);
                    for (int j = 0; j < groupExam.Questions.Count; j++)
                    {
                        var question = groupExam.Questions[j];
                        entity = new SearchEntity();
                        entity.GroupExamIndex = i;
                        entity.Index = j + 1;
                        // DragAndDrop questions are searched as SelectAndPlace. Any other question
                        // type keeps the Type that a new SearchEntity starts with.
                        switch (question.QuestionType)
                        {
                            case BaseQuestion.QuestionTypeEnum.MultipleChoice:
                                entity.Type = SearchTypeEnum.MultipleChoice;
                                break;

                            case BaseQuestion.QuestionTypeEnum.DragAndDrop:
                                entity.Type = SearchTypeEnum.SelectAndPlace;
                                break;

                            case BaseQuestion.QuestionTypeEnum.HotArea:
                                entity.Type = SearchTypeEnum.HotArea;
                                break;
                        }
                        listSearchEntiy.Add(entity);
                    }
                }
            }
        }
        #endregion

        #region enableIconHasExam
        /// <summary>
        /// Turns on only the save commands that configLayout disabled. Edit, move and format
        /// commands keep whatever state they had.
        /// </summary>
        private void enableIconHasExam()
        {
            saveToolStripMenuItem.Enabled = true;
            toolStripButton2.Enabled = true;
            saveAsToolStripMenuItem.Enabled = true;
            toolStripMenuItem8.Enabled = true;
        }

        #endregion

        #region opentCtrlOToolStripMenuItem_Click
        /// <summary>
        /// openExamToolStripMenuItem_Click
        /// </summary>
        private void opentCtrlOToolStripMenuItem_Click(object sender, EventArgs e)
        {
            openExam();
        }

        #endregion

        #region toolStripButton1_Click
        /// <summary>
        /// Toolbar counterpart of the Open menu item; both go through openExam.
        /// </summary>
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            openExam();
        }
        #endregion

        #region generate Encrypt and Decrypt key
        /// <summary>
        /// Builds a string from a month and a year. key_id is month plus year, and each of 26 steps
        /// takes the character at (key_id × i) mod 62 of str_key. The result ends with the month
        /// padded to two digits and then the year. For a month of 1 to 99 the length is 28 plus the
        /// number of digits in the year.
        /// </summary>
        public string GenaretationKey(int _cur_month, int _cur_year)
        {
            string final_key = string.Empty;

            string str_key = "AaBbCcDdEeFfGgHhIiJjKkLlMmNnOoPpQqRrSsTtUuVvWwXxYyZz1234567890";
            // Matches the length of str_key: 26 letters in two cases plus 10 digits is 62.
            int array_count = 62;
            int cur_month = _cur_month;
            int cur_year = _cur_year;
            int key_id = cur_month + cur_year;
            for (int i = 1; i <= 26; i++)
            {
                // Requires month plus year to be zero or more. A negative key_id gives a negative
                // index, and the lookup throws. If key_id is 62, every k is 0 and the 26
                // characters are all str_key[0]. If key_id is 31, k alternates between 31 and 0.
                var k = key_id * i % array_count;
                var v = str_key[k];
                final_key += v.ToString();
            }
            // Months below 10 are padded, so 7 becomes "07" and 12 stays "12".
            final_key += (cur_month.ToString().Length == 1 ? "0" + cur_month.ToString() : cur_month.ToString());
            final_key += cur_year.ToString();
            return final_key;
        }
        #endregion

        #region openExam
        private void openExam()
        {
            try
            {
                // clickOutControl is called before any dialog in openExam, createExam and
                // saveExam.
                this.clickOutControl();

                using (OpenFileDialog openFileDialog = new OpenFileDialog())
                {
                    // The dialog lists only .taldenex files.
                    openFileDialog.Filter = "TaldeNex Go Files(*.taldenex;)|*.taldenex;";
                    if (openFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        var path = openFileDialog.FileName;
                        // LoadExamAsync is given a one-element path array and is not awaited here.
                        LoadExamAsync(new string[1] { path });
                    }
                }
            }
            catch (Exception)
            {
                // The loading picture is hidden so that a failed open does not leave it showing.
                MessageBox.Show("Having trouble reading this file.");
                pbLoading.Visible = false;
            }
        }
        #endregion


        #region toolStripButton2_Click
        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            // The Task returned by saveExam is not awaited, so its success flag is not used here.
            saveExam();
        }

        #endregion

        #region saveToolStripMenuItem_Click
        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            saveExam();
        }

        #endregion

        #region saveExam

        /// <summary>
        /// Processes
        /// </summary>
        private async Task<bool> saveExam()
        {
            // Called first, as in openExam and createExam.
            this.clickOutControl();

            // A file already known is overwritten in place. Without one, the Save dialog chooses
            // the file.
            if (filePath != "")
            {
                // Every save stamps the modified time, a fresh Guid Id, the MAC address and a disk
                // serial derived from it, so Id changes on each save.
                exam.Modified = DateTime.Now.ToString();
                var OSInfo = Helper.GetMacAddress();
                exam.Id = Guid.NewGuid().ToString();
                exam.MAC = OSInfo;
                exam.SerialDisk = Helper.Get_OSInfo(OSInfo);
                // On the window's thread: the save sets the tree, the title and the loading panel,
                // and may show a message.
                bool saveFile = await ProcessEncryptAndSaveExam(exam.Name, false);
                // The loading panel is hidden whether the save succeeded or not.
                pnLoading.Visible = false;
                return saveFile;
            }
            else
            {
                // The dialog's outcome becomes saveExam's result, so createExam's Yes branch stops
                // when the dialog is cancelled.
                return await OpenSaveDialog();
            }
        }

        /// <summary>
        /// open & Save exam
        /// </summary>
        private async Task<bool> OpenSaveDialog()
        {
            // Shows the Save dialog and, when a name is picked, stamps the exam and writes it.
            SaveFileDialog sfd = new SaveFileDialog();

            sfd.Filter = "TaldeNexGo V File|*.taldenex"; //return TALDENEX file
            sfd.Title = "Save TaldeNexGo File";
            // The dialog suggests the exam's current name.
            sfd.FileName = exam.Name;
            if (sfd.ShowDialog() != DialogResult.Cancel)
            {
                // An empty file name clears hadSaved and filePath, then reports true without
                // writing.
                if (sfd.FileName != "")
                {
                    // The name without folder or extension becomes the exam name, so
                    // "Unit1.taldenex" gives "Unit1".
                    string fileName = Path.GetFileNameWithoutExtension(sfd.FileName);
                    // Save As resets Created as well as Modified. saveExam sets only Modified.
                    exam.Created = DateTime.Now.ToString();
                    exam.Modified = DateTime.Now.ToString();
                    // Storing the path here means later saves overwrite this file without showing
                    // the dialog.
                    filePath = sfd.FileName;
                    exam.Name = fileName;
                    // On the window's thread, as in saveExam.
                    bool saveFile = await ProcessEncryptAndSaveExam(fileName, true);
                    pnLoading.Visible = false;
                    return saveFile;
                }
                else
                {
                    hadSaved = false;
                    filePath = "";
                }
                // Reached only on the empty-name branch above.
                return true;
            }
            // Cancel keeps the exam's file and its saved state as they were.
            return false;
        }

        #endregion
        #endregion
    }
}
