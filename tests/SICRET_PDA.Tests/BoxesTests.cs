/*
 * Drives the coordinator's boxes view end to end against the local database and the web service.
 * Each test logs 1002 in through FromMain, may download boxes with Download, then runs private
 * form handlers by name and feeds barcodes through TestEnv.Scan inside TestEnv.UI. Modal dialogs
 * are answered by arming WhenShown before the call that opens them. Results are checked in three
 * places: local tables through Count, visible forms through Shown, and server state through
 * ServerBox and ServerBoxCardStatus, which are called outside TestEnv.UI.
 */
using System;
using System.Windows.Forms;
using SICRET_PDA.DB;
using Xunit;

namespace SICRET_PDA.Tests
{
    /// <summary>
    /// The boxes view (FMainCoord) of coordinator 1002: download, open and close, lock and unlock
    /// box cards, return and view boxes, driven through the forms' own handlers and the scanner.
    /// Box CJ-0000003 (box card 7004) is these tests' own; CJ-0000002 is left open as found.
    /// </summary>
    public class BoxesTests
    {
        /// <summary>
        /// Row counts and single STATUS values are both read through this scalar, so tests compare
        /// statuses as ints.
        /// </summary>
        static int Count(string sql) { return DBManager.GetInstance().ExecuteScalar(sql); }

        /// <summary>
        /// Only a visible form counts, so a hidden form of type T still in OpenForms gives null;
        /// when several are visible, the first in OpenForms order is returned.
        /// </summary>
        static T Shown<T>() where T : Form
        {
            foreach (Form f in Application.OpenForms)
                if (f is T && f.Visible) return (T)f;
            return null;
        }

        /// <summary>Closes the first modal dialog of type T shown later, after letting act fill it.</summary>
        static void WhenShown<T>(Action<T> act) where T : Form
        {
            // A Windows Forms timer ticks from the message loop that a modal dialog runs, so it
            // can reach the dialog while the call that showed it is still waiting; it has to be
            // armed before that call.
            Timer t = new Timer { Interval = 100 };
            t.Tick += delegate
            {
                T f = Shown<T>();
                if (f == null) return;
                // Stopped before act runs so the same dialog is handled only once.
                t.Stop();
                act(f);
                // Closing ends the modal call; where the caller needs OK, act sets DialogResult
                // first, as the zone test does.
                f.Close();
            };
            t.Start();
        }

        /// <summary>Logs 1002 in, shows FMainCoord and runs the given menu/button handler on it.</summary>
        static void FromMain(string handler)
        {
            // Login must return 0 for 1002 with 2222 before anything else runs.
            Assert.Equal(0, TestEnv.Login("1002", "2222"));
            TestEnv.UI(delegate
            {
                Assert.Equal(ApplicationViews.BOXES, Validador.CurrentView);
                // Waits until both the return and the download flags report finished, so no
                // background sync is still writing while the test counts rows.
                Assert.True(TestEnv.Until(() => Control.ReturnThreadFinished && Control.DownloadThreadFinished));
                WindowControl.IrAPrincipal();
                TestEnv.Pump(300);
                // Cleared here so that message assertions see only what the handler produces.
                TestEnv.Messages.Clear();
                // The handler is invoked by name on the object held in WindowControl's
                // mainCoordinator field.
                TestEnv.Call(TestEnv.Field<object>(typeof(WindowControl), "mainCoordinator"), handler);
                TestEnv.Pump(300);
            });
        }

        static void Download(params string[] boxes)
        {
            FromMain("scDownload_Click");
            TestEnv.UI(delegate
            {
                FDownloadBox f = Shown<FDownloadBox>();
                ((SC_FlatRadioButton)TestEnv.Field<object>(f, "rbCodeRead")).SetChecked();
                // After code reading is chosen, messages are pumped so the form reacts before the
                // scans arrive.
                TestEnv.Pump(300);
                foreach (string box in boxes)
                    TestEnv.Scan(box);
                TestEnv.Call(f, "btnAccept_Click");
                // Only the first box name is checked: one BOX row for it, together with a finished
                // download thread, ends the wait.
                Assert.True(TestEnv.Until(() => !Control.DownloadThread.IsAlive && Count("SELECT COUNT(*) FROM BOX WHERE NAME = '" + boxes[0] + "'") == 1));
            });
        }

