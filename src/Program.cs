/*
 * Starts the Windows Forms application: it upgrades stored settings when flagged, runs an update
 * check, and on a network-deployed first run offers to copy the Start menu shortcut to the desktop
 * before showing the main form.
 */
namespace Booter
{
    using System;
    using System.Windows.Forms;

    static class Program
    {
        /// <summary>The main entry point for the application.</summary>
        [STAThread]
        private static void Main()
        {
            // When the flag is set, settings from an earlier installed version are copied in, then
            // the flag is cleared and saved so the upgrade runs once.
            if (Properties.Settings.Default.UpgradeRequired)
            {
                Properties.Settings.Default.Upgrade();
                Properties.Settings.Default.UpgradeRequired = false;
                Properties.Settings.Default.Save();
            }

            SoftwareUpdates.Check(false);
            CheckForShortcut();
            // These calls come before Run so the main form is created with them.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }

        private static void CheckForShortcut()
        {
            var blIsNetworked = System.Deployment.Application.ApplicationDeployment.IsNetworkDeployed;
            // CurrentDeployment is read only when network-deployed, because the && skips it
            // otherwise.
            var blFirstRun = blIsNetworked && System.Deployment.Application.ApplicationDeployment.CurrentDeployment.IsFirstRun;
            string strCompany, strProgramName, strDesktopIcon, strStartMenuIcon;
            DialogResult dialogResult;

            if (blIsNetworked && blFirstRun)
            {
                strCompany = Properties.Settings.Default.Company;
                strProgramName = Application.ProductName;

                if (strCompany != string.Empty && strProgramName != string.Empty)
                {
                    strDesktopIcon = Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + "\\" + strProgramName + ".appref-ms";

                    // The source shortcut is read from the Programs folder, for example
                    // Programs\Company\Product\Product.appref-ms.
                    strStartMenuIcon = Environment.GetFolderPath(Environment.SpecialFolder.Programs) +
                            "\\" + strCompany + "\\" + strProgramName + "\\" + strProgramName + ".appref-ms";

                    if (!System.IO.File.Exists(strDesktopIcon))
                    {
                        dialogResult = MessageBox.Show("Install desktop icon Y/N?", "Application Install", MessageBoxButtons.YesNo);

                        if (DialogResult.Yes == dialogResult)
                        {
                            // The copy is offered only when no desktop file exists yet.
                            System.IO.File.Copy(strStartMenuIcon, strDesktopIcon, true);
                        }
                    }
                }
            }
        }
    }
}
