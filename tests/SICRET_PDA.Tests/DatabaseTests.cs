/*
 * Checks DBManager against the local database the way the jobs use it. Cards fetched with
 * TestEnv.DownloadCard must be readable through the lookups the screens use. A return saved as a
 * card change must turn the semaphore red until a sync cycle sends it. A cut-point scan must be
 * logged, and a box list saved twice must keep the rows the server still sends. Every test logs in
 * as 1001 and runs its database calls inside TestEnv.UI.
 */
using System.Collections.Generic;
using System.Linq;
using SICRET_PDA.Constants;
using SICRET_PDA.DB;
using SICRET_PDA.Logic;
using SICRET_PDA.Model.Constants;
using SICRET_PDA.SicretPDAWS;
using Xunit;

namespace SICRET_PDA.Tests
{
    /// <summary>The local database through DBManager, as the jobs use it.</summary>
    public class DatabaseTests
    {
        [Fact]
        public void DownloadedCardIsReadBackByTheQueriesTheScreensUse()
        {
            const string code = "C00000005113CPA00201";
            Assert.Equal(0, TestEnv.Login("1001", "1111"));
            // Right after login nothing is pending, so the later semaphore changes come only from
            // this test's own steps.
            Assert.False(DBManager.GetInstance().IsSyncNeeded());
            TestEnv.DownloadCard(code);
            TestEnv.UI(delegate
            {
                // The lower-case code still finds the card, so the lookup by code does not depend
                // on the case of the stored code.
                PDACard card = DBManager.GetInstance().GetCardByCode(code.ToLower());
                Assert.Equal(5113, card.Id);
                Assert.Equal(PDACard.CardStatus.PRINTED, card.Status);
                Assert.True(DBManager.GetInstance().ExistsCardCodeForCurrentPlant(code));
                Assert.Equal(5113, DBManager.GetInstance().GetCardIdByCode(code));
            });
        }

        [Fact]
        public void ReturnRecordedWithSaveToCardChangesIsWhatTheSyncSends()
        {
            const string code = "C00000005114CPA00201";
            Assert.Equal(0, TestEnv.Login("1001", "1111"));
            TestEnv.DownloadCard(code);
            TestEnv.UI(delegate
            {
                PDACard card = DBManager.GetInstance().GetCardByCode(code);
                // The card change is queued for sending, which turns the semaphore RED and puts
                // the card among those to bring back.
                Assert.True(DBManager.GetInstance().SaveToCardChanges(new PDACard[] { card }, true));
                Assert.Equal(SemaphoreStatus.RED, DBManager.GetInstance().GetSemaphoreStatus());
                Assert.Contains(DBManager.GetInstance().GetAllCardsToBringBack(), c => c.CardId == card.Id);

                // Runs one sync cycle directly on this thread; the semaphore is GREEN again only
                // once the queued change has gone.
                SemaphoreThread.GetInstance().DelegateInvoke(null);

                Assert.Equal(SemaphoreStatus.GREEN, DBManager.GetInstance().GetSemaphoreStatus());
            });
        }

        [Fact]
        public void ACutPointScanWithoutCardRecordsItsCutPoint()
        {
            Assert.Equal(0, TestEnv.Login("1001", "1111"));
            TestEnv.DownloadCard("C00000005011CPB00101");
            TestEnv.UI(delegate
            {
                long cutPoint = DBManager.GetInstance().GetCutPointIdByCode("CPB001");
                // The count is taken before and after the scan, so rows other tests left for the
                // same cut point don't affect the result.
                string recorded = "SELECT COUNT(*) FROM LogScanEvents WHERE cutpointId = " + cutPoint;
                int before = DBManager.GetInstance().ExecuteScalar(recorded);
                // Only the cut point code is given, with no card; the new row must still carry the
                // cut point id looked up above.
                DBManager.GetInstance().RegisterLogScanEvent(ScanEventType.CUTPOINT_CODE_CUT, "CPB001", null, null, null, ReadType.CUTPOINT, 0, false);
                Assert.Equal(before + 1, DBManager.GetInstance().ExecuteScalar(recorded));
            });
        }

        [Fact]
        public void CardsInBoxKeepsTheStatusStillSentWhenAnotherStatusOfTheCodeGoes()
        {
            Assert.Equal(0, TestEnv.Login("1001", "1111"));
            TestEnv.UI(delegate
            {
                // Keeps the list the server currently sends, so the end of the test can save it
                // again without the extra box 99 rows.
                List<PDACardsCode_Box> sent = new List<PDACardsCode_Box>(NetHelper.WebService.UpdateBoxInCard(DeviceInfo.GetInstance()));
                PDACardsCode_Box cutRequested = new PDACardsCode_Box { Code = "C00000005199CPA00101", BoxId = 99, CardStatus = PDACard.CardStatus.CUTREQUESTED };
                PDACardsCode_Box printed = new PDACardsCode_Box { Code = cutRequested.Code, BoxId = 99, CardStatus = PDACard.CardStatus.PRINTED };
                // First save: the same code is in box 99 twice, once as CUTREQUESTED and once as
                // PRINTED.
                DBManager.GetInstance().SaveCardsInBox(sent.Concat(new[] { cutRequested, printed }).ToArray());

                // Second save drops only the PRINTED entry; the asserts expect the CUTREQUESTED
                // row of the same code to stay, so rows are told apart by status as well as by
                // code.
                DBManager.GetInstance().SaveCardsInBox(sent.Concat(new[] { cutRequested }).ToArray());

                Assert.Equal(1, DBManager.GetInstance().ExecuteScalar("SELECT count(1) FROM CardsInBox WHERE boxId = 99 AND cardStatus = " + PDACard.CardStatus.CUTREQUESTED));
                Assert.Equal(0, DBManager.GetInstance().ExecuteScalar("SELECT count(1) FROM CardsInBox WHERE boxId = 99 AND cardStatus = " + PDACard.CardStatus.PRINTED));
                // Saves the server's own list again, so box 99 is left as the server sends it.
                DBManager.GetInstance().SaveCardsInBox(sent.ToArray());
            });
        }
    }
}
