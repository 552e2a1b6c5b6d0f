/*
 * Menu form for box card operations on subordinated generations, with a header, four operation
 * buttons, a back button and a status animation. Each operation button stores an operation code in
 * the shared Control state and sets CodesManager flags that point the flow back to the
 * subordinated form rather than the query form. It then opens the generation check window. On
 * activation the form subscribes to SemaphoreThread status changes, pushes the current status to
 * the animation and centres the button panel. On deactivation it unsubscribes again and clears
 * Control.PrincipalVisible.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Drawing.Imaging;
using System.Drawing;
using System.Data.SqlServerCe;
using SC_Lib = SICRET_PDA;

namespace SICRET_PDA
{
    /// <summary>
    /// Menu screen for the box card operations of subordinated generations
    /// </summary>
    public class FPrincipalSubordinados : Form, ILocalizable
    {
        #region Componentes
        /// <summary>
        /// Attribute
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Attribute
        /// Gets or sets the panel header control.
        /// </summary>
        /// <value>
        /// The panel header control.
        /// </value>
        private System.Windows.Forms.Panel pnlHeader;
        /// <summary>
        /// Attribute
        /// Gets or sets the label app version control.
        /// </summary>
        /// <value>
        /// The label app version control.
        /// </value>
        private System.Windows.Forms.Label lblAppVersion;
        /// <summary>
        /// Attribute
        /// Gets or sets the picture box garledor logo control.
        /// </summary>
        /// <value>
        /// The picture box garledor logo control.
        /// </value>
        private System.Windows.Forms.PictureBox pbGarledorLogo;
        /// <summary>
        /// Attribute
        /// Gets or sets the picture box sicret logo control.
        /// </summary>
        /// <value>
        /// The picture box sicret logo control.
        /// </value>
        private System.Windows.Forms.PictureBox pbSicretLogo;
        /// <summary>
        /// Attribute
        /// Gets or sets the panel controller control.
        /// </summary>
        /// <value>
        /// The panel controller control.
        /// </value>
        private System.Windows.Forms.Panel pnlController;
        /// <summary>
        /// Attribute
        /// Gets or sets the panel re location control.
        /// </summary>
        /// <value>
        /// The panel re location control.
        /// </value>
        private System.Windows.Forms.Panel pnlReLocation;
        /// <summary>
        /// Attribute
        /// Gets or sets the sc temp rep box card control.
        /// </summary>
        /// <value>
        /// The sc temp rep box card control.
        /// </value>
        private SC_Lib.SC_ImageButton scTempRepBoxCard;
        /// <summary>
        /// Attribute
        /// Gets or sets the sc cut box card control.
        /// </summary>
        /// <value>
        /// The sc cut box card control.
        /// </value>
        private SC_Lib.SC_ImageButton scCutBoxCard;
        /// <summary>
        /// Attribute
        /// Gets or sets the sc finish parent generation control.
        /// </summary>
        /// <value>
        /// The sc finish parent generation control.
        /// </value>
        private SC_Lib.SC_ImageButton scFinishParentGeneration;
        /// <summary>
        /// Attribute
        /// Gets or sets the sc go back control.
        /// </summary>
        /// <value>
        /// The sc go back control.
        /// </value>
        private SC_Lib.SC_ImageButton scGoBack;
        /// <summary>
        /// Attribute
        /// Gets or sets the panel1 control.
        /// </summary>
        /// <value>
        /// The panel1 control.
        /// </value>
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// Attribute
        /// Gets or sets the anm semaphore control.
        /// </summary>
        /// <value>
        /// The anm semaphore control.
        /// </value>
        private SC_Lib.SC_Animator anmSemaphore;
        /// <summary>
        /// Attribute
        /// Gets or sets the sc finish box card control.
        /// </summary>
        /// <value>
        /// The sc finish box card control.
        /// </value>
        private SC_Lib.SC_ImageButton scFinishBoxCard;
        #endregion Componentes

        #region Atributos

        #region Delegates
        /// <summary>
        /// Delegate SignalStrenghtChange
        /// </summary>
        private delegate void SignalStrenghtChange(int value);
        #endregion Delegates

        #endregion  Atributos

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador. 
        /// No se puede modificar el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FPrincipalSubordinados));
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblAppVersion = new System.Windows.Forms.Label();
            this.pbGarledorLogo = new System.Windows.Forms.PictureBox();
            this.pbSicretLogo = new System.Windows.Forms.PictureBox();
            this.pnlController = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.anmSemaphore = new SC_Lib.SC_Animator(this.components);
            this.pnlReLocation = new System.Windows.Forms.Panel();
            this.scGoBack = new SC_Lib.SC_ImageButton(this.components);
            this.scCutBoxCard = new SC_Lib.SC_ImageButton(this.components);
            this.scTempRepBoxCard = new SC_Lib.SC_ImageButton(this.components);
            this.scFinishBoxCard = new SC_Lib.SC_ImageButton(this.components);
            this.scFinishParentGeneration = new SC_Lib.SC_ImageButton(this.components);
            this.pnlHeader.SuspendLayout();
            this.pnlController.SuspendLayout();
            this.panel1.SuspendLayout();
            this.pnlReLocation.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlHeader
            // 
            this.pnlHeader.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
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
            this.lblAppVersion.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // pbGarledorLogo
            // 
            this.pbGarledorLogo.Image = ((System.Drawing.Image)(resources.GetObject("pbGarledorLogo.Image")));
            this.pbGarledorLogo.Location = new System.Drawing.Point(4, 4);
            this.pbGarledorLogo.Name = "pbGarledorLogo";
            this.pbGarledorLogo.Size = new System.Drawing.Size(73, 31);
            this.pbGarledorLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // pbSicretLogo
            // 
            this.pbSicretLogo.Image = ((System.Drawing.Image)(resources.GetObject("pbSicretLogo.Image")));
            this.pbSicretLogo.Location = new System.Drawing.Point(179, 3);
            this.pbSicretLogo.Name = "pbSicretLogo";
            this.pbSicretLogo.Size = new System.Drawing.Size(51, 31);
            this.pbSicretLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // pnlController
            // 
            this.pnlController.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.pnlController.Controls.Add(this.panel1);
            this.pnlController.Controls.Add(this.pnlReLocation);
            this.pnlController.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlController.Location = new System.Drawing.Point(0, 39);
            this.pnlController.Name = "pnlController";
            this.pnlController.Size = new System.Drawing.Size(240, 281);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.panel1.Controls.Add(this.anmSemaphore);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 249);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(240, 32);
            // 
            // anmSemaphore
            // 
            this.anmSemaphore.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.anmSemaphore.Bitmap = ((System.Drawing.Bitmap)(resources.GetObject("anmSemaphore.Bitmap")));
            this.anmSemaphore.ForeColor = System.Drawing.Color.White;
            this.anmSemaphore.Location = new System.Drawing.Point(210, 3);
            this.anmSemaphore.Name = "anmSemaphore";
            this.anmSemaphore.Size = new System.Drawing.Size(26, 26);
            this.anmSemaphore.TabIndex = 6;
            // 
            // pnlReLocation
            // 
            this.pnlReLocation.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.pnlReLocation.Controls.Add(this.scGoBack);
            this.pnlReLocation.Controls.Add(this.scCutBoxCard);
            this.pnlReLocation.Controls.Add(this.scTempRepBoxCard);
            this.pnlReLocation.Controls.Add(this.scFinishBoxCard);
            this.pnlReLocation.Controls.Add(this.scFinishParentGeneration);
            this.pnlReLocation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlReLocation.Location = new System.Drawing.Point(0, 0);
            this.pnlReLocation.Name = "pnlReLocation";
            this.pnlReLocation.Size = new System.Drawing.Size(240, 281);
            // 
            // scGoBack
            // 
            this.scGoBack.BackColor = System.Drawing.Color.FromArgb(155, 155, 155);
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
            this.scGoBack.Text = "    Volver";
            this.scGoBack.Click += new System.EventHandler(this.scGoBack_Click);
            // 
            // scCutBoxCard
            // 
            this.scCutBoxCard.BackColor = System.Drawing.Color.FromArgb(155, 155, 155);
            this.scCutBoxCard.BorderColor = System.Drawing.Color.Black;
            this.scCutBoxCard.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.scCutBoxCard.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.scCutBoxCard.HighBorder = true;
            this.scCutBoxCard.Image = ((System.Drawing.Image)(resources.GetObject("scCutBoxCard.Image")));
            this.scCutBoxCard.Location = new System.Drawing.Point(37, 13);
            this.scCutBoxCard.MakeTransparent = true;
            this.scCutBoxCard.Name = "scCutBoxCard";
            this.scCutBoxCard.PressedAnimation = true;
            this.scCutBoxCard.PressedBackColor = System.Drawing.Color.OrangeRed;
            this.scCutBoxCard.PressedBorder = true;
            this.scCutBoxCard.Size = new System.Drawing.Size(166, 37);
            this.scCutBoxCard.TabIndex = 14;
            this.scCutBoxCard.Text = "Cortar Tarj. Caja";
            this.scCutBoxCard.Click += new System.EventHandler(this.scCutBoxCard_Click);
            // 
            // scTempRepBoxCard
            // 
            this.scTempRepBoxCard.BackColor = System.Drawing.Color.FromArgb(155, 155, 155);
            this.scTempRepBoxCard.BorderColor = System.Drawing.Color.Black;
            this.scTempRepBoxCard.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.scTempRepBoxCard.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.scTempRepBoxCard.HighBorder = true;
            this.scTempRepBoxCard.Image = ((System.Drawing.Image)(resources.GetObject("scTempRepBoxCard.Image")));
            this.scTempRepBoxCard.Location = new System.Drawing.Point(37, 103);
            this.scTempRepBoxCard.MakeTransparent = true;
            this.scTempRepBoxCard.Name = "scTempRepBoxCard";
            this.scTempRepBoxCard.PressedAnimation = true;
            this.scTempRepBoxCard.PressedBackColor = System.Drawing.Color.OrangeRed;
            this.scTempRepBoxCard.PressedBorder = true;
            this.scTempRepBoxCard.Size = new System.Drawing.Size(166, 37);
            this.scTempRepBoxCard.TabIndex = 15;
            this.scTempRepBoxCard.Text = "Rep. Temp. Tarj. Caja";
            this.scTempRepBoxCard.Click += new System.EventHandler(this.scTempRepBoxCard_Click);
            // 
            // scFinishBoxCard
            // 
            this.scFinishBoxCard.BackColor = System.Drawing.Color.FromArgb(155, 155, 155);
            this.scFinishBoxCard.BorderColor = System.Drawing.Color.Black;
            this.scFinishBoxCard.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.scFinishBoxCard.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.scFinishBoxCard.HighBorder = true;
            this.scFinishBoxCard.Image = ((System.Drawing.Image)(resources.GetObject("scFinishBoxCard.Image")));
            this.scFinishBoxCard.Location = new System.Drawing.Point(37, 58);
            this.scFinishBoxCard.MakeTransparent = true;
            this.scFinishBoxCard.Name = "scFinishBoxCard";
            this.scFinishBoxCard.PressedAnimation = true;
            this.scFinishBoxCard.PressedBackColor = System.Drawing.Color.OrangeRed;
            this.scFinishBoxCard.PressedBorder = true;
            this.scFinishBoxCard.Size = new System.Drawing.Size(166, 37);
            this.scFinishBoxCard.TabIndex = 16;
            this.scFinishBoxCard.Text = "Fin. Tarj. Caja";
            this.scFinishBoxCard.Click += new System.EventHandler(this.scFinishBoxCard_Click);
            // 
            // scFinishParentGeneration
            // 
            this.scFinishParentGeneration.BackColor = System.Drawing.Color.FromArgb(155, 155, 155);
            this.scFinishParentGeneration.BorderColor = System.Drawing.Color.Black;
            this.scFinishParentGeneration.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.scFinishParentGeneration.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.scFinishParentGeneration.HighBorder = true;
            this.scFinishParentGeneration.Image = ((System.Drawing.Image)(resources.GetObject("scFinishParentGeneration.Image")));
            this.scFinishParentGeneration.Location = new System.Drawing.Point(37, 148);
            this.scFinishParentGeneration.MakeTransparent = true;
            this.scFinishParentGeneration.Name = "scFinishParentGeneration";
            this.scFinishParentGeneration.PressedAnimation = true;
            this.scFinishParentGeneration.PressedBackColor = System.Drawing.Color.OrangeRed;
            this.scFinishParentGeneration.PressedBorder = true;
            this.scFinishParentGeneration.Size = new System.Drawing.Size(166, 37);
            this.scFinishParentGeneration.TabIndex = 17;
            this.scFinishParentGeneration.Text = " Fin. Trabajo Padre";
            this.scFinishParentGeneration.Click += new System.EventHandler(this.scFinishParentGeneration_Click);
            // 
            // FPrincipalSubordinados
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.pnlController);
            this.Controls.Add(this.pnlHeader);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "FPrincipalSubordinados";
            this.Text = "Principal";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Deactivate += new System.EventHandler(this.FPrincipalSubordinados_Deactivate);
            this.Load += new System.EventHandler(this.FPrincipalSubordinados_Load);
            this.Activated += new System.EventHandler(this.FPrincipalSubordinados_Activated);
            this.pnlHeader.ResumeLayout(false);
            this.pnlController.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.pnlReLocation.ResumeLayout(false);
            this.ResumeLayout(false);

        }


        #endregion

        #region Constructores
        /// <summary>
        /// Método constructor
        /// </summary>
        public FPrincipalSubordinados()
        {
            // Must run before ApplyLocation, which writes to lblAppVersion; that field stays null
            // until the designer code creates it.
            InitializeComponent();

            ApplyLocation();

            Int32 batteryLevel = ConnectionThread.GetInstance().BatteyLevel();
            // SECOND_MODEL gives 40 and any other model gives 20.
            Int32 signalStrenght = Config.pdaModel == PDAModels.SECOND_MODEL ? 40 : 20;
        }
        #endregion Constructores

        #region Métodos
        /// <summary>
        /// Handler for SemaphoreThread.SemaphoreStatusChangedEvent, also called directly from
        /// Activated. It hands the status to Control.UpdateSemaphoreStatus, which updates
        /// anmSemaphore.
        /// </summary>
        public void ReceiveEvent(SemaphoreStatus type)
        {
            Control.UpdateSemaphoreStatus(anmSemaphore, type);
        }

        /// <summary>
        /// Stores the reported level on the ConnectionThread singleton, so it is shared with every
        /// other user of that instance.
        /// </summary>
        public void ChangeBattery(Int32 level)
        {
            // Picks the same value as the constructor: 40 for SECOND_MODEL and 20 for any other
            // model.
            Int32 signalStrenght = Config.pdaModel == PDAModels.SECOND_MODEL ? 40 : 20;
            ConnectionThread.GetInstance().LastBattery = level;
        }

        /// <summary>
        /// Método Dispose
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        { base.Dispose(disposing); }

        #endregion Métodos

        /// <summary>
        /// Sets the animation to GREEN once at load and starts it; the live status arrives later
        /// through Activated. Exceptions are logged and swallowed, so the form still opens.
        /// </summary>
        private void FPrincipalSubordinados_Load(object sender, EventArgs e)
        {
            try
            {
                Control.UpdateSemaphoreStatus(anmSemaphore, SemaphoreStatus.GREEN);
                anmSemaphore.StartAnimation();
            }
            catch (Exception ex)
            {
                Logger.GetInstance().WriteErrorLog("Error in FPrincipalSubordinados_Load: -- >" + ex.Message);
            }
        }

        #region ILocalizable Members

        /// <summary>
        /// Sets a fixed window title and replaces the designer's "v0.0" placeholder with the
        /// translation of the "Main_Version" key.
        /// </summary>
        public void ApplyLocation()
        {
            this.Text = "SICRET-PDA";
            lblAppVersion.Text = Validador.internationalization.TranslateString("Main_Version");
        }
        #endregion
        private void iniciarCorte()
        {
            // The operation is stored in shared Control state before navigating, so it is already
            // set when the next window opens.
            Control.Operation = (int)Operation.CUT;
            WindowControl.IrAFLecCodTP();
        }

        private void iniciarReposición()
        {
            // Same pattern as iniciarCorte, but with the REPLENISHMENT code and a different target
            // window.
            Control.Operation = (int)Operation.REPLENISHMENT;
            WindowControl.IrALectCodTColg();
        }

        private void mostrarEstadoTarjetas()
        {
            // Show does not block, so the wait cursor covers only the construction and display of
            // FRequestFilter.
            Control.WaitCursor(true);
            new FRequestFilter().Show();
            Control.WaitCursor(false);
        }

        /// <summary>
        /// Counterpart of Activated: removing ReceiveEvent here keeps one subscription per
        /// activation, so status changes stop reaching this form while another window is in front.
        /// </summary>
        private void FPrincipalSubordinados_Deactivate(object sender, EventArgs e)
        {
            try
            {
                Control.PrincipalVisible = false;
                SemaphoreThread.GetInstance().SemaphoreStatusChangedEvent -= ReceiveEvent;
            }
            catch (Exception ex)
            {
                Logger.GetInstance().WriteErrorLog("Error in FPrincipalSubordinados_Deactivate: --> " + ex.Message);
            }
        }

        /// <summary>
        /// Runs on every return to this form, not only the first time.
        /// </summary>
        private void FPrincipalSubordinados_Activated(object sender, EventArgs e)
        {
            try
            {
                // Records user activity with ActivityMonitor before any other work.
                ActivityMonitor.NotifyAction();
                Redimension_FPrincipalSubordinados(pnlController, pnlReLocation);
                // Each activation adds the handler once; Deactivate removes it.
                SemaphoreThread.GetInstance().SemaphoreStatusChangedEvent += ReceiveEvent;
                // Pushes the current status immediately, because changes that happened while the
                // form was inactive were never delivered to it.
                ReceiveEvent(SemaphoreThread.GetInstance().SemaphoreStatus);
            }
            catch (Exception ex)
            {
                // Any failure in the steps above is only logged, so later steps in the try block
                // may be skipped without notice.
                Logger.GetInstance().WriteErrorLog("Error in FPrincipalSubordinados_Activated: --> " + ex.Message);
            }
        }

        /// <summary>
        /// Centres pnlR inside pnlC using integer division. Example: pnlC height 300 and pnlR
        /// height 281 give y = 19 / 2 = 9. With the designer sizes (240x281 for both), the result
        /// is (0, 0). If pnlR is larger than pnlC, the offset goes negative.
        /// </summary>
        private void Redimension_FPrincipalSubordinados(Panel pnlC, Panel pnlR)
        {
            var y = (pnlC.Height - pnlR.Height) / 2;
            var x = (pnlC.Width - pnlR.Width) / 2;
            pnlR.Location = new Point(x, y);
        }

        private void miSynchronize_Click(object sender, EventArgs e)
        {
            // The && short-circuits, so the internet check runs only after the signal strength
            // check passes.
            if (NetHelper.GetAndCheckSignalStrength() && NetHelper.CheckForInternetConnection())
            {
                // The sync and its result message run on a separate thread, so the click handler
                // returns at once.
                Thread t = new Thread(() =>
                {
                    // Passes null to DelegateInvoke on the SemaphoreThread singleton. The wait
                    // cursor is cleared and "Sync_Ok" is shown only after that call returns.
                    SemaphoreThread.GetInstance().DelegateInvoke(null);
                    Control.WaitCursor(false);
                    FMensaje.Mostrar(Validador.internationalization.TranslateString("MSG_Info"), Validador.internationalization.TranslateString("Sync_Ok"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.OK);
                });
                t.Start();
            }
            else
            {
                // Without signal or connection, nothing is synced; the cursor is cleared and the
                // user sees the message that a connection is required.
                Control.WaitCursor(false);
                FMensaje.Mostrar(Validador.internationalization.TranslateString("MSG_Info"), Validador.internationalization.TranslateString("InternetConnectionRequiredToSync"),MessageBoxButtons.OK,FMensaje.FMensajeIcon.Information);
            }
        }

        private void scGoBack_Click(object sender, EventArgs e)
        {
            // Returns to the main window without changing Control.Operation or the CodesManager
            // flags.
            WindowControl.IrAPrincipal();
        }

        private void scCutBoxCard_Click(object sender, EventArgs e)
        {
            // All four operation handlers follow this pattern and differ only in the operation
            // code. The code tells the generation check which subordinated operation follows.
            Control.Operation = (int)Operation.CUT_SUBORDINATE_BOXCARD;
            // These two flags are set together: true here and false for the query form, so the
            // flow returns to this menu rather than the query screen.
            CodesManager.RedirectToSubordinatedForm = true;
            CodesManager.RedirectToQuerysForm = false;
            // Navigation comes last, so the operation and both flags are already set when the
            // check window opens.
            WindowControl.GoToCheckGeneration();
        }

        private void scTempRepBoxCard_Click(object sender, EventArgs e)
        {
            // Temporary replenishment of a subordinate box card; the flags and target window match
            // the cut handler.
            Control.Operation = (int)Operation.TEMPORAL_REPLENISHMENT_SUBORDINATE;
            CodesManager.RedirectToSubordinatedForm = true;
            CodesManager.RedirectToQuerysForm = false;
            WindowControl.GoToCheckGeneration();
        }

        private void scFinishBoxCard_Click(object sender, EventArgs e)
        {
            // Uses the FINISH_SUBORDINATE_BOXCARD_A code; the flags and target window match the
            // other handlers.
            Control.Operation = (int)Operation.FINISH_SUBORDINATE_BOXCARD_A;
            CodesManager.RedirectToSubordinatedForm = true;
            CodesManager.RedirectToQuerysForm = false;
            WindowControl.GoToCheckGeneration();
        }

        private void scFinishParentGeneration_Click(object sender, EventArgs e)
        {
            // Finishes the parent generation; this is the only handler that acts on the parent
            // rather than a box card.
            Control.Operation = (int)Operation.FINISH_SUBORDINATE_PARENT_GENERATION;
            CodesManager.RedirectToSubordinatedForm = true;
            CodesManager.RedirectToQuerysForm = false;
            WindowControl.GoToCheckGeneration();
        }

        private void anmSemaphore_Click(object sender, EventArgs e)
        {
            // Same flow as miSynchronize_Click: the internet check runs only if the signal check
            // passes, and the sync runs on a new thread.
            if (NetHelper.GetAndCheckSignalStrength() && NetHelper.CheckForInternetConnection())
            {
                Thread t = new Thread(() =>
                {
                    SemaphoreThread.GetInstance().DelegateInvoke(null);
                    Control.WaitCursor(false);
                    FMensaje.Mostrar(Validador.internationalization.TranslateString("MSG_Info"), Validador.internationalization.TranslateString("Sync_Ok"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.OK);
                });
                // The thread is started without a join, so this handler returns before the sync
                // completes.
                t.Start();
            }
            else
            {
                // Clears the wait cursor before showing the message that an internet connection is
                // required to sync.
                Control.WaitCursor(false);
                FMensaje.Mostrar(Validador.internationalization.TranslateString("MSG_Info"), Validador.internationalization.TranslateString("InternetConnectionRequiredToSync"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Information);
            }
        }
    }
}
