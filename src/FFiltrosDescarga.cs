/*
 * Lets the user pick which cards to download to the device through four filter tabs: a
 * server-defined quick filter, advanced criteria, areas or boxes, and scanned card or generation
 * codes. btnAccept_Click picks one Download method by the selected tab index, calls the web
 * service, confirms the returned card IDs and hands the result to Control.DownloadThread for the
 * local insert. The constructor calls RegisterPDA and starts two background threads, one for
 * SemaphoreThread and one that saves requesters. It also stores three server configuration values
 * locally and loads the quick filter. A strip of flat radio buttons mirrors the TabControl in both
 * directions, and the barcode scanner runs on the code reading tab, or after the add-requester
 * button on the advanced tab. The switch in btnAccept_Click and the check in NotifyDownloadResult
 * use fixed tab indexes, so they depend on the order in which InitializeComponent adds the tab
 * pages.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Diagnostics;
using System.Threading;
using OpenNETCF.Net.NetworkInformation;
using SICRET_PDA;
using SICRET_PDA.Logic;
using SICRET_PDA.SicretPDAWS;
using SICRET_PDA.Constants;
using SICRET_PDA.DB;
using SICRET_PDA.Modules.Barcoding;
using FMensajeIcon = SICRET_PDA.FMensaje.FMensajeIcon;

namespace SICRET_PDA
{
    /// <summary>
    /// Maximized form with a 240 by 320 client area and KeyPreview on; its Activated and Deactivate
    /// handlers acquire and terminate the barcode scanner.
    /// </summary>
    public class FFiltrosDescarga : System.Windows.Forms.Form
    {
        #region Controls
        private System.Windows.Forms.Panel pnlFooter;
        private SICRET_PDA.SC_ImageButton btnCancel;
        private SICRET_PDA.SC_ImageButton btnAccept;
        private System.Windows.Forms.Panel pnlSeparator;
        /// <summary>
        /// Holds the four flat radio buttons that serve as the visible tab headers.
        /// replacementTabs_CheckedChanged turns a checked button into a tab selection, and
        /// tbcFilters_SelectedIndexChanged checks the matching button when the tab changes any
        /// other way.
        /// </summary>
        private System.Windows.Forms.Panel pnlTabReplacement;
       
        //REPLACEMENT CHECKBOXES//
        private SC_FlatRadioButton rbCodeRead;
        private SC_FlatRadioButton rbAdvFilter;
        private SC_FlatRadioButton rbQuickFilter;
        
        //QUICK TAB VARIABLES//
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private SC_FlatRadioButton rbBoxes;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.CheckBox checkBox2;
        private System.Windows.Forms.CheckBox checkBox3;
        
        //CODE READING TAB VARIABLES// 
        private SC_FlatRadioButton sC_FlatRadioButton1;
        private SC_FlatRadioButton sC_FlatRadioButton2;
        private Panel panel4;
        private SC_ImageButton sC_ImageButton1;
        private Panel panel5;
        private ListView listView1;
        private ColumnHeader columnHeader6;
        private Label label1;
        private Label label2;
        private Panel panel6;
        private SC_FlatRadioButton sC_FlatRadioButton3;
        private SC_FlatRadioButton sC_FlatRadioButton4;
        private Panel panel7;
        private SC_ImageButton sC_ImageButton2;
        private Panel panel8;
        private ListView listView2;
        private ColumnHeader columnHeader7;
        private Label label3;
        private Label label4;
        private Panel panel9;
        private SC_FlatRadioButton sC_FlatRadioButton5;
        private SC_FlatRadioButton sC_FlatRadioButton6;
        private Panel panel10;
        private SC_ImageButton sC_ImageButton3;
        private Panel panel11;
        private ListView listView3;
        private ColumnHeader columnHeader8;
        private Label label5;
        private Label label6;
        private Panel panel12;
        private SC_FlatRadioButton sC_FlatRadioButton7;
        private SC_FlatRadioButton sC_FlatRadioButton8;
        private Panel panel13;
        private SC_ImageButton sC_ImageButton4;
        private Panel panel14;
        private ListView listView4;
        private ColumnHeader columnHeader9;
        private Label label7;
        private Label label8;
        private Panel panel15;
        /// <summary>
        /// Added fourth, so its index is 3. It holds pnlCards and pnlGenerations at the same
        /// position and size, and whichever panel is visible decides both where a scan goes and
        /// which download method btnAccept_Click calls.
        /// </summary>
        private System.Windows.Forms.TabPage tbCodeReadingCodes;
        private System.Windows.Forms.Panel pnlLeftJoin;
        private System.Windows.Forms.Panel pnlTabContainment;
        
        //BOXES TAB CONTROLS//
        private System.Windows.Forms.TabPage tbBoxes;
        private System.Windows.Forms.Panel pnltbBContainer;
        /// <summary>
        /// Starts disabled, together with btnAddBox and btnRemoveBox. rbByBoxes_CheckedChanged
        /// enables it and clears lstArea, and rbByArea_CheckedChanged clears this list, so at
        /// download time at least one of the two lists is empty.
        /// </summary>
        private System.Windows.Forms.ListView lstBoxes;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.Panel RightBorderBtn2;
        private SICRET_PDA.SC_ImageButton btnAddBox;
        private SICRET_PDA.SC_ImageButton btnRemoveBox;
        private System.Windows.Forms.Panel LeftBorder2;
        private System.Windows.Forms.Panel pnlSeparatorOnBot;
        private System.Windows.Forms.Panel pnltbBNorthContainer;
        /// <summary>
        /// Each Tag is a PDAZone added by btnAddArea_Click; DownloadByBoxOrArea casts every Tag
        /// back to that type, so items added any other way must carry a PDAZone too.
        /// </summary>
        private System.Windows.Forms.ListView lstArea;
        private System.Windows.Forms.ColumnHeader chHeader;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RadioButton rbByBoxes;
        private System.Windows.Forms.RadioButton rbByArea;
        private System.Windows.Forms.Label lblArea;
        private SICRET_PDA.SC_ImageButton btnAddArea;
        private SICRET_PDA.SC_ImageButton btnRemoveArea;
        private System.Windows.Forms.Label lblBoxes;

        //ADVANCED TAB CONTROLS//
        private System.Windows.Forms.TabPage tbAdvancedFilter;
        private System.Windows.Forms.Panel pnltbAFExpandPanel;
        /// <summary>
        /// Shows each FunctionalLocation's Description but keeps the object in Tag.
        /// DownloadByAdvancedFilters sends each tag's Name, not the text shown in the list.
        /// </summary>
        private System.Windows.Forms.ListView lvCPFuncLocsAdv;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.Panel RightBorderBtn;
        private SICRET_PDA.SC_ImageButton btnAddLocation;
        private SICRET_PDA.SC_ImageButton btnRemoveLocation;
        private System.Windows.Forms.Panel LeftBorder;
        private System.Windows.Forms.Panel pnltbAFSouthContainer;
        /// <summary>
        /// Text and Tag both hold the scanned plate number that ReadRequesterCode accepted;
        /// DownloadByAdvancedFilters casts the Tag to string.
        /// </summary>
        private System.Windows.Forms.ListView lstRequesterUsers;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        /// <summary>
        /// Each Tag is a PDACompany. btnAddCompany_Click leaves companies already listed here out
        /// of its picker.
        /// </summary>
        private System.Windows.Forms.ListView lstRequesterCompanies;
        private System.Windows.Forms.ColumnHeader nAMR;
        private System.Windows.Forms.Label lblRequesterCompanies;
        private SICRET_PDA.SC_ImageButton btnAddCompany;
        private SICRET_PDA.SC_ImageButton btnRemoveCompany;
        private System.Windows.Forms.Label lblRequesterEmployees;
        private SICRET_PDA.SC_ImageButton btnAddUserBarcode;
        private SICRET_PDA.SC_ImageButton btnRemoveUser;
        private System.Windows.Forms.Panel pnltbAFNorthContainer;
        private System.Windows.Forms.Panel panel2;
        /// <summary>
        /// Picks the location source used by btnAddLocation_Click. The bold font, not Checked,
        /// marks the mode the user has confirmed; see rbCutPoints_Click.
        /// </summary>
        private System.Windows.Forms.RadioButton rbCutPoints;
        private System.Windows.Forms.RadioButton rbGenerations;
        /// <summary>
        /// Paired with the three advanced status boxes in each direction: checking it clears them,
        /// and checking any of them clears it. Unchecking does nothing, so all four can end up
        /// unchecked together.
        /// </summary>
        private System.Windows.Forms.CheckBox chkAllCardsAdv;
        private System.Windows.Forms.Label lblAllCardsAdv;
        private System.Windows.Forms.Label lblCPFuncLocsAdv;
        private System.Windows.Forms.Panel pnlCardStatusOuterAdv;
        private System.Windows.Forms.Panel pnlCardStatusInnerAdv;
        private System.Windows.Forms.CheckBox chkPrintedAdv;
        private System.Windows.Forms.CheckBox chkAuthorizedAdv;
        private System.Windows.Forms.CheckBox chkCutProgressAdv;
        private System.Windows.Forms.Panel pnlSeparatorOnBot2;

        //QUICK TAB CONTROLS//
        private System.Windows.Forms.TabPage tbQuickFilter;
        private System.Windows.Forms.Panel pnlRightBorder;
        /// <summary>
        /// Filled by LoadConfiguration from the server's quick filter, together with lstEnergies.
        /// DownloadByQuickFilter reads neither list.
        /// </summary>
        private System.Windows.Forms.ListBox lstCPFuncLocQuick;
        private System.Windows.Forms.Panel pnlLeftBorder3;
        private System.Windows.Forms.Panel pnlNorthContainer;
        /// <summary>
        /// Disabled like the quick status boxes. On the quick tab only chkLastDays can be edited,
        /// and it is the only quick-tab value that DownloadByQuickFilter reads.
        /// </summary>
        private System.Windows.Forms.CheckBox chkAllCardsQuick;
        private System.Windows.Forms.Label lblAllCardsQuick;
        private System.Windows.Forms.Label lblEnergies;
        private System.Windows.Forms.ListBox lstEnergies;
        private System.Windows.Forms.Label lblCPFuncLocsQuick;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.RadioButton rbCutPointsQuick;
        private System.Windows.Forms.RadioButton rbGenerationsQuick;
        private System.Windows.Forms.Panel pnlTabController;

        //MAIN CONTROLS//
        private System.Windows.Forms.TabControl tbcFilters;
        /// <summary>
        /// Not created in InitializeComponent. FFiltrosDescarga_Activated fetches it from
        /// BarcodeScannerFacade, and the handlers that call Start or Stop on it depend on that
        /// having happened.
        /// </summary>
        private SICRET_PDA.Modules.Barcoding.BarcodeScanner barcodeScanner;
        private System.Windows.Forms.Panel pnlCards;
        private System.Windows.Forms.Panel pnlRightBtnJoin;
        private SICRET_PDA.SC_ImageButton btnRemoveCard;
        /// <summary>
        /// Text and Tag both hold the normalized card code. Entries are unique by text, and
        /// lblCardCount shows the item count as "(n)".
        /// </summary>
        private System.Windows.Forms.ListView lstReadCards;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.Label lblCardCount;
        private System.Windows.Forms.Label lblReadCards;

        private SICRET_PDA.SC_FlatRadioButton rbGenerationsReaded;
        private SICRET_PDA.SC_FlatRadioButton rbCardsReaded;

        private System.Windows.Forms.Panel pnlGenerations;
        private System.Windows.Forms.Panel panel17;
        private SICRET_PDA.SC_ImageButton btnRemoveGenerations;
        /// <summary>
        /// Holds raw scanned codes, all beginning with "WORK"; lblGenerationCount shows the count
        /// as "(n)".
        /// </summary>
        private System.Windows.Forms.ListView lstReadGenerations;
        private System.Windows.Forms.ColumnHeader columnHeader10;
        private System.Windows.Forms.Label lblGenerationCount;
        private System.Windows.Forms.Label lblGenerationsRead;
        /// <summary>
        /// Filled in the constructor from the local database after the supply types are saved.
        /// </summary>
        private List<PDASupplyType> lstAllSupply;
        /// <summary>
        /// Companies with cards in the current plant, fetched once in the constructor. It stays
        /// null if the constructor finds no connection or fails before that call.
        /// </summary>
        private List<PDACompany> lstOriginalCompany;
        /// <summary>
        /// Lazy caches, one per location mode, filled on the first btnAddLocation_Click in that
        /// mode. Once assigned, even to an empty list, they are not fetched again while the form
        /// exists.
        /// </summary>
        private List<FunctionalLocation> lstAllFunLocByCutPoints;
        private List<FunctionalLocation> lstAllFunLocByValGenerations;
        /// <summary>
        /// Read only by DownloadByCardCodeScan, which passes it as the eighteenth
        /// DownloadCardsToPDA argument.
        /// </summary>
        private System.Windows.Forms.CheckBox chkFullGeneration;

        private System.Windows.Forms.Panel pnlCardStatusOuterQuick;
        private System.Windows.Forms.Panel pnlCardStatusInnerQuick;
        private System.Windows.Forms.CheckBox chkPrintedQuick;
        private System.Windows.Forms.CheckBox chkAuthorizedQuick;
        private System.Windows.Forms.CheckBox chkCutProgressQuick;

        /// <summary>
        /// Starts checked and is passed as the last argument of DownloadCardsToPDAByQuickFilter.
        /// </summary>
        private System.Windows.Forms.CheckBox chkLastDays;
        /// <summary>
        /// Starts checked and is passed as the nineteenth DownloadCardsToPDA argument by
        /// DownloadByAdvancedFilters; every other mode passes false in that position.
        /// </summary>
        private System.Windows.Forms.CheckBox chkLastDaysAdv;
        #endregion

        #region Threads Vars
        //SINCRONIZAR
        private Thread m_sync;
        /// <summary>
        /// The sync thread sets this to true and back to false inside its own body. btnAccept_Click
        /// polls it and waits until the sync has finished before downloading.
        /// </summary>
        private bool m_syncThreadRunning = false;
        //SINCRONIZAR
        private Thread m_petitionersUpdate;
        /// <summary>
        /// Raised by the requester-saving thread while SavePetitioners runs.
        /// btnAddUserBarcode_Click waits on it so that ReadRequesterCode queries the petitioner
        /// table only after the save has finished.
        /// </summary>
        private bool m_petitionersUpdateRunning = false;
        #endregion

        #region Cache
        /// <summary>
        /// Replaced on each successful fetch in btnAddArea_Click and reset to empty when a fetch
        /// throws; the zone picker always shows its current content.
        /// </summary>
        private List<SicretPDAWS.PDAZone> m_cachedZones = new List<SicretPDAWS.PDAZone>();
        #endregion

        #region Code

        /// <summary>
        /// Disposes the components container that the SC_ImageButton and SC_FlatRadioButton
        /// controls were given at construction, then lets the base form dispose its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Null until InitializeComponent creates it, which is why Dispose checks it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Builds the whole control tree with layout suspended and resumes layout at the end.
        /// tbcFilters receives tbQuickFilter, tbAdvancedFilter, tbBoxes and tbCodeReadingCodes in
        /// that order, giving the indexes 0 to 3 that btnAccept_Click and NotifyDownloadResult
        /// compare against, so reordering those Add calls changes which download runs. It also
        /// wires every click and check handler below, and starts with rbQuickFilter, rbByArea and
        /// rbCutPoints checked.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FFiltrosDescarga));
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.pnlSeparator = new System.Windows.Forms.Panel();
            this.pnlTabReplacement = new System.Windows.Forms.Panel();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.checkBox3 = new System.Windows.Forms.CheckBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.panel6 = new System.Windows.Forms.Panel();
            this.panel7 = new System.Windows.Forms.Panel();
            this.panel8 = new System.Windows.Forms.Panel();
            this.listView2 = new System.Windows.Forms.ListView();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.panel9 = new System.Windows.Forms.Panel();
            this.panel10 = new System.Windows.Forms.Panel();
            this.panel11 = new System.Windows.Forms.Panel();
            this.listView3 = new System.Windows.Forms.ListView();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.panel12 = new System.Windows.Forms.Panel();
            this.panel13 = new System.Windows.Forms.Panel();
            this.panel14 = new System.Windows.Forms.Panel();
            this.listView4 = new System.Windows.Forms.ListView();
            this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.panel15 = new System.Windows.Forms.Panel();
            this.tbCodeReadingCodes = new System.Windows.Forms.TabPage();
            this.pnlCards = new System.Windows.Forms.Panel();
            this.chkFullGeneration = new System.Windows.Forms.CheckBox();
            this.pnlRightBtnJoin = new System.Windows.Forms.Panel();
            this.lstReadCards = new System.Windows.Forms.ListView();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.lblCardCount = new System.Windows.Forms.Label();
            this.lblReadCards = new System.Windows.Forms.Label();
            this.pnlGenerations = new System.Windows.Forms.Panel();
            this.panel17 = new System.Windows.Forms.Panel();
            this.lstReadGenerations = new System.Windows.Forms.ListView();
            this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
            this.lblGenerationCount = new System.Windows.Forms.Label();
            this.lblGenerationsRead = new System.Windows.Forms.Label();
            this.pnlLeftJoin = new System.Windows.Forms.Panel();
            this.pnlTabContainment = new System.Windows.Forms.Panel();
            this.tbBoxes = new System.Windows.Forms.TabPage();
            this.pnltbBContainer = new System.Windows.Forms.Panel();
            this.lstBoxes = new System.Windows.Forms.ListView();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.RightBorderBtn2 = new System.Windows.Forms.Panel();
            this.LeftBorder2 = new System.Windows.Forms.Panel();
            this.pnlSeparatorOnBot = new System.Windows.Forms.Panel();
            this.pnltbBNorthContainer = new System.Windows.Forms.Panel();
            this.lstArea = new System.Windows.Forms.ListView();
            this.chHeader = new System.Windows.Forms.ColumnHeader();
            this.panel1 = new System.Windows.Forms.Panel();
            this.rbByBoxes = new System.Windows.Forms.RadioButton();
            this.rbByArea = new System.Windows.Forms.RadioButton();
            this.lblArea = new System.Windows.Forms.Label();
            this.lblBoxes = new System.Windows.Forms.Label();
            this.tbAdvancedFilter = new System.Windows.Forms.TabPage();
            this.pnltbAFExpandPanel = new System.Windows.Forms.Panel();
            this.lvCPFuncLocsAdv = new System.Windows.Forms.ListView();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.RightBorderBtn = new System.Windows.Forms.Panel();
            this.LeftBorder = new System.Windows.Forms.Panel();
            this.pnltbAFSouthContainer = new System.Windows.Forms.Panel();
            this.lstRequesterUsers = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.lstRequesterCompanies = new System.Windows.Forms.ListView();
            this.nAMR = new System.Windows.Forms.ColumnHeader();
            this.lblRequesterCompanies = new System.Windows.Forms.Label();
            this.lblRequesterEmployees = new System.Windows.Forms.Label();
            this.pnltbAFNorthContainer = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.rbCutPoints = new System.Windows.Forms.RadioButton();
            this.rbGenerations = new System.Windows.Forms.RadioButton();
            this.chkAllCardsAdv = new System.Windows.Forms.CheckBox();
            this.lblAllCardsAdv = new System.Windows.Forms.Label();
            this.lblCPFuncLocsAdv = new System.Windows.Forms.Label();
            this.pnlCardStatusOuterAdv = new System.Windows.Forms.Panel();
            this.pnlCardStatusInnerAdv = new System.Windows.Forms.Panel();
            this.chkPrintedAdv = new System.Windows.Forms.CheckBox();
            this.chkAuthorizedAdv = new System.Windows.Forms.CheckBox();
            this.chkCutProgressAdv = new System.Windows.Forms.CheckBox();
            this.pnlSeparatorOnBot2 = new System.Windows.Forms.Panel();
            this.tbQuickFilter = new System.Windows.Forms.TabPage();
            this.pnlRightBorder = new System.Windows.Forms.Panel();
            this.lstCPFuncLocQuick = new System.Windows.Forms.ListBox();
            this.pnlLeftBorder3 = new System.Windows.Forms.Panel();
            this.pnlNorthContainer = new System.Windows.Forms.Panel();
            this.chkAllCardsQuick = new System.Windows.Forms.CheckBox();
            this.lblAllCardsQuick = new System.Windows.Forms.Label();
            this.lblEnergies = new System.Windows.Forms.Label();
            this.lstEnergies = new System.Windows.Forms.ListBox();
            this.lblCPFuncLocsQuick = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.rbCutPointsQuick = new System.Windows.Forms.RadioButton();
            this.rbGenerationsQuick = new System.Windows.Forms.RadioButton();
            this.pnlTabController = new System.Windows.Forms.Panel();
            this.tbcFilters = new System.Windows.Forms.TabControl();
            this.pnlCardStatusOuterQuick = new System.Windows.Forms.Panel();
            this.chkLastDays = new System.Windows.Forms.CheckBox();
            this.chkCutProgressQuick = new System.Windows.Forms.CheckBox();
            this.chkAuthorizedQuick = new System.Windows.Forms.CheckBox();
            this.chkPrintedQuick = new System.Windows.Forms.CheckBox();
            this.pnlCardStatusInnerQuick = new System.Windows.Forms.Panel();
            this.chkLastDaysAdv = new System.Windows.Forms.CheckBox();

            this.btnCancel = new SICRET_PDA.SC_ImageButton(this.components);
            this.btnAccept = new SICRET_PDA.SC_ImageButton(this.components);
            this.btnAddLocation = new SICRET_PDA.SC_ImageButton(this.components);
            this.btnRemoveLocation = new SICRET_PDA.SC_ImageButton(this.components);
            this.btnAddCompany = new SICRET_PDA.SC_ImageButton(this.components);
            this.btnRemoveCompany = new SICRET_PDA.SC_ImageButton(this.components);
            this.btnAddUserBarcode = new SICRET_PDA.SC_ImageButton(this.components);
            this.btnRemoveUser = new SICRET_PDA.SC_ImageButton(this.components);
            this.btnAddBox = new SICRET_PDA.SC_ImageButton(this.components);
            this.btnRemoveBox = new SICRET_PDA.SC_ImageButton(this.components);
            this.btnAddArea = new SICRET_PDA.SC_ImageButton(this.components);
            this.btnRemoveArea = new SICRET_PDA.SC_ImageButton(this.components);
            this.btnRemoveCard = new SICRET_PDA.SC_ImageButton(this.components);
            this.btnRemoveGenerations = new SICRET_PDA.SC_ImageButton(this.components);

            this.rbCardsReaded = new SC_FlatRadioButton(components);
            this.rbGenerationsReaded = new SC_FlatRadioButton(components);
            this.rbBoxes = new SC_FlatRadioButton(this.components);
            this.rbAdvFilter = new SC_FlatRadioButton(this.components);
            this.rbQuickFilter = new SC_FlatRadioButton(this.components);
            this.rbCodeRead = new SC_FlatRadioButton(this.components);
            this.sC_ImageButton1 = new SC_ImageButton(this.components);
            this.sC_ImageButton2 = new SC_ImageButton(this.components);
            this.sC_ImageButton3 = new SC_ImageButton(this.components);
            this.sC_ImageButton4 = new SC_ImageButton(this.components);
            this.sC_FlatRadioButton1 = new SC_FlatRadioButton(this.components);
            this.sC_FlatRadioButton2 = new SC_FlatRadioButton(this.components);
            this.sC_FlatRadioButton3 = new SC_FlatRadioButton(this.components);
            this.sC_FlatRadioButton4 = new SC_FlatRadioButton(this.components);
            this.sC_FlatRadioButton5 = new SC_FlatRadioButton(this.components);
            this.sC_FlatRadioButton6 = new SC_FlatRadioButton(this.components);
            this.sC_FlatRadioButton7 = new SC_FlatRadioButton(this.components);
            this.sC_FlatRadioButton8 = new SC_FlatRadioButton(this.components);

            this.pnlFooter.SuspendLayout();
            this.pnlTabReplacement.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel7.SuspendLayout();
            this.panel10.SuspendLayout();
            this.panel13.SuspendLayout();
            this.tbCodeReadingCodes.SuspendLayout();
            this.pnlCards.SuspendLayout();
            this.pnlRightBtnJoin.SuspendLayout();
            this.pnlGenerations.SuspendLayout();
            this.panel17.SuspendLayout();
            this.tbBoxes.SuspendLayout();
            this.pnltbBContainer.SuspendLayout();
            this.RightBorderBtn2.SuspendLayout();
            this.pnltbBNorthContainer.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tbAdvancedFilter.SuspendLayout();
            this.pnltbAFExpandPanel.SuspendLayout();
            this.RightBorderBtn.SuspendLayout();
            this.pnltbAFSouthContainer.SuspendLayout();
            this.pnltbAFNorthContainer.SuspendLayout();
            this.panel2.SuspendLayout();
            this.pnlCardStatusOuterAdv.SuspendLayout();
            this.pnlCardStatusInnerAdv.SuspendLayout();
            this.tbQuickFilter.SuspendLayout();
            this.pnlNorthContainer.SuspendLayout();
            this.panel3.SuspendLayout();
            this.tbcFilters.SuspendLayout();
            this.pnlCardStatusOuterQuick.SuspendLayout();
            this.pnlCardStatusInnerQuick.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlFooter
            // 
            this.pnlFooter.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(65)), ((System.Byte)(65)), ((System.Byte)(65)));
            this.pnlFooter.Controls.Add(this.btnCancel);
            this.pnlFooter.Controls.Add(this.btnAccept);
            this.pnlFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlFooter.Location = new System.Drawing.Point(0, 272);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Size = new System.Drawing.Size(240, 48);
            // 
            // pnlSeparator
            // 
            this.pnlSeparator.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(77)), ((System.Byte)(77)), ((System.Byte)(77)));
            this.pnlSeparator.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlSeparator.Location = new System.Drawing.Point(0, 271);
            this.pnlSeparator.Name = "pnlSeparator";
            this.pnlSeparator.Size = new System.Drawing.Size(240, 1);
            // 
            // pnlTabReplacement
            // 
            this.pnlTabReplacement.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(65)), ((System.Byte)(65)), ((System.Byte)(65)));

            this.pnlTabReplacement.Controls.Add(this.rbBoxes);
            this.pnlTabReplacement.Controls.Add(this.rbAdvFilter);
            this.pnlTabReplacement.Controls.Add(this.rbQuickFilter);
            this.pnlTabReplacement.Controls.Add(this.rbCodeRead);
            this.pnlTabReplacement.Dock = DockStyle.Top;
            this.pnlTabReplacement.Location = new System.Drawing.Point(0, 0);
            this.pnlTabReplacement.Name = "pnlTabReplacement";
            this.pnlTabReplacement.Size = new System.Drawing.Size(240, 24);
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
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(65)), ((System.Byte)(65)), ((System.Byte)(65)));
            this.panel4.Controls.Add(this.sC_ImageButton1);
            this.panel4.Location = new System.Drawing.Point(207, 41);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(32, 207);
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(65)), ((System.Byte)(65)), ((System.Byte)(65)));
            this.panel5.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel5.Location = new System.Drawing.Point(0, 0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(4, 247);
            // 
            // listView1
            // 
            this.listView1.CheckBoxes = true;
            this.listView1.Columns.Add(this.columnHeader6);
            this.listView1.FullRowSelect = true;
            this.listView1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listView1.Location = new System.Drawing.Point(0, 40);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(240, 208);
            this.listView1.TabIndex = 52;
            this.listView1.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "";
            this.columnHeader6.Width = 187;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(181, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 16);
            this.label1.Text = "(0)";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label2.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)),((System.Byte)(55)), ((System.Byte)(0)));
            this.label2.Location = new System.Drawing.Point(3, 21);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(240, 17);
            this.label2.Text = "Tarjetas Leídas";
            // 
            // panel6
            // 
            this.panel6.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(65)), ((System.Byte)(65)), ((System.Byte)(65)));
            this.panel6.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel6.Location = new System.Drawing.Point(0, 247);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(240, 26);
            // 
            // panel7
            // 
            this.panel7.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(65)), ((System.Byte)(65)), ((System.Byte)(65)));
            this.panel7.Controls.Add(this.sC_ImageButton2);
            this.panel7.Location = new System.Drawing.Point(207, 41);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(32, 207);
            // 
            // panel8
            // 
            this.panel8.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(65)), ((System.Byte)(65)), ((System.Byte)(65)));
            this.panel8.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel8.Location = new System.Drawing.Point(0, 0);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(4, 247);
            // 
            // listView2
            // 
            this.listView2.CheckBoxes = true;
            this.listView2.Columns.Add(this.columnHeader7);
            this.listView2.FullRowSelect = true;
            this.listView2.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listView2.Location = new System.Drawing.Point(0, 40);
            this.listView2.Name = "listView2";
            this.listView2.Size = new System.Drawing.Size(240, 208);
            this.listView2.TabIndex = 52;
            this.listView2.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "";
            this.columnHeader7.Width = 187;
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(181, 21);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(56, 16);
            this.label3.Text = "(0)";
            this.label3.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label4.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)),((System.Byte)(55)), ((System.Byte)(0)));
            this.label4.Location = new System.Drawing.Point(3, 21);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(240, 17);
            this.label4.Text = "Tarjetas Leídas";
            // 
            // panel9
            // 
            this.panel9.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(65)), ((System.Byte)(65)), ((System.Byte)(65)));
            this.panel9.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel9.Location = new System.Drawing.Point(0, 247);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(240, 26);
            // 
            // panel10
            // 
            this.panel10.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(65)), ((System.Byte)(65)), ((System.Byte)(65)));
            this.panel10.Controls.Add(this.sC_ImageButton3);
            this.panel10.Location = new System.Drawing.Point(207, 41);
            this.panel10.Name = "panel10";
            this.panel10.Size = new System.Drawing.Size(32, 207);
            // 
            // panel11
            // 
            this.panel11.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(65)), ((System.Byte)(65)), ((System.Byte)(65)));
            this.panel11.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel11.Location = new System.Drawing.Point(0, 0);
            this.panel11.Name = "panel11";
            this.panel11.Size = new System.Drawing.Size(4, 247);
            // 
            // listView3
            // 
            this.listView3.CheckBoxes = true;
            this.listView3.Columns.Add(this.columnHeader8);
            this.listView3.FullRowSelect = true;
            this.listView3.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listView3.Location = new System.Drawing.Point(0, 40);
            this.listView3.Name = "listView3";
            this.listView3.Size = new System.Drawing.Size(240, 208);
            this.listView3.TabIndex = 52;
            this.listView3.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader8
            // 
            this.columnHeader8.Text = "";
            this.columnHeader8.Width = 187;
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label5.ForeColor = System.Drawing.Color.White;
            this.label5.Location = new System.Drawing.Point(181, 21);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(56, 16);
            this.label5.Text = "(0)";
            this.label5.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label6.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(55)), ((System.Byte)(0)));
            this.label6.Location = new System.Drawing.Point(3, 21);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(240, 17);
            this.label6.Text = "Tarjetas Leídas";
            // 
            // panel12
            // 
            this.panel12.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(65)), ((System.Byte)(65)), ((System.Byte)(65)));
            this.panel12.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel12.Location = new System.Drawing.Point(0, 247);
            this.panel12.Name = "panel12";
            this.panel12.Size = new System.Drawing.Size(240, 26);
            // 
            // panel13
            // 
            this.panel13.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(65)), ((System.Byte)(65)), ((System.Byte)(65)));
            this.panel13.Controls.Add(this.sC_ImageButton4);
            this.panel13.Location = new System.Drawing.Point(207, 41);
            this.panel13.Name = "panel13";
            this.panel13.Size = new System.Drawing.Size(32, 207);
            // 
            // panel14
            // 
            this.panel14.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(65)), ((System.Byte)(65)), ((System.Byte)(65)));
            this.panel14.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel14.Location = new System.Drawing.Point(0, 0);
            this.panel14.Name = "panel14";
            this.panel14.Size = new System.Drawing.Size(4, 247);
            // 
            // listView4
            // 
            this.listView4.CheckBoxes = true;
            this.listView4.Columns.Add(this.columnHeader9);
            this.listView4.FullRowSelect = true;
            this.listView4.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listView4.Location = new System.Drawing.Point(0, 40);
            this.listView4.Name = "listView4";
            this.listView4.Size = new System.Drawing.Size(240, 208);
            this.listView4.TabIndex = 52;
            this.listView4.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader9
            // 
            this.columnHeader9.Text = "";
            this.columnHeader9.Width = 187;
            // 
            // label7
            // 
            this.label7.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label7.ForeColor = System.Drawing.Color.White;
            this.label7.Location = new System.Drawing.Point(181, 21);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(56, 16);
            this.label7.Text = "(0)";
            this.label7.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label8
            // 
            this.label8.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label8.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)),((System.Byte)(55)), ((System.Byte)(0)));
            this.label8.Location = new System.Drawing.Point(3, 21);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(240, 17);
            this.label8.Text = "Tarjetas Leídas";
            // 
            // panel15
            // 
            this.panel15.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(65)), ((System.Byte)(65)), ((System.Byte)(65)));
            this.panel15.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel15.Location = new System.Drawing.Point(0, 247);
            this.panel15.Name = "panel15";
            this.panel15.Size = new System.Drawing.Size(240, 26);
            // 
            // tbCodeReadingCodes
            // 
            this.tbCodeReadingCodes.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(65)), ((System.Byte)(65)), ((System.Byte)(65)));
            
            this.tbCodeReadingCodes.Controls.Add(this.pnlCards);
            this.tbCodeReadingCodes.Controls.Add(this.pnlGenerations);
            
            this.tbCodeReadingCodes.Controls.Add(this.pnlLeftJoin);
            this.tbCodeReadingCodes.Controls.Add(this.pnlTabContainment);
            this.tbCodeReadingCodes.Controls.Add(this.rbCardsReaded);
            this.tbCodeReadingCodes.Controls.Add(this.rbGenerationsReaded);
            this.tbCodeReadingCodes.Location = new System.Drawing.Point(0, 0);
            this.tbCodeReadingCodes.Name = "tbCodeReadingCodes";
            this.tbCodeReadingCodes.Size = new System.Drawing.Size(232, 270);
            this.tbCodeReadingCodes.Text = "Por Código";

            // 
            // pnlCards
            // 
            this.pnlCards.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(65)), ((System.Byte)(65)), ((System.Byte)(65)));
            this.pnlCards.Controls.Add(this.chkFullGeneration);
            this.pnlCards.Controls.Add(this.pnlRightBtnJoin);
            this.pnlCards.Controls.Add(this.lstReadCards);
            this.pnlCards.Controls.Add(this.lblCardCount);
            this.pnlCards.Controls.Add(this.lblReadCards);
            this.pnlCards.Location = new System.Drawing.Point(0, 21);
            this.pnlCards.Name = "pnlCards";
            this.pnlCards.Size = new System.Drawing.Size(240, 250);
            // 
            // chkFullGeneration
            // 
            this.chkFullGeneration.ForeColor = System.Drawing.Color.White;
            this.chkFullGeneration.Location = new System.Drawing.Point(2, 205);
            this.chkFullGeneration.Name = "chkFullGeneration";
            this.chkFullGeneration.Size = new System.Drawing.Size(190, 20);
            this.chkFullGeneration.TabIndex = 59;
            this.chkFullGeneration.Text = "Incluir Trabajos Completos";
            // 
            // pnlRightBtnJoin
            // 
            this.pnlRightBtnJoin.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(65)), ((System.Byte)(65)), ((System.Byte)(65)));
            this.pnlRightBtnJoin.Controls.Add(this.btnRemoveCard);
            this.pnlRightBtnJoin.Location = new System.Drawing.Point(207, 15);
            this.pnlRightBtnJoin.Name = "pnlRightBtnJoin";
            this.pnlRightBtnJoin.Size = new System.Drawing.Size(32, 188);
            // 
            // lstReadCards
            // 
            this.lstReadCards.CheckBoxes = true;
            this.lstReadCards.Columns.Add(this.columnHeader3);
            this.lstReadCards.FullRowSelect = true;
            this.lstReadCards.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lstReadCards.Location = new System.Drawing.Point(-1, 15);
            this.lstReadCards.Name = "lstReadCards";
            this.lstReadCards.Size = new System.Drawing.Size(240, 188);
            this.lstReadCards.TabIndex = 56;
            this.lstReadCards.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "";
            this.columnHeader3.Width = 187;
            // 
            // lblCardCount
            // 
            this.lblCardCount.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblCardCount.ForeColor = System.Drawing.Color.White;
            this.lblCardCount.Location = new System.Drawing.Point(177, -3);
            this.lblCardCount.Name = "lblCardCount";
            this.lblCardCount.Size = new System.Drawing.Size(56, 18);
            this.lblCardCount.Text = "(0)";
            this.lblCardCount.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblReadCards
            // 
            this.lblReadCards.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblReadCards.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)),((System.Byte)(55)), ((System.Byte)(0)));
            this.lblReadCards.Location = new System.Drawing.Point(3, -3);
            this.lblReadCards.Name = "lblReadCards";
            this.lblReadCards.Size = new System.Drawing.Size(240, 18);
            this.lblReadCards.Text = "Tarjetas Leídas";


            // 
            // pnlGenerations
            // 
            this.pnlGenerations.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(65)), ((System.Byte)(65)), ((System.Byte)(65)));
            this.pnlGenerations.Controls.Add(this.panel17);
            this.pnlGenerations.Controls.Add(this.lstReadGenerations);
            this.pnlGenerations.Controls.Add(this.lblGenerationCount);
            this.pnlGenerations.Controls.Add(this.lblGenerationsRead);
            this.pnlGenerations.Location = new System.Drawing.Point(0, 21);
            this.pnlGenerations.Name = "pnlGenerations";
            this.pnlGenerations.Size = new System.Drawing.Size(240, 250);
            // 
            // panel17
            // 
            this.panel17.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(65)), ((System.Byte)(65)), ((System.Byte)(65)));
            this.panel17.Controls.Add(this.btnRemoveGenerations);
            this.panel17.Location = new System.Drawing.Point(207, 15);
            this.panel17.Name = "panel17";
            this.panel17.Size = new System.Drawing.Size(32, 232);
            // 
            // lstReadGenerations
            // 
            this.lstReadGenerations.CheckBoxes = true;
            this.lstReadGenerations.Columns.Add(this.columnHeader10);
            this.lstReadGenerations.FullRowSelect = true;
            this.lstReadGenerations.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lstReadGenerations.Location = new System.Drawing.Point(-1, 15);
            this.lstReadGenerations.Name = "lstReadGenerations";
            this.lstReadGenerations.Size = new System.Drawing.Size(240, 232);
            this.lstReadGenerations.TabIndex = 56;
            this.lstReadGenerations.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader10
            // 
            this.columnHeader10.Text = "";
            this.columnHeader10.Width = 187;
            // 
            // lblGenerationCount
            // 
            this.lblGenerationCount.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblGenerationCount.ForeColor = System.Drawing.Color.White;
            this.lblGenerationCount.Location = new System.Drawing.Point(177, -3);
            this.lblGenerationCount.Name = "lblGenerationCount";
            this.lblGenerationCount.Size = new System.Drawing.Size(56, 18);
            this.lblGenerationCount.Text = "(0)";
            this.lblGenerationCount.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblGenerationsRead
            // 
            this.lblGenerationsRead.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblGenerationsRead.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)),((System.Byte)(55)), ((System.Byte)(0)));
            this.lblGenerationsRead.Location = new System.Drawing.Point(3, -3);
            this.lblGenerationsRead.Name = "lblGenerationsRead";
            this.lblGenerationsRead.Size = new System.Drawing.Size(240, 18);
            this.lblGenerationsRead.Text = "Trabajos Leídos";


            // 
            // pnlLeftJoin
            // 
            this.pnlLeftJoin.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(65)), ((System.Byte)(65)), ((System.Byte)(65)));
            this.pnlLeftJoin.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLeftJoin.Location = new System.Drawing.Point(0, 0);
            this.pnlLeftJoin.Name = "pnlLeftJoin";
            this.pnlLeftJoin.Size = new System.Drawing.Size(4, 244);
            // 
            // pnlTabContainment
            // 
            this.pnlTabContainment.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(65)), ((System.Byte)(65)), ((System.Byte)(65)));
            this.pnlTabContainment.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlTabContainment.Location = new System.Drawing.Point(0, 244);
            this.pnlTabContainment.Name = "pnlTabContainment";
            this.pnlTabContainment.Size = new System.Drawing.Size(232, 26);
            // 
            // tbBoxes
            // 
            this.tbBoxes.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(65)), ((System.Byte)(65)), ((System.Byte)(65)));
            this.tbBoxes.Controls.Add(this.pnltbBContainer);
            this.tbBoxes.Controls.Add(this.pnlSeparatorOnBot);
            this.tbBoxes.Controls.Add(this.pnltbBNorthContainer);
            this.tbBoxes.Location = new System.Drawing.Point(0, 0);
            this.tbBoxes.Name = "tbBoxes";
            this.tbBoxes.Size = new System.Drawing.Size(232, 270);
            this.tbBoxes.Text = "Cajas";
            // 
            // pnltbBContainer
            // 
            this.pnltbBContainer.BackColor = System.Drawing.Color.Fuchsia;
            this.pnltbBContainer.Controls.Add(this.lstBoxes);
            this.pnltbBContainer.Controls.Add(this.RightBorderBtn2);
            this.pnltbBContainer.Controls.Add(this.LeftBorder2);
            this.pnltbBContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnltbBContainer.Location = new System.Drawing.Point(0, 159);
            this.pnltbBContainer.Name = "pnltbBContainer";
            this.pnltbBContainer.Size = new System.Drawing.Size(232, 85);
            // 
            // lstBoxes
            // 
            this.lstBoxes.CheckBoxes = true;
            this.lstBoxes.Columns.Add(this.columnHeader5);
            this.lstBoxes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstBoxes.Enabled = false;
            this.lstBoxes.FullRowSelect = true;
            this.lstBoxes.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lstBoxes.Location = new System.Drawing.Point(4, 0);
            this.lstBoxes.Name = "lstBoxes";
            this.lstBoxes.Size = new System.Drawing.Size(197, 85);
            this.lstBoxes.TabIndex = 34;
            this.lstBoxes.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "Name";
            this.columnHeader5.Width = 187;
            // 
            // RightBorderBtn2
            // 
            this.RightBorderBtn2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(65)), ((System.Byte)(65)), ((System.Byte)(65)));
            this.RightBorderBtn2.Controls.Add(this.btnAddBox);
            this.RightBorderBtn2.Controls.Add(this.btnRemoveBox);
            this.RightBorderBtn2.Dock = System.Windows.Forms.DockStyle.Right;
            this.RightBorderBtn2.Location = new System.Drawing.Point(201, 0);
            this.RightBorderBtn2.Name = "RightBorderBtn2";
            this.RightBorderBtn2.Size = new System.Drawing.Size(31, 85);
            // 
            // LeftBorder2
            // 
            this.LeftBorder2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(65)), ((System.Byte)(65)), ((System.Byte)(65)));
            this.LeftBorder2.Dock = System.Windows.Forms.DockStyle.Left;
            this.LeftBorder2.Location = new System.Drawing.Point(0, 0);
            this.LeftBorder2.Name = "LeftBorder2";
            this.LeftBorder2.Size = new System.Drawing.Size(4, 85);
            // 
            // pnlSeparatorOnBot
            // 
            this.pnlSeparatorOnBot.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlSeparatorOnBot.Location = new System.Drawing.Point(0, 244);
            this.pnlSeparatorOnBot.Name = "pnlSeparatorOnBot";
            this.pnlSeparatorOnBot.Size = new System.Drawing.Size(232, 26);
            // 
            // pnltbBNorthContainer
            // 
            this.pnltbBNorthContainer.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(65)), ((System.Byte)(65)), ((System.Byte)(65)));
            this.pnltbBNorthContainer.Controls.Add(this.lstArea);
            this.pnltbBNorthContainer.Controls.Add(this.panel1);
            this.pnltbBNorthContainer.Controls.Add(this.lblArea);
            this.pnltbBNorthContainer.Controls.Add(this.btnAddArea);
            this.pnltbBNorthContainer.Controls.Add(this.btnRemoveArea);
            this.pnltbBNorthContainer.Controls.Add(this.lblBoxes);
            this.pnltbBNorthContainer.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnltbBNorthContainer.Location = new System.Drawing.Point(0, 0);
            this.pnltbBNorthContainer.Name = "pnltbBNorthContainer";
            this.pnltbBNorthContainer.Size = new System.Drawing.Size(232, 159);
            // 
            // lstArea
            // 
            this.lstArea.CheckBoxes = true;
            this.lstArea.Columns.Add(this.chHeader);
            this.lstArea.FullRowSelect = true;
            this.lstArea.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lstArea.Location = new System.Drawing.Point(3, 53);
            this.lstArea.Name = "lstArea";
            this.lstArea.Size = new System.Drawing.Size(206, 84);
            this.lstArea.TabIndex = 31;
            this.lstArea.View = System.Windows.Forms.View.Details;
            // 
            // chHeader
            // 
            this.chHeader.Text = "Name";
            this.chHeader.Width = 187;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(65)), ((System.Byte)(65)), ((System.Byte)(65)));
            this.panel1.Controls.Add(this.rbByBoxes);
            this.panel1.Controls.Add(this.rbByArea);
            this.panel1.Location = new System.Drawing.Point(4, 2);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(232, 32);
            // 
            // rbByBoxes
            // 
            this.rbByBoxes.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.rbByBoxes.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)),((System.Byte)(55)), ((System.Byte)(0)));
            this.rbByBoxes.Location = new System.Drawing.Point(117, 7);
            this.rbByBoxes.Name = "rbByBoxes";
            this.rbByBoxes.Size = new System.Drawing.Size(112, 20);
            this.rbByBoxes.TabIndex = 1;
            this.rbByBoxes.TabStop = false;
            this.rbByBoxes.Text = "Filtro por Cajas";
            this.rbByBoxes.CheckedChanged += new System.EventHandler(this.rbByBoxes_CheckedChanged);
            // 
            // rbByArea
            // 
            this.rbByArea.Checked = true;
            this.rbByArea.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.rbByArea.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)),((System.Byte)(55)), ((System.Byte)(0)));
            this.rbByArea.Location = new System.Drawing.Point(3, 7);
            this.rbByArea.Name = "rbByArea";
            this.rbByArea.Size = new System.Drawing.Size(109, 20);
            this.rbByArea.TabIndex = 0;
            this.rbByArea.Text = "Filtro por Area";
            this.rbByArea.CheckedChanged += new System.EventHandler(this.rbByArea_CheckedChanged);
            // 
            // lblArea
            // 
            this.lblArea.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.lblArea.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)),((System.Byte)(55)), ((System.Byte)(0)));
            this.lblArea.Location = new System.Drawing.Point(7, 38);
            this.lblArea.Name = "lblArea";
            this.lblArea.Size = new System.Drawing.Size(205, 16);
            this.lblArea.Text = "Areas";
            // 
            // lblBoxes
            // 
            this.lblBoxes.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.lblBoxes.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)),((System.Byte)(55)), ((System.Byte)(0)));
            this.lblBoxes.Location = new System.Drawing.Point(7, 143);
            this.lblBoxes.Name = "lblBoxes";
            this.lblBoxes.Size = new System.Drawing.Size(205, 16);
            this.lblBoxes.Text = "Cajas";
            // 
            // tbAdvancedFilter
            // 
            this.tbAdvancedFilter.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(65)), ((System.Byte)(65)), ((System.Byte)(65)));
            this.tbAdvancedFilter.Controls.Add(this.pnltbAFExpandPanel);
            this.tbAdvancedFilter.Controls.Add(this.pnltbAFSouthContainer);
            this.tbAdvancedFilter.Controls.Add(this.pnltbAFNorthContainer);
            this.tbAdvancedFilter.Controls.Add(this.pnlSeparatorOnBot2);
            this.tbAdvancedFilter.Location = new System.Drawing.Point(0, 0);
            this.tbAdvancedFilter.Name = "tbAdvancedFilter";
            this.tbAdvancedFilter.Size = new System.Drawing.Size(240, 273);
            this.tbAdvancedFilter.Text = "Avanzada";
            // 
            // pnltbAFExpandPanel
            // 
            this.pnltbAFExpandPanel.BackColor = System.Drawing.Color.Fuchsia;
            this.pnltbAFExpandPanel.Controls.Add(this.lvCPFuncLocsAdv);
            this.pnltbAFExpandPanel.Controls.Add(this.RightBorderBtn);
            this.pnltbAFExpandPanel.Controls.Add(this.LeftBorder);
            this.pnltbAFExpandPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnltbAFExpandPanel.Location = new System.Drawing.Point(0, 55);
            this.pnltbAFExpandPanel.Name = "pnltbAFExpandPanel";
            this.pnltbAFExpandPanel.Size = new System.Drawing.Size(240, 53);
            // 
            // lvCPFuncLocsAdv
            // 
            this.lvCPFuncLocsAdv.CheckBoxes = true;
            this.lvCPFuncLocsAdv.Columns.Add(this.columnHeader4);
            this.lvCPFuncLocsAdv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvCPFuncLocsAdv.FullRowSelect = true;
            this.lvCPFuncLocsAdv.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lvCPFuncLocsAdv.Location = new System.Drawing.Point(4, 0);
            this.lvCPFuncLocsAdv.Name = "lvCPFuncLocsAdv";
            this.lvCPFuncLocsAdv.Size = new System.Drawing.Size(205, 53);
            this.lvCPFuncLocsAdv.TabIndex = 57;
            this.lvCPFuncLocsAdv.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "";
            this.columnHeader4.Width = 186;
            // 
            // RightBorderBtn
            // 
            this.RightBorderBtn.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(65)), ((System.Byte)(65)), ((System.Byte)(65)));
            this.RightBorderBtn.Controls.Add(this.btnAddLocation);
            this.RightBorderBtn.Controls.Add(this.btnRemoveLocation);
            this.RightBorderBtn.Dock = System.Windows.Forms.DockStyle.Right;
            this.RightBorderBtn.Location = new System.Drawing.Point(209, 0);
            this.RightBorderBtn.Name = "RightBorderBtn";
            this.RightBorderBtn.Size = new System.Drawing.Size(31, 53);
            // 
            // LeftBorder
            // 
            this.LeftBorder.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(65)), ((System.Byte)(65)), ((System.Byte)(65)));
            this.LeftBorder.Dock = System.Windows.Forms.DockStyle.Left;
            this.LeftBorder.Location = new System.Drawing.Point(0, 0);
            this.LeftBorder.Name = "LeftBorder";
            this.LeftBorder.Size = new System.Drawing.Size(4, 53);
            // 
            // pnltbAFSouthContainer
            // 
            this.pnltbAFSouthContainer.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(65)), ((System.Byte)(65)), ((System.Byte)(65)));
            this.pnltbAFSouthContainer.Controls.Add(this.lstRequesterUsers);
            this.pnltbAFSouthContainer.Controls.Add(this.lstRequesterCompanies);
            this.pnltbAFSouthContainer.Controls.Add(this.lblRequesterCompanies);
            this.pnltbAFSouthContainer.Controls.Add(this.btnAddCompany);
            this.pnltbAFSouthContainer.Controls.Add(this.btnRemoveCompany);
            this.pnltbAFSouthContainer.Controls.Add(this.lblRequesterEmployees);
            this.pnltbAFSouthContainer.Controls.Add(this.btnAddUserBarcode);
            this.pnltbAFSouthContainer.Controls.Add(this.btnRemoveUser);
            this.pnltbAFSouthContainer.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnltbAFSouthContainer.Location = new System.Drawing.Point(0, 108);
            this.pnltbAFSouthContainer.Name = "pnltbAFSouthContainer";
            this.pnltbAFSouthContainer.Size = new System.Drawing.Size(240, 135);
            // 
            // lstRequesterUsers
            // 
            this.lstRequesterUsers.CheckBoxes = true;
            this.lstRequesterUsers.Columns.Add(this.columnHeader1);
            this.lstRequesterUsers.FullRowSelect = true;
            this.lstRequesterUsers.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lstRequesterUsers.Location = new System.Drawing.Point(3, 81);
            this.lstRequesterUsers.Name = "lstRequesterUsers";
            this.lstRequesterUsers.Size = new System.Drawing.Size(206, 54);
            this.lstRequesterUsers.TabIndex = 51;
            this.lstRequesterUsers.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "";
            this.columnHeader1.Width = 185;
            // 
            // lstRequesterCompanies
            // 
            this.lstRequesterCompanies.CheckBoxes = true;
            this.lstRequesterCompanies.Columns.Add(this.nAMR);
            this.lstRequesterCompanies.FullRowSelect = true;
            this.lstRequesterCompanies.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lstRequesterCompanies.Location = new System.Drawing.Point(3, 13);
            this.lstRequesterCompanies.Name = "lstRequesterCompanies";
            this.lstRequesterCompanies.Size = new System.Drawing.Size(206, 54);
            this.lstRequesterCompanies.TabIndex = 45;
            this.lstRequesterCompanies.View = System.Windows.Forms.View.Details;
            // 
            // nAMR
            // 
            this.nAMR.Text = "";
            this.nAMR.Width = 186;
            // 
            // lblRequesterCompanies
            // 
            this.lblRequesterCompanies.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.lblRequesterCompanies.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)),((System.Byte)(55)), ((System.Byte)(0)));
            this.lblRequesterCompanies.Location = new System.Drawing.Point(4, -1);
            this.lblRequesterCompanies.Name = "lblRequesterCompanies";
            this.lblRequesterCompanies.Size = new System.Drawing.Size(205, 16);
            this.lblRequesterCompanies.Text = "Empresas Solicitantes";
            // 
            // lblRequesterEmployees
            // 
            this.lblRequesterEmployees.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.lblRequesterEmployees.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)),((System.Byte)(55)), ((System.Byte)(0)));
            this.lblRequesterEmployees.Location = new System.Drawing.Point(4, 66);
            this.lblRequesterEmployees.Name = "lblRequesterEmployees";
            this.lblRequesterEmployees.Size = new System.Drawing.Size(205, 16);
            this.lblRequesterEmployees.Text = "Usuarios Solicitantes";
            // 
            // pnltbAFNorthContainer
            // 
            this.pnltbAFNorthContainer.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(65)), ((System.Byte)(65)), ((System.Byte)(65)));
            this.pnltbAFNorthContainer.Controls.Add(this.panel2);
            this.pnltbAFNorthContainer.Controls.Add(this.chkAllCardsAdv);
            this.pnltbAFNorthContainer.Controls.Add(this.chkLastDaysAdv);
            this.pnltbAFNorthContainer.Controls.Add(this.lblAllCardsAdv);
            this.pnltbAFNorthContainer.Controls.Add(this.lblCPFuncLocsAdv);
            this.pnltbAFNorthContainer.Controls.Add(this.pnlCardStatusOuterAdv);
            this.pnltbAFNorthContainer.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnltbAFNorthContainer.Location = new System.Drawing.Point(0, 0);
            this.pnltbAFNorthContainer.Name = "pnltbAFNorthContainer";
            this.pnltbAFNorthContainer.Size = new System.Drawing.Size(240, 55);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.rbCutPoints); this.panel2.Controls.Add(this.rbGenerations);
            this.panel2.Location = new System.Drawing.Point(100, 40);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(109, 15);
            
            // 
            // rbCutPoints
            // 
            this.rbCutPoints.Checked = true;
            this.rbCutPoints.Location = new System.Drawing.Point(5, 0);
            this.rbCutPoints.Name = "rbCutPoints";
            this.rbCutPoints.Size = new System.Drawing.Size(40, 15);
            this.rbCutPoints.TabIndex = 63;
            this.rbCutPoints.Text = "PC";
            this.rbCutPoints.Click += new System.EventHandler(rbCutPoints_Click);

            // 
            // rbGenerations
            // 
            
            this.rbGenerations.Location = new System.Drawing.Point(60, 0);
            this.rbGenerations.Name = "rbGenerations";
            this.rbGenerations.Size = new System.Drawing.Size(40, 15);
            this.rbGenerations.TabIndex = 64;
            this.rbGenerations.TabStop = false;
            this.rbGenerations.Text = "TR";
            this.rbGenerations.Click += new System.EventHandler(rbGenerations_Click);


            // 
            // chkAllCardsAdv
            // 
            this.chkAllCardsAdv.Location = new System.Drawing.Point(107, 1);
            this.chkAllCardsAdv.Name = "chkAllCardsAdv";
            this.chkAllCardsAdv.Size = new System.Drawing.Size(20, 16);
            this.chkAllCardsAdv.TabIndex = 0;
            this.chkAllCardsAdv.CheckStateChanged += new System.EventHandler(chkAllCardsAdv_CheckStateChanged);
            // 
            // lblAllCardsAdv
            // 
            this.lblAllCardsAdv.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.lblAllCardsAdv.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)),((System.Byte)(55)), ((System.Byte)(0)));
            this.lblAllCardsAdv.Location = new System.Drawing.Point(3, 1);
            this.lblAllCardsAdv.Name = "lblAllCardsAdv";
            this.lblAllCardsAdv.Size = new System.Drawing.Size(133, 16);
            this.lblAllCardsAdv.Text = "Todas las Tarjetas";
            // 
            // lblCPFuncLocsAdv
            // 
            this.lblCPFuncLocsAdv.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.lblCPFuncLocsAdv.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)),((System.Byte)(55)), ((System.Byte)(0)));
            this.lblCPFuncLocsAdv.Location = new System.Drawing.Point(4, 42);
            this.lblCPFuncLocsAdv.Name = "lblCPFuncLocsAdv";
            this.lblCPFuncLocsAdv.Size = new System.Drawing.Size(80, 16);
            this.lblCPFuncLocsAdv.Text = "Ubicaciones:";
            // 
            // pnlCardStatusOuterAdv
            // 
            this.pnlCardStatusOuterAdv.BackColor = System.Drawing.Color.Gray;
            this.pnlCardStatusOuterAdv.Controls.Add(this.pnlCardStatusInnerAdv);
            this.pnlCardStatusOuterAdv.Location = new System.Drawing.Point(4, 6);
            this.pnlCardStatusOuterAdv.Name = "pnlCardStatusOuterAdv";
            this.pnlCardStatusOuterAdv.Size = new System.Drawing.Size(234, 34);
            // 
            // pnlCardStatusInnerAdv
            // 
            this.pnlCardStatusInnerAdv.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(65)), ((System.Byte)(65)), ((System.Byte)(65)));
            this.pnlCardStatusInnerAdv.Controls.Add(this.chkPrintedAdv);
            this.pnlCardStatusInnerAdv.Controls.Add(this.chkAuthorizedAdv);
            this.pnlCardStatusInnerAdv.Controls.Add(this.chkCutProgressAdv);
            this.pnlCardStatusInnerAdv.Location = new System.Drawing.Point(1, 1);
            this.pnlCardStatusInnerAdv.Name = "pnlCardStatusInnerAdv";
            this.pnlCardStatusInnerAdv.Size = new System.Drawing.Size(232, 32);
            // 
            // chkPrintedAdv
            // 
            this.chkPrintedAdv.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
            this.chkPrintedAdv.ForeColor = System.Drawing.Color.White;
            this.chkPrintedAdv.Location = new System.Drawing.Point(160, 12);
            this.chkPrintedAdv.Name = "chkPrintedAdv";
            this.chkPrintedAdv.Size = new System.Drawing.Size(77, 15);
            this.chkPrintedAdv.TabIndex = 3;
            this.chkPrintedAdv.Text = "Impresas";
            this.chkPrintedAdv.CheckStateChanged += new System.EventHandler(chkStatusAdv_CheckStateChanged);
            // 
            // chkAuthorizedAdv
            // 
            this.chkAuthorizedAdv.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
            this.chkAuthorizedAdv.ForeColor = System.Drawing.Color.White;
            this.chkAuthorizedAdv.Location = new System.Drawing.Point(74, 12);
            this.chkAuthorizedAdv.Name = "chkAuthorizedAdv";
            this.chkAuthorizedAdv.Size = new System.Drawing.Size(94, 15);
            this.chkAuthorizedAdv.TabIndex = 2;
            this.chkAuthorizedAdv.Text = "Autorizadas";
            this.chkAuthorizedAdv.CheckStateChanged += new System.EventHandler(chkStatusAdv_CheckStateChanged);
            // 
            // chkCutProgressAdv
            // 
            this.chkCutProgressAdv.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
            this.chkCutProgressAdv.ForeColor = System.Drawing.Color.White;
            this.chkCutProgressAdv.Location = new System.Drawing.Point(3, 12);
            this.chkCutProgressAdv.Name = "chkCutProgressAdv";
            this.chkCutProgressAdv.Size = new System.Drawing.Size(81, 15);
            this.chkCutProgressAdv.TabIndex = 1;
            this.chkCutProgressAdv.Text = "Cortadas";
            this.chkCutProgressAdv.CheckStateChanged += new System.EventHandler(chkStatusAdv_CheckStateChanged);
            // 
            // pnlSeparatorOnBot2
            // 
            this.pnlSeparatorOnBot2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(65)), ((System.Byte)(65)), ((System.Byte)(65)));
            this.pnlSeparatorOnBot2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlSeparatorOnBot2.Location = new System.Drawing.Point(0, 243);
            this.pnlSeparatorOnBot2.Name = "pnlSeparatorOnBot2";
            this.pnlSeparatorOnBot2.Size = new System.Drawing.Size(240, 30);
            // 
            // tbQuickFilter
            // 
            this.tbQuickFilter.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(65)), ((System.Byte)(65)), ((System.Byte)(65)));
            this.tbQuickFilter.Controls.Add(this.pnlRightBorder);
            this.tbQuickFilter.Controls.Add(this.lstCPFuncLocQuick);
            this.tbQuickFilter.Controls.Add(this.pnlLeftBorder3);
            this.tbQuickFilter.Controls.Add(this.pnlNorthContainer);
            this.tbQuickFilter.Controls.Add(this.pnlTabController);
            this.tbQuickFilter.Location = new System.Drawing.Point(0, 0);
            this.tbQuickFilter.Name = "tbQuickFilter";
            this.tbQuickFilter.Size = new System.Drawing.Size(240, 273);
            this.tbQuickFilter.Text = "Rápida";
            // 
            // pnlRightBorder
            // 
            this.pnlRightBorder.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(65)), ((System.Byte)(65)), ((System.Byte)(65)));
            this.pnlRightBorder.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlRightBorder.Location = new System.Drawing.Point(236, 165);
            this.pnlRightBorder.Name = "pnlRightBorder";
            this.pnlRightBorder.Size = new System.Drawing.Size(4, 89);
            // 
            // lstCPFuncLocQuick
            // 
            this.lstCPFuncLocQuick.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstCPFuncLocQuick.Location = new System.Drawing.Point(4, 165);
            this.lstCPFuncLocQuick.Name = "lstCPFuncLocQuick";
            this.lstCPFuncLocQuick.Size = new System.Drawing.Size(236, 86);
            this.lstCPFuncLocQuick.TabIndex = 27;
            // 
            // pnlLeftBorder3
            // 
            this.pnlLeftBorder3.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(65)), ((System.Byte)(65)), ((System.Byte)(65)));
            this.pnlLeftBorder3.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLeftBorder3.Location = new System.Drawing.Point(0, 165);
            this.pnlLeftBorder3.Name = "pnlLeftBorder3";
            this.pnlLeftBorder3.Size = new System.Drawing.Size(4, 89);
            //
            // pnlNorthContainer
            // 
            this.pnlNorthContainer.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(65)), ((System.Byte)(65)), ((System.Byte)(65)));
            this.pnlNorthContainer.Controls.Add(this.chkAllCardsQuick);
            this.pnlNorthContainer.Controls.Add(this.lblAllCardsQuick);
            this.pnlNorthContainer.Controls.Add(this.pnlCardStatusOuterQuick);
            this.pnlNorthContainer.Controls.Add(this.lblEnergies);
            this.pnlNorthContainer.Controls.Add(this.lstEnergies);
            this.pnlNorthContainer.Controls.Add(this.lblCPFuncLocsQuick);
            this.pnlNorthContainer.Controls.Add(this.panel3);
            this.pnlNorthContainer.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlNorthContainer.Location = new System.Drawing.Point(0, 0);
            this.pnlNorthContainer.Name = "pnlNorthContainer";
            this.pnlNorthContainer.Size = new System.Drawing.Size(240, 165);
            // 
            // chkAllCardsQuick
            // 
            this.chkAllCardsQuick.Enabled = false;
            this.chkAllCardsQuick.Location = new System.Drawing.Point(110, 1);
            this.chkAllCardsQuick.Name = "chkAllCardsQuick";
            this.chkAllCardsQuick.Size = new System.Drawing.Size(21, 16);
            this.chkAllCardsQuick.TabIndex = 25;
            // 
            // lblAllCardsQuick
            // 
            this.lblAllCardsQuick.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.lblAllCardsQuick.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)),((System.Byte)(55)), ((System.Byte)(0)));
            this.lblAllCardsQuick.Location = new System.Drawing.Point(3, 1);
            this.lblAllCardsQuick.Name = "lblAllCardsQuick";
            this.lblAllCardsQuick.Size = new System.Drawing.Size(133, 16);
            this.lblAllCardsQuick.Text = "Todas las Tarjetas";
            // 
            // lblEnergies
            // 
            this.lblEnergies.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblEnergies.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)),((System.Byte)(55)), ((System.Byte)(0)));
            this.lblEnergies.Location = new System.Drawing.Point(4, 58);
            this.lblEnergies.Name = "lblEnergies";
            this.lblEnergies.Size = new System.Drawing.Size(205, 16);
            this.lblEnergies.Text = "Energías";
            // 
            // lstEnergies
            // 
            this.lstEnergies.Location = new System.Drawing.Point(3, 74);
            this.lstEnergies.Name = "lstEnergies";
            this.lstEnergies.Size = new System.Drawing.Size(234, 72);
            this.lstEnergies.TabIndex = 37;
            // 
            // lblCPFuncLocsQuick
            // 
            this.lblCPFuncLocsQuick.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblCPFuncLocsQuick.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)),((System.Byte)(55)), ((System.Byte)(0)));
            this.lblCPFuncLocsQuick.Location = new System.Drawing.Point(4, 147);
            this.lblCPFuncLocsQuick.Name = "lblCPFuncLocsQuick";
            this.lblCPFuncLocsQuick.Size = new System.Drawing.Size(100, 16);
            this.lblCPFuncLocsQuick.Text = "Ubicaciones";
            this.lblCPFuncLocsQuick.ParentChanged += new System.EventHandler(this.lblCPFuncLocsQuick_ParentChanged);
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.White;
            this.panel3.Controls.Add(this.rbCutPointsQuick); this.panel3.Controls.Add(this.rbGenerationsQuick);
            this.panel3.Location = new System.Drawing.Point(100, 148);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(109, 15);
            // 
            // rbCutPointsQuick
            // 
            this.rbCutPointsQuick.Checked = true;
            this.rbCutPointsQuick.Enabled = false;
            this.rbCutPointsQuick.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.rbCutPointsQuick.Location = new System.Drawing.Point(5, 0);
            this.rbCutPointsQuick.Name = "rbCutPointsQuick";
            this.rbCutPointsQuick.Size = new System.Drawing.Size(40, 15);
            this.rbCutPointsQuick.TabIndex = 63;
            this.rbCutPointsQuick.Text = "PC";
            // 
            // rbGenerationsQuick
            // 
            
            this.rbGenerationsQuick.Enabled = false;
            this.rbGenerationsQuick.Location = new System.Drawing.Point(60, 0);
            this.rbGenerationsQuick.Name = "rbGenerationsQuick";
            this.rbGenerationsQuick.Size = new System.Drawing.Size(40, 15);
            this.rbGenerationsQuick.TabIndex = 64;
            this.rbGenerationsQuick.TabStop = false;
            this.rbGenerationsQuick.Text = "TR";
            // 
            // pnlTabController
            // 
            this.pnlTabController.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(65)), ((System.Byte)(65)), ((System.Byte)(65)));
            this.pnlTabController.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlTabController.Location = new System.Drawing.Point(0, 254);
            this.pnlTabController.Name = "pnlTabController";
            this.pnlTabController.Size = new System.Drawing.Size(240, 19);
            // 
            // tbcFilters
            // 
            this.tbcFilters.Controls.Add(this.tbQuickFilter);
            this.tbcFilters.Controls.Add(this.tbAdvancedFilter);
            this.tbcFilters.Controls.Add(this.tbBoxes);
            this.tbcFilters.Controls.Add(this.tbCodeReadingCodes);
            this.tbcFilters.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbcFilters.Location = new System.Drawing.Point(0, 24);
            this.tbcFilters.Name = "tbcFilters";
            this.tbcFilters.SelectedIndex = 0;
            this.tbcFilters.Size = new System.Drawing.Size(240, 296);
            this.tbcFilters.TabIndex = 0;
            this.tbcFilters.SelectedIndexChanged += new System.EventHandler(this.tbcFilters_SelectedIndexChanged);
            // 
            // pnlCardStatusOuterQuick
            // 
            this.pnlCardStatusOuterQuick.BackColor = System.Drawing.Color.Gray;
            this.pnlCardStatusOuterQuick.Controls.Add(this.pnlCardStatusInnerQuick);
            this.pnlCardStatusOuterQuick.Location = new System.Drawing.Point(4, 6);
            this.pnlCardStatusOuterQuick.Name = "pnlCardStatusOuterQuick";
            this.pnlCardStatusOuterQuick.Size = new System.Drawing.Size(234, 53);
            // 
            // chkLastDays
            // 
            this.chkLastDays.Checked = true;
            this.chkLastDays.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkLastDays.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
            this.chkLastDays.ForeColor = System.Drawing.Color.White;
            this.chkLastDays.Location = new System.Drawing.Point(73, 31);
            this.chkLastDays.Name = "chkLastDays";
            this.chkLastDays.Size = new System.Drawing.Size(110, 15);
            this.chkLastDays.TabIndex = 40;
            this.chkLastDays.Text = "Últimos 15 días";
            // 
            // chkCutProgressQuick
            // 
            this.chkCutProgressQuick.Enabled = false;
            this.chkCutProgressQuick.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
            this.chkCutProgressQuick.ForeColor = System.Drawing.Color.White;
            this.chkCutProgressQuick.Location = new System.Drawing.Point(2, 12);
            this.chkCutProgressQuick.Name = "chkCutProgressQuick";
            this.chkCutProgressQuick.Size = new System.Drawing.Size(81, 15);
            this.chkCutProgressQuick.TabIndex = 1;
            this.chkCutProgressQuick.Text = "Cortadas";
            // 
            // chkAuthorizedQuick
            // 
            this.chkAuthorizedQuick.Enabled = false;
            this.chkAuthorizedQuick.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
            this.chkAuthorizedQuick.ForeColor = System.Drawing.Color.White;
            this.chkAuthorizedQuick.Location = new System.Drawing.Point(73, 12);
            this.chkAuthorizedQuick.Name = "chkAuthorizedQuick";
            this.chkAuthorizedQuick.Size = new System.Drawing.Size(94, 15);
            this.chkAuthorizedQuick.TabIndex = 2;
            this.chkAuthorizedQuick.Text = "Autorizadas";
            // 
            // chkPrintedQuick
            // 
            this.chkPrintedQuick.Enabled = false;
            this.chkPrintedQuick.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
            this.chkPrintedQuick.ForeColor = System.Drawing.Color.White;
            this.chkPrintedQuick.Location = new System.Drawing.Point(159, 12);
            this.chkPrintedQuick.Name = "chkPrintedQuick";
            this.chkPrintedQuick.Size = new System.Drawing.Size(77, 15);
            this.chkPrintedQuick.TabIndex = 3;
            this.chkPrintedQuick.Text = "Impresas";
            // 
            // pnlCardStatusInnerQuick
            // 
            this.pnlCardStatusInnerQuick.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(65)), ((System.Byte)(65)), ((System.Byte)(65)));
            this.pnlCardStatusInnerQuick.Controls.Add(this.chkPrintedQuick);
            this.pnlCardStatusInnerQuick.Controls.Add(this.chkAuthorizedQuick);
            this.pnlCardStatusInnerQuick.Controls.Add(this.chkCutProgressQuick);
            this.pnlCardStatusInnerQuick.Controls.Add(this.chkLastDays);
            this.pnlCardStatusInnerQuick.Location = new System.Drawing.Point(1, 1);
            this.pnlCardStatusInnerQuick.Name = "pnlCardStatusInnerQuick";
            this.pnlCardStatusInnerQuick.Size = new System.Drawing.Size(232, 51);
            // 
            // chkLastDaysAdv
            // 
            this.chkLastDaysAdv.Checked = true;
            this.chkLastDaysAdv.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkLastDaysAdv.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
            this.chkLastDaysAdv.ForeColor = System.Drawing.Color.White;
            this.chkLastDaysAdv.Location = new System.Drawing.Point(135, 1);
            this.chkLastDaysAdv.Name = "chkLastDaysAdv";
            this.chkLastDaysAdv.Size = new System.Drawing.Size(101, 15);
            this.chkLastDaysAdv.TabIndex = 41;
            this.chkLastDaysAdv.Text = "Últimos 15 días";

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
            this.btnCancel.Size = new System.Drawing.Size(75, 40);
            this.btnCancel.TabIndex = 31;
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
            this.btnAccept.Size = new System.Drawing.Size(75, 40);
            this.btnAccept.TabIndex = 29;
            this.btnAccept.Click += new System.EventHandler(this.btnAccept_Click);
            // 
            // btnAddLocation
            // 
            this.btnAddLocation.BackColor = System.Drawing.Color.White;
            this.btnAddLocation.BorderColor = System.Drawing.Color.Black;
			this.btnAddLocation.Image = ((System.Drawing.Image)(resources.GetObject("btnAddLocation.Image")));
            this.btnAddLocation.Location = new System.Drawing.Point(2, 0);
            this.btnAddLocation.MakeTransparent = true;
            this.btnAddLocation.Name = "btnAddLocation";
            this.btnAddLocation.PressedBackColor = System.Drawing.Color.Gray;
            this.btnAddLocation.Size = new System.Drawing.Size(26, 26);
            this.btnAddLocation.TabIndex = 18;
            this.btnAddLocation.Click += new System.EventHandler(this.btnAddLocation_Click);
            // 
            // btnRemoveLocation
            // 
            this.btnRemoveLocation.BackColor = System.Drawing.Color.White;
            this.btnRemoveLocation.BorderColor = System.Drawing.Color.Black;
			this.btnRemoveLocation.Image = ((System.Drawing.Image)(resources.GetObject("btnRemoveLocation.Image")));
            this.btnRemoveLocation.Location = new System.Drawing.Point(2, 28);
            this.btnRemoveLocation.MakeTransparent = true;
            this.btnRemoveLocation.Name = "btnRemoveLocation";
            this.btnRemoveLocation.PressedBackColor = System.Drawing.Color.Gray;
            this.btnRemoveLocation.Size = new System.Drawing.Size(26, 26);
            this.btnRemoveLocation.TabIndex = 19;
            this.btnRemoveLocation.Click += new System.EventHandler(this.btnRemoveLocation_Click);
            // 
            // btnAddCompany
            // 
            this.btnAddCompany.BackColor = System.Drawing.Color.White;
            this.btnAddCompany.BorderColor = System.Drawing.Color.Black;
			this.btnAddCompany.Image = ((System.Drawing.Image)(resources.GetObject("btnAddCompany.Image")));
            this.btnAddCompany.Location = new System.Drawing.Point(211, 13);
            this.btnAddCompany.MakeTransparent = true;
            this.btnAddCompany.Name = "btnAddCompany";
            this.btnAddCompany.PressedBackColor = System.Drawing.Color.Gray;
            this.btnAddCompany.Size = new System.Drawing.Size(26, 26);
            this.btnAddCompany.TabIndex = 20;
            this.btnAddCompany.Click += new System.EventHandler(this.btnAddCompany_Click);
            // 
            // btnRemoveCompany
            // 
            this.btnRemoveCompany.BackColor = System.Drawing.Color.White;
            this.btnRemoveCompany.BorderColor = System.Drawing.Color.Black;
			this.btnRemoveCompany.Image = ((System.Drawing.Image)(resources.GetObject("btnRemoveCompany.Image")));
            this.btnRemoveCompany.Location = new System.Drawing.Point(211, 41);
            this.btnRemoveCompany.MakeTransparent = true;
            this.btnRemoveCompany.Name = "btnRemoveCompany";
            this.btnRemoveCompany.PressedBackColor = System.Drawing.Color.Gray;
            this.btnRemoveCompany.Size = new System.Drawing.Size(26, 26);
            this.btnRemoveCompany.TabIndex = 21;
            this.btnRemoveCompany.Click += new System.EventHandler(this.btnRemoveCompany_Click);
            // 
            // btnAddUserBarcode
            // 
            this.btnAddUserBarcode.BackColor = System.Drawing.Color.White;
            this.btnAddUserBarcode.BorderColor = System.Drawing.Color.Black;
			this.btnAddUserBarcode.Image = ((System.Drawing.Image)(resources.GetObject("btnAddUserBarcode.Image")));
            this.btnAddUserBarcode.Location = new System.Drawing.Point(211, 81);
            this.btnAddUserBarcode.MakeTransparent = true;
            this.btnAddUserBarcode.Name = "btnAddUserBarcode";
            this.btnAddUserBarcode.PressedBackColor = System.Drawing.Color.Gray;
            this.btnAddUserBarcode.Size = new System.Drawing.Size(26, 26);
            this.btnAddUserBarcode.TabIndex = 22;
            this.btnAddUserBarcode.Click += new System.EventHandler(this.btnAddUserBarcode_Click);
            // 
            // btnRemoveUser
            // 
            this.btnRemoveUser.BackColor = System.Drawing.Color.White;
            this.btnRemoveUser.BorderColor = System.Drawing.Color.Black;
			this.btnRemoveUser.Image = ((System.Drawing.Image)(resources.GetObject("btnRemoveUser.Image")));
            this.btnRemoveUser.Location = new System.Drawing.Point(211, 109);
            this.btnRemoveUser.MakeTransparent = true;
            this.btnRemoveUser.Name = "btnRemoveUser";
            this.btnRemoveUser.PressedBackColor = System.Drawing.Color.Gray;
            this.btnRemoveUser.Size = new System.Drawing.Size(26, 26);
            this.btnRemoveUser.TabIndex = 23;
            this.btnRemoveUser.Click += new System.EventHandler(this.btnRemoveUser_Click);
            // 
            // btnAddBox
            // 
            this.btnAddBox.BackColor = System.Drawing.Color.White;
            this.btnAddBox.BorderColor = System.Drawing.Color.Black;
			this.btnAddBox.Disabled_Image = ((System.Drawing.Image)(resources.GetObject("btnAddBox.Disabled_Image")));
            this.btnAddBox.Enabled = false;
			this.btnAddBox.Image = ((System.Drawing.Image)(resources.GetObject("btnAddBox.Image")));
            this.btnAddBox.Location = new System.Drawing.Point(2, 0);
            this.btnAddBox.MakeTransparent = true;
            this.btnAddBox.Name = "btnAddBox";
            this.btnAddBox.PressedBackColor = System.Drawing.Color.Gray;
            this.btnAddBox.Size = new System.Drawing.Size(26, 26);
            this.btnAddBox.TabIndex = 32;
            this.btnAddBox.Click += new System.EventHandler(this.btnAddBox_Click);
            // 
            // btnRemoveBox
            // 
            this.btnRemoveBox.BackColor = System.Drawing.Color.White;
            this.btnRemoveBox.BorderColor = System.Drawing.Color.Black;
			this.btnRemoveBox.Disabled_Image = ((System.Drawing.Image)(resources.GetObject("btnRemoveBox.Disabled_Image")));
            this.btnRemoveBox.Enabled = false;
			this.btnRemoveBox.Image = ((System.Drawing.Image)(resources.GetObject("btnRemoveBox.Image")));
            this.btnRemoveBox.Location = new System.Drawing.Point(2, 28);
            this.btnRemoveBox.MakeTransparent = true;
            this.btnRemoveBox.Name = "btnRemoveBox";
            this.btnRemoveBox.PressedBackColor = System.Drawing.Color.Gray;
            this.btnRemoveBox.Size = new System.Drawing.Size(26, 26);
            this.btnRemoveBox.TabIndex = 33;
            this.btnRemoveBox.Click += new System.EventHandler(this.btnRemoveBox_Click);
            // 
            // btnAddArea
            // 
            this.btnAddArea.BackColor = System.Drawing.Color.White;
            this.btnAddArea.BorderColor = System.Drawing.Color.Black;
			this.btnAddArea.Disabled_Image = ((System.Drawing.Image)(resources.GetObject("btnAddArea.Disabled_Image")));
			this.btnAddArea.Image = ((System.Drawing.Image)(resources.GetObject("btnAddArea.Image")));
            this.btnAddArea.Location = new System.Drawing.Point(211, 54);
            this.btnAddArea.MakeTransparent = true;
            this.btnAddArea.Name = "btnAddArea";
            this.btnAddArea.PressedBackColor = System.Drawing.Color.Gray;
            this.btnAddArea.Size = new System.Drawing.Size(26, 26);

            this.btnAddArea.TabIndex = 29;
            this.btnAddArea.Click += new System.EventHandler(this.btnAddArea_Click);
            // 
            // btnRemoveArea
            // 
            this.btnRemoveArea.BackColor = System.Drawing.Color.White;
            this.btnRemoveArea.BorderColor = System.Drawing.Color.Black;
			this.btnRemoveArea.Disabled_Image = ((System.Drawing.Image)(resources.GetObject("btnRemoveArea.Disabled_Image")));
			this.btnRemoveArea.Image = ((System.Drawing.Image)(resources.GetObject("btnRemoveArea.Image")));
            this.btnRemoveArea.Location = new System.Drawing.Point(211, 82);
            this.btnRemoveArea.MakeTransparent = true;
            this.btnRemoveArea.Name = "btnRemoveArea";
            this.btnRemoveArea.PressedBackColor = System.Drawing.Color.Gray;
            this.btnRemoveArea.Size = new System.Drawing.Size(26, 26);
        
            this.btnRemoveArea.TabIndex = 30;
            this.btnRemoveArea.Click += new System.EventHandler(this.btnRemoveArea_Click);

            // 
            // btnRemoveCard
            // 
            this.btnRemoveCard.BackColor = System.Drawing.Color.White;
            this.btnRemoveCard.BorderColor = System.Drawing.Color.Black;
			this.btnRemoveCard.Image = ((System.Drawing.Image)(resources.GetObject("btnRemoveCard.Image")));
            this.btnRemoveCard.Location = new System.Drawing.Point(3, 0);
            this.btnRemoveCard.MakeTransparent = true;
            this.btnRemoveCard.Name = "btnRemoveCard";
            this.btnRemoveCard.PressedBackColor = System.Drawing.Color.Gray;
            this.btnRemoveCard.Size = new System.Drawing.Size(26, 26);
            this.btnRemoveCard.TabIndex = 20;
            this.btnRemoveCard.Click += new System.EventHandler(this.btnRemoveCard_Click);
            // 
            // btnRemoveGenerations
            // 
            this.btnRemoveGenerations.BackColor = System.Drawing.Color.White;
            this.btnRemoveGenerations.BorderColor = System.Drawing.Color.Black;
            this.btnRemoveGenerations.Image = ((System.Drawing.Image)(resources.GetObject("btnRemoveGenerations.Image")));
            this.btnRemoveGenerations.Location = new System.Drawing.Point(3, 0);
            this.btnRemoveGenerations.MakeTransparent = true;
            this.btnRemoveGenerations.Name = "btnRemoveGenerations";
            this.btnRemoveGenerations.PressedBackColor = System.Drawing.Color.Gray;
            this.btnRemoveGenerations.Size = new System.Drawing.Size(26, 26);
            this.btnRemoveGenerations.TabIndex = 20;
            this.btnRemoveGenerations.Click += new System.EventHandler(this.btnRemoveGenerations_Click);
            // 
            // rbCardsReaded
            // 
            this.rbCardsReaded.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(204)), ((System.Byte)(204)), ((System.Byte)(204)));
            this.rbCardsReaded.Border = true;
            this.rbCardsReaded.BorderColor = System.Drawing.Color.White;
            this.rbCardsReaded.Checked = true;
            this.rbCardsReaded.CheckedBackColor = System.Drawing.Color.Gray;
            this.rbCardsReaded.CheckedBorderColor = System.Drawing.Color.White;
            this.rbCardsReaded.CheckedForeColor = System.Drawing.Color.White;
            this.rbCardsReaded.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.rbCardsReaded.ForeColor = System.Drawing.Color.Gray;
            this.rbCardsReaded.Location = new System.Drawing.Point(4, -2);
            this.rbCardsReaded.Name = "rbCardsReaded";
            this.rbCardsReaded.Size = new System.Drawing.Size(89, 20);
            this.rbCardsReaded.TabIndex = 60;
            this.rbCardsReaded.Text = "Tarjetas";
            this.rbCardsReaded.Click += new System.EventHandler(this.rbCardsReaded_Click);
            // 
            // rbGenerationsReaded
            // 
            this.rbGenerationsReaded.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(204)), ((System.Byte)(204)), ((System.Byte)(204)));
            this.rbGenerationsReaded.Border = true;
            this.rbGenerationsReaded.BorderColor = System.Drawing.Color.White;
            this.rbGenerationsReaded.Checked = true;
            this.rbGenerationsReaded.CheckedBackColor = System.Drawing.Color.Gray;
            this.rbGenerationsReaded.CheckedBorderColor = System.Drawing.Color.White;
            this.rbGenerationsReaded.CheckedForeColor = System.Drawing.Color.White;
            this.rbGenerationsReaded.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.rbGenerationsReaded.ForeColor = System.Drawing.Color.Gray;
            this.rbGenerationsReaded.Location = new System.Drawing.Point(91, -2);
            this.rbGenerationsReaded.Name = "rbGenerationsReaded";
            this.rbGenerationsReaded.Size = new System.Drawing.Size(89, 20);
            this.rbGenerationsReaded.TabIndex = 61;
            this.rbGenerationsReaded.Text = "Trabajos";
            this.rbGenerationsReaded.Click += new System.EventHandler(this.rbGenerationsReaded_Click);
            // 
            // rbBoxes
            // 
            this.rbBoxes.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(204)), ((System.Byte)(204)), ((System.Byte)(204)));
            this.rbBoxes.Border = true;
            this.rbBoxes.BorderColor = System.Drawing.Color.White;
            this.rbBoxes.CheckedBackColor = System.Drawing.Color.Gray;
            this.rbBoxes.CheckedBorderColor = System.Drawing.Color.White;
            this.rbBoxes.CheckedForeColor = System.Drawing.Color.White;
            this.rbBoxes.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.rbBoxes.ForeColor = System.Drawing.Color.Gray;
            this.rbBoxes.Location = new System.Drawing.Point(120, 1);
            this.rbBoxes.Name = "rbBoxes";
            this.rbBoxes.Size = new System.Drawing.Size(60, 20);
            this.rbBoxes.TabIndex = 12;
            this.rbBoxes.Text = "Cajas";
            this.rbBoxes.CheckedChanged += new SC_FlatRadioButton.CheckedChangedEventHandler(this.replacementTabs_CheckedChanged);

            // 
            // rbAdvFilter
            // 
            this.rbAdvFilter.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(204)), ((System.Byte)(204)), ((System.Byte)(204)));
            this.rbAdvFilter.Border = true;
            this.rbAdvFilter.BorderColor = System.Drawing.Color.White;
            this.rbAdvFilter.CheckedBackColor = System.Drawing.Color.Gray;
            this.rbAdvFilter.CheckedBorderColor = System.Drawing.Color.White;
            this.rbAdvFilter.CheckedForeColor = System.Drawing.Color.White;
            this.rbAdvFilter.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.rbAdvFilter.ForeColor = System.Drawing.Color.Gray;
            this.rbAdvFilter.Location = new System.Drawing.Point(59, 1);
            this.rbAdvFilter.Name = "rbAdvFilter";
            this.rbAdvFilter.Size = new System.Drawing.Size(62, 20);
            this.rbAdvFilter.TabIndex = 10;
            this.rbAdvFilter.Text = "Avanzada";
            this.rbAdvFilter.CheckedChanged += new SC_FlatRadioButton.CheckedChangedEventHandler(this.replacementTabs_CheckedChanged);
            // 
            // rbQuickFilter
            // 
            this.rbQuickFilter.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(204)), ((System.Byte)(204)), ((System.Byte)(204)));
            this.rbQuickFilter.Border = true;
            this.rbQuickFilter.BorderColor = System.Drawing.Color.White;
            this.rbQuickFilter.Checked = true;
            this.rbQuickFilter.CheckedBackColor = System.Drawing.Color.Gray;
            this.rbQuickFilter.CheckedBorderColor = System.Drawing.Color.White;
            this.rbQuickFilter.CheckedForeColor = System.Drawing.Color.White;
            this.rbQuickFilter.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.rbQuickFilter.ForeColor = System.Drawing.Color.Gray;
            this.rbQuickFilter.Location = new System.Drawing.Point(0, 1);
            this.rbQuickFilter.Name = "rbQuickFilter";
            this.rbQuickFilter.Size = new System.Drawing.Size(60, 20);
            this.rbQuickFilter.TabIndex = 9;
            this.rbQuickFilter.Text = "Rápida";
            this.rbQuickFilter.CheckedChanged += new SC_FlatRadioButton.CheckedChangedEventHandler(this.replacementTabs_CheckedChanged);
            // 
            // rbCodeRead
            // 
            this.rbCodeRead.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(204)), ((System.Byte)(204)), ((System.Byte)(204)));
            this.rbCodeRead.Border = true;
            this.rbCodeRead.BorderColor = System.Drawing.Color.White;
            this.rbCodeRead.CheckedBackColor = System.Drawing.Color.Gray;
            this.rbCodeRead.CheckedBorderColor = System.Drawing.Color.White;
            this.rbCodeRead.CheckedForeColor = System.Drawing.Color.White;
            this.rbCodeRead.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.rbCodeRead.ForeColor = System.Drawing.Color.Gray;
            this.rbCodeRead.Location = new System.Drawing.Point(179, 1);
            this.rbCodeRead.Name = "rbCodeRead";
            this.rbCodeRead.Size = new System.Drawing.Size(60, 20);
            this.rbCodeRead.TabIndex = 11;
            this.rbCodeRead.Text = "Por Código";
            this.rbCodeRead.CheckedChanged += new SC_FlatRadioButton.CheckedChangedEventHandler(this.replacementTabs_CheckedChanged);
            // 
            // sC_ImageButton1
            // 
            this.sC_ImageButton1.BackColor = System.Drawing.Color.White;
            this.sC_ImageButton1.BorderColor = System.Drawing.Color.Black;
            this.sC_ImageButton1.Image = ((System.Drawing.Image)(resources.GetObject("sC_ImageButton1.Image")));
            this.sC_ImageButton1.Location = new System.Drawing.Point(3, 0);
            this.sC_ImageButton1.MakeTransparent = true;
            this.sC_ImageButton1.Name = "sC_ImageButton1";
            this.sC_ImageButton1.PressedBackColor = System.Drawing.Color.Gray;
            this.sC_ImageButton1.Size = new System.Drawing.Size(26, 26);
            this.sC_ImageButton1.TabIndex = 20;
            // 
            // sC_ImageButton2
            // 
            this.sC_ImageButton2.BackColor = System.Drawing.Color.White;
            this.sC_ImageButton2.BorderColor = System.Drawing.Color.Black;
            this.sC_ImageButton2.Image = ((System.Drawing.Image)(resources.GetObject("sC_ImageButton2.Image")));
            this.sC_ImageButton2.Location = new System.Drawing.Point(3, 0);
            this.sC_ImageButton2.MakeTransparent = true;
            this.sC_ImageButton2.Name = "sC_ImageButton2";
            this.sC_ImageButton2.PressedBackColor = System.Drawing.Color.Gray;
            this.sC_ImageButton2.Size = new System.Drawing.Size(26, 26);
            this.sC_ImageButton2.TabIndex = 20;
            // 
            // sC_ImageButton3
            // 
            this.sC_ImageButton3.BackColor = System.Drawing.Color.White;
            this.sC_ImageButton3.BorderColor = System.Drawing.Color.Black;
            this.sC_ImageButton3.Image = ((System.Drawing.Image)(resources.GetObject("sC_ImageButton3.Image")));
            this.sC_ImageButton3.Location = new System.Drawing.Point(3, 0);
            this.sC_ImageButton3.MakeTransparent = true;
            this.sC_ImageButton3.Name = "sC_ImageButton3";
            this.sC_ImageButton3.PressedBackColor = System.Drawing.Color.Gray;
            this.sC_ImageButton3.Size = new System.Drawing.Size(26, 26);
            this.sC_ImageButton3.TabIndex = 20;
            // 
            // sC_ImageButton4
            // 
            this.sC_ImageButton4.BackColor = System.Drawing.Color.White;
            this.sC_ImageButton4.BorderColor = System.Drawing.Color.Black;
            this.sC_ImageButton4.Image = ((System.Drawing.Image)(resources.GetObject("sC_ImageButton4.Image")));
            this.sC_ImageButton4.Location = new System.Drawing.Point(3, 0);
            this.sC_ImageButton4.MakeTransparent = true;
            this.sC_ImageButton4.Name = "sC_ImageButton4";
            this.sC_ImageButton4.PressedBackColor = System.Drawing.Color.Gray;
            this.sC_ImageButton4.Size = new System.Drawing.Size(26, 26);
            this.sC_ImageButton4.TabIndex = 20;
            // 
            // sC_FlatRadioButton1
            // 
            this.sC_FlatRadioButton1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(204)), ((System.Byte)(204)), ((System.Byte)(204)));
            this.sC_FlatRadioButton1.Border = true;
            this.sC_FlatRadioButton1.BorderColor = System.Drawing.Color.White;
            this.sC_FlatRadioButton1.Checked = true;
            this.sC_FlatRadioButton1.CheckedBackColor = System.Drawing.Color.Gray;
            this.sC_FlatRadioButton1.CheckedBorderColor = System.Drawing.Color.White;
            this.sC_FlatRadioButton1.CheckedForeColor = System.Drawing.Color.White;
            this.sC_FlatRadioButton1.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.sC_FlatRadioButton1.ForeColor = System.Drawing.Color.Gray;
            this.sC_FlatRadioButton1.Location = new System.Drawing.Point(91, 0);
            this.sC_FlatRadioButton1.Name = "sC_FlatRadioButton1";
            this.sC_FlatRadioButton1.Size = new System.Drawing.Size(89, 20);
            this.sC_FlatRadioButton1.TabIndex = 57;
            this.sC_FlatRadioButton1.Text = "Rápida";
            // 
            // sC_FlatRadioButton2
            // 
            this.sC_FlatRadioButton2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(204)), ((System.Byte)(204)), ((System.Byte)(204)));
            this.sC_FlatRadioButton2.Border = true;
            this.sC_FlatRadioButton2.BorderColor = System.Drawing.Color.White;
            this.sC_FlatRadioButton2.Checked = true;
            this.sC_FlatRadioButton2.CheckedBackColor = System.Drawing.Color.Gray;
            this.sC_FlatRadioButton2.CheckedBorderColor = System.Drawing.Color.White;
            this.sC_FlatRadioButton2.CheckedForeColor = System.Drawing.Color.White;
            this.sC_FlatRadioButton2.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.sC_FlatRadioButton2.ForeColor = System.Drawing.Color.Gray;
            this.sC_FlatRadioButton2.Location = new System.Drawing.Point(4, 0);
            this.sC_FlatRadioButton2.Name = "sC_FlatRadioButton2";
            this.sC_FlatRadioButton2.Size = new System.Drawing.Size(89, 20);
            this.sC_FlatRadioButton2.TabIndex = 56;
            this.sC_FlatRadioButton2.Text = "Rápida";
            // 
            // sC_FlatRadioButton3
            // 
            this.sC_FlatRadioButton3.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(204)), ((System.Byte)(204)), ((System.Byte)(204)));
            this.sC_FlatRadioButton3.Border = true;
            this.sC_FlatRadioButton3.BorderColor = System.Drawing.Color.White;
            this.sC_FlatRadioButton3.Checked = true;
            this.sC_FlatRadioButton3.CheckedBackColor = System.Drawing.Color.Gray;
            this.sC_FlatRadioButton3.CheckedBorderColor = System.Drawing.Color.White;
            this.sC_FlatRadioButton3.CheckedForeColor = System.Drawing.Color.White;
            this.sC_FlatRadioButton3.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.sC_FlatRadioButton3.ForeColor = System.Drawing.Color.Gray;
            this.sC_FlatRadioButton3.Location = new System.Drawing.Point(91, 0);
            this.sC_FlatRadioButton3.Name = "sC_FlatRadioButton3";
            this.sC_FlatRadioButton3.Size = new System.Drawing.Size(89, 20);
            this.sC_FlatRadioButton3.TabIndex = 57;
            this.sC_FlatRadioButton3.Text = "Rápida";
            // 
            // sC_FlatRadioButton4
            // 
            this.sC_FlatRadioButton4.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(204)), ((System.Byte)(204)), ((System.Byte)(204)));
            this.sC_FlatRadioButton4.Border = true;
            this.sC_FlatRadioButton4.BorderColor = System.Drawing.Color.White;
            this.sC_FlatRadioButton4.Checked = true;
            this.sC_FlatRadioButton4.CheckedBackColor = System.Drawing.Color.Gray;
            this.sC_FlatRadioButton4.CheckedBorderColor = System.Drawing.Color.White;
            this.sC_FlatRadioButton4.CheckedForeColor = System.Drawing.Color.White;
            this.sC_FlatRadioButton4.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.sC_FlatRadioButton4.ForeColor = System.Drawing.Color.Gray;
            this.sC_FlatRadioButton4.Location = new System.Drawing.Point(4, 0);
            this.sC_FlatRadioButton4.Name = "sC_FlatRadioButton4";
            this.sC_FlatRadioButton4.Size = new System.Drawing.Size(89, 20);
            this.sC_FlatRadioButton4.TabIndex = 56;
            this.sC_FlatRadioButton4.Text = "Rápida";
            // 
            // sC_FlatRadioButton5
            // 
            this.sC_FlatRadioButton5.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(204)), ((System.Byte)(204)), ((System.Byte)(204)));
            this.sC_FlatRadioButton5.Border = true;
            this.sC_FlatRadioButton5.BorderColor = System.Drawing.Color.White;
            this.sC_FlatRadioButton5.Checked = true;
            this.sC_FlatRadioButton5.CheckedBackColor = System.Drawing.Color.Gray;
            this.sC_FlatRadioButton5.CheckedBorderColor = System.Drawing.Color.White;
            this.sC_FlatRadioButton5.CheckedForeColor = System.Drawing.Color.White;
            this.sC_FlatRadioButton5.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.sC_FlatRadioButton5.ForeColor = System.Drawing.Color.Gray;
            this.sC_FlatRadioButton5.Location = new System.Drawing.Point(91, 0);
            this.sC_FlatRadioButton5.Name = "sC_FlatRadioButton5";
            this.sC_FlatRadioButton5.Size = new System.Drawing.Size(89, 20);
            this.sC_FlatRadioButton5.TabIndex = 57;
            this.sC_FlatRadioButton5.Text = "Rápida";
            // 
            // sC_FlatRadioButton6
            // 
            this.sC_FlatRadioButton6.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(204)), ((System.Byte)(204)), ((System.Byte)(204)));
            this.sC_FlatRadioButton6.Border = true;
            this.sC_FlatRadioButton6.BorderColor = System.Drawing.Color.White;
            this.sC_FlatRadioButton6.Checked = true;
            this.sC_FlatRadioButton6.CheckedBackColor = System.Drawing.Color.Gray;
            this.sC_FlatRadioButton6.CheckedBorderColor = System.Drawing.Color.White;
            this.sC_FlatRadioButton6.CheckedForeColor = System.Drawing.Color.White;
            this.sC_FlatRadioButton6.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.sC_FlatRadioButton6.ForeColor = System.Drawing.Color.Gray;
            this.sC_FlatRadioButton6.Location = new System.Drawing.Point(4, 0);
            this.sC_FlatRadioButton6.Name = "sC_FlatRadioButton6";
            this.sC_FlatRadioButton6.Size = new System.Drawing.Size(89, 20);
            this.sC_FlatRadioButton6.TabIndex = 56;
            this.sC_FlatRadioButton6.Text = "Rápida";
            // 
            // sC_FlatRadioButton7
            // 
            this.sC_FlatRadioButton7.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(204)), ((System.Byte)(204)), ((System.Byte)(204)));
            this.sC_FlatRadioButton7.Border = true;
            this.sC_FlatRadioButton7.BorderColor = System.Drawing.Color.White;
            this.sC_FlatRadioButton7.Checked = true;
            this.sC_FlatRadioButton7.CheckedBackColor = System.Drawing.Color.Gray;
            this.sC_FlatRadioButton7.CheckedBorderColor = System.Drawing.Color.White;
            this.sC_FlatRadioButton7.CheckedForeColor = System.Drawing.Color.White;
            this.sC_FlatRadioButton7.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.sC_FlatRadioButton7.ForeColor = System.Drawing.Color.Gray;
            this.sC_FlatRadioButton7.Location = new System.Drawing.Point(91, 0);
            this.sC_FlatRadioButton7.Name = "sC_FlatRadioButton7";
            this.sC_FlatRadioButton7.Size = new System.Drawing.Size(89, 20);
            this.sC_FlatRadioButton7.TabIndex = 57;
            // 
            // sC_FlatRadioButton8
            // 
            this.sC_FlatRadioButton8.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(204)), ((System.Byte)(204)), ((System.Byte)(204)));
            this.sC_FlatRadioButton8.Border = true;
            this.sC_FlatRadioButton8.BorderColor = System.Drawing.Color.White;
            this.sC_FlatRadioButton8.Checked = true;
            this.sC_FlatRadioButton8.CheckedBackColor = System.Drawing.Color.Gray;
            this.sC_FlatRadioButton8.CheckedBorderColor = System.Drawing.Color.White;
            this.sC_FlatRadioButton8.CheckedForeColor = System.Drawing.Color.White;
            this.sC_FlatRadioButton8.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.sC_FlatRadioButton8.ForeColor = System.Drawing.Color.Gray;
            this.sC_FlatRadioButton8.Location = new System.Drawing.Point(4, 0);
            this.sC_FlatRadioButton8.Name = "sC_FlatRadioButton8";
            this.sC_FlatRadioButton8.Size = new System.Drawing.Size(89, 20);
            this.sC_FlatRadioButton8.TabIndex = 56;
            // 
            // FFiltrosDescarga
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(65)), ((System.Byte)(65)), ((System.Byte)(65)));
            this.ClientSize = new System.Drawing.Size(240, 320);
            
            this.Controls.Add(this.pnlSeparator);
            this.Controls.Add(this.pnlFooter);
            this.Controls.Add(this.tbcFilters);
            this.Controls.Add(this.pnlTabReplacement);
            this.KeyPreview = true;
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "FFiltrosDescarga";
            this.Text = "Descargar Tarjetas";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Deactivate += new System.EventHandler(this.FFiltrosDescarga_Deactivate);
            this.Activated += new System.EventHandler(this.FFiltrosDescarga_Activated);

            this.AutoScroll = true;
            this.pnlFooter.ResumeLayout(false);
            this.pnlTabReplacement.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            this.panel10.ResumeLayout(false);
            this.panel13.ResumeLayout(false);
            this.tbCodeReadingCodes.ResumeLayout(false);
            this.pnlCards.ResumeLayout(false);
            this.pnlRightBtnJoin.ResumeLayout(false);
            this.pnlGenerations.ResumeLayout(false);
            this.panel17.ResumeLayout(false);
            this.tbBoxes.ResumeLayout(false);
            this.pnltbBContainer.ResumeLayout(false);
            this.RightBorderBtn2.ResumeLayout(false);
            this.pnltbBNorthContainer.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.tbAdvancedFilter.ResumeLayout(false);
            this.pnltbAFExpandPanel.ResumeLayout(false);
            this.RightBorderBtn.ResumeLayout(false);
            this.pnltbAFSouthContainer.ResumeLayout(false);
            this.pnltbAFNorthContainer.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.pnlCardStatusOuterAdv.ResumeLayout(false);
            this.pnlCardStatusInnerAdv.ResumeLayout(false);
            this.tbQuickFilter.ResumeLayout(false);
            this.pnlNorthContainer.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.tbcFilters.ResumeLayout(false);
            this.pnlCardStatusOuterQuick.ResumeLayout(false);
            this.pnlCardStatusInnerQuick.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Without signal or internet access, nothing is loaded: the form opens with empty lists,
        /// an unset quick filter and the texts set in InitializeComponent. Any exception while
        /// loading shows the LostConnection message and leaves the form as far as it got.
        /// </summary>
        public FFiltrosDescarga()
        {
            InitializeComponent();

            ActivityMonitor.NotifyAction();
            
            try
            {
                if (NetHelper.GetAndCheckSignalStrength()
                     && NetHelper.CheckForInternetConnection())
                {
                    bool pdaRegistered = NetHelper.WebService.RegisterPDA(DeviceInfo.GetInstance(), Validador.internationalization.TranslateString("Main_Version"), Validador.CurrentPlant.Id,Validador.socketURL);
                    // Resets the company source and empties the requester and card lists before
                    // they are reloaded below.
                    lstOriginalCompany = null;
                    this.lstRequesterUsers.Items.Clear();
                    lstReadCards.Items.Clear();
                    this.lstRequesterCompanies.Items.Clear();

                    //SINCRONIZAR
                    m_sync = new Thread(delegate()
                    {
                        m_syncThreadRunning = true;
                        SemaphoreThread.GetInstance().DelegateInvoke(null);
                        m_syncThreadRunning = false;
                    });
                    // The thread runs SemaphoreThread's DelegateInvoke(null) off the UI thread,
                    // with m_syncThreadRunning true while that call runs.
                    m_sync.Start();

                    Control.ShowDebugMessage("Obteniendo ubicaciones técnicas de la planta, con tarjetas");

                    Control.ShowDebugMessage("Obteniendo lista de personal de la planta");
                    // Stays an empty array when the second connection check fails, so
                    // SavePetitioners then receives zero requesters.
                    PDARequester[] pdareq = new PDARequester[0];
                    if (NetHelper.GetAndCheckSignalStrength()
                        && NetHelper.CheckForInternetConnection())
                    {
                        pdareq = NetHelper.WebService.GetAllRequestersByPlant(SICRET_PDA.Validador.CurrentPlant);
                    }

                    // The delegate captures pdareq, so the thread saves exactly the array fetched
                    // above, without blocking the UI thread.
                    m_petitionersUpdate = new Thread(delegate()
                    {
                        m_petitionersUpdateRunning = true;
                        DBManager.GetInstance().SavePetitioners(pdareq);
                        m_petitionersUpdateRunning = false;
                    });
                    try
                    {
                        // If setting the priority throws, the message goes only to debug output
                        // and the thread still starts at its default priority.
                        m_petitionersUpdate.Priority = ThreadPriority.BelowNormal;
                    }
                    catch (Exception ex)
                    {
                        Control.ShowDebugMessage(ex.Message);
                    }
                    m_petitionersUpdate.Start();

                    Control.ShowDebugMessage("Cargando empresas con tarjetas en la planta actual.");

                    // Copied into a list so that btnAddCompany_Click can build filtered copies
                    // from it.
                    lstOriginalCompany = new List<PDACompany>(NetHelper.WebService.GetAllCompaniesWithCards(Validador.CurrentPlant));
                    // Asks the service for supply types using the local last-sync value for
                    // MasterTableType.SUPPLYTYPE and saves whatever it returns.
                    bool resultSaveST = DBManager.GetInstance().SaveSupplyTypes(NetHelper.WebService.GetAllPDASupplyTypes(DBManager.GetInstance().GetLastSync(MasterTableType.SUPPLYTYPE)));
                    
                    // Three keys are saved under the "desktopConfig" group for the current plant,
                    // each holding the ToString of a service call's result.
                    Configuration[] configurations = new Configuration[0];
                    List<Configuration> ltsConfigurations = new List<Configuration>();

                    Configuration c = new Configuration();
                    c.Key = "RequireCutPetitionerRead";
                    c.Value = NetHelper.WebService.RequirePetitionerRead(Validador.CurrentPlant).ToString();
                    ltsConfigurations.Add(c);

                    c = new Configuration();
                    c.Key = "RedirectToMainFormTemporalReplenishmentPDA";
                    c.Value = NetHelper.WebService.RedirectToMainFormInTemporalReplenishment(Validador.CurrentPlant).ToString();
                    ltsConfigurations.Add(c);
                    
                    c = new Configuration();
                    c.Key = "PDAReplenishmentWindows";
                    c.Value = NetHelper.WebService.ShowReplenishmentWindows(Validador.CurrentPlant).ToString();
                    ltsConfigurations.Add(c);

                    configurations = ltsConfigurations.ToArray();
                    DBManager.GetInstance().SaveConfigurations(configurations, "desktopConfig", Validador.CurrentPlant.Id);
                    // Read back from the local database after the save above rather than taken
                    // from the service reply.
                    lstAllSupply = new List<SicretPDAWS.PDASupplyType>(DBManager.GetInstance().GetAllSupplyTypes());


                    // Setting Checked raises chkAllCardsAdv_CheckStateChanged, which unchecks the
                    // three advanced status boxes, so the advanced tab starts on all cards.
                    chkAllCardsAdv.Checked = true;

                    // Runs only on the connected path; LoadConfiguration catches and logs its own
                    // service errors.
                    LoadConfiguration();

                    // Also runs only when connected, so an offline form keeps the Spanish texts
                    // set in InitializeComponent.
                    AplicarLocalización();
                }
            }
            catch (Exception e) 
            {
                FMensaje.Mostrar(Validador.internationalization.TranslateString("MSG_Alert"),Validador.internationalization.TranslateString("LostConnection"), MessageBoxButtons.OK, FMensajeIcon.Exclamation);
                Logger.GetInstance().WriteErrorLog(e,"FFiltrosDescarga-->FFiltrosDescarga");
            }
        }

        public void AplicarLocalización()
        {
            // The chained assignments give the quick and advanced copies of each label or
            // checkbox, and each strip button and its tab page, the same translated text.
            Text = Validador.internationalization.TranslateString("Titles_DownloadCards");
            lblAllCardsQuick.Text = lblAllCardsAdv.Text =       Validador.internationalization.TranslateString("Filters_AllCards");
            chkPrintedQuick.Text = chkPrintedAdv.Text =         Validador.internationalization.TranslateString("Filters_Printed");
            chkCutProgressQuick.Text = chkCutProgressAdv.Text = Validador.internationalization.TranslateString("Filters_CutProgress");
            chkAuthorizedQuick.Text = chkAuthorizedAdv.Text =   Validador.internationalization.TranslateString("Filters_Authorized");
            lblCPFuncLocsQuick.Text = lblCPFuncLocsAdv.Text =   Validador.internationalization.TranslateString("Filters_CutPointFuncLocs");

            lblEnergies.Text = Validador.internationalization.TranslateString("Filters_Energies");
            lblReadCards.Text = Validador.internationalization.TranslateString("Filters_ReadCards");

            lblRequesterCompanies.Text = Validador.internationalization.TranslateString("Filters_RequesterCompanies");
            lblRequesterEmployees.Text = Validador.internationalization.TranslateString("Filters_RequesterUsers");

            rbAdvFilter.Text = tbAdvancedFilter.Text = Validador.internationalization.TranslateString("Filters_Advanced");
            rbBoxes.Text = tbBoxes.Text = Validador.internationalization.TranslateString("Filters_Boxes");
            rbCodeRead.Text = tbCodeReadingCodes.Text = Validador.internationalization.TranslateString("Filters_CodeReading");
            rbQuickFilter.Text = tbQuickFilter.Text = Validador.internationalization.TranslateString("Filters_Quick");

            rbByArea.Text = Validador.internationalization.TranslateString("Filters_RB_Area");
            rbByBoxes.Text = Validador.internationalization.TranslateString("Filters_RB_Boxes");
            rbGenerations.Text = Validador.internationalization.TranslateString("Filters_RB_Generations");
            rbCutPoints.Text = Validador.internationalization.TranslateString("Filters_RB_CutPoints");
        }

#region Quick Filter Logic

        private void ibtnCancel_Click(object sender, EventArgs e)
        {
            // Closes without downloading; btnCancel also carries DialogResult.Cancel.
            this.Close();
        }

        private void chkAllCardsAdv_CheckStateChanged(object sender, EventArgs e)
        {
            // Only checking acts here; unchecking leaves the status boxes as they are.
            if (chkAllCardsAdv.Checked)
            {
                chkPrintedAdv.Checked = chkAuthorizedAdv.Checked = chkCutProgressAdv.Checked = false;
            }
        }

        private void replacementTabs_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {

            // The cast assumes that only SC_FlatRadioButton controls are wired to this handler.
            SC_FlatRadioButton current = (SC_FlatRadioButton)sender;
            // Each selection change also raises this for the button losing its check, and those
            // events are ignored here.
            if (current.Checked)
            {
                if (current.Equals(this.rbQuickFilter))
                {
                    // IndexOf looks up the tab by object, so this handler does not depend on tab
                    // order the way btnAccept_Click does.
                    tbcFilters.SelectedIndex = tbcFilters.TabPages.IndexOf(tbQuickFilter);
                }
                else if (current.Equals(rbAdvFilter))
                {
                    tbcFilters.SelectedIndex = tbcFilters.TabPages.IndexOf(tbAdvancedFilter);
                }
                else if (current.Equals(rbCodeRead))
                {
                    tbcFilters.SelectedIndex = tbcFilters.TabPages.IndexOf(tbCodeReadingCodes);
                    // Entering the code reading tab also calls SetChecked on rbCardsReaded.
                    rbCardsReaded.SetChecked();
                }
                else if (current.Equals(rbBoxes))
                {
                    tbcFilters.SelectedIndex = tbcFilters.TabPages.IndexOf(tbBoxes);
                }
            }
        }

        /// <summary>
        /// Waits for the sync thread, checks the connection again, saves the current staff in the
        /// background and runs the download that matches the selected tab. With a result that has
        /// Cards, it confirms the card IDs, reports the outcome, starts the local insert thread and
        /// closes. A null result, or one whose Cards is null, skips all of that and leaves the form
        /// open; the scan methods return null after showing their own message.
        /// </summary>
        private void btnAccept_Click(object sender, EventArgs e)
        {
            // The wait blocks the UI thread and polls every 1500 ms; the sync thread is first
            // raised to Normal priority.
            if (m_syncThreadRunning)
            {
                Control.ShowDebugMessage("Esperando a que termine el hilo de sincronización");
                Control.WaitCursor(true);
                try
                {
                    m_sync.Priority = ThreadPriority.Normal;
                }
                catch (Exception ex)
                {
                    Control.ShowDebugMessage(ex.Message);
                }
                while (m_syncThreadRunning)
                {
                    System.Threading.Thread.Sleep(1500);
                }
                Control.WaitCursor(false);
            }
            Control.WaitCursor(true);
            bool insertStarted = false;
            // Milliseconds on the DateTime clock, used only for the timing debug messages. For
            // example, a start of 1000 and an end of 1450 print 450 ms.
            long tinicial = DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;

            try
            {
                if (NetHelper.GetAndCheckSignalStrength()
                   && NetHelper.CheckForInternetConnection())
                {
                    //Obtenemos el trabajador de SQL y lo insertamos para descualificar
                    SicretPDAWS.PDAStaff staff = new SicretPDAWS.PDAStaff();
                    // Fetched on the UI thread and saved with SaveStaff(staff, false, false) on a
                    // thread that is neither tracked nor waited for.
                    staff = NetHelper.WebService.GetStaffById(Validador.CurrentStaff.Id);
                    new System.Threading.Thread(delegate()
                    {
                        DBManager.GetInstance().SaveStaff(staff, false,false);
                    }).Start();

                    SicretPDAWS.PDACutPointCardDownload cardDownloaded = new SicretPDAWS.PDACutPointCardDownload();

                    // Indexes follow the order in which InitializeComponent adds the tabs: 0
                    // quick, 1 advanced, 2 boxes or areas, 3 code reading.
                    switch (tbcFilters.SelectedIndex)
                    {

                        case 0: //quick filter
                            cardDownloaded = DownloadByQuickFilter();
                            // tfinal is declared here and reused by the later cases, because all
                            // sections of a switch share one scope.
                            long tfinal = DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;
                            Control.ShowDebugMessage("Descargadas tarjetas WebService -> " + (tfinal - tinicial) + " ms");
                            break;
                        case 1: //advanced
                            cardDownloaded = DownloadByAdvancedFilters();
                            tfinal = DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;
                            Control.ShowDebugMessage("Descargadas tarjetas WebService -> " + (tfinal - tinicial) + " ms");
                            break;
                        case 2: //cardrecognition
                            cardDownloaded = DownloadByBoxOrArea();
                            tfinal = DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;
                            Control.ShowDebugMessage("Descargadas tarjetas WebService -> " + (tfinal - tinicial) + " ms");
                            break;
                        case 3: //codereading
                            // If neither panel is visible, cardDownloaded keeps the fresh object
                            // created above.
                            if (pnlCards.Visible)
                            {
                                cardDownloaded = DownloadByCardCodeScan();
                                tfinal = DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;
                                Control.ShowDebugMessage("Descargadas tarjetas WebService -> " + (tfinal - tinicial) + " ms");
                            }
                            else if (pnlGenerations.Visible)
                            {
                                cardDownloaded = DownloadByGenerationCodeScan();
                                tfinal = DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;
                                Control.ShowDebugMessage("Descargadas tarjetas WebService -> " + (tfinal - tinicial) + " ms");
                            }
                            break;
                        default:
                            cardDownloaded = new SicretPDAWS.PDACutPointCardDownload();
                            break;
                    }
                    if (cardDownloaded != null && cardDownloaded.Cards != null)
                    {
                        // Collects the card Ids in order; for example, cards with Ids 7 and 9 give
                        // {7, 9}.
                        long[] cardsIdArray = new long[cardDownloaded.Cards.Length];
                        for (int i = 0; i < cardDownloaded.Cards.Length; i++)
                        {
                            cardsIdArray[i] = cardDownloaded.Cards[i].Id;
                        }
                        Control.ShowDebugMessage("Enviando confirmación de descarga al servidor");
                        // Every card in the result is confirmed before the local insert starts.
                        bool result = NetHelper.WebService.ConfirmCards(cardsIdArray);
                        Control.WaitCursor(false);
                        // Runs on the UI thread before the insert thread is created.
                        NotifyDownloadResult(cardDownloaded);
                        //THREAD DE INSERCIÓN EN SQL CE//
                        Control.DownloadThreadFinished = false;
                        // DownloadThreadFinished is set to false first, and the thread sets it
                        // back to true once InsertCutPointCardDownload returns and the timing is
                        // logged.
                        Control.DownloadThread = new Thread(delegate()
                        {
                            long t1 = DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;
                            DBManager.GetInstance().InsertCutPointCardDownload(cardDownloaded);
                            long t2 = DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;
                            Control.ShowDebugMessage("Tarjetas descargadas guardadas en -> " + (t2 - t1) + " ms");
                            Control.DownloadThreadFinished = true;
                            Control.WaitCursor(false);
                        });

                        try
                        {
                            Control.DownloadThread.Priority = System.Threading.ThreadPriority.BelowNormal;
                        }
                        catch (Exception ex)
                        {
                            Control.ShowDebugMessage(ex.Message);
                            Control.DownloadThreadFinished = true;
                            Control.WaitCursor(false);
                        }
                        Control.DownloadThread.Start();
                        // Tells the closing lines below not to set DownloadThreadFinished
                        // themselves, since the insert thread does that.
                        insertStarted = true;
                        // Calls WindowControl.IrAPrincipal and closes this form while the insert
                        // keeps running in the background.
                        WindowControl.IrAPrincipal();
                        this.Close();

                    }
                }
                else
                {
                    // Without a connection, shows the InternetConnectionRequiredToDownloadRequest
                    // message, calls WindowControl.IrAPrincipal and closes.
                    Control.WaitCursor(false);
                    FMensaje.Mostrar(Validador.internationalization.TranslateString("MSG_Info"), Validador.internationalization.TranslateString("InternetConnectionRequiredToDownloadRequest"), MessageBoxButtons.OK, FMensajeIcon.Information);
                    Control.WaitCursor(false);
                    WindowControl.IrAPrincipal();
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                // Any failure in the steps above shows Err_DownloadingCardsWillBeUnlocked, logs
                // the exception and sets DownloadThreadFinished to true.
                Control.WaitCursor(false);
                Control.ShowDebugMessage(ex.Message + " " + ex.InnerException +" "+ ex.StackTrace);
                FMensaje.Mostrar(Validador.internationalization.TranslateString("ERROR"), Validador.internationalization.TranslateString("Err_DownloadingCardsWillBeUnlocked"), MessageBoxButtons.OK, FMensajeIcon.Hand);
                Logger.GetInstance().WriteErrorLog(ex, "FFiltrosDescarga-->btnAccept_Click");
                Control.DownloadThreadFinished = true;
                Control.WaitCursor(false);
            }
            // These lines run on every path, including after Close, so the wait cursor is always
            // reset; the finished flag is left to the insert thread when one was started.
            if (!insertStarted) Control.DownloadThreadFinished = true;
            Control.WaitCursor(false);
        }

        /// <summary>
        /// Sends the Tags of lstArea and lstBoxes as the tenth and eleventh DownloadCardsToPDA
        /// arguments, with every other criterion empty or false. When the service sets
        /// MaxNumberOfCardsAllowed, the user is asked, and on Yes the same call is repeated with
        /// the fifteenth argument true. On any exception it shows an alert, calls
        /// WindowControl.IrAPrincipal and returns a fresh result object.
        /// </summary>
        private SicretPDAWS.PDACutPointCardDownload DownloadByBoxOrArea()
        {
            SicretPDAWS.PDAZone[] zones = new SicretPDAWS.PDAZone[lstArea.Items.Count];
            for (int i = 0; i < lstArea.Items.Count; i++) {
                // The cast needs every Tag to be a PDAZone, as btnAddArea_Click adds them.
                zones[i] = (SicretPDAWS.PDAZone)lstArea.Items[i].Tag;
            }

            SicretPDAWS.PDABox[]  boxes = new SicretPDAWS.PDABox[lstBoxes.Items.Count];
            for (int i = 0; i < lstBoxes.Items.Count; i++) {
                boxes[i] = (SicretPDAWS.PDABox)lstBoxes.Items[i].Tag;
            }
            
            SicretPDAWS.PDACutPointCardDownload result = new SicretPDAWS.PDACutPointCardDownload();
            try
            {
                // Unlike DownloadByQuickFilter, there is no connection check here; btnAccept_Click
                // checked just before.
                result = NetHelper.WebService.DownloadCardsToPDA(false, false, false, null, false, null, null, null, null, zones, boxes, DeviceInfo.GetInstance(), Validador.CurrentStaff.Id, Validador.CurrentPlant.Id, false,false,null,false,false);
                if (result.MaxNumberOfCardsAllowed)
                {
                    DialogResult dr = FMensaje.Mostrar(Validador.internationalization.TranslateString("MSG_Info"), Validador.internationalization.TranslateString("ExceededMaxCardNumber"), MessageBoxButtons.YesNo, FMensajeIcon.Information);
                    if (dr == System.Windows.Forms.DialogResult.Yes)
                    {
                        result = NetHelper.WebService.DownloadCardsToPDA(false, false, false, null, false, null, null, null, null, zones, boxes, DeviceInfo.GetInstance(), Validador.CurrentStaff.Id, Validador.CurrentPlant.Id, true,false,null,false,false);
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                Control.WaitCursor(false);
                FMensaje.Mostrar(Validador.internationalization.TranslateString("MSG_Alert"), "Error Critico de Comunicación con el Servidor. Vuelva a intentarlo.", MessageBoxButtons.OK, FMensajeIcon.Exclamation);
                WindowControl.IrAPrincipal();
                Logger.GetInstance().WriteErrorLog(ex, "FFiltrosDescarga-->DownloadByBoxOrArea");
                return new SicretPDAWS.PDACutPointCardDownload();
            }
        
        }

        /// <summary>
        /// The request carries only the plant, staff and device identity. Nothing the quick tab
        /// displays goes into it, and chkLastDays is passed as a separate argument. When the
        /// connection check fails, the fresh result object is returned without any call.
        /// </summary>
        private SicretPDAWS.PDACutPointCardDownload DownloadByQuickFilter()
        {
            var request = new SicretPDAWS.PDAQuickFilterDownloadRequest() { };
            request.PlantId = Validador.CurrentPlant.Id;
            request.StaffId = Validador.CurrentStaff.Id;
            request.PDAUUID = DeviceInfo.GetInstance().UUID;
            request.PDAName = DeviceInfo.GetInstance().Name;

            SicretPDAWS.PDACutPointCardDownload result = new SicretPDAWS.PDACutPointCardDownload();
            try
            {
                if (NetHelper.GetAndCheckSignalStrength()
                    && NetHelper.CheckForInternetConnection())
                {
                    // The second argument is false here and true on the retry that follows when
                    // the user accepts going over the maximum number of cards.
                    result = NetHelper.WebService.DownloadCardsToPDAByQuickFilter(request, false, false,chkLastDays.Checked);

                    if (result.MaxNumberOfCardsAllowed)
                    {
                        DialogResult dr = FMensaje.Mostrar(Validador.internationalization.TranslateString("MSG_Info"), Validador.internationalization.TranslateString("ExceededMaxCardNumber"), MessageBoxButtons.YesNo, FMensajeIcon.Information);
                        if (dr == System.Windows.Forms.DialogResult.Yes)
                        {
                            result = NetHelper.WebService.DownloadCardsToPDAByQuickFilter(request, true, false, chkLastDays.Checked);
                        }
                    }
                }
             return result;
            }
            catch (Exception ex)
            {
                Control.WaitCursor(false);
                FMensaje.Mostrar(Validador.internationalization.TranslateString("MSG_Alert"), "Error Critico de Comunicación con el Servidor. Vuelva a intentarlo.", MessageBoxButtons.OK, FMensajeIcon.Exclamation);
                WindowControl.IrAPrincipal();
                Logger.GetInstance().WriteErrorLog(ex, "FFiltrosDescarga-->DownloadByQuickFilter");
                return new SicretPDAWS.PDACutPointCardDownload();
            }
        }

        /// <summary>
        /// Sends the advanced criteria in DownloadCardsToPDA's fixed positions: status boxes first
        /// to third, location names fourth, rbGenerations fifth, companies seventh, requester plate
        /// numbers eighth and chkLastDaysAdv nineteenth. Empty lists give zero-length arrays, not
        /// null. The retry on MaxNumberOfCardsAllowed repeats the call with the fifteenth argument
        /// true.
        /// </summary>
        private SicretPDAWS.PDACutPointCardDownload DownloadByAdvancedFilters()
        {
            try
            {
                SicretPDAWS.PDACompany[] rCompanies = new SicretPDAWS.PDACompany[lstRequesterCompanies.Items.Count];
                for (int i = 0; i < lstRequesterCompanies.Items.Count; i++) {
                    rCompanies[i] = (SicretPDAWS.PDACompany)lstRequesterCompanies.Items[i].Tag;
                }


                string[] rEmployees = new string[lstRequesterUsers.Items.Count];
                for (int i = 0; i < lstRequesterUsers.Items.Count; i++) {
                    // Each Tag is the plate number string that ReadRequesterCode stored.
                    rEmployees[i] = (string)lstRequesterUsers.Items[i].Tag;
                }

                string[] fLocations = new string[lvCPFuncLocsAdv.Items.Count];
                for (int i = 0; i < lvCPFuncLocsAdv.Items.Count; i++) {
                    // Sends the location's Name, not the Description the list displays.
                    fLocations[i] = ((FunctionalLocation)lvCPFuncLocsAdv.Items[i].Tag).Name;
                }

                SicretPDAWS.PDACutPointCardDownload result = new SicretPDAWS.PDACutPointCardDownload();
                result = NetHelper.WebService.DownloadCardsToPDA(chkCutProgressAdv.Checked, chkPrintedAdv.Checked, chkAuthorizedAdv.Checked, fLocations, rbGenerations.Checked, null, rCompanies, rEmployees, null, null, null, DeviceInfo.GetInstance(), Validador.CurrentStaff.Id, Validador.CurrentPlant.Id, false,false,null,false,chkLastDaysAdv.Checked);
                
                if (result.MaxNumberOfCardsAllowed)
                {
                    DialogResult dr = FMensaje.Mostrar(Validador.internationalization.TranslateString("MSG_Info"), Validador.internationalization.TranslateString("ExceededMaxCardNumber"), MessageBoxButtons.YesNo, FMensajeIcon.Information);
                    if (dr == System.Windows.Forms.DialogResult.Yes)
                    {
                        result = NetHelper.WebService.DownloadCardsToPDA(chkCutProgressAdv.Checked, chkPrintedAdv.Checked, chkAuthorizedAdv.Checked, fLocations, rbGenerations.Checked, null, rCompanies, rEmployees, null, null, null, DeviceInfo.GetInstance(), Validador.CurrentStaff.Id, Validador.CurrentPlant.Id, true,false,null,false,chkLastDaysAdv.Checked);
                    }
                }
                return result;
            }
            catch(Exception ex)
            {
                Control.WaitCursor(false);
                FMensaje.Mostrar(Validador.internationalization.TranslateString("MSG_Alert"), "Error Critico de Comunicación con el Servidor. Vuelva a intentarlo.", MessageBoxButtons.OK, FMensajeIcon.Exclamation);
                WindowControl.IrAPrincipal();
                Logger.GetInstance().WriteErrorLog(ex, "FFiltrosDescarga-->DownloadByAdvancedFilters");
                return new SicretPDAWS.PDACutPointCardDownload();
            }
        }

        /// <summary>
        /// Sends the codes in lstReadCards as the ninth DownloadCardsToPDA argument. It passes true
        /// as the fifteenth argument from the start and does not check MaxNumberOfCardsAllowed, so
        /// no over-limit question is asked. With an empty list it shows Inf_NoCardsScanned and
        /// returns null, which makes btnAccept_Click skip confirmation and keep the form open.
        /// </summary>
        private SicretPDAWS.PDACutPointCardDownload DownloadByCardCodeScan()
        {
            SicretPDAWS.PDACutPointCardDownload result = new SicretPDAWS.PDACutPointCardDownload();
            bool cardCodesAreNotEmpty = false;
            bool fullGeneration = false;
            try
            {
                if (this.lstReadCards.Items.Count > 0)
                {
                    cardCodesAreNotEmpty = true;

                    // chkFullGeneration is read only here, and only when codes are present.
                    if(chkFullGeneration.Checked)
                    {
                        fullGeneration = true;
                    }

                    string[] cardCodes = new string[lstReadCards.Items.Count];
                    for (int i = 0; i < lstReadCards.Items.Count; i++)
                    {
                        cardCodes[i] = this.lstReadCards.Items[i].Text;
                    }
                    result = NetHelper.WebService.DownloadCardsToPDA(false, false, false, null, false, null, null, null, cardCodes, null, null, DeviceInfo.GetInstance(), Validador.CurrentStaff.Id, Validador.CurrentPlant.Id, true, cardCodesAreNotEmpty, null, fullGeneration, false);
                   return result;
                }
                else
                {
                    Control.WaitCursor(false);
                    FMensaje.Mostrar(Validador.internationalization.TranslateString("MSG_Info"), Validador.internationalization.TranslateString("Inf_NoCardsScanned"), MessageBoxButtons.OK, FMensajeIcon.Information);
                    return null;
                }
            }
            catch (Exception ex)
            {
                Control.WaitCursor(false);
                FMensaje.Mostrar(Validador.internationalization.TranslateString("MSG_Alert"), "Error Critico de Comunicación con el Servidor. Vuelva a intentarlo.", MessageBoxButtons.OK, FMensajeIcon.Exclamation);
                WindowControl.IrAPrincipal();
                Logger.GetInstance().WriteErrorLog(ex, "FFiltrosDescarga-->DownloadByCardCodeScan");
                return new SicretPDAWS.PDACutPointCardDownload();
            }
        }

        /// <summary>
        /// Same flow as DownloadByCardCodeScan, but the scanned "WORK" codes go in the seventeenth
        /// argument and the card-code position is null. No full-generation option applies here.
        /// </summary>
        private SicretPDAWS.PDACutPointCardDownload DownloadByGenerationCodeScan()
        {
            SicretPDAWS.PDACutPointCardDownload result = new SicretPDAWS.PDACutPointCardDownload();
            bool generationCodesAreNotEmpty = false;

            try
            {
                if (this.lstReadGenerations.Items.Count > 0)
                {
                    generationCodesAreNotEmpty = true;

                    string[] lstReadGenerationsTmp = new string[lstReadGenerations.Items.Count];
                    for (int i = 0; i < lstReadGenerations.Items.Count; i++)
                    {
                        lstReadGenerationsTmp[i] = this.lstReadGenerations.Items[i].Text;
                    }
                    result = NetHelper.WebService.DownloadCardsToPDA(false, false, false, null, false, null, null, null, null, null, null, DeviceInfo.GetInstance(), Validador.CurrentStaff.Id, Validador.CurrentPlant.Id, true, generationCodesAreNotEmpty, lstReadGenerationsTmp, false, false);
                    return result;
                }
                else
                {
                    Control.WaitCursor(false);
                    FMensaje.Mostrar(Validador.internationalization.TranslateString("MSG_Info"), Validador.internationalization.TranslateString("Inf_NoCardsScanned"), MessageBoxButtons.OK, FMensajeIcon.Information);
                    return null;
                }
            }
            catch (Exception ex)
            {
                Control.WaitCursor(false);
                FMensaje.Mostrar(Validador.internationalization.TranslateString("MSG_Alert"), "Error Critico de Comunicación con el Servidor. Vuelva a intentarlo.", MessageBoxButtons.OK, FMensajeIcon.Exclamation);
                WindowControl.IrAPrincipal();
                Logger.GetInstance().WriteErrorLog(ex, "FFiltrosDescarga-->DownloadByGenerationCodeScan");
                return new SicretPDAWS.PDACutPointCardDownload();
            }
        }

        /// <summary>
        /// Builds and shows the download summary; it needs cardDownloaded.Cards to be non-null,
        /// which btnAccept_Click ensures. On the code reading tab, the result's flags explain which
        /// codes were rejected. On the other tabs, an empty result lists a fixed set of possible
        /// causes and asks the user to check the filters.
        /// </summary>
        private void NotifyDownloadResult(SicretPDAWS.PDACutPointCardDownload cardDownloaded)
        {
            string messageResult = "";
            bool warning = false;
            if (this.tbcFilters.SelectedIndex == 3)
            {
                if (cardDownloaded.Cards.Length == 0)
                {
                    messageResult += Validador.internationalization.TranslateString("NoCardsDownloadedBy");
                }
                else
                {
                    // The translation key takes an "s" for more than one card. For 3 cards the
                    // text is BeingDownloadeds, then " 3 ", then Cards; for 1 card it uses
                    // BeingDownloaded and Card. Zero never reaches this branch.
                    messageResult += Validador.internationalization.TranslateString("BeingDownloaded" + (cardDownloaded.Cards.Length > 1 ? "s" : "")) + " " + cardDownloaded.Cards.Length + " " + Validador.internationalization.TranslateString("Card" + ((cardDownloaded.Cards.Length) > 1 ? "s" : ""));
                }

                // Any of these eight flags means some codes were refused. Each flag that is set
                // adds one "- " line, and warning is set so that FMensaje.Mostrar receives it.
                if (cardDownloaded.CodeOtherPlant || cardDownloaded.StaffWithoutTraining || cardDownloaded.WrongStatus || cardDownloaded.LockedInOtherPDA || cardDownloaded.WrongPrintCode || cardDownloaded.StaffTrainingsNotAllowed || cardDownloaded.DownloadInSamePDA || cardDownloaded.CodeNotExists)
                {
                    // The partial-failure header is added only when some cards did download;
                    // otherwise NoCardsDownloadedBy already opens the text.
                    if (cardDownloaded.Cards.Length > 0) messageResult += "\r\n" + Validador.internationalization.TranslateString("SomeCardsNotDownloadedBy");
                    warning = true;
                    if (cardDownloaded.StaffWithoutTraining)
                    {
                        messageResult += "\r\n- " + Validador.internationalization.TranslateString("StaffWithoutTraining");
                    }
                    if (cardDownloaded.WrongStatus)
                    {
                        messageResult += "\r\n- " + Validador.internationalization.TranslateString("WrongStatus");
                    }
                    if (cardDownloaded.LockedInOtherPDA)
                    {
                        messageResult += "\r\n- " + Validador.internationalization.TranslateString("LockedInOtherPDA");
                    }
                    if (cardDownloaded.WrongPrintCode)
                    {
                        messageResult += "\r\n- " + Validador.internationalization.TranslateString("WrongPrintCode");
                    }
                    if (cardDownloaded.StaffTrainingsNotAllowed)
                    {
                        messageResult += "\r\n- " + Validador.internationalization.TranslateString("StaffTrainingsNotAllowed");
                    }
                    if (cardDownloaded.DownloadInSamePDA)
                    {
                        messageResult += "\r\n- " + Validador.internationalization.TranslateString("DownloadInSamePDA");
                    }
                    if (cardDownloaded.CodeNotExists)
                    {
                        messageResult += "\r\n- " + Validador.internationalization.TranslateString("CodeNotExists");
                    }
                    if (cardDownloaded.CodeOtherPlant)
                    {
                        messageResult += "\r\n- " + Validador.internationalization.TranslateString("CodeOtherPlant");
                    }
                }
                else if (cardDownloaded.Cards.Length == 0)
                {
                    // Zero cards with no flag set give NonAutorizeCards as the only reason.
                    messageResult += "\r\n- " + Validador.internationalization.TranslateString("NonAutorizeCards");
                }
            }
            else
            {
                if (cardDownloaded.Cards.Length == 0)
                {
                    messageResult += Validador.internationalization.TranslateString("NoCardsDownloadedBy");
                    messageResult += "\r\n- " + Validador.internationalization.TranslateString("StaffTrainingsNotAllowed");
                    messageResult += "\r\n- " + Validador.internationalization.TranslateString("LockedInOtherPDA");
                    messageResult += "\r\n- " + Validador.internationalization.TranslateString("NonAutorizeCards");
                    messageResult += "\r\n" + Validador.internationalization.TranslateString("CheckFilters");
                }
                else
                {
                    messageResult += Validador.internationalization.TranslateString("BeingDownloaded" + (cardDownloaded.Cards.Length > 1 ? "s" : "")) + " " + cardDownloaded.Cards.Length + " " + Validador.internationalization.TranslateString("Card" + ((cardDownloaded.Cards.Length) > 1 ? "s" : ""));
                }
            }
            Control.WaitCursor(false);
            // Uses the overload that takes a separate title key, the built text and the warning
            // flag.
            FMensaje.Mostrar(Validador.internationalization.TranslateString("MSG_Info"), Validador.internationalization.TranslateString("CardDownloadTitle"), messageResult, MessageBoxButtons.OK, FMensajeIcon.Information, warning);
        }

#endregion

#region Tab Change Event

        private void tbcFilters_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Stops the scanner on every tab change and starts it again only for code reading. On
            // the advanced tab it is started by btnAddUserBarcode_Click instead.
            barcodeScanner.Stop();
            if (this.tbcFilters.TabPages[this.tbcFilters.SelectedIndex].Equals(this.tbCodeReadingCodes))
            {
                barcodeScanner.Start();
                // Skipping SetChecked when the button is already checked keeps this handler and
                // replacementTabs_CheckedChanged from calling each other again.
                if (!rbCodeRead.Checked) rbCodeRead.SetChecked(); 
            }
            else if (this.tbcFilters.TabPages[this.tbcFilters.SelectedIndex].Equals(this.tbAdvancedFilter))
            {
                if (!rbAdvFilter.Checked) rbAdvFilter.SetChecked(); 
            }
            else if (this.tbcFilters.TabPages[this.tbcFilters.SelectedIndex].Equals(this.tbQuickFilter))
            {
                if (!rbQuickFilter.Checked) rbQuickFilter.SetChecked(); 
            }
            else if (this.tbcFilters.TabPages[this.tbcFilters.SelectedIndex].Equals(this.tbBoxes))
            {
                if (!rbBoxes.Checked) rbBoxes.SetChecked(); 
            }
        }

        private void FFiltrosDescarga_Deactivate(object sender, EventArgs e)
        {
            // Terminates the scanner whenever the form is deactivated; FFiltrosDescarga_Activated
            // fetches it again.
            barcodeScanner.Terminate();
        }

        private void FFiltrosDescarga_Activated(object sender, EventArgs e)
        {
            // Each activation fetches the scanner from the facade again, subscribes
            // barcodeScanner_BarcodeScan, and stops the scanner unless the code reading tab is
            // selected.
            this.barcodeScanner = BarcodeScannerFacade.GetBarcodeScanner();
            this.barcodeScanner.BarcodeScan += new BarcodeScanner.BarcodeScanEventHandler(barcodeScanner_BarcodeScan);
            if (!this.tbcFilters.TabPages[this.tbcFilters.SelectedIndex].Equals(this.tbCodeReadingCodes))
            {
                this.barcodeScanner.Stop();
            }
        }

        private void barcodeScanner_BarcodeScan(object sender, BarcodeScannerEventArgs e)
        {
            if (this.tbcFilters.TabPages[this.tbcFilters.SelectedIndex].Equals(this.tbCodeReadingCodes))
            {
                // If both panels were visible, the card list would take the scan, because it is
                // tested first.
                if(this.pnlCards.Visible)
                {
                    ReadCardCode(e.Data);
                }
                else if (this.pnlGenerations.Visible)
                {
                    ReadGenerationCode(e.Data);
                }
            }
            else if (this.tbcFilters.TabPages[this.tbcFilters.SelectedIndex].Equals(this.tbAdvancedFilter))
            {
                // Scans on the quick or boxes tabs are ignored. On the advanced tab a scan is read
                // as a requester plate number, and the scanner is stopped after it, so each press
                // of btnAddUserBarcode accepts one scan.
                ReadRequesterCode(e.Data);
                this.barcodeScanner.Stop();
            }
        }

#endregion

#region Load Configuration

        /// <summary>
        /// Copies the server's quick filter into the disabled quick-tab controls for display. If
        /// the service call throws, the error is logged and the controls are filled from a newly
        /// constructed PDAQuickFilter.
        /// </summary>
        private void LoadConfiguration()
        {
            SicretPDAWS.PDAQuickFilter pdaquickfilter = new SicretPDAWS.PDAQuickFilter();
            try
            {
                pdaquickfilter = NetHelper.WebService.DownloadQuickFilter(DeviceInfo.GetInstance(), Validador.CurrentPlant.Id);
            }
            catch (Exception ex) 
            {
                Logger.GetInstance().WriteErrorLog(ex, "FFiltrosDescarga-->LoadConfiguration");
            }
            chkAllCardsQuick.Checked = pdaquickfilter.AllCards;
            chkAuthorizedQuick.Checked = pdaquickfilter.AuthorizedCards;
            chkCutProgressQuick.Checked = pdaquickfilter.CutCards;
            chkPrintedQuick.Checked = pdaquickfilter.PrintedCards;

            // rbGenerationsQuick follows the filter's ProcedureLocations flag.
            rbGenerationsQuick.Checked = pdaquickfilter.ProcedureLocations;

            // Both lists are cleared before being refilled, so a second load does not add entries
            // twice.
            lstEnergies.Items.Clear();
            foreach (string s in pdaquickfilter.SupplyTypes)
            {
                this.lstEnergies.Items.Add(s);
            }

            lstCPFuncLocQuick.Items.Clear();
            foreach (string s in pdaquickfilter.FunctionalLocations)
            {
                this.lstCPFuncLocQuick.Items.Add(s);
            }

        }

#endregion

#region CardCode Reader Logic

        /// <summary>
        /// The scanned data is normalized by CodesManager, and the normalized code is the display
        /// text, the Tag and the key for duplicates. The count label is refreshed even when nothing
        /// was added; for example, scanning the same card twice leaves one entry and "(1)".
        /// </summary>
        private void ReadCardCode(string code)
        {
            string readedCardCode = CodesManager.GetCardCodeFromReadCardCode(code);
            bool exists = false;
            foreach (ListViewItem i in lstReadCards.Items)
            {
                if (i.Text == readedCardCode) exists = true;
            }
            if (!exists)
            {
                ListViewItem newItem = new ListViewItem(readedCardCode);
                newItem.Tag = readedCardCode;
                this.lstReadCards.Items.Add(newItem);
            }
            this.lblCardCount.Text = "(" + this.lstReadCards.Items.Count + ")";
        }

        private void ReadGenerationCode(string code)
        {
            // Only codes beginning with "WORK" are accepted; others show WrongGenerationCodeReaded
            // and leave the list as it was. Accepted codes are stored as scanned, without
            // normalizing.
            if (!code.StartsWith("WORK"))
            {
                FMensaje.Mostrar(Validador.internationalization.TranslateString("ERROR"), Validador.internationalization.TranslateString("WrongGenerationCodeReaded"), MessageBoxButtons.OK, FMensajeIcon.Hand);
                return;
            }

            bool exists = false;
            foreach (ListViewItem i in lstReadGenerations.Items)
            {
                if (i.Text == code) exists = true;
            }
            if (!exists)
            {
                ListViewItem newItem = new ListViewItem(code);
                newItem.Tag = code;
                this.lstReadGenerations.Items.Add(newItem);
                
            }
            this.lblGenerationCount.Text = "(" + this.lstReadGenerations.Items.Count + ")";
        }

        private void btnRemoveCard_Click(object sender, EventArgs e)
        {
            // The count label is refreshed after the removal so that it matches the remaining
            // items.
            this.RemoveCheckedListViewItems(this.lstReadCards);
            this.lblCardCount.Text = "(" + this.lstReadCards.Items.Count + ")";
        }

#endregion

#region Manage Flat Lists Logic

        private void btnAddCompany_Click(object sender, EventArgs e)
        {
            // The picker shows the Name and CompanyId members.
            string[] displayMembers = new string[] { "Name", "CompanyId" };
            // lstOriginalCompany is null when the constructor skipped loading for lack of
            // connection; the picker then starts empty.
            List<SicretPDAWS.PDACompany> allPCompanies = new List<SicretPDAWS.PDACompany>(this.lstOriginalCompany ?? new List<SicretPDAWS.PDACompany>());
            // Remove matches by PDACompany's Equals, so the picker offers only companies not yet
            // in lstRequesterCompanies.
            foreach (ListViewItem i in this.lstRequesterCompanies.Items)
            {
                allPCompanies.Remove((SicretPDAWS.PDACompany)i.Tag);
            }
            using (FRecordSelectionListView f = new FRecordSelectionListView(Validador.internationalization.TranslateString("Company"), allPCompanies.ToArray(), displayMembers))
            {
                f.ShowDialog();
                if (f.DialogResult == DialogResult.OK)
                {
                    List<Object> returnList = f.listReturn;
                    // The chosen companies are added with their Name field as text and the object
                    // as Tag.
                    AddDataSetListView(returnList, this.lstRequesterCompanies);
                }
                f.Close();
            }
        }

        private void btnRemoveCompany_Click(object sender, EventArgs e)
        {
            this.RemoveCheckedListViewItems(this.lstRequesterCompanies);
        }

        private void btnAddUserBarcode_Click(object sender, EventArgs e)
        {
            // Starts the scanner first. If the requester save is still running, it raises that
            // thread to Normal priority and blocks the UI thread, polling every 1500 ms, until the
            // save ends.
            barcodeScanner.Start();
            //SINCRONIZAR
            if (m_petitionersUpdateRunning)
            {
                Control.ShowDebugMessage("Esperando a que termine el hilo de actualizacion de peticionarios");
                Control.WaitCursor(true);
                try
                {
                    m_petitionersUpdate.Priority = ThreadPriority.Normal;
                }
                catch (Exception ex)
                {
                    Control.ShowDebugMessage(ex.Message);
                }
                while (m_petitionersUpdateRunning)
                {
                    System.Threading.Thread.Sleep(1500);
                }
                Control.WaitCursor(false);
            }
        }

        private void ReadRequesterCode(string code)
        {
            // Single quotes are doubled so that the code stays inside one SQL string literal; for
            // example, A'B becomes A''B, and null becomes an empty string.
            string escapedCode = code == null ? "" : code.Replace("'", "''");
            int exists = DBManager.GetInstance().ExecuteScalar("select count(*) from petitioner where plateNumber = '" + escapedCode + "'");
            // Accepted only when exactly one petitioner row has that plate number. A count of 0 or
            // 2 shows Inf_UserNotRecognized.
            if (exists == 1)
            {
                bool exists2 = false;
                foreach (ListViewItem i in lstRequesterUsers.Items)
                {
                    if (i.Text == code) exists2 = true;
                }
                if (!exists2)
                {
                    // The list keeps the code as scanned, not the escaped form used in the query.
                    ListViewItem newItem = new ListViewItem(code);
                    newItem.Tag = code;
                    this.lstRequesterUsers.Items.Add(newItem);
                }
            }
            else
            {
                FMensaje.Mostrar(Validador.internationalization.TranslateString("MSG_Info"), Validador.internationalization.TranslateString("Inf_UserNotRecognized"), MessageBoxButtons.OK, FMensajeIcon.Information);
            }
        }

        private void btnRemoveUser_Click(object sender, EventArgs e)
        {
            this.RemoveCheckedListViewItems(this.lstRequesterUsers);
        }

        /// <summary>
        /// Fetches the locations for the current mode (cut points or validated generations) the
        /// first time and keeps them in that mode's cache. Offline without an exception, the cache
        /// becomes an empty list. On an exception, the cache is also set to empty and
        /// LostConnection is shown instead of the picker; later clicks then find the cache filled
        /// and open the picker on that empty list.
        /// </summary>
        private void btnAddLocation_Click(object sender, EventArgs e)
        {
            bool ErrorControl = false;
            if (rbCutPoints.Checked)
            {
                if (this.lstAllFunLocByCutPoints == null)
                {
                    SicretPDAWS.FunctionalLocation[] functionalLocations = new List<SicretPDAWS.FunctionalLocation>().ToArray();
                    try
                    {
                        if (NetHelper.GetAndCheckSignalStrength()
                            && NetHelper.CheckForInternetConnection())
                        {
                            functionalLocations = NetHelper.WebService.GetAllFunctionalLocationWithRequestByPlant(Validador.CurrentPlant);
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.GetInstance().WriteErrorLog(ex, "FFiltrosDescarga-->btnAddLocation_Click-->if");
                        ErrorControl = true;
                    }
                    lstAllFunLocByCutPoints = new List<FunctionalLocation>(functionalLocations);
                }
            }
            else
            {
                if (this.lstAllFunLocByValGenerations == null)
                {
                    SicretPDAWS.FunctionalLocation[] functionalLocations = new List<SicretPDAWS.FunctionalLocation>().ToArray();
                    try
                    {
                        if (NetHelper.GetAndCheckSignalStrength()
                            && NetHelper.CheckForInternetConnection())
                        {
                            functionalLocations = NetHelper.WebService.GetAllFunctionalLocationWithValidatedGenerationsByPlant(Validador.CurrentPlant);
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.GetInstance().WriteErrorLog(ex, "FFiltrosDescarga-->btnAddLocation_Click-->else");
                        ErrorControl = true;
                    }
                    lstAllFunLocByValGenerations = new List<FunctionalLocation>(functionalLocations);
                }
            }
            if (!ErrorControl)
                SelectFunctionalLocations();
            else
                FMensaje.Mostrar(Validador.internationalization.TranslateString("MSG_Alert"), Validador.internationalization.TranslateString("LostConnection"), MessageBoxButtons.OK, FMensajeIcon.Exclamation);
        }

        private void SelectFunctionalLocations()
        {
            // Uses the cache that matches the current mode, which btnAddLocation_Click has just
            // filled.
            List<SicretPDAWS.FunctionalLocation> locationList = this.rbCutPoints.Checked ? this.lstAllFunLocByCutPoints : this.lstAllFunLocByValGenerations;
            using (FTreeNodeSelection f = new FTreeNodeSelection(locationList))
            {
                f.ShowDialog();
                if (f.DialogResult == DialogResult.OK)
                {
                    foreach (SicretPDAWS.FunctionalLocation fl in f.SelectedFunctionalLocations)
                    {
                        // Skips locations whose object is already a Tag in lvCPFuncLocsAdv, so
                        // selecting the same one twice adds it once.
                        if (!ObjectAlreadyInList(fl, this.lvCPFuncLocsAdv))
                        {
                            this.lvCPFuncLocsAdv.Items.Add(ObjectToListViewItem(fl.Description, fl));
                        }
                    }
                }
                // Re-enables the form after the dialog closes, whatever the dialog result.
                this.Enabled = true;
            }
            
        }
        private void btnRemoveLocation_Click(object sender, EventArgs e)
        {
            this.RemoveCheckedListViewItems(this.lvCPFuncLocsAdv);
        }

#endregion

#region Other Functions
       
        private void chkStatusAdv_CheckStateChanged(object sender, EventArgs e)
        {
            // Shared by the three advanced status checkboxes; checking any one of them clears
            // chkAllCardsAdv, and unchecking changes nothing.
            CheckBox chk = (CheckBox)sender;
            if (chk.Checked)
            {
                this.chkAllCardsAdv.Checked = false;
            }
        }

        /// <summary>
        /// Zones are fetched again on each click. Offline without an exception, the previous cache
        /// is reused, and it is empty if the cache was never filled.
        /// </summary>
        private void btnAddArea_Click(object sender, EventArgs e)
        {
            bool error = false;
            try
            {
                if (NetHelper.GetAndCheckSignalStrength()
                            && NetHelper.CheckForInternetConnection())
                {
                    m_cachedZones = new List<SicretPDAWS.PDAZone>(NetHelper.WebService.GetAllZonesByPlant(Validador.CurrentPlant.Id));
                }
            }
            catch (Exception ex)
            {
                error = true;
                m_cachedZones = new List<SicretPDAWS.PDAZone>();
                FMensaje.Mostrar(Validador.internationalization.TranslateString("MSG_Alert"), Validador.internationalization.TranslateString("LostConnection"), MessageBoxButtons.OK, FMensajeIcon.Exclamation);
                Logger.GetInstance().WriteErrorLog(ex, "FFiltrosDescarga-->btnAddArea_Click");
            }
            if (!error)
            {
                string[] displayMembers = new string[] { "Name" };
                using (FRecordSelectionListView f = new FRecordSelectionListView(Validador.internationalization.TranslateString("Zones"), m_cachedZones.ToArray(), displayMembers))
                {
                    f.ShowDialog();
                    if (f.DialogResult == DialogResult.OK)
                    {

                        foreach (SicretPDAWS.PDAZone fl in f.listReturn)
                        {
                            // Duplicates are judged by zone name, not by object, so two zones with
                            // the same Name cannot both be listed.
                            if (!TextAlreadyInList(fl.Name, this.lstArea))
                            {
                                this.lstArea.Items.Add(ObjectToListViewItem(fl.Name, fl));
                            }
                        }
                    }
                }
            }
        }

        private void btnRemoveArea_Click(object sender, EventArgs e)
        {
            this.RemoveCheckedListViewItems(this.lstArea);
        }

        /// <summary>
        /// Fetches all boxes of the plant on every click, with no cache. Offline without an
        /// exception, the picker opens empty; after an exception, no picker is shown. The chosen
        /// boxes are added without checking for duplicates.
        /// </summary>
        private void btnAddBox_Click(object sender, EventArgs e)
        {
            string[] displayMembers = new string[] { "Name", "ZoneName" };

            SicretPDAWS.PDABox[] boxes = new List<SicretPDAWS.PDABox>().ToArray();

            bool error = false;
            try
            {
                if (NetHelper.GetAndCheckSignalStrength()
                           && NetHelper.CheckForInternetConnection())
                {
                    boxes = NetHelper.WebService.GetAllBoxesByPlant(Validador.CurrentPlant.Id);
                }
            }
            catch (Exception ex) 
            {
                FMensaje.Mostrar(Validador.internationalization.TranslateString("MSG_Alert"), Validador.internationalization.TranslateString("LostConnection"), MessageBoxButtons.OK, FMensajeIcon.Exclamation);
                Logger.GetInstance().WriteErrorLog(ex,"FFiltrosDescarga-->btnAddBox_Click");
                error = true;
            }

            if(!error)
            using (FRecordSelectionListView f = new FRecordSelectionListView(Validador.internationalization.TranslateString("Box"), boxes, displayMembers))
            {
                f.ShowDialog();
                if (f.DialogResult == DialogResult.OK)
                {
                    List<Object> returnList = f.listReturn;
                    AddDataSetListView(returnList, this.lstBoxes);

                }
                f.Close();
            }
        }

        private void btnRemoveBox_Click(object sender, EventArgs e)
        {
            this.RemoveCheckedListViewItems(this.lstBoxes);
        }

        /// <summary>
        /// For each object, reads the public field named "Name" through reflection and uses its
        /// ToString as the item text, with the object itself as Tag. GetField finds only public
        /// fields, so a type that exposes Name as a property, or a null Name value, makes this
        /// throw. Entries are appended as given; btnAddCompany_Click removes companies already
        /// listed from its picker beforehand.
        /// </summary>
        private void AddDataSetListView(List<Object> list, ListView lv)
        {
            List<string> columns = new List<string>();
            object columnValue = new Object();
           
            for (int i = 0; i < list.Count; i++)
            {
                columnValue = new Object();
                columns = new List<string>();
                columnValue = list[i].GetType().GetField(("Name")).GetValue(list[i]);
                columns.Add(columnValue.ToString());

                ListViewItem listviewValue = new ListViewItem(columns.ToArray());
                listviewValue.Tag = list[i];
                lv.Items.Add(listviewValue);
            }
        }

        /// <summary>
        /// Scans the items of lvCPFuncLocsAdv and returns true if any Tag equals o by Equals; the
        /// loop goes through every item even after a match.
        /// </summary>
        private bool ObjectAlreadyInList(Object o, ListView lv)
        {
            bool alreadyInList = false;
            foreach(ListViewItem li in this.lvCPFuncLocsAdv.Items){
                if(li.Tag.Equals(o))
                {
                    alreadyInList = true;
                }
            }
            return alreadyInList;
        }

        /// <summary>
        /// Compares text case-sensitively with each item's Text and returns at the first match;
        /// text must not be null, since Equals is called on it.
        /// </summary>
        private bool TextAlreadyInList(string text, ListView lv) {
            foreach(ListViewItem li in lv.Items){
                if(text.Equals(li.Text)){
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Builds an item whose Text is the given text and whose Tag is the object, the pairing the
        /// download methods read back.
        /// </summary>
        private ListViewItem ObjectToListViewItem(string text, Object tag)
        {
            return new ListViewItem(text)
            {
                Tag = tag
            };
        }

        /// <summary>
        /// Walks from the last index down so that removing an item does not shift any index still
        /// to be visited. For example, with four items where 1 and 2 are checked: i=3 stays, i=2 is
        /// removed, then i=1 is removed.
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
        /// Switching to areas clears lstBoxes and disables the box controls, so DownloadByBoxOrArea
        /// cannot send boxes chosen earlier together with areas.
        /// </summary>
        private void rbByArea_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rbByArea.Checked)
            {

                this.rbByBoxes.Checked = false;
                this.lstBoxes.Enabled = false;
                this.lstBoxes.Items.Clear();
                this.btnAddBox.Enabled = false;
                this.btnRemoveBox.Enabled = false;

                this.lstArea.Enabled = true;
                this.btnAddArea.Enabled = true;
                this.btnRemoveArea.Enabled = true;
            }
        }

        /// <summary>
        /// Mirror of rbByArea_CheckedChanged: it clears lstArea, so only boxes can be sent.
        /// </summary>
        private void rbByBoxes_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rbByBoxes.Checked)
            {
                this.rbByArea.Checked = false;
                this.lstArea.Enabled = false;
                this.lstArea.Items.Clear();
                this.btnAddArea.Enabled = false;
                this.btnRemoveArea.Enabled = false;

                this.lstBoxes.Enabled = true;
                this.btnAddBox.Enabled = true;
                this.btnRemoveBox.Enabled = true;
            }
        }
        /// <summary>
        /// Detaches itself while running and reattaches at the end. A bold font marks the confirmed
        /// mode. For example, with TR bold and PC clicked, PC is not bold, so the user is asked.
        /// Yes makes PC bold and TR regular and clears lvCPFuncLocsAdv, because its locations came
        /// from the other source. No checks TR again and leaves the fonts unchanged.
        /// </summary>
        private void rbCutPoints_Click(object sender, EventArgs e)
        {
            rbCutPoints.Click -= new EventHandler(rbCutPoints_Click);
            if(!(this.rbCutPoints.Font.Style.Equals(FontStyle.Bold)))
            {
                DialogResult dialogResult = FMensaje.Mostrar(Validador.internationalization.TranslateString("Control_ChangeFilter"), Validador.internationalization.TranslateString("Control_DoYouReallyWantToChangeFilter"), MessageBoxButtons.YesNo, FMensajeIcon.Question);
                if (dialogResult == DialogResult.Yes)
                {
                    this.rbGenerations.Font = new Font("Tahoma", 9F, FontStyle.Regular);
                    this.lvCPFuncLocsAdv.Items.Clear();
                    this.rbCutPoints.Font = new Font("Tahoma", 9F, FontStyle.Bold);
                }
                else
                {
                    this.rbGenerations.Checked = true;
                }
            }
            rbCutPoints.Click += new EventHandler(rbCutPoints_Click);
        }
        /// <summary>
        /// Mirror of rbCutPoints_Click for TR; No checks PC again.
        /// </summary>
        private void rbGenerations_Click(object sender, EventArgs e)
        {
            rbGenerations.Click -= new EventHandler(rbGenerations_Click);            
            if (!(this.rbGenerations.Font.Style.Equals(FontStyle.Bold)))
            {
                DialogResult dialogResult = FMensaje.Mostrar(Validador.internationalization.TranslateString("Control_ChangeFilter"), Validador.internationalization.TranslateString("Control_DoYouReallyWantToChangeFilter"), MessageBoxButtons.YesNo, FMensajeIcon.Question);
                if (dialogResult == DialogResult.Yes)
                {
                    this.rbCutPoints.Font = new Font("Tahoma", 9F, FontStyle.Regular);
                    this.lvCPFuncLocsAdv.Items.Clear();
                    this.rbGenerations.Font = new Font("Tahoma", 9F, FontStyle.Bold);
                }
                else
                {
                    this.rbCutPoints.Checked = true;
                }
            }
            rbGenerations.Click += new EventHandler(rbGenerations_Click);
        }

        private void lblCPFuncLocsQuick_ParentChanged(object sender, EventArgs e)
        {

        }

        private void lstReadCards_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Showing the card list makes barcodeScanner_BarcodeScan route scans to ReadCardCode and
        /// makes btnAccept_Click use DownloadByCardCodeScan.
        /// </summary>
        private void rbCardsReaded_Click(object sender, EventArgs e)
        {
            this.pnlCards.Visible = true;
            this.pnlGenerations.Visible = false;
        }

        /// <summary>
        /// Shows the generation list, so scans go to ReadGenerationCode and Accept uses
        /// DownloadByGenerationCodeScan.
        /// </summary>
        private void rbGenerationsReaded_Click(object sender, EventArgs e)
        {
            this.pnlCards.Visible = false;
            this.pnlGenerations.Visible = true;
        }

        private void btnRemoveGenerations_Click(object sender, EventArgs e)
        {
            // Count label refreshed to match the remaining generation codes.
            this.RemoveCheckedListViewItems(this.lstReadGenerations);
            this.lblGenerationCount.Text = "(" + this.lstReadGenerations.Items.Count + ")";
        }

#endregion
 
#endregion
    }

}
