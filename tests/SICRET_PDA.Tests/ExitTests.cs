using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace SICRET_PDA.Tests
{
    /// <summary>
    /// The end of the session after the configured inactivity (SemaphoreThread's cycle) and the exit
    /// it runs (WindowControl.ExitApp). It closes the program, so it has a process of its own.
    /// </summary>
    public class ExitTests
    {
        [Fact]
        public void SyncCycleAfterTheInactivityLimitClosesTheProgram()
        {
            Assert.Equal(0, TestEnv.Login("1001", "1111"));
            File.WriteAllText("run.dyj", "");
            TestEnv.UI(delegate
            {
                WindowControl.IrAPrincipal();
                TestEnv.Pump(300);
                Assert.NotEmpty(Application.OpenForms);
                // The main screen counts its activation as the user's last action: the last one is
                // now longer ago than the limit.
                typeof(ActivityMonitor).GetField("m_lastActivity", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, DateTime.Now.AddHours(-Config.maxInactivityHours).AddMinutes(-1));
                SemaphoreThread.GetInstance().DelegateInvoke(null);
            });
            Assert.False(File.Exists("run.dyj"));
            Assert.Equal(0, Application.OpenForms.Count);
        }
    }
}
