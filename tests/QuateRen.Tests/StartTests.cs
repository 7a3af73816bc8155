using System;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Designer;
using TaldenexGo_Libs;
using Xunit;

namespace QuateRen.Tests
{
    public class StartTests
    {
        [Fact]
        public void MainWindow_OpensWithItsMenusToolbarsAndTree()
        {
            using (MainWindow main = new MainWindow())
            {
                Assert.Equal(Constants.DesignerTitle, main.Form.Text);
                MenuStrip menu = main.Get<MenuStrip>("menuStrip1");
                Assert.Equal(new[] { "&File", "&Edit", "E&xam", "&Help" }, new[] { menu.Items[0].Text, menu.Items[1].Text, menu.Items[2].Text, menu.Items[3].Text });
                Assert.Empty(main.Get<TreeView>("treeView1").Nodes);
            }
        }

        #region Licence server

        /// <summary>
        /// Calls a dialog's handler as its button or Load would and waits until the server's answer is
        /// shown in the label. Controls made on this thread install a WinForms context that a test never
        /// pumps, so the handler continues on the thread pool instead; the wait blocks rather than spins,
        /// as Mono adds no pool thread while the CPU is busy.
        /// </summary>
        private static string Answer(Form form, string handler, string label)
        {
            SynchronizationContext.SetSynchronizationContext(null);
            Control shown = form.Controls[label];
            using (ManualResetEventSlim answered = new ManualResetEventSlim())
            {
                shown.TextChanged += (sender, e) => answered.Set();
                form.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty });
                Assert.True(answered.Wait(TimeSpan.FromSeconds(30)), handler + " got no answer");
            }
            return shown.Text;
        }

        [Fact]
        public void StandInRefusesKey_ActivationStaysOpenWithItsMessage_CancelEnds()
        {
            string storedLicense = Helper.GetLicenseString(Constants.Editor_Type);
            Process stub = LibraryTests.StartStub(LibraryTests.StubPort);
            try
            {
                using (frmActive active = new frmActive())
                {
                    active.Controls["txtLicenseKey"].Text = "TYPED-KEY-1";
                    Assert.StartsWith("Refused by the stand-in licence server", Answer(active, "btnOK_Click", "lblMessage"));
                    Assert.Equal(DialogResult.None, active.DialogResult);
                    Assert.True(active.Controls["btnOK"].Enabled);
                    Assert.Equal(DialogResult.Cancel, ((Button)active.CancelButton).DialogResult);
                }
                Assert.Equal(storedLicense, Helper.GetLicenseString(Constants.Editor_Type));
            }
            finally
            {
                stub.Kill();
                stub.WaitForExit();
            }
        }

        #endregion
    }
}
