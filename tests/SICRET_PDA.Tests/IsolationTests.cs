/*
 * Exercises the isolation operations of FPrincipalCortes. It calls that screen's button handlers
 * and the ReadCode handlers of the reading forms WindowControl keeps in private static fields. It
 * then checks card status in the local Card table and in the server's WORK0012. Isolations brings
 * the isolations screen up and presses a button, and Read feeds a code to one reading form. Cut
 * chains both reads for tests that need a cut card first. The constructor logs in, clears messages
 * and sets answers to OK before every test.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using SICRET_PDA.DB;
using Xunit;

namespace SICRET_PDA.Tests
{
    /// <summary>
    /// The isolation operations of FPrincipalCortes, run through the forms' handlers as WindowControl
    /// joins them, on seed cards 5201..5209 (kept for these tests).
    /// </summary>
    public class IsolationTests
    {
        /// <summary>
        /// Looks the reading form up by its WindowControl field name and calls its ReadCode with
        /// the scanned text.
        /// </summary>
        static void Read(string formField, string code) => TestEnv.Call(TestEnv.Field<object>(typeof(WindowControl), formField), "ReadCode", code);
        static void Isolations(string button)
        {
            WindowControl.IrAPantallaAislamientos();
            // The button handler is called with a null sender and empty event args, the same as a
            // click.
            TestEnv.Call(TestEnv.Field<FPrincipalCortes>(typeof(WindowControl), "principalCortes"), button, null, EventArgs.Empty);
        }
        /// <summary>Waits for FFinSecRep to register (local status), then leaves it as its colour does:
        /// green on its own, the others by the user's tap.</summary>
        static void EndsInFinReposicion(string code, int status)
        {
            // FFiltrosDescarga is not involved here; finReposicion holds the FFinSecRep instance
            // that every non-cut operation ends in.
            Form fin = TestEnv.Field<Form>(typeof(WindowControl), "finReposicion");
            Assert.True(fin.Visible);
            // The local status is awaited before leaving, so the screen has registered the
            // operation by then.
            Assert.True(TestEnv.Until(() => Status(code) == status), "local status " + Status(code));
            // Only an m_color of 2 leaves by itself; any other value needs the tap on pictureBox1.
            if ((int)typeof(FFinSecRep).GetField("m_color", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(fin) != 2)
                TestEnv.Call(fin, "pictureBox1_Click", null, EventArgs.Empty);
            Assert.True(TestEnv.Until(() => !fin.Visible));
        }
        static int Status(string code) => DBManager.GetInstance().ExecuteScalar("SELECT status FROM Card WHERE code='" + code + "'");
        /// <summary>
        /// Array.Find returns null when the work has no such card, so reading Status then throws.
        /// </summary>
        static int ServerStatus(string code) => Array.Find(NetHelper.WebService.GetWorkInfo("WORK0012").cards, c => c.Code == code).Status;

        /// <summary>Cut: card read (downloaded by FLectCodTP when missing), then its cut point; tells
        /// whether the end-of-cut screen came up, and waits until it leaves on its own (3 s).</summary>
        static bool Cut(string card, string cutPoint)
        {
            Isolations("scICuts_Click");
            Read("corte", "1" + card);
            Read("lectCodigoPuntoCorte", cutPoint);
            // Whether finCorte is showing right after the cut-point read decides the result. The
            // wait afterwards lets it go, so the next step doesn't start under it.
            bool ended = WindowControl.finCorte != null && WindowControl.finCorte.Visible;
            Assert.True(TestEnv.Until(() => WindowControl.finCorte == null || !WindowControl.finCorte.Visible));
            return ended;
        }

        public IsolationTests()
        {
            // xUnit builds a new instance for each test, so every test starts logged in, with no
            // messages and with dialogs answered OK.
            TestEnv.Login("1001", "1111");
            TestEnv.Messages.Clear();
            TestEnv.Answer = DialogResult.OK;
        }

        [Fact]
        public void CutAtOwnCutPointEndsInFinCorteAndReachesServer()
        {
            TestEnv.UI(delegate
            {
                // With the reader: each scan goes to the screen in front.
                Isolations("scICuts_Click");
                // Waits for each reading form to be in front before scanning, since the reader
                // hands a scan to the active form.
                Assert.True(TestEnv.Until(() => System.Windows.Forms.Form.ActiveForm == TestEnv.Field<Form>(typeof(WindowControl), "corte")));
                TestEnv.Scan("1C00000005201CPA00101");
                Assert.True(TestEnv.Until(() => System.Windows.Forms.Form.ActiveForm == TestEnv.Field<Form>(typeof(WindowControl), "lectCodigoPuntoCorte")));
                TestEnv.Scan("CPA001");
                Assert.True(TestEnv.Until(() => WindowControl.finCorte != null && WindowControl.finCorte.Visible));
                // Checks the local status first, then the server's copy in WORK0012.
                Assert.True(TestEnv.Until(() => Status("C00000005201CPA00101") == 3), "local status " + Status("C00000005201CPA00101"));
                Assert.True(TestEnv.Until(() => ServerStatus("C00000005201CPA00101") == 3));
                Assert.True(TestEnv.Until(() => !WindowControl.finCorte.Visible));
            });
        }

        [Fact]
        public void ReplenishOfCutCardEndsInFFinSecRepAndReachesServer()
        {
            TestEnv.UI(delegate
            {
                // The card is cut first so the replenishment has a cut card to put back.
                Assert.True(Cut("C00000005206CPJ01201", "CPJ012"));
                Isolations("scReplenishments_Click");
                // Replenishment reads the hung card, then the same card with the 2 prefix, then
                // the cut point.
                Read("lectTarjetaColgada", "1C00000005206CPJ01201");
                Read("corte", "2C00000005206CPJ01201");
                Read("lectCodigoPuntoCorte", "CPJ012");
                EndsInFinReposicion("C00000005206CPJ01201", 5);
                Assert.True(TestEnv.Until(() => ServerStatus("C00000005206CPJ01201") == 5));
            });
        }

        [Fact]
        public void RevertOfCutCardGoesBackToPrinted()
        {
            TestEnv.UI(delegate
            {
                Assert.True(Cut("C00000005207CPA00101", "CPA001"));
                Isolations("scRevertCut_Click");
                Read("corte", "1C00000005207CPA00101");
                Read("lectCodigoPuntoCorte", "CPA001");
                // The revert ends with the card at local status 2.
                EndsInFinReposicion("C00000005207CPA00101", 2);
                Assert.True(TestEnv.Until(() => ServerStatus("C00000005207CPA00101") == 2));
            });
        }

        [Fact]
        public void RevertOfCardNotOnTerminalIsRefused()
        {
            TestEnv.UI(delegate
            {
                Isolations("scRevertCut_Click");
                Read("corte", "1C00000005204CPB00101");
                Assert.Equal(new[] { TestEnv.Text("Err_CodeDoesNotExists") }, TestEnv.Messages);
                // Card 5204 is not on the terminal; the refusal also keeps it from being
                // downloaded.
                Assert.Equal(0, DBManager.GetInstance().ExecuteScalar("SELECT count(*) FROM Card WHERE cardId=5204"));
            });
        }

        [Fact]
        public void AlternativeCutPointThenReplenishOnIt()
        {
            TestEnv.UI(delegate
            {
                // No earlier cut: this card is cut at CPB001 as an alternative point, then
                // replenished at the same point.
                Isolations("scAlternativeCutPoint_Click");
                Read("corte", "1C00000005208CPA00201");
                Read("lectCodigoPuntoCorte", "CPB001");
                EndsInFinReposicion("C00000005208CPA00201", 3);
                Assert.True(TestEnv.Until(() => ServerStatus("C00000005208CPA00201") == 3));
                Isolations("scReplenishAlternativeCutPoint_Click");
                Read("corte", "2C00000005208CPA00201");
                Read("lectCodigoPuntoCorte", "CPB001");
                EndsInFinReposicion("C00000005208CPA00201", 5);
                Assert.True(TestEnv.Until(() => ServerStatus("C00000005208CPA00201") == 5));
            });
        }

        [Fact]
        public void TemporalReplenishOfCutCard()
        {
            TestEnv.UI(delegate
            {
                Assert.True(Cut("C00000005209CPA00101", "CPA001"));
                Isolations("scTemporalReplenishment_Click");
                // Temporary replenishment reads the card with the 2 prefix first, then the hung
                // card with the 1 prefix, then the cut point.
                Read("corte", "2C00000005209CPA00101");
                Read("lectTarjetaColgada", "1C00000005209CPA00101");
                Read("lectCodigoPuntoCorte", "CPA001");
                EndsInFinReposicion("C00000005209CPA00101", 7);
                Assert.True(TestEnv.Until(() => ServerStatus("C00000005209CPA00101") == 7));
            });
        }

        [Fact]
        public void RecoveredCardIsRecordedAndSent()
        {
            TestEnv.UI(delegate
            {
                Isolations("scRecover_Click");
                Read("corte", "2C00000005201CPA00101");
                // Only the RecoveredCard message is shown.
                Assert.Equal(new[] { TestEnv.Text("RecoveredCard") }, TestEnv.Messages);
                // Nothing recovered is left waiting to sync, so the record was sent.
                Assert.False(DBManager.GetInstance().HasRecoveredCardsPendingToSync());
            });
        }

        [Fact]
        public void WrongCutPointIsRefusedAndLogged()
        {
            TestEnv.UI(delegate
            {
                // CPA001 is not this card's cut point. The end-of-cut screen does not come up, and
                // the mismatch message is shown. The card stays at status 2, while the refused
                // read is still logged.
                Assert.False(Cut("C00000005202CPA00201", "CPA001"));
                Assert.Equal(new[] { TestEnv.Text("Err_ScannerReading_CodesDoNotMatch") }, TestEnv.Messages);
                Assert.Equal(2, Status("C00000005202CPA00201"));
                Assert.True(DBManager.GetInstance().ExecuteScalar("SELECT count(*) FROM LogScanEvents WHERE cardId=5202") > 0);
            });
        }

        [Fact]
        public void CutBeforeItsDependencyIsRefused()
        {
            TestEnv.UI(delegate
            {
                Isolations("scICuts_Click");
                // Card 5203 is refused with OrderCutWrong as soon as it is read, before any cut
                // point is read.
                Read("corte", "1C00000005203CPB00101");
                Assert.Equal(new[] { TestEnv.Text("OrderCutWrong") }, TestEnv.Messages);
                Assert.Equal(2, Status("C00000005203CPB00101"));
            });
        }

        [Fact]
        public void TheReprintNumberTakesTheDigitsOneToNine()
        {
            TestEnv.UI(delegate
            {
                using (FManualReprintCodeCard f = new FManualReprintCodeCard())
                {
                    // Handled false lets the digit 7 into the text box, while Handled true keeps
                    // the letter out.
                    KeyEventArgs digit = new KeyEventArgs(Keys.D7), letter = new KeyEventArgs(Keys.A);
                    TestEnv.Call(f, "txtCode_KeyDown", f, digit);
                    TestEnv.Call(f, "txtCode_KeyDown", f, letter);
                    Assert.False(digit.Handled);
                    Assert.True(letter.Handled);
                }
            });
        }

        [Fact]
        public void UnknownCardIsRefused()
        {
            TestEnv.UI(delegate
            {
                Isolations("scICuts_Click");
                Read("corte", "1C00000005299CPA00101");
                Assert.Equal(new[] { TestEnv.Text("Err_CodeDoesNotExists") }, TestEnv.Messages);
            });
        }

        [Fact]
        public void RequesterOfAnotherCompanyIsRefused()
        {
            TestEnv.UI(delegate
            {
                // Plant 2 asks for the requester; its requesters are stored as the download screen does.
                Validador.CurrentPlant = DBManager.GetInstance().GetPlantById(2);
                try
                {
                    DBManager.GetInstance().SavePetitioners(NetHelper.WebService.GetAllRequestersByPlant(Validador.CurrentPlant));
                    // The cut does not end in finCorte, because it stops at the requester screen.
                    Assert.False(Cut("C00000005205CPS00101", "CPS001"));
                    Assert.True(TestEnv.Field<FLectIdPetic>(typeof(WindowControl), "lectIdPeticionario").Visible);
                    // Requester 1001 is refused as not belonging to the applicant company, and the
                    // card keeps status 2.
                    Read("lectIdPeticionario", "1001");
                    Assert.Equal(new[] { TestEnv.Text("Err_RequesterDoesNotBelongToApplicantCompany") }, TestEnv.Messages);
                    Assert.Equal(2, Status("C00000005205CPS00101"));
                }
                finally { Validador.CurrentPlant = DBManager.GetInstance().GetPlantById(1); }
            });
        }
    }
}
