/*
 * Exercises the jobs reached from the two main screens: changing plant, switching between the cuts
 * and boxes views, changing user, enabling updates by role, the status light, editing config.txt
 * and the barcode test screen. Each test first logs in with TestEnv.Login, then runs its UI steps
 * inside TestEnv.UI, reaching private controls and handlers by name. Results are checked against
 * the server's log, Validador and Config state, and the config file on disk. Tests that make the
 * program ask a question set TestEnv.Answer to Yes and reset it to OK in finally. Tests that touch
 * config.txt restore its bytes afterwards.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SICRET_PDA.Logic;
using Xunit;

namespace SICRET_PDA.Tests
{
    /// <summary>The jobs of the main screens: change plant, switch view, edit the configuration, barcode test.</summary>
    public class MainScreenTests
    {
        /// <summary>What the server recorded of this terminal's registrations (it logs each one).</summary>
        private static string[] Registrations()
        {
            // The server writes its log next to the test binaries. FileShare.ReadWrite lets the
            // file be read while the server still holds it open for writing.
            string log = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "server.log");
            // Only lines for this device's UUID are kept, so registrations by any other terminal
            // do not change the count.
            using (StreamReader reader = new StreamReader(new FileStream(log, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                return reader.ReadToEnd().Split('\n').Where(l => l.StartsWith("terminal " + DeviceInfo.GetInstance().UUID + ":")).ToArray();
        }

        [Fact]
        public void PlantChangeRegistersTheTerminalWithTheNewPlantAndReadsItsOptions()
        {
            Assert.Equal(0, TestEnv.Login("1001", "1111"));
            // Counting before and after the change makes the check independent of earlier
            // registrations.
            int before = Registrations().Length;
            TestEnv.UI(delegate
            {
                WindowControl.IrAPrincipal();
                FPlantChange change = new FPlantChange();
                change.Show();
                ComboBox plants = TestEnv.Field<ComboBox>(change, "CbPlants");
                // For this user the plant list offers only "CS".
                Assert.Equal(new object[] { "CS" }, plants.Items.Cast<object>().ToArray());
                plants.SelectedItem = "CS";
                TestEnv.Call(change, "btnAccept_Click");
                Assert.True(change.IsDisposed);
                // Choosing "CS" makes plant 2 current, and the new server log line names plant 2
                // as well.
                Assert.Equal(2, Validador.CurrentPlant.Id);
            });
            string[] registrations = Registrations();
            Assert.Equal(before + 1, registrations.Length);
            Assert.Contains(" plant 2 ", registrations[registrations.Length - 1]);
            // Validador's limits are compared with direct server calls for the new plant, so the
            // expected values are not hard-coded.
            Assert.Equal(NetHelper.WebService.MaxTimeWithoutSync(Validador.CurrentPlant), Validador.maxTimeWithoutSync);
            Assert.Equal(NetHelper.WebService.ShowAlternativeCPOptions(Validador.CurrentPlant), CodesManager.ShowAlternativeCPOptions);
        }

        [Fact]
        public void SwitchingViewOpensTheOtherMainScreen()
        {
            // User 1003 may switch views; user 1001 in the tests below may not.
            Assert.Equal(0, TestEnv.Login("1003", "3333"));
            // The view switch asks for confirmation, and Yes lets it go ahead.
            TestEnv.Answer = DialogResult.Yes;
            try
            {
                TestEnv.UI(delegate
                {
                    Validador.CurrentView = ApplicationViews.CUTS;
                    WindowControl.IrAPrincipal();
                    FPrincipalNuevo cuts = TestEnv.Field<FPrincipalNuevo>(typeof(WindowControl), "principal");
                    // inicializar sets the menu items from the user's rights, so it has to run
                    // before Enabled is read.
                    cuts.inicializar();
                    Assert.True(TestEnv.Field<MenuItem>(cuts, "miBoxesView").Enabled);
                    TestEnv.Call(cuts, "miBoxesView_Click");
                    FMainCoord boxes = TestEnv.Field<FMainCoord>(typeof(WindowControl), "mainCoordinator");
                    Assert.Equal(ApplicationViews.BOXES, Validador.CurrentView);
                    // The other screen comes to the front asynchronously, so the test waits for it
                    // instead of checking once.
                    Assert.True(TestEnv.Until(() => Form.ActiveForm == boxes), "boxes screen in front");

                    // The boxes screen enables its cuts view item only after loading, so this
                    // check also waits.
                    Assert.True(TestEnv.Until(() => TestEnv.Field<MenuItem>(boxes, "miCutsView").Enabled), "cuts view menu enabled");
                    TestEnv.Call(boxes, "miCutsView_Click");
                    Assert.Equal(ApplicationViews.CUTS, Validador.CurrentView);
                    Assert.True(TestEnv.Until(() => Form.ActiveForm == cuts), "cuts screen in front");
                });
                // Each switch hands all cards back on a thread of its own; it ends before other tests run.
                Assert.True(Control.ReturnThread.Join(10000));
            }
            finally
            {
                // Reset in finally so that later dialogs get the default answer even if an assert
                // failed.
                TestEnv.Answer = DialogResult.OK;
            }
        }

        [Fact]
        public void ChangeUserBringsBackTheLogin()
        {
            Assert.Equal(0, TestEnv.Login("1001", "1111"));
            TestEnv.Answer = DialogResult.Yes;
            FLogin login = null;
            try
            {
                TestEnv.UI(delegate
                {
                    // The login form must exist and be shown for the change of user to bring it
                    // back to the front.
                    login = new FLogin();
                    login.Show();
                    WindowControl.IrAPrincipal();
                    FPrincipalNuevo cuts = TestEnv.Field<FPrincipalNuevo>(typeof(WindowControl), "principal");
                    Assert.True(TestEnv.Until(() => Form.ActiveForm == cuts), "cuts screen in front");
                    TestEnv.Call(cuts, "miChangeUser_Click");
                    Assert.True(TestEnv.Until(() => Form.ActiveForm == login), "login in front");
                });
            }
            finally
            {
                TestEnv.Answer = DialogResult.OK;
                // Disposed on the UI thread, where it was created.
                TestEnv.UI(delegate { login.Dispose(); });
            }
        }

        [Fact]
        public void AnAdministratorAfterAnOperatorMayUpdate()
        {
            Assert.Equal(0, TestEnv.Login("1001", "1111"));
            FPrincipalNuevo cuts = null;
            TestEnv.UI(delegate
            {
                WindowControl.IrAPrincipal();
                cuts = TestEnv.Field<FPrincipalNuevo>(typeof(WindowControl), "principal");
                cuts.inicializar();
                // An operator's session leaves the update menu disabled.
                Assert.False(TestEnv.Field<MenuItem>(cuts, "miUpdate").Enabled);
            });
            // The administrator's login returns 5 instead of 0. The screen kept from the
            // operator's session is then initialised again for the new user.
            Assert.Equal(5, TestEnv.Login("9999", "9999"));
            TestEnv.UI(delegate
            {
                cuts.inicializar();
                Assert.True(TestEnv.Field<MenuItem>(cuts, "miUpdate").Enabled);
            });
        }

        [Fact]
        public void StatusLightDrawsOverItsWholeSquare()
        {
            Assert.Equal(0, TestEnv.Login("1001", "1111"));
            TestEnv.UI(delegate
            {
                WindowControl.IrAPrincipal();
                FPrincipalNuevo cuts = TestEnv.Field<FPrincipalNuevo>(typeof(WindowControl), "principal");
                SC_Animator light = TestEnv.Field<SC_Animator>(cuts, "anmSemaphore");
                // The animator's Graphics must clip to the full 26 by 26 square, not to a smaller
                // part of the control.
                Assert.Equal(new System.Drawing.SizeF(26, 26), TestEnv.Field<System.Drawing.Graphics>(light, "graphics").VisibleClipBounds.Size);
            });
        }

        [Fact]
        public void UserWithoutViewSwitchingCannotSwitchView()
        {
            Assert.Equal(0, TestEnv.Login("1001", "1111"));
            TestEnv.UI(delegate
            {
                WindowControl.IrAPrincipal();
                FPrincipalNuevo cuts = TestEnv.Field<FPrincipalNuevo>(typeof(WindowControl), "principal");
                cuts.inicializar();
                Assert.False(TestEnv.Field<MenuItem>(cuts, "miBoxesView").Enabled);
            });
        }

        [Fact]
        public void ConfigurationEditIsReadBackByConfig()
        {
            Assert.Equal(0, TestEnv.Login("1001", "1111"));
            // The file's bytes are kept and written back in finally, and Config reads them again,
            // so later tests see the shipped values.
            string file = Path.Combine(Config.AppDir, "config.txt");
            byte[] saved = File.ReadAllBytes(file);
            try
            {
                TestEnv.UI(delegate
                {
                    FEditConfiguration edit = new FEditConfiguration();
                    edit.Show();
                    TestEnv.Field<TextBox>(edit, "txtPDAInactivity").Text = "12";
                    TestEnv.Field<TextBox>(edit, "txtWorkNet").Text = "WLAN-PLANTA";
                    TestEnv.Call(edit, "btnAccept_Click");
                    Assert.True(edit.IsDisposed);
                });
                // Zeroing the values first proves that ReadFile took them from the saved file and
                // did not just keep what was in memory.
                Config.maxInactivityHours = 0;
                Config.PreferredNetwork = null;
                Config.ReadFile();
                Assert.Equal(12, Config.maxInactivityHours);
                Assert.Equal("WLAN-PLANTA", Config.PreferredNetwork);
                // The signal minimum was not edited, so the rewritten file still gives -90.
                Assert.Equal(-90, Config.minSignalStrength);
            }
            finally
            {
                File.WriteAllBytes(file, saved);
                Config.ReadFile();
            }
        }

        [Fact]
        public void ConfigurationWithAWrongNumberIsNotSaved()
        {
            Assert.Equal(0, TestEnv.Login("1001", "1111"));
            string file = Path.Combine(Config.AppDir, "config.txt");
            byte[] saved = File.ReadAllBytes(file);
            int messages = TestEnv.Messages.Count;
            TestEnv.UI(delegate
            {
                FEditConfiguration edit = new FEditConfiguration();
                edit.Show();
                // "10s" is not a number, so Accept refuses to save and the form stays open.
                TestEnv.Field<TextBox>(edit, "txtTimer").Text = "10s";
                TestEnv.Call(edit, "btnAccept_Click");
                Assert.False(edit.IsDisposed);
                edit.Close();
            });
            Assert.Equal(Validador.internationalization.TranslateString("EditConfigurationWrongValues"), TestEnv.Messages.Last());
            // Exactly one message is shown for the wrong value.
            Assert.Equal(messages + 1, TestEnv.Messages.Count);
            // Comparing the bytes shows the file was not written at all.
            Assert.Equal(saved, File.ReadAllBytes(file));
        }

        [Fact]
        public void BarcodeTestShowsTheScannedCodeAndItsSymbology()
        {
            Assert.Equal(0, TestEnv.Login("1001", "1111"));
            TestEnv.UI(delegate
            {
                FLECOBA test = new FLECOBA();
                test.Show();
                // The test waits until the scanner exists and has started, because a code scanned
                // earlier would be lost.
                Assert.True(TestEnv.Until(() => TestEnv.Field<Modules.Barcoding.BarcodeScanner>(test, "barcodeScanner") != null && TestEnv.Field<Modules.Barcoding.BarcodeScanner>(test, "barcodeScanner").IsStarted), "scanner started");
                TestEnv.Scan("1C00000005001CPA00101");
                Assert.True(TestEnv.Until(() => test.txtCodigo.Text == "1C00000005001CPA00101"), "code shown");
                Assert.Equal("CODE128", test.txtTipoCodigo.Text);
                // Cancel closes the test screen so it does not stay open for later tests.
                TestEnv.Call(test, "btnCancel_Click");
            });
        }
    }
}
