using System;
using System.Windows.Forms;

namespace Booter
{
    /// <summary>
    /// Form for editing the boot command that resets the DSP prior to download
    /// </summary>
    public partial class frmBootCommand : Form
    {
        /// <summary>
        /// Set up new form
        /// </summary>
        public frmBootCommand()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Save new boot command to settings file
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // An empty command is refused and the form stays open, so the saved command is never
            // blank; the user must type one or cancel.
            if (txtCommand.TextLength > 0)
            {
                Properties.Settings.Default.BootCommand = txtCommand.Text;
                // Save writes the user settings file; without it the new command would last only
                // until the application exits.
                Properties.Settings.Default.Save();
                this.Close();
            }
            else
                MessageBox.Show("Command cannot be empty! Click cancel to exit without saving.");
        }

        /// <summary>
        /// Exit without saving
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Load existing command on load
        /// </summary>
        private void frmBootCommand_Load(object sender, EventArgs e)
        {
            txtCommand.Text = Properties.Settings.Default.BootCommand;
        }

    }
}
