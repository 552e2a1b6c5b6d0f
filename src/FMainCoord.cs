/*
 * Runs the coordinator's main screen on the handheld. It shows operator, plant, card counts,
 * battery, connection and an animated semaphore, and offers buttons and a context menu that start
 * box and subordinate operations. Each operation button stores an Operation code in the shared
 * Control.Operation and then hands navigation to WindowControl. On each Activated the form
 * refreshes its labels and subscribes handlers to events from SemaphoreThread, ConnectionThread
 * and DBManager, and on Deactivate it removes them, so status updates reach it only while it is
 * the active form. Handlers that can be raised off the UI thread go through Control.Invoke. Exit,
 * user change and view change first block in WaitForDownloadOrReturn until the background return
 * and download threads report that they have finished.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using SICRET_PDA.DB;

namespace SICRET_PDA
{
	/// <summary>
	/// Main form for the coordinator role. As an ILocalizable it gets its visible texts from
	/// ApplyLocation, which replaces the Spanish designer texts with translations from
	/// Validador.internationalization.
	/// </summary>
	public class FMainCoord : System.Windows.Forms.Form, ILocalizable
	{
		private PictureBox pictureBox1;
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
		/// Animated status light in the footer. Load sets it to green and starts it, and
		/// ReceiveEvent later updates its colour through Control.UpdateSemaphoreStatus.
		/// </summary>
		private SC_Animator anmSemaphore; 
        static System.Threading.ThreadStart cx;
        static System.Threading.ThreadStart cy;

	
		#region componentDesigner
		private System.ComponentModel.IContainer components;
		#endregion
		
        private SC_ImageButton btnActions;
        private MenuItem miSynchronize;
        private PictureBox pictureCon;
        private MenuItem miUpdate;
        private MenuItem miView;
        private Label lblNumberOfBoxes;
        private Label lblBoxes;
        private Label lblCurrentPlant;
        private Label lblUser;
        private Label lblOperatorName;
        /// <summary>
        /// Coloured bar whose width shows battery percent. The constructor and ChangeBattery resize
        /// it up to 40 px on SECOND_MODEL devices and up to 20 px on others.
        /// </summary>
        private Panel pnlBatteryIndicator; 
        private PictureBox pictureBox3;
        private Panel pnlHeader;
        private Label lblAppVersion;
        private PictureBox pbGarledorLogo;
        private PictureBox pbSicretLogo;
        private MenuItem miCutsView;
        private Panel pnlController;
        private Panel pnlReLocation;
        /// <summary>
        /// Signal label, hidden in the designer. ChangeSignalStrenght and Activated show it only on
        /// SECOND_MODEL devices with a nonzero reading.
        /// </summary>
        private Label lblSignalStrenght;
        private SC_ImageButton scClose;
        private SC_ImageButton scLock;
        private SC_ImageButton scOpen;
        private SC_ImageButton scEndLock;
        private SC_ImageButton scTemporalUnlock;
        private SC_ImageButton scDownload;
        private SC_ImageButton scSendBack;
        private MenuItem miEditConfig;

		/// <summary>
		/// Declarar delegados para inovición la función desde otro hilos
		/// </summary>
        private delegate void ImageChange(int value);
        /// <summary>
        /// CountChange wraps ChangeCount and BatteryChange wraps ChangeBattery. They take the same
        /// int parameter so that Invoke can pass the value through an object array.
        /// </summary>
        private delegate void CountChange(int value);
        private delegate void BatteryChange(int value);
        private delegate void SignalStrenghtChange(int value);

        /// <summary>
        /// Builds every control, the thirteen-item cmsActions menu and all event wiring. It must
        /// run before any method that touches these fields.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FMainCoord));
            this.cmsActions = new System.Windows.Forms.ContextMenu();
            this.miExit = new System.Windows.Forms.MenuItem();
            this.miChangeUser = new System.Windows.Forms.MenuItem();
            this.miChangePlant = new System.Windows.Forms.MenuItem();
            this.miCutsView = new System.Windows.Forms.MenuItem();
            this.miUpdate = new System.Windows.Forms.MenuItem();
            this.miLecoba = new System.Windows.Forms.MenuItem();
            this.miSynchronize = new System.Windows.Forms.MenuItem();
            this.miCutSubordinateBoxCard = new System.Windows.Forms.MenuItem();
            this.miEndSubordinateBoxCard = new System.Windows.Forms.MenuItem();
            this.miTemporalReplenishSubordinateBoxCard = new System.Windows.Forms.MenuItem();
            this.miEndSubordinateParentGeneration = new System.Windows.Forms.MenuItem();
            this.miView = new System.Windows.Forms.MenuItem();
            this.miEditConfig = new System.Windows.Forms.MenuItem();
            this.miChangeCulture = new System.Windows.Forms.MenuItem();
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.lblCurrentPlant = new System.Windows.Forms.Label();
            this.lblNumberOfBoxes = new System.Windows.Forms.Label();
            this.pnlBatteryIndicator = new System.Windows.Forms.Panel();
            this.lblBoxes = new System.Windows.Forms.Label();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.pictureCon = new System.Windows.Forms.PictureBox();
            this.lblOperatorName = new System.Windows.Forms.Label();
            this.lblUser = new System.Windows.Forms.Label();
            this.anmSemaphore = new SICRET_PDA.SC_Animator(this.components);
            this.btnActions = new SICRET_PDA.SC_ImageButton(this.components);
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblSignalStrenght = new System.Windows.Forms.Label();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblAppVersion = new System.Windows.Forms.Label();
            this.pbGarledorLogo = new System.Windows.Forms.PictureBox();
            this.pbSicretLogo = new System.Windows.Forms.PictureBox();
            this.pnlController = new System.Windows.Forms.Panel();
            this.pnlReLocation = new System.Windows.Forms.Panel();
            this.scSendBack = new SICRET_PDA.SC_ImageButton(this.components);
            this.scDownload = new SICRET_PDA.SC_ImageButton(this.components);
            this.scTemporalUnlock = new SICRET_PDA.SC_ImageButton(this.components);
            this.scEndLock = new SICRET_PDA.SC_ImageButton(this.components);
            this.scOpen = new SICRET_PDA.SC_ImageButton(this.components);
            this.scLock = new SICRET_PDA.SC_ImageButton(this.components);
            this.scClose = new SICRET_PDA.SC_ImageButton(this.components);
            this.pnlFooter.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.pnlController.SuspendLayout();
            this.pnlReLocation.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmsActions
            // 
            this.cmsActions.MenuItems.Add(this.miExit);
            this.cmsActions.MenuItems.Add(this.miChangeUser);
            this.cmsActions.MenuItems.Add(this.miChangePlant);
            this.cmsActions.MenuItems.Add(this.miCutsView);
            this.cmsActions.MenuItems.Add(this.miUpdate);
            this.cmsActions.MenuItems.Add(this.miLecoba);
            this.cmsActions.MenuItems.Add(this.miSynchronize);
            this.cmsActions.MenuItems.Add(this.miCutSubordinateBoxCard);
            this.cmsActions.MenuItems.Add(this.miEndSubordinateBoxCard);
            this.cmsActions.MenuItems.Add(this.miTemporalReplenishSubordinateBoxCard);
            this.cmsActions.MenuItems.Add(this.miEndSubordinateParentGeneration);
            this.cmsActions.MenuItems.Add(this.miView);
            this.cmsActions.MenuItems.Add(this.miEditConfig);
            // 
            // miExit
            // 
            this.miExit.Text = "&Salir";
            this.miExit.Click += new System.EventHandler(this.miExit_Click);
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
            // miCutsView
            //
            this.miCutsView.Text = "&Vista de Cortes";
            this.miCutsView.Click += new System.EventHandler(this.miCutsView_Click);
            // 
            // miUpdate
            // 
            this.miUpdate.Text = "&Actualizar";
            this.miUpdate.Click += new System.EventHandler(this.miUpdate_Click);
            // 
            // miLecoba
            // 
            this.miLecoba.Text = "&LECOBA";
            this.miLecoba.Click += new System.EventHandler(this.miLECOBA_Click);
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
            // miView
            // 
            this.miView.Text = "&Consulta";
            this.miView.Click += new System.EventHandler(this.miView_Click);
            // 
            // miEditConfig
            // 
            this.miEditConfig.Text = "Editar Configuracion";
            this.miEditConfig.Click += new System.EventHandler(this.miEditConfig_Click);
            // 
            // miChangeCulture
            // 
            this.miChangeCulture.Text = "&Cambiar Idioma";
            this.miChangeCulture.Click += new System.EventHandler(this.miChangeCulture_Click);
            // 
            // pnlFooter
            // 
            this.pnlFooter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            this.pnlFooter.Controls.Add(this.lblCurrentPlant);
            this.pnlFooter.Controls.Add(this.lblNumberOfBoxes);
            this.pnlFooter.Controls.Add(this.pnlBatteryIndicator);
            this.pnlFooter.Controls.Add(this.lblBoxes);
            this.pnlFooter.Controls.Add(this.pictureBox3);
            this.pnlFooter.Controls.Add(this.pictureCon);
            this.pnlFooter.Controls.Add(this.lblOperatorName);
            this.pnlFooter.Controls.Add(this.lblUser);
            this.pnlFooter.Controls.Add(this.anmSemaphore);
            this.pnlFooter.Controls.Add(this.btnActions);
            this.pnlFooter.Controls.Add(this.pictureBox1);
            this.pnlFooter.Controls.Add(this.lblSignalStrenght);
            this.pnlFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlFooter.Location = new System.Drawing.Point(0, 234);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Size = new System.Drawing.Size(240, 86);
            // 
            // lblCurrentPlant
            // 
            this.lblCurrentPlant.BackColor = System.Drawing.Color.DimGray;
            this.lblCurrentPlant.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Bold);
            this.lblCurrentPlant.ForeColor = System.Drawing.Color.Silver;
            this.lblCurrentPlant.Location = new System.Drawing.Point(163, 7);
            this.lblCurrentPlant.Name = "lblCurrentPlant";
            this.lblCurrentPlant.Size = new System.Drawing.Size(66, 20);
            this.lblCurrentPlant.Text = "PLANTA";
            this.lblCurrentPlant.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblNumberOfBoxes
            // 
            this.lblNumberOfBoxes.BackColor = System.Drawing.Color.DimGray;
            this.lblNumberOfBoxes.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
            this.lblNumberOfBoxes.ForeColor = System.Drawing.Color.White;
            this.lblNumberOfBoxes.Location = new System.Drawing.Point(83, 30);
            this.lblNumberOfBoxes.Name = "lblNumberOfBoxes";
            this.lblNumberOfBoxes.Size = new System.Drawing.Size(108, 19);
            this.lblNumberOfBoxes.Text = "1500";
            // 
            // pnlBatteryIndicator
            // 
            this.pnlBatteryIndicator.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(55)))), ((int)(((byte)(0)))));
            this.pnlBatteryIndicator.Location = new System.Drawing.Point(137, 65);
            this.pnlBatteryIndicator.Name = "pnlBatteryIndicator";
            this.pnlBatteryIndicator.Size = new System.Drawing.Size(20, 14);
            // 
            // lblBoxes
            // 
            this.lblBoxes.BackColor = System.Drawing.Color.DimGray;
            this.lblBoxes.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
            this.lblBoxes.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(148)))), ((int)(((byte)(122)))));
            this.lblBoxes.Location = new System.Drawing.Point(19, 30);
            this.lblBoxes.Name = "lblBoxes";
            this.lblBoxes.Size = new System.Drawing.Size(63, 22);
            this.lblBoxes.Text = "Tarjetas:";
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
            this.pictureBox3.Location = new System.Drawing.Point(135, 63);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(26, 18);
            this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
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
            // lblOperatorName
            // 
            this.lblOperatorName.BackColor = System.Drawing.Color.DimGray;
            this.lblOperatorName.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
            this.lblOperatorName.ForeColor = System.Drawing.Color.White;
            this.lblOperatorName.Location = new System.Drawing.Point(83, 8);
            this.lblOperatorName.Name = "lblOperatorName";
            this.lblOperatorName.Size = new System.Drawing.Size(138, 19);
            this.lblOperatorName.Text = "LNombreOperador";
            // 
            // lblUser
            // 
            this.lblUser.BackColor = System.Drawing.Color.DimGray;
            this.lblUser.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
            this.lblUser.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(148)))), ((int)(((byte)(122)))));
            this.lblUser.Location = new System.Drawing.Point(19, 8);
            this.lblUser.Name = "lblUser";
            this.lblUser.Size = new System.Drawing.Size(62, 22);
            this.lblUser.Text = "Usuario:";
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
            this.btnActions.Text = "&Acciones";
            this.btnActions.TriggeringKey = System.Windows.Forms.Keys.I;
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
            this.lblSignalStrenght.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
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
            this.lblAppVersion.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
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
            this.pnlController.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            this.pnlController.Controls.Add(this.pnlReLocation);
            this.pnlController.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlController.Location = new System.Drawing.Point(0, 39);
            this.pnlController.Name = "pnlController";
            this.pnlController.Size = new System.Drawing.Size(240, 195);
            this.pnlController.GotFocus += new System.EventHandler(this.pnlController_GotFocus);
            // 
            // pnlReLocation
            // 
            this.pnlReLocation.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            this.pnlReLocation.Controls.Add(this.scSendBack);
            this.pnlReLocation.Controls.Add(this.scDownload);
            this.pnlReLocation.Controls.Add(this.scTemporalUnlock);
            this.pnlReLocation.Controls.Add(this.scEndLock);
            this.pnlReLocation.Controls.Add(this.scOpen);
            this.pnlReLocation.Controls.Add(this.scLock);
            this.pnlReLocation.Controls.Add(this.scClose);
            this.pnlReLocation.Location = new System.Drawing.Point(4, 6);
            this.pnlReLocation.Name = "pnlReLocation";
            this.pnlReLocation.Size = new System.Drawing.Size(233, 194);
            // 
            // scSendBack
            // 
            this.scSendBack.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.scSendBack.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(155)))), ((int)(((byte)(155)))), ((int)(((byte)(155)))));
            this.scSendBack.BorderColor = System.Drawing.Color.Black;
            this.scSendBack.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.scSendBack.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.scSendBack.HighBorder = true;
            this.scSendBack.Image = ((System.Drawing.Image)(resources.GetObject("scSendBack.Image")));
            this.scSendBack.Location = new System.Drawing.Point(0, 156);
            this.scSendBack.MakeTransparent = true;
            this.scSendBack.Name = "scSendBack";
            this.scSendBack.PressedAnimation = true;
            this.scSendBack.PressedBackColor = System.Drawing.Color.OrangeRed;
            this.scSendBack.PressedBorder = true;
            this.scSendBack.Size = new System.Drawing.Size(231, 34);
            this.scSendBack.TabIndex = 21;
            this.scSendBack.Text = "Devolver";
            this.scSendBack.Click += new System.EventHandler(this.scSendBack_Click);
            // 
            // scDownload
            // 
            this.scDownload.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.scDownload.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(155)))), ((int)(((byte)(155)))), ((int)(((byte)(155)))));
            this.scDownload.BorderColor = System.Drawing.Color.Black;
            this.scDownload.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.scDownload.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.scDownload.HighBorder = true;
            this.scDownload.Image = ((System.Drawing.Image)(resources.GetObject("scDownload.Image")));
            this.scDownload.Location = new System.Drawing.Point(0, 121);
            this.scDownload.MakeTransparent = true;
            this.scDownload.Name = "scDownload";
            this.scDownload.PressedAnimation = true;
            this.scDownload.PressedBackColor = System.Drawing.Color.OrangeRed;
            this.scDownload.PressedBorder = true;
            this.scDownload.Size = new System.Drawing.Size(231, 34);
            this.scDownload.TabIndex = 20;
            this.scDownload.Text = "Descargar";
            this.scDownload.Click += new System.EventHandler(this.scDownload_Click);
            // 
            // scTemporalUnlock
            // 
            this.scTemporalUnlock.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.scTemporalUnlock.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(155)))), ((int)(((byte)(155)))), ((int)(((byte)(155)))));
            this.scTemporalUnlock.BorderColor = System.Drawing.Color.Black;
            this.scTemporalUnlock.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.scTemporalUnlock.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.scTemporalUnlock.HighBorder = true;
            this.scTemporalUnlock.Image = ((System.Drawing.Image)(resources.GetObject("scTemporalUnlock.Image")));
            this.scTemporalUnlock.Location = new System.Drawing.Point(0, 86);
            this.scTemporalUnlock.MakeTransparent = true;
            this.scTemporalUnlock.Name = "scTemporalUnlock";
            this.scTemporalUnlock.PressedAnimation = true;
            this.scTemporalUnlock.PressedBackColor = System.Drawing.Color.OrangeRed;
            this.scTemporalUnlock.PressedBorder = true;
            this.scTemporalUnlock.Size = new System.Drawing.Size(231, 34);
            this.scTemporalUnlock.TabIndex = 19;
            this.scTemporalUnlock.Text = "Desbloqueo Temporal";
            this.scTemporalUnlock.Click += new System.EventHandler(this.scTemporalUnlock_Click);
            // 
            // scEndLock
            // 
            this.scEndLock.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.scEndLock.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(155)))), ((int)(((byte)(155)))), ((int)(((byte)(155)))));
            this.scEndLock.BorderColor = System.Drawing.Color.Black;
            this.scEndLock.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.scEndLock.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.scEndLock.HighBorder = true;
            this.scEndLock.Image = ((System.Drawing.Image)(resources.GetObject("scEndLock.Image")));
            this.scEndLock.Location = new System.Drawing.Point(118, 43);
            this.scEndLock.MakeTransparent = true;
            this.scEndLock.Name = "scEndLock";
            this.scEndLock.PressedAnimation = true;
            this.scEndLock.PressedBackColor = System.Drawing.Color.OrangeRed;
            this.scEndLock.PressedBorder = true;
            this.scEndLock.Size = new System.Drawing.Size(113, 39);
            this.scEndLock.TabIndex = 18;
            this.scEndLock.Text = "Desbloquear";
            this.scEndLock.Click += new System.EventHandler(this.scEndLock_Click);
            // 
            // scOpen
            // 
            this.scOpen.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.scOpen.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(155)))), ((int)(((byte)(155)))), ((int)(((byte)(155)))));
            this.scOpen.BorderColor = System.Drawing.Color.Black;
            this.scOpen.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.scOpen.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.scOpen.HighBorder = true;
            this.scOpen.Image = ((System.Drawing.Image)(resources.GetObject("scOpen.Image")));
            this.scOpen.Location = new System.Drawing.Point(0, 43);
            this.scOpen.MakeTransparent = true;
            this.scOpen.Name = "scOpen";
            this.scOpen.PressedAnimation = true;
            this.scOpen.PressedBackColor = System.Drawing.Color.OrangeRed;
            this.scOpen.PressedBorder = true;
            this.scOpen.Size = new System.Drawing.Size(113, 39);
            this.scOpen.TabIndex = 17;
            this.scOpen.Text = "Abrir";
            this.scOpen.Click += new System.EventHandler(this.scOpen_Click);
            // 
            // scLock
            // 
            this.scLock.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.scLock.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(155)))), ((int)(((byte)(155)))), ((int)(((byte)(155)))));
            this.scLock.BorderColor = System.Drawing.Color.Black;
            this.scLock.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.scLock.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.scLock.HighBorder = true;
            this.scLock.Image = ((System.Drawing.Image)(resources.GetObject("scLock.Image")));
            this.scLock.Location = new System.Drawing.Point(118, 0);
            this.scLock.MakeTransparent = true;
            this.scLock.Name = "scLock";
            this.scLock.PressedAnimation = true;
            this.scLock.PressedBackColor = System.Drawing.Color.OrangeRed;
            this.scLock.PressedBorder = true;
            this.scLock.Size = new System.Drawing.Size(113, 39);
            this.scLock.TabIndex = 16;
            this.scLock.Text = "Bloquear";
            this.scLock.Click += new System.EventHandler(this.scLock_Click);
            // 
            // scClose
            // 
            this.scClose.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.scClose.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(155)))), ((int)(((byte)(155)))), ((int)(((byte)(155)))));
            this.scClose.BorderColor = System.Drawing.Color.Black;
            this.scClose.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.scClose.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.scClose.HighBorder = true;
            this.scClose.Image = ((System.Drawing.Image)(resources.GetObject("scClose.Image")));
            this.scClose.Location = new System.Drawing.Point(0, 0);
            this.scClose.MakeTransparent = true;
            this.scClose.Name = "scClose";
            this.scClose.PressedAnimation = true;
            this.scClose.PressedBackColor = System.Drawing.Color.OrangeRed;
            this.scClose.PressedBorder = true;
            this.scClose.Size = new System.Drawing.Size(113, 39);
            this.scClose.TabIndex = 15;
            this.scClose.Text = "Cerrar";
            this.scClose.Click += new System.EventHandler(this.scFinish_Click);
            // 
            // FMainCoord
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.pnlController);
            this.Controls.Add(this.pnlFooter);
            this.Controls.Add(this.pnlHeader);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "FMainCoord";
            this.Text = "Principal";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Deactivate += new System.EventHandler(this.FMainCoord_Deactivate);
            this.Load += new System.EventHandler(this.FMainCoord_Load);
            this.Activated += new System.EventHandler(this.FMainCoord_Activated);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FMainCoord_KeyDown);
            this.pnlFooter.ResumeLayout(false);
            this.pnlHeader.ResumeLayout(false);
            this.pnlController.ResumeLayout(false);
            this.pnlReLocation.ResumeLayout(false);
            this.ResumeLayout(false);
        }
		
		/// <summary>
		/// Creates the form, localises it, and sizes the battery bar once from the level
		/// ConnectionThread reports at construction time.
		/// </summary>
		public FMainCoord()
		{
            ActivityMonitor.NotifyAction();
            InitializeComponent();

            // ApplyLocation writes into labels and menu items, so it has to follow
            // InitializeComponent, which creates them.
            ApplyLocation();

            int batteryLevel = ConnectionThread.GetInstance().BatteyLevel();
            int pnlWidth = Config.pdaModel == PDAModels.SECOND_MODEL ? 40 : 20;
            // Integer math truncates the width. For example, 75% gives 40*75/100 = 30 px on
            // SECOND_MODEL and 20*75/100 = 15 px elsewhere, while 99% on the smaller bar gives
            // 1980/100 = 19 px.
            pnlBatteryIndicator.Width = pnlWidth * batteryLevel / 100;
		}

        /// <summary>
        /// Metodo que se invoca cuando se recibe un cambio de status
        /// </summary>
        /// <param name="i">Nuevo color del semaforo</param>
        public void ReceiveEvent(SemaphoreStatus i)
        {
            // Handler for SemaphoreStatusChangedEvent, also called directly from Activated. It
            // repaints the light and then rebuilds the count label.
            Control.UpdateSemaphoreStatus(this.anmSemaphore, i);

            // Count text joins the database card count with the pending-return counter. For
            // example, 12 cards and 3 pending give "12T | 3P".
            lblNumberOfBoxes.Text = DBManager.GetInstance().NumberOfCards().ToString() + "T | " + Validador.cardsPendingToReturn.ToString() + "P";
        }

        /// <summary>
        /// Metodo que se invoca cuando la conexion a cambiado de estado
        /// </summary>
        /// <param name="i">Status de la conexion</param>
        public void ReceiveEventConnection(int i)
        {
            // Forwards the 0/1 status to ChangeImage, which handles the thread switch.
            ChangeImage(i);
        }

        /// <summary>
        /// Metodo invocado cuando cambia la imagen de la conexion
        /// </summary>
        /// <param name="imageType">imagevalue</param>
        public void ChangeImage(int imageType)
        {
            try
            {
                // When called from a worker thread, the method re-invokes itself with the same
                // value on the UI thread and returns. Only the UI-thread pass changes controls.
                if (this.InvokeRequired)
                {
                    base.Invoke(new FMainCoord.ImageChange(this.ChangeImage), new object[] { imageType });
                }
                else
                {
                    // imageType 1 means CheckConnectionStatus found signal and internet, and 0
                    // means it did not. Links are tested in the order ethernet, wifi, phone, so
                    // with both ethernet and wifi up the ethernet icon wins. For status 1 over
                    // ethernet or wifi the signal label's visibility is left as it was.
                    if (imageType == 0 && NetHelper.IsEthernetConnected())
                    {
                        this.pictureCon.Image = SICRET_PDA.Properties.Resources.net_off;
                        lblSignalStrenght.Visible = false;
                    }
                    else if (imageType == 0 && (NetHelper.IsWifiConnected() || NetHelper.IsPhoneConnected()))
                    {
                        this.pictureCon.Image = SICRET_PDA.Properties.Resources.No_Connection_Icon;
                        lblSignalStrenght.Visible = false;
                    }
                    else if (imageType == 1 && NetHelper.IsEthernetConnected())
                    {
                        this.pictureCon.Image = SICRET_PDA.Properties.Resources.net_on;
                    }
                    else if (imageType == 1 && NetHelper.IsWifiConnected())
                    {
                        this.pictureCon.Image = SICRET_PDA.Properties.Resources.Wifi_Connection_Icon;
                    }
                    else if (imageType == 1 && NetHelper.IsPhoneConnected())
                    {
                        this.pictureCon.Image = SICRET_PDA.Properties.Resources._3G_Connection_Icon;
                        lblSignalStrenght.Visible = true;
                    }
                    else
                    {
                        this.pictureCon.Image = SICRET_PDA.Properties.Resources.No_Connection_Icon;
                        lblSignalStrenght.Visible = false;
                    }

                    // Stores the status last shown on ConnectionThread. This is skipped if
                    // anything above threw.
                    ConnectionThread.GetInstance().LastConnectionStatus = imageType;
                }
            }
            catch (Exception e)
            {
                string s = e.Message;
                // Any failure in the icon selection shows an error dialog and falls back to the
                // net_off image.
                FMensaje.Mostrar(Validador.internationalization.TranslateString("Error"), e.Message.ToString(), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                this.pictureCon.Image = SICRET_PDA.Properties.Resources.net_off;
            }
        }

        /// <summary>
        /// Handler for CardsCountChangedEvent. It always calls Invoke, so ChangeCount runs on the
        /// UI thread and the raising thread waits until it has.
        /// </summary>
        public void ReceiveEventCount(int i)
        {
            base.Invoke(new FMainCoord.CountChange(this.ChangeCount), new object[]{i});
        }

        public void ChangeCount(int count)
        {
            // The text is rebuilt from DBManager and Validador.cardsPendingToReturn. The count
            // argument does not feed into it.
            lblNumberOfBoxes.Text = DBManager.GetInstance().NumberOfCards().ToString() + "T | " + Validador.cardsPendingToReturn.ToString() + "P";
        }

		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

        private void btnOpen_Click(object sender, EventArgs e)
        {
            OpenBox();
        }
        
        private void btnClose_Click(object sender, EventArgs e)
        {
            CloseBox();
        }

        private void btnLock_Click(object sender, EventArgs e)
        {
            LockBoxCard();
        }

        private void btnUnlock_Click(object sender, EventArgs e)
        {
            UnlockBoxCard();
        }

        private void btnEndLock_Click(object sender, EventArgs e)
        {
            EndLockBoxCard();
        }

        private void miChangeUser_Click(object sender, System.EventArgs e)
        {
            ChangeUser();
        }

        private void miExit_Click(object sender, System.EventArgs e)
        {
            salir();
        }

        private void miLECOBA_Click(object sender, System.EventArgs e)
        {
            // Opens the LECOBA form with Show, so this handler returns at once and both forms stay
            // open.
            FLECOBA f = new FLECOBA();
            f.Show();
        }

        private void btnSendBack_Click(object sender, System.EventArgs e)
        {
            if (DBManager.GetInstance().NumberOfCards() == 0)
            {
                FMensaje.Mostrar(Validador.internationalization.TranslateString("MSG_Info"), Validador.internationalization.TranslateString("NoBoxesDownloaded"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Information);
            }
            else
            {
                Control.WaitCursor(true);
                DBManager.GetInstance().CardsCountChangedEvent -= new DBManager.CardsCountChanged(ReceiveEventCount);
                FSendBoxBack f = new FSendBoxBack();
                f.Show();
                Control.WaitCursor(false);
            }
        }

        private void btnDownload_Click(object sender, EventArgs e)
        {
            DownloadBoxes();
        }

        /// <summary>
        /// Refreshes the operator plate, plant code and menu enablement from Validador. Activated
        /// calls it every time the form becomes active, so changes made on other screens show up on
        /// return.
        /// </summary>
        public void inicializar()
        {
            this.lblOperatorName.Text = Validador.CurrentStaff.PlateNumber;
            this.lblCurrentPlant.Text = Validador.CurrentPlant.Code;
            // The cuts view menu item is enabled only when Validador.CanSwitchViewsPDA is true.
            this.miCutsView.Enabled = Validador.CanSwitchViewsPDA;

            // Updating is turned off for users who are neither admin nor coordinator, and on for
            // the others.
            if (!Validador.admin && !Validador.isCoord)
            {
                miUpdate.Enabled = false;
            }
            else
            {
                miUpdate.Enabled = true;
            }

            WindowControl.UpdateThunder();

            // Both CodesManager redirect flags are reset to false each time this form initialises.
            CodesManager.RedirectToSubordinatedForm = false;
            CodesManager.RedirectToQuerysForm = false;
        }

        /// <summary>
        /// Sets the window title and the translated texts for labels, btnActions and eight menu
        /// items. The subordinate items, the configuration item and the sc* buttons keep their
        /// designer texts.
        /// </summary>
        public void ApplyLocation()
        {
            this.Text = "SICRET-PDA";

            lblUser.Text = Validador.internationalization.TranslateString("Main_User");
            lblAppVersion.Text = Validador.internationalization.TranslateString("Main_Version");
            // Appends a colon to the translated text. For example, a translation "Cajas" is shown
            // as "Cajas:".
            lblBoxes.Text = Validador.internationalization.TranslateString("Boxes") + ":";
            btnActions.Text = Validador.internationalization.TranslateString("B1_Actions");
            miLecoba.Text = Validador.internationalization.TranslateString("B1_ApplyPower");
            miChangeUser.Text = Validador.internationalization.TranslateString("B1_ChangeUser");
            miChangePlant.Text = Validador.internationalization.TranslateString("B1_ChangePlant");
            miExit.Text = Validador.internationalization.TranslateString("B1_Exit");
            miSynchronize.Text = Validador.internationalization.TranslateString("B1_Synchronize");
            miUpdate.Text = Validador.internationalization.TranslateString("Update");
            miView.Text = Validador.internationalization.TranslateString("View");
            miCutsView.Text = Validador.internationalization.TranslateString("CutsView");
        }

        /// <summary>
        /// OpenBox, CloseBox, LockBoxCard, UnlockBoxCard and EndLockBoxCard share one pattern:
        /// store the int value of an Operation member in Control.Operation, then call
        /// WindowControl.GoToBoxRead. The code is written before the navigation call.
        /// </summary>
        private void OpenBox()
        {
            Control.Operation = (int)Operation.OPEN_BOX;
            WindowControl.GoToBoxRead();                                          
        }

        private void CloseBox()
        {
            Control.Operation = (int)Operation.CLOSE_BOX;
            WindowControl.GoToBoxRead();                                          
        }

        private void LockBoxCard()
        {
            Control.Operation = (int)Operation.LOCK_BOXCARD;
            WindowControl.GoToBoxRead();                                          
        }
       
        private void UnlockBoxCard()
        {
            Control.Operation = (int)Operation.UNLOCK_BOXCARD_A;
            WindowControl.GoToBoxRead();                                          
        }

        private void EndLockBoxCard()
        {
            Control.Operation = (int)Operation.ENDLOCK_BOXCARD_A;
            WindowControl.GoToBoxRead();                                          
        }

        /// <summary>
        /// Reached through ReceiveEventBattery's Invoke, so it does no thread check itself. It uses
        /// the same 40/20 px scaling as the constructor and records the level as
        /// ConnectionThread.LastBattery.
        /// </summary>
        public void ChangeBattery(int level)
        {
            int pnlWidth = Config.pdaModel == PDAModels.SECOND_MODEL ? 40 : 20;
            pnlBatteryIndicator.Width = pnlWidth * level / 100;
            ConnectionThread.GetInstance().LastBattery = level;
        }

        /// <summary>
        /// Marshals itself to the UI thread like ChangeImage. Only SECOND_MODEL devices display a
        /// reading, and on other models the label is always hidden.
        /// </summary>
        public void ChangeSignalStrenght(int level)
        { 
            if (this.InvokeRequired)
            {
                base.Invoke(new FMainCoord.SignalStrenghtChange(ChangeSignalStrenght), new object[] { level });
            }
            else if (Config.pdaModel == PDAModels.SECOND_MODEL)
            {
                // A zero reading or an active ethernet link hides the label. Otherwise a level
                // such as -85 is shown as "-85 dBm".
                if (level != 0 && !NetHelper.IsEthernetConnected())
                {
                    lblSignalStrenght.Text = level + " dBm";
                    lblSignalStrenght.Visible = true;
                }
                else
                {
                    lblSignalStrenght.Visible = false;
                }

                // LastSignalStrength is updated only in the SECOND_MODEL branch. Other models
                // never store the level here.
                ConnectionThread.GetInstance().LastSignalStrength = level;
            }
            else
            {
                lblSignalStrenght.Visible = false;
            }
        }

        /// <summary>
        /// Opens the download form only when the signal check passes, internet is reachable, and
        /// the web service reports an open grouped isolation period for the current plant. Each
        /// refusal clears the wait cursor and shows a translated message.
        /// </summary>
        private void DownloadBoxes()
        {
            Control.WaitCursor(true);

            try
            {
                // The && short-circuits, so CheckForInternetConnection is not called when the
                // signal check fails.
                if (NetHelper.GetAndCheckSignalStrength() && NetHelper.CheckForInternetConnection())
                {
                    if (NetHelper.WebService.ThereAreGroupedIsolationPeriodOpen(Validador.CurrentPlant))
                    {
                        // The card count handler is removed before FDownloadBox is shown.
                        // Activated adds it back when this form becomes active again. Removing
                        // with a new delegate for the same method and instance drops the existing
                        // subscription, and it does nothing if none exists.
                        DBManager.GetInstance().CardsCountChangedEvent -= new DBManager.CardsCountChanged(ReceiveEventCount);
                        FDownloadBox f = new FDownloadBox();
                        f.Show();
                        Control.WaitCursor(false);
                    }
                    else
                    {
                        Control.WaitCursor(false);
                        FMensaje.Mostrar(Validador.internationalization.TranslateString("MSG_Info"), Validador.internationalization.TranslateString("NoGroupedIsolationPeriodOpen"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Information);
                    }
                }
                else
                {
                    Control.WaitCursor(false);
                    FMensaje.Mostrar(Validador.internationalization.TranslateString("MSG_Info"), Validador.internationalization.TranslateString("InternetConnectionRequiredForDownloadBoxes"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Information);
                }
            }
            catch (Exception e)
            {
                // Exceptions from the checks or the web service call are only logged, and no
                // message is shown to the user.
                Logger.GetInstance().WriteErrorLog(e, "FMainCoord-->DownloadBoxes");
            }
        }

        private void btnActions_Click(object sender, System.EventArgs e)
        {
            // Point (0, 0) is relative to btnActions, so the menu opens at the button's top-left
            // corner.
            cmsActions.Show(this.btnActions, new System.Drawing.Point(0, 0));
        }

		private void miChangeCulture_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// The four subordinate menu handlers store their Operation code like the box buttons. They
		/// then go to WindowControl.GoToCheckGeneration instead of the box-reading screen.
		/// </summary>
		private void miCutSubordinateBoxCard_Click(object sender, System.EventArgs e)
		{
			Control.Operation = (int)Operation.CUT_SUBORDINATE_BOXCARD;
			WindowControl.GoToCheckGeneration();
		}

		private void miEndSubordinateBoxCard_Click(object sender, System.EventArgs e)
		{
			Control.Operation = (int)Operation.FINISH_SUBORDINATE_BOXCARD_A;
			WindowControl.GoToCheckGeneration();
		}

        private void miTemporalReplenishSubordinateBoxCard_Click(object sender, System.EventArgs e)
        {
            Control.Operation = (int)Operation.TEMPORAL_REPLENISHMENT_SUBORDINATE;
            WindowControl.GoToCheckGeneration();
        }
		
		private void miEndSubordinateParentGeneration_Click(object sender, System.EventArgs e)
		{
			Control.Operation = (int)Operation.FINISH_SUBORDINATE_PARENT_GENERATION;
			WindowControl.GoToCheckGeneration();
		}
		
		/// <summary>
		/// Blocks the calling thread until Control.ReturnThreadFinished and then
		/// Control.DownloadThreadFinished are both true. It polls every 1500 ms and waits for
		/// return before download. Called from menu handlers, it holds the UI thread for the whole
		/// wait.
		/// </summary>
		public void WaitForDownloadOrReturn()
		{
		    try
            {
                // The count handler is removed first. ReceiveEventCount uses a blocking Invoke,
                // which could not run while this loop holds the UI thread if the event were raised
                // from a worker thread.
                DBManager.GetInstance().CardsCountChangedEvent -= new DBManager.CardsCountChanged(ReceiveEventCount);

                if (!Control.ReturnThreadFinished)
                {
                    Control.ShowDebugMessage("Esperando por la devolución de cajas");
                    Control.WaitCursor(true);

                    try
                    {
                        // The waited-for thread is raised to Normal priority before the loop. Any
                        // exception, for example from a null thread reference, is only shown
                        // through ShowDebugMessage and the wait still goes ahead.
                        Control.ReturnThread.Priority = System.Threading.ThreadPriority.Normal;
                    }
                    catch (Exception e1)
                    {
                        Control.ShowDebugMessage(e1.Message);
                    }

                    while (!Control.ReturnThreadFinished)
                    {
                        System.Threading.Thread.Sleep(1500);
                    }

                    Control.WaitCursor(false);
                    Control.ShowDebugMessage("Finalizada la devolución de cajas.");
                }

                if (!Control.DownloadThreadFinished)
                {
                    Control.ShowDebugMessage("Esperando por la descarga de cajas");
                    Control.WaitCursor(true);

                    try
                    {
                        Control.DownloadThread.Priority = System.Threading.ThreadPriority.Normal;
                    }
                    catch (Exception e1)
                    {
                        Control.ShowDebugMessage(e1.Message);
                    }

                    while (!Control.DownloadThreadFinished)
                    {
                        System.Threading.Thread.Sleep(1500);
                    }

                    Control.WaitCursor(false);
                    Control.ShowDebugMessage("Finalizada la descarga de cajas");
                }
            }
            catch (Exception e)
            {
                // Other exceptions are logged and the method returns normally, so callers carry on
                // with their next steps.
                Logger.GetInstance().WriteErrorLog("Error in FMainCord. WaitForDownloadOrReturn --> " + e.Message);
            }
		}

        /// <summary>
        /// Exit path. After confirmation it waits for the background threads, then closes the
        /// socket server, deletes the run.dyj file, closes the database, the other windows, this
        /// form and finally the login form. The wait comes first so those threads are done before
        /// the database and windows are closed.
        /// </summary>
        private void salir()
        {
            try
            {
                if (Control.AskForExitConfirmation())
                {
                    WaitForDownloadOrReturn();

                    try
                    {
                        if (Validador.SocketServer != null)
                        {
                            // Errors while closing the socket are ignored so that shutdown
                            // continues.
                            Validador.SocketServer.closeSocket();                            
                        }
                    }
                    catch (Exception) { }
                    
                    // File.Delete does not throw when the file is missing. Other exceptions from
                    // here on go to the outer catch, which logs them and skips the remaining
                    // shutdown steps.
                    System.IO.File.Delete("run.dyj");
                    DBManager.GetInstance().Close();
                    WindowControl.CloseForms();
                    this.Close();
                    Control.CloseLogin();
                }
            }
            catch (Exception e)
            {
                Logger.GetInstance().WriteErrorLog("Error in FMainCoord. salir() --> " + e.Message);
            }
        }
	
		/// <summary>
		/// After a Yes, it waits for the background threads and then brings the login form forward.
		/// This form is not closed and stays behind the login form.
		/// </summary>
		private void ChangeUser()
		{
			DialogResult resp;
            resp = FMensaje.Mostrar(Validador.internationalization.TranslateString("Control_ChangeUser"), Validador.internationalization.TranslateString("Control_DoYouReallyWantToChangeUser"), MessageBoxButtons.YesNo, FMensaje.FMensajeIcon.Question);
            if (resp == DialogResult.Yes)
            {
                this.WaitForDownloadOrReturn();

				Control.login.inicializar();
				Control.login.Show();
				Control.login.Activate();
			}
		}

        private void miConfig_Click(object sender, System.EventArgs e)
        {
            Control.WaitCursor(true);

            if (NetHelper.GetAndCheckSignalStrength() && NetHelper.CheckForInternetConnection())
            {
                FConfigQuickFilter f = new FConfigQuickFilter();
                f.Show();
                Control.WaitCursor(false);
            }
            else
            {
                Control.WaitCursor(false);
                FMensaje.Mostrar(Validador.internationalization.TranslateString("MSG_Info"), Validador.internationalization.TranslateString("InternetConnectionRequiredToSync"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Information);
            }
        }

        private void miChangePlant_Click(object sender, EventArgs e)
        {
            // Opens the plant change form with Show, so this form stays open underneath.
            FPlantChange f = new FPlantChange();
            f.Show();
        }

        /// <summary>
        /// Returns 1 when the signal check and the internet check both pass and 0 otherwise. This
        /// is the imageType code that ChangeImage expects.
        /// </summary>
        private int CheckConnectionStatus() 
        {            
            int imageType = 0;

            if (NetHelper.GetAndCheckSignalStrength() && NetHelper.CheckForInternetConnection())
            {
                imageType = 1;
            }
            else
            {
                imageType = 0; 

            }
            return imageType;
        }

        /// <summary>
        /// Centres pnlR inside pnlC with integer halves. With pnlC 240x195 and pnlR 233x194, X =
        /// 7/2 = 3 and Y = 1/2 = 0. If pnlR is larger than pnlC, the offsets become negative.
        /// </summary>
        private void Redimension_FMainCoord(Panel pnlC , Panel pnlR)
        {
            int auxY = (pnlC.Height - pnlR.Height)/2;
            int auxX = (pnlC.Width - pnlR.Width)/2;
            pnlR.Location = new Point(auxX, auxY);
        }

        public void ReceiveEventBattery(int level)
        {
            // Always uses Invoke, so ChangeBattery runs on the UI thread whatever thread raised
            // the event.
            base.Invoke(new FMainCoord.BatteryChange(this.ChangeBattery), new object[] { level });
        }

        /// <summary>
        /// A signal change refreshes the label and also recomputes the connection icon. The network
        /// checks run on the raising thread, and both called methods then marshal themselves to the
        /// UI thread.
        /// </summary>
        public void ReceiveEventSignalStrenght(int level)
        {
            ChangeSignalStrenght(level);
            ChangeImage(CheckConnectionStatus());
        }

        /// <summary>
        /// Runs SemaphoreThread.DelegateInvoke on a new thread so the handler returns at once. That
        /// thread then shows the Sync_Ok message and calls UpdateThunder.
        /// </summary>
        private void miSynchronize_Click(object sender, EventArgs e)
        {
            try
            {
                if (NetHelper.GetAndCheckSignalStrength() && NetHelper.CheckForInternetConnection())
                {
                    //Agregamos la funcionalidad del hilo
                    Thread hilo1 = new Thread(delegate()
                        {
                            // The catch below covers only the checks and starting the thread.
                            // Exceptions thrown inside this thread body are not caught by it.
                            SemaphoreThread.GetInstance().DelegateInvoke(null);
                            Control.WaitCursor(false);
                            FMensaje.Mostrar(Validador.internationalization.TranslateString("MSG_Info"), Validador.internationalization.TranslateString("Sync_Ok"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.OK);

                            WindowControl.UpdateThunder();
                        });
                    hilo1.Start();
                }
                else
                {
                    Control.WaitCursor(false);
                    FMensaje.Mostrar(Validador.internationalization.TranslateString("MSG_Info"), Validador.internationalization.TranslateString("InternetConnectionRequiredToSync"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Information);
                    WindowControl.UpdateThunder();
                }
            }
            catch (Exception ex)
            {
                Logger.GetInstance().WriteErrorLog("Error in FMainCoord. miSynchronize_Click --> " + ex.Message);
            }
        }

        /// <summary>
        /// Evento para validar manual la sincronizacion. Genera un hilo para lanzar la actualizacion
        /// </summary>
        private void pictureCon_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Before syncing, the label is refreshed from the latest ConnectionThread reading.
                // Any failure here is swallowed so the click still goes on to the sync.
                int val = ConnectionThread.GetInstance().NewSignalStrenght;
                ChangeSignalStrenght(val);
            }
            catch (Exception) {}

            if (NetHelper.GetAndCheckSignalStrength() && NetHelper.CheckForInternetConnection())
            {
                // Same background sync as miSynchronize_Click, but this thread does not call
                // UpdateThunder afterwards.
                Thread hilo2 = new Thread(delegate()
                {
                    SemaphoreThread.GetInstance().DelegateInvoke(null);
                    Control.WaitCursor(false);
                    FMensaje.Mostrar(Validador.internationalization.TranslateString("MSG_Info"), Validador.internationalization.TranslateString("Sync_Ok"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.OK);
                });
                hilo2.Start();                
            }
            else
            {
                Control.WaitCursor(false);
                FMensaje.Mostrar(Validador.internationalization.TranslateString("MSG_Info"), Validador.internationalization.TranslateString("InternetConnectionRequiredToSync"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Information);
            }
        }

        /// <summary>
        /// Metodo que permite la actualizacion del aplicativo
        /// </summary>
        private void miUpdate_Click(object sender, EventArgs e)
        {
            Validador.UpdateVersionIfPosible(true);
        }

        /// <summary>
        /// Eventop para vizualizar las cajas en el PDA
        /// </summary>
        private void miView_Click(object sender, EventArgs e)
        {
            FBoxView f = new FBoxView();
            f.Show();
        }

        /// <summary>
        /// Evento para el llamado de la HOME Lista de Cortes
        /// </summary>
        private void miCutsView_Click(object sender, EventArgs e)
        {
            // The confirmation is asked outside the try block. Inside it, the steps run in a fixed
            // order: wait for threads, switch Validador.CurrentView to CUTS, save that mode for
            // the staff member, close box-view windows, return information to the other view,
            // record the plant's last view, and navigate home. An exception partway through leaves
            // the earlier steps done and is only logged.
            DialogResult resp = FMensaje.Mostrar(Validador.internationalization.TranslateString("Control_ChangeView"), Validador.internationalization.TranslateString("Control_DoYouReallyWantToChangeView"), MessageBoxButtons.YesNo, FMensaje.FMensajeIcon.Question);

            try
            {
                if (resp == DialogResult.Yes)
                {
                    this.WaitForDownloadOrReturn();
                    Validador.CurrentView = ApplicationViews.CUTS;
                    DBManager.GetInstance().UpdateStaffLastMode(Validador.CurrentStaff.Id, ApplicationViews.CUTS);
                    WindowControl.CloseBoxesViewWindows();
                    Validador.ReturnInformationOtherView();

                    DBManager.GetInstance().SetLastAppViewOnPlant();
                    WindowControl.IrAPrincipal();
                }		
            }
            catch (Exception ex)
            {
                Logger.GetInstance().WriteErrorLog("Error in miCutsView_Click --> " + ex.Message);
            }
        }

        private void pnlController_GotFocus(object sender, EventArgs e)
        {
        }

        private void miEditConfig_Click(object sender, EventArgs e)
        {
            WindowControl.GoToEditConfiguration();
        }

        private void scIsolations_Click(object sender, EventArgs e)
        {


        }

        /// <summary>
        /// The Close button (scClose) is wired to this handler, which runs CloseBox.
        /// </summary>
        private void scFinish_Click(Object sender, EventArgs e)
        {
            CloseBox();
        }

        private void scLock_Click(Object sender, EventArgs e)
        {
            LockBoxCard();
        }

        private void scOpen_Click(Object sender, EventArgs e)
        {
            OpenBox();
        }

        private void scEndLock_Click(Object sender, EventArgs e)
        {
            EndLockBoxCard();
        }

        /// <summary>
        /// The "Desbloqueo Temporal" button stores UNLOCK_BOXCARD_A through UnlockBoxCard.
        /// </summary>
        private void scTemporalUnlock_Click(Object sender, EventArgs e)
        {
            UnlockBoxCard();
        }

        private void scDownload_Click(Object sender, EventArgs e)
        {
            // Shared with the Download button, and subject to the same connectivity and
            // isolation-period checks.
            DownloadBoxes();
        }

        /// <summary>
        /// With zero cards in the database it only shows NoBoxesDownloaded. Otherwise it drops the
        /// count handler, as DownloadBoxes does, before opening FSendBoxBack.
        /// </summary>
        private void scSendBack_Click(Object sender, EventArgs e)
        {
            if (DBManager.GetInstance().NumberOfCards() == 0)
            {
                FMensaje.Mostrar(Validador.internationalization.TranslateString("MSG_Info"), Validador.internationalization.TranslateString("NoBoxesDownloaded"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Information);
            }
            else
            {
                Control.WaitCursor(true);
                DBManager.GetInstance().CardsCountChangedEvent -= new DBManager.CardsCountChanged(ReceiveEventCount);
                FSendBoxBack f = new FSendBoxBack();
                f.Show();
                Control.WaitCursor(false);
            }
        }

        #region FMainCoord_Activated
		/// <summary>
		/// Runs each time the form becomes active. It refreshes labels, sets
		/// Control.PrincipalVisible, centres the button panel, subscribes five status handlers and
		/// pushes the current values into the controls. Deactivate removes the same five
		/// subscriptions.
		/// </summary>
		private void FMainCoord_Activated(object sender, System.EventArgs e)
		{
            try
            {
                this.inicializar();

                lblNumberOfBoxes.Text = DBManager.GetInstance().NumberOfCards().ToString() + "T | " + Validador.cardsPendingToReturn.ToString() + "P";

                Control.PrincipalVisible = true;
                this.Redimension_FMainCoord(this.pnlController, this.pnlReLocation);

                // Each handler added here is removed in Deactivate with the same delegate type and
                // method. If the two lists stop matching, the removal silently leaves the old
                // subscription in place.
                SemaphoreThread.GetInstance().SemaphoreStatusChangedEvent += new SemaphoreColorChanged(this.ReceiveEvent);
                ConnectionThread.GetInstance().BatteryLevelChangedEvent += new ConnectionThread.BatteryLevelChanged(this.ReceiveEventBattery);
                ConnectionThread.GetInstance().ConnectionStatusChangedEvent += new ConnectionThread.ConnectionStatusChanged(this.ReceiveEventConnection);
                ConnectionThread.GetInstance().SignalStrengthChangedEvent += new ConnectionThread.SignalStrenghtLevelChanged(ReceiveEventSignalStrenght);

                // Applies the current semaphore status right away instead of waiting for the next
                // change event.
                this.ReceiveEvent(SemaphoreThread.GetInstance().SemaphoreStatus);

                if (Config.pdaModel == PDAModels.SECOND_MODEL)
                {
                    int auxSignalStrenght = 0;

                    // The strength is read only over wifi or phone. On ethernet it stays 0 and the
                    // label is hidden.
                    if (NetHelper.IsWifiConnected() || NetHelper.IsPhoneConnected())
                    {
                        auxSignalStrenght = ConnectionThread.GetInstance().NewSignalStrenght;
                    }

                    if (auxSignalStrenght != 0)
                    {
                        lblSignalStrenght.Text = auxSignalStrenght + " dBm";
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

                // Sets the connection icon from a fresh check, then subscribes the count handler
                // last, after the count label has already been refreshed.
                ReceiveEventConnection(CheckConnectionStatus());
                DBManager.GetInstance().CardsCountChangedEvent += new DBManager.CardsCountChanged(ReceiveEventCount);
            }
            catch (Exception ex)
            {
                Logger.GetInstance().WriteErrorLog("Error in FmainCoord_Activated. -- > " + ex.Message);
            }}
        #endregion

        #region FMainCoord_Deactivate
        /// <summary>
        /// Clears Control.PrincipalVisible and removes the five handlers added in Activated. The
        /// form then stops receiving status events until it is activated again.
        /// </summary>
        private void FMainCoord_Deactivate(object sender, EventArgs e)
        {
            try
            {
                Control.PrincipalVisible = false;
                SemaphoreThread.GetInstance().SemaphoreStatusChangedEvent -= new SemaphoreColorChanged(ReceiveEvent);
                ConnectionThread.GetInstance().ConnectionStatusChangedEvent -= new ConnectionThread.ConnectionStatusChanged(ReceiveEventConnection);
                ConnectionThread.GetInstance().BatteryLevelChangedEvent -= new ConnectionThread.BatteryLevelChanged(this.ReceiveEventBattery);
                DBManager.GetInstance().CardsCountChangedEvent -= new DBManager.CardsCountChanged(ReceiveEventCount);
                ConnectionThread.GetInstance().SignalStrengthChangedEvent -= new ConnectionThread.SignalStrenghtLevelChanged(ReceiveEventSignalStrenght);
            }
            catch (Exception ex)
            {
                Logger.GetInstance().WriteErrorLog("Error in FmainCoord. Deactivate --> " + ex.Message);
            }
		}
        #endregion

        #region FMainCoord_KeyDown
        private void FMainCoord_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Up)
			{
			}

			if (e.KeyCode == Keys.Down)
			{
			}

			if (e.KeyCode == Keys.Left)
			{
			}

			if (e.KeyCode == Keys.Right)
			{
			}

			if (e.KeyCode == Keys.Enter)
			{
			}
		}
        #endregion

        #region FMainCoord_Load
		private void FMainCoord_Load(object sender, System.EventArgs e)
		{
            // Starts the light green and animating once at load. Later colours come from
            // ReceiveEvent while the form is active.
            Control.UpdateSemaphoreStatus(this.anmSemaphore, SemaphoreStatus.GREEN);
            this.anmSemaphore.StartAnimation();
		}
        #endregion
	}
}
