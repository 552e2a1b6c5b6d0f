using System.Windows.Forms;
using Xunit;

namespace SICRET_PDA.Tests
{
    /// <summary>What the program reads from its folder at the start, its screens' resources, and the network rule.</summary>
    public class PlatformTests
    {
        [Fact]
        public void ConfigReadsTheShippedFile()
        {
            TestEnv.UI(delegate
            {
                Config.Initialize();
                Assert.EndsWith("/SC_WCF_PDA.svc", Config.url_webService);
                Assert.Equal(PDAModels.FIRST_MODEL, Config.pdaModel);
                Assert.EndsWith("SICRET.sdf", Config.nombre_BD_local);
                // Line 25, the year the server last confirmed (FLogin rewrites it when it changes).
                Assert.Equal(int.Parse(System.IO.File.ReadAllLines(System.IO.Path.Combine(Config.AppDir, "config.txt"))[24]), Config.currentConfigYear);
            });
        }

        [Fact]
        public void TranslationGivesTheSpanishTextOrTheKeyItself()
        {
            TestEnv.UI(delegate
            {
                Assert.Equal("Acceso a la aplicación", Validador.internationalization.TranslateString("Login"));
                Assert.Equal("No_Such_Key", Validador.internationalization.TranslateString("No_Such_Key"));
            });
        }

        [Fact]
        public void ScreenOpenedByWindowControlLoadsItsResources()
        {
            TestEnv.UI(delegate
            {
                WindowControl.GoToEditConfiguration();
                Form shown = null;
                foreach (Form f in Application.OpenForms)
                    if (f is FEditConfiguration)
                        shown = f;
                Assert.NotNull(shown);
                Assert.True(shown.Visible);
                shown.Close();
            });
        }

        [Fact]
        public void SignalRuleFollowsTheTerminalModel()
        {
            PDAModels model = Config.pdaModel;
            int minimum = Config.minSignalStrength;
            try
            {
                // No wireless interface here: the first model trusts the network, the second one
                // needs a phone signal above the configured minimum (the radio gives -60 dBm).
                Config.pdaModel = PDAModels.FIRST_MODEL;
                Assert.True(NetHelper.GetAndCheckSignalStrength());
                Config.pdaModel = PDAModels.SECOND_MODEL;
                Assert.True(NetHelper.GetAndCheckSignalStrength());
                Config.minSignalStrength = -50;
                Assert.False(NetHelper.GetAndCheckSignalStrength());
            }
            finally
            {
                Config.pdaModel = model;
                Config.minSignalStrength = minimum;
            }
        }
    }
}
