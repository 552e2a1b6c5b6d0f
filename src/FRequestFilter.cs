/*
 * Lets the user choose filters for downloading cards in one of two ways: build advanced criteria
 * (functional locations, requester companies, energies, boxes and card statuses) or scan card
 * barcodes. It then opens FShowCardsFiltered with those criteria and closes itself. Two flat radio
 * buttons stand in for the tab headers and are kept in step with the TabControl in both
 * directions. The barcode scanner is fetched and subscribed on each activation, stopped unless the
 * code-reading tab is selected, started when that tab is chosen, and terminated on deactivation.
 * Each add button loads its full option list from DBManager once, offers only entries not already
 * listed through FRecordSelectionListView, and appends the picks; remove buttons delete checked
 * rows.
 */
namespace SICRET_PDA
{
    using Microsoft.WindowsCE.Forms;
    using SICRET_PDA.DB;
    using SICRET_PDA.Modules.Barcoding;
    using SICRET_PDA.SicretPDAWS;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    public class FRequestFilter : Form
    {
        /// <summary>
        /// Assigned in the Activated handler, replaced on every activation and null before the
        /// first one.
        /// </summary>
        private BarcodeScanner barcodeScanner;
        /// <summary>
        /// Owns the SC_ImageButton and SC_FlatRadioButton instances created in InitializeComponent
        /// and is disposed with the form.
        /// </summary>
        private IContainer components = null;
        public List<PDACard> cardsFiltered;
        private SC_ImageButton btnAccept;
        private SC_ImageButton btnAddBox;
        private SC_ImageButton btnAddCompany;
        private SC_ImageButton btnAddEnergy;
        private SC_ImageButton btnAddFunctionalLocation;
        private SC_ImageButton btnCancel;
        private SC_ImageButton btnRemoveBox;
        private SC_ImageButton btnRemoveCard;
        private SC_ImageButton btnRemoveCompany;
        private SC_ImageButton btnRemoveEnergy;
        private SC_ImageButton btnRemoveFunctionalLocation;
        private CheckBox chkAllStatus;
        private CheckBox chkCut;
        private CheckBox chkEndCut;
        private CheckBox chkInitial;
        private CheckBox chkTemporalRep;
        private CheckBox checkBox1;
        private CheckBox checkBox2;
        private CheckBox checkBox3;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private ColumnHeader columnHeader5;
        private ContextMenu contextMenu1;
        private Label lblAllCards;
        private Label lblBoxes;
        private Label lblCardCount;
        private Label lblCompanies;
        private Label lblEnergies;
        private Label lblFunctionalLocations;
        private Label lblReadCards;
        /// <summary>
        /// Lazy caches of the selectable boxes, companies, energies and functional locations,
        /// filled from DBManager on the first click of the matching add button and reused
        /// afterwards, so database changes made while this form is open are not seen.
        /// </summary>
        private List<SicretPDAWS.PDABox> lstAllBoxes = null;
        private List<SicretPDAWS.PDACompany> lstAllCompanies = null;
        private List<SicretPDAWS.PDASupplyType> lstAllEnergies = null;
        private List<string> lstAllFunLoc = null;
        private ListView lstBoxes;
        private ListView lstCompanies;
        private ListView lstEnergies;
        private ListView lstFunctionalLocations;
        private ListView lstReadCards;
        private Panel pnlCardStatusInnerAdv;
        private Panel pnlCardStatusOuterAdv;
        private Panel pnlFooter;
        private Panel pnlNorthExpand;
        private Panel pnlNorthSeparator;
        private Panel pnlSeparator;
        private Panel pnlSouthBtnContainer;
        private Panel pnlSouthContainer;
        private Panel pnlTabReplacement;
        private SC_FlatRadioButton rbAdvFilter;
        private SC_FlatRadioButton rbCodeRead;
        private TabControl tbcFilters;
        private TabPage tbAdvancedFilter;
        private TabPage tbCodeReading;
        private ColumnHeader nAMR;


        public FRequestFilter()
        {
            this.InitializeComponent();
            ActivityMonitor.NotifyAction();
            this.lstCompanies.Items.Clear();
            this.lstReadCards.Items.Clear();
            this.lstFunctionalLocations.Items.Clear();
            this.lstBoxes.Items.Clear();
            this.lstEnergies.Items.Clear();
            // Setting Checked raises CheckStateChanged, already wired in InitializeComponent, so
            // the four status checkboxes start disabled and unchecked.
            this.chkAllStatus.Checked = true;
            // Runs last so the translated texts replace the captions set by the designer.
            this.Translate();
        }

        /// <summary>
        /// Looks up each visible caption through Validador.internationalization; each radio button
        /// and the tab page it replaces share one translated string through chained assignment.
        /// </summary>
        private void Translate()
        {
            this.Text = Validador.internationalization.TranslateString("Titles_DownloadCards");
            this.lblReadCards.Text = Validador.internationalization.TranslateString("Filters_ReadCards");
            this.lblFunctionalLocations.Text = Validador.internationalization.TranslateString("Filters_CutPointFuncLocs");
            this.lblCompanies.Text = Validador.internationalization.TranslateString("Filters_RequesterCompanies");
            this.lblEnergies.Text = Validador.internationalization.TranslateString("Filters_Energies");
            this.lblBoxes.Text = Validador.internationalization.TranslateString("Filters_Boxes");
            this.lblAllCards.Text = Validador.internationalization.TranslateString("Filters_AllCards");
            this.chkCut.Text = Validador.internationalization.TranslateString("Filters_CutProgress");
            this.chkEndCut.Text = Validador.internationalization.TranslateString("Filters_EndCut");
            this.chkInitial.Text = Validador.internationalization.TranslateString("Filters_Initial");
            this.chkTemporalRep.Text = Validador.internationalization.TranslateString("Filters_TemporalReplenishment");
            this.rbAdvFilter.Text = this.tbAdvancedFilter.Text = Validador.internationalization.TranslateString("Filters_Advanced");
            this.rbCodeRead.Text = this.tbCodeReading.Text = Validador.internationalization.TranslateString("Filters_CodeReading");

        }

        /// <summary>
        /// Closes without opening a result form, so the filters built so far are discarded with the
        /// form.
        /// </summary>
        private void ibtnCancel_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        /// <summary>
        /// Shared by both flat radio buttons: it reacts only to a button becoming checked and
        /// selects the matching page by looking up its index, so reordering the tab pages does not
        /// break it. The reverse sync is in tbcFilters_SelectedIndexChanged.
        /// </summary>
        private void replacementTabs_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            SC_FlatRadioButton button = (SC_FlatRadioButton)sender;
            if (button.Checked)
            {
                if (button.Equals(this.rbAdvFilter))
                {
                    this.tbcFilters.SelectedIndex = this.tbcFilters.TabPages.IndexOf(this.tbAdvancedFilter);
                }
                else if (button.Equals(this.rbCodeRead))
                {
                    this.tbcFilters.SelectedIndex = this.tbcFilters.TabPages.IndexOf(this.tbCodeReading);
                }
            }
        }

