/*
 * Runs the login screen of a Windows CE handheld application and hosts its entry point. The
 * constructor loads configuration, sets the culture and calls inicializar, which checks for the
 * local database, syncs the clock and master tables when required, and fills the user list from
 * the Staff table; if any of these fail, the form closes before Main would run it. The scanner is
 * attached when the form is activated and terminated when it is deactivated, so a scanned code
 * fills the user box. Accept first tries a version update; otherwise it validates the credentials
 * and, on success, opens the main screen. The run.dyj flag file is created on load and deleted
 * before the update, cancel and startup-exception exits; unhandled exceptions schedule a restart
 * and kill the process.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SICRET_PDA.DB;
using Microsoft.WindowsCE.Forms;
using System.Data.SqlServerCe;
using System.Threading;
using SICRET_PDA.Constants;
using OpenNETCF.Net.NetworkInformation;
using SICRET_PDA.Logic;
using SICRET_PDA.Modules.Barcoding;
using System.IO;
using System.Reflection;
using System.Diagnostics;
namespace SICRET_PDA
{
    /// <summary>
    /// Login Form
    /// </summary>
    public class FLogin : System.Windows.Forms.Form, ILocalizable
    {
        //-------------- FormControls --------------
        #region FormControls
        private System.Windows.Forms.Label LInicioSesión;
        /// <summary>
        /// Editable drop-down of plate numbers. Login reads its Text rather than SelectedItem, so a
        /// typed or scanned value works as well as a listed one.
        /// </summary>
        private System.Windows.Forms.ComboBox CbLogin;
        /// <summary>
        /// Password box. Every failed login result shown below clears it.
        /// </summary>
        private System.Windows.Forms.TextBox EPass;
        #endregion

        /// <summary>
        /// Receive a scanner entry and parse it.
        /// </summary>
        #region BarcodeScanner

        private BarcodeScanner barcodeScanner;
        #endregion

        //-------------- FormControls --------------
        #region FormControls

        private SC_ImageButton btnCancel;
        private SC_ImageButton btnAccept;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.PictureBox ShowKeyboard;
        /// <summary>
        /// Soft keyboard. ShowKeyboard toggles it, and each Accept press switches it off.
        /// </summary>
        private Microsoft.WindowsCE.Forms.InputPanel inputPanel1;
        private System.Windows.Forms.PictureBox pbUser;
        private System.Windows.Forms.PictureBox pbRoundPanel;
        private System.Windows.Forms.PictureBox pbSicretLogo;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lblAppVersion;
        private System.Windows.Forms.Label lblPassInfo;
        private System.Windows.Forms.Timer inputPassTimer;
        /// <summary>
        /// Toggles whether EPass masks its characters; see chkShowPass_CheckStateChanged.
        /// </summary>
        private System.Windows.Forms.CheckBox chkShowPass;
        /// <summary>
        /// Docked to the bottom, this panel holds Accept, Cancel and the keyboard icon.
        /// pnlController fills the space between it and the header, and pnlReLocation sits inside
        /// pnlController and is centred at start-up.
        /// </summary>
        private Panel pnlFixOnBot;
        private Panel pnlController;
        private Panel pnlReLocation;
        private PictureBox pbGarledorLogo;
        #endregion

        /// <summary>
        /// Container that owns the two SC_ImageButtons, which are created with it in
        /// InitializeComponent.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Constructor del form
        /// </summary>
        public FLogin()
        {
            // Must run first, because every later step reads or writes the controls it creates.
            InitializeComponent();

            // Configuration has to be loaded before inicializar, which reads the database file
            // name and the stored configuration year from Config.
            Config.Initialize();
            Validador.SetCultureInfo();
            // inicializar creates Validador.internationalization, so it has to come before
            // ApplyLocation, which translates the form's texts with it.
            this.inicializar();

            ActivityMonitor.NotifyAction();
            ApplyLocation();
            CbLogin.Focus();
            // Centring runs last, once the docked panels have their final sizes.
            Redimension_FLogin(pnlController, pnlReLocation);
        }
        #region MethodsDefinitions
        /// <summary>
        /// Method that allows to position the two panels (Login and Scan) in the middle of the Device. Also knows the sizes 
        /// of the device.
        /// </summary>
        /// <param name="pnlC">Panel pnlController</param>
        /// <param name="pnlR">Panel pnlReLocation</param>
        private void Redimension_FLogin(Panel pnlC, Panel pnlR)
        {
            //Ajustamos a mitad las posiciones de X e Y del control relocation del panel controller
            int posy = (pnlC.Height - pnlR.Height) / 2;
            // Integer division centres the inner panel. With the designer sizes 240x208 and
            // 219x170, posx = (240-219)/2 = 10 and posy = (208-170)/2 = 19. A panel larger than
            // its container gets negative offsets.
            int posx = (pnlC.Width - pnlR.Width) / 2;
            // Reubicamos control de busqueda y aceptacion juntos en mitad del form.
            pnlR.Location = new Point(posx, posy);
        }

        /// <summary>
        /// Called only after a successful login. For the second PDA model it builds the socket
        /// server on a background thread, so construction does not block the UI.
        /// Validador.SocketServer is assigned from that thread, so it may still be null just after
        /// this method returns.
        /// </summary>
        private void CreateSocketServer()
        {

            if (Config.pdaModel == PDAModels.SECOND_MODEL)
            {
                // The try covers only creating and starting the thread; an exception thrown inside
                // the lambda is not caught here.
                try
                {
                    Thread ssThread = new Thread(() =>
                        {
                            Validador.SocketServer = new SocketServer();

                        });
                    // A background thread does not keep the process alive after the forms close.
                    ssThread.IsBackground = true;
                    ssThread.Start();
                }
                catch (System.Exception ex)
                {
                    Logger.GetInstance().WriteErrorLog("Error creando Socket Server " + ex.Message);

                }
            }
        }

        /// <summary>
        /// Runs on every Activated event. The facade may return null, in which case no handler is
        /// attached and scanning does nothing on this form. Failures are logged, not shown.
        /// </summary>
        private void InitializeScanner()
        {

            try
            {
                barcodeScanner = BarcodeScannerFacade.GetBarcodeScanner();

                if (barcodeScanner != null)
                {
                    // Scans are delivered to barcodeScanner_BarcodeScan, which writes into
                    // CbLogin.
                    barcodeScanner.BarcodeScan += new BarcodeScanner.BarcodeScanEventHandler(barcodeScanner_BarcodeScan);
                }
            }
            catch (Exception e)
            {
                Logger.GetInstance().WriteErrorLog("Error in InitializeScanner " + e.Message);
            }
        }


        #endregion

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer layout for a 240x320 client area: a 39-pixel header docked at the top and a
        /// 73-pixel button bar docked at the bottom leave 208 pixels for the filled centre panel,
        /// since 39 + 73 + 208 = 320.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FLogin));
            this.LInicioSesión = new System.Windows.Forms.Label();
            this.CbLogin = new System.Windows.Forms.ComboBox();
            this.EPass = new System.Windows.Forms.TextBox();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblAppVersion = new System.Windows.Forms.Label();
            this.pbGarledorLogo = new System.Windows.Forms.PictureBox();
            this.pbSicretLogo = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pbUser = new System.Windows.Forms.PictureBox();
            this.pbRoundPanel = new System.Windows.Forms.PictureBox();
            this.btnCancel = new SC_ImageButton(this.components);
            this.btnAccept = new SC_ImageButton(this.components);
            this.inputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel();
            this.ShowKeyboard = new System.Windows.Forms.PictureBox();
            this.lblPassInfo = new System.Windows.Forms.Label();
            this.inputPassTimer = new System.Windows.Forms.Timer();
            this.chkShowPass = new System.Windows.Forms.CheckBox();
            this.pnlFixOnBot = new System.Windows.Forms.Panel();
            this.pnlController = new System.Windows.Forms.Panel();
            this.pnlReLocation = new System.Windows.Forms.Panel();
            this.pnlHeader.SuspendLayout();
            this.pnlFixOnBot.SuspendLayout();
            this.pnlController.SuspendLayout();
            this.pnlReLocation.SuspendLayout();
            this.SuspendLayout();
            // 
            // LInicioSesión
            // 
            this.LInicioSesión.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Bold);
            this.LInicioSesión.ForeColor = System.Drawing.Color.FromArgb(255, 55, 0);
            this.LInicioSesión.Location = new System.Drawing.Point(3, 6);
            this.LInicioSesión.Name = "LInicioSesión";
            this.LInicioSesión.Size = new System.Drawing.Size(210, 20);
            this.LInicioSesión.Text = "Inicio de sesión";
            this.LInicioSesión.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // CbLogin
            // 
            this.CbLogin.BackColor = System.Drawing.Color.White;
            this.CbLogin.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.CbLogin.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.CbLogin.ForeColor = System.Drawing.Color.Black;
            this.CbLogin.Location = new System.Drawing.Point(48, 48);
            this.CbLogin.Name = "CbLogin";
            this.CbLogin.Size = new System.Drawing.Size(150, 24);
            this.CbLogin.TabIndex = 0;
            this.CbLogin.SelectedIndexChanged += new System.EventHandler(this.CbLogin_SelectedIndexChanged);
            // 
            // EPass
            // 
            this.EPass.BackColor = System.Drawing.Color.White;
            this.EPass.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.EPass.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.EPass.ForeColor = System.Drawing.Color.Black;
            this.EPass.Location = new System.Drawing.Point(48, 87);
            this.EPass.Name = "EPass";
            this.EPass.PasswordChar = '*';
            this.EPass.Size = new System.Drawing.Size(150, 23);
            this.EPass.TabIndex = 1;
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
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.DimGray;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(18, 89);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(22, 22);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // pbUser
            // 
            this.pbUser.BackColor = System.Drawing.Color.DimGray;
            this.pbUser.Image = ((System.Drawing.Image)(resources.GetObject("pbUser.Image")));
            this.pbUser.Location = new System.Drawing.Point(23, 46);
            this.pbUser.Name = "pbUser";
            this.pbUser.Size = new System.Drawing.Size(16, 27);
            this.pbUser.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // pbRoundPanel
            // 
            this.pbRoundPanel.Image = ((System.Drawing.Image)(resources.GetObject("pbRoundPanel.Image")));
            this.pbRoundPanel.Location = new System.Drawing.Point(3, 29);
            this.pbRoundPanel.Name = "pbRoundPanel";
            this.pbRoundPanel.Size = new System.Drawing.Size(212, 132);
            this.pbRoundPanel.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Gray;
            this.btnCancel.BorderColor = System.Drawing.Color.Black;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Image = ((System.Drawing.Image)(resources.GetObject("btnCancel.Image")));
            this.btnCancel.Location = new System.Drawing.Point(176, 3);
            this.btnCancel.MakeTransparent = true;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.PressedBackColor = System.Drawing.Color.White;
            this.btnCancel.Size = new System.Drawing.Size(60, 60);
            this.btnCancel.TabIndex = 27;
            this.btnCancel.TriggeringKey = System.Windows.Forms.Keys.None;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnAccept
            // 
            this.btnAccept.BackColor = System.Drawing.Color.Gray;
            this.btnAccept.BorderColor = System.Drawing.Color.Black;
            this.btnAccept.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnAccept.ForeColor = System.Drawing.Color.White;
            this.btnAccept.Image = ((System.Drawing.Image)(resources.GetObject("btnAccept.Image")));
            this.btnAccept.Location = new System.Drawing.Point(4, 3);
            this.btnAccept.MakeTransparent = true;
            this.btnAccept.Name = "btnAccept";
            this.btnAccept.PressedBackColor = System.Drawing.Color.White;
            this.btnAccept.Size = new System.Drawing.Size(60, 60);
            this.btnAccept.TabIndex = 26;
            this.btnAccept.TriggeringKey = System.Windows.Forms.Keys.None;
            this.btnAccept.Click += new System.EventHandler(this.btnAccept_Click);
            // 
            // ShowKeyboard
            // 
            this.ShowKeyboard.Image = ((System.Drawing.Image)(resources.GetObject("ShowKeyboard.Image")));
            this.ShowKeyboard.Location = new System.Drawing.Point(105, 42);
            this.ShowKeyboard.Name = "ShowKeyboard";
            this.ShowKeyboard.Size = new System.Drawing.Size(26, 18);
            this.ShowKeyboard.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.ShowKeyboard.Click += new System.EventHandler(this.ShowKeyboard_Click);
            // 
            // lblPassInfo
            // 
            this.lblPassInfo.BackColor = System.Drawing.Color.DimGray;
            this.lblPassInfo.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lblPassInfo.ForeColor = System.Drawing.Color.White;
            this.lblPassInfo.Location = new System.Drawing.Point(17, 133);
            this.lblPassInfo.Name = "lblPassInfo";
            this.lblPassInfo.Size = new System.Drawing.Size(190, 16);
            this.lblPassInfo.Text = "(Misma Contraseña Portal Empleado)";
            // 
            // chkShowPass
            // 
            this.chkShowPass.BackColor = System.Drawing.Color.DimGray;
            this.chkShowPass.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.chkShowPass.ForeColor = System.Drawing.Color.White;
            this.chkShowPass.Location = new System.Drawing.Point(48, 114);
            this.chkShowPass.Name = "chkShowPass";
            this.chkShowPass.Size = new System.Drawing.Size(150, 17);
            this.chkShowPass.TabIndex = 30;
            this.chkShowPass.Text = "Mostrar Contraseña";
            this.chkShowPass.CheckStateChanged += new System.EventHandler(this.chkShowPass_CheckStateChanged);
            // 
            // pnlFixOnBot
            // 
            this.pnlFixOnBot.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.pnlFixOnBot.Controls.Add(this.btnAccept);
            this.pnlFixOnBot.Controls.Add(this.btnCancel);
            this.pnlFixOnBot.Controls.Add(this.ShowKeyboard);
            this.pnlFixOnBot.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlFixOnBot.Location = new System.Drawing.Point(0, 247);
            this.pnlFixOnBot.Name = "pnlFixOnBot";
            this.pnlFixOnBot.Size = new System.Drawing.Size(240, 73);
            // 
            // pnlController
            // 
            this.pnlController.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.pnlController.Controls.Add(this.pnlReLocation);
            this.pnlController.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlController.Location = new System.Drawing.Point(0, 39);
            this.pnlController.Name = "pnlController";
            this.pnlController.Size = new System.Drawing.Size(240, 208);
            // 
            // pnlReLocation
            // 
            this.pnlReLocation.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.pnlReLocation.Controls.Add(this.LInicioSesión);
            this.pnlReLocation.Controls.Add(this.lblPassInfo);
            this.pnlReLocation.Controls.Add(this.chkShowPass);
            this.pnlReLocation.Controls.Add(this.pbUser);
            this.pnlReLocation.Controls.Add(this.EPass);
            this.pnlReLocation.Controls.Add(this.pictureBox1);
            this.pnlReLocation.Controls.Add(this.CbLogin);
            this.pnlReLocation.Controls.Add(this.pbRoundPanel);
            this.pnlReLocation.Location = new System.Drawing.Point(4, 6);
            this.pnlReLocation.Name = "pnlReLocation";
            this.pnlReLocation.Size = new System.Drawing.Size(219, 170);
            // 
            // FLogin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.pnlController);
            this.Controls.Add(this.pnlFixOnBot);
            this.Controls.Add(this.pnlHeader);
            this.KeyPreview = true;
            this.Location = new System.Drawing.Point(0, 0);
            this.MinimizeBox = false;
            this.Name = "FLogin";
            this.Text = "Inicio de sesión";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Deactivate += new System.EventHandler(this.FLogin_Deactivate);
            this.Load += new System.EventHandler(this.FLogin_Load);
            this.Activated += new System.EventHandler(this.FLogin_Activated);
            this.pnlHeader.ResumeLayout(false);
            this.pnlFixOnBot.ResumeLayout(false);
            this.pnlController.ResumeLayout(false);
            this.pnlReLocation.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Pairs with InitializeScanner. It is called on Deactivate, so the scanner is released
        /// whenever another window takes the foreground.
        /// </summary>
        private void TerminateScanner()
        {
            if (barcodeScanner != null)
            {
                barcodeScanner.Terminate();
            }
        }

        #region EventHandlers
        /// <summary>
        /// Load Event of the form
        /// </summary>
        private void FLogin_Load(object sender, System.EventArgs e)
        {

            //iniciar variables de control
            Control.vincularLogin(this);
            // The flag file is created empty and closed at once, only when it is missing. The
            // update, cancel and startup-exception paths delete it.
            if (!File.Exists("run.dyj"))
            {
                StreamWriter flag = new StreamWriter("run.dyj");
                flag.Close();
            }
        }


        private void FLogin_Activated(object sender, EventArgs e)
        {
            InitializeScanner();
        }

        private void FLogin_Deactivate(object sender, EventArgs e)
        {
            TerminateScanner();
        }

        /// <summary>
        /// Event called when the user press the accept button. 
        /// </summary>
        private void btnAccept_Click(object sender, System.EventArgs e)
        {
            // Every step, including the update check, is inside this try. Any exception is logged,
            // the wait cursor is reset and the message is shown, and the keyboard is still hidden
            // afterwards.
            try
            {
                //Intentamos actualizar la aplicacion en caso de nueva version del fichero.zip

                if (!Validador.UpdateVersionIfPosible(false))
                {
                    // The empty check uses the raw text, but ValidateLogin receives the user text
                    // trimmed and the password unchanged. A user entry of only spaces passes this
                    // check and is validated as an empty string.
                    if (this.CbLogin.Text.Length == 0 ||
                        this.EPass.Text.Length == 0)
                    {
                        FMensaje.Mostrar("Inicio de sesión", "Login vacio", Validador.internationalization.TranslateString("Login_EmptyLogin"),
                            MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                    }
                    else
                    {
                        // The wait cursor covers only the validation call. If that call throws,
                        // the catch below resets the cursor.
                        Control.WaitCursor(true);
                        //CheckForCorrectLogin
                        int result = Validador.ValidateLogin(CbLogin.Text.Trim(), EPass.Text);

                        Control.WaitCursor(false);

                        // Results 0 and 5 proceed to the main screen. Results 1 to 4 show a
                        // message and clear the password. Any other value falls through the switch
                        // with no message and no change.
                        switch (result)
                        {
                            //De los status 0(login correcto) , 5(late login)   
                            case 0:
                            case 5:
                                {
                                    // The socket server is started before the device registration
                                    // below, which passes Validador.socketURL.
                                    CreateSocketServer();
                                    // Only in the CUTS view are unusable cards sent back at login.
                                    if (Validador.CurrentView == ApplicationViews.CUTS)
                                    {
                                        Validador.SendBackNotUsableCards();
                                    }

                                    // Both branches open the main screen. Only the online branch
                                    // registers the device and refreshes the three CodesManager
                                    // option flags for the current plant; offline, those flags
                                    // keep whatever values they already had.
                                    if (NetHelper.GetAndCheckSignalStrength() && NetHelper.CheckForInternetConnection())
                                    {
                                        NetHelper.WebService.RegisterPDA(DeviceInfo.GetInstance(), Validador.internationalization.TranslateString("Main_Version"), Validador.CurrentPlant.Id, Validador.socketURL);

                                        #region OptionsConfigurator

                                        CodesManager.RedirectToMainGroundForm = NetHelper.WebService.RedirectToMainGroundForm(Validador.CurrentPlant);

                                        CodesManager.RedirectTemporalReplenishCardToFinish = NetHelper.WebService.RedirectTemporalReplenishCardToFinish(Validador.CurrentPlant);

                                        CodesManager.ShowAlternativeCPOptions = NetHelper.WebService.ShowAlternativeCPOptions(Validador.CurrentPlant);
                                        Control.ShowDebugMessage("Login result: " + result);

                                        #endregion
                                        
                                        //Si esta todo correcto vamos a la pantalla principal
                                        WindowControl.IrAPrincipal();
                                    }
                                    else
                                    {
                                        //Si esta todo correcto vamos a la pantalla principal
                                        WindowControl.IrAPrincipal();
                                    }
                                    break;
                                }
                            // Unlike the other failures, this one uses a plain MessageBox with
                            // fixed, untranslated text.
                            case 1://Status NO_ACCESSES
                                {
                                    MessageBox.Show("No hay accesos");
                                    this.EPass.Text = "";
                                    break;
                                }
                            case 3://Status WRONG_LOGIN
                                {
                                    FMensaje.Mostrar("Inicio de sesión", "Login erróneo", Validador.internationalization.TranslateString("Login_WrongLogin"),
                                        MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                                    this.EPass.Text = "";
                                    break;
                                }
                            // Shows the same wrong-login message as result 3, so the user cannot
                            // tell the two results apart.
                            case 2://Status UNAUTHORIZED_PLANT
                                {
                                    FMensaje.Mostrar("Inicio de sesión", "Login erróneo", Validador.internationalization.TranslateString("Login_WrongLogin"),
                                       MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                                    this.EPass.Text = "";
                                    break;
                                }
                            case 4://Status LOGIN_ERROR_WEBSERVICE_NOT_AVAILABLE
                                {
                                    FMensaje.Mostrar("Inicio de sesión", "Sin conexión", Validador.internationalization.TranslateString("Login_ConnectionNeeded"),
                                        MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                                    this.EPass.Text = "";
                                    break;
                                }
                        }
                    }
                }
                else
                {
                    //Eliminamos/limpiamos la variable/fichero run.dyj para que se pueda actualizar la version de la PDA
                    System.IO.File.Delete("run.dyj");
                    // When an update was applied, the database is closed and the login form is
                    // closed instead of logging in.
                    DBManager.GetInstance().Close();
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                Logger.GetInstance().WriteErrorLog(ex, "FLogin-->btnAccept_Click");
                Control.WaitCursor(false);
                FMensaje.Mostrar(ex.Message, MessageBoxButtons.OK, FMensaje.FMensajeIcon.Exclamation);
            }

            // Runs on every outcome, including errors, so the soft keyboard never stays open over
            // the next screen.
            if (inputPanel1.Enabled)
            {
                inputPanel1.Enabled = false;
            }
        }

        /// <summary>
        /// Event called when the user press the cancel button (Exit without login)
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Nothing is closed unless the user confirms the exit.
                if (Control.AskForExitConfirmation())
                {

                    // Errors while closing the socket are swallowed, so the exit still deletes the
                    // flag, closes the database and closes the form.
                    try
                    {
                        //Desenabling the socket when login window closes.
                        if (Validador.SocketServer != null)
                        {

                            Validador.SocketServer.closeSocket();

                        }
                    }
                    catch (Exception)
                    { }
                    //Eliminamos/limpiamos la variable/fichero run.dyj para que se pueda actualizar la version de la PDA
                    System.IO.File.Delete("run.dyj");

                    DBManager.GetInstance().Close();
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                FMensaje.Mostrar(ex.Message, MessageBoxButtons.OK, FMensaje.FMensajeIcon.Exclamation);
            }
        }

        /// <summary>
        /// Copies the chosen list entry into the editable text, which is the value that login
        /// reads.
        /// </summary>
        private void CbLogin_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (CbLogin.SelectedItem != null)
            {
                CbLogin.Text = CbLogin.SelectedItem.ToString();
            }
        }

        #region ScannerEventHandlers
        /// <summary>
        /// Scanned data is trimmed into the user box and focus moves to the password box. Any
        /// exception in this handler is discarded.
        /// </summary>
        private void barcodeScanner_BarcodeScan(object sender, BarcodeScannerEventArgs e)
        {
            try
            {
                this.CbLogin.Text = e.Data.Trim();
                this.EPass.Focus();
            }
            catch
            {
            }

        }

        #endregion

        #endregion
        #region Common

        /// <summary>
        /// Read BD to put it in the components
        /// </summary>
        public void inicializar()
        {
            // Clears the list first; LlenarListaUsuarios clears it again before refilling it.
            CbLogin.Items.Clear();

            // language
            Validador.internationalization = new UT_Internationalization(AvailableLanguages.es_ES);

            // Without the local database file nothing else can work, so the form shows its
            // message and closes at once.
            if (File.Exists(Config.nombre_BD_local))
            {
                // campo
                EPass.Text = "";

                //Update System DateTime
                UpdateSystemDateTimeFromServer();

                // Master tables are pulled only when the database reports that a sync is needed.
                // If so, the device must be online; otherwise the form closes.
                if (DBManager.GetInstance().IsSyncNeeded())
                {

                    try
                    {
                        // Both the signal-strength check and the internet check must pass.
                        if (NetHelper.GetAndCheckSignalStrength() && NetHelper.CheckForInternetConnection())
                        {

                            Control.ShowDebugMessage("Intentando actualizar Tablas maestras");
                            try
                            {
                                // Each table is requested starting from its own last sync time, so
                                // only changes since then are fetched and saved.
                                DBManager.GetInstance().SavePlants(NetHelper.WebService.GetAllPlants(DBManager.GetInstance().GetLastSync(MasterTableType.PLANT)));

                                DBManager.GetInstance().SaveSupplyTypes(NetHelper.WebService.GetAllPDASupplyTypes(DBManager.GetInstance().GetLastSync(MasterTableType.SUPPLYTYPE)));
                            }
                            catch (Exception ex)
                            {
                                FMensaje.Mostrar(Validador.internationalization.TranslateString("ERROR " + ex), Validador.internationalization.TranslateString("Err_SyncFromPcToPDABeforeRunningSICRETPDA"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Exclamation);
                                // Close is called while the constructor is still running, so the
                                // form is disposed and Main does not run it.
                                this.Close();
                            }
                        }
                        else
                        {
                            FMensaje.Mostrar(Validador.internationalization.TranslateString("ERROR"), Validador.internationalization.TranslateString("Err_SyncFromPcToPDABeforeRunningSICRETPDA"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Exclamation);
                            this.Close();
                        }
                    }
                    catch (Exception ex)
                    {
                        // This outer catch only logs, so an exception thrown while showing a
                        // message or closing the form still lets LlenarListaUsuarios run.
                        Logger.GetInstance().WriteErrorLog(ex, "FLogin-->inicializar");
                    }

                }

                // Usuarios
                LlenarListaUsuarios();

            }
            else
            {
                // Without the local database file, the form shows its error message and closes.
                FMensaje.Mostrar(Validador.internationalization.TranslateString("ERROR"), Validador.internationalization.TranslateString("Err_NoPDADataBase"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Exclamation);
                this.Close();
            }
        }

        /// <summary>
        /// Fullfill the list with all the users in the data base.
        /// </summary>
        private void LlenarListaUsuarios()
        {
            // Fills the list with every plate number from Staff in ascending order and preselects
            // the first one. A null reader or an empty table leaves the list empty and the text
            // unchanged.
            CbLogin.Items.Clear();

            // rellenar check Usuarios
            using (SqlCeDataReader ev = DBManager.GetInstance().Query("SELECT plateNumber FROM Staff ORDER BY plateNumber"))
            {
                if (ev != null)
                {
                    while (ev.Read())
                        CbLogin.Items.Add(ev.GetString(0));

                    if (CbLogin.Items.Count > 0)
                        CbLogin.Text = CbLogin.Items[0].ToString();
                }
            }

        }

        /// <summary>
        /// Sets the title, version label and heading from the current translations. It assumes
        /// Validador.internationalization has already been created.
        /// </summary>
        public void ApplyLocation()
        {
            this.Text = Validador.internationalization.TranslateString("Login");

            lblAppVersion.Text = Validador.internationalization.TranslateString("Main_Version");
            LInicioSesión.Text = Validador.internationalization.TranslateString("Login");

        }

        /// <summary>
        /// Update System Date Time from Server.
        /// </summary>
        private void UpdateSystemDateTimeFromServer()
        {
            try
            {

                TimeSync.GetTime();
                // When online, the device clock is set from the server date. If the year stored in
                // the configuration differs from Config.pdaYear, it is updated and written to the
                // configuration file.
                if (NetHelper.GetAndCheckSignalStrength() && NetHelper.CheckForInternetConnection())
                {
                    System.DateTime serverDateTime = NetHelper.WebService.GetCurrentDate();

                    // Update System DateTime
                    TimeSync.SetTime(serverDateTime);

                    // The file is written only when the year changes, so a normal start with
                    // matching years does no write.
                    if (Config.currentConfigYear != Config.pdaYear)
                    {
                        Config.currentConfigYear = Config.pdaYear;
                        Config.WriteFile();
                    }
                }
                else
                {
                    //Esto sera valido cuando se tengan mas de x*365 dias sin conexion, y por tanto no se actualice el campo
                    if (Config.currentConfigYear != Config.pdaYear)
                    {
                        // When offline and the years differ, the date cannot be corrected
                        // automatically, so the user is told to set it by hand or go online, and
                        // the form closes.
                        FMensaje.Mostrar(Validador.internationalization.TranslateString("AplicationStart"), "Fecha de PDA desactualizada", "Ajuste a la fecha actual manualmente, o acuda a un punto con conexión a Internet para actualizar automáticamente.", MessageBoxButtons.OK, FMensaje.FMensajeIcon.Exclamation);

                        // This runs inside the constructor, before any message loop: closing
                        // the form disposes it, and Main does not run it.
                        this.Close();
                    }
                }
            }
            catch (System.Exception ex)
            {
                // A failure here is logged only, and the start-up continues with the clock as it
                // is.
                Logger.GetInstance().WriteErrorLog("Error updating System DateTime in Login --> " + ex.Message);
            }

        }
        #endregion 

        /// <summary>
        /// Entry Point of the application
        /// </summary>
        [MTAThread]
        static void Main(string[] args)
        {
            try
            {
                //Cuando hay una excepcion no controlada en la aplicación, capturamos el evento, y asi podemos cerrar la instancia commsettings.
                AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(OnUnhandledException);

                FLogin login = new FLogin();
                // A start that inicializar closed (no database, no master tables, an outdated
                // date) has no form left to run.
                if (!login.IsDisposed)
                    System.Windows.Forms.Application.Run(login);
            }
            catch (Exception ex)
            {
                // This cleanup has its own try because translating, closing the database or
                // showing the message can itself throw. The finally always requests
                // Application.Exit.
                try
                {
                    //Eliminamos/limpiamos la variable/fichero run.dyj para que se pueda actualizar la version de la PDA
                    System.IO.File.Delete("run.dyj");
                    DBManager.GetInstance().Close(); FMensaje.Mostrar(Validador.internationalization.TranslateString("AplicationStart"), Validador.internationalization.TranslateString("Err_UncontrolledException"), Validador.internationalization.TranslateString("Err_TryRestartPDAThenRunSICRET") + "\n\n" + Validador.internationalization.TranslateString("Err_ExceptionDetail") + ": " + ex.Message, MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                }
                catch (Exception excp)
                {
                    // The inner exception is written to the debug message and the log.
                    Control.ShowDebugMessage("Excepción no controlada en la aplicación. " + excp.Message + " " + excp.InnerException);
                    Logger.GetInstance().WriteErrorLog(excp);
                }
                finally
                {
                    //Forzamos el cierre de la aplicacion
                    System.Windows.Forms.Application.Exit();
                }
            }
        }


        /// <summary>
        /// Cuando hay una excepcion no controlada en la aplicación, capturamos el evento, registramos el error 
        /// y reiniciamos la aplicación. Con esto tb logramos que se cierre siempre la aplicacion cerrando la instancia del proceso commsettings.
        /// </summary>
        static void OnUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // The unhandled exception is logged, the user is warned that the app will restart, and
            // then the restart is scheduled and the process killed.
            Exception ex = (Exception)e.ExceptionObject;

            // The stack trace is logged first, then the inner exception if one exists.
            Logger.GetInstance().WriteErrorLog(ex.StackTrace.ToString());
            if (ex.InnerException != null)
            {
                Logger.GetInstance().WriteErrorLog(ex.InnerException.ToString());
            }
            FMensaje.Mostrar(Validador.internationalization.TranslateString("MSG_Alert"), "Error Critico de Comunicación con el Servidor. La aplicación se va a reiniciar.", MessageBoxButtons.OK, FMensaje.FMensajeIcon.Exclamation);
            RestartApplication();
        }

        #region Restart Application After Critic Error

        /// <summary>
        /// Windows CE API that registers an executable to be launched at a given local time.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("CoreDLL.dll")]
        public static extern int CeRunAppAtTime(string application, SystemTime startTime);
        /// <summary>
        /// Laid out sequentially to match the Win32 SYSTEMTIME structure: eight 16-bit fields in
        /// this exact order, which must not be reordered.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
        public class SystemTime
        {
            public ushort wYear;
            public ushort wMonth;
            public ushort wDayOfWeek;
            public ushort wDay;
            public ushort wHour;
            public ushort wMinute;
            public ushort wSecond;
            public ushort wMilliseconds;
        }

        /// <summary>
        /// Converts a FILETIME value into the SystemTime structure that CeRunAppAtTime expects.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("CoreDLL.dll")]
        public static extern int FileTimeToSystemTime(ref long lpFileTime, SystemTime lpSystemTime);

        /// <summary>
        /// Converts a UTC FILETIME into local time. ToFileTime produces UTC, so this step is needed
        /// before building SystemTime.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("CoreDLL.dll")]
        public static extern int FileTimeToLocalFileTime(ref long lpFileTime, ref long lpLocalFileTime);

        /// <summary>
        /// Runs an aplication at a specific time.
        /// </summary>
        public static void RunAppAtTime(string applicationEvent, System.DateTime startTime)
        {
            // Converts the time into a UTC FILETIME, then into local FILETIME, then into
            // SYSTEMTIME, and schedules the launch. Only managed exceptions are caught; the native
            // return values are not checked.
            try
            {

                // Converting into Windows FILETIME data type.
                long fileTime = startTime.ToFileTime();
                // The output variable that FileTimeToLocalFileTime fills in.
                long localTime = 0;

                // Create SYSTEM.
                SystemTime system = new SystemTime();

                // Convert time into LocalTime and then into SystemTime.
                FileTimeToLocalFileTime(ref fileTime, ref localTime);
                FileTimeToSystemTime(ref localTime, system);

                // Execute CeRunAppAtTime.
                CeRunAppAtTime(applicationEvent, system);

            }
            catch (Exception ex)
            {
                Logger.GetInstance().WriteErrorLog("Error in RunAppAtTime: " + ex.Message);
            }
        }

        /// <summary>
        /// Runs an aplication at a specific time.
        /// </summary>
        public static void RunAppAtTime(string applicationEvent, System.TimeSpan timeDisplacement)
        {
            // Converts a relative delay into an absolute start time. For example, now plus 5
            // seconds gives the launch time used by RestartApplication.
            DateTime startTime = System.DateTime.Now + timeDisplacement;
            RunAppAtTime(applicationEvent, startTime);
        }

        /// <summary>
        /// Schedules this assembly's own path to run 5 seconds from now, then kills the process at
        /// once. No cleanup after the Kill call runs, so the database is not closed and the run.dyj
        /// flag is not removed on this path.
        /// </summary>
        private static void RestartApplication()
        {
            // Reinicia la aplicacion despues de 5 segundos.
            string path = System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase;
            RunAppAtTime(path, new TimeSpan(0, 0, 5));
            System.Diagnostics.Process.GetCurrentProcess().Kill();
        }

        #endregion


        #region Test Plant Syncronization

        private void CbPlants_SelectedIndexChanged(object sender, EventArgs e)
        {
            LlenarListaUsuarios();
        }

        #endregion

        private void sC_ImageButton1_Click(object sender, EventArgs e)
        {
            MessageBox.Show(((SC_ImageButton)sender).Text);
        }

        /// <summary>
        /// Each click flips the soft keyboard between shown and hidden.
        /// </summary>
        private void ShowKeyboard_Click(object sender, EventArgs e)
        {
            if (inputPanel1.Enabled) inputPanel1.Enabled = false; else inputPanel1.Enabled = true;
        }

        private void chkShowPass_CheckStateChanged(object sender, EventArgs e)
        {
            if (chkShowPass.Checked)
            {
                // new char() is the null character, which turns masking off so the password is
                // readable; unchecking the box restores '*'.
                EPass.PasswordChar = new char();
            }
            else
            {
                EPass.PasswordChar = '*';
            }
        }

    }
}
