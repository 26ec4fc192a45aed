using System;
using System.Windows.Forms;

namespace MMTestCreator{
	
	public class TestClassificationRow : UserControl{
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TestClassificationRow));
			this.TBFrom = new System.Windows.Forms.TextBox();
			this.TBTo = new System.Windows.Forms.TextBox();
			this.TBText = new System.Windows.Forms.TextBox();
			this.checkBox1 = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// TBFrom
			// 
			resources.ApplyResources(this.TBFrom, "TBFrom");
			this.TBFrom.Name = "TBFrom";
			// 
			// TBTo
			// 
			resources.ApplyResources(this.TBTo, "TBTo");
			this.TBTo.Name = "TBTo";
			// 
			// TBText
			// 
			resources.ApplyResources(this.TBText, "TBText");
			this.TBText.Name = "TBText";
			// 
			// checkBox1
			// 
			resources.ApplyResources(this.checkBox1, "checkBox1");
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.UseVisualStyleBackColor = true;
			// 
			// TestClassificationRow
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.Controls.Add(this.checkBox1);
			this.Controls.Add(this.TBText);
			this.Controls.Add(this.TBTo);
			this.Controls.Add(this.TBFrom);
			this.Name = "TestClassificationRow";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
        private System.ComponentModel.IContainer components = null;
		private TextBox TBFrom;
		private TextBox TBTo;
		private TextBox TBText;
		private CheckBox checkBox1;
		
		public int PointsMax = 0;
		public int ID = -1;
		public TestClassificationRow(){
			InitializeComponent();
		}
		public TestClassificationRow(String description, int pointsfrom, int pointsto, int pointsmax, int id){
			InitializeComponent();
			this.Description = description;
			this.PointsFrom = pointsfrom;
			this.PointsTo = pointsto;
			this.PointsMax = pointsmax;
			this.ID = id;
		}
		public void IsFirst(){
			this.TBFrom.Enabled = false;
		}
		public void IsLast(){
			this.TBTo.Enabled = false;
		}
		public String Description{
			get{ return this.TBText.Text;}
			set{ this.TBText.Text = value;}
		}
		public Int32 PointsFrom{
			get{ return Int32.Parse(this.TBFrom.Text);}
			set{ this.TBFrom.Text = value.ToString();}
		}
		public Int32 PointsTo{
			get{ return Int32.Parse(this.TBTo.Text);}
			set{ this.TBTo.Text = value.ToString();}
		}
		public Boolean Checked{
			get{ return this.checkBox1.Checked;}
			set{ this.checkBox1.Checked = value;}
		}
	}
}
