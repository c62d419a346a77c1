namespace Booter
{
    using System.Deployment.Application;
    using System.Windows.Forms;

    /// <summary>
    /// ClickOnce update check
    /// </summary>
    public static class SoftwareUpdates
    {
        /// <summary>
        /// Asks the deployment for an update, offers to install it and restarts. Does nothing when
        /// the program is not network-deployed.
        /// </summary>
        /// <param name="blReportNoUpdate">Say so when no update is found</param>
        public static void Check(bool blReportNoUpdate)
        {
            if (!ApplicationDeployment.IsNetworkDeployed)
            {
                return;
            }

            if (ApplicationDeployment.CurrentDeployment.CheckForUpdate())
            {
                if (MessageBox.Show("An update is available. Install it now?", "Update", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    ApplicationDeployment.CurrentDeployment.Update();
                    Application.Restart();
                }
            }
            else if (blReportNoUpdate)
            {
                MessageBox.Show("No update is available.");
            }
        }
    }
}
