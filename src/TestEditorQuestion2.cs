/*
 * Edits one multiple-choice question with answers A, B and C, a points value, and a body that is
 * text only, picture only, or text plus picture, depending on the selected tab. LoadQuestion
 * copies a TestQuestion into the controls, and ClearText resets them around a fresh TestQuestion;
 * both set TQ, which the save and delete handlers need. A picture can be dropped onto a panel or
 * picked from a right-click file dialog, and both routes fill MyImage, MyImageLocation and
 * MyImageBinaryData. BSave_Click validates the form, writes it back into TQ and passes TQ to
 * TestEditor2.TESTEDITOR.SaveQuestion, or lists what is missing.
 */
using System;
using System.IO;
using System.Data;
using System.Text;
using System.Drawing;
using System.Windows.Forms;

namespace MMTestCreator
{
    public partial class TestEditorQuestion2 : UserControl
    {
        /// <summary>
        /// Looks up localized message strings such as ErrMsgImage and ErrMsgPic by name.
        /// </summary>
        private System.Resources.ResourceManager rm;
        /// <summary>
        /// Picture shown in one of the two panels; BSave_Click stores a picture only when this is
        /// not null.
        /// </summary>
        public Image MyImage = null;
        /// <summary>
        /// Raw bytes of that picture, copied into TQ.obr on save.
        /// </summary>
        private Byte[] MyImageBinaryData = null;
        /// <summary>
        /// Path of a picture chosen in this session. It is empty when the picture came from the
        /// stored question, and then BSave_Click keeps the stored name and extension.
        /// </summary>
        private string MyImageLocation = "";
        /// <summary>
        /// Set to true when the user picks a picture file, and back to false by ClearText.
        /// </summary>
        private bool ImageChanges = false;
        public bool Saved = false;
        /// <summary>
        /// Question being edited; LoadQuestion or ClearText must set it before Save or Delete is
        /// clicked, because both read its id.
        /// </summary>
        public TestQuestion TQ = null;
        public bool AllSameValue = true;
        
        

        public TestEditorQuestion2()
        {
            rm = new System.Resources.ResourceManager(this.GetType());
            InitializeComponent();
        }


