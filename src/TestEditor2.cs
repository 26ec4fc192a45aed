/*
 * Edits a multiple-choice test in a form: each question sits in the list box as a
 * QuestionListItem, the selected one is edited in the embedded question panel, and the whole test
 * is written to and read from an XML file through a DataSet whose tables come from
 * testtemplate.xml. The combo box sets the scoring mode, where index 0 is "SAMEVALUE" (one point
 * per question) and index 1 is "POINTS" (each question's classpoints). Saving first checks that
 * the classification ranges cover every reachable score exactly once, and opens the classification
 * dialog if they do not. Opening tries the current file layout and falls back to an older one,
 * which it converts by re-saving the file. MyTest, MyQuestions, MyQuestionsH and MyClassification
 * are shared by the load, edit and save paths, and the combo handler keeps MyTest.classification
 * in step with the combo box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Collections;
using System.Resources;
using System.Threading;
using System.Globalization;
using System.Xml;

namespace MMTestCreator
{
    public class TestEditor2 : Form
    {
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripButton toolStripButton3;
        private System.Windows.Forms.ToolStripButton toolStripButton4;
        private TestEditorQuestion2 testEditorQuestion21;
        private System.Windows.Forms.Label LTestName;
        private System.Windows.Forms.TextBox TBTestName;
        private System.Windows.Forms.ListBox listBox1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.ToolStripButton toolStripButton5;
        private System.Windows.Forms.ToolStripButton toolStripButton2;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripComboBox toolStripComboBox1;
        private System.Windows.Forms.ToolStripButton toolStripButton6;
        private System.Windows.Forms.ToolStripButton toolStripButton7;
        private System.Windows.Forms.ToolStripButton toolStripButton8;
        /// <summary>
        /// Localized message source for this form's type, read by GetString for the "ErrMsg..."
        /// texts shown in message boxes.
        /// </summary>
        private ResourceManager rm;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Set to the current instance on Load and after each file is loaded; the code here only
        /// writes it.
        /// </summary>
        public static TestEditor2 TESTEDITOR = null;

        /// <summary>
        /// Test header; SaveToXML overwrites its id, parent_node, txt and classification from the
        /// form before writing.
        /// </summary>
        public TestTest MyTest = null;
        /// <summary>
        /// Maps question id to TestQuestion; filled on Load and on file load, and DeleteQuestion
        /// removes entries from it.
        /// </summary>
        public Hashtable MyQuestionsH = null;
        /// <summary>
        /// Questions handed in before Load or read from a file; they seed the list box, which then
        /// holds the working order.
        /// </summary>
        public ArrayList MyQuestions = null;
        /// <summary>
        /// TestClassif ranges (PointsFrom..PointsTo) that map a score to a classification text.
        /// </summary>
        public ArrayList MyClassification = null;
        /// <summary>
        /// An empty string means no file is chosen yet, so Save asks for a file name first.
        /// </summary>
        public String MyTestPath = "";
        /// <summary>
        /// Becomes true only after SaveToXML finishes writing, which lets the New handler tell
        /// whether its save really happened.
        /// </summary>
        private bool MyTestSaved = false;
        /// <summary>
        /// Both DataSets are reused across saves and opens; their rows are cleared before each use.
        /// </summary>
        DataSet saveData = new DataSet();
        DataSet readData = new DataSet();

        public TestEditor2()
        {
            // The UI culture is set before the ResourceManager and InitializeComponent run, so
            // localized resources load in the configured language.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(Properties.Settings.Default.Language);
            rm = new ResourceManager(this.GetType());
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: creates the controls, applies localized resources and wires every
        /// handler. The order of the two combo box items fixes the meaning of index 0 and 1 used
        /// throughout this class.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TestEditor2));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton5 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton4 = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripComboBox1 = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripButton6 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton7 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton8 = new System.Windows.Forms.ToolStripButton();
            this.LTestName = new System.Windows.Forms.Label();
            this.TBTestName = new System.Windows.Forms.TextBox();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.testEditorQuestion21 = new TestEditorQuestion2();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton5,
            this.toolStripButton2,
            this.toolStripButton1,
            this.toolStripButton3,
            this.toolStripButton4,
            this.toolStripLabel1,
            this.toolStripComboBox1,
            this.toolStripButton6,
            this.toolStripButton7,
            this.toolStripButton8});
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Name = "toolStrip1";
            // 
            // toolStripButton5
            // 
            this.toolStripButton5.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.toolStripButton5, "toolStripButton5");
            this.toolStripButton5.Name = "toolStripButton5";
            this.toolStripButton5.Click += new System.EventHandler(this.toolStripButton5_Click);
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.toolStripButton2, "toolStripButton2");
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Click += new System.EventHandler(this.toolStripButton2_Click);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.toolStripButton1, "toolStripButton1");
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // toolStripButton3
            // 
            this.toolStripButton3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.toolStripButton3, "toolStripButton3");
            this.toolStripButton3.Name = "toolStripButton3";
            this.toolStripButton3.Click += new System.EventHandler(this.toolStripButton3_Click);
            // 
            // toolStripButton4
            // 
            this.toolStripButton4.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.toolStripButton4, "toolStripButton4");
            this.toolStripButton4.Name = "toolStripButton4";
            this.toolStripButton4.Click += new System.EventHandler(this.toolStripButton4_Click);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            resources.ApplyResources(this.toolStripLabel1, "toolStripLabel1");
            // 
            // toolStripComboBox1
            // 
            this.toolStripComboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toolStripComboBox1.Items.AddRange(new object[] {
            resources.GetString("toolStripComboBox1.Items"),
            resources.GetString("toolStripComboBox1.Items1")});
            this.toolStripComboBox1.Name = "toolStripComboBox1";
            resources.ApplyResources(this.toolStripComboBox1, "toolStripComboBox1");
            this.toolStripComboBox1.SelectedIndexChanged += new System.EventHandler(this.toolStripComboBox1_SelectedIndexChanged);
            // 
            // toolStripButton6
            // 
            this.toolStripButton6.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.toolStripButton6, "toolStripButton6");
            this.toolStripButton6.Name = "toolStripButton6";
            this.toolStripButton6.Click += new System.EventHandler(this.toolStripButton6_Click);
            // 
            // toolStripButton7
            // 
            this.toolStripButton7.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton7, "toolStripButton7");
            this.toolStripButton7.Name = "toolStripButton7";
            this.toolStripButton7.Click += new System.EventHandler(this.toolStripButton7_Click);
            // 
            // toolStripButton8
            // 
            this.toolStripButton8.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton8.Name = "toolStripButton8";
            resources.ApplyResources(this.toolStripButton8, "toolStripButton8");
            this.toolStripButton8.Click += new System.EventHandler(this.toolStripButton8_Click);
            // 
            // LTestName
            // 
            resources.ApplyResources(this.LTestName, "LTestName");
            this.LTestName.Name = "LTestName";
            // 
            // TBTestName
            // 
            resources.ApplyResources(this.TBTestName, "TBTestName");
            this.TBTestName.Name = "TBTestName";
            // 
            // listBox1
            // 
            resources.ApplyResources(this.listBox1, "listBox1");
            this.listBox1.FormattingEnabled = true;
            this.listBox1.Name = "listBox1";
            this.listBox1.SelectedIndexChanged += new System.EventHandler(this.listBox1_SelectedIndexChanged);
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = "xml";
            resources.ApplyResources(this.saveFileDialog1, "saveFileDialog1");
            // 
            // button2
            // 
            this.button2.BackColor = System.Drawing.Color.White;
            this.button2.BackgroundImage = global::MMTestCreator.Properties.Resources.test_down;
            resources.ApplyResources(this.button2, "button2");
            this.button2.Name = "button2";
            this.button2.UseVisualStyleBackColor = false;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button1
            // 
            this.button1.BackColor = System.Drawing.Color.White;
            this.button1.BackgroundImage = global::MMTestCreator.Properties.Resources.test_up;
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // openFileDialog1
            // 
            resources.ApplyResources(this.openFileDialog1, "openFileDialog1");
            // 
            // testEditorQuestion21
            // 
            resources.ApplyResources(this.testEditorQuestion21, "testEditorQuestion21");
            this.testEditorQuestion21.Name = "testEditorQuestion21";
            // 
            // TestEditor2
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.listBox1);
            this.Controls.Add(this.TBTestName);
            this.Controls.Add(this.LTestName);
            this.Controls.Add(this.testEditorQuestion21);
            this.Controls.Add(this.toolStrip1);
            this.Name = "TestEditor2";
            this.Load += new System.EventHandler(this.TestEditor2_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }


        /// <summary>
        /// Only clears and shows the question panel; the list box changes only when SaveQuestion is
        /// called.
        /// </summary>
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            testEditorQuestion21.ClearText();
            testEditorQuestion21.Visible = true;
        }

        /// <summary>
        /// Save: needs a test name, computes the maximum score, checks the classification ranges
        /// against it, then writes to MyTestPath or asks for a path.
        /// </summary>
        private void toolStripButton3_Click(object sender, EventArgs e)
        {
            if (TBTestName.Text != "")
            {
                // Example: three questions with classpoints 2, 3 and 5 give maxPoints 10 under
                // POINTS and 3 under SAMEVALUE.
                int maxPoints = 0;
                // Starts at -1, so with no ranges the check after the loop cannot fire; an empty
                // classification still fails, because slot 0 stays null.
                int maxClassificationPoints = -1;
                //compute maximun points of the test
                for (int i = 0; i < this.listBox1.Items.Count; i++)
                {
                    QuestionListItem item = (QuestionListItem)this.listBox1.Items[i];
                    if (MyTest.classification == "SAMEVALUE")
                    {
                        maxPoints++;
                    }
                    else
                    {
                        maxPoints += item.MyQuestion.classpoints;
                    }
                }
                //prepare hash of points and classification
                Hashtable phash = new Hashtable();
                for (int i = 0; i <= maxPoints; i++)
                {
                    phash.Add(i, null);
                }
                bool isError = false;
                foreach (TestClassif tc in this.MyClassification)
                {
                    try
                    {
                        // Tracks the highest upper bound, because slots above maxPoints are added
                        // to the table without tripping the gap check below.
                        if (tc.PointsTo > maxClassificationPoints)
                        {
                            maxClassificationPoints = tc.PointsTo;
                        }
                        if (tc.PointsFrom > tc.PointsTo)
                        {
                            isError = true;
                        }
                        else
                        {
                            for (int j = tc.PointsFrom; j <= tc.PointsTo; j++)
                            {
                                if (phash[j] != null)
                                {
                                    isError = true;
                                }
                                else
                                {
                                    phash[j] = tc;
                                }
                            }
                        }
                    }
                    catch
                    {
                        isError = true;
                    }

                }
                // Any score that no range covers is an error.
                for (int i = 0; i <= maxPoints; i++)
                {
                    if (phash[i] == null)
                    {
                        isError = true;
                    }
                }
                // A range that reaches past the highest possible score, for example 8-12 with
                // maxPoints 10, is an error.
                if (maxClassificationPoints > maxPoints)
                {
                    isError = true;
                }
                // On error the user fixes the ranges in the dialog; after OK the test is saved
                // without being checked again, and Cancel saves nothing.
                if (isError)
                {
                    MessageBox.Show(this.rm.GetString("ErrMsgClassification"), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    TestClassification tcl = new TestClassification();
                    tcl.MyClassification = this.MyClassification;
                    tcl.MaxPoits = maxPoints;
                    if (tcl.ShowDialog() == DialogResult.OK)
                    {
                        this.MyClassification = tcl.MyClassification;
                        tcl.Close();

                        // With no path yet the user picks a file named after the test; if the
                        // dialog is cancelled, MyTestPath stays empty and nothing is written.
                        if (MyTestPath == "")
                        {
                            this.saveFileDialog1.FileName = TBTestName.Text;
                            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                            {
                                MyTestPath = saveFileDialog1.FileName;
                                this.SaveToXML(this.MyTestPath, false);
                            }
                        }
                        else
                        {
                            this.SaveToXML(this.MyTestPath, false);
                        }
                    }

                }
                else
                {
                    if (MyTestPath == "")
                    {
                        this.saveFileDialog1.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                        this.saveFileDialog1.FileName = TBTestName.Text;
                        if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                        {
                            MyTestPath = saveFileDialog1.FileName;
                            this.SaveToXML(this.MyTestPath, false);
                        }
                    }
                    else
                    {
                        this.SaveToXML(this.MyTestPath, false);
                    }
                }
            }
            else
            {
                MessageBox.Show(this.rm.GetString("ErrMsgTestName"), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Save As: always asks for a path, skips the classification check, and makes the chosen
        /// file the current path.
        /// </summary>
        private void toolStripButton4_Click(object sender, EventArgs e)
        {
            this.saveFileDialog1.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            this.saveFileDialog1.FileName = TBTestName.Text;
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                this.MyTestPath = saveFileDialog1.FileName;
                this.SaveToXML(this.MyTestPath, true);
            }
        }
        /// <summary>
        /// Missing collections are created here, so a caller may preset MyTest, MyQuestions or
        /// MyClassification before the form loads. Setting the combo index raises the combo
        /// handler, which needs MyTest to be non-null.
        /// </summary>
        private void TestEditor2_Load(object sender, EventArgs e)
        {
            TESTEDITOR = this;
            if (this.MyQuestionsH == null)
            {
                this.MyQuestionsH = new Hashtable();
            }
            if (MyTest == null)
            {
                MyTest = new TestTest();
            }
            if (this.MyQuestions == null)
            {
                this.MyQuestions = new ArrayList();
            }
            if (MyClassification == null)
            {
                MyClassification = new ArrayList();
            }
            if (this.MyQuestions != null && MyTest != null)
            {
                for (int i = 0; i < this.MyQuestions.Count; i++)
                {
                    TestQuestion tq = (TestQuestion)this.MyQuestions[i];
                    this.listBox1.Items.Add(new QuestionListItem(tq));
                    this.MyQuestionsH[tq.id] = tq;
                }
                this.TBTestName.Text = this.MyTest.txt;
                // A classification other than the two known names leaves the combo box without a
                // selection.
                if (MyTest.classification == "SAMEVALUE")
                {
                    toolStripComboBox1.SelectedIndex = 0;
                }
                else if (MyTest.classification == "POINTS")
                {
                    toolStripComboBox1.SelectedIndex = 1;
                }
            }
            // The move buttons stay disabled until a question is selected.
            this.button1.Enabled = false;
            this.button2.Enabled = false;
        }
        /// <summary>
        /// An id of -1 marks a new question, which gets the current item count as its id; for
        /// example, with 3 items it gets id 3 and is appended. Any other id replaces the selected
        /// item, so the edited question has to be the selected one.
        /// </summary>
        public void SaveQuestion(TestQuestion TQ)
        {
            if (TQ.id != -1)
            {
                this.ReloadQuestion(TQ);
            }
            else
            {

                TQ.id = this.listBox1.Items.Count;
                this.AddQuestion(TQ);
            }
        }
        /// <summary>
        /// The list entry is removed only if the selected item has this id, but the hash entry is
        /// removed either way.
        /// </summary>
        public void DeleteQuestion(int TQID)
        {
            this.DeleteQ(TQID);
            this.MyQuestionsH.Remove(TQID);
        }
        /// <summary>
        /// Requires a selection, because it replaces the item at SelectedIndex.
        /// </summary>
        private void ReloadQuestion(TestQuestion tq)
        {
            this.listBox1.Items[this.listBox1.SelectedIndex] = new QuestionListItem(tq);
        }
        /// <summary>
        /// Requires a selection, because it reads the id of SelectedItem.
        /// </summary>
        private void DeleteQ(int tqid)
        {
            QuestionListItem tq = (QuestionListItem)this.listBox1.SelectedItem;
            if (tq.id == tqid)
            {
                this.listBox1.Items.Remove(tq);
            }

        }
        /// <summary>
        /// Selecting the new last item raises the selection handler, which loads the question into
        /// the panel and updates the move buttons.
        /// </summary>
        private void AddQuestion(TestQuestion tq)
        {
            this.listBox1.Items.Add(new QuestionListItem(tq));
            this.listBox1.SelectedIndex = this.listBox1.Items.Count - 1;
        }
        /// <summary>
        /// Loads the selected question into the panel in the current scoring mode. Up is enabled
        /// for any index above 0 and down for any index but the last; with no selection the panel
        /// is hidden.
        /// </summary>
        private void listBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.listBox1.SelectedIndex != -1)
            {
                QuestionListItem item = (QuestionListItem)this.listBox1.Items[this.listBox1.SelectedIndex];
                testEditorQuestion21.ClearText();
                testEditorQuestion21.LoadQuestion(item.MyQuestion);
                testEditorQuestion21.ChangeWeight(this.toolStripComboBox1.SelectedIndex == 0);
                testEditorQuestion21.Visible = true;
                button1.Enabled = ((this.listBox1.SelectedIndex != -1) && (this.listBox1.SelectedIndex > 0));
                button2.Enabled = (this.listBox1.SelectedIndex < (this.listBox1.Items.Count - 1));
            }
            else
            {
                testEditorQuestion21.ClearText();
                testEditorQuestion21.ChangeWeight(this.toolStripComboBox1.SelectedIndex == 0);
                testEditorQuestion21.Visible = false;
                button1.Enabled = false;
                button2.Enabled = false;
            }

        }
        /// <summary>
        /// Builds a fresh DataSet from the template schema: one tests row, one questions row per
        /// list item in list order, and one row per classification, all written to fName with the
        /// schema embedded.
        /// </summary>
        private void SaveToXML(string fName, bool SaveAs)
        {
            this.MyTest.id = 0;
            this.MyTest.parent_node = 0;
            this.MyTest.txt = this.TBTestName.Text;
            if (this.toolStripComboBox1.SelectedIndex == 0)
            {
                this.MyTest.classification = "SAMEVALUE";
            }
            else
            {
                this.MyTest.classification = "POINTS";
            }
            saveData.Clear();
            TestTest tt = this.MyTest;
            saveData.ReadXmlSchema(Application.StartupPath + "\\testtemplate.xml");
            FileInfo finfo = new FileInfo(fName);
            // The file name without its last extension, used as the prefix for image names. For
            // example, "quiz.v2.xml" gives "quiz.v2"; a name with no dot makes Substring throw, so
            // the whole name is used.
            String fNameAux = "";
            try
            {
                fNameAux = finfo.Name.Substring(0, finfo.Name.LastIndexOf("."));
            }
            catch
            {
                fNameAux = finfo.Name;
            }
            DataRow drt = this.saveData.Tables["tests"].NewRow();
            drt["parent_node"] = 0;
            drt["txt"] = tt.txt;
            drt["version"] = tt.version;
            drt["classification"] = this.MyTest.classification;

            this.saveData.Tables["tests"].Rows.Add(drt);
            // The template schema must generate the tests id, since the row's id is read back here
            // without being set and becomes each question's test_id.
            int tid = int.Parse(drt["id"].ToString());
            // Question ids are renumbered 0..n-1 in list order, so moves made with the arrow
            // buttons are saved; SAMEVALUE also forces classpoints to 1. Both changes apply to the
            // in-memory questions too.
            TestQuestion[] tqs = new TestQuestion[this.listBox1.Items.Count];
            for (int i = 0; i < this.listBox1.Items.Count; i++)
            {
                QuestionListItem item = (QuestionListItem)this.listBox1.Items[i];
                if (tt.classification == "SAMEVALUE")
                {
                    item.MyQuestion.classpoints = 1;
                }
                item.MyQuestion.id = i;
                tqs[i] = item.MyQuestion;
            }

            Random r = new Random();
            foreach (TestQuestion tq in tqs)
            {
                DataRow tqr = this.saveData.Tables["questions"].NewRow();

                tqr["test_id"] = tid;
                tqr["name"] = tq.name;
                tqr["question"] = tq.question;
                tqr["txt"] = tq.txt;
                tqr["obr"] = tq.obr;
                if (tq.obr != null)
                {
                    // Each save gives an attached image a new name: the file prefix, "_", a random
                    // 8-digit number, then obr_name from its last dot on. For example, "quiz.xml"
                    // and "photo.png" give "quiz_12345678.png". obr_name must contain a dot here.
                    String newname = fNameAux + "_" + r.Next(10000000, 99999999).ToString() + tq.obr_name.Substring(tq.obr_name.LastIndexOf("."));
                    tq.obr_name = newname;
                    tqr["obr_name"] = tq.obr_name;
                    tqr["obr_ext"] = tq.obr_ext;
                }
                else
                {
                    tq.obr_ext = "";
                    tq.obr_name = "";
                    tqr["obr_name"] = tq.obr_name;
                    tqr["obr_ext"] = tq.obr_ext;
                }
                tqr["answerA"] = tq.answA;
                tqr["answerB"] = tq.answB;
                tqr["answerC"] = tq.answC;
                tqr["answer"] = tq.answ;
                tqr["classpoints"] = tq.classpoints;
                this.saveData.Tables["questions"].Rows.Add(tqr);

            }
            this.saveData.Tables["classification"].Clear();
            foreach (TestClassif tc in MyClassification)
            {
                DataRow cr = this.saveData.Tables["classification"].NewRow();
                cr["id"] = tc.id;
                cr["description"] = tc.text;
                cr["pointsmin"] = tc.PointsFrom;
                cr["pointsmax"] = tc.PointsTo;
                this.saveData.Tables["classification"].Rows.Add(cr);
            }
            // WriteSchema embeds the table layout, which the ReadSchema mode in ReadTestFile needs
            // to rebuild the tables.
            saveData.WriteXml(fName, XmlWriteMode.WriteSchema);
            // Reached only when every step above has succeeded; any exception goes to the caller
            // and leaves the flag unchanged.
            this.MyTestSaved = true;
        }

        /// <summary>
        /// Swaps the selected question with the one above it and moves the selection along. For
        /// example, selecting index 2 swaps items 1 and 2 and then selects 1, which raises the
        /// selection handler again.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (this.listBox1.SelectedIndex != -1 && this.listBox1.SelectedIndex > 0)
            {
                QuestionListItem item1 = (QuestionListItem)this.listBox1.SelectedItem;
                QuestionListItem item2 = (QuestionListItem)this.listBox1.Items[this.listBox1.SelectedIndex - 1];
                this.listBox1.Items[this.listBox1.SelectedIndex - 1] = item1;
                this.listBox1.Items[this.listBox1.SelectedIndex] = item2;
                this.listBox1.SelectedIndex = this.listBox1.SelectedIndex - 1;
            }
        }

        /// <summary>
        /// Mirror of button1_Click: swaps with the item below, for any index except the last.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            if (this.listBox1.SelectedIndex != -1 && this.listBox1.SelectedIndex < (this.listBox1.Items.Count - 1))
            {
                QuestionListItem item1 = (QuestionListItem)this.listBox1.SelectedItem;
                QuestionListItem item2 = (QuestionListItem)this.listBox1.Items[this.listBox1.SelectedIndex + 1];
                this.listBox1.Items[this.listBox1.SelectedIndex + 1] = item1;
                this.listBox1.Items[this.listBox1.SelectedIndex] = item2;
                this.listBox1.SelectedIndex = this.listBox1.SelectedIndex + 1;
            }
        }

        /// <summary>
        /// Reads the current layout from readData. A missing classification or version column, a
        /// missing classpoints column or classification table, or an unparsable number throws, and
        /// the Open handler then retries with LoadTestV0. If the tests table has no rows, nothing
        /// changes and no error is raised.
        /// </summary>
        private void LoadTestV1()
        {
            if (readData.Tables["tests"].Rows.Count > 0)
            {
                DataRow drt = readData.Tables["tests"].Rows[0];
                TestTest tt = new TestTest();
                tt.id = 0;
                tt.parent_node = 0;
                tt.txt = drt["txt"].ToString();
                tt.version = int.Parse(drt["version"].ToString());
                tt.classification = drt["classification"].ToString();
                this.MyQuestions = new ArrayList();
                DataRow[] tqrs = readData.Tables["questions"].Select();
                foreach (DataRow tqr in tqrs)
                {
                    TestQuestion tq = new TestQuestion();
                    tq.id = int.Parse(tqr["id"].ToString());
                    tq.test_id = tt.id;
                    tq.name = tqr["name"].ToString();
                    tq.question = tqr["question"].ToString();
                    tq.txt = tqr["txt"].ToString();
                    tq.obr_name = tqr["obr_name"].ToString().Trim();
                    try
                    {
                        // A question without an image makes this cast throw, and the question
                        // keeps whatever obr it was created with.
                        tq.obr = (byte[])tqr["obr"];
                    }
                    catch
                    {

                    }
                    tq.obr_ext = tqr["obr_ext"].ToString();
                    tq.answA = tqr["answerA"].ToString();
                    tq.answB = tqr["answerB"].ToString();
                    tq.answC = tqr["answerC"].ToString();
                    tq.answ = tqr["answer"].ToString();
                    tq.classpoints = int.Parse(tqr["classpoints"].ToString());
                    this.MyQuestions.Add(tq);
                }
                this.MyClassification = new ArrayList();
                DataRow[] tcrs = readData.Tables["classification"].Select();
                foreach (DataRow tcr in tcrs)
                {
                    TestClassif tc = new TestClassif();
                    tc.id = int.Parse(tcr["id"].ToString());
                    tc.text = tcr["description"].ToString();
                    tc.PointsFrom = int.Parse(tcr["pointsmin"].ToString());
                    tc.PointsTo = int.Parse(tcr["pointsmax"].ToString());
                    this.MyClassification.Add(tc);
                }
                this.MyClassification.Sort(new TestClassificationComparer());
                this.listBox1.Items.Clear();
                this.MyTest = tt;
                // The opened file becomes the current path, so a later Save writes back to it.
                this.MyTestPath = openFileDialog1.FileName;


                // Repeats the Load steps for the test just read: the list box is rebuilt from
                // MyQuestions, and setting the combo index lets its handler write the
                // classification back.
                TESTEDITOR = this;
                if (this.MyQuestionsH == null)
                {
                    this.MyQuestionsH = new Hashtable();
                }
                if (MyTest == null)
                {
                    MyTest = new TestTest();
                }
                if (this.MyQuestions == null)
                {
                    this.MyQuestions = new ArrayList();
                }
                if (this.MyQuestions != null && MyTest != null)
                {
                    for (int i = 0; i < this.MyQuestions.Count; i++)
                    {
                        TestQuestion tq = (TestQuestion)this.MyQuestions[i];
                        this.listBox1.Items.Add(new QuestionListItem(tq));
                        this.MyQuestionsH[tq.id] = tq;
                    }
                    this.TBTestName.Text = this.MyTest.txt;
                    if (MyTest.classification == "SAMEVALUE")
                    {
                        toolStripComboBox1.SelectedIndex = 0;
                    }
                    else if (MyTest.classification == "POINTS")
                    {
                        toolStripComboBox1.SelectedIndex = 1;
                    }
                }
                this.button1.Enabled = false;
                this.button2.Enabled = false;
            }
        }

        /// <summary>
        /// Reads the older layout, which has no classification, version or classpoints. It converts
        /// the file by filling a hidden second editor with these questions, running its Load
        /// handler directly and saving over the opened file, then shows the test in this form.
        /// </summary>
        private void LoadTestV0()
        {
            if (readData.Tables["tests"].Rows.Count > 0)
            {
                DataRow drt = readData.Tables["tests"].Rows[0];
                TestTest tt = new TestTest();
                tt.id = 0;
                tt.parent_node = 0;
                tt.txt = drt["txt"].ToString();
                tt.version = 0;
                this.MyQuestions = new ArrayList();
                DataRow[] tqrs = readData.Tables["questions"].Select();
                foreach (DataRow tqr in tqrs)
                {
                    TestQuestion tq = new TestQuestion();
                    tq.id = int.Parse(tqr["id"].ToString());
                    tq.test_id = tt.id;
                    tq.name = tqr["name"].ToString();
                    tq.question = tqr["question"].ToString();
                    tq.txt = tqr["txt"].ToString();
                    tq.obr_name = tqr["obr_name"].ToString().Trim();
                    try
                    {
                        tq.obr = (byte[])tqr["obr"];
                    }
                    catch
                    {

                    }
                    tq.obr_ext = tqr["obr_ext"].ToString();
                    tq.answA = tqr["answerA"].ToString();
                    tq.answB = tqr["answerB"].ToString();
                    tq.answC = tqr["answerC"].ToString();
                    tq.answ = tqr["answer"].ToString();
                    this.MyQuestions.Add(tq);
                }
                // te.MyTest is tt itself, so te's SaveToXML writes tt.classification. That value
                // is "SAMEVALUE" only if te's combo ends on index 0; with no recognized
                // classification the combo keeps index -1, and "POINTS" is written. te starts with
                // an empty classification list, so the converted file has no classification rows.
                TestEditor2 te = new TestEditor2();
                tt.version = 1;
                te.MyTest = tt;
                te.MyTestPath = openFileDialog1.FileName;
                te.MyQuestions = MyQuestions;
                te.TestEditor2_Load(te, EventArgs.Empty);
                te.SaveToXML(te.MyTestPath, false);
                te.Dispose();
                te.Close();

                this.listBox1.Items.Clear();
                this.MyClassification = new ArrayList();
                this.MyTest = tt;
                this.MyTestPath = openFileDialog1.FileName;


                TESTEDITOR = this;
                if (this.MyQuestionsH == null)
                {
                    this.MyQuestionsH = new Hashtable();
                }
                if (MyTest == null)
                {
                    MyTest = new TestTest();
                }
                if (this.MyQuestions == null)
                {
                    this.MyQuestions = new ArrayList();
                }
                if (this.MyQuestions != null && MyTest != null)
                {
                    for (int i = 0; i < this.MyQuestions.Count; i++)
                    {
                        TestQuestion tq = (TestQuestion)this.MyQuestions[i];
                        this.listBox1.Items.Add(new QuestionListItem(tq));
                        this.MyQuestionsH[tq.id] = tq;
                    }
                    this.TBTestName.Text = this.MyTest.txt;
                    // tt.classification was set by the conversion save, so this selection matches
                    // what the converted file now holds.
                    toolStripComboBox1.SelectedIndex = (MyTest.classification == "POINTS") ? 1 : 0;
                }
                this.button1.Enabled = false;
                this.button2.Enabled = false;
            }



        }

        /// <summary>
        /// Builds the tables from the schema inside the file. DTDs are refused and no resolver is
        /// set, so no external resources are fetched; callers clear readData before each call.
        /// </summary>
        private void ReadTestFile(string fileName)
        {
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.DtdProcessing = DtdProcessing.Prohibit;
            settings.XmlResolver = null;
            using (XmlReader reader = XmlReader.Create(fileName, settings))
            {
                readData.ReadXml(reader, XmlReadMode.ReadSchema);
            }
        }

        /// <summary>
        /// Open: tries the current layout first, and on any exception clears the data and retries
        /// with the older layout. If both fail, the error from the first attempt is the one
        /// reported.
        /// </summary>
        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            openFileDialog1.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            if (openFileDialog1.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                try
                {
                    readData.Clear();
                    this.ReadTestFile(openFileDialog1.FileName);
                    this.LoadTestV1();
                    this.testEditorQuestion21.ClearText();
                    this.listBox1.SelectedIndex = -1;
                    this.testEditorQuestion21.Visible = false;

                }
                catch (Exception ex1)
                {
                    try
                    {
                        readData.Clear();
                        this.ReadTestFile(openFileDialog1.FileName);
                        this.LoadTestV0();
                        this.testEditorQuestion21.ClearText();
                        this.listBox1.SelectedIndex = -1;
                        this.testEditorQuestion21.Visible = false;
                    }
                    catch
                    {
                        Diag.doDebug("XML File read Error", ex1);
                        Diag.showErrorDialog("XML File read Error " + openFileDialog1.FileName, ex1);
                    }

                }
            }
        }

        /// <summary>
        /// Runs on user changes and on every index assignment made in code. It switches the panel's
        /// scoring mode, reloads the selected question so the panel reflects the mode, and writes
        /// the mode name into MyTest, which the Save check reads.
        /// </summary>
        private void toolStripComboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            testEditorQuestion21.ChangeWeight(this.toolStripComboBox1.SelectedIndex == 0);
            if (this.listBox1.SelectedIndex != -1)
            {
                QuestionListItem item = (QuestionListItem)this.listBox1.Items[this.listBox1.SelectedIndex];
                testEditorQuestion21.LoadQuestion(item.MyQuestion);
                
            }
            MyTest.classification = (this.toolStripComboBox1.SelectedIndex == 0) ? "SAMEVALUE" : "POINTS";
        }

        /// <summary>
        /// Opens the classification editor with the current ranges and the maximum score. The
        /// maximum is computed as in Save, but from the combo index; for example, four questions
        /// under SAMEVALUE give 4 whatever their classpoints are. On OK the returned list replaces
        /// MyClassification.
        /// </summary>
        private void toolStripButton6_Click(object sender, EventArgs e)
        {
            TestClassification tcl = new TestClassification();
            tcl.MyClassification = this.MyClassification;
            int maxPoints = 0;
            //compute maximun points of the test
            for (int i = 0; i < this.listBox1.Items.Count; i++)
            {
                QuestionListItem item = (QuestionListItem)this.listBox1.Items[i];
                if (this.toolStripComboBox1.SelectedIndex == 0)
                {
                    maxPoints++;
                }
                else
                {
                    maxPoints += item.MyQuestion.classpoints;
                }
            }
            tcl.MaxPoits = maxPoints;
            if (tcl.ShowDialog() == DialogResult.OK)
            {
                this.MyClassification = tcl.MyClassification;
                tcl.Close();
            }
        }

        /// <summary>
        /// This form applies the language setting only in its constructor.
        /// </summary>
        private void toolStripButton7_Click(object sender, EventArgs e)
        {
            SwitchLanguage sl = new SwitchLanguage();
            sl.ShowDialog();
        }

        private void toolStripButton8_Click(object sender, EventArgs e)
        {
            About a = new About();
            a.ShowDialog();
        }

        /// <summary>
        /// New test: Yes saves first and clears only if that save wrote the file, No clears without
        /// saving, and Cancel changes nothing. Clearing MyTestPath makes the next save ask for a
        /// file.
        /// </summary>
        private void toolStripButton5_Click(object sender, EventArgs e)
        {
            DialogResult res = MessageBox.Show(this.rm.GetString("ErrMsgNewTest"), "", MessageBoxButtons.YesNoCancel);

            if (res == DialogResult.Yes)
            {
                // Clearing goes ahead only if that save wrote the file; a refused or cancelled
                // save keeps the test.
                this.MyTestSaved = false;
                toolStripButton3_Click(null, new EventArgs());
                if (!this.MyTestSaved) return;
                this.listBox1.Items.Clear();
                this.MyQuestionsH.Clear();
                this.MyClassification.Clear();
                this.MyQuestions.Clear();
                this.MyTest = new TestTest();
                // Only "POINTS" selects index 1; any other classification selects 0. If the index
                // really changes, the combo handler then writes the matching name into the new
                // MyTest.
                this.toolStripComboBox1.SelectedIndex = (this.MyTest.classification == "POINTS") ? 1 : 0;


                this.MyTestPath = "";
                this.TBTestName.Text = "";
                this.testEditorQuestion21.ClearText();
            }
            else if (res == DialogResult.No)
            {
                this.listBox1.Items.Clear();
                this.MyQuestionsH.Clear();
                this.MyClassification.Clear();
                this.MyQuestions.Clear();
                this.MyTest = new TestTest();
                this.toolStripComboBox1.SelectedIndex = (this.MyTest.classification == "POINTS") ? 1 : 0;


                this.MyTestPath = "";
                this.TBTestName.Text = "";
                this.testEditorQuestion21.ClearText();
            }
        }
    }
}
