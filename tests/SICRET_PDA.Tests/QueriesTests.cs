/*
 * Tests the queries menu and the screens it opens: card filtering, checking works and card
 * dependencies. xUnit creates a new instance for each test. Its constructor logs in, downloads the
 * three seed cards from the web service into the local database and opens the queries screen.
 * Dispose then closes every form the test opened. Buttons are pressed through Control.OnClick, so
 * both the handlers and the DialogResult take effect. Dialogs that block the test are answered
 * from a WinForms timer that ticks inside their message loop. Results on screen are compared with
 * the local database or the server, not with fixed lists.
 */
using System;
using System.Collections.Generic;
using System.Data;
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
    /// Queries, from the queries menu (FPrincipalConsultas) as FPrincipalNuevo opens it. Uses
    /// the seed cards 5301 (cut in progress), 5302 and 5303 (5303 depends on 5301 to cut, on 5302 to
    /// replenish, and shares its ground with 5302).
    /// </summary>
    public class QueriesTests : IDisposable
    {
        /// <summary>
        /// Card codes as they are stored. The tests scan them with a "1" in front.
        /// </summary>
        const string Cut = "C00000005301CPA00101", Free = "C00000005302CPA00201", Dependant = "C00000005303CPG00101";

        /// <summary>
        /// The forms already open before the test, so Dispose closes only those the test added.
        /// </summary>
        List<Form> before;

        public QueriesTests()
        {
            Assert.Equal(0, TestEnv.Login("1001", "1111"));
            TestEnv.UI(delegate
            {
                before = Application.OpenForms.Cast<Form>().ToList();
                // The download asks for exactly these three cards for the current staff, plant and
                // device, with the other options passed as false or null.
                PDACutPointCardDownload r = NetHelper.WebService.DownloadCardsToPDA(false, false, false, null, false, null, null, null,
                    new string[] { Cut, Free, Dependant }, null, null, DeviceInfo.GetInstance(), Validador.CurrentStaff.Id, Validador.CurrentPlant.Id, true, true, null, false, false);
                // All three cards must come back, or the later checks would have no cards to find.
                Assert.Equal(3, r.Cards.Length);
                // The cards are stored locally because the filters read the local Card table.
                DBManager.GetInstance().InsertCutPointCardDownload(r);
                WindowControl.IrAPantallaConsultas();
            });
        }

        public void Dispose()
        {
            TestEnv.UI(delegate
            {
                // ToList copies the forms first, since closing a form changes
                // Application.OpenForms during the loop.
                foreach (Form f in Application.OpenForms.Cast<Form>().Except(before).ToList())
                    f.Close();
            });
        }

        /// <summary>Clicks the form's button as a tap does (its handlers, then its DialogResult).</summary>
        static void Click(Form f, string button) =>
            typeof(System.Windows.Forms.Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(TestEnv.Field<object>(f, button), new object[] { EventArgs.Empty });

        /// <summary>The newest shown form of type T, once the condition holds.</summary>
        static T Wait<T>(Func<T, bool> ready = null) where T : Form
        {
            // LastOrDefault takes the newest match because OpenForms keeps forms in opening order.
            // Hidden forms are ignored.
            Func<T> find = () => Application.OpenForms.OfType<T>().LastOrDefault(x => x.Visible && (ready == null || ready(x)));
            // The form's type name is the message if the wait fails.
            Assert.True(TestEnv.Until(() => find() != null), typeof(T).Name);
            // Searches again, since the form found during the wait is not kept.
            return find();
        }

        /// <summary>Waits until the form, once activated, holds its scanner.</summary>
        static void Reading<T>() where T : Form => Wait<T>(f => TestEnv.Field<object>(f, "barcodeScanner") != null);

        /// <summary>Codes of the plant's local cards that meet the condition, as the list orders them.</summary>
        static List<string> Local(string condition)
        {
            List<string> codes = new List<string>();
            // The condition is pasted into the SQL as written. Only plant 1's cards are read,
            // sorted by code descending to match the list.
            using (var r = DBManager.GetInstance().Query("SELECT code FROM Card WHERE locationPlant = 1 AND " + condition + " ORDER BY code DESC"))
                while (r.Read()) codes.Add(r.GetString(0).Trim());
            return codes;
        }

        /// <summary>
        /// Reads the grid's DataTable rather than its painted cells and trims padded values. Column
        /// 0 is the code.
        /// </summary>
        static List<string> Codes(DataGrid grid, int column = 0) =>
            ((DataTable)grid.DataSource).Rows.Cast<DataRow>().Select(r => r[column].ToString().Trim()).ToList();

        [Fact]
        public void FilterByStatusListsExactlyTheMatchingDownloadedCards()
        {
            TestEnv.UI(delegate
            {
                // The constructor opened the queries screen, and Wait returns it once it is
                // visible.
                Click(Wait<FPrincipalConsultas>(), "scCheckCards");
                FRequestFilter filter = Wait<FRequestFilter>();
                ((CheckBox)TestEnv.Field<object>(filter, "chkAllStatus")).Checked = false;
                ((CheckBox)TestEnv.Field<object>(filter, "chkCut")).Checked = true;
                Click(filter, "btnAccept");
                // The results screen fills its grid after it appears, so the wait holds out until
                // DataSource is set.
                DataGrid grid = (DataGrid)TestEnv.Field<object>(Wait<FShowCardsFiltered>(f => ((DataGrid)TestEnv.Field<object>(f, "dataGrid1")).DataSource != null), "dataGrid1");

                List<string> shown = Codes(grid);
                Assert.Contains(Cut, shown);
                Assert.DoesNotContain(Free, shown);
                // With only the Cut box checked, the grid shows exactly the local cards with
                // status 3 or 4, in the same order.
                Assert.Equal(Local("status IN (3, 4)"), shown);
            });
        }

        [Fact]
        public void FilterThatMatchesNothingShowsNoCards()
        {
            TestEnv.UI(delegate
            {
                Click(Wait<FPrincipalConsultas>(), "scCheckCards");
                FRequestFilter filter = Wait<FRequestFilter>();
                ((ListView)TestEnv.Field<object>(filter, "lstFunctionalLocations")).Items.Add("Sin ubicacion");
                Click(filter, "btnAccept");
                FShowCardsFiltered shown = Wait<FShowCardsFiltered>(f => ((DataGrid)TestEnv.Field<object>(f, "dataGrid1")).DataSource != null);
                Assert.Empty(Codes((DataGrid)TestEnv.Field<object>(shown, "dataGrid1")));
                // The count label shows zero in parentheses.
                Assert.Equal("(0)", ((Label)TestEnv.Field<object>(shown, "lblCutCount")).Text);
            });
        }

        [Fact]
        public void WrongThenUnknownWorkCodeEachGetOneAnswer()
        {
            TestEnv.UI(delegate
            {
                Click(Wait<FPrincipalConsultas>(), "scCheckGenerations");
                Reading<FCheckGeneration>();
                // Cleared once the screen is reading, so only the answers to the two scans remain.
                TestEnv.Messages.Clear();
                // A code that is not a work opens a new check screen in front (WindowControl.GoToCheckGeneration):
                // from then on each scan is that screen's alone.
                TestEnv.Scan("CJ-0000001");
                // Two visible check screens are expected: the one from the menu and the new one in
                // front.
                Assert.True(TestEnv.Until(() => Application.OpenForms.OfType<FCheckGeneration>().Count(f => f.Visible) == 2), "new check screen");
                TestEnv.Scan("WORK9999");
                // No form appears to wait on, so a fixed pump gives the second answer time to
                // arrive.
                TestEnv.Pump(1500);
                // The order matters: first the answer to the wrong code, then the answer to the
                // unknown work.
                Assert.Equal(new[] { "El código de trabajo leído no es correcto", "El trabajo no existe" }, TestEnv.Messages);
            });
        }

        [Fact]
        public void KnownWorkCodeShowsTheWorkFromTheServer()
        {
            string description = null, header = null; List<string> cards = null;
            TestEnv.UI(delegate
            {
                Click(Wait<FPrincipalConsultas>(), "scCheckGenerations");
                Reading<FCheckGeneration>();
                // The info dialog is read and accepted from a timer, which keeps ticking while the
                // dialog's message loop runs.
                Timer reader = new Timer { Interval = 50 };
                reader.Tick += delegate
                {
                    FGenerationInfo info = Application.OpenForms.OfType<FGenerationInfo>().FirstOrDefault(f => f.Visible);
                    // Until the dialog is painted its Accept button does nothing, so the tick
                    // returns and tries again.
                    if (info == null || !Painted(info)) return;
                    // Stopped first so that a later tick does not read the dialog twice.
                    reader.Stop();
                    description = ((Label)TestEnv.Field<object>(info, "lblGenerationDescription")).Text;
                    DataGrid grid = (DataGrid)TestEnv.Field<object>(info, "gridGenerationCards");
                    // The header comes from the table style named after the DataTable, which is
                    // the column label the user sees.
                    header = grid.TableStyles[((DataTable)grid.DataSource).TableName].GridColumnStyles[0].HeaderText;
                    cards = Codes(grid);
                    Click(info, "btnAccept");
                };
                reader.Start();
                TestEnv.Scan("WORK0002");
                // The test is done once the cards have been read and no info dialog is still
                // shown.
                Assert.True(TestEnv.Until(() => cards != null && !Application.OpenForms.OfType<FGenerationInfo>().Any(f => f.Visible)), "FGenerationInfo");
                reader.Dispose();
            });
            // The values read on screen are compared, off the UI thread, with the server's own
            // answer for the same work.
            PDAWorkInfo work = NetHelper.WebService.GetWorkInfo("WORK0002");
            Assert.Equal(work.Description, description);
            Assert.Equal(work.cards.Select(c => c.Code), cards);
            // The column header is the translated text for "Code".
            Assert.Equal(TestEnv.Text("Code"), header);
        }

        [Fact]
        public void CardDependenciesListWhatTheServerHolds()
        {
            TestEnv.UI(delegate
            {
                Click(Wait<FPrincipalConsultas>(), "scCheckDependencies");
                Reading<FDependencies>();
                TestEnv.Scan("1" + Dependant);
                FDependenciesInfo info = Wait<FDependenciesInfo>();
                Assert.Equal(NetHelper.WebService.GetCutDependantCardsInfo(5303).Select(c => c.Code), Codes((DataGrid)TestEnv.Field<object>(info, "gridCut")));
                Assert.Equal(NetHelper.WebService.GetReplenishmentDependantCardsInfo(5303).Select(c => c.Code), Codes((DataGrid)TestEnv.Field<object>(info, "gridRep")));
                Assert.Equal(NetHelper.WebService.GetSharedGroundCardsInfo(5303).Select(c => c.Code), Codes((DataGrid)TestEnv.Field<object>(info, "grdGrounds")));
                // Besides matching the server, the grids hold exactly the seed cards'
                // dependencies.
                Assert.Equal(new[] { Cut }, Codes((DataGrid)TestEnv.Field<object>(info, "gridCut")));
                Assert.Equal(new[] { Free }, Codes((DataGrid)TestEnv.Field<object>(info, "gridRep")));
                Assert.Equal(new[] { Free }, Codes((DataGrid)TestEnv.Field<object>(info, "grdGrounds")));
                // The second column of the cut grid holds the status text.
                Assert.Equal("Corte en curso", ((DataTable)((DataGrid)TestEnv.Field<object>(info, "gridCut")).DataSource).Rows[0][1]);
            });
        }

        [Fact]
        public void CardWithoutDependenciesSaysSo()
        {
            TestEnv.UI(delegate
            {
                Click(Wait<FPrincipalConsultas>(), "scCheckDependencies");
                Reading<FDependencies>();
                TestEnv.Messages.Clear();
                TestEnv.Scan("1" + Cut);
                // The message has to appear, and no info screen may open.
                Assert.True(TestEnv.Until(() => TestEnv.Messages.Contains("La tarjeta no tiene dependencias")), "no-dependencies message");
                Assert.Empty(Application.OpenForms.OfType<FDependenciesInfo>());
            });
        }

        /// <summary>An image button acts on its dialog only once it has been painted.</summary>
        static bool Painted(Form f) => TestEnv.Field<object>(TestEnv.Field<object>(f, "btnAccept"), "m_parentForm") != null;

        /// <summary>Picks in the filter's picker the row whose first column is the text, and accepts.</summary>
        static void Pick(FRequestFilter filter, string button, string text)
        {
            // Uses the same timer approach as the work check, because the picker that the click
            // opens blocks until it is accepted.
            Timer picker = new Timer { Interval = 50 };
            picker.Tick += delegate
            {
                FRecordSelectionListView view = Application.OpenForms.OfType<FRecordSelectionListView>().FirstOrDefault(f => f.Visible);
                // The tick waits until the picker is shown and painted.
                if (view == null || !Painted(view)) return;
                picker.Stop();
                ListView rows = (ListView)TestEnv.Field<object>(view, "lvItems");
                // Checks only the row whose text matches and unchecks all the others.
                foreach (ListViewItem row in rows.Items) row.Checked = row.Text == text;
                Click(view, "btnAccept");
            };
            picker.Start();
            Click(filter, button);
            // Disposed once the click returns after the picker closes.
            picker.Dispose();
        }

        [Fact]
        public void FilterByPickedFunctionalLocationListsItsCards()
        {
            TestEnv.UI(delegate
            {
                Click(Wait<FPrincipalConsultas>(), "scCheckCards");
                FRequestFilter filter = Wait<FRequestFilter>();
                Pick(filter, "btnAddFunctionalLocation", "Turbinas");
                Click(filter, "btnAccept");
                List<string> shown = Codes((DataGrid)TestEnv.Field<object>(Wait<FShowCardsFiltered>(f => ((DataGrid)TestEnv.Field<object>(f, "dataGrid1")).DataSource != null), "dataGrid1"));
                // The cards listed for "Turbinas" match the local cards in that location, in the
                // same order.
                Assert.Equal(Local("functionalLocationDescription = 'Turbinas'"), shown);
                // Every card shown is one of the three seed cards.
                Assert.Subset(new HashSet<string>(shown), new HashSet<string> { Cut, Free, Dependant });
            });
        }

        [Fact]
        public void FilterByScannedCodesListsThoseCards()
        {
            TestEnv.UI(delegate
            {
                Click(Wait<FPrincipalConsultas>(), "scCheckCards");
                FRequestFilter filter = Wait<FRequestFilter>(f => TestEnv.Field<object>(f, "barcodeScanner") != null);
                ((TabControl)TestEnv.Field<object>(filter, "tbcFilters")).SelectedIndex = 1;
                TestEnv.Scan("1" + Cut);
                TestEnv.Scan("1" + Free);
                // Both scans must be listed before Accept is pressed.
                Assert.True(TestEnv.Until(() => ((ListView)TestEnv.Field<object>(filter, "lstReadCards")).Items.Count == 2), "read cards");
                Click(filter, "btnAccept");
                List<string> shown = Codes((DataGrid)TestEnv.Field<object>(Wait<FShowCardsFiltered>(f => ((DataGrid)TestEnv.Field<object>(f, "dataGrid1")).DataSource != null), "dataGrid1"));
                // The codes are sorted descending, so 5302 (Free) comes before 5301 (Cut), even
                // though Cut was scanned first.
                Assert.Equal(new[] { Free, Cut }, shown);
            });
        }
    }
}
