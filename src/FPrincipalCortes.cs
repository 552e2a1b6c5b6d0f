/*
 * Shows the cut and replenishment menu of the handheld. Each button or hotkey stores an Operation
 * code in Control.Operation and then lets WindowControl open the next screen. On every activation
 * the form enables or disables the alternative cut-point buttons from CodesManager, centres the
 * button panel, subscribes to the SemaphoreThread status event and paints the current status on
 * the animated semaphore. Deactivation clears Control.PrincipalVisible and removes the
 * subscription again, so a form in the background stops receiving status changes. Errors in the
 * load and window events are logged and not rethrown.
 */
#define USENDL
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using Symbol.Barcode;
using OpenNETCF.Net.NetworkInformation;

using SICRET_PDA.Model;
using Intermec.DataCollection;
using Symbol;


namespace SICRET_PDA
{
    public class FPrincipalCortes : System.Windows.Forms.Form, ILocalizable
    {
        private Panel pnlHeader;
        private Label lblAppVersion;
        private PictureBox pbGarledorLogo;
        private PictureBox pbSicretLogo;
        private Panel pnlBtnContainer;
        private Panel pnlReLocation;
        private SC_ImageButton scRecover;
        private SC_ImageButton scTemporalReplenishment;
        private SC_ImageButton scAlternativeCutPoint;
        private SC_ImageButton scRevertCut;
        private SC_ImageButton scReplenishments;
        private SC_ImageButton scICuts;
        private SC_ImageButton scReplenishAlternativeCutPoint;
        private Panel panel1;
        /// <summary>
        /// Animated status icon in the bottom strip; ReceiveEvent sets its frame, and the Load
        /// handler starts its animation.
        /// </summary>
        private SC_Animator anmSemaphore;
        private SC_ImageButton scGoBack;
        /// <summary>
        /// Container passed to the SC_ImageButton and SC_Animator components created in
        /// InitializeComponent.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private delegate void SignalStrenghtChange(int value);
        private delegate void ImageChange(int value);

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FPrincipalCortes));
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblAppVersion = new System.Windows.Forms.Label();
            this.pbGarledorLogo = new System.Windows.Forms.PictureBox();
            this.pbSicretLogo = new System.Windows.Forms.PictureBox();
            this.pnlBtnContainer = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.anmSemaphore = new SC_Animator(this.components);
            this.pnlReLocation = new System.Windows.Forms.Panel();
            this.scReplenishAlternativeCutPoint = new SC_ImageButton(this.components);
            this.scGoBack = new SC_ImageButton(this.components);
            this.scRevertCut = new SC_ImageButton(this.components);
            this.scRecover = new SC_ImageButton(this.components);
            this.scTemporalReplenishment = new SC_ImageButton(this.components);
            this.scAlternativeCutPoint = new SC_ImageButton(this.components);
            this.scReplenishments = new SC_ImageButton(this.components);
            this.scICuts = new SC_ImageButton(this.components);
            this.pnlHeader.SuspendLayout();
            this.pnlBtnContainer.SuspendLayout();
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
            this.lblAppVersion.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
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
            // pnlBtnContainer
            // 
            this.pnlBtnContainer.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.pnlBtnContainer.Controls.Add(this.panel1);
            this.pnlBtnContainer.Controls.Add(this.pnlReLocation);
            this.pnlBtnContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBtnContainer.Location = new System.Drawing.Point(0, 39);
            this.pnlBtnContainer.Name = "pnlBtnContainer";
            this.pnlBtnContainer.Size = new System.Drawing.Size(240, 281);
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
            this.pnlReLocation.Controls.Add(this.scReplenishAlternativeCutPoint);
            this.pnlReLocation.Controls.Add(this.scGoBack);
            this.pnlReLocation.Controls.Add(this.scRevertCut);
            this.pnlReLocation.Controls.Add(this.scRecover);
            this.pnlReLocation.Controls.Add(this.scTemporalReplenishment);
            this.pnlReLocation.Controls.Add(this.scAlternativeCutPoint);
            this.pnlReLocation.Controls.Add(this.scReplenishments);
            this.pnlReLocation.Controls.Add(this.scICuts);
            this.pnlReLocation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlReLocation.Location = new System.Drawing.Point(0, 0);
            this.pnlReLocation.Name = "pnlReLocation";
            this.pnlReLocation.Size = new System.Drawing.Size(240, 281);
            // 
            // scReplenishAlternativeCutPoint
            // 
            this.scReplenishAlternativeCutPoint.BackColor = System.Drawing.Color.FromArgb(155, 155, 155);
            this.scReplenishAlternativeCutPoint.BorderColor = System.Drawing.Color.Black;
            this.scReplenishAlternativeCutPoint.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
            this.scReplenishAlternativeCutPoint.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.scReplenishAlternativeCutPoint.HighBorder = true;
            this.scReplenishAlternativeCutPoint.Image = ((System.Drawing.Image)(resources.GetObject("scReplenishAlternativeCutPoint.Image")));
            this.scReplenishAlternativeCutPoint.Location = new System.Drawing.Point(122, 100);
            this.scReplenishAlternativeCutPoint.MakeTransparent = true;
            this.scReplenishAlternativeCutPoint.Name = "scReplenishAlternativeCutPoint";
            this.scReplenishAlternativeCutPoint.PressedAnimation = true;
            this.scReplenishAlternativeCutPoint.PressedBackColor = System.Drawing.Color.OrangeRed;
            this.scReplenishAlternativeCutPoint.PressedBorder = true;
            this.scReplenishAlternativeCutPoint.Size = new System.Drawing.Size(113, 46);
            this.scReplenishAlternativeCutPoint.TabIndex = 20;
            this.scReplenishAlternativeCutPoint.Text = "Rep. Alternativo";
            this.scReplenishAlternativeCutPoint.Click += new System.EventHandler(this.scReplenishAlternativeCutPoint_Click);
            // 
            // scGoBack
            // 
            this.scGoBack.BackColor = System.Drawing.Color.FromArgb(155, 155, 155);
            this.scGoBack.BorderColor = System.Drawing.Color.Black;
            this.scGoBack.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.scGoBack.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.scGoBack.HighBorder = true;
            this.scGoBack.Image = ((System.Drawing.Image)(resources.GetObject("scGoBack.Image")));
            this.scGoBack.Location = new System.Drawing.Point(65, 204);
            this.scGoBack.MakeTransparent = true;
            this.scGoBack.Name = "scGoBack";
            this.scGoBack.PressedAnimation = true;
            this.scGoBack.PressedBackColor = System.Drawing.Color.OrangeRed;
            this.scGoBack.PressedBorder = true;
            this.scGoBack.Size = new System.Drawing.Size(116, 31);
            this.scGoBack.TabIndex = 19;
            this.scGoBack.Text = "    Volver";
            this.scGoBack.Click += new System.EventHandler(this.scGoBack_Click);
            // 
            // scRevertCut
            // 
            this.scRevertCut.BackColor = System.Drawing.Color.FromArgb(155, 155, 155);
            this.scRevertCut.BorderColor = System.Drawing.Color.Black;
            this.scRevertCut.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
            this.scRevertCut.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.scRevertCut.HighBorder = true;
            this.scRevertCut.Image = ((System.Drawing.Image)(resources.GetObject("scRevertCut.Image")));
            this.scRevertCut.Location = new System.Drawing.Point(6, 152);
            this.scRevertCut.MakeTransparent = true;
            this.scRevertCut.Name = "scRevertCut";
            this.scRevertCut.PressedAnimation = true;
            this.scRevertCut.PressedBackColor = System.Drawing.Color.OrangeRed;
            this.scRevertCut.PressedBorder = true;
            this.scRevertCut.Size = new System.Drawing.Size(113, 46);
            this.scRevertCut.TabIndex = 15;
            this.scRevertCut.Text = "Revertir Corte";
            this.scRevertCut.Click += new System.EventHandler(this.scRevertCut_Click);
            // 
            // scRecover
            // 
            this.scRecover.BackColor = System.Drawing.Color.FromArgb(155, 155, 155);
            this.scRecover.BorderColor = System.Drawing.Color.Black;
            this.scRecover.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.scRecover.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.scRecover.HighBorder = true;
            this.scRecover.Image = ((System.Drawing.Image)(resources.GetObject("scRecover.Image")));
            this.scRecover.Location = new System.Drawing.Point(122, 152);
            this.scRecover.MakeTransparent = true;
            this.scRecover.Name = "scRecover";
            this.scRecover.PressedAnimation = true;
            this.scRecover.PressedBackColor = System.Drawing.Color.OrangeRed;
            this.scRecover.PressedBorder = true;
            this.scRecover.Size = new System.Drawing.Size(113, 46);
            this.scRecover.TabIndex = 18;
            this.scRecover.Text = "Recuperar";
            this.scRecover.Click += new System.EventHandler(this.scRecover_Click);
            // 
            // scTemporalReplenishment
            // 
            this.scTemporalReplenishment.BackColor = System.Drawing.Color.FromArgb(155, 155, 155);
            this.scTemporalReplenishment.BorderColor = System.Drawing.Color.Black;
            this.scTemporalReplenishment.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.scTemporalReplenishment.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.scTemporalReplenishment.HighBorder = true;
            this.scTemporalReplenishment.Image = ((System.Drawing.Image)(resources.GetObject("scTemporalReplenishment.Image")));
            this.scTemporalReplenishment.Location = new System.Drawing.Point(6, 55);
            this.scTemporalReplenishment.MakeTransparent = true;
            this.scTemporalReplenishment.Name = "scTemporalReplenishment";
            this.scTemporalReplenishment.PressedAnimation = true;
            this.scTemporalReplenishment.PressedBackColor = System.Drawing.Color.OrangeRed;
            this.scTemporalReplenishment.PressedBorder = true;
            this.scTemporalReplenishment.Size = new System.Drawing.Size(229, 39);
            this.scTemporalReplenishment.TabIndex = 17;
            this.scTemporalReplenishment.Text = "Rep. Temporal";
            this.scTemporalReplenishment.Click += new System.EventHandler(this.scTemporalReplenishment_Click);
            // 
            // scAlternativeCutPoint
            // 
            this.scAlternativeCutPoint.BackColor = System.Drawing.Color.FromArgb(155, 155, 155);
            this.scAlternativeCutPoint.BorderColor = System.Drawing.Color.Black;
            this.scAlternativeCutPoint.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
            this.scAlternativeCutPoint.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.scAlternativeCutPoint.HighBorder = true;
            this.scAlternativeCutPoint.Image = ((System.Drawing.Image)(resources.GetObject("scAlternativeCutPoint.Image")));
            this.scAlternativeCutPoint.Location = new System.Drawing.Point(6, 100);
            this.scAlternativeCutPoint.MakeTransparent = true;
            this.scAlternativeCutPoint.Name = "scAlternativeCutPoint";
            this.scAlternativeCutPoint.PressedAnimation = true;
            this.scAlternativeCutPoint.PressedBackColor = System.Drawing.Color.OrangeRed;
            this.scAlternativeCutPoint.PressedBorder = true;
            this.scAlternativeCutPoint.Size = new System.Drawing.Size(113, 46);
            this.scAlternativeCutPoint.TabIndex = 16;
            this.scAlternativeCutPoint.Text = "Corte Alternativo";
            this.scAlternativeCutPoint.Click += new System.EventHandler(this.scAlternativeCutPoint_Click);
            // 
            // scReplenishments
            // 
            this.scReplenishments.BackColor = System.Drawing.Color.FromArgb(155, 155, 155);
            this.scReplenishments.BorderColor = System.Drawing.Color.Black;
            this.scReplenishments.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.scReplenishments.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.scReplenishments.HighBorder = true;
            this.scReplenishments.Image = ((System.Drawing.Image)(resources.GetObject("scReplenishments.Image")));
            this.scReplenishments.Location = new System.Drawing.Point(122, 3);
            this.scReplenishments.MakeTransparent = true;
            this.scReplenishments.Name = "scReplenishments";
            this.scReplenishments.PressedAnimation = true;
            this.scReplenishments.PressedBackColor = System.Drawing.Color.OrangeRed;
            this.scReplenishments.PressedBorder = true;
            this.scReplenishments.Size = new System.Drawing.Size(113, 46);
            this.scReplenishments.TabIndex = 14;
            this.scReplenishments.Text = "Reponer";
            this.scReplenishments.Click += new System.EventHandler(this.scReplenishments_Click);
            // 
            // scICuts
            // 
            this.scICuts.BackColor = System.Drawing.Color.FromArgb(155, 155, 155);
            this.scICuts.BorderColor = System.Drawing.Color.Black;
            this.scICuts.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.scICuts.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.scICuts.HighBorder = true;
            this.scICuts.Image = ((System.Drawing.Image)(resources.GetObject("scICuts.Image")));
            this.scICuts.Location = new System.Drawing.Point(6, 3);
            this.scICuts.MakeTransparent = true;
            this.scICuts.Name = "scICuts";
            this.scICuts.PressedAnimation = true;
            this.scICuts.PressedBackColor = System.Drawing.Color.OrangeRed;
            this.scICuts.PressedBorder = true;
            this.scICuts.Size = new System.Drawing.Size(113, 46);
            this.scICuts.TabIndex = 13;
            this.scICuts.Text = "Cortar";
            this.scICuts.Click += new System.EventHandler(this.scICuts_Click);
            // 
            // FPrincipalCortes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.pnlBtnContainer);
            this.Controls.Add(this.pnlHeader);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "FPrincipalCortes";
            this.Text = "Principal";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Deactivate += new System.EventHandler(this.FPrincipalCortes_Deactivate);
            this.Load += new System.EventHandler(this.FPrincipalCortes_Load);
            this.Activated += new System.EventHandler(this.FPrincipalCortes_Activated);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FPrincipalCortes_KeyDown);
            this.pnlHeader.ResumeLayout(false);
            this.pnlBtnContainer.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.pnlReLocation.ResumeLayout(false);
            this.ResumeLayout(false);
        } 
        #endregion


        #region Constructor
        public FPrincipalCortes()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // Must run after InitializeComponent because it writes to lblAppVersion; it replaces
            // the designer title "Principal" and the placeholder "v0.0" with the fixed title and
            // the translated version text.
            ApplyLocation();

        }

        /// <summary>
        /// Handler for SemaphoreThread's status event; Activated also calls it directly.
        /// Control.UpdateSemaphoreStatus maps the status onto the animator.
        /// </summary>
        public void ReceiveEvent(SemaphoreStatus i)
        {
            Control.UpdateSemaphoreStatus(anmSemaphore, i);
        }

        #endregion


        #region Dispose
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
        #endregion

        #region FPrincipal_Load
        private void FPrincipalCortes_Load(object sender, System.EventArgs e)
        {
            try
            {
                // Starts green so the icon shows a frame before any status is received; Activated
                // later replaces it with the real status.
                Control.UpdateSemaphoreStatus(anmSemaphore, SemaphoreStatus.GREEN);
                anmSemaphore.StartAnimation();
            }
            catch (Exception ex)
            {
                // The exception is only logged, so the form still loads without a running
                // semaphore animation.
                Logger.GetInstance().WriteErrorLog("Error in FPrincipalCortes_Load: -- >" + ex.Message);
            }
        }
        #endregion

        #region Keys&Buttons
        private void FPrincipalCortes_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // KeyPreview is set in InitializeComponent, so these keys reach the form even while a
            // button has focus. Enter and C both start a cut, R starts a replenishment and T a
            // temporary replenishment; S and every other key do nothing.
            switch (e.KeyCode)
            {
                case Keys.Enter:
                case Keys.C:
                    iniciarCorte();
                    break;
                case Keys.R:
                    iniciarReposición();
                    break;
                case Keys.T:
                    // Same two steps as scTemporalReplenishment_Click: the code is stored first,
                    // so it is already set when WindowControl opens the next screen.
                    Control.Operation = (int)Operation.TEMPORAL_REPLENISHMENT;
                    WindowControl.IrAFLecCodTP();
                    break;
                case Keys.S:
                    break;
                default:
                    break;
            }
        }

        private void BCorte_Click(object sender, System.EventArgs e)
        {
            iniciarCorte();
        }

        private void BRep_Click(object sender, System.EventArgs e)
        {
            iniciarReposición();
        }

        #endregion

        #region Update&Redimension

        /// <summary>
        /// Por temas de usabilidad y experiencia, si iba a haber
        /// poco tiempo entre pedir código peso y no se si mostrar
        /// la opción de corte alternativo o no, lo gestionaré
        /// desde este método mostrándolo o no
        /// </summary>
        public void inicializar()
        {
            //Usabilidad del botón "Corte Alternativo"
            if (!CodesManager.ShowAlternativeCPOptions)
            {
                // Both alternative buttons follow the same flag, so cutting and replenishing on an
                // alternative point are enabled or disabled together.
                scAlternativeCutPoint.Enabled = false;
                scReplenishAlternativeCutPoint.Enabled = false;
            }
            else
            {
                scAlternativeCutPoint.Enabled = true;
                scReplenishAlternativeCutPoint.Enabled = true;
            }

            //Una vez he inicializado lo que se debe, reseteo esta variable
            CodesManager.RedirectToSubordinatedForm = false;
        }

        #endregion

        #region ILocalizable Members

        public void ApplyLocation()
        {
            this.Text = "SICRET-PDA";

            this.lblAppVersion.Text = Validador.internationalization.TranslateString("Main_Version");
        }

        #endregion

        #region Methods

        /// <summary>
        /// The Enter and C keys and the Cortar button all reach this method; a cut continues to the
        /// screen opened by IrAFLecCodTP.
        /// </summary>
        private void iniciarCorte()
        {
            Control.Operation = (int)Operation.CUT;
            WindowControl.IrAFLecCodTP();
        }

        /// <summary>
        /// Replenishment is the only operation on this menu routed through IrALectCodTColg instead
        /// of IrAFLecCodTP.
        /// </summary>
        private void iniciarReposición()
        {
            Control.Operation = (int)Operation.REPLENISHMENT;
            WindowControl.IrALectCodTColg();
        }

        private void mostrarEstadoTarjetas()
        {
            // The wait cursor covers only the creation of FRequestFilter; Show opens it
            // non-modally and returns at once, so the cursor is cleared right after.
            Control.WaitCursor(true);

            FRequestFilter f = new FRequestFilter();
            f.Show();
            Control.WaitCursor(false);
        }
        #endregion

        #region WidowsEvent

        private void FPrincipalCortes_Deactivate(object sender, System.EventArgs e)
        {
            try
            {
                Control.PrincipalVisible = false;

                // A new delegate wrapping the same method and instance compares equal, so this
                // removes the handler added in Activated. Without it the singleton would keep
                // calling ReceiveEvent on this form while another screen is in front.
                SemaphoreThread.GetInstance().SemaphoreStatusChangedEvent -= new SemaphoreColorChanged(ReceiveEvent);
            }
            catch (Exception ex)
            {
                Logger.GetInstance().WriteErrorLog("Error in FPrincipalCortes_Deactivate: --> " + ex.Message);
            }
        }

        private void FPrincipalCortes_Activated(object sender, System.EventArgs e)
        {
            try
            {
                // Runs first so the alternative buttons match CodesManager each time the menu
                // comes back into view.
                inicializar();
                ActivityMonitor.NotifyAction();

                Control.PrincipalVisible = true;

                Redimension_FPrincipalCortes(pnlBtnContainer, pnlReLocation);

                // Subscribe, then push the current status once, so the icon is right without
                // waiting for the next change.
                SemaphoreThread.GetInstance().SemaphoreStatusChangedEvent += new SemaphoreColorChanged(ReceiveEvent);
                ReceiveEvent(SemaphoreThread.GetInstance().SemaphoreStatus);
            }
            catch (Exception ex)
            {
                Logger.GetInstance().WriteErrorLog("Error in FPrincipalCortes_Activated: --> " + ex.Message);
            }
        }

        /// <summary>
        /// Centres pnlR inside pnlC using integer halves of the size difference. For example, a
        /// 300-pixel-high container and the 281-pixel panel give h = 19 / 2 = 9. If pnlR is the
        /// larger one, the offset goes negative and the panel is shifted up or left.
        /// </summary>
        private void Redimension_FPrincipalCortes(Panel pnlC, Panel pnlR)
        {
            //Redimensiona panel interno
            int h = (pnlC.Height - pnlR.Height) / 2;
            int w = (pnlC.Width - pnlR.Width) / 2;
            pnlR.Location = new System.Drawing.Point(w, h);
        }

        #endregion

        /// <summary>
        /// Returns 1 only when the signal check and then the internet check both succeed, and 0
        /// otherwise; &amp;&amp; skips the internet check when the signal check fails.
        /// </summary>
        private int CheckConnectionStatus()
        {
            int status = 0;
            if (NetHelper.GetAndCheckSignalStrength() && NetHelper.CheckForInternetConnection())
                status = 1;
            else
                status = 0;
            return status;
        }

        private void scICuts_Click(object sender, EventArgs e)
        {
            iniciarCorte();
        }

        private void scReplenishments_Click(object sender, EventArgs e)
        {
            iniciarReposición();
        }

        /// <summary>
        /// Revert, alternative cut, temporary replenishment and recover differ only in the
        /// Operation code they store; all four continue to the same screen as a cut.
        /// </summary>
        private void scRevertCut_Click(object sender, EventArgs e)
        {
            Control.Operation = (int)Operation.REVERT_CUT;
            WindowControl.IrAFLecCodTP();
        }

        private void scAlternativeCutPoint_Click(object sender, EventArgs e)
        {
            Control.Operation = (int)Operation.ALTERNATIVE_CUTPOINT;
            WindowControl.IrAFLecCodTP();
        }

        private void scTemporalReplenishment_Click(object sender, EventArgs e)
        {
            Control.Operation = (int)Operation.TEMPORAL_REPLENISHMENT;
            WindowControl.IrAFLecCodTP();
        }

        private void scRecover_Click(object sender, EventArgs e)
        {
            Control.Operation = (int)Operation.RECOVER_CARD;
            WindowControl.IrAFLecCodTP();
        }

        /// <summary>
        /// Leaves Control.Operation as it is and returns to the principal screen.
        /// </summary>
        private void scGoBack_Click(object sender, EventArgs e)
        {
            WindowControl.IrAPrincipal();
        }

        private void scReplenishAlternativeCutPoint_Click(object sender, EventArgs e)
        {
            // Sets CodesManager.AlternativeCP before navigating; no other handler on this form
            // sets that flag.
            CodesManager.AlternativeCP = true;
            Control.Operation = (int)Operation.ALTERNATIVE_CUTPOINT_REPLENISHMENT;
            WindowControl.IrAFLecCodTP();
        }

        private void anmSemaphore_Click(object sender, EventArgs e)
        {
            if (NetHelper.GetAndCheckSignalStrength() && NetHelper.CheckForInternetConnection())
            {
                // The sync runs on a worker thread so the form keeps responding; the success
                // message is shown only after DelegateInvoke(null) returns.
                Thread th = new Thread(delegate()
                {
                    SemaphoreThread.GetInstance().DelegateInvoke(null);
                    Control.WaitCursor(false);
                    FMensaje.Mostrar(Validador.internationalization.TranslateString("MSG_Info"),
                        Validador.internationalization.TranslateString("Sync_Ok"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.OK);
                });
                th.Start();
            }
            else
            {
                // Without both a signal and an internet connection no sync is started, and the
                // user is told a connection is required.
                Control.WaitCursor(false);
                FMensaje.Mostrar(Validador.internationalization.TranslateString("MSG_Info"),
                    Validador.internationalization.TranslateString("InternetConnectionRequiredToSync"),
                    MessageBoxButtons.OK, FMensaje.FMensajeIcon.Information);
            }
        }

    }
}
