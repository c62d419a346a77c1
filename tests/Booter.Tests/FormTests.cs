/*
 * Drives the real forms in-process. It fills in controls found by name and clicks buttons with
 * PerformClick. Where replies come back asynchronously, it pumps messages with
 * CardListener.PumpUntil.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Booter.Tests
{
    public class FormTests
    {
        private static T Find<T>(Form form, string strName) where T : Control
        {
            // Searches child controls at every depth, and Single throws unless exactly one control
            // has the name.
            return (T)form.Controls.Find(strName, true).Single();
        }

        [Fact]
        public void MainWindowShowsReplyAndSendsBootCommand()
        {
            Properties.Settings.Default.BootCommand = "RESET";
            using (CardListener card = new CardListener(line => new[] { line }))
            using (Form1 form = new Form1())
            {
                form.Show();
                Find<RadioButton>(form, "rbEthernet").Checked = true;
                Find<TextBox>(form, "txtIpAddress").Text = "127.0.0.1";
                Find<NumericUpDown>(form, "nudIpPort").Value = card.Port;
                Find<Button>(form, "btnConnect").PerformClick();

                Find<TextBox>(form, "txtCommand").Text = "VER";
                Find<Button>(form, "btnTransmit").PerformClick();
                Assert.True(CardListener.PumpUntil(() => Find<TextBox>(form, "txtResponse").Text.Contains("VER")));

                Find<Button>(form, "btnBoot").PerformClick();
                string strLine;
                // The first line taken is the VER sent earlier, and the second is the boot
                // command.
                Assert.True(card.Lines.TryTake(out strLine, 5000));
                Assert.True(card.Lines.TryTake(out strLine, 5000));
                Assert.Equal("RESET\r", strLine);

                // Armed before Close so that a settings box shown while the form closes is
                // dismissed instead of blocking the test.
                CardListener.CloseMessageBoxSoon();
                form.Close();
            }
        }

        [Fact]
        public void ShortcutCheckAtStartPassesWhenNotNetworkDeployed()
        {
            // CheckForShortcut is private, so the test reaches it by reflection; any exception it
            // throws arrives wrapped in TargetInvocationException and fails the test.
            typeof(Form1).Assembly.GetType("Booter.Program")
                .GetMethod("CheckForShortcut", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)
                .Invoke(null, null);
        }

        [Fact]
        public void BootCommandSavedIsTheSetting()
        {
            using (frmBootCommand form = new frmBootCommand())
            {
                form.Show();
                Find<TextBox>(form, "txtCommand").Text = "BOOT 2";
                Find<Button>(form, "btnSave").PerformClick();
            }
            // Read after the using block has disposed the form, so the value must have reached the
            // settings store.
            Assert.Equal("BOOT 2", Properties.Settings.Default.BootCommand);
        }
    }
}
