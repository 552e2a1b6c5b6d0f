/*
 * Drives the download and return screens through the main screen's button handlers, then checks
 * the local tables and the server. Download opens FFiltrosDescarga on a chosen tab and lets the
 * test fill it. It then presses accept and waits up to 10 s for the download thread; returns go
 * the same way through FSendCardsBack and the return thread. Probe asks the server, as a given
 * device, what a filter download of requester 1004's cards would give, which shows who holds cards
 * 5101 and 5102. Tests that take those cards give them back to the server before asserting.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SICRET_PDA.DB;
using SICRET_PDA.Logic;
using SICRET_PDA.SicretPDAWS;
using Xunit;

namespace SICRET_PDA.Tests
{
    /// <summary>
    /// Downloading cards to the terminal (FFiltrosDescarga) and sending them back (FSendCardsBack),
    /// opened from the main screen's buttons. Uses the seed cards 5101 and 5102 (requester 1004).
    /// </summary>
    public class DownloadReturnTests
    {
        /// <summary>
        /// Runs a scalar query on the local database; the tests use it for row counts.
        /// </summary>
        static int Local(string sql) { return DBManager.GetInstance().ExecuteScalar(sql); }

        /// <summary>What a look-up by filter of cards 5101/5102 gets from the server for the device.</summary>
        static PDACutPointCardDownload Probe(PDADeviceInfo device)
        {
            // The filter flags and ids are fixed, so every call asks the same question and only
            // the device changes between calls.
            return NetHelper.WebService.DownloadCardsToPDA(false, false, false, null, false, null, null, new[] { "1004" }, null, null, null, device, 1003, 1, true, false, null, false, false);
        }

        /// <summary>Presses a main-screen button and brings the form it opens to the front on the given tab.</summary>
        static T FromMain<T>(string button, string tab) where T : Form
        {
            WindowControl.IrAPrincipal();
            // The main screen is kept in WindowControl's private static field principal, and its
            // button handler is called directly.
            TestEnv.Call((FPrincipalNuevo)typeof(WindowControl).GetField("principal", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null), button);
            // The form the button has just opened is the last one of its type in OpenForms.
            T f = Application.OpenForms.OfType<T>().Last();
            f.Activate();
            // Pumps messages for up to 250 × 20 ms, about 5 s, until the form has set up its
            // barcodeScanner, so that later scans reach it.
            for (int i = 0; i < 250 && TestEnv.Field<object>(f, "barcodeScanner") == null; i++) TestEnv.Pump(20);
            ((SC_FlatRadioButton)TestEnv.Field<object>(f, tab)).SetChecked();
            return f;
        }

        /// <summary>Acts on the next modal dialog of type D once it shows.</summary>
        static void OnDialog<D>(Action<D> act) where D : Form
        {
            // A Windows Forms timer ticks on the UI thread, so every 50 ms it can look for the
            // dialog while the code that opened the dialog is blocked in it.
            Timer t = new Timer { Interval = 50 };
            t.Tick += delegate
            {
                D d = Application.OpenForms.OfType<D>().FirstOrDefault(x => x.Visible);
                // The timer stops before acting, so the action runs once even if the dialog is
                // still visible on the next tick.
                if (d != null) { t.Stop(); act(d); }
            };
            t.Start();
        }

        static void Download(string tab, Action<FFiltrosDescarga> fill)
        {
            TestEnv.Login("1001", "1111");
            // Clears messages after login, so the asserts see only what the download reports.
            TestEnv.Messages.Clear();
            TestEnv.UI(delegate
            {
                FFiltrosDescarga f = FromMain<FFiltrosDescarga>("scDownloads_Click", tab);
                fill(f);
                TestEnv.Call(f, "btnAccept_Click");
            });
            // Accept starts the work on Control.DownloadThread; joining it for up to 10 s lets the
            // asserts see the saved rows.
            Control.DownloadThread.Join(10000);
        }

        static void DownloadMyCards()
        {
            // Both seed cards are read by scanning their codes on the code-read tab.
            Download("rbCodeRead", f => { TestEnv.Scan("1C00000005101CPA00101"); TestEnv.Scan("1C00000005102CPB00101"); });
        }

        [Fact]
        public void TheQuickFilterSettingsOpenWithTheirSavedLocation()
        {
            TestEnv.Login("1001", "1111");
            TestEnv.UI(delegate
            {
                // With functional set to CN-TUR, the quick filter screen must list Turbinas first;
                // the empty save afterwards stores no configuration for the plant.
                DBManager.GetInstance().SaveConfigurations(new[] { new Configuration { Key = "functional", Value = "CN-TUR" } }, "configuration", Validador.CurrentPlant.Id);
                using (FConfigQuickFilter f = new FConfigQuickFilter())
                    Assert.Equal("Turbinas", ((ListView)TestEnv.Field<object>(f, "lvCPFuncLocQuick")).Items[0].Text);
                DBManager.GetInstance().SaveConfigurations(new Configuration[0], "configuration", Validador.CurrentPlant.Id);
            });
        }

        [Fact]
        public void DownloadByCardCodeSavesTheCardsHeldByThisTerminal()
        {
            DownloadMyCards();

            Assert.Equal(2, Local("select count(*) from Card where cardId in (5101, 5102)"));
            // The download also brings the dependency rows linking the two cards: a cut dependency
            // one way and a replenishment dependency the other.
            Assert.Equal(1, Local("select count(*) from CutDependency where cardId = 5102 and dependantCard = 5101"));
            Assert.Equal(1, Local("select count(*) from ReplenishmentDependency where cardId = 5101 and dependantCard = 5102"));
            Assert.Equal(2, Local("select count(*) from CutPoint where cutPointId in (101, 103)"));
            // The main screen shows the card count followed by T; the loop pumps for up to 2 s
            // until the label shows it.
            string count = DBManager.GetInstance().NumberOfCards() + "T";
            Label shown = null;
            TestEnv.UI(delegate
            {
                shown = (Label)TestEnv.Field<object>((FPrincipalNuevo)typeof(WindowControl).GetField("principal", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null), "lblNumberOfCards");
                for (int i = 0; i < 100 && !shown.Text.Contains(count); i++) TestEnv.Pump(20);
            });
            Assert.Contains(count, shown.Text);
            // From this same terminal the probe returns no cards and sets DownloadInSamePDA,
            // because the terminal already holds them.
            PDACutPointCardDownload again = Probe(DeviceInfo.GetInstance());
            // Both cards are handed back on the server and removed locally before the asserts, so
            // a failing assert can't leave them held.
            NetHelper.WebService.ReturnCards(new[] { new PDACardChange { CardId = 5101, Status = 2 }, new PDACardChange { CardId = 5102, Status = 2 } }, DeviceInfo.GetInstance(), "1001");
            DBManager.GetInstance().DeleteStolenCards(new long[] { 5101, 5102 });
            Assert.True(again.DownloadInSamePDA);
            Assert.Empty(again.Cards);
        }

        [Fact]
        public void ReturnByScanRemovesTheCardsAndFreesThemOnTheServer()
        {
            DownloadMyCards();
            TestEnv.UI(delegate
            {
                FSendCardsBack f = FromMain<FSendCardsBack>("scReturns_Click", "rbCodeRead");
                // The return screen is in front, so the reader hands these codes to it.
                TestEnv.Scan("1C00000005101CPA00101");
                TestEnv.Scan("1C00000005102CPB00101");
                TestEnv.Call(f, "btnAccept_Click");
            });
            // The return runs on Control.ReturnThread, which is joined for up to 10 s before the
            // checks.
            Control.ReturnThread.Join(10000);

            Assert.Equal(0, Local("select count(*) from Card where cardId in (5101, 5102)"));
            // No card change for the returned cards is left waiting to be sent.
            Assert.Equal(0, Local("select count(*) from CardChanges where cardId in (5101, 5102)"));
            PDADeviceInfo other = new PDADeviceInfo { Name = "other", UUID = "other-terminal" };
            // A different terminal can now take both cards, which shows the server freed them; it
            // gives them back at once, before the assert on their ids.
            PDACutPointCardDownload taken = Probe(other);
            NetHelper.WebService.ReturnCards(taken.Cards.Select(c => new PDACardChange { CardId = c.Id, Status = c.Status }).ToArray(), other, "1003");
            Assert.Equal(new long[] { 5101, 5102 }, taken.Cards.Select(c => c.Id).OrderBy(x => x));
        }

        [Fact]
        public void AdvancedFilterThatMatchesNothingSaysSo()
        {
            TestEnv.Login("1001", "1111");
            int before = DBManager.GetInstance().NumberOfCards();
            // Everything in the fill delegate runs while FFiltrosDescarga is open, and the dialog
            // handler is armed before the button that opens the dialog.
            Download("rbAdvFilter", f =>
            {
                // Cut cards of the company picked in the list: the seed has none.
                OnDialog<FRecordSelectionListView>(d =>
                {
                    // Only the row whose text is Electro Servicios stays checked.
                    foreach (ListViewItem row in ((ListView)TestEnv.Field<object>(d, "lvItems")).Items) row.Checked = row.Text == "Electro Servicios";
                    TestEnv.Call(d, "btnAccept_Click");
                    // Setting DialogResult closes the modal list, so btnAddCompany_Click returns.
                    d.DialogResult = DialogResult.OK;
                });
                TestEnv.Call(f, "btnAddCompany_Click");
                ((CheckBox)TestEnv.Field<object>(f, "chkCutProgressAdv")).Checked = true;
            });

            // The no-cards message is matched by its start, since more text follows it.
            Assert.Contains(TestEnv.Messages, m => m.StartsWith(TestEnv.Text("NoCardsDownloadedBy")));
            Assert.Equal(before, DBManager.GetInstance().NumberOfCards());
        }

        [Fact]
        public void DownloadOverTheCardLimitAsksFirst()
        {
            TestEnv.Login("1001", "1111");
            int before = DBManager.GetInstance().NumberOfCards();
            // Answers No to the confirmation; the finally restores OK so later tests don't keep
            // declining.
            TestEnv.Answer = DialogResult.No;
            // No filter is filled in, and the asserts expect the card-limit warning to come up.
            try { Download("rbAdvFilter", f => { }); }
            finally { TestEnv.Answer = DialogResult.OK; }

            Assert.Contains(TestEnv.Text("ExceededMaxCardNumber"), TestEnv.Messages);
            Assert.Contains(TestEnv.Messages, m => m.StartsWith(TestEnv.Text("NoCardsDownloadedBy")));
            // After declining, the local card count is the same as before the download.
            Assert.Equal(before, DBManager.GetInstance().NumberOfCards());
        }
    }
}
