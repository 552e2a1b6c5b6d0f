/*
 * Runs the grounds, padlock, subordinated-work, team-box and work-check screens through their
 * handlers and checks the outcome on the server. Screens are opened by calling button or menu
 * handlers, and Open finds them again as the last visible form of a type. Scanned codes are fed to
 * ReadCode or to the scanner event handler. The server side changes after the screens return, so
 * checks wait with TestEnv.Until. Dispose hides these screens after each test so the next one does
 * not find them visible.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SICRET_PDA.Modules.Barcoding;
using SICRET_PDA.SicretPDAWS;
using Xunit;

namespace SICRET_PDA.Tests
{
    /// <summary>Grounds and padlocks, subordinated works, team box and work checks (seed: WORK0013..16, CJ-0000013).</summary>
    public class GroundAndWorkTests : IDisposable
    {
        /// <summary>Leaves no screen of these jobs in front (nor its scanner started) for the next test.</summary>
        public void Dispose()
        {
            // Cut-view windows go through WindowControl's own close. The others are only hidden,
            // which is enough for Open, since Open ignores forms that are not visible.
            TestEnv.UI(delegate
            {
                WindowControl.CloseCutsViewWindows();
                // Iterates over a copy of OpenForms, so hiding forms can't disturb the
                // enumeration.
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                    if (f is FCheckGeneration || f is FTeamBoxReadCards || f is FPrincipalSubordinados || f is FPrincipalTierras || f is FLectGroundCards || f is FPrincipalNuevo)
                        f.Hide();
            });
        }

        static T Open<T>() where T : Form
        {
            // Hidden forms stay in OpenForms, so only visible ones count; the last of them is the
            // newest.
            return Application.OpenForms.OfType<T>().LastOrDefault(f => f.Visible);
        }

        static int ServerStatus(string work, string code)
        {
            // First throws when the work has no card with that code.
            return NetHelper.WebService.GetWorkInfo(work).cards.First(c => c.Code == code).Status;
        }

        /// <summary>One step of the grounds screen: its button, then the card read by FLectGroundCards.</summary>
        static void GroundStep(string button, string read, string code, int serverStatus)
        {
            // A fresh FPrincipalTierras is created for each step, and only its handler is called.
            TestEnv.Call(new FPrincipalTierras(), button);
            Assert.True(TestEnv.Until(() => Open<FLectGroundCards>() != null));
            // ReadCode gets the whole scanned text, leading digit included.
            TestEnv.Call(Open<FLectGroundCards>(), "ReadCode", read);
            // Waits for the server's status first; on failure the message shows the local status
            // and the shown messages, to tell a local failure from a sync that never arrived.
            Assert.True(TestEnv.Until(() => ServerStatus("WORK0013", code) == serverStatus), button + ": local " + DB.DBManager.GetInstance().GetCardByCodeAndPlant(code).Status + " " + string.Join("|", TestEnv.Messages));
            // Once the server has the status, the local card must have it too.
            Assert.Equal(serverStatus, DB.DBManager.GetInstance().GetCardByCodeAndPlant(code).Status);
        }

        /// <summary>The ground cuts written in the terminal's log, one a registration.</summary>
        static int GroundCutsLogged()
        {
            // Counts the lines of the terminal's log that carry the ground-cut text; with no log
            // file the count is zero.
            return File.Exists("log_errores.txt") ? File.ReadAllLines("log_errores.txt").Count(l => l.Contains("Tierra Cortada")) : 0;
        }

        [Fact]
        public void GroundsAndPadlocksChangeTheCardOnTheServer()
        {
            const string code = "C00000005131CPG00101";
            Assert.Equal(0, TestEnv.Login("1001", "1111"));
            TestEnv.UI(delegate
            {
                TestEnv.Answer = DialogResult.OK;
                TestEnv.Messages.Clear();
                // Another window comes up over the summary and goes: the summary, active again, registers nothing more.
                int logged = GroundCutsLogged();
                // Every 1.5 s the timer looks for GroundSumary. Once it is up, the timer stops,
                // shows another form over it for 300 ms, then disposes that form, so the summary
                // loses and regains activation.
                Timer other = new Timer { Interval = 1500 };
                other.Tick += delegate
                {
                    if (Open<GroundSumary>() == null) return;
                    other.Stop();
                    using (Form f = new Form()) { f.Show(); TestEnv.Pump(300); }
                };
                other.Start();
                // Each step starts from the status the one before it left: apply ground gives
                // CUTTED, lock gives GROUNDLOCK_REQUESTED, remove ground gives TEMPLOCKED, and
                // unlock gives GROUNDLOCKED.
                GroundStep("scApplyGround_Click", "3" + code, code, PDACard.CardStatus.CUTTED);
                // Only one ground cut is logged, even though the summary became active a second
                // time.
                Assert.Equal(logged + 1, GroundCutsLogged());
                GroundStep("scLock_Click", "4" + code, code, PDACard.CardStatus.GROUNDLOCK_REQUESTED);
                GroundStep("scRemoveGround_Click", "3" + code, code, PDACard.CardStatus.TEMPLOCKED);
                GroundStep("scUnlock_Click", "4" + code, code, PDACard.CardStatus.GROUNDLOCKED);
            });
        }

        /// <summary>A work code read by the open FCheckGeneration, as its scanner hands it.</summary>
        static void ReadWork(string code)
        {
            Assert.True(TestEnv.Until(() => Open<FCheckGeneration>() != null));
            // Calls the scanner event handler directly with the work code, as the reader would
            // deliver it.
            TestEnv.Call(Open<FCheckGeneration>(), "barcodeScanner_BarcodeScan", null, new BarcodeScannerEventArgs(code, ""));
        }

        static bool BoxUnlocked(string box)
        {
            // Finds the box by name among plant 1's boxes and reports whether all of its box cards
            // are unlocked.
            return NetHelper.WebService.GetAllBoxesByPlant(1).First(b => b.Name == box).AreAllBoxCardUnlock;
        }

        [Fact]
        public void SubordinatedBoxCardCutIsAcceptedForTheWorksBoxOnly()
        {
            Assert.Equal(0, TestEnv.Login("1001", "1111"));
            TestEnv.UI(delegate
            {
                TestEnv.Answer = DialogResult.OK;
                FPrincipalSubordinados menu = new FPrincipalSubordinados();
                TestEnv.Call(menu, "scCutBoxCard_Click");
                ReadWork("WORK0014");
                TestEnv.Messages.Clear();
                // A box card that is not the work's box is refused with the failure message and
                // nothing else.
                TestEnv.Call(Open<FLectCodTP>(), "ReadCode", "1B00000700101");
                Assert.Equal(new[] { TestEnv.Text("SubordinatedGenBoxCardCutFail") }, TestEnv.Messages);
                TestEnv.Call(Open<FLectCodTP>(), "ReadCode", "1B00000713101");
                Assert.Equal(TestEnv.Text("SubordinatedGenBoxCardCutSuccess"), TestEnv.Messages.Last());
                // After the cut, the box is no longer all unlocked on the server.
                Assert.False(BoxUnlocked("CJ-0000013"));

                TestEnv.Call(menu, "scTempRepBoxCard_Click");
                ReadWork("WORK0014");
                // Temporary replenishment reads the box card on FLectCodTP with the 2 prefix, then
                // with the 1 prefix on FLectCodTColg.
                TestEnv.Call(Open<FLectCodTP>(), "ReadCode", "2B00000713101");
                Assert.True(TestEnv.Until(() => Open<FLectCodTColg>() != null));
                TestEnv.Call(Open<FLectCodTColg>(), "ReadCode", "1B00000713101");
                Assert.Equal(TestEnv.Text("SubordinatedGenBoxCardTemporalRepSuccess"), TestEnv.Messages.Last());
                // After the temporary replenishment the box counts as unlocked again.
                Assert.True(BoxUnlocked("CJ-0000013"));

                TestEnv.Call(menu, "scCutBoxCard_Click");
                ReadWork("WORK0014");
                // Cuts again so that the finish below has a cut box card to work on.
                TestEnv.Call(Open<FLectCodTP>(), "ReadCode", "1B00000713101");
                TestEnv.Call(menu, "scFinishBoxCard_Click");
                ReadWork("WORK0014");
                TestEnv.Call(Open<FLectCodTP>(), "ReadCode", "1B00000713101");
                // Finishing reads the card twice on FLectCodTP, first with the 1 prefix and then
                // with the 2 prefix.
                TestEnv.Call(Open<FLectCodTP>(), "ReadCode", "2B00000713101");
                Assert.Equal(TestEnv.Text("SubordinatedGenBoxCardFinishedSuccess"), TestEnv.Messages.Last());
                Assert.True(BoxUnlocked("CJ-0000013"));
            });
        }

        [Fact]
        public void ParentWorkIsFinishedOnlyWhenItsSubordinatesAre()
        {
            Assert.Equal(0, TestEnv.Login("1001", "1111"));
            TestEnv.UI(delegate
            {
                TestEnv.Answer = DialogResult.OK;
                TestEnv.Messages.Clear();
                TestEnv.Call(new FPrincipalSubordinados(), "scFinishParentGeneration_Click");
                ReadWork("WORK0013");
                ReadWork("WORK0015");
                // WORK0013 is refused first and WORK0015 is accepted afterwards; the order of the
                // messages shows which work got which.
                Assert.Equal(new[] { TestEnv.Text("FinishedSubordinateParentGenerationFail"), TestEnv.Text("FinishedSubordinateParentGenerationSuccess") }, TestEnv.Messages);
                // The server then holds WORK0015 as FINISHED.
                Assert.Equal((int)GenerationStatus.FINISHED, NetHelper.WebService.GetWorkInfo("WORK0015").Status);
            });
        }

        static object MainScreen()
        {
            // The main screen is brought up first, so that the private field principal holds it.
            WindowControl.IrAPrincipal();
            return typeof(WindowControl).GetField("principal", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        }

        [Fact]
        public void TeamBoxScanMarksACutCardOfTheWorkAsFound()
        {
            Assert.Equal(0, TestEnv.Login("1001", "1111"));
            TestEnv.UI(delegate
            {
                TestEnv.Answer = DialogResult.OK;
                TestEnv.Messages.Clear();
                TestEnv.Call(MainScreen(), "miCheckTeamBox_Click");
                ReadWork("WORK0013");
                FTeamBoxReadCards box = Open<FTeamBoxReadCards>();
                // The list of red cards is read from the form's private lvRedCards; the seeded
                // work has three of them.
                ListView cards = (ListView)typeof(FTeamBoxReadCards).GetField("lvRedCards", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
                Assert.Equal(3, cards.Items.Count);
                // A cut card of the work is found silently and leaves the list.
                TestEnv.Call(box, "ReadCode", "1C00000005132CPA00101");
                Assert.Empty(TestEnv.Messages);
                Assert.DoesNotContain("C00000005132CPA00101", cards.Items.Cast<ListViewItem>().Select(i => i.Text));
                TestEnv.Call(box, "ReadCode", "1C00000005133CPA00201");
                TestEnv.Call(box, "ReadCode", "1C00000005001CPA00101");
                // The first message must be about card 5133 not being cut, and the second about
                // card 5001 not being in the work.
                Assert.Contains(TestEnv.Text("CardNotCutted"), TestEnv.Messages[0]);
                Assert.Contains(TestEnv.Text("NotInGeneration"), TestEnv.Messages[1]);
                // Only the found card left the list, so two of the three remain.
                Assert.Equal(2, cards.Items.Count);
            });
        }

        [Fact]
        public void ConfirmedWorkChecksAreLoggedOnTheServer()
        {
            Assert.Equal(0, TestEnv.Login("1001", "1111"));
            TestEnv.UI(delegate
            {
                TestEnv.Answer = DialogResult.OK;
                TestEnv.Call(MainScreen(), "miGenerationChecks_Click");
                // ReadWork opens FGenerationsChecks modally and blocks, so this UI-thread timer
                // presses its accept every 100 ms until the form shows, then closes it.
                Timer accept = new Timer { Interval = 100 };
                accept.Tick += delegate
                {
                    FGenerationsChecks checks = Open<FGenerationsChecks>();
                    if (checks == null) return;
                    accept.Stop();
                    TestEnv.Call(checks, "btnAccept_Click");
                    checks.DialogResult = DialogResult.OK;
                };
                accept.Start();
                ReadWork("WORK0001");
                // The modal checks form has closed by the time ReadWork returns.
                Assert.Null(Open<FGenerationsChecks>());
                string log = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "server.log");
                // Waits for the server log to record check 2; check 1 must already be there too.
                Assert.True(TestEnv.Until(() => System.IO.File.ReadAllText(log).Contains("work 1 check 2 by 1001")));
                Assert.Contains("work 1 check 1 by 1001", System.IO.File.ReadAllText(log));
            });
        }
    }
}
