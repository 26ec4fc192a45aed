namespace MMTestCreator
{
    partial class TestEditorQuestion2
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TestEditorQuestion2));
            this.RBB = new System.Windows.Forms.RadioButton();
            this.RBA = new System.Windows.Forms.RadioButton();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.TBC = new System.Windows.Forms.TextBox();
            this.TBB = new System.Windows.Forms.TextBox();
            this.TBA = new System.Windows.Forms.TextBox();
            this.RBC = new System.Windows.Forms.RadioButton();
            this.BCancel = new System.Windows.Forms.Button();
            this.BDel = new System.Windows.Forms.Button();
            this.BSave = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.TBTextOnly = new System.Windows.Forms.TextBox();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.PBPictureOnly = new System.Windows.Forms.Panel();
            this.lb4 = new System.Windows.Forms.Label();
            this.lb3 = new System.Windows.Forms.Label();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.PBPicture = new System.Windows.Forms.Panel();
            this.lb2 = new System.Windows.Forms.Label();
            this.lb1 = new System.Windows.Forms.Label();
            this.TBText = new System.Windows.Forms.TextBox();
            this.textBox6 = new System.Windows.Forms.TextBox();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.TBQuestion = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.CHM_q = new System.Windows.Forms.Button();
            this.CHM_t = new System.Windows.Forms.Button();
            this.CHM_a = new System.Windows.Forms.Button();
            this.CHM_b = new System.Windows.Forms.Button();
            this.CHM_c = new System.Windows.Forms.Button();
            this.PointsTB = new System.Windows.Forms.TextBox();
            this.PointsLabel = new System.Windows.Forms.Label();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.PBPictureOnly.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.PBPicture.SuspendLayout();
            this.SuspendLayout();
            // 
            // RBB
            // 
            resources.ApplyResources(this.RBB, "RBB");
            this.RBB.Name = "RBB";
            this.RBB.UseVisualStyleBackColor = true;
            // 
            // RBA
            // 
            resources.ApplyResources(this.RBA, "RBA");
            this.RBA.Name = "RBA";
            this.RBA.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // TBC
            // 
            resources.ApplyResources(this.TBC, "TBC");
            this.TBC.Name = "TBC";
            // 
            // TBB
            // 
            resources.ApplyResources(this.TBB, "TBB");
            this.TBB.Name = "TBB";
            // 
            // TBA
            // 
            resources.ApplyResources(this.TBA, "TBA");
            this.TBA.Name = "TBA";
            // 
            // RBC
            // 
            resources.ApplyResources(this.RBC, "RBC");
            this.RBC.Name = "RBC";
            this.RBC.UseVisualStyleBackColor = true;
            // 
            // BCancel
            // 
            resources.ApplyResources(this.BCancel, "BCancel");
            this.BCancel.Name = "BCancel";
            this.BCancel.UseVisualStyleBackColor = true;
            // 
            // BDel
            // 
            resources.ApplyResources(this.BDel, "BDel");
            this.BDel.Name = "BDel";
            this.BDel.UseVisualStyleBackColor = true;
            this.BDel.Click += new System.EventHandler(this.BDel_Click);
            // 
            // BSave
            // 
            resources.ApplyResources(this.BSave, "BSave");
            this.BSave.Name = "BSave";
            this.BSave.UseVisualStyleBackColor = true;
            this.BSave.Click += new System.EventHandler(this.BSave_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.TBTextOnly);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // TBTextOnly
            // 
            resources.ApplyResources(this.TBTextOnly, "TBTextOnly");
            this.TBTextOnly.Name = "TBTextOnly";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.PBPictureOnly);
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // PBPictureOnly
            // 
            this.PBPictureOnly.AllowDrop = true;
            this.PBPictureOnly.Controls.Add(this.lb4);
            this.PBPictureOnly.Controls.Add(this.lb3);
            resources.ApplyResources(this.PBPictureOnly, "PBPictureOnly");
            this.PBPictureOnly.Name = "PBPictureOnly";
            this.PBPictureOnly.DragDrop += new System.Windows.Forms.DragEventHandler(this.PBPictureOnly_DragDrop);
            this.PBPictureOnly.DragLeave += new System.EventHandler(this.PBPictureOnly_DragLeave);
            this.PBPictureOnly.MouseUp += new System.Windows.Forms.MouseEventHandler(this.PBPictureOnly_MouseUp);
            this.PBPictureOnly.DragEnter += new System.Windows.Forms.DragEventHandler(this.PBPictureOnly_DragEnter);
            // 
            // lb4
            // 
            resources.ApplyResources(this.lb4, "lb4");
            this.lb4.Name = "lb4";
            // 
            // lb3
            // 
            resources.ApplyResources(this.lb3, "lb3");
            this.lb3.Name = "lb3";
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.PBPicture);
            this.tabPage3.Controls.Add(this.TBText);
            this.tabPage3.Controls.Add(this.textBox6);
            resources.ApplyResources(this.tabPage3, "tabPage3");
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // PBPicture
            // 
            this.PBPicture.AllowDrop = true;
            this.PBPicture.Controls.Add(this.lb2);
            this.PBPicture.Controls.Add(this.lb1);
            resources.ApplyResources(this.PBPicture, "PBPicture");
            this.PBPicture.Name = "PBPicture";
            this.PBPicture.Tag = "";
            this.PBPicture.DragDrop += new System.Windows.Forms.DragEventHandler(this.PBPicture_DragDrop);
            this.PBPicture.DragLeave += new System.EventHandler(this.PBPicture_DragLeave);
            this.PBPicture.MouseUp += new System.Windows.Forms.MouseEventHandler(this.PBPictureOnly_MouseUp);
            this.PBPicture.DragEnter += new System.Windows.Forms.DragEventHandler(this.PBPicture_DragEnter);
            // 
            // lb2
            // 
            resources.ApplyResources(this.lb2, "lb2");
            this.lb2.Name = "lb2";
            // 
            // lb1
            // 
            resources.ApplyResources(this.lb1, "lb1");
            this.lb1.Name = "lb1";
            // 
            // TBText
            // 
            resources.ApplyResources(this.TBText, "TBText");
            this.TBText.Name = "TBText";
            // 
            // textBox6
            // 
            resources.ApplyResources(this.textBox6, "textBox6");
            this.textBox6.Name = "textBox6";
            // 
            // textBox2
            // 
            resources.ApplyResources(this.textBox2, "textBox2");
            this.textBox2.Name = "textBox2";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // TBQuestion
            // 
            this.TBQuestion.AllowDrop = true;
            resources.ApplyResources(this.TBQuestion, "TBQuestion");
            this.TBQuestion.Name = "TBQuestion";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // openFileDialog1
            // 
            resources.ApplyResources(this.openFileDialog1, "openFileDialog1");
            // 
            // CHM_q
            // 
            this.CHM_q.Image = global::MMTestCreator.Properties.Resources.charmap;
            resources.ApplyResources(this.CHM_q, "CHM_q");
            this.CHM_q.Name = "CHM_q";
            this.CHM_q.UseVisualStyleBackColor = true;
            this.CHM_q.Click += new System.EventHandler(this.CHM_q_Click);
            // 
            // CHM_t
            // 
            this.CHM_t.Image = global::MMTestCreator.Properties.Resources.charmap;
            resources.ApplyResources(this.CHM_t, "CHM_t");
            this.CHM_t.Name = "CHM_t";
            this.CHM_t.UseVisualStyleBackColor = true;
            this.CHM_t.Click += new System.EventHandler(this.CHM_t_Click);
            // 
            // CHM_a
            // 
            this.CHM_a.Image = global::MMTestCreator.Properties.Resources.charmap;
            resources.ApplyResources(this.CHM_a, "CHM_a");
            this.CHM_a.Name = "CHM_a";
            this.CHM_a.UseVisualStyleBackColor = true;
            this.CHM_a.Click += new System.EventHandler(this.CHM_a_Click);
            // 
            // CHM_b
            // 
            this.CHM_b.Image = global::MMTestCreator.Properties.Resources.charmap;
            resources.ApplyResources(this.CHM_b, "CHM_b");
            this.CHM_b.Name = "CHM_b";
            this.CHM_b.UseVisualStyleBackColor = true;
            this.CHM_b.Click += new System.EventHandler(this.CHM_b_Click);
            // 
            // CHM_c
            // 
            this.CHM_c.Image = global::MMTestCreator.Properties.Resources.charmap;
            resources.ApplyResources(this.CHM_c, "CHM_c");
            this.CHM_c.Name = "CHM_c";
            this.CHM_c.UseVisualStyleBackColor = true;
            this.CHM_c.Click += new System.EventHandler(this.CHM_c_Click);
            // 
            // PointsTB
            // 
            resources.ApplyResources(this.PointsTB, "PointsTB");
            this.PointsTB.Name = "PointsTB";
            // 
            // PointsLabel
            // 
            resources.ApplyResources(this.PointsLabel, "PointsLabel");
            this.PointsLabel.Name = "PointsLabel";
            // 
            // TestEditorQuestion2
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.PointsTB);
            this.Controls.Add(this.PointsLabel);
            this.Controls.Add(this.CHM_c);
            this.Controls.Add(this.CHM_b);
            this.Controls.Add(this.CHM_a);
            this.Controls.Add(this.CHM_t);
            this.Controls.Add(this.CHM_q);
            this.Controls.Add(this.RBB);
            this.Controls.Add(this.RBA);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.TBC);
            this.Controls.Add(this.TBB);
            this.Controls.Add(this.TBA);
            this.Controls.Add(this.RBC);
            this.Controls.Add(this.BCancel);
            this.Controls.Add(this.BDel);
            this.Controls.Add(this.BSave);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.textBox2);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.TBQuestion);
            this.Controls.Add(this.label1);
            this.Name = "TestEditorQuestion2";
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.PBPictureOnly.ResumeLayout(false);
            this.PBPictureOnly.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.PBPicture.ResumeLayout(false);
            this.PBPicture.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.RadioButton RBB;
        private System.Windows.Forms.RadioButton RBA;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox TBC;
        private System.Windows.Forms.TextBox TBB;
        private System.Windows.Forms.TextBox TBA;
        private System.Windows.Forms.RadioButton RBC;
        private System.Windows.Forms.Button BCancel;
        private System.Windows.Forms.Button BDel;
        private System.Windows.Forms.Button BSave;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TextBox TBTextOnly;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Panel PBPictureOnly;
        private System.Windows.Forms.Label lb4;
        private System.Windows.Forms.Label lb3;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.Panel PBPicture;
        private System.Windows.Forms.Label lb2;
        private System.Windows.Forms.Label lb1;
        private System.Windows.Forms.TextBox TBText;
        private System.Windows.Forms.TextBox textBox6;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox TBQuestion;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Button CHM_q;
        private System.Windows.Forms.Button CHM_t;
        private System.Windows.Forms.Button CHM_a;
        private System.Windows.Forms.Button CHM_b;
        private System.Windows.Forms.Button CHM_c;
        private System.Windows.Forms.TextBox PointsTB;
        private System.Windows.Forms.Label PointsLabel;
    }
}
