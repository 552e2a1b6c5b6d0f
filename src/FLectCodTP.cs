/*
 * Handles the screen where a card or box card is read, by scanner or by typing a four-digit
 * sequence, and checks the read against Control.Operation before handing over to the next screen
 * through WindowControl. Scans go through barcodeScanner_BarcodeScan and typed entries through
 * CheckAction, which rebuilds a full read string; both end in ReadCode, whose switch checks the
 * card body, finds or downloads the card, stores results in static CodesManager fields and logs
 * scans only in manual mode. Activated runs inicializar and subscribes to scanner and semaphore
 * events, and Deactivate undoes them. Two-read operations switch Control.Operation and rerun
 * inicializar between reads.
 */
using SICRET_PDA.Constants;
using SICRET_PDA.DB;
using SICRET_PDA.Logic;
using SICRET_PDA.Model.Constants;
using SICRET_PDA.Modules.Barcoding;
using SICRET_PDA.SicretPDAWS;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

namespace SICRET_PDA
{
    public partial class FLectCodTP : Form, ILocalizable
    {
        /// <summary>
        /// Builds the controls, then clears two shared flags so each new instance starts with
        /// manual cut-point input off and with CodesManager.HasGround false, the value
        /// TEMPORAL_REPLENISHMENT later passes to CanBeTemporallyReplenished.
        /// </summary>
        public FLectCodTP() {
            InitializeComponent();
            Control.IsCutPointManualInputActive = false;
            CodesManager.HasGround = false;
        }


         /// <summary>
         /// Handler for SemaphoreThread's status-changed event, subscribed in inicializar and
         /// removed in Finalizar; it forwards each new status to Control.UpdateSemaphoreStatus so
         /// the footer animator shows it.
         /// </summary>
         public void ReceiveEvent(SemaphoreStatus i) {
            Control.UpdateSemaphoreStatus(this.anmSemaphore, i);
        }


        /// <summary>
        /// Prepares the form for a new read: it returns to scanner mode unless the soft keyboard is
        /// open, blocks until the return and download threads have finished, then chooses the label
        /// text and which of the four card images to show from Control.Operation, and finally
        /// subscribes to semaphore changes. It runs on every activation and again inside ReadCode
        /// and CheckAction when a two-step operation moves to its second read.
        /// </summary>
        public void inicializar()
        {
            // While the soft input panel is enabled the operator is typing, so the manual-entry
            // state is kept; otherwise the text box goes back to read-only with the Accept button
            // and keyboard icon hidden, the same state AutomaticInsertData sets apart from
            // restarting the scanner.
            if (!inputSysKeyb.Enabled)
            {
                this.m_manualReadAcceptButtonPressed = false;
                ECod.ReadOnly = true;
                ECod.Text = "";
                ECod.Focus();
                ShowKeyboard.Visible = false;
                btnAccept.Visible = false;
                lblCode.Text = "Tarjeta";
            }

            // Waits for the return thread before any read can be taken, with the wait cursor shown
            // while the shared flag is polled.
            if (!Control.ReturnThreadFinished)
            {
                Control.WaitCursor(true);
                try
                {
                    // The thread's priority is set to Normal so it is not starved while this form
                    // waits; if the thread object rejects the change, the exception is only shown
                    // as a debug message and the wait still goes ahead.
                    Control.ReturnThread.Priority = ThreadPriority.Normal;
                }
                catch (Exception exp)
                {
                    Control.ShowDebugMessage(exp.Message);
                }
                // Polls every 1500 ms with Thread.Sleep on the calling thread, so when called from
                // Activated the form neither repaints nor takes input until the flag turns true.
                while (!Control.ReturnThreadFinished)
                    Thread.Sleep(1500);
                Control.WaitCursor(false);
            }
            // Same wait for the download thread, done after the return thread so both have
            // finished before the screen is set up.
            if (!Control.DownloadThreadFinished)
            {
                Control.WaitCursor(true);
                try
                {
                    Control.DownloadThread.Priority = ThreadPriority.Normal;
                }
                catch (Exception exp)
                {
                    Control.ShowDebugMessage(exp.Message);
                }
                while (!Control.DownloadThreadFinished)
                    Thread.Sleep(1500);
                Control.WaitCursor(false);
            }
            // Clears the field again after the waits, since it may still hold a previous read or
            // typed entry.
            ECod.Text = "";

            // ApplyLocation sets LLectura's translated prompt and a first lblCode text; every
            // branch of the switch below then assigns lblCode.Text again with a body A or body B
            // prompt.
            this.ApplyLocation();

                // Each branch shows exactly one of the four images stacked at the same place in
                // the top panel (red card, green card, red box card, green box card) and picks the
                // TextBoxBodyA or TextBoxBodyB prompt. Red goes with the reads ReadCode checks for
                // the CUT body and green with those checked for the REPLENISHMENT body.
                switch (Control.Operation)
                {
                    case (int)Operation.CUT:
                        {
                            imgCardRed.Visible = true;
                            imgCardGreen.Visible = imgBoxCardRed.Visible = imgBoxCardGreen.Visible = false;
                            lblCode.Text = Validador.internationalization.TranslateString("TextBoxBodyA");
                        }
                        break;
                    // Box-card operations whose read must carry the cut body; the _A states land
                    // here first and later move to the _B branch below.
                    case (int)Operation.LOCK_BOXCARD:
                    case (int)Operation.UNLOCK_BOXCARD_A:
                    case (int)Operation.ENDLOCK_BOXCARD_A:
                    case (int)Operation.CUT_SUBORDINATE_BOXCARD:
                    case (int)Operation.FINISH_SUBORDINATE_BOXCARD_A:
                        {
                            lblCode.Text = Validador.internationalization.TranslateString("TextBoxBodyA");
                            imgBoxCardRed.Visible = true;
                            imgCardGreen.Visible = imgBoxCardGreen.Visible = imgCardRed.Visible = false;
                        }
                        break;
                    // Second read of a two-step box-card operation, reached after ReadCode
                    // switches Operation from the matching _A value and reruns inicializar.
                    case (int)Operation.UNLOCK_BOXCARD_B:
                    case (int)Operation.ENDLOCK_BOXCARD_B:
                    case (int)Operation.FINISH_SUBORDINATE_BOXCARD_B:
                        {
                            lblCode.Text = Validador.internationalization.TranslateString("TextBoxBodyB");
                            imgBoxCardGreen.Visible = true;
                            imgCardGreen.Visible = imgBoxCardRed.Visible = imgCardRed.Visible = false;
                        }
                        break;
                    case (int)Operation.REPLENISHMENT:
                        {
                            lblCode.Text = Validador.internationalization.TranslateString("TextBoxBodyB");
                            imgCardGreen.Visible = true;
                            imgCardRed.Visible = imgBoxCardGreen.Visible = imgBoxCardRed.Visible = false;
                        }
                        break;
                    // Same visible result as the REPLENISHMENT branch, with the images assigned in
                    // a different order.
                    case (int)Operation.TEMPORAL_REPLENISHMENT:
                    case (int)Operation.TEMPORAL_REPLENISHMENT_SUBORDINATE:
                        {
                            lblCode.Text = Validador.internationalization.TranslateString("TextBoxBodyB");
                            imgCardRed.Visible = imgBoxCardGreen.Visible = imgBoxCardRed.Visible = false;
                            imgCardGreen.Visible = true;
                        }
                        break;
                    case (int)Operation.REVERT_CUT:
                    case (int)Operation.ALTERNATIVE_CUTPOINT:
                        {
                            imgCardRed.Visible = true;
                            imgCardGreen.Visible = imgBoxCardGreen.Visible = imgBoxCardRed.Visible = false;
                            lblCode.Text = Validador.internationalization.TranslateString("TextBoxBodyA");
                        }
                        break;
                    case (int)Operation.ALTERNATIVE_CUTPOINT_REPLENISHMENT:
                        {
                            imgCardGreen.Visible = true;
                            imgCardRed.Visible = imgBoxCardGreen.Visible = imgBoxCardRed.Visible = false;
                            lblCode.Text = Validador.internationalization.TranslateString("TextBoxBodyB");
                        }
                        break;
                    // Any operation not listed, including RECOVER_CARD and CUT_GROUND_CARD, gets
                    // the body B prompt and the green card image.
                    default:
                        {
                            lblCode.Text = Validador.internationalization.TranslateString("TextBoxBodyB");
                            imgCardGreen.Visible = true;
                            imgCardRed.Visible = imgBoxCardGreen.Visible = imgBoxCardRed.Visible = false;
                        }
                        break;                      
                }

            // Subscribes ReceiveEvent to the singleton's status changes; Finalizar, called from
            // the Deactivate handler, removes it again.
            SemaphoreThread.GetInstance().SemaphoreStatusChangedEvent += new SemaphoreColorChanged(this.ReceiveEvent);
            // Pushes the current status once right away, so the animator is correct without
            // waiting for the next change event.
            this.ReceiveEvent(SemaphoreThread.GetInstance().SemaphoreStatus);
        }

        /// <summary>
        /// Detaches ReceiveEvent from the semaphore singleton; removing with a freshly built
        /// delegate works because delegate equality compares the target object and the method.
        /// </summary>
        public void Finalizar()
        {
            SemaphoreThread.GetInstance().SemaphoreStatusChangedEvent -= new SemaphoreColorChanged(this.ReceiveEvent);
        }


        /***************************************************************************/

