/*
 * Lets the user pick cards to send back in one of three ways: by an advanced filter (cut-point
 * functional locations, requester companies, scanned requester codes and status boxes), by
 * scanning card codes, or by chosen boxes. The constructor first blocks until any earlier return
 * or download worker has set its finished flag in Control. btnView opens FConfirmSendCardsBack so
 * the user can choose from the matches, while btnAccept asks for a count confirmation or takes the
 * scanned codes. Either way a BelowNormal worker thread saves the changes through DBManager, sets
 * Control.ReturnThreadFinished and calls SemaphoreThread. The barcode scanner is fetched on each
 * activation and terminated on deactivation, and each scan is routed by the selected tab.
 */
using System;
using System.Windows.Forms;
using Intermec.DataCollection;
using SICRET_PDA.DB;
using SICRET_PDA.SicretPDAWS;
using SICRET_PDA.Modules.Barcoding;
using System.Collections.Generic;
using System.Threading;

namespace SICRET_PDA
{
    public class FSendCardsBack : Form, ILocalizable 
    {
        /// <summary>
        /// Filled from DBManager on the first add-location click and reused for as long as the form
        /// lives, so later selection dialogs skip the query. Null means not loaded yet.
        /// </summary>
        private string[] m_cachedFunctionalLocations = null;
        /// <summary>
        /// Company list cache, loaded on the first add-company click. Because the same PDACompany
        /// instances are handed to the selector each time, the Tag comparison in
        /// ObjectAlreadyInList recognises a company picked on an earlier click.
        /// </summary>
        private PDACompany[] m_cachedCompanies = null;
        private List<PDAZone> m_cachedZones = null;

        /// <summary>
        /// Null until the first Activated event, which fetches it from BarcodeScannerFacade and
        /// subscribes barcodeScanner_BarcodeScan. Deactivate terminates it, and the next activation
        /// fetches it again.
        /// </summary>
        private BarcodeScanner barcodeScanner;

        /// <summary>
        /// Builds the controls and records activity. It then holds the calling thread until the
        /// return and download workers report finished, so the queries this form makes later run
        /// only after those flags are set.
        /// </summary>
        public FSendCardsBack()
        {
            InitializeComponent();
            ActivityMonitor.NotifyAction();
            // Return workers in this form start at BelowNormal, so the wait raises the worker to
            // Normal while this thread sleeps. A null or already-ended thread makes the setter
            // throw, and that exception is only logged.
            if (!Control.ReturnThreadFinished)
            {
                Control.ShowDebugMessage("Esperando por la devolución de tarjetas");
                Control.WaitCursor(true);
                try
                {
                    Control.ReturnThread.Priority = ThreadPriority.Normal;
                }
                catch (Exception ex)
                {
                    Control.ShowDebugMessage(ex.Message);
                }

                // Polls the shared flag every 1500 ms with no timeout, so the constructor returns
                // only once the worker sets ReturnThreadFinished to true.
                while (!Control.ReturnThreadFinished)
                {
                    Thread.Sleep(1500);
                }

                Control.WaitCursor(false);
                Control.ShowDebugMessage("Finalizada la devolución de tarjetas.");
            }

            // Same wait pattern for the download worker, done after the return wait so that both
            // finish before any control is used.
            if (!Control.DownloadThreadFinished)
            {
                Control.ShowDebugMessage("Esperando por la descarga de tarjetas");
                Control.WaitCursor(true);

                try
                {
                    Control.DownloadThread.Priority = ThreadPriority.Normal;
                }
                catch (Exception ex)
                {
                    Control.ShowDebugMessage(ex.Message);
                }

                while (!Control.DownloadThreadFinished)
                {
                    Thread.Sleep(1500);
                }
                Control.WaitCursor(false);
                Control.ShowDebugMessage("Finalizada la descarga de tarjetas");
            }
            // Starting with all-cards checked clears the three status boxes through
            // chkAllCardsAdv_CheckStateChanged, so the first query sends false for every status
            // flag.
            chkAllCardsAdv.Checked = true;
            ApplyLocation();
        }

        private void ibtnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Part of ILocalizable. It replaces the designer's Spanish captions with strings looked up
        /// by key from Validador.internationalization.
        /// </summary>
        public void ApplyLocation()
        {
            this.Text = Validador.internationalization.TranslateString("Titles_SendCardsBack");

            lblReadCards.Text = Validador.internationalization.TranslateString("Filters_ReadCards");

            lblRequesterCompanies.Text      = Validador.internationalization.TranslateString("Filters_RequesterCompanies");
            lblRequesterEmployees.Text      = Validador.internationalization.TranslateString("Filters_RequesterUsers");

            // Each radio button shares its caption with the tab page it stands in for, because the
            // radio buttons act as the visible tab headers.
            rbAdvFilter.Text = this.tbAdvancedFilter.Text = Validador.internationalization.TranslateString("Filters_Advanced");
            rbCodeRead.Text = this.tbCodeReading.Text = Validador.internationalization.TranslateString("Filters_CodeReading");
            rbFilterByBox.Text = this.tbFilterByBox.Text = Validador.internationalization.TranslateString("Filters_ByBox");

            lblAllCardsAdv.Text             = Validador.internationalization.TranslateString("Filters_AllCards");
            chkPrintedAdv.Text              = Validador.internationalization.TranslateString("Filters_Printed");
            chkCutProgressAdv.Text          = Validador.internationalization.TranslateString("Filters_CutProgress");
            chkAuthorizedAdv.Text           = Validador.internationalization.TranslateString("Filters_Authorized");
            lblCPFuncLocsAdv.Text           = Validador.internationalization.TranslateString("Filters_CutPointFuncLocs");
            
        }

        /// <summary>
        /// The all-cards box and the three status boxes exclude one another: checking this clears
        /// them, and chkStatusAdv_CheckStateChanged clears this when any of them is checked.
        /// Unchecking it changes nothing, so all four can end up unchecked.
        /// </summary>
        private void chkAllCardsAdv_CheckStateChanged(object sender, EventArgs e)
        {
            if (chkAllCardsAdv.Checked)
            {
                chkPrintedAdv.Checked = chkAuthorizedAdv.Checked = chkCutProgressAdv.Checked = false;
            }
        }     

        #region advFilterEvents
        /// <summary>
        /// Keeps tbcFilters in step with the flat radio buttons. Setting SelectedIndex raises
        /// tbcFilters_SelectedIndexChanged, which calls SetChecked only when the button is not
        /// already checked, and that guard stops the two handlers from calling each other
        /// endlessly.
        /// </summary>
        private void replacementTabs_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            SC_FlatRadioButton rb = (SC_FlatRadioButton)sender;
            // Unchecking the previous button also raises CheckedChanged, so only the newly checked
            // button moves the tab.
            if (rb.Checked)
            {
                if (rb.Equals(rbAdvFilter))
                {
                    tbcFilters.SelectedIndex = tbcFilters.TabPages.IndexOf(tbAdvancedFilter);
                }
                else if (rb.Equals(rbCodeRead))
                {
                    tbcFilters.SelectedIndex = tbcFilters.TabPages.IndexOf(tbCodeReading);
                }
                else if (rb.Equals(rbFilterByBox))
                {
                    tbcFilters.SelectedIndex = tbcFilters.TabPages.IndexOf(tbFilterByBox);
                }
            }
        }