        /// <summary>
        /// Chooses the body tab from which of txt and obr_name are non-empty: both gives tab 2,
        /// text alone gives tab 0, and a picture name alone gives tab 1. When both are empty, the
        /// current tab is left as it is.
        /// </summary>
        public void LoadQuestion( TestQuestion Question )
        {

            string ErrMsgImage = rm.GetString("ErrMsgImage");
            // orig_obr_ext keeps the extension as loaded, because BSave_Click may overwrite
            // obr_ext when a new picture is chosen.
            TQ = Question; TQ.orig_obr_ext = TQ.obr_ext;
            TBQuestion.Text = TQ.question;
            PointsTB.Text   = TQ.classpoints.ToString();
            if (TQ.txt != "" && TQ.obr_name != "") //oboje
            {
                // lb1 and lb2 are shown by ClearText and hidden whenever the panel gets a picture.
                lb1.Visible = false;
                lb2.Visible = false;
                TBText.Text = TQ.txt;
                this.PBPicture.Tag = TQ.obr_name;
                // A name without image bytes shows the ErrMsgImage warning and leaves the panel
                // empty, but the tab still switches.
                if (TQ.obr != null)
                {
                    MyImageBinaryData = TQ.obr;
                    // The stream is rewound and left open. Image.FromStream reads from its current
                    // position, and GDI+ needs the stream alive for as long as the Image is used.
                    // The stored picture replaces any chosen earlier, so its name is kept on save.
                    MyImageLocation = "";
                    MemoryStream tmpStream = new MemoryStream();
                    for (int j = 0; j < MyImageBinaryData.Length; j++) tmpStream.WriteByte(MyImageBinaryData[j]);
                    tmpStream.Position = 0;
                    MyImage = Image.FromStream(tmpStream);
                    PBPicture.BackgroundImage = MyImage;
                    PBPicture.BackgroundImageLayout = ImageLayout.Zoom;
                }
                else MessageBox.Show(ErrMsgImage, "Warn", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                tabControl1.SelectedIndex = 2;
            }
            else if (TQ.txt != "") //tylko tekst
            {
                TBTextOnly.Text = TQ.txt;
                tabControl1.SelectedIndex = 0;
            }
            else if (TQ.obr_name != "") //tylko obrazek
            {
                lb3.Visible = false;
                lb4.Visible = false;
                this.PBPictureOnly.Tag = TQ.obr_name;
                // Loads the picture the same way as the text-plus-picture branch, but into the
                // picture-only panel.
                if (TQ.obr != null)
                {
                    MyImageBinaryData = TQ.obr;
                    MyImageLocation = "";
                    MemoryStream tmpStream = new MemoryStream();
                    for (int j = 0; j < MyImageBinaryData.Length; j++) tmpStream.WriteByte(MyImageBinaryData[j]);
                    tmpStream.Position = 0;
                    MyImage = Image.FromStream(tmpStream);
                    PBPictureOnly.BackgroundImage = MyImage;
                    PBPictureOnly.BackgroundImageLayout = ImageLayout.Zoom;
                }
                else MessageBox.Show(ErrMsgImage, "Warn",
                                   MessageBoxButtons.OK, MessageBoxIcon.Warning);
                tabControl1.SelectedIndex = 1;                                                         
            }
            TBA.Text = TQ.answA; TBB.Text = TQ.answB; TBC.Text = TQ.answC;
            // Any answ other than exactly A, B or C, including lower case, leaves all three radio
            // buttons unchecked.
            RBA.Checked = TQ.answ == "A"; RBB.Checked = TQ.answ == "B"; RBC.Checked = TQ.answ == "C";
        }


        /// <summary>
        /// Empties every field around a new TestQuestion, returns to the text-only tab and makes
        /// lb1 to lb4 visible again.
        /// </summary>
        public void ClearText()
        {
            TQ = new TestQuestion();
            TBQuestion.Text = "";
            TBText.Text = "";
            PBPicture.Tag = "";
            TBTextOnly.Text = "";
            PBPictureOnly.Tag = "";
            TBA.Text = ""; TBB.Text = ""; TBC.Text = "";
            RBA.Checked = false; RBB.Checked = false; RBC.Checked = false;
            PBPicture.BackgroundImage = null;
            PBPictureOnly.BackgroundImage = null;
            tabControl1.SelectedIndex = 0;
            lb1.Visible = true;
            lb2.Visible = true;
            lb3.Visible = true;
            lb4.Visible = true;
            ImageChanges = false;
        }

        /// <summary>
        /// Takes only the first dropped path and loads it when it ends in .jpg, .gif, .bmp or .png.
        /// The check runs after ToLower, so PHOTO.PNG passes. Any other ending only clears the
        /// panel's child controls and resets its colour.
        /// </summary>
        private void PBPictureOnly_DragDrop(object sender, DragEventArgs e)
        {
            this.PBPictureOnly.Controls.Clear();

            this.PBPictureOnly.BackColor = Color.Transparent;
            string[] s = (string[])e.Data.GetData(DataFormats.FileDrop, false);
            if (s[0].ToLower().EndsWith(".jpg") || s[0].ToLower().EndsWith(".gif") || s[0].ToLower().EndsWith(".bmp")
               || s[0].ToLower().EndsWith(".png"))
            {
                this.PBPictureOnly.BackgroundImage = Image.FromFile(s[0]);
                this.PBPictureOnly.BackgroundImageLayout = ImageLayout.Zoom;
                MyImage = Image.FromFile(s[0]);
                MyImageLocation = s[0];
                // The bytes are read apart from the Image, so TQ.obr stores the file exactly as it
                // is.
                MyImageBinaryData = File.ReadAllBytes(s[0]);
                ImageChanges = true;
                lb3.Visible = false; lb4.Visible = false;
            }
        }

        /// <summary>
        /// Turns the panel red while a drag is over it. Only file drops get the Copy effect; with
        /// None, the drop event does not fire.
        /// </summary>
        private void PBPictureOnly_DragEnter(object sender, DragEventArgs e)
        {
            this.PBPictureOnly.BackColor = Color.Red;
            if (e.Data.GetDataPresent(DataFormats.FileDrop)) e.Effect = DragDropEffects.Copy;
            else e.Effect = DragDropEffects.None;
        }

        private void PBPictureOnly_DragLeave(object sender, EventArgs e)
        {
            this.PBPictureOnly.BackColor = Color.Transparent;
        }

        /// <summary>
        /// Both picture panels share this handler. A right click opens the file dialog, owned by
        /// the clicked panel, and loads the chosen file into that panel.
        /// </summary>
        private void PBPictureOnly_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                DialogResult Result = openFileDialog1.ShowDialog((Panel)sender);
                if (Result == DialogResult.OK || Result == DialogResult.Yes) 
                    openFileDialog1_FileOk(sender);
            }
        }