        private void ReadCode(string readCode)
        {
            // The whole read is wrapped so that any exception from the database, the web service
            // or string handling ends in the catch below, which logs it, shows a generic error and
            // reloads this screen.
            try
            {
                // Shows the read in the text box; several branches below read it back with
                // ECod.Text.Trim() instead of using readCode.
                ECod.Text = readCode;

                // An empty read stops here; nothing is validated and no screen change happens.
                if (readCode.Length > 0)
                {
                    PDACard card;
                    PDACard cardTemp;

                    // Branches on the shared operation code; an operation with no case, such as
                    // CUT_GROUND_CARD, leaves the read displayed and does nothing else. Most
                    // failure paths clear the text box and call WindowControl.IrAFLecCodTP to come
                    // back to this screen for another read.
                    switch (Control.Operation)
                    {
                        // Aislamiento Personal
                        case (int)Operation.CUT:
                            {
                                // Personal cut: the trimmed read is kept as the petitioner card
                                // code, and CodesManager derives from the read both the card code
                                // and the cut point code that later steps use.
                                CodesManager.PetitionerCardCode = ECod.Text.Trim();
                                CodesManager.RequestCode_Cut = CodesManager.GetCardCodeFromReadCardCode(readCode);
                                CodesManager.CutPointCode_Cut = CodesManager.GetCutPointCodeFromReadCardCode(ECod.Text.Trim());

                                // Looks the card up in the local database for the current plant
                                // first and asks the server only when that returns null.
                                card = DBManager.GetInstance().GetCardByCodeAndPlant(CodesManager.RequestCode_Cut);

                                if (card == null)
                                    card = TryToDownloadCard(CodesManager.RequestCode_Cut);

                                if (card != null)
                                {
                                    // Ground cards are refused in this flow with their own
                                    // message.
                                    if (!card.GroundCard)
                                    {
                                        // The read must carry the cut body; the body check is done
                                        // on the full read, not on the derived card code.
                                        if (CodesManager.CheckCardBody(CodesManager.PetitionerCardCode, CardBody.CUT))
                                        {
                                            // When CanCut returns false this branch clears and
                                            // reloads the screen without showing a message here.
                                            if (CodesManager.CanCut(CodesManager.RequestCode_Cut))
                                            {
                                                // Moves on to the next read screen; the scan log is
                                                // written only when the code was typed, after the
                                                // navigation call.
                                                WindowControl.IrALectCodTPC();

                                                if (m_manualReadAcceptButtonPressed)
                                                    DBManager.GetInstance().RegisterLogScanEvent(ScanEventType.CARD_CUT, CodesManager.CutPointCode_Cut, CodesManager.RequestCode_Cut, null, null, ReadType.CARD, ManualCPReasons.NONE, false);
                                            }
                                            else
                                            {
                                                ECod.Text = "";
                                                WindowControl.IrAFLecCodTP();
                                            }
                                        }
                                        else
                                        {
                                            Mensajes.mostrarError(Mensajes.CuerpoCorteNoValido);
                                            ECod.Text = "";
                                            WindowControl.IrAFLecCodTP();
                                        }
                                    }
                                    else
                                    {
                                        Mensajes.mostrarError(Mensajes.GroundCardReaded);
                                        ECod.Text = "";
                                        WindowControl.IrAFLecCodTP();
                                    }
                                }
                                else
                                {
                                    // The card was neither local for this plant nor downloadable,
                                    // so count queries on the whole Card table tell three cases
                                    // apart: exactly one row with this exact code means the card
                                    // belongs to another plant; otherwise one row matching the
                                    // code with its last character replaced by a LIKE
                                    // single-character wildcard means a wrong reprint character;
                                    // otherwise the code is unknown. Single quotes are doubled so
                                    // the code fits inside the SQL string literal.
                                    if (DBManager.GetInstance().ExecuteScalar("SELECT count(1) FROM Card WHERE code='" + CodesManager.RequestCode_Cut.Replace("'", "''") + "'") == 1)
                                    {
                                        FMensaje.Mostrar(Validador.internationalization.TranslateString("ERROR"), Validador.internationalization.TranslateString("Err_CardNotInPlant"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                                        ECod.Text = "";
                                        WindowControl.IrAFLecCodTP();
                                    }
                                    else
                                        if (DBManager.GetInstance().ExecuteScalar("SELECT count(1) FROM Card WHERE rtrim(code) LIKE '" + CodesManager.RequestCode_Cut.Substring(0, CodesManager.RequestCode_Cut.Length - 1).Replace("'", "''") + "_'") == 1)
                                        {
                                            // Reached when the LIKE query matched one row.
                                            // Example: a derived code 12345 becomes the pattern
                                            // 1234_, which after rtrim matches a stored 12340. An
                                            // empty derived code makes Substring(0, -1) throw, and
                                            // the outer catch shows the generic error.
                                            FMensaje.Mostrar(Validador.internationalization.TranslateString("ERROR"), Validador.internationalization.TranslateString("WrongPrintCode"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                                            ECod.Text = "";
                                            WindowControl.IrAFLecCodTP();
                                        }
                                        else
                                        {
                                            // Neither query matched exactly one row, so the code
                                            // is reported as not existing.
                                            Mensajes.mostrarError(Mensajes.CodInexistente);
                                            ECod.Text = "";
                                            WindowControl.IrAFLecCodTP();
                                        }
                                }
                            }
                            break;

                        // Lock a box card: the read must carry the cut body and CanLockBoxCard
                        // must agree; the lock is written to the local database before the
                        // confirmation screen opens.
                        case (int)Operation.LOCK_BOXCARD:
                            {
                                // xx = Body A
                                if (CodesManager.CheckCardBody(readCode, CardBody.CUT)) //Cut body
                                {
                                    if (CodesManager.CanLockBoxCard(readCode))
                                    {
                                        // Logs a LOCK_BOXCARD scan only in manual mode, with the
                                        // derived code in the fourth argument, where card reads
                                        // pass null.
                                        if (m_manualReadAcceptButtonPressed)
                                        {
                                            if (m_manualReadAcceptButtonPressed)
                                                DBManager.GetInstance().RegisterLogScanEvent(ScanEventType.LOCK_BOXCARD, null, null, CodesManager.GetCardCodeFromReadCardCode(readCode), null, ReadType.BOXCARD, ManualCPReasons.NONE, false);
                                        }

                                        DBManager.GetInstance().LockBoxCard(CodesManager.GetCardCodeFromReadCardCode(readCode));
                                        // GoToConfirmLockUnlockBoxCard followed by
                                        // SetTimeOutLockUnlockBoxCard(1500) is the same pair used
                                        // by every box-card lock, unlock and finish path in this
                                        // method.
                                        WindowControl.GoToConfirmLockUnlockBoxCard();
                                        WindowControl.SetTimeOutLockUnlockBoxCard(1500);
                                    }
                                    else
                                    {
                                        ECod.Text = "";
                                        WindowControl.IrAFLecCodTP();
                                    }
                                }
                                else
                                {
                                    FMensaje.Mostrar(Validador.internationalization.TranslateString("ERROR"), Validador.internationalization.TranslateString("BodyIncorrect"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                                    ECod.Text = "";
                                    WindowControl.IrAFLecCodTP();
                                }
                            }
                            break;

                        // Cuts a subordinate generation box card on the server: after the body
                        // check the raw read goes to CutSubordinatedGenBoxCard, and only a true
                        // reply leads to the subordinates screen; no connection or a failed call
                        // shows the failure message and reloads this screen.
                        case (int)Operation.CUT_SUBORDINATE_BOXCARD:
                            {
                                if (CodesManager.CheckCardBody(readCode, CardBody.CUT))
                                {
                                    if (this.CutSubordinatedGenBoxCard(readCode))
                                    {
                                        FMensaje.Mostrar(Validador.internationalization.TranslateString("MSG_Info"), Validador.internationalization.TranslateString("SubordinatedGenBoxCardCutSuccess"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.OK);
                                        WindowControl.IrAPantallaSubordinados();
                                    }
                                    else
                                    {
                                        FMensaje.Mostrar(Validador.internationalization.TranslateString("ERROR"), Validador.internationalization.TranslateString("SubordinatedGenBoxCardCutFail"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                                        WindowControl.IrAFLecCodTP();
                                    }
                                }
                                else
                                {
                                    FMensaje.Mostrar(Validador.internationalization.TranslateString("ERROR"), Validador.internationalization.TranslateString("BodyIncorrect"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                                    ECod.Text = "";
                                    WindowControl.IrAFLecCodTP();
                                }
                            }
                            break;

                        // First half of finishing a subordinate box card: remembers the code from
                        // the cut-body read, switches Operation to FINISH_SUBORDINATE_BOXCARD_B
                        // and reruns inicializar so this same form now asks for the green body B
                        // read.
                        case (int)Operation.FINISH_SUBORDINATE_BOXCARD_A:
                            {
                                if (CodesManager.CheckCardBody(readCode, CardBody.CUT))
                                {
                                    // BoxCardCode is the shared slot that the _B step, scanned or
                                    // typed, compares against.
                                    CodesManager.BoxCardCode = CodesManager.GetCardCodeFromReadCardCode(readCode);
                                    Control.Operation = (int)Operation.FINISH_SUBORDINATE_BOXCARD_B;
                                    this.inicializar();
                                }
                                else
                                {
                                    FMensaje.Mostrar(Validador.internationalization.TranslateString("ERROR"), Validador.internationalization.TranslateString("BodyIncorrect"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                                    ECod.Text = "";
                                    WindowControl.IrAFLecCodTP();
                                }
                            }
                            break;

                        // Second half: the replenishment-body read must resolve to the same card
                        // code stored by the _A step. Example: the _A read stored code X; a _B
                        // read resolving to X calls the server, while one resolving to Y shows the
                        // mismatch error and sets Operation back to _A so both reads start over.
                        case (int)Operation.FINISH_SUBORDINATE_BOXCARD_B:
                            {
                                if (CodesManager.CheckCardBody(readCode, CardBody.REPLENISHMENT))
                                {
                                    string genCardCode = CodesManager.GetCardCodeFromReadCardCode(readCode);

                                    if (genCardCode.Equals(CodesManager.BoxCardCode))
                                    {
                                        if (this.FinishSubordinatedGenBoxCard(readCode))
                                        {
                                            FMensaje.Mostrar(Validador.internationalization.TranslateString("MSG_Info"), Validador.internationalization.TranslateString("SubordinatedGenBoxCardFinishedSuccess"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.OK);
                                            WindowControl.IrAPantallaSubordinados();
                                        }
                                        else
                                        {
                                            FMensaje.Mostrar(Validador.internationalization.TranslateString("ERROR"), Validador.internationalization.TranslateString("SubordinatedGenBoxCardFinishedFail"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                                            WindowControl.IrAFLecCodTP();
                                        }
                                    }
                                    else
                                    {
                                        FMensaje.Mostrar(Validador.internationalization.TranslateString("ERROR"), Validador.internationalization.TranslateString("Err_ScannerReading_CodesDoNotMatch"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                                        ECod.Text = "";
                                        Control.Operation = (int)Operation.FINISH_SUBORDINATE_BOXCARD_A;
                                        WindowControl.IrAFLecCodTP();
                                    }
                                }
                                else
                                {
                                    FMensaje.Mostrar(Validador.internationalization.TranslateString("ERROR"), Validador.internationalization.TranslateString("BodyIncorrect"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                                    ECod.Text = "";
                                    WindowControl.IrAFLecCodTP();
                                }
                            }
                            break;

                        // Temporal replenishment of a subordinate box card stores the code derived
                        // from the body B read and hands over to the next screen with no database
                        // or server check in this branch.
                        case (int)Operation.TEMPORAL_REPLENISHMENT_SUBORDINATE:
                            {
                                if (CodesManager.CheckCardBody(readCode, CardBody.REPLENISHMENT))
                                {
                                    CodesManager.BoxCardCode = CodesManager.GetCardCodeFromReadCardCode(readCode);
                                    WindowControl.IrALectCodTColg();
                                }
                                else
                                {
                                    FMensaje.Mostrar(Validador.internationalization.TranslateString("ERROR"), Validador.internationalization.TranslateString("BodyIncorrect"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                                    ECod.Text = "";
                                    WindowControl.IrAFLecCodTP();
                                }
                            }
                            break;

                        // Unlock or end-lock, first read: the cut body must pass
                        // CanUnlockBoxCardRedBody; if it does not, nothing more happens here and
                        // the read stays in the text box.
                        case (int)Operation.UNLOCK_BOXCARD_A:
                        case (int)Operation.ENDLOCK_BOXCARD_A:
                            {
                                // xx = Body A
                                if (CodesManager.CheckCardBody(readCode, CardBody.CUT)) //Cut body
                                {
                                    if (CodesManager.CanUnlockBoxCardRedBody(readCode))
                                    {

                                        // End-lock shortcut: when the box card found by the
                                        // derived code is already LOCKED and
                                        // CodesManager.RedirectTemporalReplenishCardToFinish is
                                        // set, the box card is finished from this single read and
                                        // the body B read is skipped.
                                        if (Control.Operation == (int)Operation.ENDLOCK_BOXCARD_A)
                                        {
                                            // The box is looked up by the card code of this read.
                                            PDABoxCard boxCard = DBManager.GetInstance().GetBoxCardByName(CodesManager.GetCardCodeFromReadCardCode(readCode));
                                            if (boxCard != null)
                                            {
                                                if (boxCard.Status == (int)BoxCardStatus.LOCKED && CodesManager.RedirectTemporalReplenishCardToFinish)
                                                {
                                                    // FinishBoxCard runs before Operation is switched to
                                                    // ENDLOCK_BOXCARD_B and the confirmation screen
                                                    // opens.
                                                    DBManager.GetInstance().FinishBoxCard(CodesManager.GetCardCodeFromReadCardCode(readCode));
                                                    Control.Operation = (int)Operation.ENDLOCK_BOXCARD_B;
                                                    WindowControl.GoToConfirmLockUnlockBoxCard();
                                                    WindowControl.SetTimeOutLockUnlockBoxCard(1500);

                                                    if (m_manualReadAcceptButtonPressed)
                                                    {
                                                        if (m_manualReadAcceptButtonPressed)
                                                            DBManager.GetInstance().RegisterLogScanEvent(ScanEventType.UNLOCK_BOXCARD, null, null, CodesManager.GetCardCodeFromReadCardCode(readCode), null, ReadType.BOXCARD, ManualCPReasons.NONE, false);
                                                    }

                                                    // This break leaves the switch, so the normal move
                                                    // to the second read below does not run.
                                                    break;
                                                }
                                            }
                                        }

                                        // Without the shortcut the operation moves to its _B
                                        // state: UNLOCK_BOXCARD_A becomes UNLOCK_BOXCARD_B and
                                        // ENDLOCK_BOXCARD_A becomes ENDLOCK_BOXCARD_B.
                                        if (Control.Operation == (int)Operation.UNLOCK_BOXCARD_A)
                                            Control.Operation = (int)Operation.UNLOCK_BOXCARD_B;
                                        else
                                            Control.Operation = (int)Operation.ENDLOCK_BOXCARD_B;

                                        // Rerunning inicializar switches the form to the green
                                        // box-card image and the body B prompt while this form
                                        // stays active.
                                        this.inicializar();

                                        if (m_manualReadAcceptButtonPressed)
                                        {
                                            if (m_manualReadAcceptButtonPressed)
                                                DBManager.GetInstance().RegisterLogScanEvent(ScanEventType.UNLOCK_BOXCARD, null, null, CodesManager.GetCardCodeFromReadCardCode(readCode), null, ReadType.BOXCARD, ManualCPReasons.NONE, false);
                                        }
                                    }
                                }
                                else
                                {
                                    FMensaje.Mostrar(Validador.internationalization.TranslateString("ERROR"), Validador.internationalization.TranslateString("BodyIncorrect"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                                    ECod.Text = "";
                                    WindowControl.IrAFLecCodTP();
                                }
                            }
                            break;


                        // Second read of unlock or end-lock: the replenishment body must pass
                        // CanUnlockBoxCardGreenBody, then the box card is unlocked for
                        // UNLOCK_BOXCARD_B or finished for ENDLOCK_BOXCARD_B; both are logged as
                        // UNLOCK_BOXCARD scans in manual mode.
                        case (int)Operation.UNLOCK_BOXCARD_B:
                        case (int)Operation.ENDLOCK_BOXCARD_B:
                            {
                                // xx = Body B
                                if (CodesManager.CheckCardBody(readCode, CardBody.REPLENISHMENT))
                                {
                                    if (CodesManager.CanUnlockBoxCardGreenBody(readCode))
                                    {
                                        if (Control.Operation == (int)Operation.UNLOCK_BOXCARD_B)
                                            DBManager.GetInstance().UnLockBoxCard(CodesManager.GetCardCodeFromReadCardCode(readCode));
                                        else
                                            DBManager.GetInstance().FinishBoxCard(CodesManager.GetCardCodeFromReadCardCode(readCode));

                                        WindowControl.GoToConfirmLockUnlockBoxCard();
                                        WindowControl.SetTimeOutLockUnlockBoxCard(1500);

                                        if (m_manualReadAcceptButtonPressed)
                                        {
                                            if (m_manualReadAcceptButtonPressed)
                                                DBManager.GetInstance().RegisterLogScanEvent(ScanEventType.UNLOCK_BOXCARD, null, null, CodesManager.GetCardCodeFromReadCardCode(readCode), null, ReadType.BOXCARD, ManualCPReasons.NONE, false);
                                        }
                                    }
                                    else
                                    {
                                        ECod.Text = "";
                                        WindowControl.IrAFLecCodTP();
                                    }
                                }
                                else
                                {
                                    FMensaje.Mostrar(Validador.internationalization.TranslateString("ERROR"), Validador.internationalization.TranslateString("BodyIncorrect"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                                    ECod.Text = "";
                                    WindowControl.IrAFLecCodTP();
                                }
                            }
                            break;

                        // Temporal replenishment keeps three related codes in CodesManager: the
                        // raw body B read as the green code, the derived card code, and, once
                        // every check passes, the same read with its body switched to CUT as the
                        // red code.
                        case (int)Operation.TEMPORAL_REPLENISHMENT:
                            {
                                CodesManager.TempRepGreenCardCode = readCode;
                                CodesManager.TempRepActualCardCode = CodesManager.GetCardCodeFromReadCardCode(readCode);

                                // Same local-then-server lookup as the CUT branch, keyed by the
                                // derived card code.
                                cardTemp = DBManager.GetInstance().GetCardByCodeAndPlant(CodesManager.TempRepActualCardCode);

                                if (cardTemp == null)
                                    cardTemp = TryToDownloadCard(CodesManager.TempRepActualCardCode);

                                if (cardTemp != null)
                                {
                                    if (!cardTemp.GroundCard)
                                    {
                                        // CheckCardExists is asked even after a card object was
                                        // found; a false answer clears and reloads without a
                                        // message here.
                                        if (CodesManager.CheckCardExists(CodesManager.TempRepActualCardCode))
                                        {
                                            CardBody body = CardBody.REPLENISHMENT;

                                            if (CodesManager.CheckCardBody(readCode, body))
                                            {
                                                // The HasGround value passed here is the one the
                                                // constructor and Load reset to false.
                                                if (CodesManager.CanBeTemporallyReplenished(CodesManager.TempRepActualCardCode, CodesManager.HasGround))
                                                {
                                                    // SetCardBody rebuilds the read with the CUT body,
                                                    // giving the red counterpart of the green read just
                                                    // taken.
                                                    CodesManager.TempRepRedCardCode = CodesManager.SetCardBody(readCode, CardBody.CUT);
                                                    WindowControl.IrALectCodTColg();
                                                    if (m_manualReadAcceptButtonPressed)
                                                        DBManager.GetInstance().RegisterLogScanEvent(ScanEventType.CARD_TEMPORAL, null, CodesManager.TempRepActualCardCode, null, null, ReadType.CARD, ManualCPReasons.NONE, false);
                                                }
                                                else
                                                {
                                                    ECod.Text = "";
                                                    WindowControl.IrAFLecCodTP();
                                                }
                                            }
                                            else
                                            {
                                                Mensajes.mostrarError(Mensajes.CuerpoRepNoValidoEnReposicionTemp);
                                                ECod.Text = "";
                                                WindowControl.IrAFLecCodTP();
                                            }
                                        }
                                        else
                                        {
                                            ECod.Text = "";
                                            WindowControl.IrAFLecCodTP();
                                        }
                                    }
                                    else
                                    {
                                        Mensajes.mostrarError(Mensajes.GroundCardReaded);
                                        Control.Operation = (int)Operation.TEMPORAL_REPLENISHMENT;
                                        ECod.Text = "";
                                        WindowControl.IrAFLecCodTP();
                                    }
                                }
                                else
                                {
                                    // Same three-way diagnosis as in CUT, applied to the derived
                                    // temporal replenishment code: other plant, wrong reprint
                                    // character, or unknown code.
                                    if (DBManager.GetInstance().ExecuteScalar("SELECT count(1) FROM Card WHERE code='" + CodesManager.TempRepActualCardCode.Replace("'", "''") + "'") == 1)
                                    {
                                        FMensaje.Mostrar(Validador.internationalization.TranslateString("ERROR"), Validador.internationalization.TranslateString("Err_CardNotInPlant"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                                        ECod.Text = "";
                                        WindowControl.IrAFLecCodTP();
                                    }
                                    else
                                        if (DBManager.GetInstance().ExecuteScalar("SELECT count(1) FROM Card WHERE rtrim(code) LIKE '" + CodesManager.TempRepActualCardCode.Substring(0, CodesManager.TempRepActualCardCode.Length - 1).Replace("'", "''") + "_'") == 1)
                                        {
                                            FMensaje.Mostrar(Validador.internationalization.TranslateString("ERROR"), Validador.internationalization.TranslateString("WrongPrintCode"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                                            ECod.Text = "";
                                            WindowControl.IrAFLecCodTP();
                                        }
                                        else
                                        {
                                            Mensajes.mostrarError(Mensajes.CodInexistente);
                                            ECod.Text = "";
                                            WindowControl.IrAFLecCodTP();
                                        }
                                }
                            }
                            break;

                        //Recover
                        case (int)Operation.RECOVER_CARD:
                            {
                                // Recover: only the replenishment body is accepted; the info
                                // message is shown before RecoverCard updates the local database
                                // and the isolations screen opens.
                                if (CodesManager.CheckCardBody(readCode, CardBody.REPLENISHMENT))
                                {
                                    FMensaje.Mostrar(Validador.internationalization.TranslateString("MSG_Info"), Validador.internationalization.TranslateString("RecoveredCard"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Information, 5000);
                                    DBManager.GetInstance().RecoverCard(CodesManager.GetCardCodeFromReadCardCode(readCode));
                                    WindowControl.IrAPantallaAislamientos();

                                    if (m_manualReadAcceptButtonPressed)
                                        DBManager.GetInstance().RegisterLogScanEvent(ScanEventType.RECOVER_CARD, null, CodesManager.GetCardCodeFromReadCardCode(readCode), null, null, ReadType.CARD, ManualCPReasons.NONE, false);
                                }
                                else
                                {
                                    FMensaje.Mostrar(Validador.internationalization.TranslateString("ERROR"), Validador.internationalization.TranslateString("BodyIncorrect"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                                    ECod.Text = "";
                                    WindowControl.IrAFLecCodTP();
                                }
                            }
                            break;

                        // Replenishment compares the card code derived from this read with
                        // CodesManager.RequestCode_Replenishment; within this class that field is
                        // assigned only in the ALTERNATIVE_CUTPOINT_REPLENISHMENT branch, so here
                        // it holds whatever value it has when the read arrives.
                        case (int)Operation.REPLENISHMENT:
                            {
                                CodesManager.PetitionerCardCode = readCode;
                                CodesManager.RequestCode_Cut = CodesManager.GetCardCodeFromReadCardCode(readCode);

                                // Unlike CUT there is no server fallback here; the card object is
                                // read only after CheckCardExists approves the derived code.
                                card = DBManager.GetInstance().GetCardByCodeAndPlant(CodesManager.RequestCode_Cut);

                                if (CodesManager.CheckCardExists(CodesManager.RequestCode_Cut))
                                {
                                    if (!card.GroundCard)
                                    {
                                        CardBody body = CardBody.REPLENISHMENT;

                                        // The body check uses the trimmed text box contents, which
                                        // were set from the read at the top of ReadCode.
                                        if (CodesManager.CheckCardBody(ECod.Text.Trim(), body))
                                        {

                                            CodesManager.CutPointCode_Cut = CodesManager.GetCutPointCodeFromReadCardCode(readCode);

                                            // Example: if RequestCode_Replenishment holds 12340
                                            // and this read derives 12340, the text box is cleared
                                            // and the next screen opens; any other derived code
                                            // shows the codes-do-not-match error and reloads.
                                            if (CodesManager.RequestCode_Cut.Equals(CodesManager.RequestCode_Replenishment))
                                            {
                                                ECod.Text = "";
                                                WindowControl.IrALectCodTPC();

                                                if (m_manualReadAcceptButtonPressed)
                                                    DBManager.GetInstance().RegisterLogScanEvent(ScanEventType.CARD_REPLENISHMENT, CodesManager.CutPointCode_Cut, CodesManager.GetCardCodeFromReadCardCode(readCode), null, null, ReadType.CARD, ManualCPReasons.NONE, false);
                                            }
                                            else
                                            {
                                                Mensajes.mostrarError(Mensajes.CodsNoCoinciden);
                                                Control.Operation = (int)Operation.REPLENISHMENT;
                                                ECod.Text = "";

                                                WindowControl.IrAFLecCodTP();
                                            }
                                        }
                                        else
                                        {
                                            Mensajes.mostrarError(Mensajes.CodsNoCoinciden);
                                            Control.Operation = (int)Operation.REPLENISHMENT;
                                            ECod.Text = "";

                                            WindowControl.IrAFLecCodTP();
                                        }
                                    }
                                    else
                                    {
                                        Mensajes.mostrarError(Mensajes.GroundCardReaded);
                                        Control.Operation = (int)Operation.REPLENISHMENT;
                                        ECod.Text = "";
                                        WindowControl.IrAFLecCodTP();
                                    }
                                }
                                else
                                {
                                    Control.Operation = (int)Operation.REPLENISHMENT;
                                    ECod.Text = "";

                                    WindowControl.IrAFLecCodTP();
                                }
                            }
                            break;

                        // Alternative cut point replenishment: after the lookup, ground, existence
                        // and body checks, the card must have a non-empty AlternativeCutPoint and
                        // pass CanReplenish; then the alternative cut point, the card code and the
                        // raw read are stored in CodesManager and AlternativeCP is set.
                        case (int)Operation.ALTERNATIVE_CUTPOINT_REPLENISHMENT:
                            {
                                CodesManager.PetitionerCardCode = readCode;
                                CodesManager.RequestCode_Cut = CodesManager.GetCardCodeFromReadCardCode(readCode);

                                cardTemp = DBManager.GetInstance().GetCardByCodeAndPlant(CodesManager.RequestCode_Cut);

                                if (cardTemp == null)
                                    cardTemp = TryToDownloadCard(CodesManager.RequestCode_Cut);

                                if (cardTemp != null)
                                {
                                    if (!cardTemp.GroundCard)
                                    {
                                        if (CodesManager.CheckCardExists(CodesManager.RequestCode_Cut))
                                        {
                                            CardBody body = CardBody.REPLENISHMENT;

                                            if (CodesManager.CheckCardBody(ECod.Text.Trim(), body))
                                            {
                                                if (!String.IsNullOrEmpty(cardTemp.AlternativeCutPoint))
                                                {
                                                    if (CodesManager.CanReplenish(cardTemp.Code, cardTemp))
                                                    {
                                                        CodesManager.AlternativeCutPointCode_Replenishment = cardTemp.AlternativeCutPoint;
                                                        CodesManager.AlternativeCP = true;
                                                        // RequestCode_Replenishment takes the looked-up
                                                        // card's own code, so the comparison below succeeds
                                                        // whenever that code equals the code derived from
                                                        // the read.
                                                        CodesManager.RequestCode_Replenishment = cardTemp.Code;
                                                        CodesManager.CardCode_Replenishment = readCode;
                                                        CodesManager.CutPointCode_Cut = cardTemp.AlternativeCutPoint;
                                                    }
                                                    else
                                                    {
                                                        Control.Operation = (int)Operation.ALTERNATIVE_CUTPOINT_REPLENISHMENT;
                                                        WindowControl.IrAFLecCodTP();
                                                        ECod.Text = "";
                                                        // This break exits the whole switch, skipping the
                                                        // comparison and navigation below; the same holds
                                                        // for the break in the missing alternative cut point
                                                        // path.
                                                        break;
                                                    }
                                                }
                                                else
                                                {
                                                    FMensaje.Mostrar(Validador.internationalization.TranslateString("ERROR"), Validador.internationalization.TranslateString("CardWithoutAlternativeCutPoint"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                                                    ECod.Text = "";
                                                    WindowControl.IrAFLecCodTP();
                                                    break;
                                                }


                                                // On success the cut point logged is the alternative
                                                // one, since CutPointCode_Cut was just replaced with
                                                // cardTemp.AlternativeCutPoint.
                                                if (CodesManager.RequestCode_Cut.Equals(CodesManager.RequestCode_Replenishment))
                                                {
                                                    ECod.Text = "";
                                                    WindowControl.IrALectCodTPC();

                                                    if (m_manualReadAcceptButtonPressed)
                                                        DBManager.GetInstance().RegisterLogScanEvent(ScanEventType.CUTPOINT_CODE_ALTERNATIVE_REPLENISHMENT, CodesManager.CutPointCode_Cut, CodesManager.GetCardCodeFromReadCardCode(readCode), null, null, ReadType.CARD, ManualCPReasons.NONE, false);
                                                }
                                                else
                                                {
                                                    Mensajes.mostrarError(Mensajes.CodsNoCoinciden);
                                                    ECod.Text = "";

                                                    WindowControl.IrAFLecCodTP();
                                                }
                                            }
                                            else
                                            {
                                                Mensajes.mostrarError(Mensajes.TarjRepNoValida);
                                                ECod.Text = "";
                                                WindowControl.IrAFLecCodTP();
                                            }
                                        }
                                        else
                                        {
                                            ECod.Text = "";

                                            WindowControl.IrAFLecCodTP();
                                        }
                                    }
                                    else
                                    {
                                        Mensajes.mostrarError(Mensajes.GroundCardReaded);
                                        ECod.Text = "";
                                        WindowControl.IrAFLecCodTP();
                                    }
                                }
                                else
                                {
                                    if (DBManager.GetInstance().ExecuteScalar("SELECT count(1) FROM Card WHERE code='" + CodesManager.RequestCode_Cut.Replace("'", "''") + "'") == 1)
                                    {
                                        FMensaje.Mostrar(Validador.internationalization.TranslateString("ERROR"), Validador.internationalization.TranslateString("Err_CardNotInPlant"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                                        ECod.Text = "";
                                        WindowControl.IrAFLecCodTP();
                                    }
                                    else
                                        if (DBManager.GetInstance().ExecuteScalar("SELECT count(1) FROM Card WHERE rtrim(code) LIKE '" + CodesManager.RequestCode_Cut.Substring(0, CodesManager.RequestCode_Cut.Length - 1).Replace("'", "''") + "_'") == 1)
                                        {
                                            FMensaje.Mostrar(Validador.internationalization.TranslateString("ERROR"), Validador.internationalization.TranslateString("WrongPrintCode"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                                            ECod.Text = "";
                                            WindowControl.IrAFLecCodTP();
                                        }
                                        else
                                        {
                                            Mensajes.mostrarError(Mensajes.CodInexistente);
                                            ECod.Text = "";
                                            WindowControl.IrAFLecCodTP();
                                        }
                                }
                            }
                            break;

                        //Coordinator Revert 
                        case (int)Operation.REVERT_CUT:
                            {
                                // Coordinator revert: the same three codes as CUT are derived, but
                                // there is no server fallback, and a missing card is reported
                                // directly as a non-existent code without the plant or reprint
                                // diagnosis.
                                CodesManager.PetitionerCardCode = ECod.Text.Trim();
                                CodesManager.RequestCode_Cut = CodesManager.GetCardCodeFromReadCardCode(readCode);
                                CodesManager.CutPointCode_Cut = CodesManager.GetCutPointCodeFromReadCardCode(ECod.Text.Trim());

                                card = DBManager.GetInstance().GetCardByCodeAndPlant(CodesManager.RequestCode_Cut);

                                if (card != null)
                                {
                                    if (!card.GroundCard)
                                    {
                                        if (CodesManager.CheckCardBody(CodesManager.PetitionerCardCode, CardBody.CUT))
                                        {
                                            // When CanRevert refuses, this branch does nothing
                                            // further and the read stays displayed; this branch
                                            // writes no scan log on any path.
                                            if (CodesManager.CanRevert(CodesManager.RequestCode_Cut, card))
                                            {
                                                Control.Operation = (int)Operation.REVERT_CUT;

                                                WindowControl.IrALectCodTPC();
                                            }
                                        }
                                        else
                                        {
                                            Mensajes.mostrarError(Mensajes.CuerpoCorteNoValido);
                                            ECod.Text = "";
                                            Control.Operation = (int)Operation.REVERT_CUT;
                                            WindowControl.IrAFLecCodTP();
                                        }
                                    }
                                    else
                                    {
                                        Mensajes.mostrarError(Mensajes.GroundCardReaded);
                                        ECod.Text = "";
                                        WindowControl.IrAFLecCodTP();
                                    }
                                }
                                else
                                {
                                    FMensaje.Mostrar(Validador.internationalization.TranslateString("Error"), Validador.internationalization.TranslateString("Err_CodeDoesNotExists"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                                    ECod.Text = "";
                                    Control.Operation = (int)Operation.REVERT_CUT;
                                    WindowControl.IrAFLecCodTP();
                                }
                            }
                            break;

                        // Alternative cut point follows the CUT flow step by step, with server
                        // fallback and the same three-way diagnosis; it differs by setting
                        // Operation explicitly on each path and logging CUTPOINT_CODE_ALTERNATIVE
                        // in manual mode.
                        case (int)Operation.ALTERNATIVE_CUTPOINT:
                            {
                                CodesManager.PetitionerCardCode = ECod.Text.Trim();
                                CodesManager.RequestCode_Cut = CodesManager.GetCardCodeFromReadCardCode(readCode); ;
                                CodesManager.CutPointCode_Cut = CodesManager.GetCutPointCodeFromReadCardCode(ECod.Text.Trim());

                                card = DBManager.GetInstance().GetCardByCodeAndPlant(CodesManager.RequestCode_Cut);

                                if (card == null)
                                    card = TryToDownloadCard(CodesManager.RequestCode_Cut);

                                if (card != null)
                                {
                                    if (!card.GroundCard)
                                    {
                                        if (CodesManager.CheckCardBody(CodesManager.PetitionerCardCode, CardBody.CUT)) // xx = Body A
                                        {
                                            if (CodesManager.CanCut(CodesManager.RequestCode_Cut))
                                            {
                                                Control.Operation = (int)Operation.ALTERNATIVE_CUTPOINT;
                                                WindowControl.IrALectCodTPC();

                                                if (m_manualReadAcceptButtonPressed)
                                                    DBManager.GetInstance().RegisterLogScanEvent(ScanEventType.CUTPOINT_CODE_ALTERNATIVE, CodesManager.CutPointCode_Cut, CodesManager.RequestCode_Cut, null, null, ReadType.CARD, ManualCPReasons.NONE, false);
                                            }
                                            else
                                            {
                                                ECod.Text = "";
                                                Control.Operation = (int)Operation.ALTERNATIVE_CUTPOINT;
                                                WindowControl.IrAFLecCodTP();
                                            }
                                        }
                                        else
                                        {
                                            Mensajes.mostrarError(Mensajes.CuerpoCorteNoValido);
                                            ECod.Text = "";
                                            Control.Operation = (int)Operation.ALTERNATIVE_CUTPOINT;
                                            WindowControl.IrAFLecCodTP();
                                        }
                                    }
                                    else
                                    {
                                        Mensajes.mostrarError(Mensajes.GroundCardReaded);
                                        ECod.Text = "";
                                        WindowControl.IrAFLecCodTP();
                                    }
                                }
                                else
                                {
                                    if (DBManager.GetInstance().ExecuteScalar("SELECT count(1) FROM Card WHERE code='" + CodesManager.RequestCode_Cut.Replace("'", "''") + "'") == 1)
                                    {
                                        FMensaje.Mostrar(Validador.internationalization.TranslateString("ERROR"), Validador.internationalization.TranslateString("Err_CardNotInPlant"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                                        ECod.Text = "";
                                        WindowControl.IrAFLecCodTP();
                                    }
                                    else
                                        if (DBManager.GetInstance().ExecuteScalar("SELECT count(1) FROM Card WHERE rtrim(code) LIKE '" + CodesManager.RequestCode_Cut.Substring(0, CodesManager.RequestCode_Cut.Length - 1).Replace("'", "''") + "_'") == 1)
                                        {
                                            FMensaje.Mostrar(Validador.internationalization.TranslateString("ERROR"), Validador.internationalization.TranslateString("WrongPrintCode"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                                            ECod.Text = "";
                                            WindowControl.IrAFLecCodTP();
                                        }
                                        else
                                        {
                                            Mensajes.mostrarError(Mensajes.CodInexistente);
                                            ECod.Text = "";
                                            WindowControl.IrAFLecCodTP();
                                        }
                                }
                            }
                            break;

                    }
                }
            }
            catch (Exception exp)
            {
                // Any exception from the branches above is logged with its message, reported with
                // the generic error text and followed by a reload of this screen for a new read.
                Logger.GetInstance().WriteErrorLog("Error in FLectCodTP: ReadCode --> " + exp.Message);
                FMensaje.Mostrar(Validador.internationalization.TranslateString("Error"), Validador.internationalization.TranslateString("BasicErrorMessage"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                ECod.Text = "";
                WindowControl.IrAFLecCodTP();
            }
        }


        /// <summary>
        /// Asks the server to cut a subordinate generation box card, passing the generation
        /// identifier, the code given, the current staff plate number and this device's UUID.
        /// Returns false without calling when the signal or internet check fails, and false when
        /// the call throws.
        /// </summary>
        private bool CutSubordinatedGenBoxCard(string readCode)
        {
            bool response = false;

            try
            {
                // The && short-circuits, so the internet check runs only after the signal check
                // passes.
                if (NetHelper.GetAndCheckSignalStrength() && NetHelper.CheckForInternetConnection())
                {
                    response = NetHelper.WebService.CutSubordinatedGenBoxCard(CodesManager.GenerationIdentifier,
                                                                              readCode,
                                                                              Validador.CurrentStaff.PlateNumber,
                                                                              DeviceInfo.GetInstance().UUID);
                }
            }
            catch (Exception exp)
            {
                response = false;
            }

            return response;
        }

        /// <summary>
        /// Server counterpart for finishing a subordinate box card, with the same arguments,
        /// connectivity gate and false-on-exception rule as CutSubordinatedGenBoxCard.
        /// </summary>
        private bool FinishSubordinatedGenBoxCard(string readCode)
        {

            bool response = false;

            try
            {
                if (NetHelper.GetAndCheckSignalStrength() && NetHelper.CheckForInternetConnection())
                {
                    response = NetHelper.WebService.FinishSubordinatedGenBoxCard(CodesManager.GenerationIdentifier,
                                                                                 readCode,
                                                                                 Validador.CurrentStaff.PlateNumber,
                                                                                 DeviceInfo.GetInstance().UUID);
                }
            }
            catch (Exception exp)
            {
                response = false;
            }

            return response;
        }

        /// <summary>
        /// Downloads one card by code from the server and stores it locally. Returns the card only
        /// when the server sent back exactly one card and the local insert reported success;
        /// returns null when offline, on any other card count, on insert failure or on any
        /// exception.
        /// </summary>
        private PDACard TryToDownloadCard(string readCode)
        {
            PDACard card =null ;

            try
            {

                if (NetHelper.GetAndCheckSignalStrength() && NetHelper.CheckForInternetConnection())
                {
                    // The server call takes an array of codes; a one-element array limits the
                    // download to this card.
                    string[] codes = new string[1];
                    codes[0] = readCode;
                    // The semaphore thread's card-change sync is forced before the download
                    // request is sent.
                    SemaphoreThread.GetInstance().ForzeCardChangesSync();
                    PDACutPointCardDownload result = new PDACutPointCardDownload();
                    // Among the fixed arguments, the sixteenth is true for scanned reads and false
                    // for typed ones, taken from m_manualReadAcceptButtonPressed; device info,
                    // staff id and plant id are passed along with the code array.
                    result = NetHelper.WebService.DownloadCardsToPDA(false,
                                                                false,
                                                                false,
                                                                null,
                                                                false,
                                                                null,
                                                                null,
                                                                null,
                                                                codes,
                                                                null,
                                                                null,
                                                                DeviceInfo.GetInstance(),
                                                                Validador.CurrentStaff.Id,
                                                                Validador.CurrentPlant.Id,
                                                                true,
                                                                !m_manualReadAcceptButtonPressed,
                                                                null,
                                                                false,
                                                                false);

                    // Zero or several returned cards leave card null, so the caller falls back to
                    // its not-found diagnosis.
                    if (result != null && result.Cards != null && result.Cards.Length == 1)
                    {

                        #region(confirmar  tarjetas descargadas)

                        // The single card is taken before any confirmation; it is returned only if
                        // the local insert below succeeds.
                        card = result.Cards[0];
                        long[] confirmCards = new long[1];
                        confirmCards[0] = card.Id;
                        // Both the server and the local database are given the downloaded card;
                        // only the local insert result, checked below, decides whether the card is
                        // returned.
                        bool WSConfirmation = NetHelper.WebService.ConfirmCards(confirmCards);
                        // InsertCutPointCardDownload receives the whole download result, not only
                        // the card.
                        bool dbConfirmation = DBManager.GetInstance().InsertCutPointCardDownload(result);
                        Configuration[] configurations = new Configuration[0];

                        List<Configuration> configList = new List<Configuration>();

                        // Three plant settings are fetched from the server and saved under the
                        // desktopConfig group for the current plant, each stored as the ToString()
                        // of the service's reply.
                        Configuration conf = new Configuration();
                        conf.Key = "RequireCutPetitionerRead";
                        conf.Value = NetHelper.WebService.RequirePetitionerRead(Validador.CurrentPlant).ToString();
                        configList.Add(conf);

                        conf = new Configuration();
                        conf.Key = "RedirectToMainFormTemporalReplenishmentPDA";
                        conf.Value = NetHelper.WebService.RedirectToMainFormInTemporalReplenishment(Validador.CurrentPlant).ToString();
                        configList.Add(conf);

                        conf = new Configuration();
                        conf.Key = "PDAReplenishmentWindows";
                        conf.Value = NetHelper.WebService.ShowReplenishmentWindows(Validador.CurrentPlant).ToString();
                        configList.Add(conf);

                        configurations = configList.ToArray();

                        DBManager.GetInstance().SaveConfigurations(configurations, "desktopConfig", Validador.CurrentPlant.Id);

                        // A failed local insert discards the card even though ConfirmCards has
                        // already been called.
                        if (!dbConfirmation)
                        {
                            card = null;
                        }

                        #endregion(confirmar  tarjetas descargadas)
                    }
                }
                else
                {
                    card = null;
                }
               

            }
            catch (Exception exp)
            {
                // Logs the full exception with a location tag, then falls back to null so callers
                // run their not-found path.
                Logger.GetInstance().WriteErrorLog(exp, "FLectCodTP-->TryToDownloadCard");
                card = null;
            }

            return card;
        }

        //***************************************************************************/
        //***** Methods used to manual code input                               *****/
        //***************************************************************************/

        private void ActivateManualCodeInput()
        {
            // Hides the prompt, label and text box; DeactivateManualCodeInput shows them again.
            LLectura.Visible = false;
            lblCode.Visible = false;
            ECod.Visible = false;
        }

        private void DeactivateManualCodeInput()
        {
            LLectura.Visible = true;
            lblCode.Visible = true;
            ECod.Visible = true;
        }

        /// <summary>
        /// Toggles between the two methods above and keeps Control.IsCutPointManualInputActive in
        /// step with whether the read controls are hidden.
        /// </summary>
        private void EscrCod_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
        {
            if (!Control.IsCutPointManualInputActive)
            {
                ActivateManualCodeInput();
                Control.IsCutPointManualInputActive = true;
            }
            else
            {
                DeactivateManualCodeInput();
                Control.IsCutPointManualInputActive = false;
            }
        }


        ///************************************************************************************/
        ///************************ Methods used to manage events *****************************/
        ///************************************************************************************/
        #region METODOS

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel goes to the main screen when the current view is BOXES; otherwise to the
            // subordinates or isolations screen depending on
            // CodesManager.RedirectToSubordinatedForm.
            if (Validador.CurrentView == ApplicationViews.BOXES)
                WindowControl.IrAPrincipal();
            else
            {
                if (CodesManager.RedirectToSubordinatedForm)
                {
                    WindowControl.IrAPantallaSubordinados();
                }
                else
                {
                    WindowControl.IrAPantallaAislamientos();
                }
            }
        }

        /// <summary>
        /// Returns true for exactly the nine box-card operations, the same set ApplyLocation labels
        /// as BoxCard, and false for every other operation.
        /// </summary>
        private bool redirectToMainCoord()
        {
            if (Control.Operation == (int)Operation.LOCK_BOXCARD
                || Control.Operation == (int)Operation.UNLOCK_BOXCARD_A
                || Control.Operation == (int)Operation.ENDLOCK_BOXCARD_A
                || Control.Operation == (int)Operation.UNLOCK_BOXCARD_B
                || Control.Operation == (int)Operation.ENDLOCK_BOXCARD_B
                || Control.Operation == (int)Operation.CUT_SUBORDINATE_BOXCARD
                || Control.Operation == (int)Operation.FINISH_SUBORDINATE_BOXCARD_A
                || Control.Operation == (int)Operation.FINISH_SUBORDINATE_BOXCARD_B
                || Control.Operation == (int)Operation.TEMPORAL_REPLENISHMENT_SUBORDINATE)
                return true;
            else
                return false;
        }

        /// <summary>
        /// btnEdit, also triggered by Ctrl+E, toggles between typed entry and scanning based on
        /// m_manualReadAcceptButtonPressed.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            if (!m_manualReadAcceptButtonPressed)
                this.ManualInsertData();
            else
                this.AutomaticInsertData();
        }

        /// <summary>
        /// Switches to typed entry: the scanner is stopped before the text box becomes editable
        /// (four characters at most by its MaxLength), and the keyboard icon and Accept button
        /// appear.
        /// </summary>
        private void ManualInsertData()
        {
            barcodeScanner.Stop();
            this.m_manualReadAcceptButtonPressed = true;
            ECod.ReadOnly = false;
            ECod.Text = "";
            ECod.Focus();
            ShowKeyboard.Visible = true;
            btnAccept.Visible = true;
            lblCode.Text = "Número Tarjeta (4 dígitos)";
        }

        /// <summary>
        /// Reverses ManualInsertData and restarts the scanner last, once the text box is read-only
        /// and cleared.
        /// </summary>
        private void AutomaticInsertData()
        {
            this.m_manualReadAcceptButtonPressed = false;
            ECod.ReadOnly = true;
            ECod.Text = "";
            ECod.Focus();
            ShowKeyboard.Visible = false;
            btnAccept.Visible = false;
            lblCode.Text = "Tarjeta";
            barcodeScanner.Start();
        }

        /// <summary>
        /// Accept is visible only in manual mode: ManualInsertData shows it, while inicializar and
        /// AutomaticInsertData hide it.
        /// </summary>
        private void btnAccept_Click(object sender, EventArgs e)
        {
            this.CheckAction();
        }

        /// <summary>
        /// Turns a typed four-character sequence into the same full read string a scan gives and
        /// passes it to ReadCode, or handles the subordinate operations directly. Exceptions are
        /// only logged here; ReadCode has its own handler.
        /// </summary>
        private void CheckAction()
        {
            try
            {
                // Anything other than exactly four characters is rejected with the code-required
                // message.
                if (String.IsNullOrEmpty(ECod.Text) || ECod.Text.Length != 4)
                    FMensaje.Mostrar(Validador.internationalization.TranslateString("Error"), Validador.internationalization.TranslateString("Err_CodeRequired"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                else
                {
                    DBManager dbm = DBManager.GetInstance();

                    // Card operations look the sequence up with GetCardBySequence and box-card
                    // operations with GetBoxCardBySequence; the prefix is 1 for operations whose
                    // ReadCode branch checks the cut body and 2 for those that check the
                    // replenishment body.
                    switch (Control.Operation)
                    {
                        case (int)Operation.CUT:
                        case (int)Operation.REVERT_CUT:
                        case (int)Operation.ALTERNATIVE_CUTPOINT:
                            // GetCardBySequence resolves the four typed characters to a stored
                            // card; a null card or null code is reported as a non-existent code.
                            PDACard card = dbm.GetCardBySequence(ECod.Text);

                            if (card != null && card.Code != null)
                            {
                                // The stored code's last character picks the path: 0 means the
                                // stored code is used as is, anything else asks the operator for a
                                // reprint code.
                                string lastCharacter = card.Code.Substring(card.Code.Length - 1, 1);
                                // Starts at index 0 (Length minus Length) and drops the last
                                // character. Example: stored code 12342 gives 1234; with a reprint
                                // code of 3 from the dialog, ReadCode receives 1 + 1234 + 3, that
                                // is 112343, while a stored 12340 gives 112340 directly.
                                string sequeunce = card.Code.Substring(card.Code.Length - card.Code.Length, card.Code.Length - 1);

                                if (lastCharacter.Equals("0"))
                                    this.ReadCode("1" + card.Code);
                                else
                                {
                                    // An empty string from the dialog, which is what Cancel
                                    // returns, is reported as a non-existent code.
                                    string auxReprintCode = this.SetManuallyReprintCode();
                                    if (auxReprintCode.Equals(""))
                                        FMensaje.Mostrar(Validador.internationalization.TranslateString("Error"), Validador.internationalization.TranslateString("Err_CodeDoesNotExists"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                                    else
                                        this.ReadCode("1" + sequeunce + auxReprintCode);
                                }
                            }
                            else
                                FMensaje.Mostrar(Validador.internationalization.TranslateString("Error"), Validador.internationalization.TranslateString("Err_CodeDoesNotExists"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                            break;

                        case (int)Operation.REPLENISHMENT:
                        case (int)Operation.TEMPORAL_REPLENISHMENT:
                        case (int)Operation.RECOVER_CARD:
                        case (int)Operation.ALTERNATIVE_CUTPOINT_REPLENISHMENT:
                            card = dbm.GetCardBySequence(ECod.Text);

                            if (card != null && card.Code != null)
                            {
                                string lastCharacter = card.Code.Substring(card.Code.Length - 1, 1);
                                string sequeunce = card.Code.Substring(card.Code.Length - card.Code.Length, card.Code.Length - 1);

                                if (lastCharacter.Equals("0"))
                                    this.ReadCode("2" + card.Code);
                                else
                                {
                                    string auxReprintCode = this.SetManuallyReprintCode();
                                    if (auxReprintCode.Equals(""))
                                        FMensaje.Mostrar(Validador.internationalization.TranslateString("Error"), Validador.internationalization.TranslateString("Err_CodeDoesNotExists"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                                    else
                                        this.ReadCode("2" + sequeunce + auxReprintCode);
                                }
                            }
                            else
                                FMensaje.Mostrar(Validador.internationalization.TranslateString("Error"), Validador.internationalization.TranslateString("Err_CodeDoesNotExists"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                            break;

                        // Box-card reads on the cut body use the box-card sequence lookup with the
                        // 1 prefix; the _B states below use the 2 prefix.
                        case (int)Operation.LOCK_BOXCARD:
                        case (int)Operation.UNLOCK_BOXCARD_A:
                        case (int)Operation.ENDLOCK_BOXCARD_A:
                            PDABoxCard boxCard = dbm.GetBoxCardBySequence(ECod.Text);

                            if (boxCard != null && boxCard.Code != null)
                            {
                                string lastCharacter = boxCard.Code.Substring(boxCard.Code.Length - 1, 1);
                                string sequeunce = boxCard.Code.Substring(boxCard.Code.Length - boxCard.Code.Length, boxCard.Code.Length - 1);

                                if (lastCharacter.Equals("0"))
                                    this.ReadCode("1" + boxCard.Code);
                                else
                                {
                                    string auxReprintCode = this.SetManuallyReprintCode();
                                    if (auxReprintCode.Equals(""))
                                        FMensaje.Mostrar(Validador.internationalization.TranslateString("Error"), Validador.internationalization.TranslateString("Err_CodeDoesNotExists"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                                    else
                                        this.ReadCode("1" + sequeunce + auxReprintCode);
                                }
                            }
                            else
                                FMensaje.Mostrar(Validador.internationalization.TranslateString("Error"), Validador.internationalization.TranslateString("Err_CodeDoesNotExists"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                            break;

                        case (int)Operation.UNLOCK_BOXCARD_B:
                        case (int)Operation.ENDLOCK_BOXCARD_B:
                            boxCard = dbm.GetBoxCardBySequence(ECod.Text);

                            if (boxCard != null && boxCard.Code != null)
                            {
                                string lastCharacter = boxCard.Code.Substring(boxCard.Code.Length - 1, 1);
                                string sequeunce = boxCard.Code.Substring(boxCard.Code.Length - boxCard.Code.Length, boxCard.Code.Length - 1);

                                if (lastCharacter.Equals("0"))
                                    this.ReadCode("2" + boxCard.Code);
                                else
                                {
                                    string auxReprintCode = this.SetManuallyReprintCode();
                                    if (auxReprintCode.Equals(""))
                                        FMensaje.Mostrar(Validador.internationalization.TranslateString("Error"), Validador.internationalization.TranslateString("Err_CodeDoesNotExists"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                                    else
                                        this.ReadCode("2" + sequeunce + auxReprintCode);
                                }
                            }
                            else
                                FMensaje.Mostrar(Validador.internationalization.TranslateString("Error"), Validador.internationalization.TranslateString("Err_CodeDoesNotExists"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                            break;

                        // For the subordinate operations the typed four characters are used
                        // directly, without a sequence lookup or prefix: here they go straight to
                        // the server call, and success or failure both lead to the isolations
                        // screen.
                        case (int)Operation.CUT_SUBORDINATE_BOXCARD:
                            {
                                if (this.CutSubordinatedGenBoxCard(ECod.Text))
                                {
                                    FMensaje.Mostrar(Validador.internationalization.TranslateString("MSG_Info"), Validador.internationalization.TranslateString("SubordinatedGenBoxCardCutSuccess"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.OK);
                                    WindowControl.IrAPantallaAislamientos();
                                }
                                else
                                {
                                    FMensaje.Mostrar(Validador.internationalization.TranslateString("ERROR"), Validador.internationalization.TranslateString("SubordinatedGenBoxCardCutFail"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                                    WindowControl.IrAPantallaAislamientos();
                                }
                            }
                            break;

                        // Stores the code derived from the typed text and advances to the _B read
                        // as the scanned path does, but without the body check.
                        case (int)Operation.FINISH_SUBORDINATE_BOXCARD_A:
                            {
                                CodesManager.BoxCardCode = CodesManager.GetCardCodeFromReadCardCode(ECod.Text);
                                Control.Operation = (int)Operation.FINISH_SUBORDINATE_BOXCARD_B;
                                this.inicializar();
                            }
                            break;

                        case (int)Operation.FINISH_SUBORDINATE_BOXCARD_B:
                            {
                                string genCardCode = CodesManager.GetCardCodeFromReadCardCode(ECod.Text);

                                // Compared with the code stored by the _A step; a mismatch leaves
                                // Operation at _B and reloads this screen.
                                if (genCardCode.Equals(CodesManager.BoxCardCode))
                                {
                                    // The typed text, not a rebuilt read string, is what the
                                    // server receives.
                                    if (this.FinishSubordinatedGenBoxCard(ECod.Text))
                                    {
                                        FMensaje.Mostrar(Validador.internationalization.TranslateString("MSG_Info"), Validador.internationalization.TranslateString("SubordinatedGenBoxCardFinishedSuccess"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.OK);
                                        WindowControl.IrAPantallaAislamientos();
                                    }
                                    else
                                    {
                                        FMensaje.Mostrar(Validador.internationalization.TranslateString("ERROR"), Validador.internationalization.TranslateString("SubordinatedGenBoxCardFinishedFail"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                                        WindowControl.IrAPantallaAislamientos();
                                    }
                                }
                                else
                                {
                                    FMensaje.Mostrar(Validador.internationalization.TranslateString("ERROR"), Validador.internationalization.TranslateString("Err_ScannerReading_CodesDoNotMatch"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                                    ECod.Text = "";
                                    WindowControl.IrAFLecCodTP();
                                }
                            }
                            break;

                        // Stores the derived code and moves on, as the scanned
                        // TEMPORAL_REPLENISHMENT_SUBORDINATE branch does after its body check.
                        case (int)Operation.TEMPORAL_REPLENISHMENT_SUBORDINATE:
                            {
                                string genCardCode = CodesManager.GetCardCodeFromReadCardCode(ECod.Text);
                                CodesManager.BoxCardCode = genCardCode;
                                WindowControl.IrALectCodTColg();
                            }
                            break;

                    }
                }
            }
            catch (Exception exp)
            {
                // Failures here are only logged; no message is shown and the screen is not
                // reloaded.
                Logger.GetInstance().WriteErrorLog("Error in FLectCodTP. CheckAction: " + exp.Message);
            }
        }

        /// <summary>
        /// Shows the manual reprint code dialog and returns CodesManager.ReprintCutCode on OK;
        /// Cancel and any other dialog result return an empty string, which callers treat as no
        /// code.
        /// </summary>
        private string SetManuallyReprintCode()
        {
            string result = "";
            DialogResult resultManual = FManualReprintCodeCard.Mostrar();
            if (resultManual == DialogResult.OK)
            {
                result = CodesManager.ReprintCutCode;
            }
            else if (resultManual == DialogResult.Cancel)
            {
                result = "";
            }

            return result;
        }

        #endregion

        /// <summary>
        /// On load, clears HasGround, shows a green semaphore and starts its animation; inicializar
        /// later replaces the colour with the semaphore thread's current status.
        /// </summary>
        private void FLectCodTP_Load(object sender, EventArgs e)
        {
            try
            {
                CodesManager.HasGround = false;
                Control.UpdateSemaphoreStatus(this.anmSemaphore, SemaphoreStatus.GREEN);
                this.anmSemaphore.StartAnimation();
            }
            catch (Exception exp) {
                Logger.GetInstance().WriteErrorLog("Error in FLectCodTP_Load: -- >" + exp.Message);
            }
        }

        /// <summary>
        /// Sets translated texts: lblCode reads BoxCard for the nine box-card operations and Card
        /// otherwise, and LLectura gets the barcode prompt in place of its designer text.
        /// </summary>
        public void ApplyLocation()
        {
            switch (Control.Operation)
            {
                case (int)Operation.LOCK_BOXCARD:
                case (int)Operation.UNLOCK_BOXCARD_A:
                case (int)Operation.UNLOCK_BOXCARD_B:
                case (int)Operation.ENDLOCK_BOXCARD_A:
                case (int)Operation.ENDLOCK_BOXCARD_B:
                case (int)Operation.CUT_SUBORDINATE_BOXCARD:
                case (int)Operation.FINISH_SUBORDINATE_BOXCARD_A:
                case (int)Operation.FINISH_SUBORDINATE_BOXCARD_B:
                case (int)Operation.TEMPORAL_REPLENISHMENT_SUBORDINATE:
                    lblCode.Text = Validador.internationalization.TranslateString("BoxCard");
                    break;
                default:
                    lblCode.Text = Validador.internationalization.TranslateString("Card");
                    break;
            }

            LLectura.Text = Validador.internationalization.TranslateString("Process_ProceedToBarcodeReading");
        }

        /// <summary>
        /// Asks the server for insulation position conflicts of a card and, when any come back,
        /// shows them in one information message. One conflict uses the singular text and ends with
        /// a period; several use the plural text with a comma and space after each code, so codes
        /// 12 and 34 give Tarjetas: 12, 34, with the separator after the last one too. Offline or
        /// throwing calls show nothing.
        /// </summary>
        private void CheckDeviceInsulationIssues(long cardId)
        {
            try
            {
                if (NetHelper.GetAndCheckSignalStrength() && NetHelper.CheckForInternetConnection())
                {
                    InsulatingDevicesCutPointIssue[] issues = NetHelper.WebService.CheckInsulatingDeviceConflictFromPDA(cardId);
                    if (issues != null && issues.Length > 0)
                    {
                        string message = "";
                        string separator = "";

                        if (issues.Length == 1)
                        {
                            message = "Existe conflicto de Posición de Aislamiento con la Tarjeta: ";
                            separator = ".";
                        }
                        else if (issues.Length > 1)
                        {
                            message = "Existe conflicto de Posición de Aislamiento con las Tarjetas: ";
                            separator = ", ";
                        }

                        foreach (InsulatingDevicesCutPointIssue issue in issues)
                            message += issue.CardCode + separator;

                        FMensaje.Mostrar(Validador.internationalization.TranslateString("MSG_Info")
                                         , message
                                         , MessageBoxButtons.OK
                                         , FMensaje.FMensajeIcon.Information);
                    }
                }
            }
            catch (Exception exp)
            {

            }
        }

        /// <summary>
        /// Each activation reruns inicializar, then fetches the scanner, subscribes to its scans
        /// and recentres the label and text box; a failure anywhere is logged and the remaining
        /// steps are skipped.
        /// </summary>
        private void FLectCodTP_Activated(object sender, EventArgs e)
        {
            try
            {
                this.inicializar();
                // The scanner is fetched from BarcodeScannerFacade on each activation, and
                // Deactivate terminates it.
                barcodeScanner = BarcodeScannerFacade.GetBarcodeScanner();
                // Scans from here reach ReadCode through barcodeScanner_BarcodeScan.
                barcodeScanner.BarcodeScan += new BarcodeScanner.BarcodeScanEventHandler(barcodeScanner_BarcodeScan);
                Redimension_FLectCodTP(this.pnlMovileCenter, this.lblCode, this.ECod);

            }
            catch (Exception exp)
            {
                Logger.GetInstance().WriteErrorLog("Error in FLectCodTP_Activated: --> " + exp.Message);
            }
        }
        /// <summary>
        /// Centres the text box vertically in the panel and puts the label 33 pixels above it.
        /// Example: a panel 98 high and a text box 26 high give txt.Top = 49 - 13 = 36 and lbl.Top
        /// = 49 - (33 + 13) = 3.
        /// </summary>
        private void Redimension_FLectCodTP(Panel pnl, Label lbl, TextBox txt)
        {

            int _alto = pnl.Height;

            lbl.Top = ((pnl.Height) / 2) - (33 + (txt.Height / 2));
            txt.Top = (_alto / 2) - (txt.Height / 2);

        }
        /// <summary>
        /// Undoes Activated: unsubscribes from the semaphore first, then terminates the scanner; if
        /// activation failed before the scanner was assigned, the resulting null reference is
        /// caught and logged.
        /// </summary>
        private void FLectCodTP_Deactivate(object sender, EventArgs e)
        {
            try
            {
                this.Finalizar();
                barcodeScanner.Terminate();
            }
            catch (Exception exp) {
                Logger.GetInstance().WriteErrorLog("Error in FLectCodTP_Deactivate: --> " + exp.Message);
            }
        }

        /// <summary>
        /// Scanner data is trimmed before ReadCode, so surrounding whitespace never reaches the
        /// body checks or lookups.
        /// </summary>
        void barcodeScanner_BarcodeScan(object sender, BarcodeScannerEventArgs e)
        {
            this.ReadCode(e.Data.Trim());
        }

        /// <summary>
        /// Toggles the Windows CE soft input panel; inicializar checks the same Enabled flag to
        /// keep manual mode while the panel is open.
        /// </summary>
        private void ShowKeyboard_Click(object sender, EventArgs e)
        {
            if (inputSysKeyb.Enabled)
                inputSysKeyb.Enabled = false;
            else
                inputSysKeyb.Enabled = true;
        }

        /// <summary>
        /// Switches the shared operation to CUT_GROUND_CARD and opens the ground cards screen;
        /// ReadCode has no case for that operation.
        /// </summary>
        private void btn_AddGrounds_Click(object sender, EventArgs e)
        {
            Control.Operation = (int)Operation.CUT_GROUND_CARD;
            WindowControl.IrAFlectGroundCards();
        }
    }
}
