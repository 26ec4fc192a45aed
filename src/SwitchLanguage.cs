/*
 * Lets the user pick the interface culture from three fixed choices and stores it in the
 * user-scoped Language setting. On load, the stored culture preselects the matching list entry. On
 * confirmation, the selected index is mapped back to a culture name, saved, and the whole
 * application is closed.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Resources;

using MMTestCreator.Properties;


namespace MMTestCreator
{
    public partial class SwitchLanguage : Form
    {
        private ResourceManager rm;

        public SwitchLanguage()
        {
            // Reads localized strings from the resources that belong to this form's type, the same
            // ones the designer applies.
            rm = new ResourceManager(GetType());

            InitializeComponent();
        }

        private void SwitchLanguage_Load(object sender, EventArgs e)
        {
            string lang = Settings.Default.Language;

            // Indexes 0, 1 and 2 follow the order of the list items and must match the mapping in
            // button1_Click; any other stored value leaves nothing selected.
            switch (lang)
            {
                case "cs-CZ":
                    comboBox1.SelectedIndex = 0;
                    break;
                case "en-US":
                    comboBox1.SelectedIndex = 1;
                    break;
                case "fr-FR":
                    comboBox1.SelectedIndex = 2;
                    break;
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(rm.GetString("MsgExit"), "?", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                string lang = "";

                switch (comboBox1.SelectedIndex)
                {
                    case 0:
                        lang = "cs-CZ";
                        break;
                    case 1:
                        lang = "en-US";
                        break;
                    case 2:
                        lang = "fr-FR";
                        break;
                }

                Settings.Default.Language = lang;
                Settings.Default.Save();

                DialogResult = DialogResult.OK;
                Application.Exit();
            }
        }

    }
}