        /// <summary>
        /// Chooses the filter mode from the selected tab, not from the radio buttons, collects list
        /// contents into arrays and opens FShowCardsFiltered non-modally with Show. Empty lists
        /// yield empty arrays rather than null.
        /// </summary>
        private void btnAccept_Click(object sender, EventArgs e)
        {
            Control.WaitCursor(true);
            if (this.tbcFilters.TabPages[this.tbcFilters.SelectedIndex].Equals(this.tbAdvancedFilter))
            {
                List<string> functionalLocations = new List<string>();
                foreach (ListViewItem item in this.lstFunctionalLocations.Items)//Carga lista con las descripciones de las ubicaciones tecnicas
                {
                    functionalLocations.Add(item.Text);
                }
                // Company ids come from the PDACompany objects kept in each row's Tag by
                // AddDataSetListView, not from the visible text.
                List<long> companyIds = new List<long>();

                foreach (ListViewItem item in this.lstCompanies.Items)
                {
                    companyIds.Add(((PDACompany)item.Tag).Id);
                }
                List<int> cardStatuses = new List<int>();
                // Statuses are collected only when the all-status box is unchecked, and otherwise
                // the array stays empty; it is also empty if no status box is ticked. Codes follow
                // the order of the checks below, not their value: Initial plus End Cut gives {5,
                // 1, 2}.
                if (!this.chkAllStatus.Checked)
                {
                    if (this.chkCut.Checked)
                    {
                        cardStatuses.Add(3);
                        cardStatuses.Add(4);
                    }
                    if (this.chkEndCut.Checked)
                    {
                        cardStatuses.Add(5);
                    }
                    if (this.chkInitial.Checked)
                    {
                        cardStatuses.Add(1);
                        cardStatuses.Add(2);
                    }
                    if (this.chkTemporalRep.Checked)
                    {
                        cardStatuses.Add(7);
                        cardStatuses.Add(6);
                    }
                }
                // Boxes and energies follow the same Tag pattern as companies, cast to PDABox and
                // PDASupplyType.
                List<int> boxIds = new List<int>();
                foreach (ListViewItem item in this.lstBoxes.Items)
                {
                    boxIds.Add(((PDABox)item.Tag).Id);
                }
                List<int> energyIds = new List<int>();
                foreach (ListViewItem item in this.lstEnergies.Items)
                {
                    energyIds.Add(((PDASupplyType)item.Tag).Id);
                }
                Control.WaitCursor(false);
                new FShowCardsFiltered(functionalLocations.ToArray(), companyIds.ToArray(), cardStatuses.ToArray(), boxIds.ToArray(), energyIds.ToArray(), true).Show();
            }
            else
            {
                // Read codes are taken from the row text, which ReadCardCode sets to the code
                // returned by CodesManager.
                List<string> readCardCodes = new List<string>();
                foreach (ListViewItem item in this.lstReadCards.Items)
                {
                    readCardCodes.Add(item.Text);
                }
                Control.WaitCursor(false);
                new FShowCardsFiltered(readCardCodes.ToArray(), true).Show();
            }


            // This form closes right after the results form is shown, so another search needs a
            // new filter form.
            base.Close();
        }

