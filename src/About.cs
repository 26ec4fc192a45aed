using System;
using System.Windows.Forms;

namespace MMTestCreator
{
    public partial class About : Form
    {
        public About()
        {
            InitializeComponent();
            // The resources hold the program's name; the version comes from the assembly.
            label1.Text += " " + GetType().Assembly.GetName().Version;
        }
    }
}
