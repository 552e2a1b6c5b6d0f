/*
 * Drives the handheld's main menu screen: six image buttons and an actions context menu lead to
 * other screens through WindowControl, while a footer shows operator, plant, card count, battery,
 * signal strength, connection icon and a semaphore animation. Live footer data arrives as events
 * from SemaphoreThread, ConnectionThread and DBManager; the form subscribes to them in Activated
 * and removes them in Deactivate, so updates reach it only while it is the active form. Handlers
 * raised on other threads are marshalled onto the UI thread with Invoke before touching controls.
 * Actions that change user, view or exit first block until the return and download threads report
 * finished.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using SICRET_PDA.DB;
using System.Threading;
using System.IO;
using SICRET_PDA.Properties;

namespace SICRET_PDA
{
    /// <summary>
    /// Application main view class
    /// </summary>
    public partial class FPrincipalNuevo : Form, ILocalizable
    {

        /// <summary>
        /// Application Main View Constructor
        /// </summary>
        public FPrincipalNuevo()
        {
            // The debug messages bracket construction so a hang inside InitializeComponent,
            // ApplyLocation or the battery read can be located.
            Control.ShowDebugMessage("Principal Nuevo");
            InitializeComponent();
            // Registered on the whole AppDomain, so exceptions left unhandled anywhere in the
            // process end up in OnUnhandledException, not just those from this form.
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(OnUnhandledException);
            // Labels and menu captions are translated once here; InitializeComponent must run
            // first because this writes to the controls it creates.
            ApplyLocation();

            // Seeds the battery bar before any BatteryLevelChangedEvent arrives, since those
            // events are only subscribed in Activated.
            int batteryLevel = ConnectionThread.GetInstance().BatteyLevel();
            int batteryLevelPixelWidth = Config.pdaModel == PDAModels.SECOND_MODEL ? 40 : 20;
            // Integer arithmetic with level as a percentage: on SECOND_MODEL a level of 73 gives
            // (40 * 73) / 100 = 29 pixels, on other models (20 * 73) / 100 = 14.
            pnlBatteryIndicator.Width = (batteryLevelPixelWidth * batteryLevel) / 100;


            Control.ShowDebugMessage("Principal Nuevo inicializado");
        }

        /// <summary>
        /// Handles an Unhandled Exception
        /// </summary>
        /// <param name="sender">Sender Object</param>
        /// <param name="e">Event Arguments</param>
        static void OnUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // Logs the stack trace first, then the inner exception's full text when present, and
            // only then shows the alert, so the log is written even if the dialog cannot be shown.
            Exception ex = (Exception)e.ExceptionObject;
            Logger.GetInstance().WriteErrorLog(ex.StackTrace.ToString());
            if (ex.InnerException != null)
            {
                Logger.GetInstance().WriteErrorLog(ex.InnerException.ToString());
            }
            FMensaje.Mostrar(Validador.internationalization.TranslateString("MSG_Alert"), "Error Critico de Comunicación con el Servidor. La aplicación se va a reiniciar.", MessageBoxButtons.OK, FMensaje.FMensajeIcon.Exclamation);
        }

        #region SemaphoreThread Event Consumers

        /// <summary>
        /// Recieves a Semaphore Event
        /// </summary>
        /// <param name="i">New Semaphore Status</param>
        public void ReceiveEvent(SemaphoreStatus i)
        {
            // Reports the current stored card count through DBManager on every semaphore change,
            // then redraws the semaphore animation for the new status.
            DBManager.GetInstance().SendEventCount(DBManager.GetInstance().NumberOfCards());
            Control.UpdateSemaphoreStatus(this.anmSemaphore, i);
        }

        /// <summary>
        /// Receives an event sent when connectivity status is changed
        /// </summary>
        /// <param name="i">New connectivity status</param>
        public void ReceiveEventConnection(int i)
        {
            // Passes the status straight to ChangeImage, which does its own InvokeRequired check,
            // so this is safe to call from the connection thread.
            ChangeImage(i);
        }

        /// <summary>
        /// Receives an event sent when cards count is changed
        /// </summary>
        /// <param name="i">New card count</param>
        public void ReceiveEventCount(int i)
        {
            // Invoke is used unconditionally, so this must be called from a thread other than the
            // UI one or with a created handle; ChangeCount then runs on the UI thread.
            this.Invoke(new CountChange(ChangeCount), new object[] { i });
        }

        /// <summary>
        /// Receives an event sent when the battery level is changed
        /// </summary>
        /// <param name="level">The new battery level</param>
        public void ReceiveEventBattery(int level)
        {
            // Marshals to the UI thread because ChangeBattery resizes pnlBatteryIndicator
            // directly.
            this.Invoke(new BatteryChange(ChangeBattery), new object[] { level });
        }

        /// <summary>
        /// Receives an event sent when the signal strenght level is changed
        /// </summary>
        /// <param name="level">The new signal strenght level</param>
        public void ReceiveEventSignalStrenght(int level)
        {
            // Updates the dBm label, then recomputes the connection icon, since a signal change
            // can move the status between 0 and 1.
            ChangeSignalStrenght(level);
            ChangeImage(CheckConnectionStatus());
        }

        #endregion

        #region Modify Control Properties

        //Delegates to allow crossthread invokes
        delegate void BatteryChange(int value);
        /// <summary>
        /// Each delegate matches the int-taking UI method it is used to Invoke, letting background
        /// event threads reach the controls.
        /// </summary>
        delegate void CountChange(int value);
        delegate void ImageChange(int value);
        delegate void SignalStrenghtChange(int value);

        /// <summary>
        /// Changes the battery indicator width to match battery level
        /// </summary>
        /// <param name="level"></param>
        public void ChangeBattery(int level)
        {
            // Same width formula as the constructor: 40 pixels at 100% on SECOND_MODEL, 20
            // elsewhere, scaled by level / 100 with truncation.
            int batteryLevelPixelWidth = Config.pdaModel == PDAModels.SECOND_MODEL ? 40 : 20;
            pnlBatteryIndicator.Width = (batteryLevelPixelWidth * level) / 100;
            // Stores the level on the ConnectionThread singleton so the last known value is kept
            // outside this form.
            ConnectionThread.GetInstance().LastBattery = level;
        }

        /// <summary>
        /// Changes the signal strenght label, shows it or not depending on the signal and connection status
        /// </summary>
        /// <param name="level"></param>
        public void ChangeSignalStrenght(int level)
        {
            // Re-enters itself through Invoke when called off the UI thread, so the label work
            // below always runs on the UI thread.
            if (this.InvokeRequired)
            {
                this.Invoke(new SignalStrenghtChange(ChangeSignalStrenght), level);
            }
            else if (Config.pdaModel == PDAModels.SECOND_MODEL)
            {
                //Check for ethenet connected to hide signal strenght
                //Dont show signal strenght id its 0, we dont have connection
                if (level != 0 && !NetHelper.IsEthernetConnected())
                {
                    // Example: level -87 with no Ethernet shows "-87 dBm"; level 0 or an Ethernet
                    // link hides the label instead.
                    lblSignalStrenght.Text = level + " dBm";
                    lblSignalStrenght.Visible = true;
                }
                else
                {
                    lblSignalStrenght.Visible = false;
                }

                // The last signal value is recorded only on SECOND_MODEL; other models just hide
                // the label and store nothing.
                ConnectionThread.GetInstance().LastSignalStrength = level;
            }
            else
            {
                lblSignalStrenght.Visible = false;
            }
        }

        /// <summary>
        /// Changes the label with the number of cards
        /// </summary>
        /// <param name="count"></param>
        public void ChangeCount(int count)
        {
            // The count argument is not used; Control.UpdateCardsLabel fills the label from its
            // own source.
            Control.UpdateCardsLabel(lblNumberOfCards);
        }

        /// <summary>
        /// Changes a Picture to Open/Close State
        /// </summary>
        public void ChangeImage(int imageType)
        {
            // Marshals itself onto the UI thread the same way ChangeSignalStrenght does, because
            // it is called from connection and signal events.
            if (this.InvokeRequired)
            {
                this.Invoke(new ImageChange(ChangeImage), new object[] { imageType });
            }
            else
            {
                try
                {
                    // Branches are ordered so Ethernet wins over Wi-Fi and Wi-Fi over phone when
                    // several links report connected; imageType is 1 only when
                    // CheckConnectionStatus saw both the signal and internet checks pass.
                    if (imageType == 0 && NetHelper.IsEthernetConnected())
                    {
                        pictureCon.Image = Properties.Resources.net_off;
                        lblSignalStrenght.Visible = false;
                    }
                    else if (imageType == 0 && (NetHelper.IsWifiConnected() || NetHelper.IsPhoneConnected()))
                    {
                        // Status 0 with a wireless or phone link shows the no-connection icon and
                        // hides the dBm label, since there is no usable signal to report.
                        pictureCon.Image = Properties.Resources.No_Connection_Icon;
                        lblSignalStrenght.Visible = false;
                    }
                    else if (imageType == 1 && NetHelper.IsEthernetConnected())
                    {
                        pictureCon.Image = Properties.Resources.net_on;
                    }
                    else if (imageType == 1 && NetHelper.IsWifiConnected())
                    {
                        pictureCon.Image = Properties.Resources.Wifi_Connection_Icon;
                    }
                    else if (imageType == 1 && NetHelper.IsPhoneConnected())
                    {
                        // Only the phone branch makes the signal label visible; Ethernet and Wi-Fi
                        // leave its visibility as it was.
                        pictureCon.Image = Properties.Resources._3G_Connection_Icon;
                        lblSignalStrenght.Visible = true;
                    }
                    else
                    {
                        // Reached when no link type matches or imageType is neither 0 nor 1,
                        // falling back to the no-connection icon.
                        pictureCon.Image = Properties.Resources.No_Connection_Icon;
                        lblSignalStrenght.Visible = false;
                    }

                    // Records the status last applied to the icon on the ConnectionThread
                    // singleton; skipped when a NetHelper call throws.
                    ConnectionThread.GetInstance().LastConnectionStatus = imageType;
                }
                catch (Exception ex)
                {
                    // Any failure while probing links is shown to the user and the icon falls back
                    // to net_off, so the previous icon is not left in place.
                    string errorMsg = ex.Message;
                    FMensaje.Mostrar(Validador.internationalization.TranslateString("Error"), ex.Message, MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                    pictureCon.Image = Properties.Resources.net_off;
                }
            }
        }

        #endregion

        #region Managed Code

        /// <summary>
        /// Me daspoja por si acaso
        /// </summary>
        /// <param name="disposing">Object Is Disposing</param>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        private void FPrincipalNuevo_Load(object sender, EventArgs e)
        {
            // Starts the semaphore on GREEN when the form first loads; real status arrives later
            // through ReceiveEvent once Activated subscribes.
            Control.UpdateSemaphoreStatus(this.anmSemaphore, SemaphoreStatus.GREEN);
            this.anmSemaphore.StartAnimation();
        }

        private void miChangeUser_Click(object sender, EventArgs e)
        {
            iniciarCambioUsuario();
        }

        private void miExit_Click(object sender, EventArgs e)
        {
            salir();
        }

        private void miLECOBA_Click(object sender, EventArgs e)
        {
            // A new FLECOBA instance is created on every click and shown modelessly.
            FLECOBA fLECOBA = new FLECOBA();
            fLECOBA.Show();
        }

        /// <summary>
        /// Initializes the screen, sets the names of current staff, updates semaphore status
        /// </summary>
        public void inicializar()
        {
            // Runs on every activation, so operator plate number, plant code and role-based menu
            // state follow changes made on other screens.
            lblOperatorName.Text = Validador.CurrentStaff.PlateNumber;
            lblCurrentPlant.Text = Validador.CurrentPlant.Code;

            //Hide this controls if role is B
            miBoxesView.Enabled = Validador.CanSwitchViewsPDA;

            // Update panel only for ADMIN or COORD
            if (!Validador.admin && !Validador.isCoord)
            {
                // Version update is allowed only when the user is admin or coordinator; everyone
                // else gets it disabled.
                miUpdate.Enabled = false;
            }
            else
            {
                miUpdate.Enabled = true;
            }
        }

        public void ApplyLocation()
        {
            // Window title is fixed; only the translated keys below change with language.
            // miUpdate, miConfigEdit and the image buttons are not assigned here and keep their
            // designer text.
            this.Text = "SICRET-PDA";
            lbUsuario.Text = Validador.internationalization.TranslateString("Main_User");
            lblAppVersion.Text = Validador.internationalization.TranslateString("Main_Version");
            lblCards.Text = Validador.internationalization.TranslateString("Cards");

            btnActions.Text = Validador.internationalization.TranslateString("B1_Actions");
            miLecoba.Text = Validador.internationalization.TranslateString("B1_ApplyPower");
            miChangeUser.Text = Validador.internationalization.TranslateString("B1_ChangeUser");
            miChangePlant.Text = Validador.internationalization.TranslateString("B1_ChangePlant");
            miExit.Text = Validador.internationalization.TranslateString("B1_Exit");
            miSynchronize.Text = Validador.internationalization.TranslateString("B1_Synchronize");

            miBoxesView.Text = Validador.internationalization.TranslateString("BoxesView");
            miCheckTeamBox.Text = Validador.internationalization.TranslateString("CheckTeamBox");
            miGenerationChecks.Text = Validador.internationalization.TranslateString("GenerationChecks");
        }

        private void iniciarCorte()
        {
            // Control.Operation is set before navigation so the screen opened by IrAFLecCodTP runs
            // as a cut; btnTemporalReplenishment_Click reuses the same screen with a different
            // operation.
            Control.Operation = (int)Operation.CUT;

            WindowControl.IrAFLecCodTP();
        }

        private void iniciarReposición()
        {
            // Same pattern as iniciarCorte, but marked as replenishment and routed to a different
            // reading screen.
            Control.Operation = (int)Operation.REPLENISHMENT;

            WindowControl.IrALectCodTColg();
        }

        private void mostrarEstadoTarjetas()
        {
            // The wait cursor covers only construction and Show of FRequestFilter, since Show
            // returns without waiting for the form to close.
            Control.WaitCursor(true);
            new FRequestFilter().Show();
            Control.WaitCursor(false);
        }

        private void iniciarCambioUsuario()
        {
            DialogResult response = FMensaje.Mostrar(Validador.internationalization.TranslateString("Control_ChangeUser"), Validador.internationalization.TranslateString("Control_DoYouReallyWantToChangeUser"), MessageBoxButtons.YesNo, FMensaje.FMensajeIcon.Question);

            if (response == DialogResult.Yes)
            {
                // Background return and download threads are allowed to finish before the login
                // screen is reinitialised and brought forward for the next user.
                WaitForDownloadOrReturn();
                Control.login.inicializar();
                Control.login.Show();
                Control.login.Activate();
            }
        }

        #endregion

        private void miChangeCulture_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Waits while some action run into other thread
        /// </summary>
        public void WaitForDownloadOrReturn()
        {
            try
            {
                // Detaches the card-count handler before waiting, so count events raised while the
                // background threads finish do not reach this form.
                DBManager.GetInstance().CardsCountChangedEvent -= ReceiveEventCount;
                // Returns are always awaited before downloads; each wait polls the shared finished
                // flag every 1500 ms and blocks the calling thread, which is the UI thread when
                // reached from menu handlers.
                if (!Control.ReturnThreadFinished)
                {
                    Control.ShowDebugMessage("Esperando por la devolución de cajas");
                    Control.WaitCursor(true);
                    // Raising the thread priority is best effort; if it throws, only a debug
                    // message is shown and the wait still goes ahead.
                    try { Control.ReturnThread.Priority = System.Threading.ThreadPriority.Highest; }
                    catch (Exception ex) { Control.ShowDebugMessage(ex.Message); }
                    while (!Control.ReturnThreadFinished)
                    {
                        Thread.Sleep(1500);
                    }
                    Control.WaitCursor(false);
                    Control.ShowDebugMessage("Finalizada la devolución de cajas.");
                }

                if (!Control.DownloadThreadFinished)
                {
                    Control.ShowDebugMessage("Esperando por la descarga de cajas");
                    Control.WaitCursor(true);
                    try { Control.DownloadThread.Priority = System.Threading.ThreadPriority.Highest; }
                    catch (Exception ex) { Control.ShowDebugMessage(ex.Message); }
                    while (!Control.DownloadThreadFinished)
                    {
                        Thread.Sleep(1500);
                    }
                    Control.WaitCursor(false);
                    Control.ShowDebugMessage("Finalizada la descarga de cajas");
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged and swallowed, so callers such as salir and
                // iniciarCambioUsuario continue as if the wait had completed.
                Logger.GetInstance().WriteErrorLog("Error in WaitForDownloadOrReturn--> " + ex.Message);
            }
        }

        /// <summary>
        /// Exits the application
        /// </summary>
        private void salir()
        {
            // Nothing is torn down unless the user confirms exit.
            if (Control.AskForExitConfirmation())
            {
                // The database is closed only after background return and download threads have
                // finished, so they are not left working against a closed DBManager.
                WaitForDownloadOrReturn();

                // run.dyj is a path relative to the working directory; it is removed before the
                // rest of the shutdown.
                File.Delete("run.dyj");

                DBManager.GetInstance().Close();
                try
                {
                    // Errors while closing the socket are ignored so that forms and the login
                    // window are still closed.
                    if (Validador.SocketServer != null)
                    {
                        Validador.SocketServer.closeSocket();
                    }
                }
                catch (Exception) { }


                // Other windows are closed first, then this form, then the login form through
                // Control.CloseLogin.
                WindowControl.CloseForms();
                this.Close();
                Control.CloseLogin();
            }
        }

        private void btnActions_Click(object sender, EventArgs e)
        {
            // Pops the actions menu anchored at the button's top-left corner; cmsActions holds ten
            // items, and miChangeCulture is not among them.
            this.cmsActions.Show(this.btnActions, new Point(0, 0));
        }

        private void miConfig_Click(object sender, EventArgs e)
        {
            Control.WaitCursor(true);

            // Both checks must pass and && short-circuits, so the internet check is skipped when
            // the signal check fails.
            if (NetHelper.GetAndCheckSignalStrength() && NetHelper.CheckForInternetConnection())
            {
                new FConfigQuickFilter().Show();
                Control.WaitCursor(false);
            }
            else
            {
                Control.WaitCursor(false);
                FMensaje.Mostrar(Validador.internationalization.TranslateString("MSG_Info"), Validador.internationalization.TranslateString("InternetConnectionRequiredToSync"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Information);
            }
        }

        private void btnDownloadCards_Click(object sender, EventArgs e)
        {
            Control.WaitCursor(true);

            // Internet is checked before signal here, the reverse of the menu handlers; the
            // card-count handler is detached before the download filter form opens.
            if (NetHelper.CheckForInternetConnection() && NetHelper.GetAndCheckSignalStrength())
            {
                DBManager.GetInstance().CardsCountChangedEvent -= ReceiveEventCount;

                new FFiltrosDescarga().Show();
                Control.WaitCursor(false);
            }
            else
            {
                Control.WaitCursor(false);
                FMensaje.Mostrar(Validador.internationalization.TranslateString("MSG_Info"), Validador.internationalization.TranslateString("InternetConnectionRequiredToDownloadRequest"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Information);
            }
        }

        private void btnSendBack_Click(object sender, EventArgs e)
        {
            // Returns only open when the local store holds at least one card; otherwise an info
            // message is shown and WindowControl.IrAPrincipal is called.
            if (DBManager.GetInstance().NumberOfCards() > 0)
            {
                Control.WaitCursor(true);
                DBManager.GetInstance().CardsCountChangedEvent -= ReceiveEventCount;
                new FSendCardsBack().Show();
            }
            else
            {
                FMensaje.Mostrar(Validador.internationalization.TranslateString("MSG_Info"), Validador.internationalization.TranslateString("NoCardsToSendBack"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Information);
                WindowControl.IrAPrincipal();
            }
            // Runs on both branches, so the wait cursor set when FSendCardsBack opens is cleared
            // once Show returns.
            Control.WaitCursor(false);

        }

        private void btnCardsReview_Click(object sender, EventArgs e)
        {
            // The count handler is detached before the filter form opens, matching the other
            // screens that leave this form.
            DBManager.GetInstance().CardsCountChangedEvent -= ReceiveEventCount;
            mostrarEstadoTarjetas();
        }

        private void miChangePlant_Click(object sender, EventArgs e)
        {
            new FPlantChange().Show();
        }

        #region Form Show / Hide Events

        private void FPrincipalNuevo_Deactivate(object sender, EventArgs e)
        {
            // Mirrors Activated: each subscription made there is removed here, and
            // PrincipalVisible tells other code the main screen is no longer in front.
            Control.PrincipalVisible = false;
            SemaphoreThread.GetInstance().SemaphoreStatusChangedEvent -= ReceiveEvent;
            // Removing a freshly constructed delegate works because delegate equality compares
            // target and method, so it matches the handler added in Activated.
            ConnectionThread.GetInstance().ConnectionStatusChangedEvent -= new ConnectionThread.ConnectionStatusChanged(ReceiveEventConnection);
            DBManager.GetInstance().CardsCountChangedEvent -= ReceiveEventCount;
            ConnectionThread.GetInstance().BatteryLevelChangedEvent -= ReceiveEventBattery;
            ConnectionThread.GetInstance().SignalStrengthChangedEvent -= new ConnectionThread.SignalStrenghtLevelChanged(ReceiveEventSignalStrenght);

        }

        private void FPrincipalNuevo_Activated(object sender, EventArgs e)
        {
            // Role-dependent menu state and footer labels are refreshed before the event
            // subscriptions below start delivering updates.
            inicializar();
            ActivityMonitor.NotifyAction();
            Control.PrincipalVisible = true;
            SemaphoreThread.GetInstance().SemaphoreStatusChangedEvent += ReceiveEvent;
            ConnectionThread.GetInstance().ConnectionStatusChangedEvent += ReceiveEventConnection;
            DBManager.GetInstance().CardsCountChangedEvent += ReceiveEventCount;
            ConnectionThread.GetInstance().BatteryLevelChangedEvent += ReceiveEventBattery;
            ConnectionThread.GetInstance().SignalStrengthChangedEvent += ReceiveEventSignalStrenght;
            // Pulls the current semaphore status at once, without waiting for the next change
            // event; this also sends the current card count through DBManager.
            ReceiveEvent(SemaphoreThread.GetInstance().SemaphoreStatus);

            //Check for model with signal strenght
            if (Config.pdaModel == PDAModels.SECOND_MODEL)
            {
                int signalStrength = 0;
                // The signal value is read only while Wi-Fi or phone is connected; with Ethernet
                // or no link it stays 0 and the label is hidden.
                if (NetHelper.IsWifiConnected() || NetHelper.IsPhoneConnected())
                {
                    signalStrength = ConnectionThread.GetInstance().NewSignalStrenght;
                }

                if (signalStrength != 0)
                {
                    lblSignalStrenght.Text = signalStrength + " dBm";
                    lblSignalStrenght.Visible = true;
                }
                else
                {
                    lblSignalStrenght.Visible = false;
                }
            }
            else
            {
                lblSignalStrenght.Visible = false;
            }
            // Connection status is probed synchronously on activation so the icon is correct even
            // if no connection event has arrived yet.
            ReceiveEventConnection(CheckConnectionStatus());


            Control.UpdateCardsLabel(lblNumberOfCards);

            // Centres the button block each time the form activates, after docking has settled the
            // container size.
            Redimension_FPrincipalNuevo(pnlBtnContainer, pnlReLocation);
        }

        private void Redimension_FPrincipalNuevo(Panel pnlC, Panel pnlR)
        {
            //Nuevas coordenadas para el panel que va colocado dentro del panel de botonera
            //En base a estas coordenadas se determinan las nuevas para los botones
            int newY = (pnlC.Height - pnlR.Height) / 2;
            // Centring by halving the free space: with the designer sizes 240x193 and 230x178 this
            // gives X = 10 / 2 = 5 and Y = 15 / 2 = 7, the odd pixel being dropped by integer
            // division.
            int newX = (pnlC.Width - pnlR.Width) / 2;
            Point reLocation_Controller = new Point(newX, newY);
            pnlR.Location = reLocation_Controller;
        }


        #endregion

        private void miSynchronize_Click(object sender, EventArgs e)
        {
            if (NetHelper.GetAndCheckSignalStrength() && NetHelper.CheckForInternetConnection())
            {
                // Sync runs on a separate thread through SemaphoreThread.DelegateInvoke(null), and
                // the confirmation message is shown from that thread once it returns.
                Thread syncThread = new Thread(new ThreadStart(delegate
                    {
                        SemaphoreThread.GetInstance().DelegateInvoke(null);
                        Control.WaitCursor(false);
                        FMensaje.Mostrar(Validador.internationalization.TranslateString("MSG_Info"), Validador.internationalization.TranslateString("Sync_Ok"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.OK);
                    }
                ));
                syncThread.Start();
            }
            else
            {
                Control.WaitCursor(false);
                FMensaje.Mostrar(Validador.internationalization.TranslateString("MSG_Info"), Validador.internationalization.TranslateString("InternetConnectionRequiredToSync"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Information);
            }
        }

        private void pictureCon_Click(object sender, EventArgs e)
        {
            try
            {
                // First refreshes the dBm label from the latest value; any error doing so is
                // ignored so the sync below still runs.
                int signalStrength = ConnectionThread.GetInstance().NewSignalStrenght;
                ChangeSignalStrenght(signalStrength);
            }
            catch (Exception)
            {
            }

            

            // Tapping the connection icon then starts the same background sync as the Synchronize
            // menu item, under the same signal and internet checks.
            if (NetHelper.GetAndCheckSignalStrength() && NetHelper.CheckForInternetConnection())
            {
                Thread syncThread = new Thread(new ThreadStart(delegate
                {
                    SemaphoreThread.GetInstance().DelegateInvoke(null);
                    Control.WaitCursor(false);
                    FMensaje.Mostrar(Validador.internationalization.TranslateString("MSG_Info"), Validador.internationalization.TranslateString("Sync_Ok"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.OK);
                }
                ));
                syncThread.Start();
            }
            else
            {
                Control.WaitCursor(false);
                FMensaje.Mostrar(Validador.internationalization.TranslateString("MSG_Info"), Validador.internationalization.TranslateString("InternetConnectionRequiredToSync"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Information);
            }

        }

        private void menuItem1_Click(object sender, EventArgs e)
        {
            // Wired to the "Actualizar" item, whose enabled state inicializar restricts to admin
            // and coordinator users.
            Validador.UpdateVersionIfPosible(true);
        }

        private void miBoxesView_Click(object sender, EventArgs e)
        {
            try
            {
                // The view switch only happens after a Yes answer; it then waits for background
                // threads before changing any state.
                DialogResult response = FMensaje.Mostrar(Validador.internationalization.TranslateString("Control_ChangeView"), Validador.internationalization.TranslateString("Control_DoYouReallyWantToChangeView"), MessageBoxButtons.YesNo, FMensaje.FMensajeIcon.Question);

                if (response == DialogResult.Yes)
                {
                    WaitForDownloadOrReturn();
                    // The new view is set in memory, saved as the staff member's last mode,
                    // cut-view windows are closed, and only then is the main screen reopened and
                    // UpdateThunder called.
                    Validador.CurrentView = ApplicationViews.BOXES;
                    DBManager.GetInstance().UpdateStaffLastMode(Validador.CurrentStaff.Id, ApplicationViews.BOXES);
                    WindowControl.CloseCutsViewWindows();
                    Validador.ReturnInformationOtherView();

                    DBManager.GetInstance().SetLastAppViewOnPlant();
                    WindowControl.IrAPrincipal();

                    WindowControl.UpdateThunder();

                }
            }
            catch (Exception ex)
            {
                // Failures are only logged; the user gets no message and the view state may be
                // partly switched.
                Logger.GetInstance().WriteErrorLog("Error in miBoxesView_Click --> " + ex.Message);
            }
        }

        private void miCheckTeamBox_Click(object sender, EventArgs e)
        {
            try
            {
                if (NetHelper.GetAndCheckSignalStrength() && NetHelper.CheckForInternetConnection())
                {
                    // Both menu items open the same WindowControl.GoToCheckGeneration screen;
                    // Control.Operation, set just before, is what tells them apart.
                    Control.Operation = (int)Operation.CHECK_TEAMBOX_STATUS;
                    WindowControl.GoToCheckGeneration();
                }
                else
                {
                    FMensaje.Mostrar(Validador.internationalization.TranslateString("MSG_Info"), Validador.internationalization.TranslateString("InternetConnectionRequiredToDownloadRequest"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Information);
                }
            }
            catch (Exception ex)
            {
                Logger.GetInstance().WriteErrorLog("Error in miCheckTeamBox_Click_Click --> " + ex.Message);
            }
        }

        private void miGenerationChecks_Click(object sender, EventArgs e)
        {
            try
            {
                if (NetHelper.GetAndCheckSignalStrength() && NetHelper.CheckForInternetConnection())
                {
                    Control.Operation = (int)Operation.GENERATION_CHECKS;
                    WindowControl.GoToCheckGeneration();
                }
                else
                {
                    FMensaje.Mostrar(Validador.internationalization.TranslateString("MSG_Info"), Validador.internationalization.TranslateString("InternetConnectionRequiredToDownloadRequest"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Information);
                }
            }
            catch (Exception ex)
            {
                Logger.GetInstance().WriteErrorLog("Error in miCheckTeamBox_Click_Click --> " + ex.Message);
            }
        }



        private int CheckConnectionStatus()
        {
            int connStatus = 0;
            // Returns 1 only when both the signal check and the internet check pass, 0 otherwise;
            // this is the imageType that ChangeImage expects.
            if (NetHelper.GetAndCheckSignalStrength() && NetHelper.CheckForInternetConnection())
            {
                connStatus = 1;
            }
            else
            {
                connStatus = 0;
            }

            return connStatus;
        }

        private void btnTemporalReplenishment_Click(object sender, EventArgs e)
        {
            // Reuses the cut reading screen with a temporary-replenishment operation set first.
            Control.Operation = (int)Operation.TEMPORAL_REPLENISHMENT;
            WindowControl.IrAFLecCodTP();
        }

        private void miConfigEdit_Click(object sender, EventArgs e)
        {
            WindowControl.GoToEditConfiguration();
        }

        private void scIsolations_Click(object sender, EventArgs e)
        {
            // Each image button just navigates through WindowControl; no connectivity or card
            // checks are made here.
            WindowControl.IrAPantallaAislamientos();
        }

        private void scGrounds_Click(object sender, EventArgs e)
        {
            WindowControl.IrAMainGroundForm();
        }

        private void scSubordinated_Click(object sender, EventArgs e)
        {
            WindowControl.IrAPantallaSubordinados();
        }

        private void scQuerys_Click(object sender, EventArgs e)
        {
            WindowControl.IrAPantallaConsultas();
        }

        private void scDownloads_Click(object sender, EventArgs e)
        {
            Control.WaitCursor(true);

            // Same flow as btnDownloadCards_Click: internet then signal check, detach the count
            // handler, and open the download filter form.
            if (NetHelper.CheckForInternetConnection() && NetHelper.GetAndCheckSignalStrength())
            {
                DBManager.GetInstance().CardsCountChangedEvent -= ReceiveEventCount;
                new FFiltrosDescarga().Show();
                Control.WaitCursor(false);
            }
            else
            {
                Control.WaitCursor(false);
                FMensaje.Mostrar(Validador.internationalization.TranslateString("MSG_Info"), Validador.internationalization.TranslateString("InternetConnectionRequiredToDownloadRequest"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Information);
            }
        }

        private void scReturns_Click(object sender, EventArgs e)
        {
            // Same flow as btnSendBack_Click, except that when there are no cards it only shows
            // the message and does not call IrAPrincipal.
            if (DBManager.GetInstance().NumberOfCards() > 0)
            {
                Control.WaitCursor(true);
                DBManager.GetInstance().CardsCountChangedEvent -= ReceiveEventCount;
                new FSendCardsBack().Show();
            }
            else
            {
                FMensaje.Mostrar(Validador.internationalization.TranslateString("MSG_Info"), Validador.internationalization.TranslateString("NoCardsToSendBack"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Information);
            }
            Control.WaitCursor(false);  
        }
    }
}
