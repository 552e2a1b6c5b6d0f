/*
 * Shows the ground-card menu screen. Each of its four buttons stores an operation code in the
 * shared Control.Operation and opens the same card-reading screen through
 * WindowControl.IrAFlectGroundCards, so that screen tells the four cases apart only by that code.
 * While the form is in front, it subscribes to SemaphoreThread status changes and repaints the
 * semaphore animation. When another window takes focus, it drops the subscription. Tapping the
 * semaphore checks signal and internet access, then runs a data request on a worker thread and
 * shows a result message.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace SICRET_PDA
{
    public partial class FPrincipalTierras : Form, ILocalizable
    {
        #region Delegados
        private delegate void SignalStrenghtChange(int value);
        #endregion

        #region Constructor
        public FPrincipalTierras()
        {
            // ApplyLocation must run after InitializeComponent because it writes to lblAppVersion,
            // which is null until the designer code creates it.
            InitializeComponent();
            ApplyLocation();
        }
        #endregion

        #region Suscripciones a Eventos
        /// <summary>
        /// Recibimos el evento del cambio de color del semáforo.
        /// Repintamos el semáforo con el nuevo color.
        /// </summary>
        public void ReceiveEvent(SemaphoreStatus data)
        {
            // Reached in two ways: through the SemaphoreThread status-changed event while the form
            // is active, and directly from the Activated handler to show the current status.
            Control.UpdateSemaphoreStatus(anmSemaphore, data);
        }
        #endregion

        #region Eventos del formulario
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        private void FPrincipalTierras_Load(object sender, EventArgs e)
        {
            // GREEN is only a starting colour for the animation; the real status pushed in the
            // Activated handler replaces it.
            try
            {
                // Show current status
                Control.UpdateSemaphoreStatus(anmSemaphore, SemaphoreStatus.GREEN);
                //Iniciamos la animación.
                anmSemaphore.StartAnimation();
            }
            catch (Exception ex)
            {
                Logger.GetInstance().WriteErrorLog("Error in FPrincipalTierras_Load: -- >" + ex.Message);
            }
        }


        // Aplicar las traducciones
        public void ApplyLocation()
        {
            // Cambiar el nombre de la ventana
            this.Text = "SICRET-PDA";
            // Replaces the designer placeholder "v0.0" with the translated Main_Version text.
            lblAppVersion.Text  = Validador.internationalization.TranslateString("Main_Version") ;

        }

        /// <summary>
        /// Configura el entorno para operar en modo TIERRAS. Activando el control de corte.
        /// </summary>
        private void iniciarCorte()
        {
            // The operation code must be set before navigating, because the next screen reads its
            // mode from Control.Operation.
            Control.Operation = (int)Operation.CUT;
            WindowControl.IrAFLecCodTP();
        }
        /// <summary>
        /// Configura el entorno para operar en modo REPOSICIÓN.
        /// </summary>
        private void iniciarReposición()
        {
            Control.Operation = (int)Operation.REPLENISHMENT;
            WindowControl.IrALectCodTColg();
        }
        /// <summary>
        /// Mostramos la lista de las tarjetas de tierra en las que queremos aplicar los filtros necesarios.
        /// </summary>
        private void mostrarEstadoTarjetas()
        {
            // The wait cursor covers only the construction of the filter form; Show does not
            // block, so the cursor is cleared as soon as the form is displayed.
            Control.WaitCursor(true);
            FRequestFilter filterForm = new FRequestFilter();

            filterForm.Show();
            Control.WaitCursor(false);
        }

        private void FPrincipalTierras_Deactivate(object sender, EventArgs e)
        {
            try
            {
                // Pairs with the Activated handler: the form is marked hidden and stops receiving
                // semaphore updates while another window is in front.
                Control.PrincipalVisible = false;
                // Unsubscribe event
                SemaphoreThread.GetInstance().SemaphoreStatusChangedEvent -= ReceiveEvent;
            }
            catch (Exception ex)
            {
                Logger.GetInstance().WriteErrorLog("Error in FPrincipalTierras_Deactivate: --> " + ex.Message);
            }
        }

        private void FPrincipalTierras_Activated(object sender, EventArgs e)
        {
            try
            {
                // Reports user activity each time this form returns to the front.
                ActivityMonitor.NotifyAction(); //Inicio de actividad.

                //Ajustamos los paneles al tamaño
                Redimension_FPrincipalTierras(pnlController, pnlReLocation);

                // The handler is added on every activation and removed on every deactivation,
                // which keeps at most one subscription while the form alternates.
                Control.PrincipalVisible = true;
                //Suscription to event.
                SemaphoreThread.GetInstance().SemaphoreStatusChangedEvent += ReceiveEvent;
                // Subscribing first and then reading the current status means a change that
                // happens between the two calls is still delivered, and the light is correct even
                // if no change event fires later.
                ReceiveEvent(SemaphoreThread.GetInstance().SemaphoreStatus);
            }
            catch (Exception ex)
            {
                Logger.GetInstance().WriteErrorLog("Error in FPrincipalTierras_Activated: --> " + ex.Message);
            }
        }
        /// <summary>
        /// Nos ubica los paneles dependiento del tamaño de la pantalla.
        /// </summary>
        private void Redimension_FPrincipalTierras(Panel pnlC, Panel pnlR)
        {
            //Calculamos la posición del panel.
            int yPnlR = (pnlC.Height - pnlR.Height) / 2;
            // Centres pnlR inside pnlC using integer division. For example, with pnlC at 240x281
            // and pnlR at 200x180, x = 20 and y = (281-180)/2 = 50, with the odd pixel dropped.
            int xPnlR = (pnlC.Width - pnlR.Width) / 2;
            pnlR.Location = new Point(xPnlR+0, yPnlR);
        }
        #endregion

        #region Eventos
        /// <summary>
        /// Cuando el usuario pulse en el semáforo, vamos a comprobar la conexión a red
        /// y a internet; si no tenemos conexión mostraremos un mensaje.
        /// Si hay conexión, sincronizamos los datos y mostramos otro mensaje indicando el éxito de la operación.
        /// </summary>
        private void pictureCon_Click(object sender, EventArgs e)
        {
            try
            {
                int signalStrenght = ConnectionThread.GetInstance().NewSignalStrenght;
            }
            catch (Exception)
            { }

            // A sync needs both an adequate signal and a working internet connection; if either
            // check fails, only the information message is shown.
            if (NetHelper.GetAndCheckSignalStrength() && NetHelper.CheckForInternetConnection())
            {
                // The data request runs on a separate thread so the form stays responsive. The
                // wait cursor reset and the success message follow only after DelegateInvoke
                // returns.
                Thread th = new Thread(delegate()
                {
                    //Ask for new data.
                    SemaphoreThread.GetInstance().DelegateInvoke(null);

                    Control.WaitCursor(false);

                    FMensaje.Mostrar(Validador.internationalization.TranslateString("MSG_Info"),
                        Validador.internationalization.TranslateString("Sync_Ok"),
                        MessageBoxButtons.OK, FMensaje.FMensajeIcon.OK);
                });
                th.Start();
            }
            else
            {
                // The wait cursor is cleared on this path too, so it does not stay on when the
                // sync is refused.
                Control.WaitCursor(false);
                FMensaje.Mostrar(Validador.internationalization.TranslateString("MSG_Info"),
                  Validador.internationalization.TranslateString("InternetConnectionRequiredToSync"),
                  MessageBoxButtons.OK, FMensaje.FMensajeIcon.Information);
            }
        }

        /// <summary>
        /// Comprueba el estado de la conexión a red e internet.
        /// </summary>
        private int CheckConnectionStatus()
        {
            // Returns 1 only when both the signal check and the internet check pass; otherwise it
            // returns 0.
            int status = 0;
            if (NetHelper.GetAndCheckSignalStrength() && NetHelper.CheckForInternetConnection())
            {
                status = 1;
            }
            else
            {
                status = 0;
            }

            return status;

        }
        #endregion

        #region Events
        private void btnAddGround_Click(object sender, EventArgs e)
        {
            // These btn handlers use the same four operation codes as the sc handlers below: add
            // ground, add padlock, remove ground and remove padlock.
            Control.Operation = (int)Operation.CUT_GROUND_CARD;
            WindowControl.IrAFlectGroundCards();
        }
        private void btnAddPadlock_Click(object sender, EventArgs e)
        {
            Control.Operation = (int)Operation.LOCK_GROUND_CARD;
            WindowControl.IrAFlectGroundCards();
        }
        private void btnRemoveGround_Click(object sender, EventArgs e)
        {
            Control.Operation = (int)Operation.REMOVE_GROUND;
            WindowControl.IrAFlectGroundCards();
        }
        private void btnRemovePadlock_Click(object sender, EventArgs e)
        {
            Control.Operation = (int)Operation.REMOVE_LOCK_GROUND;
            WindowControl.IrAFlectGroundCards();
        }

        /// <summary>
        /// Poner Tierra maps to CUT_GROUND_CARD; the card-reading screen decides what to do from
        /// this code.
        /// </summary>
        private void scApplyGround_Click(object sender, EventArgs e)
        {
            Control.Operation = (int)Operation.CUT_GROUND_CARD;
            WindowControl.IrAFlectGroundCards();
        }

        private void scRemoveGround_Click(object sender, EventArgs e)
        {
            Control.Operation = (int)Operation.REMOVE_GROUND;
            WindowControl.IrAFlectGroundCards();
        }

        private void scLock_Click(object sender, EventArgs e)
        {
            // Candar maps to LOCK_GROUND_CARD, and Descandar below maps to REMOVE_LOCK_GROUND.
            Control.Operation = (int)Operation.LOCK_GROUND_CARD;
            WindowControl.IrAFlectGroundCards();
        }

        private void scUnlock_Click(object sender, EventArgs e)
        {
            Control.Operation = (int)Operation.REMOVE_LOCK_GROUND;
            WindowControl.IrAFlectGroundCards();
        }

        private void scGoBack_Click(object sender, EventArgs e)
        {
            // Returns to the main screen and leaves Control.Operation as it was.
            WindowControl.IrAPrincipal();
        }

        private void anmSemaphore_Click(object sender, EventArgs e)
        {
            // Follows the same check-then-sync flow as pictureCon_Click, but without first reading
            // the connection thread's signal value.
            if (NetHelper.GetAndCheckSignalStrength() && NetHelper.CheckForInternetConnection())
            {
                Thread th = new Thread(delegate()
                {
                    //Ask for new data.
                    SemaphoreThread.GetInstance().DelegateInvoke(null);

                    Control.WaitCursor(false);

                    FMensaje.Mostrar(Validador.internationalization.TranslateString("MSG_Info"),
                        Validador.internationalization.TranslateString("Sync_Ok"),
                        MessageBoxButtons.OK, FMensaje.FMensajeIcon.OK);
                });
                th.Start();
            }
            else
            {
                Control.WaitCursor(false);
                FMensaje.Mostrar(Validador.internationalization.TranslateString("MSG_Info"),
                  Validador.internationalization.TranslateString("InternetConnectionRequiredToSync"),
                  MessageBoxButtons.OK, FMensaje.FMensajeIcon.Information);
            }
        }

        private void btnAccept_Click(object sender, EventArgs e)
        {
        }

        #endregion
    }
}