        /// <summary>
        /// Works like the picture-only drop handler, for the text-plus-picture panel, but accepts
        /// only the .jpg, .gif and .bmp endings.
        /// </summary>
        private void PBPicture_DragDrop(object sender, DragEventArgs e)
        {
            this.PBPicture.Controls.Clear();
            this.PBPicture.BackColor = Color.Transparent;
            string[] s = (string[])e.Data.GetData(DataFormats.FileDrop, false);
            if (s[0].ToLower().EndsWith(".jpg") || s[0].ToLower().EndsWith(".gif") || s[0].ToLower().EndsWith(".bmp"))
            {
                this.PBPicture.BackgroundImage = Image.FromFile(s[0]);
                this.PBPicture.BackgroundImageLayout = ImageLayout.Zoom;
                MyImage = Image.FromFile(s[0]);
                MyImageLocation = s[0];
                MyImageBinaryData = File.ReadAllBytes(s[0]);
                ImageChanges = true;
                lb1.Visible = false;
                lb2.Visible = false;
            }
        }

        private void PBPicture_DragEnter(object sender, DragEventArgs e)
        {
            this.PBPicture.BackColor = Color.Red;
            if (e.Data.GetDataPresent(DataFormats.FileDrop)) e.Effect = DragDropEffects.Copy;
            else e.Effect = DragDropEffects.None;
        }

        private void PBPicture_DragLeave(object sender, EventArgs e)
        {
            this.PBPicture.BackColor = Color.Transparent;
        }

        /// <summary>
        /// Loads openFileDialog1.FileName into sender, which must be a Panel. Any panel other than
        /// PBPictureOnly is treated as PBPicture when choosing which labels to hide.
        /// </summary>
        private void openFileDialog1_FileOk(object sender)
        {
            // CheckFileExists is the dialog's option flag, so nothing is loaded while that option
            // is turned off.
            if (!openFileDialog1.CheckFileExists) return;
            if (sender == PBPictureOnly)
            {
                lb3.Visible = false;
                lb4.Visible = false;
            }
            else
            {
                lb1.Visible = false;
                lb2.Visible = false;
            }
            string FileName = openFileDialog1.FileName;
            Panel panel = (Panel)sender;
            panel.BackgroundImage = Image.FromFile(FileName);
            panel.BackgroundImageLayout = ImageLayout.Zoom;
            MyImage = Image.FromFile(FileName);
            MyImageLocation = FileName;
            MyImageBinaryData = File.ReadAllBytes(FileName);
            ImageChanges = true;
        }