        /// <summary>
        /// Stops the scanner on every tab change and restarts it only for the code-reading tab, so
        /// scans are not collected while the advanced tab is shown. The Checked guard skips
        /// re-checking a radio button that is already checked, as happens when the change came from
        /// that button.
        /// </summary>
        private void tbcFilters_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.barcodeScanner.Stop();
            if (this.tbcFilters.TabPages[this.tbcFilters.SelectedIndex].Equals(this.tbCodeReading))
            {
                this.barcodeScanner.Start();
                if (!rbCodeRead.Checked)
                    rbCodeRead.SetChecked();
            }
            else if (this.tbcFilters.TabPages[this.tbcFilters.SelectedIndex].Equals(this.tbAdvancedFilter))
            {
                if (!rbAdvFilter.Checked)
                    rbAdvFilter.SetChecked();
            }
        }

        /// <summary>
        /// Terminate releases the scanner whenever the form loses focus, for example when a modal
        /// selection dialog opens; Activated then fetches and subscribes a new one.
        /// </summary>
        private void FFiltrosDescarga_Deactivate(object sender, EventArgs e)
        {
            this.barcodeScanner.Terminate();
        }

        /// <summary>
        /// Runs on every activation, including a return from a selection dialog. It gets the
        /// scanner from BarcodeScannerFacade, hooks BarcodeScan, stops scanning unless the
        /// code-reading tab is selected, and resizes the two top lists.
        /// </summary>
        private void FFiltrosDescarga_Activated(object sender, EventArgs e)
        {
            this.barcodeScanner = BarcodeScannerFacade.GetBarcodeScanner();
            this.barcodeScanner.BarcodeScan += new BarcodeScanner.BarcodeScanEventHandler(this.barcodeScanner_BarcodeScan);
            if (!this.tbcFilters.TabPages[this.tbcFilters.SelectedIndex].Equals(this.tbCodeReading))
            {
                this.barcodeScanner.Stop();
            }
            Redimension_FRequestFilter(pnlNorthExpand, lstEnergies, lstBoxes);
        }

        /// <summary>
        /// Sets both lists to the panel height minus 19, leaving room for the labels above them.
        /// With the designer height of 68 each list becomes 49 high, spanning Y 14 to 63. The panel
        /// is docked to fill, so its real height is known only after layout, which is why this runs
        /// on activation.
        /// </summary>
        private void Redimension_FRequestFilter(Panel pnl, ListView lst1, ListView lst2)
        {
            int h = pnl.Height;
            lst1.Height = h - 19;
            lst2.Height = h - 19;
        }

        /// <summary>
        /// Ignores scans that arrive while another tab is selected, a second guard beside stopping
        /// the scanner.
        /// </summary>
        private void barcodeScanner_BarcodeScan(object sender, BarcodeScannerEventArgs e)
        {
            if (this.tbcFilters.TabPages[this.tbcFilters.SelectedIndex].Equals(this.tbCodeReading))
            {
                this.ReadCardCode(e.Data);
            }
        }

        /// <summary>
        /// Converts the raw scan with CodesManager and appends it only if no row already has that
        /// text, so scanning the same card twice keeps one row. The count label is refreshed even
        /// for a duplicate, so it stays equal to the number of rows.
        /// </summary>
        private void ReadCardCode(string code)
        {
            string cardCode = CodesManager.GetCardCodeFromReadCardCode(code);
            bool alreadyAdded = false;
            foreach (ListViewItem item in this.lstReadCards.Items)
            {
                if (item.Text == cardCode)
                    alreadyAdded = true;
            }
            if (!alreadyAdded)
            {

                ListViewItem lvi = new ListViewItem(cardCode);
                lvi.Tag = cardCode;
                this.lstReadCards.Items.Add(lvi);
            }
            this.lblCardCount.Text = "(" + this.lstReadCards.Items.Count + ")";
        }

        private void btnRemoveCard_Click(object sender, EventArgs e)//Filtros de descarga
        {
            this.RemoveCheckedListViewItems(this.lstReadCards);
            // Recounts after removal so the label matches the count kept by ReadCardCode.
            this.lblCardCount.Text = "(" + this.lstReadCards.Items.Count + ")";
        }

        /// <summary>
        /// Offers a copy of the cached companies minus one Equal entry per listed row Tag; the
        /// dialog shows Name and CompanyId columns. On OK the returned objects become rows through
        /// AddDataSetListView. The dialog is disposed in finally even if showing it throws.
        /// </summary>
        private void btnAddCompany_Click(object sender, EventArgs e)//Filtros de descarga
        {
            List<object> companies;
            string[] list = new string[] { "Name", "CompanyId" };
            if (this.lstAllCompanies == null)
            {
                lstAllCompanies = new List<PDACompany>(DBManager.GetInstance().GetAllCompaniesWithCards());
            }
            List<PDACompany> availableCompanies = new List<PDACompany>(this.lstAllCompanies);

            foreach (ListViewItem item in this.lstCompanies.Items)
            {
                availableCompanies.Remove(((PDACompany)item.Tag));
            }
            FRecordSelectionListView view = new FRecordSelectionListView(Validador.internationalization.TranslateString("Company"), availableCompanies.ToArray(), list);
            try
            {
                view.ShowDialog();
                if (view.DialogResult == DialogResult.OK)
                {
                    companies = view.listReturn;
                    this.AddDataSetListView(companies, this.lstCompanies);
                }
                view.Close();
            }
            finally
            {
                if (view != null)
                {
                    ((IDisposable)view).Dispose();
                }
            }
        }

        private void btnRemoveCompany_Click(object sender, EventArgs e)
        {
            this.RemoveCheckedListViewItems(this.lstCompanies);
        }

        /// <summary>
        /// This cache holds plain description strings, so these rows carry no Tag and are matched
        /// by text.
        /// </summary>
        private void btnAddLocation_Click(object sender, EventArgs e)
        {
            if (this.lstAllFunLoc == null)
                this.lstAllFunLoc = new List<string>(DBManager.GetInstance().GetAllFunctionalLocationDescriptionsOnRequest());

            SelectFunctionalLocations();
        }
        /// <summary>
        /// Follows the same dialog flow as the other add buttons, but builds rows directly from the
        /// returned strings, because AddDataSetListView needs objects with a Name field.
        /// </summary>
        private void SelectFunctionalLocations()
        {
            List<object> functionalLocations;
            string[] list = new string[] { "Description" };
            List<string> availableFunctionalLocations = new List<string>(this.lstAllFunLoc);

            foreach (ListViewItem item in this.lstFunctionalLocations.Items)
            {
                availableFunctionalLocations.Remove(item.Text);
            }
            FRecordSelectionListView view = new FRecordSelectionListView(Validador.internationalization.TranslateString("FunctionalLocation"), availableFunctionalLocations.ToArray(), list);
            try
            {
                view.ShowDialog();
                if (view.DialogResult == DialogResult.OK)
                {
                    functionalLocations = view.listReturn;

                    foreach (string funLoc in functionalLocations)
                    {
                        ListViewItem lvItem = new ListViewItem(funLoc);
                        lstFunctionalLocations.Items.Add(lvItem);
                    }
                }
                view.Close();
            }
            finally
            {
                if (view != null)
                {
                    ((IDisposable)view).Dispose();
                }
            }
        }

        private void btnRemoveLocation_Click(object sender, EventArgs e)
        {
            this.RemoveCheckedListViewItems(this.lstFunctionalLocations);
        }

        /// <summary>
        /// Follows the company flow with PDASupplyType records from GetAllSupplyTypesInCards, shown
        /// by Name only.
        /// </summary>
        private void btnAddEnergy_Click(object sender, EventArgs e)
        {
            List<object> energies;
            string[] list = new string[] { "Name" };
            if (this.lstAllEnergies == null)
            {
                lstAllEnergies = new List<PDASupplyType>(DBManager.GetInstance().GetAllSupplyTypesInCards());
            }
            List<PDASupplyType> availableEnergies = new List<PDASupplyType>(this.lstAllEnergies);

            foreach (ListViewItem item in this.lstEnergies.Items)
            {
                availableEnergies.Remove(((PDASupplyType)item.Tag));
            }
            FRecordSelectionListView view = new FRecordSelectionListView(Validador.internationalization.TranslateString("Filters_Energies"), availableEnergies.ToArray(), list);
            try
            {
                view.ShowDialog();
                if (view.DialogResult == DialogResult.OK)
                {
                    energies = view.listReturn;
                    this.AddDataSetListView(energies, this.lstEnergies);
                }
                view.Close();
            }
            finally
            {
                if (view != null)
                {
                    ((IDisposable)view).Dispose();
                }
            }
        }

        private void btnRemoveEnergy_Click(object sender, EventArgs e)
        {
            this.RemoveCheckedListViewItems(this.lstEnergies);
        }

        /// <summary>
        /// Follows the company flow with PDABox records from GetAllBoxesInCards, shown with Name
        /// and ZoneName columns.
        /// </summary>
        private void btnAddBox_Click(object sender, EventArgs e)
        {
            List<object> boxes;
            string[] list = new string[] { "Name", "ZoneName" };
            if (this.lstAllBoxes == null)
            {
                lstAllBoxes = new List<PDABox>(DBManager.GetInstance().GetAllBoxesInCards());
            }
            List<PDABox> availableBoxes = new List<PDABox>(this.lstAllBoxes);

            foreach (ListViewItem item in this.lstBoxes.Items)
            {
                availableBoxes.Remove(((PDABox)item.Tag));
            }
            FRecordSelectionListView view = new FRecordSelectionListView(Validador.internationalization.TranslateString("Box"), availableBoxes.ToArray(), list);
            try
            {
                view.ShowDialog();
                if (view.DialogResult == DialogResult.OK)
                {
                    boxes = view.listReturn;
                    this.AddDataSetListView(boxes, this.lstBoxes);
                }
                view.Close();
            }
            finally
            {
                if (view != null)
                {
                    ((IDisposable)view).Dispose();
                }
            }
        }

        private void btnRemoveBox_Click(object sender, EventArgs e)
        {
            this.RemoveCheckedListViewItems(this.lstBoxes);
        }
        /// <summary>
        /// Builds one single-column row per object, reading its public field Name by reflection and
        /// keeping the object in Tag so btnAccept can read the ids later. The types passed here
        /// must declare Name as a field: GetField returns null for a property, and the GetValue
        /// call would then throw.
        /// </summary>
        private void AddDataSetListView(List<object> list, ListView lv)
        {
            List<string> subitems = new List<string>();
            for (int i = 0; i < list.Count; i++)
            {
                object col = new object();
                subitems = new List<string>();
                col = list[i].GetType().GetField("Name").GetValue(list[i]);
                subitems.Add(col.ToString());
                ListViewItem lv_item = new ListViewItem(subitems.ToArray());
                lv_item.Tag = list[i];
                lv.Items.Add(lv_item);
            }
        }

        private ListViewItem ObjectToListViewItem(string text, object tag)
        {
            return new ListViewItem(text) { Tag = tag };
        }

        /// <summary>
        /// Walks backwards so removing a row never shifts the rows not yet visited. With rows A
        /// (checked), B, C (checked), index 2 drops C, index 1 keeps B and index 0 drops A.
        /// </summary>
        private void RemoveCheckedListViewItems(ListView lv)
        {
            for (int i = lv.Items.Count - 1; i >= 0; i--)
            {
                if (lv.Items[i].Checked)
                {
                    lv.Items.Remove(lv.Items[i]);
                }
            }
        }

        /// <summary>
        /// Keeps the four status boxes disabled and cleared while all statuses is on; turning it
        /// off only re-enables them, still unchecked.
        /// </summary>
        private void chkAllStatus_CheckStateChanged(object sender, EventArgs e)
        {
            if (this.chkAllStatus.Checked)
            {
                this.chkCut.Enabled = chkEndCut.Enabled = chkInitial.Enabled = chkTemporalRep.Enabled = false;
                this.chkCut.Checked = chkEndCut.Checked = chkInitial.Checked = chkTemporalRep.Checked = false;
            }
            else
            {
                this.chkCut.Enabled = chkEndCut.Enabled = chkInitial.Enabled = chkTemporalRep.Enabled = true;
            }
        }

        /// <summary>
        /// Disposes the component container holding the custom buttons before the base form is
        /// disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays the form out for a 240 by 320 screen: the flat radio strip docked at the top, the
        /// TabControl filling the middle, and a one-pixel separator and a footer with Accept and
        /// Cancel docked at the bottom. It wires the click, CheckedChanged, CheckStateChanged,
        /// SelectedIndexChanged, Activated and Deactivate handlers. BarcodeScan is hooked in
        /// Activated instead. Translate overwrites the captions of the labels, status boxes, tabs
        /// and radio buttons set here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FRequestFilter));
            this.tbcFilters = new System.Windows.Forms.TabControl();
            this.tbAdvancedFilter = new System.Windows.Forms.TabPage();
            this.pnlNorthExpand = new System.Windows.Forms.Panel();
            this.lstEnergies = new System.Windows.Forms.ListView();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.btnAddEnergy = new SC_ImageButton(this.components);
            this.lstBoxes = new System.Windows.Forms.ListView();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.btnRemoveBox = new SC_ImageButton(this.components);
            this.btnRemoveEnergy = new SC_ImageButton(this.components);
            this.btnAddBox = new SC_ImageButton(this.components);
            this.lblEnergies = new System.Windows.Forms.Label();
            this.lblBoxes = new System.Windows.Forms.Label();
            this.pnlSouthContainer = new System.Windows.Forms.Panel();
            this.lstCompanies = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.pnlSouthBtnContainer = new System.Windows.Forms.Panel();
            this.btnAddCompany = new SC_ImageButton(this.components);
            this.btnRemoveCompany = new SC_ImageButton(this.components);
            this.btnRemoveFunctionalLocation = new SC_ImageButton(this.components);
            this.btnAddFunctionalLocation = new SC_ImageButton(this.components);
            this.lblCompanies = new System.Windows.Forms.Label();
            this.lstFunctionalLocations = new System.Windows.Forms.ListView();
            this.nAMR = new System.Windows.Forms.ColumnHeader();
            this.lblFunctionalLocations = new System.Windows.Forms.Label();
            this.pnlNorthSeparator = new System.Windows.Forms.Panel();
            this.chkAllStatus = new System.Windows.Forms.CheckBox();
            this.lblAllCards = new System.Windows.Forms.Label();
            this.pnlCardStatusOuterAdv = new System.Windows.Forms.Panel();
            this.pnlCardStatusInnerAdv = new System.Windows.Forms.Panel();
            this.chkCut = new System.Windows.Forms.CheckBox();
            this.chkTemporalRep = new System.Windows.Forms.CheckBox();
            this.chkEndCut = new System.Windows.Forms.CheckBox();
            this.chkInitial = new System.Windows.Forms.CheckBox();
            this.tbCodeReading = new System.Windows.Forms.TabPage();
            this.lstReadCards = new System.Windows.Forms.ListView();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.lblCardCount = new System.Windows.Forms.Label();
            this.lblReadCards = new System.Windows.Forms.Label();
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.btnCancel = new SC_ImageButton(this.components);
            this.btnAccept = new SC_ImageButton(this.components);
            this.pnlSeparator = new System.Windows.Forms.Panel();
            this.pnlTabReplacement = new System.Windows.Forms.Panel();
            this.rbAdvFilter = new SC_FlatRadioButton(this.components);
            this.rbCodeRead = new SC_FlatRadioButton(this.components);
            this.btnRemoveCard = new SC_ImageButton(this.components);
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.checkBox3 = new System.Windows.Forms.CheckBox();
            this.contextMenu1 = new System.Windows.Forms.ContextMenu();
            this.tbcFilters.SuspendLayout();
            this.tbAdvancedFilter.SuspendLayout();
            this.pnlNorthExpand.SuspendLayout();
            this.pnlSouthContainer.SuspendLayout();
            this.pnlSouthBtnContainer.SuspendLayout();
            this.pnlNorthSeparator.SuspendLayout();
            this.pnlCardStatusOuterAdv.SuspendLayout();
            this.pnlCardStatusInnerAdv.SuspendLayout();
            this.tbCodeReading.SuspendLayout();
            this.pnlFooter.SuspendLayout();
            this.pnlTabReplacement.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbcFilters
            // 
            this.tbcFilters.Controls.Add(this.tbAdvancedFilter);
            this.tbcFilters.Controls.Add(this.tbCodeReading);
            this.tbcFilters.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbcFilters.Location = new System.Drawing.Point(0, 25);
            this.tbcFilters.Name = "tbcFilters";
            this.tbcFilters.SelectedIndex = 0;
            this.tbcFilters.Size = new System.Drawing.Size(240, 295);
            this.tbcFilters.TabIndex = 0;
            this.tbcFilters.SelectedIndexChanged += new System.EventHandler(this.tbcFilters_SelectedIndexChanged);
            // 
            // tbAdvancedFilter
            // 
            this.tbAdvancedFilter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            this.tbAdvancedFilter.Controls.Add(this.pnlNorthExpand);
            this.tbAdvancedFilter.Controls.Add(this.pnlSouthContainer);
            this.tbAdvancedFilter.Controls.Add(this.pnlNorthSeparator);
            this.tbAdvancedFilter.Location = new System.Drawing.Point(0, 0);
            this.tbAdvancedFilter.Name = "tbAdvancedFilter";
            this.tbAdvancedFilter.Size = new System.Drawing.Size(240, 272);
            this.tbAdvancedFilter.Text = "Avanzada";
            // 
            // pnlNorthExpand
            // 
            this.pnlNorthExpand.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            this.pnlNorthExpand.Controls.Add(this.lstEnergies);
            this.pnlNorthExpand.Controls.Add(this.btnAddEnergy);
            this.pnlNorthExpand.Controls.Add(this.lstBoxes);
            this.pnlNorthExpand.Controls.Add(this.btnRemoveBox);
            this.pnlNorthExpand.Controls.Add(this.btnRemoveEnergy);
            this.pnlNorthExpand.Controls.Add(this.btnAddBox);
            this.pnlNorthExpand.Controls.Add(this.lblEnergies);
            this.pnlNorthExpand.Controls.Add(this.lblBoxes);
            this.pnlNorthExpand.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlNorthExpand.Location = new System.Drawing.Point(0, 58);
            this.pnlNorthExpand.Name = "pnlNorthExpand";
            this.pnlNorthExpand.Size = new System.Drawing.Size(240, 68);
            // 
            // lstEnergies
            // 
            this.lstEnergies.CheckBoxes = true;
            this.lstEnergies.Columns.Add(this.columnHeader4);
            this.lstEnergies.FullRowSelect = true;
            this.lstEnergies.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lstEnergies.Location = new System.Drawing.Point(3, 14);
            this.lstEnergies.Name = "lstEnergies";
            this.lstEnergies.Size = new System.Drawing.Size(88, 26);
            this.lstEnergies.TabIndex = 57;
            this.lstEnergies.View = System.Windows.Forms.View.Details;

            this.columnHeader4.Text = "";
            this.columnHeader4.Width = 85;
            // 
            // btnAddEnergy
            // 
            this.btnAddEnergy.BackColor = System.Drawing.Color.White;
            this.btnAddEnergy.BorderColor = System.Drawing.Color.Black;
            this.btnAddEnergy.Image = ((System.Drawing.Image)(resources.GetObject("btnAddEnergy.Image")));
            this.btnAddEnergy.Location = new System.Drawing.Point(94, 13);
            this.btnAddEnergy.MakeTransparent = true;
            this.btnAddEnergy.Name = "btnAddEnergy";
            this.btnAddEnergy.PressedBackColor = System.Drawing.Color.Gray;
            this.btnAddEnergy.Size = new System.Drawing.Size(25, 25);
            this.btnAddEnergy.TabIndex = 18;
            this.btnAddEnergy.Click += new System.EventHandler(this.btnAddEnergy_Click);
            // 
            // lstBoxes
            // 
            this.lstBoxes.CheckBoxes = true;
            this.lstBoxes.Columns.Add(this.columnHeader5);
            this.lstBoxes.FullRowSelect = true;
            this.lstBoxes.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lstBoxes.Location = new System.Drawing.Point(122, 14);
            this.lstBoxes.Name = "lstBoxes";
            this.lstBoxes.Size = new System.Drawing.Size(88, 26);
            this.lstBoxes.TabIndex = 65;
            this.lstBoxes.View = System.Windows.Forms.View.Details;

            this.columnHeader5.Text = "";
            this.columnHeader5.Width = 85;
            // 
            // btnRemoveBox
            // 
            this.btnRemoveBox.BackColor = System.Drawing.Color.White;
            this.btnRemoveBox.BorderColor = System.Drawing.Color.Black;
            this.btnRemoveBox.Image = ((System.Drawing.Image)(resources.GetObject("btnRemoveBox.Image")));
            this.btnRemoveBox.Location = new System.Drawing.Point(212, 41);
            this.btnRemoveBox.MakeTransparent = true;
            this.btnRemoveBox.Name = "btnRemoveBox";
            this.btnRemoveBox.PressedBackColor = System.Drawing.Color.Gray;
            this.btnRemoveBox.Size = new System.Drawing.Size(25, 25);
            this.btnRemoveBox.TabIndex = 64;
            this.btnRemoveBox.Click += new System.EventHandler(this.btnRemoveBox_Click);
            // 
            // btnRemoveEnergy
            // 
            this.btnRemoveEnergy.BackColor = System.Drawing.Color.White;
            this.btnRemoveEnergy.BorderColor = System.Drawing.Color.Black;
            this.btnRemoveEnergy.Image = ((System.Drawing.Image)(resources.GetObject("btnRemoveEnergy.Image")));
            this.btnRemoveEnergy.Location = new System.Drawing.Point(94, 41);
            this.btnRemoveEnergy.MakeTransparent = true;
            this.btnRemoveEnergy.Name = "btnRemoveEnergy";
            this.btnRemoveEnergy.PressedBackColor = System.Drawing.Color.Gray;
            this.btnRemoveEnergy.Size = new System.Drawing.Size(25, 25);
            this.btnRemoveEnergy.TabIndex = 19;
            this.btnRemoveEnergy.Click += new System.EventHandler(this.btnRemoveEnergy_Click);
            // 
            // btnAddBox
            // 
            this.btnAddBox.BackColor = System.Drawing.Color.White;
            this.btnAddBox.BorderColor = System.Drawing.Color.Black;
            this.btnAddBox.Image = ((System.Drawing.Image)(resources.GetObject("btnAddBox.Image")));
            this.btnAddBox.Location = new System.Drawing.Point(212, 13);
            this.btnAddBox.MakeTransparent = true;
            this.btnAddBox.Name = "btnAddBox";
            this.btnAddBox.PressedBackColor = System.Drawing.Color.Gray;
            this.btnAddBox.Size = new System.Drawing.Size(25, 25);
            this.btnAddBox.TabIndex = 63;
            this.btnAddBox.Click += new System.EventHandler(this.btnAddBox_Click);
            // 
            // lblEnergies
            // 
            this.lblEnergies.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.lblEnergies.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(55)))), ((int)(((byte)(0)))));
            this.lblEnergies.Location = new System.Drawing.Point(3, 1);
            this.lblEnergies.Name = "lblEnergies";
            this.lblEnergies.Size = new System.Drawing.Size(80, 16);
            this.lblEnergies.Text = "Energiasxx";
            // 
            // lblBoxes
            // 
            this.lblBoxes.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.lblBoxes.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(55)))), ((int)(((byte)(0)))));
            this.lblBoxes.Location = new System.Drawing.Point(126, 0);
            this.lblBoxes.Name = "lblBoxes";
            this.lblBoxes.Size = new System.Drawing.Size(80, 16);
            this.lblBoxes.Text = "Cajasxx";
            // 
            // pnlSouthContainer
            // 
            this.pnlSouthContainer.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            this.pnlSouthContainer.Controls.Add(this.lstCompanies);
            this.pnlSouthContainer.Controls.Add(this.pnlSouthBtnContainer);
            this.pnlSouthContainer.Controls.Add(this.lblCompanies);
            this.pnlSouthContainer.Controls.Add(this.lstFunctionalLocations);
            this.pnlSouthContainer.Controls.Add(this.lblFunctionalLocations);
            this.pnlSouthContainer.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlSouthContainer.Location = new System.Drawing.Point(0, 126);
            this.pnlSouthContainer.Name = "pnlSouthContainer";
            this.pnlSouthContainer.Size = new System.Drawing.Size(240, 146);
            // 
            // lstCompanies
            // 
            this.lstCompanies.CheckBoxes = true;
            this.lstCompanies.Columns.Add(this.columnHeader1);
            this.lstCompanies.FullRowSelect = true;
            this.lstCompanies.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lstCompanies.Location = new System.Drawing.Point(0, 79);
            this.lstCompanies.Name = "lstCompanies";
            this.lstCompanies.Size = new System.Drawing.Size(209, 55);
            this.lstCompanies.TabIndex = 51;
            this.lstCompanies.View = System.Windows.Forms.View.Details;

            this.columnHeader1.Text = "";
            this.columnHeader1.Width = 185;
            // 
            // pnlSouthBtnContainer
            // 
            this.pnlSouthBtnContainer.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            this.pnlSouthBtnContainer.Controls.Add(this.btnAddCompany);
            this.pnlSouthBtnContainer.Controls.Add(this.btnRemoveCompany);
            this.pnlSouthBtnContainer.Controls.Add(this.btnRemoveFunctionalLocation);
            this.pnlSouthBtnContainer.Controls.Add(this.btnAddFunctionalLocation);
            this.pnlSouthBtnContainer.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlSouthBtnContainer.Location = new System.Drawing.Point(210, 12);
            this.pnlSouthBtnContainer.Name = "pnlSouthBtnContainer";
            this.pnlSouthBtnContainer.Size = new System.Drawing.Size(30, 134);
            // 
            // btnAddCompany
            // 
            this.btnAddCompany.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAddCompany.BackColor = System.Drawing.Color.White;
            this.btnAddCompany.BorderColor = System.Drawing.Color.Black;
            this.btnAddCompany.Image = ((System.Drawing.Image)(resources.GetObject("btnAddCompany.Image")));
            this.btnAddCompany.Location = new System.Drawing.Point(2, 67);
            this.btnAddCompany.MakeTransparent = true;
            this.btnAddCompany.Name = "btnAddCompany";
            this.btnAddCompany.PressedBackColor = System.Drawing.Color.Gray;
            this.btnAddCompany.Size = new System.Drawing.Size(26, 26);
            this.btnAddCompany.TabIndex = 73;
            this.btnAddCompany.Click += new System.EventHandler(this.btnAddCompany_Click);
            // 
            // btnRemoveCompany
            // 
            this.btnRemoveCompany.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRemoveCompany.BackColor = System.Drawing.Color.White;
            this.btnRemoveCompany.BorderColor = System.Drawing.Color.Black;
            this.btnRemoveCompany.Image = ((System.Drawing.Image)(resources.GetObject("btnRemoveCompany.Image")));
            this.btnRemoveCompany.Location = new System.Drawing.Point(2, 96);
            this.btnRemoveCompany.MakeTransparent = true;
            this.btnRemoveCompany.Name = "btnRemoveCompany";
            this.btnRemoveCompany.PressedBackColor = System.Drawing.Color.Gray;
            this.btnRemoveCompany.Size = new System.Drawing.Size(26, 26);
            this.btnRemoveCompany.TabIndex = 72;
            this.btnRemoveCompany.Click += new System.EventHandler(this.btnRemoveCompany_Click);
            // 
            // btnRemoveFunctionalLocation
            // 
            this.btnRemoveFunctionalLocation.BackColor = System.Drawing.Color.White;
            this.btnRemoveFunctionalLocation.BorderColor = System.Drawing.Color.Black;
            this.btnRemoveFunctionalLocation.Image = ((System.Drawing.Image)(resources.GetObject("btnRemoveFunctionalLocation.Image")));
            this.btnRemoveFunctionalLocation.Location = new System.Drawing.Point(2, 30);
            this.btnRemoveFunctionalLocation.MakeTransparent = true;
            this.btnRemoveFunctionalLocation.Name = "btnRemoveFunctionalLocation";
            this.btnRemoveFunctionalLocation.PressedBackColor = System.Drawing.Color.Gray;
            this.btnRemoveFunctionalLocation.Size = new System.Drawing.Size(26, 26);
            this.btnRemoveFunctionalLocation.TabIndex = 21;
            this.btnRemoveFunctionalLocation.Click += new System.EventHandler(this.btnRemoveLocation_Click);
            // 
            // btnAddFunctionalLocation
            // 
            this.btnAddFunctionalLocation.BackColor = System.Drawing.Color.White;
            this.btnAddFunctionalLocation.BorderColor = System.Drawing.Color.Black;
            this.btnAddFunctionalLocation.Image = ((System.Drawing.Image)(resources.GetObject("btnAddFunctionalLocation.Image")));
            this.btnAddFunctionalLocation.Location = new System.Drawing.Point(2, -1);
            this.btnAddFunctionalLocation.MakeTransparent = true;
            this.btnAddFunctionalLocation.Name = "btnAddFunctionalLocation";
            this.btnAddFunctionalLocation.PressedBackColor = System.Drawing.Color.Gray;
            this.btnAddFunctionalLocation.Size = new System.Drawing.Size(26, 26);
            this.btnAddFunctionalLocation.TabIndex = 20;
            this.btnAddFunctionalLocation.Click += new System.EventHandler(this.btnAddLocation_Click);
            // 
            // lblCompanies
            // 
            this.lblCompanies.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.lblCompanies.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(55)))), ((int)(((byte)(0)))));
            this.lblCompanies.Location = new System.Drawing.Point(0, 67);
            this.lblCompanies.Name = "lblCompanies";
            this.lblCompanies.Size = new System.Drawing.Size(240, 14);
            this.lblCompanies.Text = "Empresasxx";
            // 
            // lstFunctionalLocations
            // 
            this.lstFunctionalLocations.CheckBoxes = true;
            this.lstFunctionalLocations.Columns.Add(this.nAMR);
            this.lstFunctionalLocations.FullRowSelect = true;
            this.lstFunctionalLocations.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lstFunctionalLocations.Location = new System.Drawing.Point(0, 11);
            this.lstFunctionalLocations.Name = "lstFunctionalLocations";
            this.lstFunctionalLocations.Size = new System.Drawing.Size(209, 61);
            this.lstFunctionalLocations.TabIndex = 45;
            this.lstFunctionalLocations.View = System.Windows.Forms.View.Details;

            this.nAMR.Text = "";
            this.nAMR.Width = 186;
            // 
            // lblFunctionalLocations
            // 
            this.lblFunctionalLocations.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblFunctionalLocations.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.lblFunctionalLocations.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(55)))), ((int)(((byte)(0)))));
            this.lblFunctionalLocations.Location = new System.Drawing.Point(0, 0);
            this.lblFunctionalLocations.Name = "lblFunctionalLocations";
            this.lblFunctionalLocations.Size = new System.Drawing.Size(240, 12);
            this.lblFunctionalLocations.Text = "Ubicaciones Tecnicas xx";
            // 
            // pnlNorthSeparator
            // 
            this.pnlNorthSeparator.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            this.pnlNorthSeparator.Controls.Add(this.chkAllStatus);
            this.pnlNorthSeparator.Controls.Add(this.lblAllCards);
            this.pnlNorthSeparator.Controls.Add(this.pnlCardStatusOuterAdv);
            this.pnlNorthSeparator.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlNorthSeparator.Location = new System.Drawing.Point(0, 0);
            this.pnlNorthSeparator.Name = "pnlNorthSeparator";
            this.pnlNorthSeparator.Size = new System.Drawing.Size(240, 58);
            // 
            // chkAllStatus
            // 
            this.chkAllStatus.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
            this.chkAllStatus.ForeColor = System.Drawing.Color.White;
            this.chkAllStatus.Location = new System.Drawing.Point(112, 1);
            this.chkAllStatus.Name = "chkAllStatus";
            this.chkAllStatus.Size = new System.Drawing.Size(20, 14);
            this.chkAllStatus.TabIndex = 5;
            this.chkAllStatus.CheckStateChanged += new System.EventHandler(this.chkAllStatus_CheckStateChanged);
            // 
            // lblAllCards
            // 
            this.lblAllCards.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.lblAllCards.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(55)))), ((int)(((byte)(0)))));
            this.lblAllCards.Location = new System.Drawing.Point(3, 1);
            this.lblAllCards.Name = "lblAllCards";
            this.lblAllCards.Size = new System.Drawing.Size(109, 14);
            this.lblAllCards.Text = "Todas las Tarjetas";
            // 
            // pnlCardStatusOuterAdv
            // 
            this.pnlCardStatusOuterAdv.BackColor = System.Drawing.Color.Gray;
            this.pnlCardStatusOuterAdv.Controls.Add(this.pnlCardStatusInnerAdv);
            this.pnlCardStatusOuterAdv.Location = new System.Drawing.Point(4, 6);
            this.pnlCardStatusOuterAdv.Name = "pnlCardStatusOuterAdv";
            this.pnlCardStatusOuterAdv.Size = new System.Drawing.Size(234, 51);
            // 
            // pnlCardStatusInnerAdv
            // 
            this.pnlCardStatusInnerAdv.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            this.pnlCardStatusInnerAdv.Controls.Add(this.chkEndCut);
            this.pnlCardStatusInnerAdv.Controls.Add(this.chkCut);
            this.pnlCardStatusInnerAdv.Controls.Add(this.chkTemporalRep);
            this.pnlCardStatusInnerAdv.Controls.Add(this.chkInitial);
            this.pnlCardStatusInnerAdv.Location = new System.Drawing.Point(1, 1);
            this.pnlCardStatusInnerAdv.Name = "pnlCardStatusInnerAdv";
            this.pnlCardStatusInnerAdv.Size = new System.Drawing.Size(232, 49);
            // 
            // chkCut
            // 
            this.chkCut.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
            this.chkCut.ForeColor = System.Drawing.Color.White;
            this.chkCut.Location = new System.Drawing.Point(3, 29);
            this.chkCut.Name = "chkCut";
            this.chkCut.Size = new System.Drawing.Size(81, 17);
            this.chkCut.TabIndex = 4;
            this.chkCut.Text = "Cortadaxx";
            // 
            // chkTemporalRep
            // 
            this.chkTemporalRep.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
            this.chkTemporalRep.ForeColor = System.Drawing.Color.White;
            this.chkTemporalRep.Location = new System.Drawing.Point(124, 29);
            this.chkTemporalRep.Name = "chkTemporalRep";
            this.chkTemporalRep.Size = new System.Drawing.Size(106, 15);
            this.chkTemporalRep.TabIndex = 3;
            this.chkTemporalRep.Text = "Rep. Temporalxx";
            // 
            // chkEndCut
            // 
            this.chkEndCut.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
            this.chkEndCut.ForeColor = System.Drawing.Color.White;
            this.chkEndCut.Location = new System.Drawing.Point(124, 10);
            this.chkEndCut.Name = "chkEndCut";
            this.chkEndCut.Size = new System.Drawing.Size(97, 15);
            this.chkEndCut.TabIndex = 2;
            this.chkEndCut.Text = "Fin Cortexx";
            // 
            // chkInitial
            // 
            this.chkInitial.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
            this.chkInitial.ForeColor = System.Drawing.Color.White;
            this.chkInitial.Location = new System.Drawing.Point(3, 10);
            this.chkInitial.Name = "chkInitial";
            this.chkInitial.Size = new System.Drawing.Size(81, 15);
            this.chkInitial.TabIndex = 1;
            this.chkInitial.Text = "Iniciadoxx";
            // 
            // tbCodeReading
            // 
            this.tbCodeReading.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            this.tbCodeReading.Controls.Add(this.lstReadCards);
            this.tbCodeReading.Controls.Add(this.lblCardCount);
            this.tbCodeReading.Controls.Add(this.lblReadCards);
            this.tbCodeReading.Controls.Add(this.btnRemoveCard);
            this.tbCodeReading.Location = new System.Drawing.Point(0, 0);
            this.tbCodeReading.Name = "tbCodeReading";
            this.tbCodeReading.Size = new System.Drawing.Size(232, 269);
            this.tbCodeReading.Text = "Por Código";
            // 
            // lstReadCards
            // 
            this.lstReadCards.CheckBoxes = true;
            this.lstReadCards.Columns.Add(this.columnHeader3);
            this.lstReadCards.FullRowSelect = true;
            this.lstReadCards.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lstReadCards.Location = new System.Drawing.Point(3, 23);
            this.lstReadCards.Name = "lstReadCards";
            this.lstReadCards.Size = new System.Drawing.Size(206, 236);
            this.lstReadCards.TabIndex = 52;
            this.lstReadCards.View = System.Windows.Forms.View.Details;

            this.columnHeader3.Text = "";
            this.columnHeader3.Width = 187;
            // 
            // lblCardCount
            // 
            this.lblCardCount.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblCardCount.ForeColor = System.Drawing.Color.White;
            this.lblCardCount.Location = new System.Drawing.Point(181, 4);
            this.lblCardCount.Name = "lblCardCount";
            this.lblCardCount.Size = new System.Drawing.Size(56, 16);
            this.lblCardCount.Text = "(0)";
            this.lblCardCount.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblReadCards
            // 
            this.lblReadCards.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblReadCards.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(55)))), ((int)(((byte)(0)))));
            this.lblReadCards.Location = new System.Drawing.Point(4, 4);
            this.lblReadCards.Name = "lblReadCards";
            this.lblReadCards.Size = new System.Drawing.Size(171, 16);
            this.lblReadCards.Text = "Tarjetas Leídas";
            // 
            // pnlFooter
            // 
            this.pnlFooter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            this.pnlFooter.Controls.Add(this.btnCancel);
            this.pnlFooter.Controls.Add(this.btnAccept);
            this.pnlFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlFooter.Location = new System.Drawing.Point(0, 290);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Size = new System.Drawing.Size(240, 30);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Gray;
            this.btnCancel.BorderColor = System.Drawing.Color.Black;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Image = ((System.Drawing.Image)(resources.GetObject("btnCancel.Image")));
            this.btnCancel.Location = new System.Drawing.Point(162, 3);
            this.btnCancel.MakeTransparent = true;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.PressedBackColor = System.Drawing.Color.White;
            this.btnCancel.Size = new System.Drawing.Size(75, 22);
            this.btnCancel.TabIndex = 33;
            this.btnCancel.Click += new System.EventHandler(this.ibtnCancel_Click);
            // 
            // btnAccept
            // 
            this.btnAccept.BackColor = System.Drawing.Color.Gray;
            this.btnAccept.BorderColor = System.Drawing.Color.Black;
            this.btnAccept.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnAccept.ForeColor = System.Drawing.Color.White;
            this.btnAccept.Image = ((System.Drawing.Image)(resources.GetObject("btnAccept.Image")));
            this.btnAccept.Location = new System.Drawing.Point(4, 3);
            this.btnAccept.MakeTransparent = true;
            this.btnAccept.Name = "btnAccept";
            this.btnAccept.PressedBackColor = System.Drawing.Color.White;
            this.btnAccept.Size = new System.Drawing.Size(75, 22);
            this.btnAccept.TabIndex = 32;
            this.btnAccept.Click += new System.EventHandler(this.btnAccept_Click);
            // 
            // pnlSeparator
            // 
            this.pnlSeparator.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(77)))), ((int)(((byte)(77)))), ((int)(((byte)(77)))));
            this.pnlSeparator.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlSeparator.Location = new System.Drawing.Point(0, 289);
            this.pnlSeparator.Name = "pnlSeparator";
            this.pnlSeparator.Size = new System.Drawing.Size(240, 1);
            // 
            // pnlTabReplacement
            // 
            this.pnlTabReplacement.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            this.pnlTabReplacement.Controls.Add(this.rbAdvFilter);
            this.pnlTabReplacement.Controls.Add(this.rbCodeRead);
            this.pnlTabReplacement.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTabReplacement.Location = new System.Drawing.Point(0, 0);
            this.pnlTabReplacement.Name = "pnlTabReplacement";
            this.pnlTabReplacement.Size = new System.Drawing.Size(240, 25);
            // 
            // rbAdvFilter
            // 
            this.rbAdvFilter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.rbAdvFilter.Border = true;
            this.rbAdvFilter.BorderColor = System.Drawing.Color.White;
            this.rbAdvFilter.Checked = true;
            this.rbAdvFilter.CheckedBackColor = System.Drawing.Color.Gray;
            this.rbAdvFilter.CheckedBorderColor = System.Drawing.Color.White;
            this.rbAdvFilter.CheckedForeColor = System.Drawing.Color.White;
            this.rbAdvFilter.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular);
            this.rbAdvFilter.ForeColor = System.Drawing.Color.Gray;
            this.rbAdvFilter.Location = new System.Drawing.Point(3, 1);
            this.rbAdvFilter.Name = "rbAdvFilter";
            this.rbAdvFilter.Size = new System.Drawing.Size(62, 20);
            this.rbAdvFilter.TabIndex = 10;
            this.rbAdvFilter.Text = "Avanzada";
            this.rbAdvFilter.CheckedChanged += new SC_FlatRadioButton.CheckedChangedEventHandler(this.replacementTabs_CheckedChanged);
            // 
            // rbCodeRead
            // 
            this.rbCodeRead.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.rbCodeRead.Border = true;
            this.rbCodeRead.BorderColor = System.Drawing.Color.White;
            this.rbCodeRead.CheckedBackColor = System.Drawing.Color.Gray;
            this.rbCodeRead.CheckedBorderColor = System.Drawing.Color.White;
            this.rbCodeRead.CheckedForeColor = System.Drawing.Color.White;
            this.rbCodeRead.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular);
            this.rbCodeRead.ForeColor = System.Drawing.Color.Gray;
            this.rbCodeRead.Location = new System.Drawing.Point(65, 1);
            this.rbCodeRead.Name = "rbCodeRead";
            this.rbCodeRead.Size = new System.Drawing.Size(60, 20);
            this.rbCodeRead.TabIndex = 11;
            this.rbCodeRead.Text = "Por Código";
            this.rbCodeRead.CheckedChanged += new SC_FlatRadioButton.CheckedChangedEventHandler(this.replacementTabs_CheckedChanged);
            // 
            // btnRemoveCard
            // 
            this.btnRemoveCard.BackColor = System.Drawing.Color.White;
            this.btnRemoveCard.BorderColor = System.Drawing.Color.Black;
            this.btnRemoveCard.Image = ((System.Drawing.Image)(resources.GetObject("btnRemoveCard.Image")));
            this.btnRemoveCard.Location = new System.Drawing.Point(211, 23);
            this.btnRemoveCard.MakeTransparent = true;
            this.btnRemoveCard.Name = "btnRemoveCard";
            this.btnRemoveCard.PressedBackColor = System.Drawing.Color.Gray;
            this.btnRemoveCard.Size = new System.Drawing.Size(26, 26);
            this.btnRemoveCard.TabIndex = 20;
            this.btnRemoveCard.Click += new System.EventHandler(this.btnRemoveCard_Click);
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "";
            this.columnHeader2.Width = 200;
            // 
            // checkBox1
            // 
            this.checkBox1.Enabled = false;
            this.checkBox1.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
            this.checkBox1.ForeColor = System.Drawing.Color.White;
            this.checkBox1.Location = new System.Drawing.Point(159, 12);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(77, 15);
            this.checkBox1.TabIndex = 3;
            this.checkBox1.Text = "Impresas";
            // 
            // checkBox2
            // 
            this.checkBox2.Enabled = false;
            this.checkBox2.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
            this.checkBox2.ForeColor = System.Drawing.Color.White;
            this.checkBox2.Location = new System.Drawing.Point(73, 12);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new System.Drawing.Size(94, 15);
            this.checkBox2.TabIndex = 2;
            this.checkBox2.Text = "Autorizadas";
            // 
            // checkBox3
            // 
            this.checkBox3.Enabled = false;
            this.checkBox3.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
            this.checkBox3.ForeColor = System.Drawing.Color.White;
            this.checkBox3.Location = new System.Drawing.Point(2, 12);
            this.checkBox3.Name = "checkBox3";
            this.checkBox3.Size = new System.Drawing.Size(81, 15);
            this.checkBox3.TabIndex = 1;
            this.checkBox3.Text = "Cortadas";
            // 
            // FRequestFilter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.pnlSeparator);
            this.Controls.Add(this.pnlFooter);
            this.Controls.Add(this.tbcFilters);
            this.Controls.Add(this.pnlTabReplacement);
            this.KeyPreview = true;
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "FRequestFilter";
            this.Text = "Descargar Tarjetas";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Deactivate += new System.EventHandler(this.FFiltrosDescarga_Deactivate);
            this.Activated += new System.EventHandler(this.FFiltrosDescarga_Activated);
            this.tbcFilters.ResumeLayout(false);
            this.tbAdvancedFilter.ResumeLayout(false);
            this.pnlNorthExpand.ResumeLayout(false);
            this.pnlSouthContainer.ResumeLayout(false);
            this.pnlSouthBtnContainer.ResumeLayout(false);
            this.pnlNorthSeparator.ResumeLayout(false);
            this.pnlCardStatusOuterAdv.ResumeLayout(false);
            this.pnlCardStatusInnerAdv.ResumeLayout(false);
            this.tbCodeReading.ResumeLayout(false);
            this.pnlFooter.ResumeLayout(false);
            this.pnlTabReplacement.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
