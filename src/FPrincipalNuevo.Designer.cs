namespace SICRET_PDA
{
    partial class FPrincipalNuevo
    {
        private System.Windows.Forms.Label lblOperatorName;
        private System.Windows.Forms.ContextMenu cmsActions;
        private System.Windows.Forms.MenuItem miChangeUser;
        private System.Windows.Forms.MenuItem miChangePlant;
        private System.Windows.Forms.MenuItem miLecoba;
        private System.Windows.Forms.MenuItem miChangeCulture;
        private System.Windows.Forms.MenuItem miExit;
        private System.Windows.Forms.MenuItem miSynchronize;
        private System.Windows.Forms.MenuItem miUpdate;
        private System.Windows.Forms.MenuItem miBoxesView;
        private System.Windows.Forms.MenuItem miCheckTeamBox;
        private System.Windows.Forms.MenuItem miGenerationChecks;
        private System.Windows.Forms.MenuItem miConfigEdit;
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.Panel pnlBatteryIndicator;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Panel pnlBtnContainer;
        private System.Windows.Forms.Panel pnlReLocation;
        private System.ComponentModel.IContainer components = null;

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FPrincipalNuevo));
            this.lblOperatorName = new System.Windows.Forms.Label();
            this.lblCards = new System.Windows.Forms.Label();
            this.lblNumberOfCards = new System.Windows.Forms.Label();
            this.lblAppVersion = new System.Windows.Forms.Label();
            this.lblSignalStrenght = new System.Windows.Forms.Label();
            this.lbUsuario = new System.Windows.Forms.Label();
            this.lblCurrentPlant = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.pictureCon = new System.Windows.Forms.PictureBox();
            this.pbGarledorLogo = new System.Windows.Forms.PictureBox();
            this.pbSicretLogo = new System.Windows.Forms.PictureBox();
            this.anmSemaphore = new SC_Animator(this.components);
            this.btnActions = new SC_ImageButton(this.components);
            this.scIsolations = new SC_ImageButton(this.components);
            this.scReturns = new SC_ImageButton(this.components);
            this.scDownloads = new SC_ImageButton(this.components);
            this.scQuerys = new SC_ImageButton(this.components);
            this.scSubordinated = new SC_ImageButton(this.components);
            this.scGrounds = new SC_ImageButton(this.components);
            this.cmsActions = new System.Windows.Forms.ContextMenu();
            this.miExit = new System.Windows.Forms.MenuItem();
            this.miChangeUser = new System.Windows.Forms.MenuItem();
            this.miChangePlant = new System.Windows.Forms.MenuItem();
            this.miBoxesView = new System.Windows.Forms.MenuItem();
            this.miCheckTeamBox = new System.Windows.Forms.MenuItem();
            this.miGenerationChecks = new System.Windows.Forms.MenuItem();
            this.miSynchronize = new System.Windows.Forms.MenuItem();
            this.miLecoba = new System.Windows.Forms.MenuItem();
            this.miUpdate = new System.Windows.Forms.MenuItem();
            this.miConfigEdit = new System.Windows.Forms.MenuItem();
            this.miChangeCulture = new System.Windows.Forms.MenuItem();
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.pnlBatteryIndicator = new System.Windows.Forms.Panel();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.pnlBtnContainer = new System.Windows.Forms.Panel();
            this.pnlReLocation = new System.Windows.Forms.Panel();
            this.pnlFooter.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.pnlBtnContainer.SuspendLayout();
            this.pnlReLocation.SuspendLayout();
            this.SuspendLayout();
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
            // lblNumberOfCards
            // 
            this.lblNumberOfCards.BackColor = System.Drawing.Color.DimGray;
            this.lblNumberOfCards.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
            this.lblNumberOfCards.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblNumberOfCards.Location = new System.Drawing.Point(83, 30);
            this.lblNumberOfCards.Name = "lblNumberOfCards";
            this.lblNumberOfCards.Size = new System.Drawing.Size(131, 19);
            this.lblNumberOfCards.Text = "150 C | 650 T | 0 P";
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
            this.lblCurrentPlant.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.lblCurrentPlant.ForeColor = System.Drawing.Color.Silver;
            this.lblCurrentPlant.Location = new System.Drawing.Point(160, 8);
            this.lblCurrentPlant.Name = "lblCurrentPlant";
            this.lblCurrentPlant.Size = new System.Drawing.Size(67, 19);
            this.lblCurrentPlant.Text = "PLANTA";
            this.lblCurrentPlant.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(6, 2);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(226, 51);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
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
            // scIsolations
            // 
            this.scIsolations.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(155)))), ((int)(((byte)(155)))), ((int)(((byte)(155)))));
            this.scIsolations.BorderColor = System.Drawing.Color.Black;
            this.scIsolations.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.scIsolations.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.scIsolations.HighBorder = true;
            this.scIsolations.Image = ((System.Drawing.Image)(resources.GetObject("scIsolations.Image")));
            this.scIsolations.Location = new System.Drawing.Point(0, 13);
            this.scIsolations.MakeTransparent = true;
            this.scIsolations.Name = "scIsolations";
            this.scIsolations.PressedAnimation = true;
            this.scIsolations.PressedBackColor = System.Drawing.Color.OrangeRed;
            this.scIsolations.PressedBorder = true;
            this.scIsolations.Size = new System.Drawing.Size(113, 46);
            this.scIsolations.TabIndex = 12;
            this.scIsolations.Text = "Aislamientos";
            this.scIsolations.Click += new System.EventHandler(this.scIsolations_Click);
            // 
            // scReturns
            // 
            this.scReturns.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(155)))), ((int)(((byte)(155)))), ((int)(((byte)(155)))));
            this.scReturns.BorderColor = System.Drawing.Color.Black;
            this.scReturns.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.scReturns.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.scReturns.HighBorder = true;
            this.scReturns.Image = ((System.Drawing.Image)(resources.GetObject("scReturns.Image")));
            this.scReturns.Location = new System.Drawing.Point(117, 117);
            this.scReturns.MakeTransparent = true;
            this.scReturns.Name = "scReturns";
            this.scReturns.PressedAnimation = true;
            this.scReturns.PressedBackColor = System.Drawing.Color.OrangeRed;
            this.scReturns.PressedBorder = true;
            this.scReturns.Size = new System.Drawing.Size(113, 46);
            this.scReturns.TabIndex = 17;
            this.scReturns.Text = "Devoluciones";
            this.scReturns.Click += new System.EventHandler(this.scReturns_Click);
            // 
            // scDownloads
            // 
            this.scDownloads.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(155)))), ((int)(((byte)(155)))), ((int)(((byte)(155)))));
            this.scDownloads.BorderColor = System.Drawing.Color.Black;
            this.scDownloads.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.scDownloads.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.scDownloads.HighBorder = true;
            this.scDownloads.Image = ((System.Drawing.Image)(resources.GetObject("scDownloads.Image")));
            this.scDownloads.Location = new System.Drawing.Point(0, 117);
            this.scDownloads.MakeTransparent = true;
            this.scDownloads.Name = "scDownloads";
            this.scDownloads.PressedAnimation = true;
            this.scDownloads.PressedBackColor = System.Drawing.Color.OrangeRed;
            this.scDownloads.PressedBorder = true;
            this.scDownloads.Size = new System.Drawing.Size(113, 46);
            this.scDownloads.TabIndex = 16;
            this.scDownloads.Text = "Descargas";
            this.scDownloads.Click += new System.EventHandler(this.scDownloads_Click);
            // 
            // scQuerys
            // 
            this.scQuerys.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(155)))), ((int)(((byte)(155)))), ((int)(((byte)(155)))));
            this.scQuerys.BorderColor = System.Drawing.Color.Black;
            this.scQuerys.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.scQuerys.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.scQuerys.HighBorder = true;
            this.scQuerys.Image = ((System.Drawing.Image)(resources.GetObject("scQuerys.Image")));
            this.scQuerys.Location = new System.Drawing.Point(117, 65);
            this.scQuerys.MakeTransparent = true;
            this.scQuerys.Name = "scQuerys";
            this.scQuerys.PressedAnimation = true;
            this.scQuerys.PressedBackColor = System.Drawing.Color.OrangeRed;
            this.scQuerys.PressedBorder = true;
            this.scQuerys.Size = new System.Drawing.Size(113, 46);
            this.scQuerys.TabIndex = 15;
            this.scQuerys.Text = "Consultas";
            this.scQuerys.Click += new System.EventHandler(this.scQuerys_Click);
            // 
            // scSubordinated
            // 
            this.scSubordinated.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(155)))), ((int)(((byte)(155)))), ((int)(((byte)(155)))));
            this.scSubordinated.BorderColor = System.Drawing.Color.Black;
            this.scSubordinated.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.scSubordinated.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.scSubordinated.HighBorder = true;
            this.scSubordinated.Image = ((System.Drawing.Image)(resources.GetObject("scSubordinated.Image")));
            this.scSubordinated.Location = new System.Drawing.Point(0, 65);
            this.scSubordinated.MakeTransparent = true;
            this.scSubordinated.Name = "scSubordinated";
            this.scSubordinated.PressedAnimation = true;
            this.scSubordinated.PressedBackColor = System.Drawing.Color.OrangeRed;
            this.scSubordinated.PressedBorder = true;
            this.scSubordinated.Size = new System.Drawing.Size(113, 46);
            this.scSubordinated.TabIndex = 14;
            this.scSubordinated.Text = "Subordinados";
            this.scSubordinated.Click += new System.EventHandler(this.scSubordinated_Click);
            // 
            // scGrounds
            // 
            this.scGrounds.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(155)))), ((int)(((byte)(155)))), ((int)(((byte)(155)))));
            this.scGrounds.BorderColor = System.Drawing.Color.Black;
            this.scGrounds.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.scGrounds.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.scGrounds.HighBorder = true;
            this.scGrounds.Image = ((System.Drawing.Image)(resources.GetObject("scGrounds.Image")));
            this.scGrounds.Location = new System.Drawing.Point(117, 13);
            this.scGrounds.MakeTransparent = true;
            this.scGrounds.Name = "scGrounds";
            this.scGrounds.PressedAnimation = true;
            this.scGrounds.PressedBackColor = System.Drawing.Color.OrangeRed;
            this.scGrounds.PressedBorder = true;
            this.scGrounds.Size = new System.Drawing.Size(113, 46);
            this.scGrounds.TabIndex = 13;
            this.scGrounds.Text = "Tierras";
            this.scGrounds.Click += new System.EventHandler(this.scGrounds_Click);
            // 
            // cmsActions
            // 
            this.cmsActions.MenuItems.Add(this.miExit);
            this.cmsActions.MenuItems.Add(this.miChangeUser);
            this.cmsActions.MenuItems.Add(this.miChangePlant);
            this.cmsActions.MenuItems.Add(this.miBoxesView);
            this.cmsActions.MenuItems.Add(this.miCheckTeamBox);
            this.cmsActions.MenuItems.Add(this.miGenerationChecks);
            this.cmsActions.MenuItems.Add(this.miSynchronize);
            this.cmsActions.MenuItems.Add(this.miLecoba);
            this.cmsActions.MenuItems.Add(this.miUpdate);
            this.cmsActions.MenuItems.Add(this.miConfigEdit);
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
            // miBoxesView
            // 
            this.miBoxesView.Text = "&Vista de Cajas";
            this.miBoxesView.Click += new System.EventHandler(this.miBoxesView_Click);
            // 
            // miCheckTeamBox
            // 
            this.miCheckTeamBox.Text = "&Estado Caja de Equipo";
            this.miCheckTeamBox.Click += new System.EventHandler(this.miCheckTeamBox_Click);
            // 
            // miGenerationChecks
            // 
            this.miGenerationChecks.Text = "&Comprobaciones";
            this.miGenerationChecks.Click += new System.EventHandler(this.miGenerationChecks_Click);
            // 
            // miSynchronize
            // 
            this.miSynchronize.Text = "&Sincronizar";
            this.miSynchronize.Click += new System.EventHandler(this.miSynchronize_Click);
            // 
            // miLecoba
            // 
            this.miLecoba.Text = "&LECOBA";
            this.miLecoba.Click += new System.EventHandler(this.miLECOBA_Click);
            // 
            // miUpdate
            // 
            this.miUpdate.Text = "&Actualizar";
            this.miUpdate.Click += new System.EventHandler(this.menuItem1_Click);
            // 
            // miConfigEdit
            // 
            this.miConfigEdit.Text = "&Editar Configuración PDA";
            this.miConfigEdit.Click += new System.EventHandler(this.miConfigEdit_Click);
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
            this.pnlFooter.Controls.Add(this.lblSignalStrenght);
            this.pnlFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlFooter.Location = new System.Drawing.Point(0, 232);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Size = new System.Drawing.Size(240, 88);
            // 
            // pnlBatteryIndicator
            // 
            this.pnlBatteryIndicator.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(55)))), ((int)(((byte)(0)))));
            this.pnlBatteryIndicator.Location = new System.Drawing.Point(137, 65);
            this.pnlBatteryIndicator.Name = "pnlBatteryIndicator";
            this.pnlBatteryIndicator.Size = new System.Drawing.Size(20, 14);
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
            this.pnlReLocation.Controls.Add(this.scReturns);
            this.pnlReLocation.Controls.Add(this.scDownloads);
            this.pnlReLocation.Controls.Add(this.scQuerys);
            this.pnlReLocation.Controls.Add(this.scSubordinated);
            this.pnlReLocation.Controls.Add(this.scGrounds);
            this.pnlReLocation.Controls.Add(this.scIsolations);
            this.pnlReLocation.Location = new System.Drawing.Point(6, 8);
            this.pnlReLocation.Name = "pnlReLocation";
            this.pnlReLocation.Size = new System.Drawing.Size(230, 178);
            // 
            // FPrincipalNuevo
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
            this.Name = "FPrincipalNuevo";
            this.Text = "Principal";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Deactivate += new System.EventHandler(this.FPrincipalNuevo_Deactivate);
            this.Load += new System.EventHandler(this.FPrincipalNuevo_Load);
            this.Activated += new System.EventHandler(this.FPrincipalNuevo_Activated);
            this.pnlFooter.ResumeLayout(false);
            this.pnlHeader.ResumeLayout(false);
            this.pnlBtnContainer.ResumeLayout(false);
            this.pnlReLocation.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Label lblCards;
        private System.Windows.Forms.Label lblNumberOfCards;
        private System.Windows.Forms.Label lblAppVersion;
        private System.Windows.Forms.Label lblSignalStrenght;
        private System.Windows.Forms.Label lbUsuario;
        private System.Windows.Forms.Label lblCurrentPlant;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.PictureBox pictureCon;
        private System.Windows.Forms.PictureBox pbGarledorLogo;
        private System.Windows.Forms.PictureBox pbSicretLogo;
        private SC_Animator anmSemaphore;
        private SC_ImageButton btnActions;
        private SC_ImageButton scIsolations;
        private SC_ImageButton scReturns;
        private SC_ImageButton scDownloads;
        private SC_ImageButton scQuerys;
        private SC_ImageButton scSubordinated;
        private SC_ImageButton scGrounds;

        #endregion
    }
}
