/*
 * Runs a menu screen with three query buttons, a back button and a status animation in a bottom
 * strip. Activated re-centres the button panel inside its parent, sets Control.PrincipalVisible,
 * subscribes ReceiveEvent to the SemaphoreThread singleton and applies its current status at once.
 * Deactivate clears the flag and removes that subscription, so status changes reach the form only
 * between activation and deactivation. The buttons either hand off to WindowControl navigation or
 * open FRequestFilter or FDependencies. The lifecycle handlers log exceptions instead of letting
 * them propagate.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;

namespace SICRET_PDA
{
    public class FPrincipalConsultas : Form, ILocalizable
    {
        private IContainer components;
        private Panel pnlHeader;
        private Label lblAppVersion;
        private PictureBox pbGarledorLogo;
        private PictureBox pbSicretLogo;
        private Panel pnlController;
        private Panel pnlReLocation;
        private SC_ImageButton scCheckCards;
        private SC_ImageButton scCheckDependencies;
        private SC_ImageButton scCheckGenerations;
        private Panel panel1;
        private SC_Animator anmSemaphore;
        private SC_ImageButton scGoBack;
        private static ThreadStart ct = null;

        /// <summary>
        /// Builds a 240x320 layout: a 39 px header docked at the top, and pnlController filling the
        /// rest. Inside pnlController, panel1 is docked at the bottom to hold the animation, and
        /// pnlReLocation fills what is left and holds the buttons.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SICRET_PDA.FPrincipalConsultas));
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblAppVersion = new System.Windows.Forms.Label();
            this.pbGarledorLogo = new System.Windows.Forms.PictureBox();
            this.pbSicretLogo = new System.Windows.Forms.PictureBox();
            this.pnlController = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.anmSemaphore = new SICRET_PDA.SC_Animator(this.components);
            this.pnlReLocation = new System.Windows.Forms.Panel();
            this.scCheckDependencies = new SICRET_PDA.SC_ImageButton(this.components);
            this.scCheckGenerations = new SICRET_PDA.SC_ImageButton(this.components);
            this.scGoBack = new SICRET_PDA.SC_ImageButton(this.components);
            this.scCheckCards = new SICRET_PDA.SC_ImageButton(this.components);
            this.pnlHeader.SuspendLayout();
            this.pnlController.SuspendLayout();
            this.panel1.SuspendLayout();
            this.pnlReLocation.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlHeader
            // 
            this.pnlHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            this.pnlHeader.Controls.Add(this.lblAppVersion);
            this.pnlHeader.Controls.Add(this.pbGarledorLogo);
            this.pnlHeader.Controls.Add(this.pbSicretLogo);
            this.pnlHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHeader.Location = new System.Drawing.Point(0, 0);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(240, 39);
            // 
            // lblAppVersion
            // 
            this.lblAppVersion.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lblAppVersion.ForeColor = System.Drawing.Color.White;
            this.lblAppVersion.Location = new System.Drawing.Point(208, 21);
            this.lblAppVersion.Name = "lblAppVersion";
            this.lblAppVersion.Size = new System.Drawing.Size(29, 16);
            this.lblAppVersion.Text = "v0.0";
            this.lblAppVersion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pbGarledorLogo
            // 
            this.pbGarledorLogo.Image = ((System.Drawing.Image)(resources.GetObject("pbGarledorLogo.Image")));
            this.pbGarledorLogo.Location = new System.Drawing.Point(4, 4);
            this.pbGarledorLogo.Name = "pbGarledorLogo";
            this.pbGarledorLogo.Size = new System.Drawing.Size(73, 31);
            this.pbGarledorLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            // 
            // pbSicretLogo
            // 
            this.pbSicretLogo.Image = ((System.Drawing.Image)(resources.GetObject("pbSicretLogo.Image")));
            this.pbSicretLogo.Location = new System.Drawing.Point(179, 3);
            this.pbSicretLogo.Name = "pbSicretLogo";
            this.pbSicretLogo.Size = new System.Drawing.Size(51, 31);
            this.pbSicretLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            // 
            // pnlController
            // 
            this.pnlController.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            this.pnlController.Controls.Add(this.panel1);
            this.pnlController.Controls.Add(this.pnlReLocation);
            this.pnlController.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlController.Location = new System.Drawing.Point(0, 39);
            this.pnlController.Name = "pnlController";
            this.pnlController.Size = new System.Drawing.Size(240, 281);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            this.panel1.Controls.Add(this.anmSemaphore);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 249);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(240, 32);
            // 
            // anmSemaphore
            // 
            this.anmSemaphore.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            this.anmSemaphore.Bitmap = ((System.Drawing.Bitmap)(resources.GetObject("anmSemaphore.Bitmap")));
            this.anmSemaphore.ForeColor = System.Drawing.Color.White;
            this.anmSemaphore.Location = new System.Drawing.Point(210, 3);
            this.anmSemaphore.Name = "anmSemaphore";
            this.anmSemaphore.Size = new System.Drawing.Size(26, 26);
            this.anmSemaphore.TabIndex = 6;
            // 
            // pnlReLocation
            // 
            this.pnlReLocation.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            this.pnlReLocation.Controls.Add(this.scCheckDependencies);
            this.pnlReLocation.Controls.Add(this.scCheckGenerations);
            this.pnlReLocation.Controls.Add(this.scGoBack);
            this.pnlReLocation.Controls.Add(this.scCheckCards);
            this.pnlReLocation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlReLocation.Location = new System.Drawing.Point(0, 0);
            this.pnlReLocation.Name = "pnlReLocation";
            this.pnlReLocation.Size = new System.Drawing.Size(240, 281);
            // 
            // scCheckDependencies
            // 
            this.scCheckDependencies.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(155)))), ((int)(((byte)(155)))), ((int)(((byte)(155)))));
            this.scCheckDependencies.BorderColor = System.Drawing.Color.Black;
            this.scCheckDependencies.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.scCheckDependencies.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.scCheckDependencies.HighBorder = true;
            this.scCheckDependencies.Image = ((System.Drawing.Image)(resources.GetObject("scCheckDependencies.Image")));
            this.scCheckDependencies.Location = new System.Drawing.Point(27, 127);
            this.scCheckDependencies.MakeTransparent = true;
            this.scCheckDependencies.Name = "scCheckDependencies";
            this.scCheckDependencies.PressedAnimation = true;
            this.scCheckDependencies.PressedBackColor = System.Drawing.Color.OrangeRed;
            this.scCheckDependencies.PressedBorder = true;
            this.scCheckDependencies.Size = new System.Drawing.Size(187, 38);
            this.scCheckDependencies.TabIndex = 22;
            this.scCheckDependencies.Text = "Dependencias";
            this.scCheckDependencies.Click += new System.EventHandler(this.scCheckDependencies_Click);
            // 
            // scCheckGenerations
            // 
            this.scCheckGenerations.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(155)))), ((int)(((byte)(155)))), ((int)(((byte)(155)))));
            this.scCheckGenerations.BorderColor = System.Drawing.Color.Black;
            this.scCheckGenerations.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.scCheckGenerations.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.scCheckGenerations.HighBorder = true;
            this.scCheckGenerations.Image = ((System.Drawing.Image)(resources.GetObject("scCheckGenerations.Image")));
            this.scCheckGenerations.Location = new System.Drawing.Point(27, 81);
            this.scCheckGenerations.MakeTransparent = true;
            this.scCheckGenerations.Name = "scCheckGenerations";
            this.scCheckGenerations.PressedAnimation = true;
            this.scCheckGenerations.PressedBackColor = System.Drawing.Color.OrangeRed;
            this.scCheckGenerations.PressedBorder = true;
            this.scCheckGenerations.Size = new System.Drawing.Size(187, 38);
            this.scCheckGenerations.TabIndex = 21;
            this.scCheckGenerations.Text = "Trabajos";
            this.scCheckGenerations.Click += new System.EventHandler(this.scCheckGenerations_Click);
            // 
            // scGoBack
            // 
            this.scGoBack.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(155)))), ((int)(((byte)(155)))), ((int)(((byte)(155)))));
            this.scGoBack.BorderColor = System.Drawing.Color.Black;
            this.scGoBack.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.scGoBack.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.scGoBack.HighBorder = true;
            this.scGoBack.Image = ((System.Drawing.Image)(resources.GetObject("scGoBack.Image")));
            this.scGoBack.Location = new System.Drawing.Point(60, 202);
            this.scGoBack.MakeTransparent = true;
            this.scGoBack.Name = "scGoBack";
            this.scGoBack.PressedAnimation = true;
            this.scGoBack.PressedBackColor = System.Drawing.Color.OrangeRed;
            this.scGoBack.PressedBorder = true;
            this.scGoBack.Size = new System.Drawing.Size(116, 31);
            this.scGoBack.TabIndex = 20;
            this.scGoBack.Text = "     Volver";
            this.scGoBack.Click += new System.EventHandler(this.scGoBack_Click);
            // 
            // scCheckCards
            // 
            this.scCheckCards.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(155)))), ((int)(((byte)(155)))), ((int)(((byte)(155)))));
            this.scCheckCards.BorderColor = System.Drawing.Color.Black;
            this.scCheckCards.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.scCheckCards.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.scCheckCards.HighBorder = true;
            this.scCheckCards.Image = ((System.Drawing.Image)(resources.GetObject("scCheckCards.Image")));
            this.scCheckCards.Location = new System.Drawing.Point(27, 35);
            this.scCheckCards.MakeTransparent = true;
            this.scCheckCards.Name = "scCheckCards";
            this.scCheckCards.PressedAnimation = true;
            this.scCheckCards.PressedBackColor = System.Drawing.Color.OrangeRed;
            this.scCheckCards.PressedBorder = true;
            this.scCheckCards.Size = new System.Drawing.Size(187, 38);
            this.scCheckCards.TabIndex = 14;
            this.scCheckCards.Text = "Tarjetas";
            this.scCheckCards.Click += new System.EventHandler(this.scCheckCards_Click);
            // 
            // FPrincipalConsultas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.pnlController);
            this.Controls.Add(this.pnlHeader);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "FPrincipalConsultas";
            this.Text = "Principal";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Deactivate += new System.EventHandler(this.FPrincipalConsultas_Deactivate);
            this.Load += new System.EventHandler(this.FPrincipalConsultas_Load);
            this.Activated += new System.EventHandler(this.FPrincipalConsultas_Activated);
            this.pnlHeader.ResumeLayout(false);
            this.pnlController.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.pnlReLocation.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        public FPrincipalConsultas()
        {
            InitializeComponent();

            // Must follow InitializeComponent, because lblAppVersion is null until then and its
            // designer text "v0.0" is what ApplyLocation replaces.
            this.ApplyLocation();
        }

        delegate void SignalStrenghtChange(int value);

        /// <summary>
        /// Used both as the SemaphoreStatusChangedEvent handler and as a direct call in Activated,
        /// so any status value goes through Control.UpdateSemaphoreStatus.
        /// </summary>
        public void ReceiveEvent(SemaphoreStatus i)
        {
            Control.UpdateSemaphoreStatus(anmSemaphore, i);
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        private void FPrincipalConsultas_Load(Object sender, EventArgs e)
        {
            try
            {
                // Load runs before the first Activated, so green is only an initial state until
                // Activated applies the thread's real status.
                Control.UpdateSemaphoreStatus(anmSemaphore, SemaphoreStatus.GREEN);
                anmSemaphore.StartAnimation();
            }
            catch (Exception ex)
            {
                Logger.GetInstance().WriteErrorLog("Error in FPrincipalConsultas_Load: -- >" + ex.Message);
            }
        }

        public void ApplyLocation()
        {
            this.Text = "SICRET-PDA";
            // The title is fixed text; only the version label comes from the translation table,
            // under the key Main_Version.
            this.lblAppVersion.Text = Validador.internationalization.TranslateString("Main_Version");
        }

        #region Actions

        /// <summary>
        ///  Permite iniciar una operación de corte
        /// </summary>
        private void iniciarCorte()
        {
            // Operation is set before navigating, so it already holds CUT when IrAFLecCodTP runs.
            Control.Operation = (int)Operation.CUT;
            WindowControl.IrAFLecCodTP();
        }
        /// <summary>
        ///  Permite iniciar una operación de reposición
        /// </summary>
        private void iniciarReposición()
        {
            Control.Operation = (int)Operation.REPLENISHMENT;
            WindowControl.IrALectCodTColg();
        }
        /// <summary>
        ///  Permite consultar el estado de las tarjetas
        /// </summary>
        private void mostrarEstadoTarjetas()
        {
            // Show is non-modal and returns once the form is created, so the wait cursor covers
            // only construction and display, not the user's time in FRequestFilter.
            Control.WaitCursor(true);
            new FRequestFilter().Show();
            Control.WaitCursor(false);
        }
        #endregion

        private void FPrincipalConsultas_Deactivate(Object sender, EventArgs e)
        {
            try
            {
                Control.PrincipalVisible = false;
                // Removing a newly created delegate works because removal matches on target and
                // method. Without it the singleton would keep a reference to this form and update
                // it while hidden.
                SemaphoreThread.GetInstance().SemaphoreStatusChangedEvent -= new SemaphoreColorChanged(ReceiveEvent);
            }
            catch (Exception ex)
            {
                Logger.GetInstance().WriteErrorLog("Error in FPrincipalConsultas_Deactivate: --> " + ex.Message);
            }
        }

        private void FPrincipalConsultas_Activated(object sender, EventArgs e)
        {
            try
            {
                ActivityMonitor.NotifyAction();
                // Runs on every activation, so the button panel is re-centred whenever the form
                // returns to the front.
                Redimension_FPrincipalConsultas(pnlController, pnlReLocation);
                Control.PrincipalVisible = true;
                // Subscribe first and then push the current status, so the indicator is correct
                // without waiting for the next change.
                SemaphoreThread.GetInstance().SemaphoreStatusChangedEvent += new SemaphoreColorChanged(ReceiveEvent);
                this.ReceiveEvent(SemaphoreThread.GetInstance().SemaphoreStatus);
            }
            catch (Exception ex)
            {
                Logger.GetInstance().WriteErrorLog("Error in FPrincipalConsultas_Activated: --> " + ex.Message);
            }
        }

        private void Redimension_FPrincipalConsultas(Panel pnlC, Panel pnlR)
        {
            // Integer division truncates. A 200x200 panel in a 240x281 parent gets left 20 and top
            // 40; with the designer's equal 240x281 sizes the result is (0,0).
            int pnlRTop = (pnlC.Height - pnlR.Height) / 2;
            int pnlRLeft = (pnlC.Width - pnlR.Width) / 2;

            pnlR.Location = new Point(pnlRLeft, pnlRTop);
        }

        private int CheckConnectionStatus()
        {
            // Returns 1 only when both checks pass. Because && short-circuits, the internet check
            // is skipped when the signal check fails.
            int result = 0;

            if ((NetHelper.GetAndCheckSignalStrength() == true) && (NetHelper.CheckForInternetConnection() == true))
            {
                result = 1;
            }
            else
            {
                result = 0;
            }

            return result;
        }

        private void scGoBack_Click(object sender, EventArgs e)
        {
            WindowControl.IrAPrincipal();
        }

        private void scCheckCards_Click(object sender, EventArgs e)
        {
            mostrarEstadoTarjetas();
        }

        private void scCheckGenerations_Click(object sender, EventArgs e)
        {
            // The redirect flags and Operation are set before GoToCheckGeneration, so they are in
            // place when that navigation runs.
            CodesManager.RedirectToQuerysForm = true;
            CodesManager.RedirectToSubordinatedForm = false;
            Control.Operation = (int)Operation.CHECK_GENERATION;
            WindowControl.GoToCheckGeneration();
        }

        private void scCheckDependencies_Click(object sender, EventArgs e)
        {
            new FDependencies().Show();
        }

        private void anmSemaphore_Click(object sender, EventArgs e)
        {
            if ((NetHelper.GetAndCheckSignalStrength() == true) && (NetHelper.CheckForInternetConnection() == true))
            {
                // The delegate runs DelegateInvoke and then shows the success message on the new
                // thread, so the UI thread is not blocked during the sync.
                ThreadStart ct = delegate()
                {
                    SemaphoreThread.GetInstance().DelegateInvoke(null);
                    Control.WaitCursor(false);
                    FMensaje.Mostrar(
                        Validador.internationalization.TranslateString("MSG_Info"),
                        Validador.internationalization.TranslateString("Sync_Ok"),
                        MessageBoxButtons.OK, FMensaje.FMensajeIcon.OK);
                };

                Thread syncThread = new Thread(ct);
                syncThread.Start();
            }
            else
            {
                // Without both signal and internet, no thread is started; the user only gets the
                // message that a connection is required.
                Control.WaitCursor(false);
                FMensaje.Mostrar(
                    Validador.internationalization.TranslateString("MSG_Info"),
                    Validador.internationalization.TranslateString("InternetConnectionRequiredToSync"),
                    MessageBoxButtons.OK, FMensaje.FMensajeIcon.Information);
            }
        }
    }
}