        /// <summary>
        /// Builds the same query as btnAccept for the advanced or box tab, but shows the matches in
        /// FConfirmSendCardsBack. Only the requests the user leaves checked there (CheckedRequests)
        /// are saved. The code-reading tab has no branch here, and tbcFilters_SelectedIndexChanged
        /// hides this button on that tab.
        /// </summary>
        private void btnView_Click(object sender, EventArgs e)
        {

            Control.WaitCursor(true);

            TabPage actual = tbcFilters.TabPages[tbcFilters.SelectedIndex];

            if (actual.Equals(tbAdvancedFilter))
            {
                // The location and employee filters come from the item text. Companies come from
                // the PDACompany stored in each item's Tag, so every item in lvRequesterCompanies
                // must carry one.
                string[] cutPointFunctionalLocations = new string[lvCPFuncLocsAdv.Items.Count];
                for (int i = 0; i < lvCPFuncLocsAdv.Items.Count; i++)
                {
                    cutPointFunctionalLocations[i] = lvCPFuncLocsAdv.Items[i].Text;
                }

                long[] requesterCompanyIds = new long[lvRequesterCompanies.Items.Count];
                for (int i = 0; i < lvRequesterCompanies.Items.Count; i++)
                {
                    requesterCompanyIds[i] = ((PDACompany)lvRequesterCompanies.Items[i].Tag).Id;
                }

                string[] requesterEmployeeCodes = new string[lvRequesterUsers.Items.Count];
                for (int i = 0; i < lvRequesterUsers.Items.Count; i++)
                {
                    requesterEmployeeCodes[i] = lvRequesterUsers.Items[i].Text;
                }

                bool cutProgress = chkCutProgressAdv.Checked;
                bool authorized = chkAuthorizedAdv.Checked;
                bool printed = chkPrintedAdv.Checked;

                // With all-cards checked, all three flags are forced to false whatever the status
                // boxes show.
                if (chkAllCardsAdv.Checked)
                {
                    printed = authorized = cutProgress = false;
                }

                List<PDACard> cardsFound = DBManager.GetInstance().GetAllCardsBy(cutPointFunctionalLocations, requesterCompanyIds, requesterEmployeeCodes, cutProgress, authorized, printed);
                // A null result and an empty list both lead to the same no-match message.
                if (cardsFound == null || cardsFound.Count == 0)
                {
                    Control.WaitCursor(false);
                    FMensaje.Mostrar(Validador.internationalization.TranslateString("MSG_Info"), Validador.internationalization.TranslateString("Inf_NoCardsMatchesFilters"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Information);
                }
                else
                {
                    // The wait cursor is turned off before the modal dialog is shown, so it is not
                    // left on while the user chooses.
                    using (FConfirmSendCardsBack fcscb = new FConfirmSendCardsBack(cardsFound))
                    {
                        Control.WaitCursor(false);
                        fcscb.ShowDialog();
                        if (fcscb.DialogResult == DialogResult.OK)
                        {
                            // Sets OK on this form so its caller can tell that cards were sent
                            // back, then closes it. The worker is created after this.
                            this.DialogResult = DialogResult.OK;
                            this.Close();
                            try
                            {                                                              
                                Control.ShowDebugMessage("Empezando la devolución de tarjetas.");
                                // The flag is cleared before the thread exists, so a form
                                // constructed in the meantime, including a new FSendCardsBack,
                                // waits in its constructor loop.
                                Control.ReturnThreadFinished = false;
                                ThreadStart tsReturn = new ThreadStart(delegate()
                                {
                                    // The flag is set only after SaveToCardChanges returns.
                                    // SemaphoreThread is notified after that, with a null
                                    // argument.
                                    DBManager.GetInstance().SaveToCardChanges(fcscb.CheckedRequests.ToArray(), true);                                    
                                    Control.ReturnThreadFinished = true;
                                    SemaphoreThread.GetInstance().DelegateInvoke(null);
                                });
                                Control.ReturnThread = new Thread(tsReturn);
                                // BelowNormal keeps the worker behind the UI thread. A later
                                // FSendCardsBack constructor raises it back to Normal while it
                                // waits.
                                Control.ReturnThread.Priority = ThreadPriority.BelowNormal;
                            }
                            catch (Exception ex)
                            {
                                Control.ShowDebugMessage(ex.Message);
                                Control.ReturnThreadFinished = true;
                            }
                            Control.ReturnThread.Start();
                        }
                    }
                }

            }
            else if (actual.Equals(tbFilterByBox))
            {
                // The box filter sends the Id of the PDABox in each item's Tag. With no boxes
                // listed, no query is made.
                List<PDACard> cardsFound = new List<PDACard>();
                if (lvBoxes.Items.Count == 0)
                {
                    Control.WaitCursor(false);
                    FMensaje.Mostrar(Validador.internationalization.TranslateString("MSG_Info"), Validador.internationalization.TranslateString("Inf_NoBoxesSelected"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Information);
                }
                else
                {
                    List<int> selectedList = new List<int>();
                    foreach (ListViewItem i in lvBoxes.Items)
                    {
                        selectedList.Add(((PDABox)i.Tag).Id);
                    }
                    cardsFound = DBManager.GetInstance().GetAllCardsByBox(selectedList);
                    if (cardsFound == null || cardsFound.Count == 0)
                    {
                        Control.WaitCursor(false);
                        FMensaje.Mostrar(Validador.internationalization.TranslateString("MSG_Info"), Validador.internationalization.TranslateString("Inf_NoCardsMatchesFilters"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Information);
                    }
                    else
                    {
                        using (FConfirmSendCardsBack fcscb = new FConfirmSendCardsBack(cardsFound))
                        {
                            Control.WaitCursor(false);
                            fcscb.ShowDialog();
                            if (fcscb.DialogResult == DialogResult.OK)
                            {
                                this.DialogResult = DialogResult.OK;
                                this.Close();
                                try
                                {
                                    Control.ShowDebugMessage("Empezando la devolución de tarjetas.");
                                    Control.ReturnThreadFinished = false;
                                    ThreadStart tsReturn = new ThreadStart(delegate()
                                    {
                                        DBManager.GetInstance().SaveToCardChanges(fcscb.CheckedRequests.ToArray(), true);
                                       
                                        Control.ReturnThreadFinished = true;
                                        SemaphoreThread.GetInstance().DelegateInvoke(null);
                                    });
                                    Control.ReturnThread = new Thread(tsReturn);
                                    Control.ReturnThread.Priority = ThreadPriority.BelowNormal;
                                }
                                catch (Exception ex)
                                {
                                    Control.ShowDebugMessage(ex.Message);
                                    Control.ReturnThreadFinished = true;
                                }
                                Control.ReturnThread.Start();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Keeps the scanner, btnView and the radio buttons in step with the tab. The scanner runs
        /// only on the code-reading tab. btnView is hidden there because its handler has no branch
        /// for that tab.
        /// </summary>
        private void tbcFilters_SelectedIndexChanged(object sender, EventArgs e)
        {
            TabPage actual = tbcFilters.TabPages[tbcFilters.SelectedIndex];

            if (actual.Equals(tbCodeReading))
            {
                btnView.Visible = false;

                // Uses the scanner fetched in the Activated event, so this handler relies on the
                // form having been activated at least once.
                barcodeScanner.Start();

                if (!rbCodeRead.Checked)
                    rbCodeRead.SetChecked();
            }
            else if(actual.Equals(tbAdvancedFilter))
            {
                btnView.Visible = true;
                barcodeScanner.Stop();

                if (!rbAdvFilter.Checked)
                    rbAdvFilter.SetChecked();
            }
            else if (actual.Equals(tbFilterByBox))
            {
                btnView.Visible = true;
                barcodeScanner.Stop();

                if (!rbFilterByBox.Checked)
                    rbFilterByBox.SetChecked(); 
            }
        }

        /// <summary>
        /// Loads the descriptions once, then adds each selected string that is not already listed
        /// by text. These items get a null Tag, so this list must be checked with
        /// TextAlreadyInList; ObjectAlreadyInList would call Equals on the null Tag.
        /// </summary>
        private void btnAddFuncLoc_Click(object sender, EventArgs e)
        {
            if (m_cachedFunctionalLocations == null)
            {
                m_cachedFunctionalLocations = DBManager.GetInstance().GetAllFunctionalLocationDescriptionsOnRequest();
            }
            using (FRecordSelectionListView fLocSelector = new FRecordSelectionListView(Validador.internationalization.TranslateString("FunctionalLocation"), m_cachedFunctionalLocations, new string[] { "Description" }))
            {
                fLocSelector.ShowDialog();
                if (fLocSelector.DialogResult == DialogResult.OK)
                {                    
                    // listReturn holds the strings chosen in the selector dialog, and this loop
                    // adds each new one.
                    foreach (string s in fLocSelector.listReturn)
                    {                    
                        if (!TextAlreadyInList(s, lvCPFuncLocsAdv))
                        {                            
                            lvCPFuncLocsAdv.Items.Add(ObjectToListViewItem(s, null));
                        }
                    }
                }
            }
        }

        private void btnRemoveFuncLoc_Click(object sender, EventArgs e)
        {
            RemoveCheckedListViewItems(lvCPFuncLocsAdv);
        }

        private void btnRemoveCompany_Click(object sender, EventArgs e)
        {
            RemoveCheckedListViewItems(lvRequesterCompanies);
        }

        /// <summary>
        /// Loads companies with cards once. Each selected PDACompany is shown by Name and kept in
        /// the Tag, and duplicates are found by comparing Tags.
        /// </summary>
        private void btnAddCompany_Click(object sender, EventArgs e)
        {
            if (m_cachedCompanies == null)
            {
                m_cachedCompanies = DBManager.GetInstance().GetAllCompaniesWithCards();
            }
            using (FRecordSelectionListView companySelector = new FRecordSelectionListView(Validador.internationalization.TranslateString("Company"), m_cachedCompanies, new string[] { "Name" }))
            {
                companySelector.ShowDialog();
                if (companySelector.DialogResult == DialogResult.OK)
                {
                    foreach (PDACompany pdacom in companySelector.listReturn)
                    {
                        if (!ObjectAlreadyInList(pdacom, lvRequesterCompanies))
                        {
                            lvRequesterCompanies.Items.Add(ObjectToListViewItem(pdacom.Name, pdacom));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only starts the scanner. barcodeScanner_BarcodeScan sends the next scan on the advanced
        /// tab to ReadRequesterCode and stops the scanner again, so one click adds at most one
        /// employee.
        /// </summary>
        private void btnAddUserBarcode_Click(object sender, EventArgs e)
        {
            barcodeScanner.Start();
        }


        private void btnRemoveUser_Click(object sender, EventArgs e)
        {
            RemoveCheckedListViewItems(lvRequesterUsers);
        }


        /// <summary>
        /// Accepts a scanned code only if DBManager reports staff with requests for it. The code
        /// string is both the text and the Tag, so the duplicate check is a plain string
        /// comparison. An unknown code shows an error that includes the code.
        /// </summary>
        private void ReadRequesterCode(string code)
        {
            string scannedCode = code;
            if (DBManager.GetInstance().ExistsStaffWithRequests(scannedCode))
            {
                if (!ObjectAlreadyInList(scannedCode, lvRequesterUsers))
                {
                    lvRequesterUsers.Items.Add(ObjectToListViewItem(scannedCode, scannedCode));
                }
            }
            else
            {
                FMensaje.Mostrar(Validador.internationalization.TranslateString("ERROR"), Validador.internationalization.TranslateString("Err_RequesterWithoutCards") + ": \n" + scannedCode, MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
            }
        }

        /// <summary>
        /// Compares each item's Tag with Equals, so every item in the list must have a non-null
        /// Tag. What counts as equal depends on the Tag type's Equals.
        /// </summary>
        private bool ObjectAlreadyInList(object o, ListView lv)
        {
            foreach (ListViewItem lvi in lv.Items)
            {
                if (lvi.Tag.Equals(o))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Uses string.Equals, which is exact and case-sensitive: "B1" and "b1" count as different
        /// entries.
        /// </summary>
        private bool TextAlreadyInList(string text, ListView lv)
        {
            foreach (ListViewItem lvi in lv.Items)
            {
                if (text.Equals(lvi.Text))
                {
                    return true;
                }
            }
            return false;
        }

        private ListViewItem ObjectToListViewItem(string text, object tag)
        {
            return new ListViewItem(text) { Tag = tag };
        }

        /// <summary>
        /// Walks from the last index down so that removing an item never shifts one not yet
        /// visited. For example, with four items and items 1 and 2 checked: i=3 is kept, i=2 is
        /// removed, i=1 is removed and i=0 is kept.
        /// </summary>
        private void RemoveCheckedListViewItems(ListView lv)
        {
            for (int i = lv.Items.Count - 1; i >= 0; i-- )
            {                
                if (lv.Items[i].Checked)
                {                    
                    lv.Items.Remove(lv.Items[i]);
                }
            }
        }

        #endregion

        public void ReturnCards()
        {
        }

        /// <summary>
        /// Sends cards back without a per-card choice. On the code-reading tab the scanned codes go
        /// straight to RegisterCardChanges. On the other two tabs every matched card goes to
        /// CreateReturnThread after a Yes on the count prompt.
        /// </summary>
        private void btnAccept_Click(object sender, EventArgs e)
        {
            Control.WaitCursor(true);
            TabPage actual = tbcFilters.TabPages[tbcFilters.SelectedIndex];
            if (actual.Equals(tbCodeReading))
            {
                if (lvReadCards.Items.Count == 0)
                {                    
                    Control.WaitCursor(false);
                    FMensaje.Mostrar(Validador.internationalization.TranslateString("MSG_Info"), Validador.internationalization.TranslateString("Inf_NoCardsScanned"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Information);
                }
                else
                {   
                    try
                    {
                        // The codes are read from lvReadCards here, before the form closes, and
                        // the flag is cleared before the thread starts, so a form opened next waits.
                        Control.ReturnThreadFinished = false;
                        string[] codes = new string[lvReadCards.Items.Count];
                        for(int i=0; i<lvReadCards.Items.Count;i++){
                            codes[i] = lvReadCards.Items[i].Text;
                        }                            
                        ThreadStart tsReturn = new ThreadStart(delegate()
                        {
                            // This path registers by code string through RegisterCardChanges. The
                            // filter paths instead pass PDACard objects to SaveToCardChanges.
                            DBManager.GetInstance().RegisterCardChanges(codes, true);
                            
                            Control.ReturnThreadFinished = true;                        
                            SemaphoreThread.GetInstance().DelegateInvoke(null);
                        });                        
                        Control.ReturnThread = new Thread(tsReturn);
                        Control.ReturnThread.Priority = ThreadPriority.BelowNormal;
                    }
                    catch (Exception ex)
                    {
                        Control.ShowDebugMessage(ex.Message);
                        Control.ReturnThreadFinished = true;
                    }
                    Control.ReturnThread.Start();
                    // Moves to the main window before closing this form, while the worker keeps
                    // running.
                    WindowControl.IrAPrincipal();
                    this.Close();
                }
            }
            else if (actual.Equals(tbAdvancedFilter))
            {
                string[] cutPointFunctionalLocations = new string[lvCPFuncLocsAdv.Items.Count];
                for (int i = 0; i < lvCPFuncLocsAdv.Items.Count; i++)
                {
                    cutPointFunctionalLocations[i] = lvCPFuncLocsAdv.Items[i].Text;
                }

                long[] requesterCompanyIds = new long[lvRequesterCompanies.Items.Count];
                for (int i = 0; i < lvRequesterCompanies.Items.Count; i++)
                {
                    requesterCompanyIds[i] = ((PDACompany)lvRequesterCompanies.Items[i].Tag).Id;
                }

                string[] requesterEmployeeCodes = new string[lvRequesterUsers.Items.Count];
                for (int i = 0; i < lvRequesterUsers.Items.Count; i++)
                {
                    requesterEmployeeCodes[i] = lvRequesterUsers.Items[i].Text;
                }

                bool cutProgress = chkCutProgressAdv.Checked;
                bool authorized = chkAuthorizedAdv.Checked;
                bool printed = chkPrintedAdv.Checked;

                if (chkAllCardsAdv.Checked)
                {
                    printed = authorized = cutProgress = false;
                }

                List<PDACard> cardsFound = DBManager.GetInstance().GetAllCardsBy(cutPointFunctionalLocations, requesterCompanyIds, requesterEmployeeCodes, cutProgress, authorized, printed);
                if (cardsFound == null || cardsFound.Count == 0)
                {
                    Control.WaitCursor(false);
                    FMensaje.Mostrar(Validador.internationalization.TranslateString("MSG_Info"), Validador.internationalization.TranslateString("Inf_NoCardsMatchesFilters"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Information);
                }
                else
                {
                    Control.WaitCursor(false);
                    // The translated template receives cardsFound.Count as format argument 0, so
                    // 12 matches put 12 into the prompt. Answering No leaves the form open with
                    // the filters unchanged.
                    if (FMensaje.Mostrar(Validador.internationalization.TranslateString("Confirm"), string.Format(Validador.internationalization.TranslateString("Conf_ReturnCards"), cardsFound.Count), MessageBoxButtons.YesNo, FMensaje.FMensajeIcon.Question) == DialogResult.Yes)
                    {
                        CreateReturnThread(cardsFound.ToArray());

                        WindowControl.IrAPrincipal();
                        this.Close();
                    }
                }
            }
            else if (actual.Equals(tbFilterByBox))
            {
                List<PDACard> cardsFound = new List<PDACard>();
                if (lvBoxes.Items.Count == 0)
                {
                    Control.WaitCursor(false);
                    FMensaje.Mostrar(Validador.internationalization.TranslateString("MSG_Info"), Validador.internationalization.TranslateString("Inf_NoBoxesSelected"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Information);
                }
                else
                {
                    List<int> selectedList = new List<int>();
                    foreach (ListViewItem i in lvBoxes.Items)
                    {
                        selectedList.Add(((PDABox)i.Tag).Id);
                    }
        
                    cardsFound = DBManager.GetInstance().GetAllCardsByBox(selectedList);
                    if (cardsFound == null || cardsFound.Count == 0)
                    {
                        Control.WaitCursor(false);
                        FMensaje.Mostrar(Validador.internationalization.TranslateString("MSG_Info"), Validador.internationalization.TranslateString("Inf_NoCardsMatchesFilters"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Information);
                    }
                    else
                    {
                        Control.WaitCursor(false);
                        if (FMensaje.Mostrar(Validador.internationalization.TranslateString("Confirm"), string.Format(Validador.internationalization.TranslateString("Conf_ReturnCards"), cardsFound.Count), MessageBoxButtons.YesNo, FMensaje.FMensajeIcon.Question) == DialogResult.Yes)
                        {
                            // Every card found for the listed boxes is handed to the worker.
                            // Unlike btnView, there is no step to uncheck individual cards.
                            CreateReturnThread(cardsFound.ToArray());

                            WindowControl.IrAPrincipal();
                            this.Close();
                        }
                    }
                }
            }
            // Runs on every path, including after Close and when the selected tab matches none of
            // the branches.
            Control.WaitCursor(false);
        }

        /// <summary>
        /// Shared worker launcher for btnAccept. It clears the shared flag first, creates the
        /// thread at BelowNormal and starts it. After the save, the delegate sets
        /// ReturnThreadFinished and notifies SemaphoreThread.
        /// </summary>
        private void CreateReturnThread(PDACard[] toReturn)
        {
            try
            {  
                Control.ReturnThreadFinished = false;
                ThreadStart tsReturn = new ThreadStart(delegate()
                {
                    DBManager.GetInstance().SaveToCardChanges(toReturn, true);
                    Control.ReturnThreadFinished = true;
                    SemaphoreThread.GetInstance().DelegateInvoke(null);
                });
                Control.ReturnThread = new Thread(tsReturn);
                Control.ReturnThread.Priority = ThreadPriority.BelowNormal;
            }
            catch (Exception ex)
            {
                Control.ShowDebugMessage(ex.Message);
                Control.ReturnThreadFinished = true;
            }
            Control.ReturnThread.Start();
        }

        /// <summary>
        /// Refreshes the counter after removal, because RemoveCheckedListViewItems does not update
        /// it.
        /// </summary>
        private void btnRemoveCard_Click(object sender, EventArgs e)
        {
            RemoveCheckedListViewItems(lvReadCards);
            UpdateCardCount();
        }

        
        /// <summary>
        /// Shows the number of read cards in brackets; for example, three items give "(3)".
        /// </summary>
        public void UpdateCardCount()
        {
            lblCardCount.Text = "(" + lvReadCards.Items.Count + ")";
        }

        /// <summary>
        /// An empty scan is ignored. Any other scan is turned into a card code by CodesManager
        /// before the plant lookup and the duplicate check, and the counter is refreshed even when
        /// the code is rejected.
        /// </summary>
        private void ReadCardCode(string code)
        {
            if (code != "")
            {
                string scannedCode = CodesManager.GetCardCodeFromReadCardCode(code);

                if (DBManager.GetInstance().ExistsCardCodeForCurrentPlant(scannedCode))
                {
                    if (!ObjectAlreadyInList(scannedCode, lvReadCards))
                    {
                        lvReadCards.Items.Add(ObjectToListViewItem(scannedCode, scannedCode));
                    }
                }
                else
                {
                    FMensaje.Mostrar(Validador.internationalization.TranslateString("ERROR"), Validador.internationalization.TranslateString("Err_CardNotInPDA") + "\r\n                    " + scannedCode, MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                }

                UpdateCardCount();
            }
        }
        /// <summary>
        /// Shared by the printed, authorized and cut-progress boxes, which is why the sender is
        /// cast rather than a single box being named.
        /// </summary>
        private void chkStatusAdv_CheckStateChanged(object sender, EventArgs e)
        {
            CheckBox chk = (CheckBox)sender;
            if (chk.Checked)
            {
                chkAllCardsAdv.Checked = false;
            }
        }

        /// <summary>
        /// Terminates the scanner on every deactivation, for example while a modal selector or
        /// message is shown. Activated then fetches and subscribes a new one.
        /// </summary>
        private void FSendCardsBack_Deactivate(object sender, EventArgs e)
        {
            barcodeScanner.Terminate();
        }
        /// <summary>
        /// Runs on every activation, so the scanner and its BarcodeScan subscription are set up
        /// again after each return to this form.
        /// </summary>
        private void FSendCardsBack_Activated(object sender, EventArgs e)
        {
            barcodeScanner = BarcodeScannerFacade.GetBarcodeScanner();
            barcodeScanner.BarcodeScan += new BarcodeScanner.BarcodeScanEventHandler(barcodeScanner_BarcodeScan);

            // Leaves the scanner stopped unless the code-reading tab is showing, matching the rule
            // in tbcFilters_SelectedIndexChanged.
            if (!(tbcFilters.TabPages[tbcFilters.SelectedIndex]).Equals(tbCodeReading))
            {
                barcodeScanner.Stop();
            }
        }

        /// <summary>
        /// Routes a scan by the tab showing when it arrives. Card codes go to the read list. On the
        /// advanced tab the scan becomes a requester code and the scanner stops. Scans on the box
        /// tab are ignored.
        /// </summary>
        private void barcodeScanner_BarcodeScan(object sender, BarcodeScannerEventArgs e)
        {
            if ((tbcFilters.TabPages[tbcFilters.SelectedIndex]).Equals(tbCodeReading))
            {
                ReadCardCode(e.Data);
            }
            else if ((tbcFilters.TabPages[tbcFilters.SelectedIndex]).Equals(tbAdvancedFilter))
            {
                ReadRequesterCode(e.Data);
                barcodeScanner.Stop();
            }
        }

        /// <summary>
        /// Fetches the boxes that appear in cards on every click, with no cache. If that call
        /// throws, a lost-connection message is shown, the error is logged and nothing more
        /// happens. An empty array opens no dialog. Selected boxes are compared by Name text and
        /// stored with the PDABox in the Tag.
        /// </summary>
        private void btnAddBox_Click(object sender, EventArgs e)
        {   
            string[] filters = { "Name", "ZoneName" };
            bool errorBefore = false;
            PDABox[] Box = null;
            try
            {
                Box = DBManager.GetInstance().GetAllBoxesInCards();
            }
            catch (Exception ex)
            {
                FMensaje.Mostrar(Validador.internationalization.TranslateString("MSG_Alert"), Validador.internationalization.TranslateString("LostConnection"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Exclamation);//error connection
                Logger.GetInstance().WriteErrorLog(ex, "FFiltrosDescarga-->btnAddBox_Click");
                errorBefore = true;
            }
            if (!errorBefore)
            {
                if (Box.Length > 0)
                {
                    using (FRecordSelectionListView BoxSelector = new FRecordSelectionListView(Validador.internationalization.TranslateString("Box"), Box, filters))
                    {
                        BoxSelector.ShowDialog();
                        if (BoxSelector.DialogResult == DialogResult.OK)
                        {
                            try
                            {
                                foreach (PDABox BoxPDA in BoxSelector.listReturn)
                                {
                                    if (!TextAlreadyInList(BoxPDA.Name, lvBoxes))
                                    {
                                        lvBoxes.Items.Add(ObjectToListViewItem(BoxPDA.Name, BoxPDA));
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                throw ex;
                            }
                        }
                        // Closes the selector explicitly inside the using block, whichever button
                        // ended the dialog.
                        BoxSelector.Close();
                    }
                }
            }
        }

        private void btnRemoveBox_Click(object sender, EventArgs e)
        {
            RemoveCheckedListViewItems(lvBoxes);
        }

        /// <summary>
        /// Reads the public field called Name from each object by reflection and shows it as the
        /// item text, keeping the object itself in the Tag. An object without such a field makes
        /// GetField return null, and the GetValue call then throws.
        /// </summary>
        private void AddDataSetListView(List<object> list, ListView lv)
        {
            List<string> subitemList = new List<string>();
            object fieldValue;
            for (int i = 0; i < list.Count; i++)
            {
                fieldValue = new object();
                subitemList = new List<string>();
                fieldValue = list[i].GetType().GetField("Name").GetValue(list[i]);
                subitemList.Add(fieldValue.ToString());
                ListViewItem lvi = new ListViewItem(subitemList.ToArray());
                lvi.Tag = list[i];
                lv.Items.Add(lvi);
            }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Owns the SC_ImageButton and SC_FlatRadioButton instances built with it in
        /// InitializeComponent; Dispose releases them through this container.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.TabControl tbcFilters;
        private System.Windows.Forms.TabPage tbAdvancedFilter;
        private System.Windows.Forms.TabPage tbCodeReading;
        private System.Windows.Forms.Panel pnlFooter;
        private SC_ImageButton btnCancel;
        private SC_ImageButton btnAccept;
        private System.Windows.Forms.Label lblAllCardsAdv;
        private System.Windows.Forms.Panel pnlCardStatusInnerAdv;
        private System.Windows.Forms.CheckBox chkAllCardsAdv;
        private System.Windows.Forms.CheckBox chkAuthorizedAdv;
        private System.Windows.Forms.CheckBox chkCutProgressAdv;
        private System.Windows.Forms.CheckBox chkPrintedAdv;
        private System.Windows.Forms.Label lblCPFuncLocsAdv;
        private System.Windows.Forms.Label lblRequesterEmployees;
        private System.Windows.Forms.Label lblRequesterCompanies;
        private SC_ImageButton btnRemoveUser;
        private SC_ImageButton btnAddUserBarcode;
        private SC_ImageButton btnRemoveCompany;
        private SC_ImageButton btnAddCompany;
        private SC_ImageButton btnRemoveFuncLoc;
        private SC_ImageButton btnAddFuncLoc;
        private System.Windows.Forms.Panel pnlCardStatusOuterAdv;
        private System.Windows.Forms.Panel pnlSeparator;
        private System.Windows.Forms.Label lblCardCount;
        private System.Windows.Forms.Label lblReadCards;
        private System.Windows.Forms.Panel pnlTabReplacement;
        private SC_FlatRadioButton rbCodeRead;
        private SC_FlatRadioButton rbAdvFilter;
        private SC_ImageButton btnView;
        private System.Windows.Forms.ListView lvCPFuncLocsAdv;
        private System.Windows.Forms.ColumnHeader chHeader;
        private System.Windows.Forms.ListView lvRequesterUsers;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ListView lvRequesterCompanies;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private SC_ImageButton btnRemoveCard;
        private System.Windows.Forms.ListView lvReadCards;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.Panel pnlBtnCR;
        private System.Windows.Forms.Panel pnlLeftCR;
        private System.Windows.Forms.Panel pnlToContain;
        private System.Windows.Forms.Panel pnlFixOnBot;
        private System.Windows.Forms.Panel pnlFixOnTop;
        private System.Windows.Forms.Panel pnlForDocking;
        private System.Windows.Forms.Panel pnlBtnsAF;
        private System.Windows.Forms.Panel pnlLeftBorder;
        private SC_FlatRadioButton rbFilterByBox;
        private System.Windows.Forms.TabPage tbFilterByBox;
        private System.Windows.Forms.ListView lvBoxes;
        private System.Windows.Forms.Panel RightBorderBtn2;
        private SC_ImageButton btnAddBox;
        private SC_ImageButton btnRemoveBox;
        private System.Windows.Forms.Panel pnlSeparatorOnBot;
        private System.Windows.Forms.Label lblBoxes;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.Panel LeftBorder2;
        private System.Windows.Forms.ColumnHeader columnHeader4;

        /// <summary>
        /// Disposes the component container only when called with disposing true, then lets the
        /// base Form release the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the 240 by 320 layout with three tab pages under a strip of flat radio buttons
        /// and a footer holding Accept, View and Cancel. SelectedIndex and rbAdvFilter.Checked are
        /// both set before their change handlers are attached, so neither handler runs during
        /// construction. Docked controls are added in an order that sets which edge each one takes.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FSendCardsBack));
            this.tbcFilters = new System.Windows.Forms.TabControl();
            this.tbAdvancedFilter = new System.Windows.Forms.TabPage();
            this.pnlForDocking = new System.Windows.Forms.Panel();
            this.lvCPFuncLocsAdv = new System.Windows.Forms.ListView();
            this.chHeader = new System.Windows.Forms.ColumnHeader();
            this.pnlLeftBorder = new System.Windows.Forms.Panel();
            this.pnlBtnsAF = new System.Windows.Forms.Panel();
            this.pnlFixOnBot = new System.Windows.Forms.Panel();
            this.lvRequesterUsers = new System.Windows.Forms.ListView();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.lvRequesterCompanies = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.lblRequesterCompanies = new System.Windows.Forms.Label();
            this.lblRequesterEmployees = new System.Windows.Forms.Label();
            this.pnlFixOnTop = new System.Windows.Forms.Panel();
            this.chkAllCardsAdv = new System.Windows.Forms.CheckBox();
            this.lblAllCardsAdv = new System.Windows.Forms.Label();
            this.pnlCardStatusOuterAdv = new System.Windows.Forms.Panel();
            this.pnlCardStatusInnerAdv = new System.Windows.Forms.Panel();
            this.chkPrintedAdv = new System.Windows.Forms.CheckBox();
            this.chkAuthorizedAdv = new System.Windows.Forms.CheckBox();
            this.chkCutProgressAdv = new System.Windows.Forms.CheckBox();
            this.lblCPFuncLocsAdv = new System.Windows.Forms.Label();
            this.tbCodeReading = new System.Windows.Forms.TabPage();
            this.pnlLeftCR = new System.Windows.Forms.Panel();
            this.pnlToContain = new System.Windows.Forms.Panel();
            this.pnlBtnCR = new System.Windows.Forms.Panel();
            this.lvReadCards = new System.Windows.Forms.ListView();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.lblCardCount = new System.Windows.Forms.Label();
            this.lblReadCards = new System.Windows.Forms.Label();
            this.tbFilterByBox = new System.Windows.Forms.TabPage();
            this.lblBoxes = new System.Windows.Forms.Label();
            this.lvBoxes = new System.Windows.Forms.ListView();
            this.RightBorderBtn2 = new System.Windows.Forms.Panel();
            this.pnlSeparatorOnBot = new System.Windows.Forms.Panel();
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.pnlSeparator = new System.Windows.Forms.Panel();
            this.pnlTabReplacement = new System.Windows.Forms.Panel();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.btnView = new SC_ImageButton(this.components);
            this.btnCancel = new SC_ImageButton(this.components);
            this.btnAccept = new SC_ImageButton(this.components);
            this.btnAddFuncLoc = new SC_ImageButton(this.components);
            this.btnRemoveFuncLoc = new SC_ImageButton(this.components);
            this.btnAddCompany = new SC_ImageButton(this.components);
            this.btnRemoveCompany = new SC_ImageButton(this.components);
            this.btnAddUserBarcode = new SC_ImageButton(this.components);
            this.btnRemoveUser = new SC_ImageButton(this.components);
            this.btnRemoveCard = new SC_ImageButton(this.components);
            this.btnAddBox = new SC_ImageButton(this.components);
            this.btnRemoveBox = new SC_ImageButton(this.components);
            this.rbFilterByBox = new SC_FlatRadioButton(this.components);
            this.rbCodeRead = new SC_FlatRadioButton(this.components);
            this.rbAdvFilter = new SC_FlatRadioButton(this.components);
            this.LeftBorder2 = new System.Windows.Forms.Panel();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.tbcFilters.SuspendLayout();
            this.tbAdvancedFilter.SuspendLayout();
            this.pnlForDocking.SuspendLayout();
            this.pnlBtnsAF.SuspendLayout();
            this.pnlFixOnBot.SuspendLayout();
            this.pnlFixOnTop.SuspendLayout();
            this.pnlCardStatusOuterAdv.SuspendLayout();
            this.pnlCardStatusInnerAdv.SuspendLayout();
            this.tbCodeReading.SuspendLayout();
            this.pnlBtnCR.SuspendLayout();
            this.tbFilterByBox.SuspendLayout();
            this.RightBorderBtn2.SuspendLayout();
            this.pnlFooter.SuspendLayout();
            this.pnlTabReplacement.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbcFilters
            // 
            this.tbcFilters.Controls.Add(this.tbAdvancedFilter);
            this.tbcFilters.Controls.Add(this.tbCodeReading);
            this.tbcFilters.Controls.Add(this.tbFilterByBox);
            this.tbcFilters.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbcFilters.Location = new System.Drawing.Point(0, 24);
            this.tbcFilters.Name = "tbcFilters";
            this.tbcFilters.SelectedIndex = 0;
            this.tbcFilters.Size = new System.Drawing.Size(240, 296);
            this.tbcFilters.TabIndex = 0;
            this.tbcFilters.SelectedIndexChanged += new System.EventHandler(this.tbcFilters_SelectedIndexChanged);
            // 
            // tbAdvancedFilter
            // 
            this.tbAdvancedFilter.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.tbAdvancedFilter.Controls.Add(this.pnlForDocking);
            this.tbAdvancedFilter.Controls.Add(this.pnlFixOnBot);
            this.tbAdvancedFilter.Controls.Add(this.pnlFixOnTop);
            this.tbAdvancedFilter.Location = new System.Drawing.Point(0, 0);
            this.tbAdvancedFilter.Name = "tbAdvancedFilter";
            this.tbAdvancedFilter.Size = new System.Drawing.Size(240, 273);
            this.tbAdvancedFilter.Text = "Filtro Avanzado";
            // 
            // pnlForDocking
            // 
            this.pnlForDocking.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.pnlForDocking.Controls.Add(this.lvCPFuncLocsAdv);
            this.pnlForDocking.Controls.Add(this.pnlLeftBorder);
            this.pnlForDocking.Controls.Add(this.pnlBtnsAF);
            this.pnlForDocking.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlForDocking.Location = new System.Drawing.Point(0, 55);
            this.pnlForDocking.Name = "pnlForDocking";
            this.pnlForDocking.Size = new System.Drawing.Size(240, 57);
            // 
            // lvCPFuncLocsAdv
            // 
            this.lvCPFuncLocsAdv.CheckBoxes = true;
            this.lvCPFuncLocsAdv.Columns.Add(this.chHeader);
            this.lvCPFuncLocsAdv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvCPFuncLocsAdv.FullRowSelect = true;
            this.lvCPFuncLocsAdv.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lvCPFuncLocsAdv.Location = new System.Drawing.Point(4, 0);
            this.lvCPFuncLocsAdv.Name = "lvCPFuncLocsAdv";
            this.lvCPFuncLocsAdv.Size = new System.Drawing.Size(203, 57);
            this.lvCPFuncLocsAdv.TabIndex = 28;
            this.lvCPFuncLocsAdv.View = System.Windows.Forms.View.Details;
            // 
            // chHeader
            // 
            this.chHeader.Text = "Name";
            this.chHeader.Width = 187;
            // 
            // pnlLeftBorder
            // 
            this.pnlLeftBorder.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.pnlLeftBorder.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLeftBorder.Location = new System.Drawing.Point(0, 0);
            this.pnlLeftBorder.Name = "pnlLeftBorder";
            this.pnlLeftBorder.Size = new System.Drawing.Size(4, 57);
            // 
            // pnlBtnsAF
            // 
            this.pnlBtnsAF.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.pnlBtnsAF.Controls.Add(this.btnAddFuncLoc);
            this.pnlBtnsAF.Controls.Add(this.btnRemoveFuncLoc);
            this.pnlBtnsAF.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlBtnsAF.Location = new System.Drawing.Point(207, 0);
            this.pnlBtnsAF.Name = "pnlBtnsAF";
            this.pnlBtnsAF.Size = new System.Drawing.Size(33, 57);
            // 
            // pnlFixOnBot
            // 
            this.pnlFixOnBot.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.pnlFixOnBot.Controls.Add(this.lvRequesterUsers);
            this.pnlFixOnBot.Controls.Add(this.lvRequesterCompanies);
            this.pnlFixOnBot.Controls.Add(this.lblRequesterCompanies);
            this.pnlFixOnBot.Controls.Add(this.btnAddCompany);
            this.pnlFixOnBot.Controls.Add(this.btnRemoveCompany);
            this.pnlFixOnBot.Controls.Add(this.lblRequesterEmployees);
            this.pnlFixOnBot.Controls.Add(this.btnAddUserBarcode);
            this.pnlFixOnBot.Controls.Add(this.btnRemoveUser);
            this.pnlFixOnBot.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlFixOnBot.Location = new System.Drawing.Point(0, 112);
            this.pnlFixOnBot.Name = "pnlFixOnBot";
            this.pnlFixOnBot.Size = new System.Drawing.Size(240, 161);
            // 
            // lvRequesterUsers
            // 
            this.lvRequesterUsers.CheckBoxes = true;
            this.lvRequesterUsers.Columns.Add(this.columnHeader2);
            this.lvRequesterUsers.FullRowSelect = true;
            this.lvRequesterUsers.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lvRequesterUsers.Location = new System.Drawing.Point(3, 83);
            this.lvRequesterUsers.Name = "lvRequesterUsers";
            this.lvRequesterUsers.Size = new System.Drawing.Size(207, 54);
            this.lvRequesterUsers.TabIndex = 35;
            this.lvRequesterUsers.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Name";
            this.columnHeader2.Width = 186;
            // 
            // lvRequesterCompanies
            // 
            this.lvRequesterCompanies.CheckBoxes = true;
            this.lvRequesterCompanies.Columns.Add(this.columnHeader1);
            this.lvRequesterCompanies.FullRowSelect = true;
            this.lvRequesterCompanies.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lvRequesterCompanies.Location = new System.Drawing.Point(4, 15);
            this.lvRequesterCompanies.Name = "lvRequesterCompanies";
            this.lvRequesterCompanies.Size = new System.Drawing.Size(206, 54);
            this.lvRequesterCompanies.TabIndex = 34;
            this.lvRequesterCompanies.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Name";
            this.columnHeader1.Width = 186;
            // 
            // lblRequesterCompanies
            // 
            this.lblRequesterCompanies.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.lblRequesterCompanies.ForeColor = System.Drawing.Color.FromArgb(255, 55, 0);
            this.lblRequesterCompanies.Location = new System.Drawing.Point(4, 0);
            this.lblRequesterCompanies.Name = "lblRequesterCompanies";
            this.lblRequesterCompanies.Size = new System.Drawing.Size(205, 16);
            this.lblRequesterCompanies.Text = "Empresas Solicitantes";
            // 
            // lblRequesterEmployees
            // 
            this.lblRequesterEmployees.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.lblRequesterEmployees.ForeColor = System.Drawing.Color.FromArgb(255, 55, 0);
            this.lblRequesterEmployees.Location = new System.Drawing.Point(5, 70);
            this.lblRequesterEmployees.Name = "lblRequesterEmployees";
            this.lblRequesterEmployees.Size = new System.Drawing.Size(205, 16);
            this.lblRequesterEmployees.Text = "Usuarios Solicitantes";
            // 
            // pnlFixOnTop
            // 
            this.pnlFixOnTop.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.pnlFixOnTop.Controls.Add(this.chkAllCardsAdv);
            this.pnlFixOnTop.Controls.Add(this.lblAllCardsAdv);
            this.pnlFixOnTop.Controls.Add(this.pnlCardStatusOuterAdv);
            this.pnlFixOnTop.Controls.Add(this.lblCPFuncLocsAdv);
            this.pnlFixOnTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFixOnTop.Location = new System.Drawing.Point(0, 0);
            this.pnlFixOnTop.Name = "pnlFixOnTop";
            this.pnlFixOnTop.Size = new System.Drawing.Size(240, 55);
            // 
            // chkAllCardsAdv
            // 
            this.chkAllCardsAdv.Location = new System.Drawing.Point(110, 1);
            this.chkAllCardsAdv.Name = "chkAllCardsAdv";
            this.chkAllCardsAdv.Size = new System.Drawing.Size(20, 16);
            this.chkAllCardsAdv.TabIndex = 0;
            this.chkAllCardsAdv.CheckStateChanged += new System.EventHandler(this.chkAllCardsAdv_CheckStateChanged);
            // 
            // lblAllCardsAdv
            // 
            this.lblAllCardsAdv.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.lblAllCardsAdv.ForeColor = System.Drawing.Color.FromArgb(255, 55, 0);
            this.lblAllCardsAdv.Location = new System.Drawing.Point(3, 1);
            this.lblAllCardsAdv.Name = "lblAllCardsAdv";
            this.lblAllCardsAdv.Size = new System.Drawing.Size(133, 16);
            this.lblAllCardsAdv.Text = "Todas las Tarjetas";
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
            this.pnlCardStatusInnerAdv.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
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
            this.chkPrintedAdv.CheckStateChanged += new System.EventHandler(this.chkStatusAdv_CheckStateChanged);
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
            this.chkAuthorizedAdv.CheckStateChanged += new System.EventHandler(this.chkStatusAdv_CheckStateChanged);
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
            this.chkCutProgressAdv.CheckStateChanged += new System.EventHandler(this.chkStatusAdv_CheckStateChanged);
            // 
            // lblCPFuncLocsAdv
            // 
            this.lblCPFuncLocsAdv.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.lblCPFuncLocsAdv.ForeColor = System.Drawing.Color.FromArgb(255, 55, 0);
            this.lblCPFuncLocsAdv.Location = new System.Drawing.Point(4, 42);
            this.lblCPFuncLocsAdv.Name = "lblCPFuncLocsAdv";
            this.lblCPFuncLocsAdv.Size = new System.Drawing.Size(205, 16);
            this.lblCPFuncLocsAdv.Text = "Ubicaciones Punto de Corte";
            // 
            // tbCodeReading
            // 
            this.tbCodeReading.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.tbCodeReading.Controls.Add(this.pnlLeftCR);
            this.tbCodeReading.Controls.Add(this.pnlToContain);
            this.tbCodeReading.Controls.Add(this.pnlBtnCR);
            this.tbCodeReading.Controls.Add(this.lvReadCards);
            this.tbCodeReading.Controls.Add(this.lblCardCount);
            this.tbCodeReading.Controls.Add(this.lblReadCards);
            this.tbCodeReading.Location = new System.Drawing.Point(0, 0);
            this.tbCodeReading.Name = "tbCodeReading";
            this.tbCodeReading.Size = new System.Drawing.Size(240, 273);
            this.tbCodeReading.Text = "Leer Código";
            // 
            // pnlLeftCR
            // 
            this.pnlLeftCR.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.pnlLeftCR.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLeftCR.Location = new System.Drawing.Point(0, 16);
            this.pnlLeftCR.Name = "pnlLeftCR";
            this.pnlLeftCR.Size = new System.Drawing.Size(4, 236);
            // 
            // pnlToContain
            // 
            this.pnlToContain.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.pnlToContain.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlToContain.Location = new System.Drawing.Point(0, 252);
            this.pnlToContain.Name = "pnlToContain";
            this.pnlToContain.Size = new System.Drawing.Size(207, 21);
            // 
            // pnlBtnCR
            // 
            this.pnlBtnCR.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.pnlBtnCR.Controls.Add(this.btnRemoveCard);
            this.pnlBtnCR.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlBtnCR.Location = new System.Drawing.Point(207, 16);
            this.pnlBtnCR.Name = "pnlBtnCR";
            this.pnlBtnCR.Size = new System.Drawing.Size(33, 257);
            // 
            // lvReadCards
            // 
            this.lvReadCards.CheckBoxes = true;
            this.lvReadCards.Columns.Add(this.columnHeader3);
            this.lvReadCards.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvReadCards.FullRowSelect = true;
            this.lvReadCards.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lvReadCards.Location = new System.Drawing.Point(0, 16);
            this.lvReadCards.Name = "lvReadCards";
            this.lvReadCards.Size = new System.Drawing.Size(240, 257);
            this.lvReadCards.TabIndex = 35;
            this.lvReadCards.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Name";
            this.columnHeader3.Width = 187;
            // 
            // lblCardCount
            // 
            this.lblCardCount.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblCardCount.ForeColor = System.Drawing.Color.White;
            this.lblCardCount.Location = new System.Drawing.Point(181, 1);
            this.lblCardCount.Name = "lblCardCount";
            this.lblCardCount.Size = new System.Drawing.Size(56, 16);
            this.lblCardCount.Text = "(0)";
            this.lblCardCount.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblReadCards
            // 
            this.lblReadCards.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblReadCards.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblReadCards.ForeColor = System.Drawing.Color.FromArgb(255, 55, 0);
            this.lblReadCards.Location = new System.Drawing.Point(0, 0);
            this.lblReadCards.Name = "lblReadCards";
            this.lblReadCards.Size = new System.Drawing.Size(240, 16);
            this.lblReadCards.Text = "Tarjetas Leídas";
            // 
            // tbFilterByBox
            // 
            this.tbFilterByBox.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.tbFilterByBox.Controls.Add(this.LeftBorder2);
            this.tbFilterByBox.Controls.Add(this.pnlSeparatorOnBot);
            this.tbFilterByBox.Controls.Add(this.RightBorderBtn2);
            this.tbFilterByBox.Controls.Add(this.lvBoxes);
            this.tbFilterByBox.Controls.Add(this.lblBoxes);
            this.tbFilterByBox.Location = new System.Drawing.Point(0, 0);
            this.tbFilterByBox.Name = "tbFilterByBox";
            this.tbFilterByBox.Size = new System.Drawing.Size(240, 273);
            this.tbFilterByBox.Text = "Cajas";
            // 
            // lblBoxes
            // 
            this.lblBoxes.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.lblBoxes.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblBoxes.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.lblBoxes.ForeColor = System.Drawing.Color.FromArgb(255, 55, 0);
            this.lblBoxes.Location = new System.Drawing.Point(0, 0);
            this.lblBoxes.Name = "lblBoxes";
            this.lblBoxes.Size = new System.Drawing.Size(240, 16);
            this.lblBoxes.Text = "Cajas";
            // 
            // lvBoxes
            // 
            this.lvBoxes.CheckBoxes = true;
            this.lvBoxes.Columns.Add(this.columnHeader4);
            this.lvBoxes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvBoxes.FullRowSelect = true;
            this.lvBoxes.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lvBoxes.Location = new System.Drawing.Point(0, 16);
            this.lvBoxes.Name = "lvBoxes";
            this.lvBoxes.Size = new System.Drawing.Size(240, 257);
            this.lvBoxes.TabIndex = 34;
            this.lvBoxes.View = System.Windows.Forms.View.Details;
            // 
            // RightBorderBtn2
            // 
            this.RightBorderBtn2.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.RightBorderBtn2.Controls.Add(this.btnAddBox);
            this.RightBorderBtn2.Controls.Add(this.btnRemoveBox);
            this.RightBorderBtn2.Dock = System.Windows.Forms.DockStyle.Right;
            this.RightBorderBtn2.Location = new System.Drawing.Point(209, 16);
            this.RightBorderBtn2.Name = "RightBorderBtn2";
            this.RightBorderBtn2.Size = new System.Drawing.Size(31, 257);
            // 
            // pnlSeparatorOnBot
            // 
            this.pnlSeparatorOnBot.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.pnlSeparatorOnBot.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlSeparatorOnBot.Location = new System.Drawing.Point(0, 247);
            this.pnlSeparatorOnBot.Name = "pnlSeparatorOnBot";
            this.pnlSeparatorOnBot.Size = new System.Drawing.Size(209, 26);
            // 
            // pnlFooter
            // 
            this.pnlFooter.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.pnlFooter.Controls.Add(this.btnView);
            this.pnlFooter.Controls.Add(this.btnCancel);
            this.pnlFooter.Controls.Add(this.btnAccept);
            this.pnlFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlFooter.Location = new System.Drawing.Point(0, 274);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Size = new System.Drawing.Size(240, 46);
            // 
            // pnlSeparator
            // 
            this.pnlSeparator.BackColor = System.Drawing.Color.FromArgb(77, 77, 77);
            this.pnlSeparator.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlSeparator.Location = new System.Drawing.Point(0, 273);
            this.pnlSeparator.Name = "pnlSeparator";
            this.pnlSeparator.Size = new System.Drawing.Size(240, 1);
            // 
            // pnlTabReplacement
            // 
            this.pnlTabReplacement.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.pnlTabReplacement.Controls.Add(this.rbFilterByBox);
            this.pnlTabReplacement.Controls.Add(this.rbCodeRead);
            this.pnlTabReplacement.Controls.Add(this.rbAdvFilter);
            this.pnlTabReplacement.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTabReplacement.Location = new System.Drawing.Point(0, 0);
            this.pnlTabReplacement.Name = "pnlTabReplacement";
            this.pnlTabReplacement.Size = new System.Drawing.Size(240, 24);
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "Name";
            this.columnHeader5.Width = 187;
            // 
            // btnView
            // 
            this.btnView.BackColor = System.Drawing.Color.Gray;
            this.btnView.BorderColor = System.Drawing.Color.Black;
            this.btnView.ForeColor = System.Drawing.Color.White;
            this.btnView.Image = ((System.Drawing.Image)(resources.GetObject("btnView.Image")));
            this.btnView.Location = new System.Drawing.Point(83, 3);
            this.btnView.MakeTransparent = true;
            this.btnView.Name = "btnView";
            this.btnView.PressedBackColor = System.Drawing.Color.White;
            this.btnView.Size = new System.Drawing.Size(75, 40);
            this.btnView.TabIndex = 32;
            this.btnView.TriggeringKey = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V;
            this.btnView.Click += new System.EventHandler(this.btnView_Click);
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
            // btnAddFuncLoc
            // 
            this.btnAddFuncLoc.BackColor = System.Drawing.Color.White;
            this.btnAddFuncLoc.BorderColor = System.Drawing.Color.Black;
            this.btnAddFuncLoc.Image = ((System.Drawing.Image)(resources.GetObject("btnAddFuncLoc.Image")));
            this.btnAddFuncLoc.Location = new System.Drawing.Point(3, 1);
            this.btnAddFuncLoc.MakeTransparent = true;
            this.btnAddFuncLoc.Name = "btnAddFuncLoc";
            this.btnAddFuncLoc.PressedBackColor = System.Drawing.Color.Gray;
            this.btnAddFuncLoc.Size = new System.Drawing.Size(26, 26);
            this.btnAddFuncLoc.TabIndex = 18;
            this.btnAddFuncLoc.Click += new System.EventHandler(this.btnAddFuncLoc_Click);
            // 
            // btnRemoveFuncLoc
            // 
            this.btnRemoveFuncLoc.BackColor = System.Drawing.Color.White;
            this.btnRemoveFuncLoc.BorderColor = System.Drawing.Color.Black;
            this.btnRemoveFuncLoc.Image = ((System.Drawing.Image)(resources.GetObject("btnRemoveFuncLoc.Image")));
            this.btnRemoveFuncLoc.Location = new System.Drawing.Point(3, 29);
            this.btnRemoveFuncLoc.MakeTransparent = true;
            this.btnRemoveFuncLoc.Name = "btnRemoveFuncLoc";
            this.btnRemoveFuncLoc.PressedBackColor = System.Drawing.Color.Gray;
            this.btnRemoveFuncLoc.Size = new System.Drawing.Size(26, 26);
            this.btnRemoveFuncLoc.TabIndex = 19;
            this.btnRemoveFuncLoc.Click += new System.EventHandler(this.btnRemoveFuncLoc_Click);
            // 
            // btnAddCompany
            // 
            this.btnAddCompany.BackColor = System.Drawing.Color.White;
            this.btnAddCompany.BorderColor = System.Drawing.Color.Black;
            this.btnAddCompany.Image = ((System.Drawing.Image)(resources.GetObject("btnAddCompany.Image")));
            this.btnAddCompany.Location = new System.Drawing.Point(211, 15);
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
            this.btnRemoveCompany.Location = new System.Drawing.Point(211, 43);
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
            this.btnAddUserBarcode.Location = new System.Drawing.Point(211, 83);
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
            this.btnRemoveUser.Location = new System.Drawing.Point(211, 111);
            this.btnRemoveUser.MakeTransparent = true;
            this.btnRemoveUser.Name = "btnRemoveUser";
            this.btnRemoveUser.PressedBackColor = System.Drawing.Color.Gray;
            this.btnRemoveUser.Size = new System.Drawing.Size(26, 26);
            this.btnRemoveUser.TabIndex = 23;
            this.btnRemoveUser.Click += new System.EventHandler(this.btnRemoveUser_Click);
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
            // btnAddBox
            // 
            this.btnAddBox.BackColor = System.Drawing.Color.White;
            this.btnAddBox.BorderColor = System.Drawing.Color.Black;
            this.btnAddBox.Disabled_Image = ((System.Drawing.Image)(resources.GetObject("btnAddBox.Disabled_Image")));
            this.btnAddBox.Image = ((System.Drawing.Image)(resources.GetObject("btnAddBox.Image")));
            this.btnAddBox.Location = new System.Drawing.Point(2, 15);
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
            this.btnRemoveBox.Image = ((System.Drawing.Image)(resources.GetObject("btnRemoveBox.Image")));
            this.btnRemoveBox.Location = new System.Drawing.Point(2, 43);
            this.btnRemoveBox.MakeTransparent = true;
            this.btnRemoveBox.Name = "btnRemoveBox";
            this.btnRemoveBox.PressedBackColor = System.Drawing.Color.Gray;
            this.btnRemoveBox.Size = new System.Drawing.Size(26, 26);
            this.btnRemoveBox.TabIndex = 33;
            this.btnRemoveBox.Click += new System.EventHandler(this.btnRemoveBox_Click);
            // 
            // rbFilterByBox
            // 
            this.rbFilterByBox.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.rbFilterByBox.Border = true;
            this.rbFilterByBox.BorderColor = System.Drawing.Color.White;
            this.rbFilterByBox.CheckedBackColor = System.Drawing.Color.Gray;
            this.rbFilterByBox.CheckedBorderColor = System.Drawing.Color.White;
            this.rbFilterByBox.CheckedForeColor = System.Drawing.Color.White;
            this.rbFilterByBox.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular);
            this.rbFilterByBox.ForeColor = System.Drawing.Color.Gray;
            this.rbFilterByBox.Location = new System.Drawing.Point(161, 1);
            this.rbFilterByBox.Name = "rbFilterByBox";
            this.rbFilterByBox.Size = new System.Drawing.Size(79, 20);
            this.rbFilterByBox.TabIndex = 12;
            this.rbFilterByBox.Text = "Por Caja";
            this.rbFilterByBox.CheckedChanged += new SC_FlatRadioButton.CheckedChangedEventHandler(this.replacementTabs_CheckedChanged);
            // 
            // rbCodeRead
            // 
            this.rbCodeRead.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.rbCodeRead.Border = true;
            this.rbCodeRead.BorderColor = System.Drawing.Color.White;
            this.rbCodeRead.CheckedBackColor = System.Drawing.Color.Gray;
            this.rbCodeRead.CheckedBorderColor = System.Drawing.Color.White;
            this.rbCodeRead.CheckedForeColor = System.Drawing.Color.White;
            this.rbCodeRead.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular);
            this.rbCodeRead.ForeColor = System.Drawing.Color.Gray;
            this.rbCodeRead.Location = new System.Drawing.Point(82, 1);
            this.rbCodeRead.Name = "rbCodeRead";
            this.rbCodeRead.Size = new System.Drawing.Size(79, 20);
            this.rbCodeRead.TabIndex = 11;
            this.rbCodeRead.Text = "Leer Código";
            this.rbCodeRead.CheckedChanged += new SC_FlatRadioButton.CheckedChangedEventHandler(this.replacementTabs_CheckedChanged);
            // 
            // rbAdvFilter
            // 
            this.rbAdvFilter.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.rbAdvFilter.Border = true;
            this.rbAdvFilter.BorderColor = System.Drawing.Color.White;
            this.rbAdvFilter.Checked = true;
            this.rbAdvFilter.CheckedBackColor = System.Drawing.Color.Gray;
            this.rbAdvFilter.CheckedBorderColor = System.Drawing.Color.White;
            this.rbAdvFilter.CheckedForeColor = System.Drawing.Color.White;
            this.rbAdvFilter.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular);
            this.rbAdvFilter.ForeColor = System.Drawing.Color.Gray;
            this.rbAdvFilter.Location = new System.Drawing.Point(1, 1);
            this.rbAdvFilter.Name = "rbAdvFilter";
            this.rbAdvFilter.Size = new System.Drawing.Size(81, 20);
            this.rbAdvFilter.TabIndex = 10;
            this.rbAdvFilter.Text = "Filtro Avanzado";
            this.rbAdvFilter.CheckedChanged += new SC_FlatRadioButton.CheckedChangedEventHandler(this.replacementTabs_CheckedChanged);
            // 
            // LeftBorder2
            // 
            this.LeftBorder2.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.LeftBorder2.Dock = System.Windows.Forms.DockStyle.Left;
            this.LeftBorder2.Location = new System.Drawing.Point(0, 16);
            this.LeftBorder2.Name = "LeftBorder2";
            this.LeftBorder2.Size = new System.Drawing.Size(4, 231);
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Name";
            this.columnHeader4.Width = 187;
            // 
            // FSendCardsBack
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.pnlSeparator);
            this.Controls.Add(this.pnlFooter);
            this.Controls.Add(this.tbcFilters);
            this.Controls.Add(this.pnlTabReplacement);
            this.KeyPreview = true;
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "FSendCardsBack";
            this.Text = "Devolver Tarjetas";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Deactivate += new System.EventHandler(this.FSendCardsBack_Deactivate);
            this.Activated += new System.EventHandler(this.FSendCardsBack_Activated);
            this.tbcFilters.ResumeLayout(false);
            this.tbAdvancedFilter.ResumeLayout(false);
            this.pnlForDocking.ResumeLayout(false);
            this.pnlBtnsAF.ResumeLayout(false);
            this.pnlFixOnBot.ResumeLayout(false);
            this.pnlFixOnTop.ResumeLayout(false);
            this.pnlCardStatusOuterAdv.ResumeLayout(false);
            this.pnlCardStatusInnerAdv.ResumeLayout(false);
            this.tbCodeReading.ResumeLayout(false);
            this.pnlBtnCR.ResumeLayout(false);
            this.tbFilterByBox.ResumeLayout(false);
            this.RightBorderBtn2.ResumeLayout(false);
            this.pnlFooter.ResumeLayout(false);
            this.pnlTabReplacement.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