        /// <summary>Starts a box operation from FMainCoord and scans the box on FBoxRead.</summary>
        static void ReadBox(string handler, string box)
        {
            FromMain(handler);
            TestEnv.UI(delegate
            {
                // The handler must have brought up FBoxRead; the scan then names the box to work
                // on.
                Assert.NotNull(Shown<FBoxRead>());
                TestEnv.Scan(box);
            });
        }

        static SicretPDAWS.PDABox ServerBox(string name)
        {
            // Looks only at plant 1; gives null when no box there has that name.
            foreach (SicretPDAWS.PDABox b in NetHelper.WebService.GetAllBoxesByPlant(1))
                if (b.Name == name) return b;
            return null;
        }

        static int ServerBoxCardStatus(string box, string code)
        {
            // Stored codes lack the leading digit the scanner reads, so scanning 1B00000700401
            // matches B00000700401; -1 means no box card with that code.
            foreach (SicretPDAWS.PDABoxCard c in NetHelper.WebService.DownloadBoxCardsToPDAByBoxNames(1, 1002, Logic.DeviceInfo.GetInstance(), new[] { box }).BoxCards)
                if (c.Code == code) return c.Status;
            return -1;
        }

        [Fact]
        public void DownloadByScannedBoxNameSavesTheBoxCards()
        {
            Download("CJ-0000001");
            TestEnv.UI(delegate
            {
                // Box 1 has two box cards, and card C00000005003CPB00101 is in it, also seen
                // through GetCardsInCardsInBox.
                Assert.Equal(2, Count("SELECT COUNT(*) FROM BOXCARD WHERE BOXID = 1"));
                Assert.Equal(1, Count("SELECT COUNT(*) FROM CARDSINBOX WHERE BOXID = 1 AND CARDCODE = 'C00000005003CPB00101'"));
                Assert.Contains(DBManager.GetInstance().GetCardsInCardsInBox("CJ-0000001"), c => c.Code == "C00000005003CPB00101" && c.BoxId == 1);
                Assert.NotNull(Shown<FMainCoord>());
            });
            // Runs after the UI checks; the server must accept confirming box id 1.
            Assert.True(NetHelper.WebService.ConfirmBoxes(new[] { 1 }));
        }

        [Fact]
        public void DownloadByZoneTakesEveryBoxOfThePickedZone()
        {
            FromMain("scDownload_Click");
            TestEnv.UI(delegate
            {
                FDownloadBox f = Shown<FDownloadBox>();
                // Armed before btnAddZone_Click because that click shows the zone picker; only the
                // Zona Calderas row is left checked.
                WhenShown<FRecordSelectionListView>(delegate (FRecordSelectionListView pick)
                {
                    foreach (ListViewItem row in ((ListView)TestEnv.Field<object>(pick, "lvItems")).Items)
                        row.Checked = row.Text == "Zona Calderas";
                    TestEnv.Call(pick, "btnAccept_Click");
                    // Set after the picker's accept handler so that closing reports OK to the
                    // caller.
                    pick.DialogResult = DialogResult.OK;
                });
                TestEnv.Call(f, "btnAddZone_Click");
                Assert.Single(((ListView)TestEnv.Field<object>(f, "lvZones")).Items);
                TestEnv.Call(f, "btnAccept_Click");
                // Zona Calderas holds boxes 1 and 3: the two box cards of box 1 plus box card 7004
                // of box 3 make 3.
                Assert.True(TestEnv.Until(() => !Control.DownloadThread.IsAlive && Count("SELECT COUNT(*) FROM BOXCARD WHERE BOXID IN (1, 3)") == 3));
            });
        }

