/*
 * Drives the login form FLogin as a user would: the tests set its user combo box and password box
 * by reflection, invoke its private Accept handler on the UI thread, and then check the result
 * through WindowControl's main screen, Validador's current staff and the local database. The
 * Accept helper clears the collected messages and hides any main screen left from earlier tests,
 * so that the message and visibility checks reflect only this click. The offline test points the
 * web service at an address where no service answers and restores it in finally. The badge test
 * waits for the form's scanner before it scans.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;
using SICRET_PDA.DB;
using Xunit;

namespace SICRET_PDA.Tests
{
    /// <summary>Start and log in through FLogin's own handlers, as Main and the Accept button wire them.</summary>
    public class FLoginTests
    {
        /// <summary>
        /// NonPublic with both Instance and Static finds private fields whether or not they are
        /// static; WindowControl's static "principal" is then read with a null target.
        /// </summary>
        private const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        /// <summary>WindowControl's main screen of the cuts view (user 1001's view).</summary>
        private static Form MainScreen() { return (Form)typeof(WindowControl).GetField("principal", Any).GetValue(null); }

        /// <summary>Types user and password into the form and presses Accept; returns the last message shown.</summary>
        private static string Accept(FLogin login, string plate, string password)
        {
            // Clearing first means the returned value comes only from this click, and null means
            // no message box was shown.
            TestEnv.Messages.Clear();
            // A main screen still visible from an earlier test would let the Visible checks pass
            // without this login opening it.
            if (MainScreen() != null) MainScreen().Hide();
            TestEnv.Field<ComboBox>(login, "CbLogin").Text = plate;
            TestEnv.Field<TextBox>(login, "EPass").Text = password;
            TestEnv.Call(login, "btnAccept_Click");
            // Pumping lets the work the handler queued on the UI thread, such as showing the main
            // screen or a message box, run before anything is checked.
            TestEnv.Pump(300);
            return TestEnv.Messages.Count > 0 ? TestEnv.Messages[TestEnv.Messages.Count - 1] : null;
        }

        [Fact]
        public void GoodLoginSavesTheUserAndOpensTheMainScreen()
        {
            TestEnv.UI(delegate
            {
                FLogin login = new FLogin();
                // A null result means the login went through without any message.
                Assert.Null(Accept(login, "1001", "1111"));
                Assert.True(MainScreen().Visible);
                Assert.Equal("1001", Validador.CurrentStaff.PlateNumber);
                // The password is checked with PassControl.Match, which is the same comparison
                // that the offline test relies on.
                Assert.True(PassControl.Match(DBManager.GetInstance().GetStaffByPlateNumber("1001").Password, "1111"));
                MainScreen().Hide();
                login.Dispose();
            });
        }

        [Fact]
        public void WrongPasswordShowsWrongLoginAndClearsThePassword()
        {
            TestEnv.UI(delegate
            {
                FLogin login = new FLogin();
                Assert.Equal(TestEnv.Text("Login_WrongLogin"), Accept(login, "1001", "bad"));
                // After a failed login the password box is empty, so the next attempt starts
                // clean.
                Assert.Equal("", TestEnv.Field<TextBox>(login, "EPass").Text);
                // The main screen may never have been created in this process, so null also counts
                // as not shown.
                Assert.False(MainScreen() != null && MainScreen().Visible);
                login.Dispose();
            });
        }

        [Fact]
        public void EmptyFieldShowsItsMessage()
        {
            TestEnv.UI(delegate
            {
                FLogin login = new FLogin();
                Assert.Equal(TestEnv.Text("Login_EmptyLogin"), Accept(login, "1001", ""));
                login.Dispose();
            });
        }

        [Fact]
        public void OfflineLoginChecksTheSavedPassword()
        {
            // Logging in online first saves user 1001 and its password locally, so the offline
            // check has something to compare against.
            Assert.Equal(0, TestEnv.Login("1001", "1111"));
            TestEnv.UI(delegate
            {
                FLogin login = new FLogin();
                string url = Config.url_webService;
                Config.url_webService = "http://127.0.0.1:1/SC_WCF_PDA.svc";
                try
                {
                    // A user that was never saved locally cannot be checked offline, so the result
                    // asks for a connection instead of rejecting the password.
                    Assert.Equal(Constants.LoginResult.CONNECTION_NEEDED, Validador.ValidateLogin("4242", "4242"));
                    Assert.Equal(Constants.LoginResult.WRONG_PASSWORD, Validador.ValidateLogin("1001", "2222"));
                    Assert.Null(Accept(login, "1001", "1111"));
                    Assert.True(MainScreen().Visible);
                }
                finally
                {
                    // The address is restored in finally, so a failed assert does not leave later
                    // tests without the server.
                    Config.url_webService = url;
                }
                MainScreen().Hide();
                login.Dispose();
            });
        }

        [Fact]
        public void BadgeScanFillsTheUser()
        {
            TestEnv.UI(delegate
            {
                // The previous Control.login is kept and put back at the end, because the new form
                // may take its place.
                FLogin previous = Control.login;
                FLogin login = new FLogin();
                login.Show();
                Stopwatch watch = Stopwatch.StartNew();
                // The scanner field is filled only after Show, so this loop pumps messages for up
                // to five seconds until it is set; a scan sent earlier would have no reader.
                while (TestEnv.Field<object>(login, "barcodeScanner") == null && watch.ElapsedMilliseconds < 5000)
                    TestEnv.Pump(50);
                TestEnv.Scan("1002");
                Assert.Equal("1002", TestEnv.Field<ComboBox>(login, "CbLogin").Text);
                login.Close();
                Control.login = previous;
            });
        }
    }
}
