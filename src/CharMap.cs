using System;
using System.Drawing;
using System.Windows.Forms;

namespace MMTestCreator
{
    public partial class CharMap : Form
    {
        // Accented Latin letters, Greek letters and common mathematical signs, one button each.
        private const string Chars = "áčďéěíňóřšťúůýžÁČĎÉĚÍŇÓŘŠŤÚŮÝŽàâäçèêëîïôöœùûüÿßñ"
            + "αβγδεζηθικλμνξπρστυφχψωΓΔΘΛΞΠΣΦΨΩ"
            + "±×÷·≤≥≠≈≡∞√∑∏∫∂°²³½¼¾‰∈∉∩∪⊂⊃∀∃∅∇→⇒⇔∠⊥";

        /// <summary>
        /// The character clicked last; the dialog closes with OK as soon as one is clicked.
        /// </summary>
        public string SpecChar = "";

        public CharMap()
        {
            InitializeComponent();
            foreach (char c in Chars)
            {
                Button b = new Button();
                b.Text = c.ToString();
                b.Size = new Size(32, 32);
                b.Click += new EventHandler(Char_Click);
                flowLayoutPanel1.Controls.Add(b);
            }
        }

        private void Char_Click(object sender, EventArgs e)
        {
            SpecChar = ((Button)sender).Text;
            DialogResult = DialogResult.OK;
        }
    }
}