        [Fact]
        public void OpeningABoxWithALockedBoxCardIsRefused()
        {
            Download("CJ-0000001");
            string shown = null;
            TestEnv.UI(delegate
            {
                WhenShown<FShowCardsFiltered>(delegate (FShowCardsFiltered f)
                {
                    // Reads the first list row before cancelling; the value is asserted after
                    // ReadBox returns.
                    shown = ((ListView)TestEnv.Field<object>(f, "lstCards")).Items[0].Text;
                    TestEnv.Call(f, "btnCancel_Click");
                });
            });
            ReadBox("scOpen_Click", "CJ-0000001");
            // The refusal lists box card 7002 with its translated locked status.
            Assert.Equal("7002 - " + Validador.internationalization.TranslateString("BoxCardStatus_LOCKED"), shown);
            TestEnv.UI(delegate
            {
                // The box stays closed locally, and ServerBox confirms the same below.
                Assert.Equal(0, Count("SELECT COUNT(*) FROM BOX WHERE NAME = 'CJ-0000001' AND [OPEN] = 1"));
                // Closing the list goes back to box reading, not to the cuts view's queries.
                Assert.NotNull(Shown<FBoxRead>());
                Assert.Null(Shown<FPrincipalConsultas>());
            });
            Assert.False(ServerBox("CJ-0000001").Open);
        }

        [Fact]
        public void ClosingABoxReadsItsCutCardsAndReopeningItIsRecorded()
        {
            Download("CJ-0000002");
            ReadBox("scFinish_Click", "CJ-0000002");
            TestEnv.UI(delegate
            {
                Assert.NotNull(Shown<FGreenCutPRead>());
                // Scanning the cut card leads to the confirmation; by then the box is already
                // marked closed locally.
                TestEnv.Scan("2C00000005006CPA00101");
                Assert.True(TestEnv.Until(() => Shown<FConfirmOpenCloseBox>() != null));
                Assert.Equal(1, Count("SELECT COUNT(*) FROM BOX WHERE NAME = 'CJ-0000002' AND [OPEN] = 0"));
                // The confirmation dialog is dismissed through its image handler.
                TestEnv.Call(Shown<FConfirmOpenCloseBox>(), "pictureBox6_Click");
            });
            Assert.False(ServerBox("CJ-0000002").Open);

            // No box card locked and no card left to read: the box opens at once.
            ReadBox("scOpen_Click", "CJ-0000002");
            TestEnv.UI(delegate
            {
                Assert.Equal(1, Count("SELECT COUNT(*) FROM BOX WHERE NAME = 'CJ-0000002' AND [OPEN] = 1"));
                // No BOXCHANGES rows remain after reopening, and the server then reports the box
                // open.
                Assert.Equal(0, Count("SELECT COUNT(*) FROM BOXCHANGES"));
                TestEnv.Call(Shown<FConfirmOpenCloseBox>(), "pictureBox6_Click");
            });
            Assert.True(ServerBox("CJ-0000002").Open);
        }

        [Fact]
        public void ABoxCardOfAnOpenBoxCannotBeLocked()
        {
            Download("CJ-0000002");
            ReadBox("scLock_Click", "CJ-0000002");
            // The refusal comes as a message, and no card reading screen follows.
            Assert.Contains(Validador.internationalization.TranslateString("BoxMustBeCloseToLock"), TestEnv.Messages);
            TestEnv.UI(delegate { Assert.Null(Shown<FLectCodTP>()); });
        }

