/*
 * A form for choosing boxes to download to the device, either by picking server zones or by
 * scanning box barcodes. On accept, it requests the box cards from the web service, confirms their
 * ids to the server and inserts them into the local database on a background thread. The shared
 * flag Control.DownloadThreadFinished tracks whether that storage thread is still running. A new
 * instance blocks in its constructor until any earlier return or download thread has cleared its
 * flag. The flat radio buttons and the tab control keep each other in step, and the scanner is
 * started, stopped, terminated and re-fetched as tabs change and the form gains or loses focus.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using SICRET_PDA.DB;
using SICRET_PDA.Logic;
using SICRET_PDA.Modules.Barcoding;
using SICRET_PDA.SicretPDAWS;

namespace SICRET_PDA
{
    /// <summary>
    /// Implements ILocalizable through ApplyLocation, which the constructor calls last so
    /// translated captions replace the Spanish texts set by the designer.
    /// </summary>
    public class FDownloadBox : Form, ILocalizable
    {
        /// <summary>
        /// Holds the zones last fetched for the current plant and is kept between clicks. If the
        /// signal or internet check fails, the picker still opens with the previous list. The list
        /// is emptied when fetching throws.
        /// </summary>
        private List<PDAZone> m_cachedZones = new List<PDAZone>();

        private Thread m_sync;
        /// <summary>
        /// Read only by btnAccept_Click, which polls this flag and raises m_sync's priority before
        /// starting a new download.
        /// </summary>
        private bool m_syncThreadRunning;

        /// <summary>
        /// Replaced on every activation and terminated on every deactivation; the tab handler
        /// starts and stops whichever instance is current.
        /// </summary>
        private BarcodeScanner barcodeScanner;
        private Panel pnlSeparator;
        private Panel pnlTabReplacement;
        private SC_FlatRadioButton rbCodeRead;
        private SC_FlatRadioButton rbAdvFilter;
        private TabPage tbCodeReading;
        private ListView lvReadBoxes;
        private ColumnHeader columnHeader3;
        private Label lblCardCount;
        private Label lblReadBoxes;
        private SC_ImageButton btnRemoveBox;
        private TabPage tbZoneFilter;
        private ListView lvZones;
        private ColumnHeader chHeader;
        private SC_ImageButton btnRemoveZone;
        private SC_ImageButton btnAddZone;
        private Label lblZone;
        private TabControl tbcFilters;
        private SC_ImageButton btnAccept;
        private SC_ImageButton btnCancel;
        private Panel pnlFooter;
        private Panel pnl2BtnRContainer;
        private Panel pnlBtnRContainer;
        private Panel pnlOfContainment;
        private Panel pnlOfContainment2;
        /// <summary>
        /// Owns the flat radio buttons and image buttons built with it in InitializeComponent, and
        /// is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Blocks the UI thread until earlier return and download transfers finish, so this screen
        /// never starts a download while a previous one is still writing or reporting.
        /// </summary>
        public FDownloadBox()
        {
            InitializeComponent();
            ActivityMonitor.NotifyAction();

            // The return wait runs before the download wait, so both earlier transfers have ended
            // before ApplyLocation runs. If both flags are already true, the constructor does not
            // pause at all.
            if (!Control.ReturnThreadFinished)
            {
                Control.ShowDebugMessage("Esperando por la devolución de cajas");
                Control.WaitCursor(true);
                try
                {
                    // The background thread may run at BelowNormal; raising it lets it finish
                    // sooner while the user waits. Setting the priority can throw if the thread is
                    // gone, which is only logged.
                    Control.ReturnThread.Priority = ThreadPriority.Normal;
                }
                catch (Exception e)
                {
                    Control.ShowDebugMessage(e.Message);
                }
                //Espera a que la sincronización termine para poder mostrar una nueva alerta de éxito
                //  o de error
                while (!Control.ReturnThreadFinished)
                {
                    // Polls the shared flag every 1.5 s instead of joining, so the wait ends
                    // whenever any code sets the flag, not only when the thread exits.
                    Thread.Sleep(1500);
                }
                Control.WaitCursor(false);
                Control.ShowDebugMessage("Finalizada la devolución de cajas.");
            }

            // An earlier instance's btnAccept_Click clears this flag just before creating its
            // storage thread. The flag is set back once InsertBoxCardDownload returns, or on any
            // failure or early-exit path of that method.
            if (!Control.DownloadThreadFinished)
            {
                Control.ShowDebugMessage("Esperando por la descarga de cajas");
                Control.WaitCursor(true);
                try
                {
                    // Download threads start at BelowNormal in btnAccept_Click; they are raised
                    // here so the constructor's wait is shorter.
                    Control.DownloadThread.Priority = ThreadPriority.Normal;
                }
                catch (Exception e)
                {
                    Control.ShowDebugMessage(e.Message);
                }
                //Espera a que la sincronización termine para poder mostrar una nueva alerta de éxito
                //  o de error
                while (!Control.DownloadThreadFinished)
                {
                    // Same 1.5 s poll as above. The form stays unbuilt for at most one extra 1.5 s
                    // after the flag turns true.
                    Thread.Sleep(1500);
                }
                Control.WaitCursor(false);
                Control.ShowDebugMessage("Finalizada la descarga de cajas");
            }

            ApplyLocation();
        }

        public void ApplyLocation()
        {
            this.Text = Validador.internationalization.TranslateString("Download Boxes");
            // Each radio button shares its caption with the heading label of the tab page it
            // selects, so both always show the same translated text.
            lblZone.Text = rbAdvFilter.Text = Validador.internationalization.TranslateString("Sync_Zones");
            lblReadBoxes.Text = rbCodeRead.Text = Validador.internationalization.TranslateString("Boxes");
        }

        /// <summary>
        /// The flat radio buttons stand in for the tab headers; each one selects its matching tab
        /// page.
        /// </summary>
        private void replacementTabs_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            // Only rbCodeRead and rbAdvFilter are wired to this handler in InitializeComponent, so
            // the cast always receives one of them.
            SC_FlatRadioButton rb = (SC_FlatRadioButton)sender;
            //Ignores the uncheck
            if (rb.Checked)
            {
                if (rb.Equals(rbAdvFilter))
                {
                    // The index is looked up rather than hardcoded. Setting SelectedIndex raises
                    // tbcFilters_SelectedIndexChanged, which starts or stops the scanner.
                    tbcFilters.SelectedIndex = tbcFilters.TabPages.IndexOf(tbZoneFilter);
                }
                else if (rb.Equals(rbCodeRead))
                {
                    tbcFilters.SelectedIndex = tbcFilters.TabPages.IndexOf(tbCodeReading);
                }
            }
        }

        private void tbcFilters_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With the two pages added in InitializeComponent, SelectedIndex is 0 for the zone
            // page and 1 for the code-reading page.
            TabPage selectedTab = tbcFilters.TabPages[tbcFilters.SelectedIndex];
            if (selectedTab.Equals(tbCodeReading))
            {
                // The scanner runs only while the code-reading tab is shown; the zone tab stops
                // it.
                barcodeScanner.Start();
                // Checked only when not already checked, so the radio handler and this handler do
                // not keep triggering each other.
                if (!rbCodeRead.Checked) rbCodeRead.SetChecked();
            }
            else if (selectedTab.Equals(tbZoneFilter))
            {
                barcodeScanner.Stop();
                if (!rbAdvFilter.Checked) rbAdvFilter.SetChecked();
            }
        }

        /// <summary>
        /// Refreshes the zone cache from the server only when signal and internet checks pass;
        /// otherwise the previously cached list is offered. Any error empties the cache, shows a
        /// lost-connection alert and opens no dialog.
        /// </summary>
        private void btnAddZone_Click(object sender, EventArgs e)
        {
            bool getZonesError = false;
            try
            {
                // A refresh needs both checks to pass. If either fails, nothing is thrown and the
                // picker opens with whatever m_cachedZones already held, which is empty on the
                // first click.
                if (NetHelper.GetAndCheckSignalStrength() && NetHelper.CheckForInternetConnection())
                {
                    m_cachedZones = new List<PDAZone>(NetHelper.WebService.GetAllZonesByPlant(Validador.CurrentPlant.Id));
                }
            }
            catch (Exception ex)
            {
                m_cachedZones = new List<PDAZone>();
                Logger.GetInstance().WriteErrorLog(ex, "FDownloadBox-->btnAddZone_Click");
                FMensaje.Mostrar(Validador.internationalization.TranslateString("MSG_Alert"),
                    Validador.internationalization.TranslateString("LostConnection"),
                    MessageBoxButtons.OK, FMensaje.FMensajeIcon.Exclamation);
                getZonesError = true;
            }
            if (!getZonesError)
            {
                // The picker receives the zones as an object array, with Name as its only shown
                // column; the chosen zones come back in listReturn.
                FRecordSelectionListView fAddZone = new FRecordSelectionListView(Validador.internationalization.TranslateString("Zones"),
                    m_cachedZones.ToArray(),
                    new string[] { "Name" });
                try
                {
                    fAddZone.ShowDialog();

                    if (fAddZone.DialogResult == DialogResult.OK)
                    {
                        // Zones already shown are skipped by name, so picking the same zone twice
                        // adds one row.
                        foreach (PDAZone zone in fAddZone.listReturn)
                        {
                            if (!TextAlreadyInList(zone.Name, lvZones))
                            {
                                // The PDAZone itself is stored as the Tag, which btnAccept_Click
                                // casts back to read each zone's Id.
                                lvZones.Items.Add(ObjectToListViewItem(zone.Name, zone));
                            }
                        }
                    }
                }
                finally
                {
                    fAddZone.Dispose();
                }
            }
        }

        private void btnRemoveZone_Click(object sender, EventArgs e)
        {
            RemoveCheckedListViewItems(lvZones);
        }

        private bool ObjectAlreadyInList(object o, ListView lv)
        {
            foreach (ListViewItem item in lv.Items)
            {
                if (item.Tag.Equals(o))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Compares by displayed text with case-sensitive string equality; "A1" and "a1" count as
        /// different entries.
        /// </summary>
        private bool TextAlreadyInList(string text, ListView lv)
        {
            foreach (ListViewItem item in lv.Items)
            {
                if (text.Equals(item.Text))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Text is what the list shows and what TextAlreadyInList compares; Tag carries the object
        /// that later code reads.
        /// </summary>
        private ListViewItem ObjectToListViewItem(string text, object tag)
        {
            return new ListViewItem(text) { Tag = tag };
        }

        private void RemoveCheckedListViewItems(ListView lv)
        {
            // Walks backwards so removing an item does not shift the indices still to be visited.
            for (int i = lv.Items.Count - 1; i >= 0; i--)
            {
                if (lv.Items[i].Checked)
                {
                    // Example: with items A, B, C where A and C are checked, i runs 2 (C removed),
                    // 1 (B kept), then 0 (A removed), leaving only B.
                    lv.Items.Remove(lv.Items[i]);
                }
            }
        }

        /// <summary>
        /// Downloads the selected boxes, confirms them to the server, then stores them locally on a
        /// background thread after returning to the main screen.
        /// </summary>
        private void btnAccept_Click(object sender, EventArgs e)
        {
            // A pending sync must finish first so its success or error alert is not mixed with
            // this download's alert.
            if (m_syncThreadRunning)
            {
                Control.ShowDebugMessage("Esperando a que termine el hilo de sincronización");
                Control.WaitCursor(true);
                try
                {
                    m_sync.Priority = ThreadPriority.Normal;
                }
                catch (Exception exception)
                {
                    Control.ShowDebugMessage(exception.Message);
                }
                //Espera a que la sincronización termine para poder mostrar una nueva alerta de éxito
                //  o de error
                while (m_syncThreadRunning)
                {
                    Thread.Sleep(1500);
                }
                Control.WaitCursor(false);
            }

            Control.WaitCursor(true);

            // Ticks are 100 ns, so 10,000 per millisecond; 25,000,000 ticks become 2,500 ms. Used
            // only for the timing debug messages.
            long start_ms = (DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond);
            // Set only just before the storage thread starts. At the end of the method, a false
            // value sets DownloadThreadFinished to true, so an empty selection, an error or an
            // offline exit does not leave later screens waiting.
            bool storageStarted = false;

            try
            {
                if (NetHelper.GetAndCheckSignalStrength() && NetHelper.CheckForInternetConnection())
                {
                    // Built once further down, and only when there are boxes to store.
                    ParameterizedThreadStart dm = null;

                    // The staff record is refreshed from the server and saved locally on its own
                    // thread, not waited for, while the download goes on.
                    PDAStaff staff = new PDAStaff();
                    staff = NetHelper.WebService.GetStaffById(Validador.CurrentStaff.Id);
                    new Thread(delegate()
                    {
                        // This thread has default priority and no shared flag, so later instances
                        // of this form do not wait for the staff save.
                        DBManager.GetInstance().SaveStaff(staff, false, false);
                    }).Start();

                    PDABoxCardDownload cardDownloaded = new PDABoxCardDownload();
                    // Index 0 is the zone tab and 1 the code-reading tab, because tbZoneFilter is
                    // added to tbcFilters before tbCodeReading; reordering the tabs changes which
                    // request is sent.
                    switch (tbcFilters.SelectedIndex)
                    {
                        case 0: //Zonas
                            List<int> zoneIds = new List<int>();
                            if (lvZones.Items.Count > 0)
                            {
                                foreach (ListViewItem item in lvZones.Items)
                                {
                                    // Every Tag is cast to PDAZone, so lvZones must hold only rows
                                    // added by btnAddZone_Click.
                                    zoneIds.Add(((PDAZone)item.Tag).Id);
                                }
                                cardDownloaded = NetHelper.WebService.DownloadBoxCardsToPDAByZones(
                                    Validador.CurrentPlant.Id, Validador.CurrentStaff.Id,
                                    DeviceInfo.GetInstance(), zoneIds.ToArray()
                                    );
                                long end_ms = (DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond);
                                // The interval since start_ms also includes the staff fetch, not
                                // just the box request.
                                Control.ShowDebugMessage("Descargadas cajas WebService -> " + (end_ms - start_ms) + " ms");
                            }
                            else
                            {
                                // A null result skips confirmation, storage and closing, so the
                                // form stays open for the user to add zones.
                                cardDownloaded = null;
                                Control.WaitCursor(false);
                                FMensaje.Mostrar(
                                    Validador.internationalization.TranslateString("MSG_Info"),
                                    Validador.internationalization.TranslateString("NoZoneSelected"),
                                    MessageBoxButtons.OK, FMensaje.FMensajeIcon.Information
                                );
                            }
                            break;
                        case 1:
                            // Holds the scanned barcode texts in list order. Its length equals the
                            // row count, so when the request is sent no slot is left null.
                            String[] boxNames = new String[lvReadBoxes.Items.Count];
                            if (lvReadBoxes.Items.Count > 0)
                            {
                                for (int i = 0; i < lvReadBoxes.Items.Count; i++)
                                {
                                    boxNames[i] = lvReadBoxes.Items[i].Text;
                                }
                                cardDownloaded = NetHelper.WebService.DownloadBoxCardsToPDAByBoxNames
                                (Validador.CurrentPlant.Id, Validador.CurrentStaff.Id,
                                 DeviceInfo.GetInstance(), boxNames);
                                long end_ms = (DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond);
                                Control.ShowDebugMessage("Descargadas cajas WebService -> " + (end_ms - start_ms) + " ms");
                            }
                            else
                            {
                                Control.WaitCursor(false);
                                FMensaje.Mostrar(
                                    Validador.internationalization.TranslateString("MSG_Info"),
                                    Validador.internationalization.TranslateString("NoBoxScanned"),
                                    MessageBoxButtons.OK, FMensaje.FMensajeIcon.Information
                                );
                            }
                            break;
                        default:
                            // Any other index sends no request and keeps an empty download object.
                            cardDownloaded = new PDABoxCardDownload();
                            break;
                    }

                    // Only a response with a box array goes on to confirmation and local storage;
                    // otherwise the form stays open.
                    if (cardDownloaded != null && cardDownloaded.Boxes != null)
                    {
                        // The server is told which box ids reached the device before they are
                        // written to the local database.
                        int[] downloadedIds = new int[cardDownloaded.Boxes.Length];
                        for (int i = 0; i < cardDownloaded.Boxes.Length; i++)
                        {
                            downloadedIds[i] =  cardDownloaded.Boxes[i].Id;
                        }
                        // Ids are copied in the same order as the boxes; for boxes with ids 7, 9
                        // and 12, the server receives [7, 9, 12].
                        Control.ShowDebugMessage("Enviando confirmación de descarga al servidor");
                        bool confirmed = NetHelper.WebService.ConfirmBoxes(downloadedIds);

                        Control.WaitCursor(false);
                        FMensaje.Mostrar(
                            Validador.internationalization.TranslateString("MSG_Info"),
                            Validador.internationalization.TranslateString("DownloadedBoxes"),
                            Validador.internationalization.TranslateString("BeingDownloadeds " + cardDownloaded.Boxes.Length + " Boxes"),
                            MessageBoxButtons.OK, FMensaje.FMensajeIcon.Information
                        );

                        // Cleared before the thread exists so a new FDownloadBox opened meanwhile
                        // waits for the storage below; the thread sets it back to true only after
                        // InsertBoxCardDownload returns.
                        Control.DownloadThreadFinished = false; 
                        // dm is still null here on every path. The delegate receives the download
                        // object as its argument and casts it back.
                        if (dm == null) dm = new ParameterizedThreadStart(delegate(Object o)
                        {
                            long start_db_ms = (DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond);

                            DBManager.GetInstance().InsertBoxCardDownload((PDABoxCardDownload)o);

                            long end_db_ms = (DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond);
                            Control.ShowDebugMessage("Cajas descargadas guardadas en -> " + (end_db_ms - start_db_ms) + " ms");
                            Control.DownloadThreadFinished = true;
                        });

                        // Stored in Control so that a later FDownloadBox constructor can raise its
                        // priority while it waits.
                        Control.DownloadThread = new Thread(dm);

                        try
                        {
                            // Lower priority keeps the main screen responsive while the boxes are
                            // inserted. If this fails the flag is set to true so later screens do
                            // not wait on it.
                            Control.DownloadThread.Priority = ThreadPriority.BelowNormal;
                        }
                        catch (Exception ex)
                        {
                            Control.ShowDebugMessage(ex.Message);
                            Control.DownloadThreadFinished = true;
                        }
                        Control.WaitCursor(false);
                        // The main screen is shown before the storage thread starts and this form
                        // closes, so the user can go on while boxes are saved.
                        WindowControl.IrAPrincipal();
                        // The downloaded object is passed as the thread argument rather than
                        // captured, and is cast back inside the delegate.
                        storageStarted = true;
                        Control.DownloadThread.Start(cardDownloaded);
                        // The form closes after Start, and the thread already holds the download
                        // object passed to it, so storage goes on without this form.
                        this.Close();
                    }
                }
                else
                {
                    Control.WaitCursor(false);
                    FMensaje.Mostrar(
                            Validador.internationalization.TranslateString("MSG_Info"),
                            Validador.internationalization.TranslateString("InternetConnectionRequiredForDownloadBoxes"),
                            MessageBoxButtons.OK, FMensaje.FMensajeIcon.Information
                        );
                    WindowControl.IrAPrincipal();
                    // With no connection the user is informed and sent back to the main screen
                    // without any request being made.
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                // Any exception from the web service calls is only logged here. This block shows
                // no alert of its own, and the form stays open.
                Control.WaitCursor(false);
                Logger.GetInstance().WriteErrorLog(ex, "FDownloadBox-->btnAccept_Click");
                Control.DownloadThreadFinished = true;
            }
            // Covers every path that leaves without starting storage. Once a thread has started,
            // the flag is left for that thread to set when it finishes.
            if (!storageStarted) Control.DownloadThreadFinished = true;
            Control.WaitCursor(false);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            WindowControl.IrAPrincipal();
            this.Close();
        }

        private void btnRemoveList_Click(object sender, EventArgs e)
        {
            RemoveCheckedListViewItems(lvReadBoxes);
            // Keeps the count label in step with the list after checked rows are removed.
            UpdateCount();
        }

        /// <summary>
        /// Shows the scanned box count in parentheses, such as "(3)".
        /// </summary>
        public void UpdateCount()
        {
            lblCardCount.Text = "(" + lvReadBoxes.Items.Count + ")";
        }

        private void ReadCode(string readCode)
        {
            // Empty scans are ignored; duplicates are not added again, but the count is refreshed
            // either way.
            if (readCode != "")
            {
                string chainCode = readCode;

                if (!TextAlreadyInList(chainCode, lvReadBoxes))
                {
                    // The scanned text serves as both the displayed text and the Tag.
                    lvReadBoxes.Items.Add(ObjectToListViewItem(chainCode, chainCode));
                }
                UpdateCount();
            }
        }

        private void FDownloadBox_Deactivate(object sender, EventArgs e)
        {
            // Also runs when a modal dialog, such as the zone picker, opens over this form;
            // Activated then fetches a scanner again on return.
            barcodeScanner.Terminate();
        }

        /// <summary>
        /// A scanner is fetched and subscribed on every activation because deactivation terminates
        /// it; it is stopped right away unless the code-reading tab is selected.
        /// </summary>
        private void FDownloadBox_Activated(object sender, EventArgs e)
        {
            barcodeScanner = BarcodeScannerFacade.GetBarcodeScanner();
            // The handler is attached to whichever scanner instance was just fetched.
            barcodeScanner.BarcodeScan += new BarcodeScanner.BarcodeScanEventHandler(barcodeScanner_BarcodeScan);

            // On first activation the zone page is selected (index 0), so the scanner stays
            // stopped until the user switches to code reading.
            if (!tbcFilters.TabPages[tbcFilters.SelectedIndex].Equals(tbCodeReading))
            {
                barcodeScanner.Stop();
            }
        }

        void barcodeScanner_BarcodeScan(object sender, BarcodeScannerEventArgs e)
        {
            // Scans arriving while another tab is shown are dropped.
            if (tbcFilters.TabPages[tbcFilters.SelectedIndex].Equals(tbCodeReading))
            {
                // e.Data, the scanned text, is passed unchanged to ReadCode, which skips empty
                // strings and duplicates.
                ReadCode(e.Data);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The designer container owns the custom buttons built with it; Form's own Dispose
            // then releases the child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is suspended around all settings so docking is worked out once, at ResumeLayout.
        /// Docked controls are added in this order: footer, separator, tab control, then top strip.
        /// WinForms docks them in reverse order of addition, so the top strip and the bottom edges
        /// are claimed before the tab control fills the rest. rbAdvFilter starts checked, matching
        /// SelectedIndex 0.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FDownloadBox));
            this.pnlSeparator = new Panel();
            this.pnlTabReplacement = new Panel();
            this.rbCodeRead = new SC_FlatRadioButton(this.components);
            this.rbAdvFilter = new SC_FlatRadioButton(this.components);
            this.tbCodeReading = new TabPage();
            this.lvReadBoxes = new ListView();
            this.columnHeader3 = new ColumnHeader();
            this.pnl2BtnRContainer = new Panel();
            this.btnRemoveBox = new SC_ImageButton(this.components);
            this.lblCardCount = new Label();
            this.lblReadBoxes = new Label();
            this.tbZoneFilter = new TabPage();
            this.lvZones = new ListView();
            this.chHeader = new ColumnHeader();
            this.pnlBtnRContainer = new Panel();
            this.btnAddZone = new SC_ImageButton(this.components);
            this.btnRemoveZone = new SC_ImageButton(this.components);
            this.lblZone = new Label();
            this.tbcFilters = new TabControl();
            this.btnAccept = new SC_ImageButton(this.components);
            this.btnCancel = new SC_ImageButton(this.components);
            this.pnlFooter = new Panel();
            this.pnlOfContainment = new Panel();
            this.pnlOfContainment2 = new Panel();
            this.pnlTabReplacement.SuspendLayout();
            this.tbCodeReading.SuspendLayout();
            this.pnl2BtnRContainer.SuspendLayout();
            this.tbZoneFilter.SuspendLayout();
            this.pnlBtnRContainer.SuspendLayout();
            this.tbcFilters.SuspendLayout();
            this.pnlFooter.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlSeparator
            // 
            this.pnlSeparator.BackColor = Color.FromArgb(77, 77, 77);
            this.pnlSeparator.Dock = DockStyle.Bottom;
            this.pnlSeparator.Location = new Point(0, 319);
            this.pnlSeparator.Name = "pnlSeparator";
            this.pnlSeparator.Size = new Size(240, 1);
            // 
            // pnlTabReplacement
            // 
            this.pnlTabReplacement.BackColor = Color.FromArgb(65, 65, 65);
            this.pnlTabReplacement.Controls.Add(this.rbCodeRead);
            this.pnlTabReplacement.Controls.Add(this.rbAdvFilter);
            this.pnlTabReplacement.Dock = DockStyle.Top;
            this.pnlTabReplacement.Location = new Point(0, 0);
            this.pnlTabReplacement.Name = "pnlTabReplacement";
            this.pnlTabReplacement.Size = new Size(240, 24);
            // 
            // rbCodeRead
            // 
            this.rbCodeRead.BackColor = Color.FromArgb(204, 204, 204);
            this.rbCodeRead.Border = true;
            this.rbCodeRead.BorderColor = Color.White;
            this.rbCodeRead.CheckedBackColor = Color.Gray;
            this.rbCodeRead.CheckedBorderColor = Color.White;
            this.rbCodeRead.CheckedForeColor = Color.White;
            this.rbCodeRead.Font = new Font("Arial", 8F, FontStyle.Regular);
            this.rbCodeRead.ForeColor = Color.Gray;
            this.rbCodeRead.Location = new Point(82, 1);
            this.rbCodeRead.Name = "rbCodeRead";
            this.rbCodeRead.Size = new Size(79, 20);
            this.rbCodeRead.TabIndex = 11;
            this.rbCodeRead.Text = "Leer Código";
            this.rbCodeRead.CheckedChanged += new SC_FlatRadioButton.CheckedChangedEventHandler(this.replacementTabs_CheckedChanged);
            // 
            // rbAdvFilter
            // 
            this.rbAdvFilter.BackColor = Color.FromArgb(204, 204, 204);
            this.rbAdvFilter.Border = true;
            this.rbAdvFilter.BorderColor = Color.White;
            this.rbAdvFilter.Checked = true;
            this.rbAdvFilter.CheckedBackColor = Color.Gray;
            this.rbAdvFilter.CheckedBorderColor = Color.White;
            this.rbAdvFilter.CheckedForeColor = Color.White;
            this.rbAdvFilter.Font = new Font("Arial", 8F, FontStyle.Regular);
            this.rbAdvFilter.ForeColor = Color.Gray;
            this.rbAdvFilter.Location = new Point(1, 1);
            this.rbAdvFilter.Name = "rbAdvFilter";
            this.rbAdvFilter.Size = new Size(81, 20);
            this.rbAdvFilter.TabIndex = 10;
            this.rbAdvFilter.Text = "Filtro Avanzado";
            this.rbAdvFilter.CheckedChanged += new SC_FlatRadioButton.CheckedChangedEventHandler(this.replacementTabs_CheckedChanged);
            // 
            // tbCodeReading
            // 
            this.tbCodeReading.BackColor = Color.FromArgb(65, 65, 65);
            this.tbCodeReading.Controls.Add(this.lvReadBoxes);
            this.tbCodeReading.Controls.Add(this.pnl2BtnRContainer);
            this.tbCodeReading.Controls.Add(this.lblCardCount);
            this.tbCodeReading.Controls.Add(this.lblReadBoxes);
            this.tbCodeReading.Controls.Add(this.pnlOfContainment2);
            this.tbCodeReading.Location = new Point(0, 0);
            this.tbCodeReading.Name = "tbCodeReading";
            this.tbCodeReading.Size = new Size(240, 273);
            this.tbCodeReading.Text = "Leer Código";
            // 
            // lvReadBoxes
            // 
            this.lvReadBoxes.CheckBoxes = true;
            this.lvReadBoxes.Columns.Add(this.columnHeader3);
            this.lvReadBoxes.Dock = DockStyle.Fill;
            this.lvReadBoxes.FullRowSelect = true;
            this.lvReadBoxes.HeaderStyle = ColumnHeaderStyle.None;
            this.lvReadBoxes.Location = new Point(0, 19);
            this.lvReadBoxes.Name = "lvReadBoxes";
            this.lvReadBoxes.Size = new Size(211, 231);
            this.lvReadBoxes.TabIndex = 35;
            this.lvReadBoxes.View = View.Details;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Name";
            this.columnHeader3.Width = 187;
            // 
            // pnl2BtnRContainer
            // 
            this.pnl2BtnRContainer.BackColor = Color.FromArgb(65, 65, 65);
            this.pnl2BtnRContainer.Controls.Add(this.btnRemoveBox);
            this.pnl2BtnRContainer.Dock = DockStyle.Right;
            this.pnl2BtnRContainer.Location = new Point(211, 19);
            this.pnl2BtnRContainer.Name = "pnl2BtnRContainer";
            this.pnl2BtnRContainer.Size = new Size(29, 231);
            // 
            // btnRemoveBox
            // 
            this.btnRemoveBox.BackColor = Color.White;
            this.btnRemoveBox.BorderColor = Color.Black;
            this.btnRemoveBox.Image = ((Image)(resources.GetObject("btnRemoveBox.Image")));
            this.btnRemoveBox.Location = new Point(1, 3);
            this.btnRemoveBox.MakeTransparent = true;
            this.btnRemoveBox.Name = "btnRemoveBox";
            this.btnRemoveBox.PressedBackColor = Color.Gray;
            this.btnRemoveBox.Size = new Size(26, 26);
            this.btnRemoveBox.TabIndex = 20;
            this.btnRemoveBox.Click += new EventHandler(this.btnRemoveList_Click);
            // 
            // lblCardCount
            // 
            this.lblCardCount.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.lblCardCount.ForeColor = Color.White;
            this.lblCardCount.Location = new Point(181, 0);
            this.lblCardCount.Name = "lblCardCount";
            this.lblCardCount.Size = new Size(56, 16);
            this.lblCardCount.Text = "(0)";
            this.lblCardCount.TextAlign = ContentAlignment.TopRight;
            // 
            // lblReadBoxes
            // 
            this.lblReadBoxes.Dock = DockStyle.Top;
            this.lblReadBoxes.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.lblReadBoxes.ForeColor = Color.FromArgb(255, 55, 0);
            this.lblReadBoxes.Location = new Point(0, 0);
            this.lblReadBoxes.Name = "lblReadBoxes";
            this.lblReadBoxes.Size = new Size(240, 19);
            this.lblReadBoxes.Text = "Cajas Leídas";
            // 
            // tbZoneFilter
            // 
            this.tbZoneFilter.BackColor = Color.FromArgb(65, 65, 65);
            this.tbZoneFilter.Controls.Add(this.lvZones);
            this.tbZoneFilter.Controls.Add(this.pnlBtnRContainer);
            this.tbZoneFilter.Controls.Add(this.lblZone);
            this.tbZoneFilter.Controls.Add(this.pnlOfContainment);
            this.tbZoneFilter.Location = new Point(0, 0);
            this.tbZoneFilter.Name = "tbZoneFilter";
            this.tbZoneFilter.Size = new Size(240, 273);
            this.tbZoneFilter.Text = "Filtro Avanzado";
            // 
            // lvZones
            // 
            this.lvZones.CheckBoxes = true;
            this.lvZones.Columns.Add(this.chHeader);
            this.lvZones.Dock = DockStyle.Fill;
            this.lvZones.FullRowSelect = true;
            this.lvZones.HeaderStyle = ColumnHeaderStyle.None;
            this.lvZones.Location = new Point(0, 16);
            this.lvZones.Name = "lvZones";
            this.lvZones.Size = new Size(211, 234);
            this.lvZones.TabIndex = 28;
            this.lvZones.View = View.Details;
            // 
            // chHeader
            // 
            this.chHeader.Text = "Name";
            this.chHeader.Width = 187;
            // 
            // pnlBtnRContainer
            // 
            this.pnlBtnRContainer.BackColor = Color.FromArgb(65, 65, 65);
            this.pnlBtnRContainer.Controls.Add(this.btnAddZone);
            this.pnlBtnRContainer.Controls.Add(this.btnRemoveZone);
            this.pnlBtnRContainer.Dock = DockStyle.Right;
            this.pnlBtnRContainer.Location = new Point(211, 16);
            this.pnlBtnRContainer.Name = "pnlBtnRContainer";
            this.pnlBtnRContainer.Size = new Size(29, 234);
            // 
            // btnAddZone
            // 
            this.btnAddZone.BackColor = Color.White;
            this.btnAddZone.BorderColor = Color.Black;
            this.btnAddZone.Image = ((Image)(resources.GetObject("btnAddZone.Image")));
            this.btnAddZone.Location = new Point(2, 3);
            this.btnAddZone.MakeTransparent = true;
            this.btnAddZone.Name = "btnAddZone";
            this.btnAddZone.PressedBackColor = Color.Gray;
            this.btnAddZone.Size = new Size(26, 26);
            this.btnAddZone.TabIndex = 18;
            this.btnAddZone.Click += new EventHandler(this.btnAddZone_Click);
            // 
            // btnRemoveZone
            // 
            this.btnRemoveZone.BackColor = Color.White;
            this.btnRemoveZone.BorderColor = Color.Black;
            this.btnRemoveZone.Image = ((Image)(resources.GetObject("btnRemoveZone.Image")));
            this.btnRemoveZone.Location = new Point(2, 35);
            this.btnRemoveZone.MakeTransparent = true;
            this.btnRemoveZone.Name = "btnRemoveZone";
            this.btnRemoveZone.PressedBackColor = Color.Gray;
            this.btnRemoveZone.Size = new Size(26, 26);
            this.btnRemoveZone.TabIndex = 19;
            this.btnRemoveZone.Click += new EventHandler(this.btnRemoveZone_Click);
            // 
            // lblZone
            // 
            this.lblZone.Dock = DockStyle.Top;
            this.lblZone.Font = new Font("Tahoma", 8F, FontStyle.Bold);
            this.lblZone.ForeColor = Color.FromArgb(255, 55, 0);
            this.lblZone.Location = new Point(0, 0);
            this.lblZone.Name = "lblZone";
            this.lblZone.Size = new Size(240, 16);
            this.lblZone.Text = "Áreas";
            // 
            // tbcFilters
            // 
            this.tbcFilters.Controls.Add(this.tbZoneFilter);
            this.tbcFilters.Controls.Add(this.tbCodeReading);
            this.tbcFilters.Dock = DockStyle.Fill;
            this.tbcFilters.Location = new Point(0, 24);
            this.tbcFilters.Name = "tbcFilters";
            this.tbcFilters.SelectedIndex = 0;
            this.tbcFilters.Size = new Size(240, 296);
            this.tbcFilters.TabIndex = 0;
            this.tbcFilters.SelectedIndexChanged += new EventHandler(this.tbcFilters_SelectedIndexChanged);
            // 
            // btnAccept
            // 
            this.btnAccept.BackColor = Color.Gray;
            this.btnAccept.BorderColor = Color.Black;
            this.btnAccept.DialogResult = DialogResult.OK;
            this.btnAccept.ForeColor = Color.White;
            this.btnAccept.Image = ((Image)(resources.GetObject("btnAccept.Image")));
            this.btnAccept.Location = new Point(4, 3);
            this.btnAccept.MakeTransparent = true;
            this.btnAccept.Name = "btnAccept";
            this.btnAccept.PressedBackColor = Color.White;
            this.btnAccept.Size = new Size(75, 40);
            this.btnAccept.TabIndex = 29;
            this.btnAccept.Click += new EventHandler(this.btnAccept_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = Color.Gray;
            this.btnCancel.BorderColor = Color.Black;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.ForeColor = Color.White;
            this.btnCancel.Image = ((Image)(resources.GetObject("btnCancel.Image")));
            this.btnCancel.Location = new Point(162, 3);
            this.btnCancel.MakeTransparent = true;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.PressedBackColor = Color.White;
            this.btnCancel.Size = new Size(75, 40);
            this.btnCancel.TabIndex = 31;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // pnlFooter
            // 
            this.pnlFooter.BackColor = Color.FromArgb(65, 65, 65);
            this.pnlFooter.Controls.Add(this.btnCancel);
            this.pnlFooter.Controls.Add(this.btnAccept);
            this.pnlFooter.Dock = DockStyle.Bottom;
            this.pnlFooter.Location = new Point(0, 274);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Size = new Size(240, 45);
            // 
            // pnlOfContainment
            // 
            this.pnlOfContainment.BackColor = Color.FromArgb(65, 65, 65);
            this.pnlOfContainment.Dock = DockStyle.Bottom;
            this.pnlOfContainment.Location = new Point(0, 250);
            this.pnlOfContainment.Name = "pnlOfContainment";
            this.pnlOfContainment.Size = new Size(240, 23);
            // 
            // pnlOfContainment2
            // 
            this.pnlOfContainment2.BackColor = Color.FromArgb(65, 65, 65);
            this.pnlOfContainment2.Dock = DockStyle.Bottom;
            this.pnlOfContainment2.Location = new Point(0, 250);
            this.pnlOfContainment2.Name = "pnlOfContainment2";
            this.pnlOfContainment2.Size = new Size(240, 23);
            // 
            // FDownloadBox
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = Color.FromArgb(65, 65, 65);
            this.ClientSize = new Size(240, 320);
            this.Controls.Add(this.pnlFooter);
            this.Controls.Add(this.pnlSeparator);
            this.Controls.Add(this.tbcFilters);
            this.Controls.Add(this.pnlTabReplacement);
            this.KeyPreview = true;
            this.Location = new Point(0, 0);
            this.Name = "FDownloadBox";
            this.Text = "FFiltrosDescarga";
            this.WindowState = FormWindowState.Maximized;
            this.Deactivate += new EventHandler(this.FDownloadBox_Deactivate);
            this.Activated += new EventHandler(this.FDownloadBox_Activated);
            this.pnlTabReplacement.ResumeLayout(false);
            this.tbCodeReading.ResumeLayout(false);
            this.pnl2BtnRContainer.ResumeLayout(false);
            this.tbZoneFilter.ResumeLayout(false);
            this.pnlBtnRContainer.ResumeLayout(false);
            this.tbcFilters.ResumeLayout(false);
            this.pnlFooter.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