        /// <summary>
        /// Each problem adds an indented line to FillText, and only an empty FillText lets the
        /// question be saved. The form values are still copied into TQ when validation fails.
        /// </summary>
        private void BSave_Click(object sender, EventArgs e)
        {
            string ErrMsgQuestion = rm.GetString("ErrMsgQuestion");
            string ErrMsgPic      = rm.GetString("ErrMsgPic");
            string ErrMsgText     = rm.GetString("ErrMsgText");
            string ErrMsgAnswer   = rm.GetString("ErrMsgAnswer");
            string ErrMsgFill     = rm.GetString("ErrMsgFill");
            string ErrMsgPoints   = rm.GetString("ErrMsgPoints");

            string FillText = "";
            bool IsNew = TQ.id == -1;

            // A question without a picture name gets one built from the tick count, so 123 ticks
            // gives 123.jpg. The text-only branch clears it again.
            if (TQ.obr_name == "")
            {
                TQ.obr_name = DateTime.Now.Ticks.ToString() + ".jpg";
            }

            if (TBQuestion.Text == "") FillText += "    " + ErrMsgQuestion + "\n";
            TQ.question = TBQuestion.Text;

            if (tabControl1.SelectedIndex == 0) //Text Only
            {
                TQ.txt = TBTextOnly.Text;
                TQ.obr_name = "";
                TQ.obr = null;
            }
            else if (tabControl1.SelectedIndex == 1) // Picture only
            {
                // Both values are set by a drop, by the file dialog, or by LoadQuestion when
                // stored bytes exist.
                if (PBPictureOnly.BackgroundImage != null && MyImage != null)
                {
                    // A newly chosen C:\pics\cat.png gives obr_name cat.png and obr_ext .png;
                    // otherwise the loaded or generated name stays.
                    if (MyImageLocation != "")
                    {
                        FileInfo MyFileInfo = new FileInfo(MyImageLocation);
                        TQ.obr_name = MyFileInfo.Name;
                        TQ.obr_ext = MyFileInfo.Extension;
                    }
                    TQ.txt = "";
                    TQ.obr = MyImageBinaryData;
                }
                else FillText += "    " + ErrMsgPic + "\n";
            }
            else //Text and picture
            {
                if (TBText.Text == "") FillText += "    " + ErrMsgText + "\n";
                TQ.txt = TBText.Text;
               
                if (PBPicture.BackgroundImage != null && MyImage != null)
                {
                    if(MyImageLocation != "")
                    {
                        // Takes the text after the last backslash, so C:\pics\cat.gif gives
                        // cat.gif. A path with no backslash is used whole, because LastIndexOf
                        // returns -1.
                        TQ.obr_name = MyImageLocation.Substring( MyImageLocation.LastIndexOf( "\\" ) + 1 );
                        TQ.obr_ext = new FileInfo(MyImageLocation).Extension;
                    }
                    TQ.obr = MyImageBinaryData;

                }
                else FillText += "    " + ErrMsgPic + "\n";
            }
            // A missing choice of correct answer and each empty answer box add separate lines, all
            // built on ErrMsgAnswer.
            if (!RBA.Checked && !RBB.Checked && !RBC.Checked)
                FillText += "    " + ErrMsgAnswer + "\n";
            TQ.answ = RBA.Checked ? "A" : RBB.Checked ? "B" : RBC.Checked ? "C" : "";

            if (TBA.Text == "") FillText += "    " + ErrMsgAnswer + " A\n";
            if (TBB.Text == "") FillText += "    " + ErrMsgAnswer + " B\n";
            if (TBC.Text == "") FillText += "    " + ErrMsgAnswer + " C\n";
            // Parsing fails on empty or non-numeric text such as 12a, and on values above
            // 2147483647. Each failure adds ErrMsgPoints, and classpoints keeps its previous
            // value.
            try { TQ.classpoints = Int32.Parse(PointsTB.Text); }
            catch { FillText += "    " + ErrMsgPoints + "\n"; }
            TQ.answA = TBA.Text; TQ.answB = TBB.Text; TQ.answC = TBC.Text;
            if (FillText == "") //wszystko dobrze wypelnione
            {
                // Links the question to the test held by the shared TestEditor2.TESTEDITOR
                // instance before handing it over.
                TQ.test_id = TestEditor2.TESTEDITOR.MyTest.id;
                TestEditor2.TESTEDITOR.SaveQuestion(TQ);
            }
            else
                MessageBox.Show(ErrMsgFill + " \n" + FillText, rm.GetString("ErrMsgBox"),
                                MessageBoxButtons.OK, MessageBoxIcon.Error);



        }