        [Fact]
        public void ACardInAnOpenBoxIsNotRevertedFromAStatusThatRefusesIt()
        {
            Download("CJ-0000002");
            TestEnv.UI(delegate
            {
                TestEnv.Messages.Clear();
                SicretPDAWS.PDACard printed = new SicretPDAWS.PDACard { Id = 5006, Code = "C00000005006CPA00101", Status = SicretPDAWS.PDACard.CardStatus.PRINTED, BoxId = 2 };
                // A card built in memory as PRINTED in open box 2 is refused with exactly one
                // CardRevertWrongStatus message.
                Assert.False(CodesManager.CanRevert(printed.Code, printed));
                Assert.Equal(new[] { TestEnv.Text("CardRevertWrongStatus") }, TestEnv.Messages);
            });
        }

        [Fact]
        public void ABoxCardLockIsRecordedAndSynced()
        {
            Download("CJ-0000003");
            ReadBox("scLock_Click", "CJ-0000003");
            TestEnv.UI(delegate
            {
                Assert.NotNull(Shown<FLectCodTP>());
                // Scanning the box card locks it: STATUS becomes 2 with no BOXCARDCHANGES row
                // left, and the server shows 2 as well.
                TestEnv.Scan("1B00000700401");
                Assert.True(TestEnv.Until(() => Shown<FBoxRead>() != null));
                Assert.Equal(2, Count("SELECT STATUS FROM BOXCARD WHERE ID = 7004"));
                Assert.Equal(0, Count("SELECT COUNT(*) FROM BOXCARDCHANGES"));
            });
            Assert.Equal(2, ServerBoxCardStatus("CJ-0000003", "B00000700401"));

            // A temporary unlock reads the red then the green body of the box card.
            ReadBox("scTemporalUnlock_Click", "CJ-0000003");
            TestEnv.UI(delegate
            {
                TestEnv.Scan("1B00000700401");
                // Both scans are needed; after them STATUS is back to 1, both locally and on the
                // server.
                TestEnv.Scan("2B00000700401");
                Assert.True(TestEnv.Until(() => Shown<FBoxRead>() != null));
                Assert.Equal(1, Count("SELECT STATUS FROM BOXCARD WHERE ID = 7004"));
            });
            Assert.Equal(1, ServerBoxCardStatus("CJ-0000003", "B00000700401"));
        }

        [Fact]
        public void AReturnedBoxLeavesTheTerminal()
        {
            Download("CJ-0000003");
            FromMain("scSendBack_Click");
            TestEnv.UI(delegate
            {
                FSendBoxBack f = Shown<FSendBoxBack>();
                ((SC_FlatRadioButton)TestEnv.Field<object>(f, "rbCodeRead")).SetChecked();
                TestEnv.Pump(300);
                TestEnv.Scan("CJ-0000003");
                TestEnv.Call(f, "btnAccept_Click");
                // Checked right after accept, with no wait: the BOX row is already gone.
                Assert.Equal(0, Count("SELECT COUNT(*) FROM BOX WHERE NAME = 'CJ-0000003'"));
            });
            // The server's box status list for this device no longer carries box id 3.
            Assert.DoesNotContain(NetHelper.WebService.UpdateBoxStatus(Logic.DeviceInfo.GetInstance()), b => b.BoxId == 3);
        }

        [Fact]
        public void TheBoxViewListsTheBoxesOnTheTerminal()
        {
            Download("CJ-0000003");
            FromMain("miView_Click");
            TestEnv.UI(delegate
            {
                FBoxView f = Shown<FBoxView>();
                // DataSource is polled because it is set some time after the form shows.
                Assert.True(TestEnv.Until(() => ((DataGrid)TestEnv.Field<object>(f, "dataGrid1")).DataSource != null));
                // The grid's rows must match the BOX rows of plant 1 that have not been brought
                // back.
                Assert.Equal(Count("SELECT COUNT(*) FROM BOX WHERE BRINGBACK = 0 AND PLANTID = 1"), ((System.Data.DataTable)((DataGrid)TestEnv.Field<object>(f, "dataGrid1")).DataSource).Rows.Count);
                TestEnv.Call(f, "btnCancel_Click");
            });
        }
    }
}
