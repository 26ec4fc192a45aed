using System;
using System.Windows.Forms;
using System.Collections;
using System.Resources;
using MMTestCreator;
namespace MMTestCreator{
	
	public class TestClassification : Form{
		private TableLayoutPanel tableLayoutPanel1;
		private BindingSource bindingSource1;
		private Panel panel1;
		private Panel panel3;
		private Label label5;
		private Label label6;
		private Label label7;
		private Label label8;
		private Panel panel2;
		private Label label1;
		private Panel panel4;
		private Panel ButtPanel;
		private Button bClose;
		private Button bRemove;
		private Button bAdd;
		private Button bOK;
		private ToolTip toolTip1;
		private ResourceManager rm;
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ){
		if( disposing && (components != null) ){
			components.Dispose();
			}
			base.Dispose( disposing );
		}
		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent(){
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TestClassification));
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panel3 = new System.Windows.Forms.Panel();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.panel4 = new System.Windows.Forms.Panel();
			this.ButtPanel = new System.Windows.Forms.Panel();
			this.bClose = new System.Windows.Forms.Button();
			this.bRemove = new System.Windows.Forms.Button();
			this.bAdd = new System.Windows.Forms.Button();
			this.bOK = new System.Windows.Forms.Button();
			this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.tableLayoutPanel1.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panel3.SuspendLayout();
			this.panel2.SuspendLayout();
			this.ButtPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
			this.SuspendLayout();
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.panel4, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.ButtPanel, 0, 2);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// panel1
			// 
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Controls.Add(this.panel3);
			this.panel1.Controls.Add(this.panel2);
			this.panel1.Name = "panel1";
			// 
			// panel3
			// 
			this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel3.Controls.Add(this.label5);
			this.panel3.Controls.Add(this.label6);
			this.panel3.Controls.Add(this.label7);
			this.panel3.Controls.Add(this.label8);
			resources.ApplyResources(this.panel3, "panel3");
			this.panel3.Name = "panel3";
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			// 
			// label6
			// 
			resources.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
			// 
			// label7
			// 
			resources.ApplyResources(this.label7, "label7");
			this.label7.Name = "label7";
			// 
			// label8
			// 
			resources.ApplyResources(this.label8, "label8");
			this.label8.Name = "label8";
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.Color.White;
			this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel2.Controls.Add(this.label1);
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.Name = "panel2";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
			this.label1.Name = "label1";
			// 
			// panel4
			// 
			resources.ApplyResources(this.panel4, "panel4");
			this.panel4.Name = "panel4";
			// 
			// ButtPanel
			// 
			this.ButtPanel.Controls.Add(this.bClose);
			this.ButtPanel.Controls.Add(this.bRemove);
			this.ButtPanel.Controls.Add(this.bAdd);
			this.ButtPanel.Controls.Add(this.bOK);
			resources.ApplyResources(this.ButtPanel, "ButtPanel");
			this.ButtPanel.Name = "ButtPanel";
			// 
			// bClose
			// 
			resources.ApplyResources(this.bClose, "bClose");
			this.bClose.Name = "bClose";
			this.bClose.UseVisualStyleBackColor = true;
			this.bClose.Click += new System.EventHandler(this.bClose_Click);
			// 
			// bRemove
			// 
			resources.ApplyResources(this.bRemove, "bRemove");
			this.bRemove.Name = "bRemove";
			this.bRemove.UseVisualStyleBackColor = true;
			this.bRemove.Click += new System.EventHandler(this.bRemove_Click);
			// 
			// bAdd
			// 
			resources.ApplyResources(this.bAdd, "bAdd");
			this.bAdd.Name = "bAdd";
			this.bAdd.UseVisualStyleBackColor = true;
			this.bAdd.Click += new System.EventHandler(this.bAdd_Click);
			// 
			// bOK
			// 
			resources.ApplyResources(this.bOK, "bOK");
			this.bOK.Name = "bOK";
			this.bOK.UseVisualStyleBackColor = true;
			this.bOK.Click += new System.EventHandler(this.bOK_Click);
			// 
			// toolTip1
			// 
			this.toolTip1.ToolTipTitle = "Hodnocení musí pokrývat celý interval od 0 do maximálního počtu bodů. Pole \"OD\" a " +
    "\"DO\" se nesmí pro jednotlivé řádky hodocení překrývat.";
			// 
			// TestClassification
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tableLayoutPanel1);
			this.Name = "TestClassification";
			this.Load += new System.EventHandler(this.TestClassification_Load);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.panel3.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.ButtPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
        private System.ComponentModel.IContainer components = null;
     	private System.Data.DataSet saveData = new System.Data.DataSet();
		
		
		public ArrayList MyClassification = null;
		public int MaxPoits = -1;
        /// <summary>
        /// Konstruktor.
        /// </summary>
        public TestClassification(){
			InitializeComponent();
			rm = new ResourceManager(this.GetType());
		}
		private void TestClassification_Load(object sender, EventArgs e){
			
			if(this.MyClassification == null){
				this.MyClassification = new ArrayList();
			}else{
				label1.Text = rm.GetString("msgMaxPoints")+this.MaxPoits;
				this.OrderRows();
			}
		}
		/// <summary>
		/// Funkce pro serazeni zaznamu klasifikace.
		/// </summary>
		private void OrderRows(){
			this.panel4.Controls.Clear();
			MyClassification.Sort(new TestClassificationComparer());
			for(int i = MyClassification.Count-1;i>=0; i--){
				TestClassif tc = (TestClassif)MyClassification[i];
				tc.id = i;
				TestClassificationRow ucRow = new TestClassificationRow(tc.text,tc.PointsFrom, tc.PointsTo, this.MaxPoits, tc.id);
				ucRow.Dock = DockStyle.Top;
				ucRow.Name = tc.id.ToString();
				this.panel4.Controls.Add(ucRow);
			}
		}
		private void SaveRows(){
			ArrayList	tmp = new ArrayList();
			foreach(Control c in this.panel4.Controls){
				TestClassificationRow tcr = (TestClassificationRow)c;
				
				TestClassif tc = new TestClassif();
				tc.id = tcr.ID;
		        try{
		            tc.PointsFrom = tcr.PointsFrom;
		            tc.PointsTo = tcr.PointsTo;
		            tc.text = tcr.Description;
					tmp.Add(tc);
				}catch{
					MessageBox.Show(this.rm.GetString("Zadejte číselné intervaly."), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
					//nasklad v pameti start
					foreach(TestClassif tcTmp in this.MyClassification){
						if(tcTmp.id == tc.id){
							tc.PointsFrom = tcTmp.PointsFrom;
				            tc.PointsTo = tcTmp.PointsTo;
				            tc.text = tcTmp.text;
							tmp.Add(tc);
						}
					}
				}
		        
			}
			//nasklad v pameti start
			this.MyClassification = tmp;
		}
		/// <summary>
		/// Okamzite pridani noveho radku.
		/// </summary>
		private void bAdd_Click(object sender, EventArgs e){
			this.SaveRows();
			TestClassif tc = new TestClassif();
			tc.PointsFrom = 0;
            tc.PointsTo = 0;
			tc.text = "...";
			tc.id = this.MyClassification.Count;
			
			this.MyClassification.Add(tc);
			this.MyClassification.Sort(new TestClassificationComparer());
			this.OrderRows();
		}
		/// <summary>
		/// Odebrani vybranych radku.
		/// </summary>
		private void bRemove_Click(object sender, EventArgs e){
			this.SaveRows();
			//kontrola jestli nechceme odstranit vsechny radky
			int checkedRows = 0;
			foreach(Control c in this.panel4.Controls){
				TestClassificationRow tcr = (TestClassificationRow)c;
				if(tcr.Checked) checkedRows ++;
			}
			if(checkedRows >= this.panel4.Controls.Count){
				MessageBox.Show(rm.GetString("errmsgDeleteAllRows"), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			
			foreach(Control c in this.panel4.Controls){
				TestClassificationRow tcr = (TestClassificationRow)c;
				if(tcr.Checked){
					for(int i = 0; i < MyClassification.Count; i++){
						TestClassif tc = (TestClassif)MyClassification[i];
						if(tc.id == tcr.ID){
							MyClassification.RemoveAt(i);
							break;
						}
					}
				}
			}
			//nove setrideni celeho pole a pak prekresleni
			this.OrderRows();
		}
		/// <summary>
		/// Zavola sa pri stlaceni Zavřít.
		/// </summary>
		private void bClose_Click(object sender, EventArgs e){
			 
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}
		/// <summary>
		/// Zavola sa pri stlaceni OK.
		/// Funkce pro kontrolu dat v jednotlivych radcich.
		/// </summary>
		private void bOK_Click(object sender, EventArgs e){
			Hashtable htHodnoceni = new Hashtable();
			for(int i=0; i<=this.MaxPoits; i++){
				htHodnoceni.Add(i, null);
			}
			
			bool crash = false;
			
			string errMsg = "";
			string errInterval = "";
			string errOverlaps = "";
			string errNumeric = "";
			string errNotCovered = "";
			string errGreater = "";
			string errMsgGeneral = this.rm.GetString("ErrMsgGeneral");
			String errMsgInterval = rm.GetString("ErrMsgInterval");
			String errMsgIntervalOverlaps = rm.GetString("ErrMsgIntervalOverlaps");
			String errMsgNumericValues = rm.GetString("ErrMsgNumericValues");
			String errMsgIntervalNotCovered = rm.GetString("ErrMsgIntervalNotCovered");
			String errMsgIntervalGreater = rm.GetString("ErrMsgIntervalGreater");

			int maxValueFound = -1;
			
			//tabulka radku
			foreach(Control c in this.panel4.Controls){
				try{
					TestClassificationRow tcr = (TestClassificationRow)c;
					if(tcr.PointsTo > maxValueFound) maxValueFound = tcr.PointsTo;
					if(tcr.PointsFrom > tcr.PointsTo){
						crash = true;
						errInterval = errInterval==""? errMsgInterval : errInterval; 
					}else{
						for(int i=tcr.PointsFrom; i <= tcr.PointsTo; i++){
							if(htHodnoceni[i] != null){
								crash = true;
								errOverlaps = errOverlaps==""? errMsgIntervalOverlaps : errOverlaps; 
							}else{
								htHodnoceni[i] = tcr;
							}
						}
					}
				}catch(Exception){
					crash = true;
					errNumeric = errNumeric==""? errMsgNumericValues : errNumeric; 
				}
			}
			//muze se stat, ze se nepokryje uplne kazde cislo. Muze se stat podle zadani, ze jsou mensi nez MaxScore
			for(int i=0; i <= this.MaxPoits; i++){
				if(htHodnoceni[i] == null){
					crash = true;
					errNotCovered = errNotCovered==""? errMsgIntervalNotCovered : errNotCovered;
				}
			}
			//muze se stat, ze se zadaji vetsi cisla nez je MaxScore
			if(maxValueFound > this.MaxPoits){
				crash = true;
				errGreater = errGreater==""? errMsgIntervalGreater : errGreater;
			}
			
			if(crash){
				errMsg = errMsg + errMsgGeneral + "\n";
				errMsg += errInterval!="" ? "  " + errInterval + "\n":"";
				errMsg += errOverlaps!="" ? "  " + errOverlaps + "\n":"";
				errMsg += errNumeric!="" ? "  " + errNumeric + "\n":"";
				errMsg += errNotCovered!="" ? "  " + errNotCovered + "\n":"";
				errMsg += errGreater!="" ? "  " + errGreater + "\n":"";
				MessageBox.Show(errMsg, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}else{
				this.MyClassification.Clear();
				foreach(Control c in this.panel4.Controls){
					TestClassificationRow tcr = (TestClassificationRow)c;
					TestClassif tc = new TestClassif();
					tc.id = tcr.ID;
					tc.PointsFrom = tcr.PointsFrom; 
					tc.PointsTo = tcr.PointsTo; 
					tc.text = tcr.Description;
					this.MyClassification.Add(tc);
					
				}
				this.OrderRows();
				this.DialogResult = DialogResult.OK;
			}
		}
	}
}