        /// <summary>
        /// Deletes through TestEditor2.TESTEDITOR only when the id is not -1, then clears the form
        /// in either case.
        /// </summary>
        private void BDel_Click(object sender, EventArgs e)
        {
            if (TQ.id != -1)
            {
                TestEditor2.TESTEDITOR.DeleteQuestion(TQ.id);
            }
            ClearText();   
        }

        /// <summary>
        /// Pastes a character picked in a modal CharMap into the body box of the selected tab; on
        /// the picture-only tab, nothing is pasted.
        /// </summary>
        private void CharMap_Click(object sender, EventArgs e)
        {
            CharMap wnd = new CharMap();
            DialogResult res = wnd.ShowDialog();
            if (res == DialogResult.OK)
            {
                if (tabControl1.SelectedIndex == 0) //Text Only
                {
                    this.TBTextOnly.Paste(wnd.SpecChar);
                    wnd.Close();
                }
                else if (tabControl1.SelectedIndex == 2) //Text+Picture
                {
                    this.TBText.Paste(wnd.SpecChar);
                    wnd.Close();
                }
            }
        }

        /// <summary>
        /// Paste replaces any selected text in the question box; cancelling the dialog changes
        /// nothing.
        /// </summary>
        private void CHM_q_Click(object sender, EventArgs e)
        {
            CharMap wnd = new CharMap();
            DialogResult res = wnd.ShowDialog();
            if (res == DialogResult.OK)
            {
                this.TBQuestion.Paste(wnd.SpecChar);
                wnd.Close();
            }

        }

        /// <summary>
        /// Same as CharMap_Click: pastes into TBTextOnly on tab 0 or into TBText on tab 2.
        /// </summary>
        private void CHM_t_Click(object sender, EventArgs e)
        {
            CharMap wnd = new CharMap();
            DialogResult res = wnd.ShowDialog();
            if (res == DialogResult.OK)
            {
                if (tabControl1.SelectedIndex == 0) //Text Only
                {
                    this.TBTextOnly.Paste(wnd.SpecChar);
                    wnd.Close();
                }
                else if (tabControl1.SelectedIndex == 2) //Text+Picture
                {
                    this.TBText.Paste(wnd.SpecChar);
                    wnd.Close();
                }
            }
        }

        /// <summary>
        /// Pastes the CharMap selection into answer box A.
        /// </summary>
        private void CHM_a_Click(object sender, EventArgs e)
        {
            CharMap wnd = new CharMap();
            DialogResult res = wnd.ShowDialog();
            if (res == DialogResult.OK)
            {
                this.TBA.Paste(wnd.SpecChar);
                wnd.Close();
            }
        }

        /// <summary>
        /// Pastes the CharMap selection into answer box B.
        /// </summary>
        private void CHM_b_Click(object sender, EventArgs e)
        {
            CharMap wnd = new CharMap();
            DialogResult res = wnd.ShowDialog();
            if (res == DialogResult.OK)
            {
                this.TBB.Paste(wnd.SpecChar);
                wnd.Close();
            }
        }

        /// <summary>
        /// Pastes the CharMap selection into answer box C.
        /// </summary>
        private void CHM_c_Click(object sender, EventArgs e)
        {
            CharMap wnd = new CharMap();
            DialogResult res = wnd.ShowDialog();
            if (res == DialogResult.OK)
            {
                this.TBC.Paste(wnd.SpecChar);
                wnd.Close();
            }
        }

        /// <summary>
        /// Shows the points label and box only when AllTheSame is false, and records the flag in
        /// AllSameValue.
        /// </summary>
        public void ChangeWeight(bool AllTheSame)
        {
            PointsLabel.Visible = !AllTheSame;
            PointsTB.Visible = !AllTheSame;
            AllSameValue = AllTheSame;
        }

        public void SetStateSaved(bool saved)
        {
            Saved = saved;
        }

    }
}
