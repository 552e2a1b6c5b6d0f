using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SICRET_PDA.SicretPDAWS;
using Xunit;

namespace SICRET_PDA.Tests
{
    /// <summary>Grounds and padlocks, subordinated works, team box and work checks (seed: WORK0013..16, CAJA013).</summary>
    public class GroundAndWorkTests
    {
        static void Call(object form, string method, params object[] args)
        {
            form.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args.Length > 0 ? args : new object[] { null, EventArgs.Empty });
        }

        static T Open<T>() where T : Form
        {
            return Application.OpenForms.OfType<T>().LastOrDefault(f => f.Visible);
        }

        /// <summary>Pumps the UI thread until the condition holds (at most 15 s).</summary>
        static bool Until(Func<bool> condition)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition() && watch.ElapsedMilliseconds < 15000)
                TestEnv.Pump(100);
            return condition();
        }

        static int ServerStatus(string work, string code)
        {
            return NetHelper.WebService.GetWorkInfo(work).cards.First(c => c.Code == code).Status;
        }

        static string T(string key)
        {
            return Validador.internationalization.TranslateString(key);
        }

        [Fact]
        public void GroundApplyThenLockChangesTheCardOnTheServer()
        {
            const string code = "C00000005131CPG00101";
            Assert.Equal(0, TestEnv.Login("1001", "1111"));
            TestEnv.UI(delegate
            {
                TestEnv.Answer = DialogResult.OK;
                Call(new FPrincipalTierras(), "scApplyGround_Click");
                Assert.True(Until(() => Open<FLectGroundCards>() != null));
                Call(Open<FLectGroundCards>(), "ReadCode", "3" + code);
                Assert.True(Until(() => ServerStatus("WORK0013", code) == PDACard.CardStatus.CUTTED), string.Join("|", TestEnv.Messages) + " local " + DB.DBManager.GetInstance().GetCardByCodeAndPlant(code)?.Status);

                Call(new FPrincipalTierras(), "scLock_Click");
                Assert.True(Until(() => Open<FLectGroundCards>() != null));
                Call(Open<FLectGroundCards>(), "ReadCode", "4" + code);
                Assert.True(Until(() => ServerStatus("WORK0013", code) == PDACard.CardStatus.GROUNDLOCK_REQUESTED));
                Assert.Equal(PDACard.CardStatus.GROUNDLOCK_REQUESTED, DB.DBManager.GetInstance().GetCardByCodeAndPlant(code).Status);
            });
        }
    }
}
