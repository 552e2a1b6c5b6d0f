/*
 * Main menu form for the app. Its buttons, keyboard shortcuts and the Actions context menu each
 * either open another form or store an operation code in Control.Operation and then call a
 * WindowControl navigation method. While the form is active it subscribes to events from
 * SemaphoreThread, ConnectionThread and DBManager, and shows them in the footer: a semaphore
 * animation, a connection icon, a signal label, a battery bar and a cut/total card count.
 * Deactivate removes those subscriptions. Handlers raised off the UI thread reach the controls
 * through Invoke and the private delegates at the end of the class. Exit, user change and view
 * change first block until the return and download threads report finished.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SICRET_PDA.DB;
using System.Resources;
using System.IO;
using System.Threading;
using SICRET_PDA.Model;
using SICRET_PDA.Properties;

namespace SICRET_PDA
{
    /// <summary>
    /// Implements ILocalizable through ApplyLocation, which rewrites the visible texts with
    /// translated strings.
    /// </summary>
    public class FPrincipal : System.Windows.Forms.Form, ILocalizable
    {
        /// <summary>
        /// BCorte and BRep are the two large top buttons in pnlReLocation. They start a cut and a
        /// replenishment through the same helpers used by the keyboard shortcuts.
        /// </summary>
        private System.Windows.Forms.Button BCorte;
        private System.Windows.Forms.Button BRep;
        private System.Windows.Forms.Button btnSendBack;
        private System.Windows.Forms.Button btnCardsReview;
        private System.Windows.Forms.Button btnDownloadCards;
        private System.Windows.Forms.Label lblOperatorName;
        private System.Windows.Forms.Label lbUsuario;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lblCurrentPlant;
        /// <summary>
        /// Context menu opened by btnActions. Item order follows the Add calls in
        /// InitializeComponent, not the field order.
        /// </summary>
        private ContextMenu cmsActions;
        private MenuItem miChangeUser;
        private MenuItem miChangePlant;
        private MenuItem miLecoba;
        private MenuItem miChangeCulture;
        private MenuItem miExit;
        private MenuItem miCutSubordinateBoxCard;
        private MenuItem miEndSubordinateBoxCard;
        private MenuItem miTemporalReplenishSubordinateBoxCard;
        private MenuItem miEndSubordinateParentGeneration;
        private Panel pnlFooter;
        /// <summary>
        /// Footer animation whose state follows SemaphoreThread through ReceiveEvent. The animation
        /// starts in FPrincipal_Load.
        /// </summary>
        private SC_Animator anmSemaphore;
        private System.ComponentModel.IContainer components;
        private SC_ImageButton btnActions;
        private MenuItem miSynchronize;
        private MenuItem miUpdate;
        private Label lblCards;
        private Label lblNumberOfCards;
        /// <summary>
        /// Coloured bar whose width encodes the battery percentage. It is sized in the constructor
        /// and in ChangeBattery, with a full width of 40 on SECOND_MODEL and 20 otherwise.
        /// </summary>
        private Panel pnlBatteryIndicator;
        private PictureBox pictureBox3;
        private PictureBox pictureCon;
        private Panel pnlHeader;
        private Label lblAppVersion;
        private PictureBox pbGarledorLogo;
        private PictureBox pbSicretLogo;
        private MenuItem miBoxesView;
        private Button btnTemporalReplenishment;
        private MenuItem miDependencies;
        private MenuItem miAlternativeCutPoint;
        private MenuItem miRecoverCard;
        private MenuItem miRevertCut;
        private MenuItem miAddGround;
        private MenuItem miLockGround;
        private MenuItem miDeleteGround;
        private Panel pnlBtnContainer;
        /// <summary>
        /// Inner panel holding the six action buttons. Redimension_FPrincipal recentres it inside
        /// pnlBtnContainer on every activation.
        /// </summary>
        private Panel pnlReLocation;
        private MenuItem miCheckGeneration;
        private MenuItem miRemoveLockGround;
        /// <summary>
        /// Signal-strength label, hidden at design time. It is only made visible on SECOND_MODEL
        /// devices, and only when a nonzero level is known or a phone connection is shown.
        /// </summary>
        private Label lblSignalStrenght;
        private MenuItem miConfigEdit;
        private MenuItem miReplenishAlternativeCutPoint;

        /// <summary>
        /// Builds the designer layout. The form is 240x320 with a 39-pixel header docked to the
        /// top, an 88-pixel footer docked to the bottom and pnlBtnContainer filling the rest
        /// (320-39-88 = 193 high). pnlBtnContainer is added to Controls first so it is docked last
        /// and gets the leftover space. Texts here are Spanish defaults; ApplyLocation overwrites
        /// many of them. KeyPreview is set so FPrincipal_KeyDown sees shortcut keys before the
        /// focused button does.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FPrincipal));
            BCorte = new Button();
            BRep = new Button();
            btnDownloadCards = new Button();
            btnSendBack = new Button();
            btnCardsReview = new Button();
            lblOperatorName = new Label();
            lbUsuario = new Label();
            lblCurrentPlant = new Label();
            cmsActions = new ContextMenu();
            miExit = new MenuItem();
            miRecoverCard = new MenuItem();
            miChangeUser = new MenuItem();
            miChangePlant = new MenuItem();
            miLecoba = new MenuItem();
            miDependencies = new MenuItem();
            miCheckGeneration = new MenuItem();
            miRevertCut = new MenuItem();
            miAlternativeCutPoint = new MenuItem();
            miReplenishAlternativeCutPoint = new MenuItem();
            miAddGround = new MenuItem();
            miLockGround = new MenuItem();
            miDeleteGround = new MenuItem();
            miRemoveLockGround = new MenuItem();
            miSynchronize = new MenuItem();
            miCutSubordinateBoxCard = new MenuItem();
            miEndSubordinateBoxCard = new MenuItem();
            miTemporalReplenishSubordinateBoxCard = new MenuItem();
            miEndSubordinateParentGeneration = new MenuItem();
            miUpdate = new MenuItem();
            miBoxesView = new MenuItem();
            miChangeCulture = new MenuItem();
            pnlFooter = new System.Windows.Forms.Panel();
            pictureCon = new System.Windows.Forms.PictureBox();
            pnlBatteryIndicator = new System.Windows.Forms.Panel();
            lblNumberOfCards = new System.Windows.Forms.Label();
            pictureBox3 = new System.Windows.Forms.PictureBox();
            lblCards = new System.Windows.Forms.Label();
            anmSemaphore = new SC_Animator(components);
            btnActions = new SC_ImageButton(components);
            pictureBox1 = new System.Windows.Forms.PictureBox();
            lblSignalStrenght = new System.Windows.Forms.Label();
            pnlHeader = new System.Windows.Forms.Panel();
            lblAppVersion = new System.Windows.Forms.Label();
            pbGarledorLogo = new System.Windows.Forms.PictureBox();
            pbSicretLogo = new System.Windows.Forms.PictureBox();
            btnTemporalReplenishment = new System.Windows.Forms.Button();
            pnlBtnContainer = new Panel();
            pnlReLocation = new Panel();
            miConfigEdit = new MenuItem();
            this.pnlFooter.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.pnlBtnContainer.SuspendLayout();
            this.pnlReLocation.SuspendLayout();
            this.SuspendLayout();
            // 
            // BCorte
            // 
            this.BCorte.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(155)))), ((int)(((byte)(155)))), ((int)(((byte)(155)))));
            this.BCorte.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold);
            this.BCorte.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.BCorte.Location = new System.Drawing.Point(0, 0);
            this.BCorte.Name = "BCorte";
            this.BCorte.Size = new System.Drawing.Size(113, 46);
            this.BCorte.TabIndex = 6;
            this.BCorte.Text = "&Cortar";
            this.BCorte.Click += new System.EventHandler(this.BCorte_Click);
            // 
            // BRep
            // 
            this.BRep.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(155)))), ((int)(((byte)(155)))), ((int)(((byte)(155)))));
            this.BRep.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold);
            this.BRep.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.BRep.Location = new System.Drawing.Point(117, 0);
            this.BRep.Name = "BRep";
            this.BRep.Size = new System.Drawing.Size(113, 46);
            this.BRep.TabIndex = 5;
            this.BRep.Text = "&Reponer";
            this.BRep.Click += new System.EventHandler(this.BRep_Click);
            // 
            // btnDownloadCards
            // 
            this.btnDownloadCards.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(155)))), ((int)(((byte)(155)))), ((int)(((byte)(155)))));
            this.btnDownloadCards.Font = new System.Drawing.Font("Verdana", 10F, System.Drawing.FontStyle.Bold);
            this.btnDownloadCards.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.btnDownloadCards.Location = new System.Drawing.Point(-2, 85);
            this.btnDownloadCards.Name = "btnDownloadCards";
            this.btnDownloadCards.Size = new System.Drawing.Size(232, 27);
            this.btnDownloadCards.TabIndex = 3;
            this.btnDownloadCards.Text = "&Descarga";
            this.btnDownloadCards.Click += new System.EventHandler(this.btnDownloadCards_Click);
            // 
            // btnSendBack
            // 
            this.btnSendBack.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(155)))), ((int)(((byte)(155)))), ((int)(((byte)(155)))));
            this.btnSendBack.Font = new System.Drawing.Font("Verdana", 10F, System.Drawing.FontStyle.Bold);
            this.btnSendBack.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.btnSendBack.Location = new System.Drawing.Point(-1, 118);
            this.btnSendBack.Name = "btnSendBack";
            this.btnSendBack.Size = new System.Drawing.Size(232, 27);
            this.btnSendBack.TabIndex = 2;
            this.btnSendBack.Text = "&Devolución";
            this.btnSendBack.Click += new System.EventHandler(this.btnSendBack_Click);
            // 
            // btnCardsReview
            // 
            this.btnCardsReview.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(155)))), ((int)(((byte)(155)))), ((int)(((byte)(155)))));
            this.btnCardsReview.Font = new System.Drawing.Font("Verdana", 10F, System.Drawing.FontStyle.Bold);
            this.btnCardsReview.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.btnCardsReview.Location = new System.Drawing.Point(-1, 150);
            this.btnCardsReview.Name = "btnCardsReview";
            this.btnCardsReview.Size = new System.Drawing.Size(232, 27);
            this.btnCardsReview.TabIndex = 1;
            this.btnCardsReview.Text = "&Consulta Tarjetas";
            this.btnCardsReview.Click += new System.EventHandler(this.btnCardsReview_Click);
            // 
            // lblOperatorName
            // 
            this.lblOperatorName.BackColor = System.Drawing.Color.DimGray;
            this.lblOperatorName.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
            this.lblOperatorName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblOperatorName.Location = new System.Drawing.Point(83, 8);
            this.lblOperatorName.Name = "lblOperatorName";
            this.lblOperatorName.Size = new System.Drawing.Size(138, 19);
            this.lblOperatorName.Text = "LNombreOperador";
            // 
            // lbUsuario
            // 
            this.lbUsuario.BackColor = System.Drawing.Color.DimGray;
            this.lbUsuario.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
            this.lbUsuario.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(148)))), ((int)(((byte)(122)))));
            this.lbUsuario.Location = new System.Drawing.Point(19, 8);
            this.lbUsuario.Name = "lbUsuario";
            this.lbUsuario.Size = new System.Drawing.Size(62, 22);
            this.lbUsuario.Text = "Usuario:";
            // 
            // lblCurrentPlant
            // 
            this.lblCurrentPlant.BackColor = System.Drawing.Color.DimGray;
            this.lblCurrentPlant.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Bold);
            this.lblCurrentPlant.ForeColor = System.Drawing.Color.Silver;
            this.lblCurrentPlant.Location = new System.Drawing.Point(147, 29);
            this.lblCurrentPlant.Name = "lblCurrentPlant";
            this.lblCurrentPlant.Size = new System.Drawing.Size(67, 20);
            this.lblCurrentPlant.Text = "PLANTA";
            this.lblCurrentPlant.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // cmsActions
            // 
            this.cmsActions.MenuItems.Add(miExit);
            this.cmsActions.MenuItems.Add(miRecoverCard);
            this.cmsActions.MenuItems.Add(miChangeUser);
            this.cmsActions.MenuItems.Add(miChangePlant);
            this.cmsActions.MenuItems.Add(miBoxesView);
            this.cmsActions.MenuItems.Add(miSynchronize);
            this.cmsActions.MenuItems.Add(miLecoba);
            this.cmsActions.MenuItems.Add(miDependencies);
            this.cmsActions.MenuItems.Add(miCheckGeneration);
            this.cmsActions.MenuItems.Add(miRevertCut);
            this.cmsActions.MenuItems.Add(miAlternativeCutPoint);
            this.cmsActions.MenuItems.Add(miReplenishAlternativeCutPoint);
            this.cmsActions.MenuItems.Add(miAddGround);
            this.cmsActions.MenuItems.Add(miLockGround);
            this.cmsActions.MenuItems.Add(miDeleteGround);
            this.cmsActions.MenuItems.Add(miRemoveLockGround);
            this.cmsActions.MenuItems.Add(miCutSubordinateBoxCard);
            this.cmsActions.MenuItems.Add(miEndSubordinateBoxCard);
            this.cmsActions.MenuItems.Add(miTemporalReplenishSubordinateBoxCard);
            this.cmsActions.MenuItems.Add(miEndSubordinateParentGeneration);
            this.cmsActions.MenuItems.Add(miUpdate);
            this.cmsActions.MenuItems.Add(miConfigEdit);
            // 
            // miExit
            // 
            this.miExit.Text = "&Salir";
            this.miExit.Click += new System.EventHandler(this.miExit_Click);
            // 
            // miRecoverCard
            // 
            this.miRecoverCard.Text = "&Recuperar Tarjeta";
            this.miRecoverCard.Click += new System.EventHandler(this.miRecoverCard_Click);
            // 
            // miChangeUser
            // 
            this.miChangeUser.Text = "&Cambiar usuario";
            this.miChangeUser.Click += new System.EventHandler(this.miChangeUser_Click);
            // 
            // miChangePlant
            // 
            this.miChangePlant.Text = "&Cambiar planta";
            this.miChangePlant.Click += new System.EventHandler(this.miChangePlant_Click);
            // 
            // miLecoba
            // 
            this.miLecoba.Text = "&LECOBA";
            this.miLecoba.Click += new System.EventHandler(this.miLECOBA_Click);
            // 
            // miDependencies
            // 
            this.miDependencies.Text = "&Dependencias Tarjeta";
            this.miDependencies.Click += new System.EventHandler(this.miDependencies_Click);
            // 
            // miCheckGeneration
            // 
            this.miCheckGeneration.Text = "&Consulta Trabajo";
            this.miCheckGeneration.Click += new System.EventHandler(this.miCheckGeneration_Click);
            // 
            // miRevertCut
            // 
            this.miRevertCut.Text = "&Revertir Corte";
            this.miRevertCut.Click += new System.EventHandler(this.miRevertCut_Click);
            // 
            // miAlternativeCutPoint
            // 
            this.miAlternativeCutPoint.Text = "&Punto Corte Alternativo";
            this.miAlternativeCutPoint.Click += new System.EventHandler(this.miAlternativeCutPoint_Click);
            // 
            // miReplenishAlternativeCutPoint
            // 
            this.miReplenishAlternativeCutPoint.Text = "&Reponer Punto Corte Alternativo";
            this.miReplenishAlternativeCutPoint.Click += new System.EventHandler(this.miReplenishAlternativeCutPoint_Click);
            // 
            // miAddGround
            // 
            this.miAddGround.Text = "&Poner Tierra";
            this.miAddGround.Click += new System.EventHandler(this.miAddGround_Click);
            // 
            // miLockGround
            // 
            this.miLockGround.Text = "&Candar";
            this.miLockGround.Click += new System.EventHandler(this.miLockGround_Click);
            // 
            // miDeleteGround
            // 
            this.miDeleteGround.Text = "&Quitar Tierra";
            this.miDeleteGround.Click += new System.EventHandler(this.miDeleteGround_Click);
            // 
            // miRemoveLockGround
            // 
            this.miRemoveLockGround.Text = "&Descandar";
            this.miRemoveLockGround.Click += new System.EventHandler(this.miRemoveLockGround_Click);
            // 
            // miSynchronize
            // 
            this.miSynchronize.Text = "&Sincronizar";
            this.miSynchronize.Click += new System.EventHandler(this.miSynchronize_Click);
            // 
            // miCutSubordinateBoxCard
            // 
            this.miCutSubordinateBoxCard.Text = "&[Sub]Cortar T.Caja";
            this.miCutSubordinateBoxCard.Click += new System.EventHandler(this.miCutSubordinateBoxCard_Click);
            // 
            // miEndSubordinateBoxCard
            // 
            this.miEndSubordinateBoxCard.Text = "&[Sub]Finalizar T.Caja";
            this.miEndSubordinateBoxCard.Click += new System.EventHandler(this.miEndSubordinateBoxCard_Click);
            // 
            // miTemporalReplenishSubordinateBoxCard
            // 
            this.miTemporalReplenishSubordinateBoxCard.Text = "&[Sub]Rep.Temporal T.Caja";
            this.miTemporalReplenishSubordinateBoxCard.Click += new System.EventHandler(this.miTemporalReplenishSubordinateBoxCard_Click);
            // 
            // miEndSubordinateParentGeneration
            // 
            this.miEndSubordinateParentGeneration.Text = "&[Sub]Fin Trabajo Original";
            this.miEndSubordinateParentGeneration.Click += new System.EventHandler(this.miEndSubordinateParentGeneration_Click);
            // 
            // miUpdate
            // 
            this.miUpdate.Text = "&Actualizar";
            this.miUpdate.Click += new System.EventHandler(this.menuItem1_Click);
            // 
            // miBoxesView
            // 
            this.miBoxesView.Text = "&Vista de Cajas";
            this.miBoxesView.Click += new System.EventHandler(this.miBoxesView_Click);
            // 
            // miChangeCulture
            // 
            this.miChangeCulture.Text = "&Cambiar Idioma";
            this.miChangeCulture.Click += new System.EventHandler(this.miChangeCulture_Click);
            // 
            // pnlFooter
            // 
            this.pnlFooter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            this.pnlFooter.Controls.Add(this.pictureCon);
            this.pnlFooter.Controls.Add(this.pnlBatteryIndicator);
            this.pnlFooter.Controls.Add(this.lblCurrentPlant);
            this.pnlFooter.Controls.Add(this.lblNumberOfCards);
            this.pnlFooter.Controls.Add(this.pictureBox3);
            this.pnlFooter.Controls.Add(this.lblCards);
            this.pnlFooter.Controls.Add(this.anmSemaphore);
            this.pnlFooter.Controls.Add(this.btnActions);
            this.pnlFooter.Controls.Add(this.lbUsuario);
            this.pnlFooter.Controls.Add(this.lblOperatorName);
            this.pnlFooter.Controls.Add(this.pictureBox1);
            this.pnlFooter.Controls.Add(lblSignalStrenght);
            this.pnlFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlFooter.Location = new System.Drawing.Point(0, 232);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Size = new System.Drawing.Size(240, 88);
            // 
            // pictureCon
            // 
            this.pictureCon.Image = ((System.Drawing.Image)(resources.GetObject("pictureCon.Image")));
            this.pictureCon.Location = new System.Drawing.Point(168, 60);
            this.pictureCon.Name = "pictureCon";
            this.pictureCon.Size = new System.Drawing.Size(23, 26);
            this.pictureCon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureCon.Click += new System.EventHandler(this.pictureCon_Click);
            // 
            // pnlBatteryIndicator
            // 
            this.pnlBatteryIndicator.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(55)))), ((int)(((byte)(0)))));
            this.pnlBatteryIndicator.Location = new System.Drawing.Point(137, 65);
            this.pnlBatteryIndicator.Name = "pnlBatteryIndicator";
            this.pnlBatteryIndicator.Size = new System.Drawing.Size(20, 14);
            // 
            // lblNumberOfCards
            // 
            this.lblNumberOfCards.BackColor = System.Drawing.Color.DimGray;
            this.lblNumberOfCards.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
            this.lblNumberOfCards.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblNumberOfCards.Location = new System.Drawing.Point(83, 30);
            this.lblNumberOfCards.Name = "lblNumberOfCards";
            this.lblNumberOfCards.Size = new System.Drawing.Size(64, 19);
            this.lblNumberOfCards.Text = "150C/650";
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
            this.pictureBox3.Location = new System.Drawing.Point(135, 63);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(26, 18);
            this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // lblCards
            // 
            this.lblCards.BackColor = System.Drawing.Color.DimGray;
            this.lblCards.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
            this.lblCards.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(148)))), ((int)(((byte)(122)))));
            this.lblCards.Location = new System.Drawing.Point(19, 30);
            this.lblCards.Name = "lblCards";
            this.lblCards.Size = new System.Drawing.Size(63, 22);
            this.lblCards.Text = "Tarjetas:";
            // 
            // anmSemaphore
            // 
            this.anmSemaphore.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            this.anmSemaphore.Bitmap = ((System.Drawing.Bitmap)(resources.GetObject("anmSemaphore.Bitmap")));
            this.anmSemaphore.ForeColor = System.Drawing.Color.White;
            this.anmSemaphore.Location = new System.Drawing.Point(210, 60);
            this.anmSemaphore.Name = "anmSemaphore";
            this.anmSemaphore.Size = new System.Drawing.Size(26, 26);
            this.anmSemaphore.TabIndex = 4;
            // 
            // btnActions
            // 
            this.btnActions.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(55)))), ((int)(((byte)(0)))));
            this.btnActions.BorderColor = System.Drawing.Color.Black;
            this.btnActions.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold);
            this.btnActions.ForeColor = System.Drawing.Color.White;
            this.btnActions.Image = ((System.Drawing.Image)(resources.GetObject("btnActions.Image")));
            this.btnActions.Location = new System.Drawing.Point(3, 62);
            this.btnActions.MakeTransparent = true;
            this.btnActions.Name = "btnActions";
            this.btnActions.PressedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(94)))), ((int)(((byte)(55)))));
            this.btnActions.Size = new System.Drawing.Size(90, 22);
            this.btnActions.TabIndex = 24;
            this.btnActions.Text = "Acciones";
            this.btnActions.TriggeringKey = System.Windows.Forms.Keys.A;
            this.btnActions.Click += new System.EventHandler(this.btnActions_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(6, 2);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(226, 51);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // lblSignalStrenght
            // 
            this.lblSignalStrenght.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            this.lblSignalStrenght.Font = new System.Drawing.Font("Tahoma", 6F, System.Drawing.FontStyle.Regular);
            this.lblSignalStrenght.ForeColor = System.Drawing.Color.Silver;
            this.lblSignalStrenght.Location = new System.Drawing.Point(188, 62);
            this.lblSignalStrenght.Name = "lblSignalStrenght";
            this.lblSignalStrenght.Size = new System.Drawing.Size(22, 21);
            this.lblSignalStrenght.Text = "-110 dBm";
            this.lblSignalStrenght.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblSignalStrenght.Visible = false;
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
            // btnTemporalReplenishment
            // 
            this.btnTemporalReplenishment.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(155)))), ((int)(((byte)(155)))), ((int)(((byte)(155)))));
            this.btnTemporalReplenishment.Font = new System.Drawing.Font("Verdana", 10F, System.Drawing.FontStyle.Bold);
            this.btnTemporalReplenishment.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.btnTemporalReplenishment.Location = new System.Drawing.Point(-1, 52);
            this.btnTemporalReplenishment.Name = "btnTemporalReplenishment";
            this.btnTemporalReplenishment.Size = new System.Drawing.Size(232, 27);
            this.btnTemporalReplenishment.TabIndex = 10;
            this.btnTemporalReplenishment.Text = "&Reposición Temporal";
            this.btnTemporalReplenishment.Click += new System.EventHandler(this.btnTemporalReplenishment_Click);
            // 
            // pnlBtnContainer
            // 
            this.pnlBtnContainer.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            this.pnlBtnContainer.Controls.Add(this.pnlReLocation);
            this.pnlBtnContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBtnContainer.Location = new System.Drawing.Point(0, 39);
            this.pnlBtnContainer.Name = "pnlBtnContainer";
            this.pnlBtnContainer.Size = new System.Drawing.Size(240, 193);
            // 
            // pnlReLocation
            // 
            this.pnlReLocation.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            this.pnlReLocation.Controls.Add(this.btnCardsReview);
            this.pnlReLocation.Controls.Add(this.btnTemporalReplenishment);
            this.pnlReLocation.Controls.Add(this.btnSendBack);
            this.pnlReLocation.Controls.Add(BCorte);
            this.pnlReLocation.Controls.Add(this.btnDownloadCards);
            this.pnlReLocation.Controls.Add(BRep);
            this.pnlReLocation.Location = new System.Drawing.Point(6, 8);
            this.pnlReLocation.Name = "pnlReLocation";
            this.pnlReLocation.Size = new System.Drawing.Size(230, 178);
            // 
            // miConfigEdit
            // 
            this.miConfigEdit.Text = "Editar Configuración PDA";
            this.miConfigEdit.Click += new EventHandler(this.miConfigEdit_Click);
            // 
            // FPrincipal
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.pnlBtnContainer);
            this.Controls.Add(this.pnlFooter);
            this.Controls.Add(this.pnlHeader);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "FPrincipal";
            this.Text = "Principal";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Deactivate += new System.EventHandler(this.FPrincipal_Deactivate);
            this.Load += new System.EventHandler(this.FPrincipal_Load);
            this.Activated += new System.EventHandler(this.FPrincipal_Activated);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FPrincipal_KeyDown);
            this.pnlFooter.ResumeLayout(false);
            this.pnlHeader.ResumeLayout(false);
            this.pnlBtnContainer.ResumeLayout(false);
            this.pnlReLocation.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        public FPrincipal()
        {
            // The controls must exist before ApplyLocation writes their texts.
            InitializeComponent();

            ApplyLocation();

            // Initial battery bar width, scaled to the model's full width with integer arithmetic.
            // For example, 75% on SECOND_MODEL gives 40*75/100 = 30 pixels, and 3% on another
            // model gives 20*3/100 = 0.
            int intBatteryLevel = ConnectionThread.GetInstance().BatteyLevel();
            int maxBatBarSize = Config.pdaModel == PDAModels.SECOND_MODEL ? 40 : 20;
            pnlBatteryIndicator.Width = (maxBatBarSize * intBatteryLevel) / 100;
        }

        /// <summary>
        /// Semaphore event handler, subscribed in FPrincipal_Activated. It also runs directly there
        /// with the current status so the animation is right without waiting for an event.
        /// </summary>
        public void ReceiveEvent(SemaphoreStatus status)
        {
            Control.UpdateSemaphoreStatus(anmSemaphore, status);
        }

        /// <summary>
        /// Connection event handler. ChangeImage marshals to the UI thread itself when needed.
        /// </summary>
        public void ReceiveEventConnection(int status)
        {
            ChangeImage(status);
        }

        /// <summary>
        /// Count events can arrive from another thread, so this always goes through Invoke to
        /// ChangeCount. Invoke blocks the caller until the UI thread has run it.
        /// </summary>
        public void ReceiveEventCount(int count)
        {
            this.Invoke(new CountChange(ChangeCount), new object[] { count });
        }

        /// <summary>
        /// Battery events are always marshalled with Invoke before the bar is resized.
        /// </summary>
        public void ReceiveEventBattery(int level)
        {
            this.Invoke(new BatteryChange(ChangeBattery), new object[] { level });
        }

        /// <summary>
        /// After updating the signal label, the whole connection state is re-probed through
        /// CheckConnectionStatus so the icon matches the new signal.
        /// </summary>
        public void ReceiveEventSignalStrenght(int level)
        {
            ChangeSignalStrenght(level);
            ChangeImage(CheckConnectionStatus());
        }

        /// <summary>
        /// Same width formula as the constructor. The level is also stored in
        /// ConnectionThread.LastBattery so the last reading is kept there.
        /// </summary>
        public void ChangeBattery(int level)
        {
            int maxBatBarSize = Config.pdaModel == PDAModels.SECOND_MODEL ? 40 : 20;
            pnlBatteryIndicator.Width = (maxBatBarSize * level) / 100;
            ConnectionThread.GetInstance().LastBattery = level;
        }

        /// <summary>
        /// Re-enters itself on the UI thread when called from another thread. Only SECOND_MODEL
        /// shows a value; every other model just hides the label.
        /// </summary>
        public void ChangeSignalStrenght(int level)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new SignalStrenghtChange(ChangeSignalStrenght), new object[] { level });
            }
            else if (Config.pdaModel == PDAModels.SECOND_MODEL)
            {
                // Ethernet hides the label even when a level is reported, and a level of 0 means
                // no reading. For example, -85 without Ethernet shows "-85 dBm".
                if (level != 0 && !NetHelper.IsEthernetConnected())
                {
                    lblSignalStrenght.Text = level + " dBm";
                    lblSignalStrenght.Visible = true;
                }
                else
                {
                    lblSignalStrenght.Visible = false;
                }
                // The level is stored even when the label ends up hidden.
                ConnectionThread.GetInstance().LastSignalStrength = level;
            }
            else
            {
                lblSignalStrenght.Visible = false;
            }
        }

        public void ChangeCount(int count)
        {
            // Builds the "cut C/total" text, such as "12C/40", by querying DBManager for both
            // numbers each time instead of using the count argument.
            lblNumberOfCards.Text = DBManager.GetInstance().NumberOfCutCards() + "C/" + DBManager.GetInstance().NumberOfCards();
        }

        /// <summary>
        /// imageType is 1 when connected and 0 otherwise, as produced by CheckConnectionStatus.
        /// Branch order matters: Ethernet is tested first, so a device with both Ethernet and Wi-Fi
        /// up shows the Ethernet icon.
        /// </summary>
        public void ChangeImage(int imageType)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new ImageChange(ChangeImage), new object[] { imageType });
            }
            else
            {

                try
                {
                    // Disconnected while an Ethernet link exists: net_off icon, and the signal
                    // label is hidden.
                    if (imageType == 0 && NetHelper.IsEthernetConnected())
                    {
                        pictureCon.Image = new Bitmap(Properties.Resources.net_off);
                        lblSignalStrenght.Visible = false;
                    }
                    else if (imageType == 0 && (NetHelper.IsWifiConnected() || NetHelper.IsPhoneConnected()))
                    {
                        pictureCon.Image = new Bitmap(Properties.Resources.No_Connection_Icon);
                        lblSignalStrenght.Visible = false;
                    }
                    else if (imageType == 1 && NetHelper.IsEthernetConnected())
                    {
                        // The connected Ethernet and Wi-Fi branches leave the signal label's
                        // visibility as it was. Only the phone branch below turns it on.
                        pictureCon.Image = new Bitmap(Properties.Resources.net_on);
                    }
                    else if (imageType == 1 && NetHelper.IsWifiConnected())
                    {
                        pictureCon.Image = new Bitmap(Properties.Resources.Wifi_Connection_Icon);
                    }
                    else if (imageType == 1 && NetHelper.IsPhoneConnected())
                    {
                        pictureCon.Image = new Bitmap(Properties.Resources._3G_Connection_Icon);
                        lblSignalStrenght.Visible = true;
                    }
                    else
                    {
                        // Any other combination, including an unknown imageType, shows the
                        // no-connection icon.
                        pictureCon.Image = new Bitmap(Properties.Resources.No_Connection_Icon);
                        lblSignalStrenght.Visible = false;
                    }

                    // Recorded only when the icon update succeeded, because an exception jumps to
                    // the catch first.
                    ConnectionThread.GetInstance().LastConnectionStatus = imageType;
                }
                catch (Exception ex)
                {
                    // On failure the user sees the exception message and the icon falls back to
                    // net_off. LastConnectionStatus keeps its previous value.
                    FMensaje.Mostrar(Validador.internationalization.TranslateString("Error"), ex.Message, MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                    pictureCon.Image = new Bitmap(Properties.Resources.net_off);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        private void FPrincipal_Load(object sender, System.EventArgs e)
        {
            // Start the animation in the green state once the form has loaded.
            Control.UpdateSemaphoreStatus(anmSemaphore, SemaphoreStatus.GREEN);
            anmSemaphore.StartAnimation();
        }

        private void FPrincipal_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Keyboard shortcuts that mirror the on-screen buttons. Return and C both start a cut.
            switch (e.KeyCode)
            {
                case System.Windows.Forms.Keys.Return:
                case System.Windows.Forms.Keys.C:
                    iniciarCorte();
                    break;
                case System.Windows.Forms.Keys.D:
                    Control.WaitCursor(true);
                    // Both the signal check and the internet check must pass. The internet check
                    // is skipped if the signal check fails.
                    if (NetHelper.GetAndCheckSignalStrength() && NetHelper.CheckForInternetConnection())
                    {
                        // Count updates are dropped before the download filter opens over this
                        // form. FPrincipal_Activated subscribes again when the user comes back.
                        DBManager.GetInstance().CardsCountChangedEvent -= ReceiveEventCount;
                        FFiltrosDescarga ctrlDesFil = new FFiltrosDescarga();
                        ctrlDesFil.Show();
                        Control.WaitCursor(false);
                    }
                    else
                    {
                        Control.WaitCursor(false);
                        FMensaje.Mostrar(Validador.internationalization.TranslateString("MSG_Info"), Validador.internationalization.TranslateString("InternetConnectionRequiredToDownloadRequest"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Information);
                    }
                    break;
                // Opens the send-back form directly, without the card-count check that
                // btnSendBack_Click performs.
                case System.Windows.Forms.Keys.E:
                    Control.WaitCursor(true);
                    FSendCardsBack sendBackFilter = new FSendCardsBack();
                    sendBackFilter.Show();
                    Control.WaitCursor(false);
                    break;
                case System.Windows.Forms.Keys.R:
                    iniciarReposición();
                    break;
                case System.Windows.Forms.Keys.O:
                    mostrarEstadoTarjetas();
                    break;
                case System.Windows.Forms.Keys.T:
                    // Same as btnTemporalReplenishment_Click: the operation code is set before
                    // navigating.
                    Control.Operation = (int)Operation.TEMPORAL_REPLENISHMENT;
                    WindowControl.IrAFLecCodTP();
                    break;
                case System.Windows.Forms.Keys.S:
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

        private void miCut_Click(object sender, System.EventArgs e)
        {
            iniciarCorte();
        }

        private void miReplenishment_Click(object sender, System.EventArgs e)
        {
            iniciarReposición();
        }

        private void miChangeUser_Click(object sender, System.EventArgs e)
        {
            iniciarCambioUsuario();
        }

        private void miExit_Click(object sender, System.EventArgs e)
        {
            salir();
        }

        private void miLECOBA_Click(object sender, EventArgs e)
        {
            FLECOBA fl = new FLECOBA();
            fl.Show();
        }

        private void miDependencies_Click(object sender, System.EventArgs e)
        {
            FDependencies fl = new FDependencies();
            fl.Show();
        }

        private void miRevertCut_Click(object sender, System.EventArgs e)
        {
            // The operation code must be stored before calling IrAFLecCodTP. The same navigation
            // call serves cut, revert cut, alternative cut point, alternative cut point
            // replenishment, card recovery and temporal replenishment, and this value is the only
            // thing that tells them apart here.
            Control.Operation = (int)Operation.REVERT_CUT;
            WindowControl.IrAFLecCodTP();
        }

        private void miAlternativeCutPoint_Click(object sender, System.EventArgs e)
        {
            Control.Operation = (int)Operation.ALTERNATIVE_CUTPOINT;
            WindowControl.IrAFLecCodTP();
        }

        private void miReplenishAlternativeCutPoint_Click(object sender, EventArgs e)
        {
            // This is the only handler here that also sets CodesManager.AlternativeCP before
            // navigating.
            CodesManager.AlternativeCP = true;
            Control.Operation = (int)Operation.ALTERNATIVE_CUTPOINT_REPLENISHMENT;
            WindowControl.IrAFLecCodTP();
        }

        private void miAddGround_Click(object sender, EventArgs e)
        {
            // The four ground operations share IrAFlectGroundCards and differ only in the
            // operation code stored first.
            Control.Operation = (int)Operation.CUT_GROUND_CARD;
            WindowControl.IrAFlectGroundCards();
        }

        private void miLockGround_Click(object sender, EventArgs e)
        {
            Control.Operation = (int)Operation.LOCK_GROUND_CARD;
            WindowControl.IrAFlectGroundCards();
        }

        private void miDeleteGround_Click(object sender, EventArgs e)
        {
            Control.Operation = (int)Operation.REMOVE_GROUND;
            WindowControl.IrAFlectGroundCards();
        }

        private void miRemoveLockGround_Click(object sender, EventArgs e)
        {
            Control.Operation = (int)Operation.REMOVE_LOCK_GROUND;
            WindowControl.IrAFlectGroundCards();
        }

        private void miCutSubordinateBoxCard_Click(object sender, EventArgs e)
        {
            // The subordinate box-card operations all go through GoToCheckGeneration with their
            // own operation code. miCheckGeneration_Click calls the same method without setting
            // one.
            Control.Operation = (int)Operation.CUT_SUBORDINATE_BOXCARD;
            WindowControl.GoToCheckGeneration();
        }

        private void miTemporalReplenishSubordinateBoxCard_Click(object sender, EventArgs e)
        {
            Control.Operation = (int)Operation.TEMPORAL_REPLENISHMENT_SUBORDINATE;
            WindowControl.GoToCheckGeneration();
        }

        private void miEndSubordinateBoxCard_Click(object sender, EventArgs e)
        {
            Control.Operation = (int)Operation.FINISH_SUBORDINATE_BOXCARD_A;
            WindowControl.GoToCheckGeneration();
        }

        private void miEndSubordinateParentGeneration_Click(object sender, EventArgs e)
        {
            Control.Operation = (int)Operation.FINISH_SUBORDINATE_PARENT_GENERATION;
            WindowControl.GoToCheckGeneration();
        }

        /// <summary>
        /// Refreshes operator, plant and menu permissions from Validador. It runs on every
        /// activation, so a user or plant change is reflected when this form returns to the front.
        /// </summary>
        public void inicializar()
        {
            //Inicializamos los datos del operario.
            lblOperatorName.Text = Validador.CurrentStaff.PlateNumber;
            lblCurrentPlant.Text = Validador.CurrentPlant.Code;
            miBoxesView.Enabled = Validador.CanSwitchViewsPDA;
            // Only administrators or coordinators get the Update and Revert Cut items. Everyone
            // else has both disabled.
            if (!Validador.admin && !Validador.isCoord)
            {
                miUpdate.Enabled = false;
                miRevertCut.Enabled = false;
            }
            else
            {
                miUpdate.Enabled = true;
                miRevertCut.Enabled = true;
            }

            // Both alternative cut point items follow a single CodesManager switch.
            if (!CodesManager.ShowAlternativeCPOptions)
            {
                miAlternativeCutPoint.Enabled = false;
                miReplenishAlternativeCutPoint.Enabled = false;
            }
            else
            {
                miAlternativeCutPoint.Enabled = true;
                miReplenishAlternativeCutPoint.Enabled = true;
            }
        }

        public void ApplyLocation()
        {
            // The title stays fixed. Every other text comes from translation keys. Menu items not
            // set here keep the Spanish text from InitializeComponent.
            this.Text = "SICRET-PDA";
            lbUsuario.Text = Validador.internationalization.TranslateString("Main_User");
            lblAppVersion.Text = Validador.internationalization.TranslateString("Main_Version");
            lblCards.Text = Validador.internationalization.TranslateString("Cards");
            BCorte.Text = Validador.internationalization.TranslateString("B1_StartRequest");
            BRep.Text = Validador.internationalization.TranslateString("B1_EndRequest");
            btnSendBack.Text = Validador.internationalization.TranslateString("B1_SendBack");
            btnDownloadCards.Text = Validador.internationalization.TranslateString("Download");
            btnCardsReview.Text = Validador.internationalization.TranslateString("B1_CardsReview");
            btnActions.Text = Validador.internationalization.TranslateString("B1_Actions");
            miLecoba.Text = Validador.internationalization.TranslateString("B1_ApplyPower");
            miChangeUser.Text = Validador.internationalization.TranslateString("B1_ChangeUser");
            miChangePlant.Text = Validador.internationalization.TranslateString("B1_ChangePlant");
            miExit.Text = Validador.internationalization.TranslateString("B1_Exit");
            miSynchronize.Text = Validador.internationalization.TranslateString("B1_Synchronize");
            btnTemporalReplenishment.Text = Validador.internationalization.TranslateString("B1_TemporalReplenishment");
            miBoxesView.Text = Validador.internationalization.TranslateString("BoxesView");
            miDependencies.Text = Validador.internationalization.TranslateString("Dependencies");
            miCheckGeneration.Text = Validador.internationalization.TranslateString("CheckGeneration");
        }

        private void iniciarCorte()
        {
            // Cut and temporal replenishment use IrAFLecCodTP, while replenishment below uses
            // IrALectCodTColg.
            Control.Operation = (int)Operation.CUT;
            WindowControl.IrAFLecCodTP();
        }

        private void iniciarReposición()
        {
            Control.Operation = (int)Operation.REPLENISHMENT;
            WindowControl.IrALectCodTColg();
        }

        private void mostrarEstadoTarjetas()
        {
            // The wait cursor covers only the construction and Show of the filter form.
            Control.WaitCursor(true);
            FRequestFilter fReqFil = new FRequestFilter();
            fReqFil.Show();
            Control.WaitCursor(false);
        }

        private void iniciarCambioUsuario()
        {
            // Nothing happens unless the user answers Yes.
            DialogResult dr = FMensaje.Mostrar(Validador.internationalization.TranslateString("Control_ChangeUser"), Validador.internationalization.TranslateString("Control_DoYouReallyWantToChangeUser"), MessageBoxButtons.YesNo, FMensaje.FMensajeIcon.Question);
            if (dr == DialogResult.Yes)
            {
                // Blocks until background return and download work is done before the login form
                // is reset and shown.
                WaitForDownloadOrReturn();
                Control.login.inicializar();
                Control.login.Show();
            }
        }

        private void miChangeCulture_Click(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Blocks the calling thread, the UI thread when reached from the menu, until both Control
        /// flags report finished. The return thread is waited for first, then the download thread.
        /// It also unsubscribes the card count handler, so counts stop updating while it waits.
        /// </summary>
        public void WaitForDownloadOrReturn()
        {
            try
            {
                DBManager.GetInstance().CardsCountChangedEvent -= new DBManager.CardsCountChanged(ReceiveEventCount);
                if (!Control.ReturnThreadFinished)
                {
                    Control.ShowDebugMessage("Esperando por la devolución de cajas");
                    Control.WaitCursor(true);
                    try
                    {
                        // The thread's priority is set to Normal before waiting. A failure to set
                        // it is only reported as a debug message and the wait still runs.
                        Control.ReturnThread.Priority = ThreadPriority.Normal;
                    }
                    catch (Exception ex)
                    {
                        Control.ShowDebugMessage(ex.Message);
                    }
                    // Polls the flag every 1.5 seconds. If the flag never becomes true, this loop
                    // does not end.
                    while (!Control.ReturnThreadFinished)
                        Thread.Sleep(1500);
                    Control.WaitCursor(false);
                    Control.ShowDebugMessage("Finalizada la devolución de cajas.");
                }
                if (!Control.DownloadThreadFinished)
                {
                    Control.ShowDebugMessage("Esperando por la descarga de cajas");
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
                        Thread.Sleep(1500);
                    Control.WaitCursor(false);
                    Control.ShowDebugMessage("Finalizada la descarga de cajas");
                }
            }
            catch (Exception ex)
            {
                // Any exception ends the wait early and is only logged, so callers continue as if
                // both threads had finished.
                Logger.GetInstance().WriteErrorLog("Error in WaitForDownloadOrReturn--> " + ex.Message);
            }
        }

        private void salir()
        {
            // Shutdown sequence, run only after the user confirms the exit.
            if (Control.AskForExitConfirmation())
            {
                // Waiting comes first so the database is closed only after the return and download
                // threads report finished.
                WaitForDownloadOrReturn();
                // Removes the run.dyj file from the working directory before closing the database.
                File.Delete("run.dyj");
                DBManager.GetInstance().Close();
                try
                {
                    // Errors while closing the socket are swallowed so the remaining shutdown
                    // steps still run.
                    if (Validador.SocketServer != null)
                    {
                        Validador.SocketServer.closeSocket();
                    }
                }
                catch (Exception)
                {
                }

                // Other windows close first, then this form, then the login form.
                WindowControl.CloseForms();
                this.Close();
                Control.CloseLogin();
            }
        }

        private void btnActions_Click(object sender, EventArgs e)
        {
            // Opens the actions menu at the button's top-left corner. The button can also be
            // triggered with the A key through its TriggeringKey setting.
            cmsActions.Show(btnActions, new Point(0, 0));
        }

        private void miConfig_Click(object sender, System.EventArgs e)
        {
            Control.WaitCursor(true);

            // Opens the quick configuration filter only when both the signal check and the
            // internet check pass. Otherwise an information message explains that a connection is
            // needed.
            if (NetHelper.GetAndCheckSignalStrength() && NetHelper.CheckForInternetConnection())
            {
                FConfigQuickFilter fl = new FConfigQuickFilter();
                fl.Show();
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
            // Same gate as the D shortcut, but the internet check runs before the signal check.
            if (NetHelper.CheckForInternetConnection() && NetHelper.GetAndCheckSignalStrength())
            {
                DBManager.GetInstance().CardsCountChangedEvent -= ReceiveEventCount;
                FFiltrosDescarga ctrlDesFil = new FFiltrosDescarga();
                ctrlDesFil.Show();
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
            // Send-back only opens when the local database holds at least one card. With none, the
            // user is told and WindowControl.IrAPrincipal is called.
            if (DBManager.GetInstance().NumberOfCards() > 0)
            {
                Control.WaitCursor(true);
                // Count updates are dropped while the send-back form covers this one.
                DBManager.GetInstance().CardsCountChangedEvent -= ReceiveEventCount;
                FSendCardsBack filter = new FSendCardsBack();
                filter.Show();
            }
            else
            {
                FMensaje.Mostrar(Validador.internationalization.TranslateString("MSG_Info"), Validador.internationalization.TranslateString("NoCardsToSendBack"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Information);
                WindowControl.IrAPrincipal();
            }
            // Runs on both branches, so the wait cursor is always cleared before the handler
            // returns.
            Control.WaitCursor(false);
        }

        private void btnCardsReview_Click(object sender, EventArgs e)
        {
            // Count updates are dropped before the cards review filter covers this form.
            DBManager.GetInstance().CardsCountChangedEvent -= ReceiveEventCount;
            mostrarEstadoTarjetas();
        }

        private void miChangePlant_Click(object sender, EventArgs e)
        {
            FPlantChange fa = new FPlantChange();
            fa.Show();
        }

        private void FPrincipal_Deactivate(object sender, EventArgs e)
        {
            // Marks this form as hidden and removes all five event subscriptions. Each activation
            // adds them again, so pairing them here keeps handlers from stacking up across
            // activations.
            Control.PrincipalVisible = false;
            SemaphoreThread.GetInstance().SemaphoreStatusChangedEvent -= ReceiveEvent;
            ConnectionThread.GetInstance().ConnectionStatusChangedEvent -= ReceiveEventConnection;
            DBManager.GetInstance().CardsCountChangedEvent -= ReceiveEventCount;
            ConnectionThread.GetInstance().BatteryLevelChangedEvent -= ReceiveEventBattery;
            ConnectionThread.GetInstance().SignalStrengthChangedEvent -= ReceiveEventSignalStrenght;
        }

        private void FPrincipal_Activated(object sender, EventArgs e)
        {
            // Permissions and labels are refreshed before subscriptions start, so the first events
            // land on an up-to-date screen.
            inicializar();
            ActivityMonitor.NotifyAction();

            // Reads the counts directly because no count event may arrive right after activation.
            lblNumberOfCards.Text = DBManager.GetInstance().NumberOfCutCards() + "C/" + DBManager.GetInstance().NumberOfCards();

            Control.PrincipalVisible = true;
            SemaphoreThread.GetInstance().SemaphoreStatusChangedEvent += ReceiveEvent;
            ConnectionThread.GetInstance().ConnectionStatusChangedEvent += ReceiveEventConnection;
            DBManager.GetInstance().CardsCountChangedEvent += ReceiveEventCount;
            ConnectionThread.GetInstance().BatteryLevelChangedEvent += ReceiveEventBattery;
            ConnectionThread.GetInstance().SignalStrengthChangedEvent += ReceiveEventSignalStrenght;

            ReceiveEvent(SemaphoreThread.GetInstance().SemaphoreStatus);

            if (Config.pdaModel == PDAModels.SECOND_MODEL)
            {
                int level = 0;

                // The stored signal level is only used when Wi-Fi or phone is connected. With
                // Ethernet alone the level stays 0 and the label is hidden.
                if (NetHelper.IsWifiConnected() || NetHelper.IsPhoneConnected())
                    level = ConnectionThread.GetInstance().NewSignalStrenght;

                if (level != 0)
                {
                    lblSignalStrenght.Text = level + " dBm";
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


            // Probes the network now instead of waiting for the next connection event.
            ReceiveEventConnection(CheckConnectionStatus());

            Redimension_FPrincipal(pnlBtnContainer, pnlReLocation);//redimensiona los botones dentro del panel dependiendo en el tamaño del panel
        }

        private void Redimension_FPrincipal(Panel pnlC, Panel pnlR)//(panel Contenedor, panel Reubicación )
        {
            // Centres the inner panel with integer halves. With a 240x193 container and a 230x178
            // panel, the panel lands at (5, 7).
            int posY = (pnlC.Height - pnlR.Height) / 2;
            int posX = (pnlC.Width - pnlR.Width) / 2;
            pnlR.Location = new System.Drawing.Point(posX, posY);
        }

        private void miSynchronize_Click(object sender, EventArgs e)
        {
            // Synchronisation runs on a new thread so the UI is not blocked. That thread clears
            // the wait cursor and shows the success message after DelegateInvoke returns.
            if (NetHelper.GetAndCheckSignalStrength() && NetHelper.CheckForInternetConnection())
            {
                Thread t = new Thread(delegate ()
                {
                    // A null argument is passed to SemaphoreThread.DelegateInvoke for a manual
                    // sync, the same call pictureCon_Click makes.
                    SemaphoreThread.GetInstance().DelegateInvoke(null);
                    Control.WaitCursor(false);
                    FMensaje.Mostrar(Validador.internationalization.TranslateString("MSG_Info"), Validador.internationalization.TranslateString("Sync_Ok"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.OK);
                });
                t.Start();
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
                // Tapping the connection icon first refreshes the signal label from the latest
                // stored reading. Errors there are ignored so the sync attempt below still
                // happens.
                int level = ConnectionThread.GetInstance().NewSignalStrenght;
                ChangeSignalStrenght(level);
            }
            catch (Exception) { }

            // Same connection gate and background sync as miSynchronize_Click.
            if (NetHelper.GetAndCheckSignalStrength() && NetHelper.CheckForInternetConnection())
            {
                Thread t = new Thread(delegate ()
                {
                    SemaphoreThread.GetInstance().DelegateInvoke(null);
                    Control.WaitCursor(false);
                    FMensaje.Mostrar(Validador.internationalization.TranslateString("MSG_Info"), Validador.internationalization.TranslateString("Sync_Ok"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.OK);
                });
                t.Start();
            }
            else
            {
                Control.WaitCursor(false);
                FMensaje.Mostrar(Validador.internationalization.TranslateString("MSG_Info"), Validador.internationalization.TranslateString("InternetConnectionRequiredToSync"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Information);
            }
        }

        private void menuItem1_Click(object sender, EventArgs e)
        {
            // Bound to the Actions menu Update item. It is enabled only for administrators and
            // coordinators by inicializar.
            Validador.UpdateVersionIfPosible(true);
        }

        private void miRecoverCard_Click(object sender, EventArgs e)
        {
            // Card recovery reuses the code-reading screen with its own operation code.
            Control.Operation = (int)Operation.RECOVER_CARD;
            WindowControl.IrAFLecCodTP();
        }

        private void miBoxesView_Click(object sender, EventArgs e)
        {
            try
            {
                // Switching to the boxes view needs a Yes answer.
                DialogResult dr = FMensaje.Mostrar(Validador.internationalization.TranslateString("Control_ChangeView"), Validador.internationalization.TranslateString("Control_DoYouReallyWantToChangeView"), MessageBoxButtons.YesNo, FMensaje.FMensajeIcon.Question);
                if (dr == DialogResult.Yes)
                {
                    // After the background threads finish, the view is switched in memory, saved
                    // as the staff member's last mode, cut-view windows are closed and the other
                    // view's information is returned. The plant's last view is then recorded
                    // before navigating back to the main screen.
                    WaitForDownloadOrReturn();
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
                // A failure at any step is logged and the remaining steps are skipped, so the
                // switch can be left partly done.
                Logger.GetInstance().WriteErrorLog("Error in miBoxesView_Click --> " + ex.Message);
            }
        }

        /// <summary>
        /// Returns 1 only when both the signal check and the internet check pass, otherwise 0. This
        /// is the imageType value ChangeImage expects.
        /// </summary>
        private int CheckConnectionStatus()
        {
            int connected = 0;
            if (NetHelper.GetAndCheckSignalStrength() && NetHelper.CheckForInternetConnection())
            {
                connected = 1;
            }
            else
            {
                connected = 0;
            }

            return connected;
        }

        /// <summary>
        /// Delegate signatures used with Invoke to run the battery, count, image and signal updates
        /// on the UI thread.
        /// </summary>
        private delegate void BatteryChange(int value);

        private delegate void CountChange(int value);

        private delegate void ImageChange(int value);

        private delegate void SignalStrenghtChange(int value);

        private void btnTemporalReplenishment_Click(object sender, EventArgs e)
        {
            // Same as the T shortcut.
            Control.Operation = (int)Operation.TEMPORAL_REPLENISHMENT;
            WindowControl.IrAFLecCodTP();
        }

        private void miCheckGeneration_Click(object sender, EventArgs e)
        {
            // Opens the generation check screen with whatever operation code Control.Operation
            // already holds.
            WindowControl.GoToCheckGeneration();
        }

        private void miConfigEdit_Click(object sender, EventArgs e)
        {
            // Opens the device configuration editor through WindowControl.
            WindowControl.GoToEditConfiguration();
        }
    }
}
