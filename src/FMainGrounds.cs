/*
 * Acts as the home screen of the handheld app: a 240x320 form with a header, a centred grid of
 * operation buttons (cut, replenish, ground, padlock, download, send back) and a footer showing
 * operator, plant, card counts, battery, connection icon, signal strength and an animated
 * semaphore. Most buttons, shortcut keys and Actions-menu items store an operation code in the
 * shared Control.Operation and then ask WindowControl to open a reading screen, or open another
 * form directly. Footer values are pushed by events from ConnectionThread, DBManager and
 * SemaphoreThread, which the form subscribes to on Activated and removes on Deactivate. Changing
 * user, switching view or exiting first waits for the background return and download threads.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Intermec.DataCollection;
using Microsoft.WindowsCE.Forms;
using SICRET_PDA.DB;
using SICRET_PDA.Properties;

namespace SICRET_PDA
{
	public class FMainGrounds : Form, ILocalizable
	{
		private Button BCorte;

		private Button BRep;

		private Button btnSendBack;

		private Button btnDownloadCards;

		private Label lblOperatorName;

		private Label lbUsuario;

		private PictureBox pictureBox1;

		private Label lblCurrentPlant;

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
		/// Footer traffic-light animation; its state is set through Control.UpdateSemaphoreStatus
		/// and animation starts on Load.
		/// </summary>
		private SC_Animator anmSemaphore;

		private IContainer components;

		private SC_ImageButton btnActions;

		private MenuItem miSynchronize;

		private MenuItem miUpdate;

		private Label lblCards;

		private Label lblNumberOfCards;

		/// <summary>
		/// Coloured bar drawn over the battery picture; only its width changes, scaled from the
		/// battery percentage.
		/// </summary>
		private Panel pnlBatteryIndicator;

		private PictureBox pictureBox3;

		private PictureBox pictureCon;

		/// <summary>
		/// Delegates like this one let handlers called from other threads re-run a method on the UI
		/// thread through Invoke.
		/// </summary>
		private delegate void ImageChange(int value);

		private delegate void SignalStrenghtChange(int value);

		private Panel pnlHeader;

		private Label lblAppVersion;

		private PictureBox pbGarledorLogo;

		private PictureBox pbSicretLogo;

		private MenuItem miBoxesView;

		private Button btnAddGround;

		private MenuItem miDependencies;

		private MenuItem miAlternativeCutPoint;

		private MenuItem miRecoverCard;

		private Button btnRemoveGround;

		private Button btnAddPadlock;

		private Button btnRemovePadlock;

		private MenuItem miRevertCut;

		private MenuItem miCardsReview;

		private Panel pnlController;

		/// <summary>
		/// Button container centred inside pnlController by Redimension_FMainGrounds each time the
		/// form is activated.
		/// </summary>
		private Panel pnlReLocation;

		private MenuItem miCheckGeneration;

		private MenuItem miTemporalReplenishment;

		private delegate void CountChange(int value);

		private delegate void BatteryChange(int value);

		/// <summary>
		/// Hidden by default; shown only on the second PDA model when a non-zero signal level is
		/// known and Ethernet is not connected.
		/// </summary>
		private Label lblSignalStrenght;

		private MenuItem miEditConfig;

		private MenuItem miReplenishAlternativeCutPoint;

		/// <summary>
		/// Builds all controls: header docked top, footer docked bottom, pnlController filling the
		/// rest. The Spanish texts set here act as defaults, and ApplyLocation overwrites some of
		/// them with translations. The order of the MenuItems.Add calls sets the order of entries
		/// in the Actions menu. KeyPreview is turned on so FMainGrounds_KeyDown sees shortcut keys
		/// before the focused button does.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new global::System.ComponentModel.Container();
			global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(FMainGrounds));
			this.BCorte = new global::System.Windows.Forms.Button();
			this.BRep = new global::System.Windows.Forms.Button();
			this.btnDownloadCards = new global::System.Windows.Forms.Button();
			this.btnSendBack = new global::System.Windows.Forms.Button();
			this.lblOperatorName = new global::System.Windows.Forms.Label();
			this.lbUsuario = new global::System.Windows.Forms.Label();
			this.lblCurrentPlant = new global::System.Windows.Forms.Label();
			this.cmsActions = new global::System.Windows.Forms.ContextMenu();
			this.miExit = new global::System.Windows.Forms.MenuItem();
			this.miRecoverCard = new global::System.Windows.Forms.MenuItem();
			this.miChangeUser = new global::System.Windows.Forms.MenuItem();
			this.miChangePlant = new global::System.Windows.Forms.MenuItem();
			this.miCardsReview = new global::System.Windows.Forms.MenuItem();
			this.miTemporalReplenishment = new global::System.Windows.Forms.MenuItem();
			this.miLecoba = new global::System.Windows.Forms.MenuItem();
			this.miDependencies = new global::System.Windows.Forms.MenuItem();
			this.miCheckGeneration = new global::System.Windows.Forms.MenuItem();
			this.miRevertCut = new global::System.Windows.Forms.MenuItem();
			this.miAlternativeCutPoint = new global::System.Windows.Forms.MenuItem();
			this.miReplenishAlternativeCutPoint = new global::System.Windows.Forms.MenuItem();
			this.miSynchronize = new global::System.Windows.Forms.MenuItem();
			this.miCutSubordinateBoxCard = new global::System.Windows.Forms.MenuItem();
			this.miEndSubordinateBoxCard = new global::System.Windows.Forms.MenuItem();
			this.miTemporalReplenishSubordinateBoxCard = new global::System.Windows.Forms.MenuItem();
			this.miEndSubordinateParentGeneration = new global::System.Windows.Forms.MenuItem();
			this.miUpdate = new global::System.Windows.Forms.MenuItem();
			this.miBoxesView = new global::System.Windows.Forms.MenuItem();
			this.miChangeCulture = new global::System.Windows.Forms.MenuItem();
			this.pnlFooter = new global::System.Windows.Forms.Panel();
			this.pictureCon = new global::System.Windows.Forms.PictureBox();
			this.pnlBatteryIndicator = new global::System.Windows.Forms.Panel();
			this.pictureBox3 = new global::System.Windows.Forms.PictureBox();
			this.anmSemaphore = new global::SICRET_PDA.SC_Animator(this.components);
			this.btnActions = new global::SICRET_PDA.SC_ImageButton(this.components);
			this.lblNumberOfCards = new global::System.Windows.Forms.Label();
			this.lblCards = new global::System.Windows.Forms.Label();
			this.pictureBox1 = new global::System.Windows.Forms.PictureBox();
			this.lblSignalStrenght = new global::System.Windows.Forms.Label();
			this.pnlHeader = new global::System.Windows.Forms.Panel();
			this.lblAppVersion = new global::System.Windows.Forms.Label();
			this.pbGarledorLogo = new global::System.Windows.Forms.PictureBox();
			this.pbSicretLogo = new global::System.Windows.Forms.PictureBox();
			this.btnAddGround = new global::System.Windows.Forms.Button();
			this.btnRemoveGround = new global::System.Windows.Forms.Button();
			this.btnAddPadlock = new global::System.Windows.Forms.Button();
			this.btnRemovePadlock = new global::System.Windows.Forms.Button();
			this.pnlController = new global::System.Windows.Forms.Panel();
			this.pnlReLocation = new global::System.Windows.Forms.Panel();
			this.miEditConfig = new global::System.Windows.Forms.MenuItem();
			this.pnlFooter.SuspendLayout();
			this.pnlHeader.SuspendLayout();
			this.pnlController.SuspendLayout();
			this.pnlReLocation.SuspendLayout();
			base.SuspendLayout();
			this.BCorte.BackColor = global::System.Drawing.Color.FromArgb(155, 155, 155);
			this.BCorte.Font = new global::System.Drawing.Font("Verdana", 12f, global::System.Drawing.FontStyle.Bold);
			this.BCorte.ForeColor = global::System.Drawing.Color.WhiteSmoke;
			this.BCorte.Location = new global::System.Drawing.Point(0, 1);
			this.BCorte.Name = "BCorte";
			this.BCorte.Size = new global::System.Drawing.Size(113, 46);
			this.BCorte.TabIndex = 2;
			this.BCorte.Text = "&Cortar";
			this.BCorte.Click += new global::System.EventHandler(BCorte_Click);
			this.BRep.BackColor = global::System.Drawing.Color.FromArgb(155, 155, 155);
			this.BRep.Font = new global::System.Drawing.Font("Verdana", 12f, global::System.Drawing.FontStyle.Bold);
			this.BRep.ForeColor = global::System.Drawing.Color.WhiteSmoke;
			this.BRep.Location = new global::System.Drawing.Point(117, 1);
			this.BRep.Name = "BRep";
			this.BRep.Size = new global::System.Drawing.Size(113, 46);
			this.BRep.TabIndex = 3;
			this.BRep.Text = "&Reponer";
			this.BRep.Click += new global::System.EventHandler(BRep_Click);
			this.btnDownloadCards.BackColor = global::System.Drawing.Color.FromArgb(155, 155, 155);
			this.btnDownloadCards.Font = new global::System.Drawing.Font("Verdana", 10f, global::System.Drawing.FontStyle.Bold);
			this.btnDownloadCards.ForeColor = global::System.Drawing.Color.WhiteSmoke;
			this.btnDownloadCards.Location = new global::System.Drawing.Point(1, 140);
			this.btnDownloadCards.Name = "btnDownloadCards";
			this.btnDownloadCards.Size = new global::System.Drawing.Size(112, 34);
			this.btnDownloadCards.TabIndex = 1;
			this.btnDownloadCards.Text = "&Descarga";
			this.btnDownloadCards.Click += new global::System.EventHandler(btnDownloadCards_Click);
			this.btnSendBack.BackColor = global::System.Drawing.Color.FromArgb(155, 155, 155);
			this.btnSendBack.Font = new global::System.Drawing.Font("Verdana", 10f, global::System.Drawing.FontStyle.Bold);
			this.btnSendBack.ForeColor = global::System.Drawing.Color.WhiteSmoke;
			this.btnSendBack.Location = new global::System.Drawing.Point(118, 140);
			this.btnSendBack.Name = "btnSendBack";
			this.btnSendBack.Size = new global::System.Drawing.Size(112, 34);
			this.btnSendBack.TabIndex = 8;
			this.btnSendBack.Text = "&Devolución";
			this.btnSendBack.Click += new global::System.EventHandler(btnSendBack_Click);
			this.lblOperatorName.BackColor = global::System.Drawing.Color.DimGray;
			this.lblOperatorName.Font = new global::System.Drawing.Font("Arial", 10f, global::System.Drawing.FontStyle.Bold);
			this.lblOperatorName.ForeColor = global::System.Drawing.Color.FromArgb(224, 224, 224);
			this.lblOperatorName.Location = new global::System.Drawing.Point(83, 8);
			this.lblOperatorName.Name = "lblOperatorName";
			this.lblOperatorName.Size = new global::System.Drawing.Size(138, 19);
			this.lblOperatorName.Text = "LNombreOperador";
			this.lbUsuario.BackColor = global::System.Drawing.Color.DimGray;
			this.lbUsuario.Font = new global::System.Drawing.Font("Arial", 10f, global::System.Drawing.FontStyle.Bold);
			this.lbUsuario.ForeColor = global::System.Drawing.Color.FromArgb(246, 148, 122);
			this.lbUsuario.Location = new global::System.Drawing.Point(19, 8);
			this.lbUsuario.Name = "lbUsuario";
			this.lbUsuario.Size = new global::System.Drawing.Size(62, 22);
			this.lbUsuario.Text = "Usuario:";
			this.lblCurrentPlant.BackColor = global::System.Drawing.Color.DimGray;
			this.lblCurrentPlant.Font = new global::System.Drawing.Font("Arial", 13f, global::System.Drawing.FontStyle.Bold);
			this.lblCurrentPlant.ForeColor = global::System.Drawing.Color.Silver;
			this.lblCurrentPlant.Location = new global::System.Drawing.Point(147, 29);
			this.lblCurrentPlant.Name = "lblCurrentPlant";
			this.lblCurrentPlant.Size = new global::System.Drawing.Size(67, 20);
			this.lblCurrentPlant.Text = "PLANTA";
			this.lblCurrentPlant.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
			this.cmsActions.MenuItems.Add(this.miExit);
			this.cmsActions.MenuItems.Add(this.miRecoverCard);
			this.cmsActions.MenuItems.Add(this.miChangeUser);
			this.cmsActions.MenuItems.Add(this.miChangePlant);
			this.cmsActions.MenuItems.Add(this.miBoxesView);
			this.cmsActions.MenuItems.Add(this.miSynchronize);
			this.cmsActions.MenuItems.Add(this.miCardsReview);
			this.cmsActions.MenuItems.Add(this.miTemporalReplenishment);
			this.cmsActions.MenuItems.Add(this.miLecoba);
			this.cmsActions.MenuItems.Add(this.miDependencies);
			this.cmsActions.MenuItems.Add(this.miCheckGeneration);
			this.cmsActions.MenuItems.Add(this.miRevertCut);
			this.cmsActions.MenuItems.Add(this.miAlternativeCutPoint);
			this.cmsActions.MenuItems.Add(this.miReplenishAlternativeCutPoint);
			this.cmsActions.MenuItems.Add(this.miCutSubordinateBoxCard);
			this.cmsActions.MenuItems.Add(this.miTemporalReplenishSubordinateBoxCard);
			this.cmsActions.MenuItems.Add(this.miEndSubordinateBoxCard);
			this.cmsActions.MenuItems.Add(this.miEndSubordinateParentGeneration);
			this.cmsActions.MenuItems.Add(this.miUpdate);
			this.cmsActions.MenuItems.Add(this.miEditConfig);
			this.miExit.Text = "&Salir";
			this.miExit.Click += new global::System.EventHandler(miExit_Click);
			this.miRecoverCard.Text = "&Recuperar Tarjeta";
			this.miRecoverCard.Click += new global::System.EventHandler(miRecoverCard_Click);
			this.miChangeUser.Text = "&Cambiar usuario";
			this.miChangeUser.Click += new global::System.EventHandler(miChangeUser_Click);
			this.miChangePlant.Text = "&Cambiar planta";
			this.miChangePlant.Click += new global::System.EventHandler(miChangePlant_Click);
			this.miCardsReview.Text = "&Consultar Tarjetas";
			this.miCardsReview.Click += new global::System.EventHandler(miCardsReview_Click);
			this.miTemporalReplenishment.Text = "&Reposición Temporal";
			this.miTemporalReplenishment.Click += new global::System.EventHandler(miTemporalReplenishment_Click);
			this.miLecoba.Text = "&LECOBA";
			this.miLecoba.Click += new global::System.EventHandler(miLECOBA_Click);
			this.miDependencies.Text = "&Dependencias Tarjeta";
			this.miDependencies.Click += new global::System.EventHandler(miDependencies_Click);
			this.miCheckGeneration.Text = "Consultar Trabajo";
			this.miCheckGeneration.Click += new global::System.EventHandler(miCheckGeneration_Click);
			this.miRevertCut.Text = "&Revertir Corte";
			this.miRevertCut.Click += new global::System.EventHandler(miRevertCut_Click);
			this.miAlternativeCutPoint.Text = "&Punto Corte Alternativo";
			this.miAlternativeCutPoint.Click += new global::System.EventHandler(miAlternativeCutPoint_Click);
			this.miReplenishAlternativeCutPoint.Text = "&Reponer Punto Corte Alternativo";
			this.miReplenishAlternativeCutPoint.Click += new global::System.EventHandler(miReplenishAlternativeCutPoint_Click);
			this.miSynchronize.Text = "&Sincronizar";
			this.miSynchronize.Click += new global::System.EventHandler(miSynchronize_Click);
			this.miCutSubordinateBoxCard.Text = "&[Sub]Cortar T.Caja";
			this.miCutSubordinateBoxCard.Click += new global::System.EventHandler(miCutSubordinateBoxCard_Click);
			this.miEndSubordinateBoxCard.Text = "&[Sub]Finalizar T.Caja";
			this.miEndSubordinateBoxCard.Click += new global::System.EventHandler(miEndSubordinateBoxCard_Click);
			this.miTemporalReplenishSubordinateBoxCard.Text = "&[Sub]Rep.Temporal T.Caja";
			this.miTemporalReplenishSubordinateBoxCard.Click += new global::System.EventHandler(miTemporalReplenishSubordinateBoxCard_Click);
			this.miEndSubordinateParentGeneration.Text = "&[Sub]Fin Trabajo Original";
			this.miEndSubordinateParentGeneration.Click += new global::System.EventHandler(miEndSubordinateParentGeneration_Click);
			this.miUpdate.Text = "&Actualizar";
			this.miUpdate.Click += new global::System.EventHandler(miUpdate_Click);
			this.miBoxesView.Text = "&Vista de Cajas";
			this.miBoxesView.Click += new global::System.EventHandler(miBoxesView_Click);
			this.miChangeCulture.Text = "&Cambiar Idioma";
			this.miChangeCulture.Click += new global::System.EventHandler(miChangeCulture_Click);
			this.pnlFooter.BackColor = global::System.Drawing.Color.FromArgb(65, 65, 65);
			this.pnlFooter.Controls.Add(this.pictureCon);
			this.pnlFooter.Controls.Add(this.pnlBatteryIndicator);
			this.pnlFooter.Controls.Add(this.pictureBox3);
			this.pnlFooter.Controls.Add(this.anmSemaphore);
			this.pnlFooter.Controls.Add(this.btnActions);
			this.pnlFooter.Controls.Add(this.lblCurrentPlant);
			this.pnlFooter.Controls.Add(this.lblNumberOfCards);
			this.pnlFooter.Controls.Add(this.lblOperatorName);
			this.pnlFooter.Controls.Add(this.lblCards);
			this.pnlFooter.Controls.Add(this.lbUsuario);
			this.pnlFooter.Controls.Add(this.pictureBox1);
			this.pnlFooter.Controls.Add(this.lblSignalStrenght);
			this.pnlFooter.Dock = global::System.Windows.Forms.DockStyle.Bottom;
			this.pnlFooter.Location = new global::System.Drawing.Point(0, 232);
			this.pnlFooter.Name = "pnlFooter";
			this.pnlFooter.Size = new global::System.Drawing.Size(240, 88);
			this.pictureCon.Image = (global::System.Drawing.Image)resources.GetObject("pictureCon.Image");
			this.pictureCon.Location = new global::System.Drawing.Point(168, 60);
			this.pictureCon.Name = "pictureCon";
			this.pictureCon.Size = new global::System.Drawing.Size(23, 26);
			this.pictureCon.SizeMode = global::System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureCon.Click += new global::System.EventHandler(pictureCon_Click);
			this.pnlBatteryIndicator.BackColor = global::System.Drawing.Color.FromArgb(255, 55, 0);
			this.pnlBatteryIndicator.Location = new global::System.Drawing.Point(137, 65);
			this.pnlBatteryIndicator.Name = "pnlBatteryIndicator";
			this.pnlBatteryIndicator.Size = new global::System.Drawing.Size(20, 14);
			this.pictureBox3.Image = (global::System.Drawing.Image)resources.GetObject("pictureBox3.Image");
			this.pictureBox3.Location = new global::System.Drawing.Point(135, 63);
			this.pictureBox3.Name = "pictureBox3";
			this.pictureBox3.Size = new global::System.Drawing.Size(26, 18);
			this.pictureBox3.SizeMode = global::System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.anmSemaphore.BackColor = global::System.Drawing.Color.FromArgb(65, 65, 65);
			this.anmSemaphore.Bitmap = (global::System.Drawing.Bitmap)resources.GetObject("anmSemaphore.Bitmap");
			this.anmSemaphore.ForeColor = global::System.Drawing.Color.White;
			this.anmSemaphore.Location = new global::System.Drawing.Point(210, 60);
			this.anmSemaphore.Name = "anmSemaphore";
			this.anmSemaphore.Size = new global::System.Drawing.Size(26, 26);
			this.anmSemaphore.TabIndex = 4;
			this.btnActions.BackColor = global::System.Drawing.Color.FromArgb(255, 55, 0);
			this.btnActions.BorderColor = global::System.Drawing.Color.Black;
			this.btnActions.Font = new global::System.Drawing.Font("Arial", 8f, global::System.Drawing.FontStyle.Bold);
			this.btnActions.ForeColor = global::System.Drawing.Color.White;
			this.btnActions.Image = (global::System.Drawing.Image)resources.GetObject("btnActions.Image");
			this.btnActions.Location = new global::System.Drawing.Point(3, 62);
			this.btnActions.MakeTransparent = true;
			this.btnActions.Name = "btnActions";
			this.btnActions.PressedBackColor = global::System.Drawing.Color.FromArgb(232, 94, 55);
			this.btnActions.Size = new global::System.Drawing.Size(90, 22);
			this.btnActions.TabIndex = 24;
			this.btnActions.Text = "Acciones";
			this.btnActions.TriggeringKey = global::System.Windows.Forms.Keys.A;
			this.btnActions.Click += new global::System.EventHandler(btnActions_Click);
			this.lblNumberOfCards.BackColor = global::System.Drawing.Color.DimGray;
			this.lblNumberOfCards.Font = new global::System.Drawing.Font("Arial", 10f, global::System.Drawing.FontStyle.Bold);
			this.lblNumberOfCards.ForeColor = global::System.Drawing.Color.FromArgb(224, 224, 224);
			this.lblNumberOfCards.Location = new global::System.Drawing.Point(83, 30);
			this.lblNumberOfCards.Name = "lblNumberOfCards";
			this.lblNumberOfCards.Size = new global::System.Drawing.Size(64, 19);
			this.lblNumberOfCards.Text = "150C/650";
			this.lblCards.BackColor = global::System.Drawing.Color.DimGray;
			this.lblCards.Font = new global::System.Drawing.Font("Arial", 10f, global::System.Drawing.FontStyle.Bold);
			this.lblCards.ForeColor = global::System.Drawing.Color.FromArgb(246, 148, 122);
			this.lblCards.Location = new global::System.Drawing.Point(19, 30);
			this.lblCards.Name = "lblCards";
			this.lblCards.Size = new global::System.Drawing.Size(63, 22);
			this.lblCards.Text = "Tarjetas:";
			this.pictureBox1.Image = (global::System.Drawing.Image)resources.GetObject("pictureBox1.Image");
			this.pictureBox1.Location = new global::System.Drawing.Point(6, 2);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new global::System.Drawing.Size(226, 51);
			this.pictureBox1.SizeMode = global::System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.lblSignalStrenght.BackColor = global::System.Drawing.Color.FromArgb(65, 65, 65);
			this.lblSignalStrenght.Font = new global::System.Drawing.Font("Tahoma", 6f, global::System.Drawing.FontStyle.Regular);
			this.lblSignalStrenght.ForeColor = global::System.Drawing.Color.Silver;
			this.lblSignalStrenght.Location = new global::System.Drawing.Point(188, 62);
			this.lblSignalStrenght.Name = "lblSignalStrenght";
			this.lblSignalStrenght.Size = new global::System.Drawing.Size(22, 21);
			this.lblSignalStrenght.Text = "-110 dBm";
			this.lblSignalStrenght.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
			this.lblSignalStrenght.Visible = false;
			this.pnlHeader.BackColor = global::System.Drawing.Color.FromArgb(65, 65, 65);
			this.pnlHeader.Controls.Add(this.lblAppVersion);
			this.pnlHeader.Controls.Add(this.pbGarledorLogo);
			this.pnlHeader.Controls.Add(this.pbSicretLogo);
			this.pnlHeader.Dock = global::System.Windows.Forms.DockStyle.Top;
			this.pnlHeader.Location = new global::System.Drawing.Point(0, 0);
			this.pnlHeader.Name = "pnlHeader";
			this.pnlHeader.Size = new global::System.Drawing.Size(240, 39);
			this.lblAppVersion.Font = new global::System.Drawing.Font("Tahoma", 8f, global::System.Drawing.FontStyle.Regular);
			this.lblAppVersion.ForeColor = global::System.Drawing.Color.White;
			this.lblAppVersion.Location = new global::System.Drawing.Point(208, 21);
			this.lblAppVersion.Name = "lblAppVersion";
			this.lblAppVersion.Size = new global::System.Drawing.Size(29, 16);
			this.lblAppVersion.Text = "v0.0";
			this.lblAppVersion.TextAlign = global::System.Drawing.ContentAlignment.BottomCenter;
			this.pbGarledorLogo.Image = (global::System.Drawing.Image)resources.GetObject("pbGarledorLogo.Image");
			this.pbGarledorLogo.Location = new global::System.Drawing.Point(4, 4);
			this.pbGarledorLogo.Name = "pbGarledorLogo";
			this.pbGarledorLogo.Size = new global::System.Drawing.Size(73, 31);
			this.pbGarledorLogo.SizeMode = global::System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pbSicretLogo.Image = (global::System.Drawing.Image)resources.GetObject("pbSicretLogo.Image");
			this.pbSicretLogo.Location = new global::System.Drawing.Point(179, 3);
			this.pbSicretLogo.Name = "pbSicretLogo";
			this.pbSicretLogo.Size = new global::System.Drawing.Size(51, 31);
			this.pbSicretLogo.SizeMode = global::System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.btnAddGround.BackColor = global::System.Drawing.Color.FromArgb(155, 155, 155);
			this.btnAddGround.Font = new global::System.Drawing.Font("Verdana", 10f, global::System.Drawing.FontStyle.Bold);
			this.btnAddGround.ForeColor = global::System.Drawing.Color.WhiteSmoke;
			this.btnAddGround.Location = new global::System.Drawing.Point(1, 57);
			this.btnAddGround.Name = "btnAddGround";
			this.btnAddGround.Size = new global::System.Drawing.Size(112, 34);
			this.btnAddGround.TabIndex = 4;
			this.btnAddGround.Text = "&Poner Tierra";
			this.btnAddGround.Click += new global::System.EventHandler(btnAddGround_Click);
			this.btnRemoveGround.BackColor = global::System.Drawing.Color.FromArgb(155, 155, 155);
			this.btnRemoveGround.Font = new global::System.Drawing.Font("Verdana", 10f, global::System.Drawing.FontStyle.Bold);
			this.btnRemoveGround.ForeColor = global::System.Drawing.Color.WhiteSmoke;
			this.btnRemoveGround.Location = new global::System.Drawing.Point(118, 57);
			this.btnRemoveGround.Name = "btnRemoveGround";
			this.btnRemoveGround.Size = new global::System.Drawing.Size(112, 34);
			this.btnRemoveGround.TabIndex = 6;
			this.btnRemoveGround.Text = "&Quitar Tierra";
			this.btnRemoveGround.Click += new global::System.EventHandler(btnRemoveGround_Click);
			this.btnAddPadlock.BackColor = global::System.Drawing.Color.FromArgb(155, 155, 155);
			this.btnAddPadlock.Font = new global::System.Drawing.Font("Verdana", 10f, global::System.Drawing.FontStyle.Bold);
			this.btnAddPadlock.ForeColor = global::System.Drawing.Color.WhiteSmoke;
			this.btnAddPadlock.Location = new global::System.Drawing.Point(1, 98);
			this.btnAddPadlock.Name = "btnAddPadlock";
			this.btnAddPadlock.Size = new global::System.Drawing.Size(112, 34);
			this.btnAddPadlock.TabIndex = 5;
			this.btnAddPadlock.Text = "&Candar";
			this.btnAddPadlock.Click += new global::System.EventHandler(btnAddPadlock_Click);
			this.btnRemovePadlock.BackColor = global::System.Drawing.Color.FromArgb(155, 155, 155);
			this.btnRemovePadlock.Font = new global::System.Drawing.Font("Verdana", 10f, global::System.Drawing.FontStyle.Bold);
			this.btnRemovePadlock.ForeColor = global::System.Drawing.Color.WhiteSmoke;
			this.btnRemovePadlock.Location = new global::System.Drawing.Point(118, 98);
			this.btnRemovePadlock.Name = "btnRemovePadlock";
			this.btnRemovePadlock.Size = new global::System.Drawing.Size(112, 34);
			this.btnRemovePadlock.TabIndex = 7;
			this.btnRemovePadlock.Text = "&Descandar";
			this.btnRemovePadlock.Click += new global::System.EventHandler(btnRemovePadlock_Click);
			this.pnlController.BackColor = global::System.Drawing.Color.FromArgb(65, 65, 65);
			this.pnlController.Controls.Add(this.pnlReLocation);
			this.pnlController.Dock = global::System.Windows.Forms.DockStyle.Fill;
			this.pnlController.Location = new global::System.Drawing.Point(0, 39);
			this.pnlController.Name = "pnlController";
			this.pnlController.Size = new global::System.Drawing.Size(240, 193);
			this.pnlReLocation.BackColor = global::System.Drawing.Color.FromArgb(65, 65, 65);
			this.pnlReLocation.Controls.Add(this.btnRemovePadlock);
			this.pnlReLocation.Controls.Add(this.btnSendBack);
			this.pnlReLocation.Controls.Add(this.BCorte);
			this.pnlReLocation.Controls.Add(this.btnDownloadCards);
			this.pnlReLocation.Controls.Add(this.btnAddPadlock);
			this.pnlReLocation.Controls.Add(this.BRep);
			this.pnlReLocation.Controls.Add(this.btnRemoveGround);
			this.pnlReLocation.Controls.Add(this.btnAddGround);
			this.pnlReLocation.Location = new global::System.Drawing.Point(5, 7);
			this.pnlReLocation.Name = "pnlReLocation";
			this.pnlReLocation.Size = new global::System.Drawing.Size(231, 175);
			this.miEditConfig.Text = "Editar Configuración";
			this.miEditConfig.Click += new global::System.EventHandler(miEditConfig_Click);
			base.AutoScaleDimensions = new global::System.Drawing.SizeF(96f, 96f);
			base.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = global::System.Drawing.Color.FromArgb(65, 65, 65);
			base.ClientSize = new global::System.Drawing.Size(240, 320);
			base.ControlBox = false;
			base.Controls.Add(this.pnlController);
			base.Controls.Add(this.pnlHeader);
			base.Controls.Add(this.pnlFooter);
			base.Icon = (global::System.Drawing.Icon)resources.GetObject("$this.Icon");
			base.KeyPreview = true;
			base.Location = new global::System.Drawing.Point(0, 0);
			base.Name = "FMainGrounds";
			this.Text = "Principal";
			base.WindowState = global::System.Windows.Forms.FormWindowState.Maximized;
			base.Deactivate += new global::System.EventHandler(FMainGrounds_Deactivate);
			base.Load += new global::System.EventHandler(FMainGrounds_Load);
			base.Activated += new global::System.EventHandler(FMainGrounds_Activated);
			base.KeyDown += new global::System.Windows.Forms.KeyEventHandler(FMainGrounds_KeyDown);
			this.pnlFooter.ResumeLayout(false);
			this.pnlHeader.ResumeLayout(false);
			this.pnlController.ResumeLayout(false);
			this.pnlReLocation.ResumeLayout(false);
			base.ResumeLayout(false);
		}

		public FMainGrounds()
		{
			// ApplyLocation must run after InitializeComponent, or the designer texts would
			// overwrite the translated ones.
			this.InitializeComponent();
			this.ApplyLocation();
			int batteryLevel = ConnectionThread.GetInstance().BatteyLevel();
			// Full bar width is 40 on the second model and 20 otherwise. Multiplying before
			// dividing keeps integer precision: battery 75 on the second model gives 40*75/100 =
			// 30, while 75/100 first would give 0.
			int num = ((Config.pdaModel == PDAModels.SECOND_MODEL) ? 40 : 20);
			this.pnlBatteryIndicator.Width = num * batteryLevel / 100;
		}

		public void ReceiveEvent(SemaphoreStatus status)
		{
			// Called directly, with no Invoke, on both the event path and the Activated path.
			Control.UpdateSemaphoreStatus(this.anmSemaphore, status);
		}

		public void ReceiveEventConnection(int imageType)
		{
			// ChangeImage handles marshalling to the UI thread itself, so this can be called from
			// any thread.
			this.ChangeImage(imageType);
		}

		public void ReceiveEventCount(int count)
		{
			// Invoke marshals the update onto the UI thread and blocks the raising thread until it
			// finishes.
			base.Invoke(new CountChange(ChangeCount), new object[1] { count });
		}

		public void ReceiveEventBattery(int level)
		{
			base.Invoke(new BatteryChange(ChangeBattery), new object[1] { level });
		}

		public void ReceiveEventSignalStrength(int level)
		{
			// Updates the dBm label, then recomputes the connection icon from a fresh signal and
			// internet check.
			this.ChangeSignalStrenght(level);
			this.ChangeImage(this.CheckConnectionStatus());
		}

		/// <summary>
		/// Runs on the UI thread via ReceiveEventBattery. Also records the level in
		/// ConnectionThread.LastBattery as the last value seen.
		/// </summary>
		public void ChangeBattery(int level)
		{
			int num = ((Config.pdaModel == PDAModels.SECOND_MODEL) ? 40 : 20);
			this.pnlBatteryIndicator.Width = num * level / 100;
			ConnectionThread.GetInstance().LastBattery = level;
		}

		public void ChangeSignalStrenght(int level)
		{
			try
			{
				// When called from a worker thread, re-enters itself on the UI thread and does
				// nothing else on this pass.
				if (base.InvokeRequired)
				{
					base.Invoke(new SignalStrenghtChange(ChangeSignalStrenght), new object[1] { level });
				}
				else if (Config.pdaModel == PDAModels.SECOND_MODEL)
				{
					// Level 0 or a wired connection hides the label; for example -85 shows "-85
					// dBm". It also refreshes the connection icon and stores the level in
					// ConnectionThread.
					if (level != 0 && !NetHelper.IsEthernetConnected())
					{
						this.lblSignalStrenght.Text = string.Concat(level, " dBm");
						this.lblSignalStrenght.Visible = true;
					}
					else
					{
						this.lblSignalStrenght.Visible = false;
					}
					this.ReceiveEventConnection(this.CheckConnectionStatus());
					ConnectionThread.GetInstance().LastSignalStrength = level;
				}
				else
				{
					this.lblSignalStrenght.Visible = false;
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// The label text is rebuilt from the database's cut-card and total-card counts, not from
		/// the passed value; for example 12 cut of 40 shows "12C/40".
		/// </summary>
		public void ChangeCount(int count)
		{
			this.lblNumberOfCards.Text = DBManager.GetInstance().NumberOfCutCards() + "C/" + DBManager.GetInstance().NumberOfCards();
		}

		/// <summary>
		/// imageType is 1 when CheckConnectionStatus found both signal and internet, and 0
		/// otherwise. The branches are tested in order Ethernet, Wi-Fi, phone, so with several
		/// links up the Ethernet icon wins. The 3G icon is the only case that shows the dBm label.
		/// </summary>
		public void ChangeImage(int imageType)
		{
			try
			{
				if (base.InvokeRequired)
				{
					base.Invoke(new ImageChange(ChangeImage), new object[1] { imageType });
				}
				else
				{
					if (imageType == 0 && NetHelper.IsEthernetConnected())
					{
						this.pictureCon.Image = Resources.net_off;
						this.lblSignalStrenght.Visible = false;
					}
					else if (imageType == 0 && (NetHelper.IsWifiConnected() || NetHelper.IsPhoneConnected()))
					{
						this.pictureCon.Image = Resources.No_Connection_Icon;
						this.lblSignalStrenght.Visible = false;
					}
					else if (imageType == 1 && NetHelper.IsEthernetConnected())
					{
						this.pictureCon.Image = Resources.net_on;
					}
					else if (imageType == 1 && NetHelper.IsWifiConnected())
					{
						this.pictureCon.Image = Resources.Wifi_Connection_Icon;
					}
					else if (imageType == 1 && NetHelper.IsPhoneConnected())
					{
						this.pictureCon.Image = Resources._3G_Connection_Icon;
						this.lblSignalStrenght.Visible = true;
					}
					else
					{
						this.pictureCon.Image = Resources.No_Connection_Icon;
						this.lblSignalStrenght.Visible = false;
					}
					// Stored in ConnectionThread as the last status the form displayed.
					ConnectionThread.GetInstance().LastConnectionStatus = imageType;
				}
			}
			catch (Exception ex)
			{
				// On failure, the message is shown and the icon falls back to the Ethernet-off
				// image.
				FMensaje.Mostrar(Validador.internationalization.TranslateString("Error"), ex.Message, MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
				this.pictureCon.Image = Resources.net_off;
			}
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}

		private void FMainGrounds_Load(object sender, EventArgs e)
		{
			// Starts the semaphore green; Activated later replaces this with the real status from
			// SemaphoreThread.
			Control.UpdateSemaphoreStatus(this.anmSemaphore, SemaphoreStatus.GREEN);
			this.anmSemaphore.StartAnimation();
		}

		private void FMainGrounds_KeyDown(object sender, KeyEventArgs e)
		{
			// Keyboard shortcuts: Return or C cut, D download, E send back, R replenish, O card
			// review, T temporal replenishment.
			switch (e.KeyCode)
			{
			case Keys.Return:
			case Keys.C:
				this.iniciarCorte();
				break;
			case Keys.D:
			{
				Control.WaitCursor(true);
				// Download needs both a usable signal and an internet connection. The card-count
				// handler is removed before the download form opens, and Activated adds it back
				// when this form returns.
				if (NetHelper.GetAndCheckSignalStrength() && NetHelper.CheckForInternetConnection())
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
				break;
			}
			case Keys.E:
			{
				Control.WaitCursor(true);
				new FSendCardsBack().Show();
				Control.WaitCursor(false);
				break;
			}
			case Keys.R:
				this.iniciarReposición();
				break;
			case Keys.O:
				this.mostrarEstadoTarjetas();
				break;
			case Keys.T:
				// Same path as the temporal replenishment menu item.
				Control.Operation = (int)Operation.TEMPORAL_REPLENISHMENT;
				WindowControl.IrAFLecCodTP();
				break;
			case Keys.S:
				break;
			}
		}

		private void BCorte_Click(object sender, EventArgs e)
		{
			this.iniciarCorte();
		}

		private void BRep_Click(object sender, EventArgs e)
		{
			this.iniciarReposición();
		}

		private void miCut_Click(object sender, EventArgs e)
		{
			this.iniciarCorte();
		}

		private void miReplenishment_Click(object sender, EventArgs e)
		{
			this.iniciarReposición();
		}

		private void miChangeUser_Click(object sender, EventArgs e)
		{
			this.iniciarCambioUsuario();
		}

		private void miExit_Click(object sender, EventArgs e)
		{
			this.salir();
		}

		private void miLECOBA_Click(object sender, EventArgs e)
		{
			new FLECOBA().Show();
		}

		private void miDependencies_Click(object sender, EventArgs e)
		{
			new FDependencies().Show();
		}

		private void miTemporalReplenishment_Click(object sender, EventArgs e)
		{
			// Stores the operation code in Control.Operation, then opens the code-reading screen
			// through WindowControl.
			Control.Operation = (int)Operation.TEMPORAL_REPLENISHMENT;
			WindowControl.IrAFLecCodTP();
		}

		private void miRevertCut_Click(object sender, EventArgs e)
		{
			Control.Operation = (int)Operation.REVERT_CUT;
			WindowControl.IrAFLecCodTP();
		}

		private void miCardsReview_Click(object sender, EventArgs e)
		{
			// Removing a handler that is not subscribed is a no-op in C#, so this is harmless even
			// if Deactivate already removed it.
			DBManager.GetInstance().CardsCountChangedEvent -= ReceiveEventCount;
			this.mostrarEstadoTarjetas();
		}

		private void miAlternativeCutPoint_Click(object sender, EventArgs e)
		{
			Control.Operation = (int)Operation.ALTERNATIVE_CUTPOINT;
			WindowControl.IrAFLecCodTP();
		}

		private void miReplenishAlternativeCutPoint_Click(object sender, EventArgs e)
		{
			// Unlike the plain alternative cut point item, this also sets
			// CodesManager.AlternativeCP before navigating.
			CodesManager.AlternativeCP = true;
			Control.Operation = (int)Operation.ALTERNATIVE_CUTPOINT_REPLENISHMENT;
			WindowControl.IrAFLecCodTP();
		}

		private void miCutSubordinateBoxCard_Click(object sender, EventArgs e)
		{
			// The subordinate box-card items open the check-generation screen instead of the
			// code-reading screen, after storing their operation code.
			Control.Operation = (int)Operation.CUT_SUBORDINATE_BOXCARD;
			WindowControl.GoToCheckGeneration();
		}

		private void miEndSubordinateBoxCard_Click(object sender, EventArgs e)
		{
			Control.Operation = (int)Operation.FINISH_SUBORDINATE_BOXCARD_A;
			WindowControl.GoToCheckGeneration();
		}

		private void miTemporalReplenishSubordinateBoxCard_Click(object sender, EventArgs e)
		{
			Control.Operation = (int)Operation.TEMPORAL_REPLENISHMENT_SUBORDINATE;
			WindowControl.GoToCheckGeneration();
		}

		private void miEndSubordinateParentGeneration_Click(object sender, EventArgs e)
		{
			Control.Operation = (int)Operation.FINISH_SUBORDINATE_PARENT_GENERATION;
			WindowControl.GoToCheckGeneration();
		}

		/// <summary>
		/// Refreshes operator, plant and menu availability for the current user on every
		/// activation, so a change of user or plant is reflected when the form returns.
		/// </summary>
		public void inicializar()
		{
			this.lblOperatorName.Text = Validador.CurrentStaff.PlateNumber;
			this.lblCurrentPlant.Text = Validador.CurrentPlant.Code;
			// Boxes view is offered only when Validador.CanSwitchViewsPDA allows it.
			this.miBoxesView.Enabled = Validador.CanSwitchViewsPDA;
			// Only administrators and coordinators may update the app or revert a cut. The items
			// are enabled or disabled here for the current user.
			if (!Validador.admin && !Validador.isCoord)
			{
				this.miUpdate.Enabled = false;
				this.miRevertCut.Enabled = false;
			}
			else
			{
				this.miUpdate.Enabled = true;
				this.miRevertCut.Enabled = true;
			}
			// The two alternative cut point items follow CodesManager.ShowAlternativeCPOptions
			// together.
			if (!CodesManager.ShowAlternativeCPOptions)
			{
				this.miAlternativeCutPoint.Enabled = false;
				this.miReplenishAlternativeCutPoint.Enabled = false;
			}
			else
			{
				this.miAlternativeCutPoint.Enabled = true;
				this.miReplenishAlternativeCutPoint.Enabled = true;
			}
		}

		/// <summary>
		/// The window title is fixed. Menu items not listed here keep the Spanish text from
		/// InitializeComponent.
		/// </summary>
		public void ApplyLocation()
		{
			this.Text = "SICRET-PDA";
			this.lbUsuario.Text = Validador.internationalization.TranslateString("Main_User");
			this.lblAppVersion.Text = Validador.internationalization.TranslateString("Main_Version");
			this.lblCards.Text = Validador.internationalization.TranslateString("Cards");
			this.BCorte.Text = Validador.internationalization.TranslateString("B1_StartRequest");
			this.BRep.Text = Validador.internationalization.TranslateString("B1_EndRequest");
			this.btnSendBack.Text = Validador.internationalization.TranslateString("B1_SendBack");
			this.btnDownloadCards.Text = Validador.internationalization.TranslateString("Download");
			this.btnActions.Text = Validador.internationalization.TranslateString("B1_Actions");
			this.miLecoba.Text = Validador.internationalization.TranslateString("B1_ApplyPower");
			this.miChangeUser.Text = Validador.internationalization.TranslateString("B1_ChangeUser");
			this.miChangePlant.Text = Validador.internationalization.TranslateString("B1_ChangePlant");
			this.miExit.Text = Validador.internationalization.TranslateString("B1_Exit");
			this.miSynchronize.Text = Validador.internationalization.TranslateString("B1_Synchronize");
			this.miBoxesView.Text = Validador.internationalization.TranslateString("BoxesView");
			this.miDependencies.Text = Validador.internationalization.TranslateString("Dependencies");
		}

		private void iniciarCorte()
		{
			Control.Operation = (int)Operation.CUT;
			WindowControl.IrAFLecCodTP();
		}

		private void iniciarReposición()
		{
			Control.Operation = (int)Operation.REPLENISHMENT;
			// Replenishment opens a different reading screen from cut, through IrALectCodTColg.
			WindowControl.IrALectCodTColg();
		}

		private void mostrarEstadoTarjetas()
		{
			// The wait cursor covers only the construction and Show of the filter form.
			Control.WaitCursor(true);
			new FRequestFilter().Show();
			Control.WaitCursor(false);
		}

		private void iniciarCambioUsuario()
		{
			// Asks for confirmation. On Yes, waits for background work, then reinitialises and
			// shows the shared login form.
			DialogResult dialogResult = FMensaje.Mostrar(Validador.internationalization.TranslateString("Control_ChangeUser"), Validador.internationalization.TranslateString("Control_DoYouReallyWantToChangeUser"), MessageBoxButtons.YesNo, FMensaje.FMensajeIcon.Question);
			if (dialogResult == DialogResult.Yes)
			{
				this.WaitForDownloadOrReturn();
				Control.login.inicializar();
				Control.login.Show();
			}
		}

		private void miChangeCulture_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Blocks the calling thread until both background threads report finished, return first
		/// and then download. Each waiting thread is raised to Normal priority so it completes
		/// sooner. Failure to set priority, for example on a thread already gone, is only sent to
		/// the debug output.
		/// </summary>
		public void WaitForDownloadOrReturn()
		{
			try
			{
				// Removed so card-count events raised while the threads finish do not reach this
				// form.
				DBManager.GetInstance().CardsCountChangedEvent -= ReceiveEventCount;
				if (!Control.ReturnThreadFinished)
				{
					Control.ShowDebugMessage("Esperando por la devolución de cajas");
					Control.WaitCursor(true);
					try
					{
						Control.ReturnThread.Priority = ThreadPriority.Normal;
					}
					catch (Exception ex)
					{
						Control.ShowDebugMessage(ex.Message);
					}
					while (!Control.ReturnThreadFinished)
					{
						// Polls the shared flag every 1.5 seconds; there is no timeout.
						Thread.Sleep(1500);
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
						Control.DownloadThread.Priority = ThreadPriority.Normal;
					}
					catch (Exception ex2)
					{
						Control.ShowDebugMessage(ex2.Message);
					}
					while (!Control.DownloadThreadFinished)
					{
						Thread.Sleep(1500);
					}
					Control.WaitCursor(false);
					Control.ShowDebugMessage("Finalizada la descarga de cajas");
				}
			}
			catch (Exception ex3)
			{
				// Any other failure is logged and the caller continues as if waiting had finished.
				Logger.GetInstance().WriteErrorLog("Error in FmainGrounds. WaitForDownloadOrReturn --> " + ex3.Message);
			}
		}

		/// <summary>
		/// Exit sequence after confirmation: wait for background threads, close the socket server
		/// ignoring errors, delete run.dyj, close the database, close other forms, this form and
		/// the login. Waiting first means the return and download threads have finished before the
		/// database is closed.
		/// </summary>
		private void salir()
		{
			if (Control.AskForExitConfirmation())
			{
				this.WaitForDownloadOrReturn();
				try
				{
					if (Validador.SocketServer != null)
					{
						Validador.SocketServer.closeSocket();
					}
				}
				catch (Exception)
				{
				}
				global::System.IO.File.Delete("run.dyj");
				DBManager.GetInstance().Close();
				WindowControl.CloseForms();
				base.Close();
				Control.CloseLogin();
			}
		}

		private void btnActions_Click(object sender, EventArgs e)
		{
			// Opens the Actions menu anchored at the button's top-left corner.
			this.cmsActions.Show(this.btnActions, new Point(0, 0));
		}

		private void miConfig_Click(object sender, EventArgs e)
		{
			Control.WaitCursor(true);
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
			// Same connectivity gate as the D shortcut key.
			if (NetHelper.GetAndCheckSignalStrength() && NetHelper.CheckForInternetConnection())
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
			// Send back opens only when the database holds at least one card. Otherwise it shows a
			// message and returns to the main screen. The wait cursor is cleared at the end on
			// both paths.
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
			Control.WaitCursor(false);
		}

		private void btnCardsReview_Click(object sender, EventArgs e)
		{
			DBManager.GetInstance().CardsCountChangedEvent -= ReceiveEventCount;
			this.mostrarEstadoTarjetas();
		}

		private void miChangePlant_Click(object sender, EventArgs e)
		{
			new FPlantChange().Show();
		}

		private void FMainGrounds_Deactivate(object sender, EventArgs e)
		{
			// Marks the main screen as hidden and removes the connection, card-count, battery and
			// signal handlers until the next activation.
			Control.PrincipalVisible = false;
			ConnectionThread.GetInstance().ConnectionStatusChangedEvent -= ReceiveEventConnection;
			DBManager.GetInstance().CardsCountChangedEvent -= ReceiveEventCount;
			ConnectionThread.GetInstance().BatteryLevelChangedEvent -= ReceiveEventBattery;
			ConnectionThread.GetInstance().SignalStrengthChangedEvent -= ReceiveEventSignalStrength;
		}

		private void FMainGrounds_Activated(object sender, EventArgs e)
		{
			// Order: refresh user-dependent state, record activity, centre the buttons, show
			// current counts, then subscribe, so the first event lands on an up-to-date screen.
			this.inicializar();
			ActivityMonitor.NotifyAction();
			this.Redimension_FMainGrounds(this.pnlController, this.pnlReLocation);
			this.lblNumberOfCards.Text = DBManager.GetInstance().NumberOfCutCards() + "C/" + DBManager.GetInstance().NumberOfCards();
			Control.PrincipalVisible = true;
			SemaphoreThread.GetInstance().SemaphoreStatusChangedEvent += ReceiveEvent;
			ConnectionThread.GetInstance().ConnectionStatusChangedEvent += ReceiveEventConnection;
			DBManager.GetInstance().CardsCountChangedEvent += ReceiveEventCount;
			ConnectionThread.GetInstance().BatteryLevelChangedEvent += ReceiveEventBattery;
			ConnectionThread.GetInstance().SignalStrengthChangedEvent += ReceiveEventSignalStrength;
			// Applies the current semaphore status at once instead of waiting for the next change
			// event.
			this.ReceiveEvent(SemaphoreThread.GetInstance().SemaphoreStatus);
			if (Config.pdaModel == PDAModels.SECOND_MODEL)
			{
				// Shows the last signal value ConnectionThread knows; a value of 0 or a wired link
				// leaves the label as it was.
				int newSignalStrenght = ConnectionThread.GetInstance().NewSignalStrenght;
				if (newSignalStrenght != 0 && !NetHelper.IsEthernetConnected())
				{
					this.lblSignalStrenght.Text = string.Concat(newSignalStrenght, " dBm");
					this.lblSignalStrenght.Visible = true;
				}
			}
			else
			{
				this.lblSignalStrenght.Visible = false;
			}
			// Sets the connection icon from a fresh check.
			this.ReceiveEventConnection(this.CheckConnectionStatus());
		}

		/// <summary>
		/// Centres pnlR inside pnlC using integer halves: a 240x193 container and a 231x175 panel
		/// give x = 9/2 = 4 and y = 18/2 = 9.
		/// </summary>
		private void Redimension_FMainGrounds(Panel pnlC, Panel pnlR)
		{
			int num = (pnlC.Height - pnlR.Height) / 2;
			int num2 = (pnlC.Width - pnlR.Width) / 2;
			pnlR.Location = new Point(num2, num);
		}

		private void miSynchronize_Click(object sender, EventArgs e)
		{
			// Connectivity is checked on the UI thread. The sync call and the success message then
			// run on a new thread so the form stays responsive.
			if (NetHelper.GetAndCheckSignalStrength() && NetHelper.CheckForInternetConnection())
			{
				new Thread((ThreadStart)delegate
				{
					SemaphoreThread.GetInstance().DelegateInvoke(null);
					Control.WaitCursor(false);
					FMensaje.Mostrar(Validador.internationalization.TranslateString("MSG_Info"), Validador.internationalization.TranslateString("Sync_Ok"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.OK);
				}).Start();
			}
			else
			{
				Control.WaitCursor(false);
				FMensaje.Mostrar(Validador.internationalization.TranslateString("MSG_Info"), Validador.internationalization.TranslateString("InternetConnectionRequiredToSync"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Information);
			}
		}

		/// <summary>
		/// Tapping the connection icon first redraws the dBm label from the last known strength,
		/// ignoring errors, then runs the same sync as the Synchronize menu item.
		/// </summary>
		private void pictureCon_Click(object sender, EventArgs e)
		{
			try
			{
				int newSignalStrenght = ConnectionThread.GetInstance().NewSignalStrenght;
				this.ChangeSignalStrenght(newSignalStrenght);
			}
			catch (Exception)
			{
			}
			if (NetHelper.GetAndCheckSignalStrength() && NetHelper.CheckForInternetConnection())
			{
				new Thread((ThreadStart)delegate
				{
					SemaphoreThread.GetInstance().DelegateInvoke(null);
					Control.WaitCursor(false);
					FMensaje.Mostrar(Validador.internationalization.TranslateString("MSG_Info"), Validador.internationalization.TranslateString("Sync_Ok"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.OK);
				}).Start();
			}
			else
			{
				Control.WaitCursor(false);
				FMensaje.Mostrar(Validador.internationalization.TranslateString("MSG_Info"), Validador.internationalization.TranslateString("InternetConnectionRequiredToSync"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Information);
			}
		}

		private void miUpdate_Click(object sender, EventArgs e)
		{
			Validador.UpdateVersionIfPosible(true);
		}

		private void miRecoverCard_Click(object sender, EventArgs e)
		{
			Control.Operation = (int)Operation.RECOVER_CARD;
			WindowControl.IrAFLecCodTP();
		}

		private void miBoxesView_Click(object sender, EventArgs e)
		{
			// On Yes, switches the app to the boxes view: waits for background threads, sets and
			// persists the staff member's last mode, closes the cuts-view windows, and saves the
			// view for the plant before reopening the main screen. Exceptions are logged, not
			// shown.
			DialogResult dialogResult = FMensaje.Mostrar(Validador.internationalization.TranslateString("Control_ChangeView"), Validador.internationalization.TranslateString("Control_DoYouReallyWantToChangeView"), MessageBoxButtons.YesNo, FMensaje.FMensajeIcon.Question);
			try
			{
				if (dialogResult == DialogResult.Yes)
				{
					this.WaitForDownloadOrReturn();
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
				Logger.GetInstance().WriteErrorLog("Error in FMainGrounds miBoxesView_Click: " + ex.Message);
			}
		}

		private int CheckConnectionStatus()
		{
			int result = 0;
			// && short-circuits, so the internet check is skipped when the signal check fails; the
			// result is 1 only when both pass.
			if (NetHelper.GetAndCheckSignalStrength() && NetHelper.CheckForInternetConnection())
			{
				result = 1;
			}
			else
			{
				result = 0;
			}
			return result;
		}

		private void btnAddGround_Click(object sender, EventArgs e)
		{
			// The four ground and padlock buttons each store their operation code and open the
			// same ground-card reading screen.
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

		private void miCheckGeneration_Click(object sender, EventArgs e)
		{
			// Opens check generation without changing Control.Operation, so the screen sees
			// whatever value was stored last.
			WindowControl.GoToCheckGeneration();
		}

		private void miEditConfig_Click(object sender, EventArgs e)
		{
			WindowControl.GoToEditConfiguration();
		}
	}
}
