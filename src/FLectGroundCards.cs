/*
 * Reads a ground card code, either from the barcode scanner or as a typed four-digit sequence, and
 * checks it for one of four ground operations chosen by the shared Control.Operation value: cut,
 * lock, remove ground and remove lock. Scanned text goes straight to ReadCode, while typed text
 * goes through CheckAction, which rebuilds a full code and then calls ReadCode. ReadCode stores
 * the card and cut-point codes in the static CodesManager fields, checks the card in the local
 * database, and for cut and remove it downloads the card when it is missing. It then either opens
 * the ground summary screen through WindowControl or shows an error and reopens this reading
 * screen. Each activation waits for the background return and download threads, then wires up the
 * scanner and the semaphore listener, and each deactivation unwires them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SICRET_PDA.DB;
using SICRET_PDA.Model.Constants;
using SICRET_PDA.Modules.Barcoding;

namespace SICRET_PDA
{
    public class FLectGroundCards : Form, ILocalizable
    {
        /// <summary>
        /// Fetched from BarcodeScannerFacade on every activation and terminated on deactivation.
        /// ManualInsertData stops it and AutomaticInsertData starts it again, so scans are not read
        /// while the user types a code.
        /// </summary>
        private BarcodeScanner barcodeScanner;
        private Label LLectura2;
        private Label LLectura;
        private PictureBox PBTarjD;
        /// <summary>
        /// Holds the scanned code or the typed sequence. MaxLength 4 limits only what the user
        /// types, so ReadCode can still write a longer scanned code into it.
        /// </summary>
        public TextBox ECod;
        private Panel pnlFooter;
        /// <summary>
        /// Shows the status that SemaphoreThread pushes through ReceiveEvent. It starts green on
        /// Load and is updated with the real status on activation.
        /// </summary>
        private SC_Animator anmSemaphore;
        private System.ComponentModel.IContainer components;
        private SC_ImageButton btnCancel;
        private SC_ImageButton btnEdit;
        private SC_ImageButton btnAccept;
        private PictureBox ShowKeyboard;
        /// <summary>
        /// Soft keyboard, switched on and off by the ShowKeyboard icon. While it is enabled,
        /// inicializar skips its reset of the entry mode, so an activation that happens with the
        /// keyboard up keeps the manual entry state and its typed-in layout.
        /// </summary>
        private Microsoft.WindowsCE.Forms.InputPanel inputSysKeyb;
        /// <summary>
        /// True while the user is in manual entry mode. It decides whether ReadCode writes a scan
        /// log event, which of the two mode switches btnEdit performs, and its negation is passed
        /// to the download request in TryToDownloadCard.
        /// </summary>
        private bool m_manualReadAcceptButtonPressed;
        private PictureBox PBTarjC;
        private Panel pnlFixOnBot;
        private Panel pnlFixOnTop;
        private Panel pnlMovileCenter;
        private int groundCardToRead = 0;

        /// <summary>
        /// The designer builds the controls with Spanish default texts, and ApplyLocation then
        /// replaces them with translated strings. Both calls must stay in this order, or the
        /// translations are overwritten.
        /// </summary>
        public FLectGroundCards()
        {
            InitializeComponent();
            ApplyLocation();
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a 240x320 screen from four docked panels: information on top, the code box in
        /// the centre, the Accept/Edit/Cancel buttons above a footer, and a footer holding the
        /// keyboard icon and the semaphore. The Fill panel is added to Controls first, and WinForms
        /// docks in reverse order, so the footer, the button panel and the top panel claim their
        /// edges first and the centre gets what is left. The Accept button and the keyboard icon
        /// start hidden and are shown only in manual mode. Load, Activated and Deactivate are wired
        /// to the handlers below.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FLectGroundCards));
            this.LLectura2 = new Label();
            this.LLectura = new Label();
            this.PBTarjD = new PictureBox();
            this.ECod = new TextBox();
            this.pnlFooter = new Panel();
            this.ShowKeyboard = new PictureBox();
            this.anmSemaphore = new SC_Animator(this.components);
            this.btnCancel = new SC_ImageButton(this.components);
            this.btnEdit = new SC_ImageButton(this.components);
            this.btnAccept = new SC_ImageButton(this.components);
            this.inputSysKeyb = new Microsoft.WindowsCE.Forms.InputPanel();
            this.PBTarjC = new PictureBox();
            this.pnlFixOnBot = new Panel();
            this.pnlFixOnTop = new Panel();
            this.pnlMovileCenter = new Panel();
            this.pnlFooter.SuspendLayout();
            this.pnlFixOnBot.SuspendLayout();
            this.pnlFixOnTop.SuspendLayout();
            this.pnlMovileCenter.SuspendLayout();
            this.SuspendLayout();
            // 
            // LLectura2
            // 
            this.LLectura2.Font = new Font("Tahoma", 11F, FontStyle.Regular);
            this.LLectura2.ForeColor = Color.FromArgb(241, 90, 34);
            this.LLectura2.Location = new Point(21, 13);
            this.LLectura2.Name = "LLectura2";
            this.LLectura2.Size = new Size(198, 20);
            this.LLectura2.Text = "Tarjeta";
            this.LLectura2.TextAlign = ContentAlignment.TopCenter;
            // 
            // LLectura
            // 
            this.LLectura.Font = new Font("Tahoma", 12F, FontStyle.Bold);
            this.LLectura.ForeColor = Color.White;
            this.LLectura.Location = new Point(20, 70);
            this.LLectura.Name = "LLectura";
            this.LLectura.Size = new Size(200, 58);
            this.LLectura.Text = "Proceda a la lectura del código de barras";
            this.LLectura.TextAlign = ContentAlignment.TopCenter;
            // 
            // PBTarjD
            // 
            this.PBTarjD.BackColor = Color.FromArgb(64, 64, 64);
            this.PBTarjD.Image = ((Image)(resources.GetObject("PBTarjD.Image")));
            this.PBTarjD.Location = new Point(95, 14);
            this.PBTarjD.Name = "PBTarjD";
            this.PBTarjD.Size = new Size(51, 51);
            this.PBTarjD.SizeMode = PictureBoxSizeMode.StretchImage;
            // 
            // ECod
            // 
            this.ECod.BackColor = Color.White;
            this.ECod.Font = new Font("Tahoma", 12F, FontStyle.Regular);
            this.ECod.ForeColor = Color.Black;
            this.ECod.Location = new Point(15, 61);
            this.ECod.MaxLength = 4;
            this.ECod.Multiline = true;
            this.ECod.Name = "ECod";
            this.ECod.ReadOnly = true;
            this.ECod.Size = new Size(210, 26);
            this.ECod.TabIndex = 0;
            this.ECod.TextAlign = HorizontalAlignment.Center;
            // 
            // pnlFooter
            // 
            this.pnlFooter.BackColor = Color.FromArgb(65, 65, 65);
            this.pnlFooter.Controls.Add(this.ShowKeyboard);
            this.pnlFooter.Controls.Add(this.anmSemaphore);
            this.pnlFooter.Dock = DockStyle.Bottom;
            this.pnlFooter.Location = new Point(0, 290);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Size = new Size(240, 30);
            // 
            // ShowKeyboard
            // 
            this.ShowKeyboard.Location = new Point(108, 3);
            this.ShowKeyboard.Name = "ShowKeyboard";
            this.ShowKeyboard.Size = new Size(26, 18);
            this.ShowKeyboard.SizeMode = PictureBoxSizeMode.StretchImage;
            this.ShowKeyboard.Visible = false;
            this.ShowKeyboard.Click += new EventHandler(this.ShowKeyboard_Click);
            // 
            // anmSemaphore
            // 
            this.anmSemaphore.BackColor = Color.FromArgb(65, 65, 65);
            this.anmSemaphore.Bitmap = null;
            this.anmSemaphore.ForeColor = Color.White;
            this.anmSemaphore.Location = new Point(210, 2);
            this.anmSemaphore.Name = "anmSemaphore";
            this.anmSemaphore.Size = new Size(26, 26);
            this.anmSemaphore.TabIndex = 4;
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = Color.Gray;
            this.btnCancel.BorderColor = Color.Black;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.ForeColor = Color.White;
            this.btnCancel.Image = ((Image)(resources.GetObject("btnCancel.Image")));
            this.btnCancel.Location = new Point(177, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.PressedBackColor = Color.White;
            this.btnCancel.Size = new Size(60, 60);
            this.btnCancel.TabIndex = 13;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.BackColor = Color.Gray;
            this.btnEdit.BorderColor = Color.Black;
            this.btnEdit.ForeColor = Color.White;
            this.btnEdit.Image = ((Image)(resources.GetObject("btnEdit.Image")));
            this.btnEdit.Location = new Point(90, 3);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.PressedBackColor = Color.White;
            this.btnEdit.Size = new Size(60, 60);
            this.btnEdit.TabIndex = 24;
            this.btnEdit.Click += new EventHandler(this.btnEdit_Click);
            // 
            // btnAccept
            // 
            this.btnAccept.BackColor = Color.Gray;
            this.btnAccept.BorderColor = Color.Black;
            this.btnAccept.DialogResult = DialogResult.OK;
            this.btnAccept.ForeColor = Color.White;
            this.btnAccept.Image = ((Image)(resources.GetObject("btnAccept.Image")));
            this.btnAccept.Location = new Point(3, 3);
            this.btnAccept.Name = "btnAccept";
            this.btnAccept.PressedBackColor = Color.White;
            this.btnAccept.Size = new Size(60, 60);
            this.btnAccept.TabIndex = 23;
            this.btnAccept.Visible = false;
            this.btnAccept.Click += new EventHandler(this.btnAccept_Click);
            // 
            // PBTarjC
            // 
            this.PBTarjC.BackColor = Color.FromArgb(64, 64, 64);
            this.PBTarjC.Image = ((Image)(resources.GetObject("PBTarjC.Image")));
            this.PBTarjC.Location = new Point(95, 14);
            this.PBTarjC.Name = "PBTarjC";
            this.PBTarjC.Size = new Size(51, 51);
            this.PBTarjC.SizeMode = PictureBoxSizeMode.StretchImage;
            // 
            // pnlFixOnBot
            // 
            this.pnlFixOnBot.BackColor = Color.FromArgb(65, 65, 65);
            this.pnlFixOnBot.Controls.Add(this.btnAccept);
            this.pnlFixOnBot.Controls.Add(this.btnEdit);
            this.pnlFixOnBot.Controls.Add(this.btnCancel);
            this.pnlFixOnBot.Dock = DockStyle.Bottom;
            this.pnlFixOnBot.Location = new Point(0, 223);
            this.pnlFixOnBot.Name = "pnlFixOnBot";
            this.pnlFixOnBot.Size = new Size(240, 67);
            // 
            // pnlFixOnTop
            // 
            this.pnlFixOnTop.BackColor = Color.FromArgb(65, 65, 65);
            this.pnlFixOnTop.Controls.Add(this.PBTarjC);
            this.pnlFixOnTop.Controls.Add(this.PBTarjD);
            this.pnlFixOnTop.Controls.Add(this.LLectura);
            this.pnlFixOnTop.Dock = DockStyle.Top;
            this.pnlFixOnTop.Location = new Point(0, 0);
            this.pnlFixOnTop.Name = "pnlFixOnTop";
            this.pnlFixOnTop.Size = new Size(240, 125);
            // 
            // pnlMovileCenter
            // 
            this.pnlMovileCenter.BackColor = Color.FromArgb(65, 65, 65);
            this.pnlMovileCenter.Controls.Add(this.ECod);
            this.pnlMovileCenter.Controls.Add(this.LLectura2);
            this.pnlMovileCenter.Dock = DockStyle.Fill;
            this.pnlMovileCenter.Location = new Point(0, 125);
            this.pnlMovileCenter.Name = "pnlMovileCenter";
            this.pnlMovileCenter.Size = new Size(240, 98);
            // 
            // FLectGroundCards
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.FromArgb(65, 65, 65);
            this.ClientSize = new Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.pnlMovileCenter);
            this.Controls.Add(this.pnlFixOnTop);
            this.Controls.Add(this.pnlFixOnBot);
            this.Controls.Add(this.pnlFooter);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Location = new Point(0, 0);
            this.Name = "FLectGroundCards";
            this.Text = "Tarjeta colgada";
            this.WindowState = FormWindowState.Maximized;
            this.Deactivate += new EventHandler(this.FLectCodTColg_Deactivate);
            this.Load += new EventHandler(this.FLectCodTColg_Load);
            this.Activated += new EventHandler(this.FLectCodTColg_Activated);
            this.pnlFooter.ResumeLayout(false);
            this.pnlFixOnBot.ResumeLayout(false);
            this.pnlFixOnTop.ResumeLayout(false);
            this.pnlMovileCenter.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Validates a full card code whose first character marks the card side: "3" for cut and
        /// remove-ground, "4" for lock and remove-lock. On failure it shows an error, clears ECod,
        /// sets Control.Operation back to the same operation, hides the form and calls
        /// WindowControl.IrAFlectGroundCards; some paths do this only when the message returns OK.
        /// On success it hands off to a status helper or to the summary screen. Exceptions are
        /// logged and swallowed, so the screen stays as it is.
        /// </summary>
        private void ReadCode(string readCode)
        {
            // The code is shown before any check. An empty read therefore just clears the box and
            // returns without doing anything else.
            ECod.Text = readCode;

            if (readCode.Length > 0)
            {
                try
                {
                    // Control.Operation is a shared int set before this screen opens. A value
                    // outside the four cases below makes the read do nothing beyond showing the
                    // text.
                    switch (Control.Operation)
                    {
                        case (int)Operation.CUT_GROUND_CARD:
                            // CardCode_Ground keeps the whole trimmed read, including its leading
                            // side digit. The request code and the cut-point code are both derived
                            // by CodesManager from the same raw read and stay in static fields
                            // that later helpers and screens read.
                            CodesManager.CardCode_Ground = ECod.Text.Trim();
                            CodesManager.RequestCode_Ground_C = CodesManager.GetCardCodeFromReadCardCode(readCode);
                            CodesManager.CutPointCode_Ground = CodesManager.GetCutPointCodeFromReadCardCode(readCode);
                            // The card is looked up locally for the current plant first. Only when
                            // that returns null does TryToDownloadCard try the server.
                            SicretPDAWS.PDACard cardC = DBManager.GetInstance().GetCardByCodeAndPlant(CodesManager.RequestCode_Ground_C);

                            if (cardC == null)
                            {
                                // Returns null when there is no signal or connection, when the
                                // server does not return exactly one card, when storing it fails,
                                // or when an exception occurs. All of these end in error 1 below.
                                cardC = TryToDownloadCard(CodesManager.RequestCode_Ground_C);
                            }

                            if (cardC != null)
                            {
                                // A card that is not flagged as a ground card is rejected with
                                // error 19.
                                if (cardC.GroundCard)
                                {
                                    // HasGround is set before the status check. It stays true even
                                    // when the checks that follow reject the card.
                                    CodesManager.HasGround = true;

                                    // Only status 2 is accepted for cutting. Any other status
                                    // shows Err_StatusApplyGround and returns to reading, whatever
                                    // button closes the message.
                                    if (cardC.Status == 2)
                                    {
                                        // The card must also exist for the current plant, whether
                                        // it came from the local lookup or from the download.
                                        // Otherwise error 1 is shown.
                                        if (DBManager.GetInstance().ExistsCardCodeForCurrentPlant(CodesManager.RequestCode_Ground_C))
                                        {
                                            // The read must start with "3". For example, a
                                            // lock-side read starting with "4" is rejected here
                                            // with error 18, even though the card itself was
                                            // found.
                                            if (CodesManager.CardCode_Ground.Substring(0, 1).Equals("3"))
                                            {
                                                // The server permission check for subordinate
                                                // generation runs only when an internet connection
                                                // is present. Offline, such a card goes on without
                                                // it.
                                                if (cardC.IsSubordinateGeneration && NetHelper.CheckForInternetConnection())
                                                {
                                                    if (!NetHelper.WebService.CanPutRemoveGroundOfSubordinateGeneration(cardC.Id))
                                                    {
                                                        Mensajes.mostrarError(23);
                                                        Control.Operation = (int)Operation.CUT_GROUND_CARD;
                                                        ECod.Text = "";
                                                        Hide();
                                                        WindowControl.IrAFlectGroundCards();
                                                        // Leaves the switch at once, so the scan log and the
                                                        // navigation below are skipped. The form has already
                                                        // been hidden and the reading screen requested.
                                                        break;
                                                    }
                                                }

                                                // A scan event is logged only for manually typed
                                                // codes. Reads that come from the scanner are not
                                                // logged at this point.
                                                if (m_manualReadAcceptButtonPressed)
                                                {
                                                    DBManager.GetInstance().RegisterLogScanEvent(ScanEventType.CUT_GROUND, CodesManager.CutPointCode_Ground, CodesManager.RequestCode_Ground_C, null, null, 1, 0, false);
                                                }
                                                // When the card lists shared cards,
                                                // CheckSharedGroundCards decides whether the cut may
                                                // go ahead. Otherwise the request code is copied
                                                // into RequestCode_Cut, the petitioner is taken from
                                                // the card, and the summary screen opens directly.
                                                if (!string.IsNullOrEmpty(cardC.SharedCards))
                                                {
                                                    CheckSharedGroundCards(cardC);
                                                }
                                                else
                                                {
                                                    CodesManager.RequestCode_Cut = CodesManager.RequestCode_Ground_C;
                                                    CodesManager.PetitionerId = cardC.CutRequester;
                                                    // Updates the stored petitioner and operator for
                                                    // this request code before the summary screen opens.
                                                    DBManager.GetInstance().UpdateCutPetitionerAndOperator(CodesManager.RequestCode_Ground_C);
                                                    WindowControl.IrAResumenTierras();
                                                    WindowControl.SetTimeOutTierras(3000); //3s para que aparezca
                                                }
                                            }
                                            else
                                            {
                                                Mensajes.mostrarError(18);
                                                ECod.Text = "";
                                                Control.Operation = (int)Operation.CUT_GROUND_CARD;
                                                Hide();
                                                WindowControl.IrAFlectGroundCards();
                                            }
                                        }
                                        else
                                        {
                                            Mensajes.mostrarError(1);
                                            Control.Operation = (int)Operation.CUT_GROUND_CARD;
                                            ECod.Text = "";
                                            Hide();
                                            WindowControl.IrAFlectGroundCards();
                                        }
                                    }
                                    else
                                    {
                                        // Status other than 2: the dialog result is not checked,
                                        // so the screen resets and reopens after any answer.
                                        string strHand = Validador.internationalization.TranslateString("ERROR");
                                        string strTextHand = Validador.internationalization.TranslateString("Err_StatusApplyGround");
                                        DialogResult dialogresultHand = FMensaje.Mostrar(strHand, strTextHand,
                                                                             MessageBoxButtons.OK,
                                                                             FMensaje.FMensajeIcon.Hand);

                                        ECod.Text = "";
                                        Control.Operation = (int)Operation.CUT_GROUND_CARD;
                                        Hide();
                                        WindowControl.IrAFlectGroundCards();
                                    }
                                }
                                else
                                {
                                    Mensajes.mostrarError(19);
                                    ECod.Text = "";
                                    Control.Operation = (int)Operation.CUT_GROUND_CARD;
                                    Hide();
                                    WindowControl.IrAFlectGroundCards();
                                }
                            }
                            else
                            {
                                Mensajes.mostrarError(1);
                                ECod.Text = "";
                                Control.Operation = (int)Operation.CUT_GROUND_CARD;
                                Hide();
                                WindowControl.IrAFlectGroundCards();
                            }
                            break;

                        // Uses RequestCode_Ground_D rather than RequestCode_Ground_C. Unlike the
                        // cut branch, this branch does no card lookup or download; it checks only
                        // that the code exists for the plant and leaves the status rules to
                        // CheckCutEndGroundCardsStatus.
                        case (int)Operation.LOCK_GROUND_CARD:
                            CodesManager.CardCode_Ground = ECod.Text.Trim();
                            CodesManager.RequestCode_Ground_D = CodesManager.GetCardCodeFromReadCardCode(readCode);
                            CodesManager.CutPointCode_Ground = CodesManager.GetCutPointCodeFromReadCardCode(readCode);

                            if (DBManager.GetInstance().ExistsCardCodeForCurrentPlant(CodesManager.RequestCode_Ground_D))
                            {
                                // Lock reads must start with "4".
                                if (CodesManager.CardCode_Ground.Substring(0, 1).Equals("4"))
                                {
                                    if (m_manualReadAcceptButtonPressed)
                                    {
                                        // Logs the lock scan for manual entry only, with the same
                                        // fixed trailing arguments as the other scan logs.
                                        DBManager.GetInstance().RegisterLogScanEvent(ScanEventType.LOCK_GROUND, CodesManager.CutPointCode_Ground, CodesManager.RequestCode_Ground_D, null, null, 1, 0, false);
                                    }
                                    // CheckCutEndGroundCardsStatus reads RequestCode_Ground_D, so
                                    // it must run after that field is assigned above.
                                    CheckCutEndGroundCardsStatus();
                                }
                                else
                                {
                                    Mensajes.mostrarError(18);
                                    ECod.Text = "";
                                    Control.Operation = (int)Operation.LOCK_GROUND_CARD;
                                    Hide();
                                    WindowControl.IrAFlectGroundCards();
                                }
                            }
                            else
                            {
                                // A code that is not known locally can still be handled online.
                                // With both signal strength and an internet connection, the server
                                // is asked to move the card to cut-and-locked under the current
                                // staff name and plate number; without them, error 1 is shown.
                                if (NetHelper.GetAndCheckSignalStrength() && NetHelper.CheckForInternetConnection())
                                {
                                    bool respuesta = NetHelper.WebService.UpdateAndStoleGroundCardsToCutAndLocked(CodesManager.CardCode_Ground, Validador.CurrentStaff.Name, Validador.CurrentStaff.PlateNumber);

                                    if (!respuesta)
                                    {
                                        string strHand = Validador.internationalization.TranslateString("ERROR");

                                        string strTextHand = Validador.internationalization.TranslateString("Err_StatusApplyGroundLock");
                                        DialogResult dialogresultHand = FMensaje.Mostrar(strHand, strTextHand,
                                                                             MessageBoxButtons.OK,
                                                                             FMensaje.FMensajeIcon.Hand);

                                        // The reset runs only when the message returns OK. Any
                                        // other result leaves the form as it is, with the code
                                        // still shown.
                                        if (dialogresultHand == DialogResult.OK)
                                        {
                                            ECod.Text = "";
                                            Control.Operation = (int)Operation.LOCK_GROUND_CARD;
                                            Hide();
                                            WindowControl.IrAFlectGroundCards();
                                        }
                                    }
                                    else
                                    {
                                        // The operation becomes LOCK_GROUND_CARD_ONLINE before
                                        // navigating, so the screens that follow see the online
                                        // variant instead of the local lock. The local status
                                        // checks are skipped on this path.
                                        Control.Operation = (int)Operation.LOCK_GROUND_CARD_ONLINE;
                                        CodesManager.RequestCode_Cut = CodesManager.RequestCode_Ground_D;
                                        WindowControl.IrAResumenTierras();
                                        WindowControl.SetTimeOutTierras(3000); //3s para que aparezca
                                    }
                                }
                                else
                                {
                                    Mensajes.mostrarError(1);
                                    Control.Operation = (int)Operation.LOCK_GROUND_CARD;
                                    ECod.Text = "";
                                    Hide();
                                    WindowControl.IrAFlectGroundCards();

                                }
                            }
                            break;

                        // Same pattern as the cut branch, including the download fallback and the
                        // "3" prefix, but the card must be in status 9. Status 10 gets its own
                        // already-removed message, and the ground-card flag is checked later in
                        // CheckGroundReplenishmentCardsStatus.
                        case (int)Operation.REMOVE_GROUND:
                            CodesManager.CardCode_Ground = ECod.Text.Trim();
                            CodesManager.RequestCode_Ground_C = CodesManager.GetCardCodeFromReadCardCode(readCode);
                            CodesManager.CutPointCode_Ground = CodesManager.GetCutPointCodeFromReadCardCode(readCode);
                            SicretPDAWS.PDACard cardCByteRemove = DBManager.GetInstance().GetCardByCodeAndPlant(CodesManager.RequestCode_Ground_C);

                            if (cardCByteRemove == null)
                            {
                                cardCByteRemove = TryToDownloadCard(CodesManager.RequestCode_Ground_C);
                            }

                            if (cardCByteRemove != null)
                            {

                                if (cardCByteRemove.Status == 9) //APLIQUETIERRA
                                {
                                    if (CodesManager.CardCode_Ground.Substring(0, 1).Equals("3"))
                                    {
                                        // As in the cut branch, the subordinate generation
                                        // permission is checked only when online.
                                        if (cardCByteRemove.IsSubordinateGeneration && NetHelper.CheckForInternetConnection())
                                        {
                                            if (!NetHelper.WebService.CanPutRemoveGroundOfSubordinateGeneration(cardCByteRemove.Id))
                                            {
                                                Mensajes.mostrarError(23);
                                                Control.Operation = (int)Operation.REMOVE_GROUND;
                                                ECod.Text = "";
                                                Hide();
                                                WindowControl.IrAFlectGroundCards();
                                                break;
                                            }
                                        }

                                        if (m_manualReadAcceptButtonPressed)
                                        {

                                            DBManager.GetInstance().RegisterLogScanEvent(ScanEventType.REMOVE_GROUND, CodesManager.CutPointCode_Ground, CodesManager.RequestCode_Ground_C, null, null, 1, 0, false);
                                        }
                                        // Re-reads the card from the local database by
                                        // RequestCode_Ground_C and applies the box and
                                        // confirmation rules.
                                        CheckGroundReplenishmentCardsStatus();
                                    }
                                    else
                                    {
                                        Mensajes.mostrarError(18);
                                        ECod.Text = "";
                                        Control.Operation = (int)Operation.REMOVE_GROUND;
                                        Hide();
                                        WindowControl.IrAFlectGroundCards();
                                    }
                                }
                                else if (cardCByteRemove.Status == 10)
                                {
                                    // Status 10 is reported as a ground that was already removed.
                                    // The screen resets only if the message returns OK.
                                    DialogResult dialogresultHand = FMensaje.Mostrar(Validador.internationalization.TranslateString("ERROR"), Validador.internationalization.TranslateString("Err_PreviouslyRemovedGround"), MessageBoxButtons.OK,
                                                                             FMensaje.FMensajeIcon.Hand);

                                    if (dialogresultHand == DialogResult.OK)
                                    {
                                        Control.Operation = (int)Operation.REMOVE_GROUND;
                                        ECod.Text = "";
                                        Hide();
                                        WindowControl.IrAFlectGroundCards();
                                    }
                                }
                                else
                                {
                                    // Any status other than 9 or 10 shows Err_StatusApplyGround,
                                    // and the screen resets after any answer.
                                    string strHand = Validador.internationalization.TranslateString("ERROR");

                                    string strTextHand = Validador.internationalization.TranslateString("Err_StatusApplyGround");
                                    DialogResult dialogresultHand = FMensaje.Mostrar(strHand, strTextHand,
                                                                         MessageBoxButtons.OK,
                                                                         FMensaje.FMensajeIcon.Hand);

                                    ECod.Text = "";
                                    Control.Operation = (int)Operation.REMOVE_GROUND;
                                    Hide();
                                    WindowControl.IrAFlectGroundCards();
                                }
                            }
                            else
                            {
                                Mensajes.mostrarError(1);
                                Control.Operation = (int)Operation.REMOVE_GROUND;
                                ECod.Text = "";
                                Hide();
                                WindowControl.IrAFlectGroundCards();
                            }
                            break;

                        // Mirrors the lock branch: there is a local existence check, then a "4"
                        // prefix check, then the status rules in CheckRemoveLockGroundCardsStatus.
                        // An unknown code is sent to the server when online.
                        case (int)Operation.REMOVE_LOCK_GROUND:
                            CodesManager.CardCode_Ground = ECod.Text.Trim();
                            CodesManager.RequestCode_Ground_D = CodesManager.GetCardCodeFromReadCardCode(readCode);
                            CodesManager.CutPointCode_Ground = CodesManager.GetCutPointCodeFromReadCardCode(readCode);

                            if (DBManager.GetInstance().ExistsCardCodeForCurrentPlant(CodesManager.RequestCode_Ground_D))
                            {
                                if (CodesManager.CardCode_Ground.Substring(0, 1).Equals("4"))
                                {
                                    if (m_manualReadAcceptButtonPressed)
                                    {
                                        DBManager.GetInstance().RegisterLogScanEvent(ScanEventType.UNLOCK_GROUND, CodesManager.CutPointCode_Ground, CodesManager.RequestCode_Ground_D, null, null, 1, 0, false);
                                    }
                                    CheckRemoveLockGroundCardsStatus();
                                }
                                else
                                {
                                    Mensajes.mostrarError(18);
                                    ECod.Text = "";
                                    Control.Operation = (int)Operation.REMOVE_LOCK_GROUND;
                                    Hide();
                                    WindowControl.IrAFlectGroundCards();
                                }
                            }
                            else
                            {
                                if (NetHelper.GetAndCheckSignalStrength() && NetHelper.CheckForInternetConnection())
                                {
                                    // Asks the server to move the card to
                                    // ground-ready-for-replenishment under the current staff.
                                    // Success switches the operation to REMOVE_LOCK_GROUND_ONLINE
                                    // and opens the summary screen without local status checks.
                                    bool respuesta = NetHelper.WebService.UpdateAndStoleGroundCardsToGroundReadyForReplenishment(CodesManager.CardCode_Ground, Validador.CurrentStaff.Name, Validador.CurrentStaff.PlateNumber);

                                    if (!respuesta)
                                    {
                                        string strHand = Validador.internationalization.TranslateString("ERROR");

                                        string strTextHand = Validador.internationalization.TranslateString("Err_RemoveLock");
                                        DialogResult dialogresultHand = FMensaje.Mostrar(strHand, strTextHand,
                                                                             MessageBoxButtons.OK,
                                                                             FMensaje.FMensajeIcon.Hand);

                                        if (dialogresultHand == DialogResult.OK)
                                        {
                                            Control.Operation = (int)Operation.REMOVE_LOCK_GROUND;
                                            ECod.Text = "";
                                            Hide();
                                            WindowControl.IrAFlectGroundCards();
                                        }
                                    }
                                    else
                                    {
                                        Control.Operation = (int)Operation.REMOVE_LOCK_GROUND_ONLINE;
                                        WindowControl.IrAResumenTierras();
                                        WindowControl.SetTimeOutTierras(3000); //3s para que aparezca
                                    }
                                }
                                else
                                {
                                    Mensajes.mostrarError(1);
                                    Control.Operation = (int)Operation.REMOVE_LOCK_GROUND;
                                    ECod.Text = "";
                                    Hide();
                                    WindowControl.IrAFlectGroundCards();

                                }
                            }
                            break;
                    }
                }
                catch (Exception ex)
                {
                    // Any exception in the branches above, including from server calls or a null
                    // staff or plant, is only logged. No message is shown and the form is not
                    // reset.
                    Logger.GetInstance().WriteErrorLog(ex, "FLectGroundCards-->ReadCode");
                }
            }
        }

        /// <summary>
        /// Fetches a single card by its request code from the server and stores it locally. It
        /// returns that card only if exactly one came back and the local insert succeeded;
        /// otherwise it returns null. It also refreshes three plant configuration values from the
        /// server as a side effect.
        /// </summary>
        private SicretPDAWS.PDACard TryToDownloadCard(string readCode)
        {
            SicretPDAWS.PDACard card = null;
            try
            {
                if (NetHelper.GetAndCheckSignalStrength() && NetHelper.CheckForInternetConnection())
                {
                    string[] cardCodes = new string[] { readCode };

                    // Card change sync is forced before the download request is sent.
                    SemaphoreThread.GetInstance().ForzeCardChangesSync();
                    SicretPDAWS.PDACutPointCardDownload cutPointCardDownload = new SicretPDAWS.PDACutPointCardDownload();
                    // The code is sent as a one-element array. The flag after the plant id is the
                    // negation of manual mode, so it is true for scanner reads and false for typed
                    // reads.
                    cutPointCardDownload = NetHelper.WebService.DownloadCardsToPDA(false, false, false, null, false, null, null, null, cardCodes, null, null, Logic.DeviceInfo.GetInstance(), Validador.CurrentStaff.Id, Validador.CurrentPlant.Id, true, !m_manualReadAcceptButtonPressed, null, false, false);
                    // A null response, a null card list, or any count other than one leaves card
                    // null. For example, two matches return null.
                    if (cutPointCardDownload != null && cutPointCardDownload.Cards != null && cutPointCardDownload.Cards.Length == 1)
                    {
                        card = cutPointCardDownload.Cards[0];
                        long[] ids = new long[] { card.Id };
                        // The result of the confirmation is not used. Only the insert result below
                        // decides whether the card is returned.
                        bool confirmedOK = NetHelper.WebService.ConfirmCards(ids);
                        bool downloaded = DBManager.GetInstance().InsertCutPointCardDownload(cutPointCardDownload);

                        // Three configuration entries are rebuilt from server answers. Each value
                        // is the answer's ToString, and all three are saved under "desktopConfig"
                        // for the current plant. A failure in any of these calls lands in the
                        // catch and returns null, even though the card was already inserted.
                        Configuration[] configuration = new Configuration[] { };
                        List<Configuration> listConfig = new List<Configuration>();
                        Configuration reqPetitionerConfig = new Configuration();
                        reqPetitionerConfig.Key = "RequireCutPetitionerRead";
                        reqPetitionerConfig.Value = NetHelper.WebService.RequirePetitionerRead(Validador.CurrentPlant).ToString();
                        listConfig.Add(reqPetitionerConfig);
                        Configuration redirectToMainPDA = new Configuration();
                        redirectToMainPDA.Key = "RedirectToMainFormTemporalReplenishmentPDA";
                        redirectToMainPDA.Value = NetHelper.WebService.RedirectToMainFormInTemporalReplenishment(Validador.CurrentPlant).ToString();
                        listConfig.Add(redirectToMainPDA);
                        Configuration replenishmentWindowsPDA = new Configuration();
                        replenishmentWindowsPDA.Key = "PDAReplenishmentWindows";
                        replenishmentWindowsPDA.Value = NetHelper.WebService.ShowReplenishmentWindows(Validador.CurrentPlant).ToString();
                        listConfig.Add(replenishmentWindowsPDA);
                        configuration = listConfig.ToArray();
                        DBManager.GetInstance().SaveConfigurations(configuration, "desktopConfig", Validador.CurrentPlant.Id);
                        // If the local insert reports failure, the card is dropped, so callers
                        // treat it as not found.
                        if (!downloaded)
                        {
                            card = null;
                        }
                    }
                }
                else
                {
                    card = null;
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged with this method's tag and the result is forced to null.
                Logger.GetInstance().WriteErrorLog(ex, "FLectGroundCards-->TryToDownloadCard");
                card = null;
            }


            return card;
        }

        /// <summary>
        /// Cancel goes through WindowControl to the main ground form rather than closing this form
        /// itself.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            WindowControl.IrAMainGroundForm();
        }

        /// <summary>
        /// The Edit button toggles between typing and scanning, depending on the current mode flag.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            if (!m_manualReadAcceptButtonPressed)
            {
                ManualInsertData();
            }
            else
            {
                AutomaticInsertData();
            }
        }

        /// <summary>
        /// Stops the scanner first so no scan arrives while typing. Then it unlocks the box, clears
        /// it, and shows the keyboard icon and the Accept button that submit the four digits.
        /// </summary>
        private void ManualInsertData()
        {
            barcodeScanner.Stop();
            m_manualReadAcceptButtonPressed = true;
            ECod.Text = "";
            ECod.ReadOnly = false;
            ECod.Focus();
            ShowKeyboard.Visible = true;
            btnAccept.Visible = true;

            LLectura2.Text = "Número Tarjeta (4 dígitos)";
        }

        /// <summary>
        /// Resets the box to read-only, hides the manual controls and only then restarts the
        /// scanner, so the next read lands in a cleared box.
        /// </summary>
        private void AutomaticInsertData()
        {
            m_manualReadAcceptButtonPressed = false;
            ECod.Text = "";
            ECod.ReadOnly = true;
            ECod.Focus();
            ShowKeyboard.Visible = false;
            btnAccept.Visible = false;
            barcodeScanner.Start();
            LLectura2.Text = "Tarjeta";

        }

        /// <summary>
        /// The Accept button is visible only in manual mode, so this handles typed sequences only.
        /// </summary>
        private void btnAccept_Click(object sender, EventArgs e)
        {
            CheckAction();
        }

        /// <summary>
        /// Turns a typed four-digit sequence into a full code and passes it to ReadCode. The
        /// sequence is looked up locally with GetCardBySequence. If the stored code ends in "0",
        /// the side digit is prefixed to the stored code: "3" for cut and remove-ground, "4" for
        /// lock and remove-lock. Otherwise the last character is replaced with a reprint code that
        /// the user enters. Any length other than four, or a missing card, shows an error and never
        /// reaches ReadCode.
        /// </summary>
        private void CheckAction()
        {
            if (string.IsNullOrEmpty(ECod.Text) || ECod.Text.Length != 4)
            {
                FMensaje.Mostrar(Validador.internationalization.TranslateString("Error"), Validador.internationalization.TranslateString("Err_CodeRequired"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
            }
            else
            {
                DBManager dbManager = DBManager.GetInstance();
                SicretPDAWS.PDACard card = new SicretPDAWS.PDACard();

                switch (Control.Operation)
                {
                    case (int)Operation.CUT_GROUND_CARD:
                        card = dbManager.GetCardBySequence(ECod.Text);
                        if (card != null && card.Code != null)
                        {
                            // check is the last character of the stored code. Because Length minus
                            // Length is 0, restOfString is everything before that character. For
                            // example, a stored "ABC2" gives check "2" and restOfString "ABC".
                            string check = card.Code.Substring(card.Code.Length - 1, 1);
                            string restOfString = card.Code.Substring(card.Code.Length - card.Code.Length, card.Code.Length - 1);

                            if (check.Equals("0"))
                            {
                                // A stored code ending in "0" is used whole. For example, "ABC0"
                                // becomes "3ABC0".
                                ReadCode("3" + card.Code);
                            }
                            else
                            {
                                // An empty reprint code means the dialog was not confirmed, and it
                                // is reported as a code that does not exist. Otherwise, for
                                // example, "ABC2" with reprint "5" becomes "3ABC5".
                                string reprintCode = SetManuallyReprintCode();
                                if (reprintCode.Equals(""))
                                {
                                    FMensaje.Mostrar(Validador.internationalization.TranslateString("Error"), Validador.internationalization.TranslateString("Err_CodeDoesNotExists"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                                }
                                else
                                {
                                    ReadCode("3" + restOfString + reprintCode);
                                }
                            }
                        }
                        else
                        {
                            FMensaje.Mostrar(Validador.internationalization.TranslateString("Error"), Validador.internationalization.TranslateString("Err_CodeDoesNotExists"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                        }
                        break;

                    case (int)Operation.LOCK_GROUND_CARD:
                        card = dbManager.GetCardBySequence(ECod.Text);
                        if (card != null && card.Code != null)
                        {
                            string check = card.Code.Substring(card.Code.Length - 1, 1);
                            string restOfString = card.Code.Substring(card.Code.Length - card.Code.Length, card.Code.Length - 1);

                            if (check.Equals("0"))
                            {
                                // The lock side uses the "4" prefix so that ReadCode's lock branch
                                // accepts it.
                                ReadCode("4" + card.Code);
                            }
                            else
                            {
                                string reprintCode = SetManuallyReprintCode();
                                if (reprintCode.Equals(""))
                                {
                                    FMensaje.Mostrar(Validador.internationalization.TranslateString("Error"), Validador.internationalization.TranslateString("Err_CodeDoesNotExists"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                                }
                                else
                                {
                                    ReadCode("4" + restOfString + reprintCode);
                                }
                            }

                        }
                        else
                        {
                            FMensaje.Mostrar(Validador.internationalization.TranslateString("Error"), Validador.internationalization.TranslateString("Err_CodeDoesNotExists"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                        }
                        break;

                    case (int)Operation.REMOVE_GROUND:
                        card = dbManager.GetCardBySequence(ECod.Text);
                        if (card != null && card.Code != null)
                        {
                            string check = card.Code.Substring(card.Code.Length - 1, 1);
                            string restOfString = card.Code.Substring(card.Code.Length - card.Code.Length, card.Code.Length - 1);

                            if (check.Equals("0"))
                            {
                                // Remove-ground shares the "3" prefix with cutting.
                                ReadCode("3" + card.Code);
                            }
                            else
                            {
                                string reprintCode = SetManuallyReprintCode();
                                if (reprintCode.Equals(""))
                                {
                                    FMensaje.Mostrar(Validador.internationalization.TranslateString("Error"), Validador.internationalization.TranslateString("Err_CodeDoesNotExists"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                                }
                                else
                                {
                                    ReadCode("3" + restOfString + reprintCode);
                                }
                            }
                        }
                        else
                        {
                            FMensaje.Mostrar(Validador.internationalization.TranslateString("Error"), Validador.internationalization.TranslateString("Err_CodeDoesNotExists"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                        }
                        break;

                    case (int)Operation.REMOVE_LOCK_GROUND:
                        card = dbManager.GetCardBySequence(ECod.Text);
                        if (card != null && card.Code != null)
                        {
                            string check = card.Code.Substring(card.Code.Length - 1, 1);
                            string restOfString = card.Code.Substring(card.Code.Length - card.Code.Length, card.Code.Length - 1);

                            if (check.Equals("0"))
                            {
                                // Remove-lock shares the "4" prefix with locking.
                                ReadCode("4" + card.Code);
                            }
                            else
                            {
                                string reprintCode = SetManuallyReprintCode();
                                if (reprintCode.Equals(""))
                                {
                                    FMensaje.Mostrar(Validador.internationalization.TranslateString("Error"), Validador.internationalization.TranslateString("Err_CodeDoesNotExists"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                                }
                                else
                                {
                                    ReadCode("4" + restOfString + reprintCode);
                                }
                            }
                        }
                        else
                        {
                            FMensaje.Mostrar(Validador.internationalization.TranslateString("Error"), Validador.internationalization.TranslateString("Err_CodeDoesNotExists"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                        }
                        break;
                }
            }
        }



        /// <summary>
        /// Opens the modal reprint-code dialog. On OK it returns the value left in
        /// CodesManager.ReprintCutCode; any other result returns an empty string, which callers
        /// treat as cancelled.
        /// </summary>
        private string SetManuallyReprintCode()
        {
            string reprintCode = "";
            DialogResult editResult = FManualReprintCodeCard.Mostrar();
            if (editResult == DialogResult.OK)
            {
                reprintCode = CodesManager.ReprintCutCode;
            }
            else if (editResult == DialogResult.Cancel)
            {
                reprintCode = "";
            }
            return reprintCode;
        }

        /// <summary>
        /// Removes the semaphore listener that inicializar adds. Activation and deactivation
        /// alternate, so each added handler is removed before the next one is added.
        /// </summary>
        public void Finalizar()
        {
            //Me desenregistro como listener
            SemaphoreThread.GetInstance().SemaphoreStatusChangedEvent -= new SemaphoreColorChanged(this.ReceiveEvent);
        }

        #region ILocalizable Members

        /// <summary>
        /// Called by SemaphoreThread when its status changes, and also directly by inicializar with
        /// the current status so the icon is right straight away.
        /// </summary>
        public void ReceiveEvent(SemaphoreStatus i)
        {
            Control.UpdateSemaphoreStatus(anmSemaphore, i);
        }

        /// <summary>
        /// Shows green and starts the animation when the form first loads. The real status is
        /// applied later, when inicializar runs on activation.
        /// </summary>
        private void FLectCodTColg_Load(object sender, EventArgs e)
        {
            Control.UpdateSemaphoreStatus(anmSemaphore, SemaphoreStatus.GREEN);
            anmSemaphore.StartAnimation();
        }
        #endregion

        /// <summary>
        /// Translates the title and both labels. inicializar later replaces LLectura2 with a
        /// card-side text when the operation is one of the four handled here.
        /// </summary>
        public void ApplyLocation()
        {
            this.Text = Validador.internationalization.TranslateString("Process_HangingCardReading");
            LLectura.Text = Validador.internationalization.TranslateString("Process_ProceedToBarcodeReading");
            LLectura2.Text = Validador.internationalization.TranslateString("Card");
        }


        /// <summary>
        /// Runs on every activation. inicializar may block until the background threads finish;
        /// only after that is the scanner fetched, its BarcodeScan event hooked, and the code box
        /// centred. Failures are logged with their message only.
        /// </summary>
        private void FLectCodTColg_Activated(object sender, EventArgs e)
        {
            try
            {
                inicializar();
                barcodeScanner = BarcodeScannerFacade.GetBarcodeScanner();
                barcodeScanner.BarcodeScan += new BarcodeScanner.BarcodeScanEventHandler(barcodeScanner_BarcodeScan);
                Redimension_FLectGroundCards(pnlMovileCenter, LLectura2, ECod);
            }
            catch (Exception ex)
            {
                Logger.GetInstance().WriteErrorLog("Error in FLectCodTColg_Activated: --> " + ex.Message);
            }
        }

        #region Redimensión
        /// <summary>
        /// Centres the text box vertically in the panel and puts the label 33 pixels higher. For
        /// example, a panel of height 98 and a box of height 26 give the box a Top of 49-13=36 and
        /// the label a Top of 49-33-13=3.
        /// </summary>
        private void Redimension_FLectGroundCards(Panel pnl, Label lbl, TextBox txt)
        {
            int height = pnl.Height;
            lbl.Top = (pnl.Height / 2) - 33 - (txt.Height / 2);
            txt.Top = (height / 2) - (txt.Height / 2);
        }
        #endregion
        /// <summary>
        /// Removes the semaphore listener and terminates the scanner each time the form loses
        /// focus. Errors are logged and otherwise ignored.
        /// </summary>
        private void FLectCodTColg_Deactivate(object sender, EventArgs e)
        {
            try
            {
                this.Finalizar();
                barcodeScanner.Terminate();
            }
            catch (Exception ex)
            {
                Logger.GetInstance().WriteErrorLog("Error in FLectCodTColg_Deactivate: --> " + ex.Message);
            }
        }

        #region DataReader
        /// <summary>
        /// Scanner data is trimmed before validation, so surrounding whitespace from the reader
        /// does not affect the leading-digit checks or CardCode_Ground.
        /// </summary>
        private void barcodeScanner_BarcodeScan(object sender, BarcodeScannerEventArgs e)
        {
            ReadCode(e.Data.Trim());
        }

        #endregion

        /// <summary>
        /// Prepares the screen on every activation. It resets to scanner mode and chooses the card
        /// image and prompt for the operation, then waits for background work and registers for
        /// semaphore updates. Operations other than the four handled here leave the images and
        /// label as they were.
        /// </summary>
        public void inicializar()
        {
            // The reset runs only while the soft keyboard is off, so an activation while the user
            // is typing keeps manual mode and the typed text up to this point.
            if (!inputSysKeyb.Enabled)
            {
                m_manualReadAcceptButtonPressed = false;
                ECod.Text = "";
                ECod.ReadOnly = true;
                ECod.Focus();
                btnAccept.Visible = false;
                ShowKeyboard.Visible = false;

                // Cut and remove-ground use the C card image and the TextBoxBodyC prompt. Lock and
                // remove-lock use the D card image and the TextBoxBodyD prompt.
                if (Control.Operation == (int)Operation.CUT_GROUND_CARD || Control.Operation == (int)Operation.REMOVE_GROUND)
                {
                    PBTarjC.Visible = true;
                    PBTarjD.Visible = false;
                    LLectura2.Text = Validador.internationalization.TranslateString("TextBoxBodyC");
                }
                else if (Control.Operation == (int)Operation.LOCK_GROUND_CARD /*Fin de corte*/ || Control.Operation == (int)Operation.REMOVE_LOCK_GROUND)
                {
                    PBTarjC.Visible = false;
                    PBTarjD.Visible = true;
                    LLectura2.Text = Validador.internationalization.TranslateString("TextBoxBodyD");
                }
            }

            // If the return thread is still running, its priority is set to Normal and the UI
            // thread polls every 1.5 seconds until it reports finished. The form does not respond
            // during the wait, and only the wait cursor shows it.
            if (!Control.ReturnThreadFinished)
            {
                Control.WaitCursor(true);

                try
                {
                    // A failure to change the priority shows only a debug message, and the wait
                    // still goes ahead.
                    Control.ReturnThread.Priority = System.Threading.ThreadPriority.Normal;
                }
                catch (Exception ex)
                {
                    Control.ShowDebugMessage(ex.Message);
                }

                while (!Control.ReturnThreadFinished)
                {
                    System.Threading.Thread.Sleep(1500);
                }

                Control.WaitCursor(false);
            }

            // The same blocking wait is repeated for the download thread, after the return thread
            // has finished.
            if (!Control.DownloadThreadFinished)
            {
                Control.WaitCursor(true);

                try
                {
                    Control.DownloadThread.Priority = System.Threading.ThreadPriority.Normal;
                }
                catch (Exception ex)
                {
                    Control.ShowDebugMessage(ex.Message);
                }

                while (!Control.DownloadThreadFinished)
                {
                    System.Threading.Thread.Sleep(1500);
                }

                Control.WaitCursor(false);
            }
            // The box is cleared again after the waits. The listener is added and the current
            // status pushed at once, so the icon does not depend on the next change event.
            ECod.Text = "";
            SemaphoreThread.GetInstance().SemaphoreStatusChangedEvent += new SemaphoreColorChanged(this.ReceiveEvent);
            ReceiveEvent(SemaphoreThread.GetInstance().SemaphoreStatus);
        }

        /// <summary>
        /// Flips the soft keyboard. Its state also decides whether inicializar resets the entry
        /// mode on the next activation.
        /// </summary>
        private void ShowKeyboard_Click(object sender, EventArgs e)
        {
            if (this.inputSysKeyb.Enabled == true)
                this.inputSysKeyb.Enabled = false;
            else
                this.inputSysKeyb.Enabled = true;
        }

        #region Ground Card Helper Methods

        /// <summary>
        /// Decides whether a cut may go ahead on a card that shares grounds with other cards. A
        /// local result of 0 means not all shared cards are in the database, and it shows an error.
        /// A result of 1 defers to the server when online, or to a user confirmation when offline.
        /// Any other local result goes straight to the summary screen. These error paths reopen the
        /// reading screen without clearing ECod, hiding the form or reassigning Control.Operation.
        /// </summary>
        private void CheckSharedGroundCards(SicretPDAWS.PDACard card)
        {
            int hasAllGroundsResult = 0;
            int areSharedCardsInDBResult = DBManager.GetInstance().AreAllSharedCardsCutOrPendingGroundsInDB(card);
            if (areSharedCardsInDBResult == 0) //es que no están todas las tarjetas en base de datos
            {
                DialogResult dialogresultHand;
                // The message depends on the card: a ground card whose cut point has grounds gets
                // the cut-point variant of the shared-ground error.
                if (card.GroundCard && card.HasCutPointWithGrounds)
                {
                    dialogresultHand = FMensaje.Mostrar(Validador.internationalization.TranslateString("ERROR"), Validador.internationalization.TranslateString("Err_StatusApplySharedGroundCutPoint"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                } else
                {
                    dialogresultHand = FMensaje.Mostrar(Validador.internationalization.TranslateString("ERROR"), Validador.internationalization.TranslateString("Err_StatusApplySharedGround"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                }
                WindowControl.IrAFlectGroundCards();
            }
            else if (areSharedCardsInDBResult == 1 && card != null)
            {
                try
                {
                    if (NetHelper.GetAndCheckSignalStrength() && NetHelper.CheckForInternetConnection())
                    {
                        hasAllGroundsResult = NetHelper.WebService.AreAllSharedCardsCutOrPendingGrounds(card.Id, Logic.DeviceInfo.GetInstance());
                        // A server answer of 2 lets the cut go ahead. An answer of 0 asks the user
                        // to continue as if offline. Any other value shows the shared-ground
                        // error.
                        if (hasAllGroundsResult == 2)
                        {
                            CodesManager.RequestCode_Cut = CodesManager.RequestCode_Ground_C;
                            CodesManager.PetitionerId = card.CutRequester;
                            DBManager.GetInstance().UpdateCutPetitionerAndOperator(CodesManager.RequestCode_Ground_C);
                            WindowControl.IrAResumenTierras();
                            WindowControl.SetTimeOutTierras(3000); //3s para que aparezca
                        }
                        else if (hasAllGroundsResult == 0)
                        {
                            RedirectGroundCutAction();
                        }
                        else
                        {
                            DialogResult dialogresultHand = FMensaje.Mostrar(Validador.internationalization.TranslateString("ERROR"), Validador.internationalization.TranslateString("Err_StatusApplySharedGround"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                            WindowControl.IrAFlectGroundCards();
                        }
                    }
                    else
                    {
                        // Without signal or connection, the user is asked whether to continue
                        // without confirming the shared cards.
                        RedirectGroundCutAction();
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions in the server branch are logged only, so the user sees no message
                    // and the screen does not change.
                    Logger.GetInstance().WriteErrorLog(ex, "FLectGroundCards-->CheckSharedGroundCards");
                }
            }
            else
            {
                CodesManager.RequestCode_Cut = CodesManager.RequestCode_Ground_C;
                CodesManager.PetitionerId = card.CutRequester;
                DBManager.GetInstance().UpdateCutPetitionerAndOperator(CodesManager.RequestCode_Ground_C);
                WindowControl.IrAResumenTierras();
                WindowControl.SetTimeOutTierras(3000); //3s para que aparezca
            }
        }

        /// <summary>
        /// Asks the user to confirm going ahead without a server check. On OK it opens the summary
        /// screen with the ground request code as the cut code, leaving CodesManager.PetitionerId
        /// as it was. On cancel it reopens the reading screen.
        /// </summary>
        private void RedirectGroundCutAction()
        {
            DialogResult dialogresultHand;
            dialogresultHand = FMensaje.Mostrar(Validador.internationalization.TranslateString("MSG_Info"), Validador.internationalization.TranslateString("ConfirmGroundWithoutConnection"),
                             MessageBoxButtons.OKCancel, FMensaje.FMensajeIcon.Question);
            if (dialogresultHand == DialogResult.OK)
            {
                CodesManager.RequestCode_Cut = CodesManager.RequestCode_Ground_C;
                DBManager.GetInstance().UpdateCutPetitionerAndOperator(CodesManager.RequestCode_Ground_C);
                WindowControl.IrAResumenTierras();
                WindowControl.SetTimeOutTierras(3000); //3s para que aparezca
            }
            else
            {
                WindowControl.IrAFlectGroundCards();
            }
        }

        /// <summary>
        /// Applies the lock rules to the D-side card stored in RequestCode_Ground_D. A missing card
        /// gives error 1 and a non-ground card gives error 19. The card must be in status 8, and it
        /// must not sit in an open box. The user then confirms before the summary screen opens with
        /// the card's petitioner.
        /// </summary>
        private void CheckCutEndGroundCardsStatus()
        {
            SicretPDAWS.PDACard cardD = DBManager.GetInstance().GetCardByCodeAndPlant(CodesManager.RequestCode_Ground_D);
            if (cardD != null)
            {
                if (cardD.GroundCard)
                {
                    if (cardD.Status == 8) //ResguardarTierra
                    {
                        DialogResult dialogresultHand;
                        // A card with a box id is checked against that box from the local
                        // database. An open box blocks the lock.
                        if (cardD.BoxId != null && DBManager.GetInstance().GetBoxById(Convert.ToInt32(cardD.BoxId)).Open)
                        {
                            dialogresultHand = FMensaje.Mostrar(Validador.internationalization.TranslateString("ERROR"), Validador.internationalization.TranslateString("CantLockByOpenBox"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                            if (dialogresultHand == DialogResult.OK)
                            {
                                ECod.Text = "";
                                Control.Operation = (int)Operation.LOCK_GROUND_CARD;
                                Hide();
                                WindowControl.IrAFlectGroundCards();
                            }
                        }
                        else
                        {
                            dialogresultHand = FMensaje.Mostrar(Validador.internationalization.TranslateString("MSG_Info"), Validador.internationalization.TranslateString("ConfirmGroundLock"),
                                                                 MessageBoxButtons.OKCancel, FMensaje.FMensajeIcon.Question);

                            if (dialogresultHand == DialogResult.OK)
                            {
                                CodesManager.RequestCode_Cut = CodesManager.RequestCode_Ground_D;
                                CodesManager.PetitionerId = cardD.CutRequester;
                                WindowControl.IrAResumenTierras();
                                WindowControl.SetTimeOutTierras(3000); //3s para que aparezca
                            }
                            else
                            {
                                // Declining the confirmation reopens the reading screen without
                                // hiding this form or clearing the code.
                                Control.Operation = (int)Operation.LOCK_GROUND_CARD;
                                WindowControl.IrAFlectGroundCards();
                            }
                        }
                    }
                    else
                    {
                        // Any status other than 8 shows Err_StatusApplyGroundLock. The screen
                        // resets only when the message returns OK.
                        string strHand = Validador.internationalization.TranslateString("ERROR");
                        string strTextHand = Validador.internationalization.TranslateString("Err_StatusApplyGroundLock");
                        DialogResult dialogresultHand = FMensaje.Mostrar(strHand, strTextHand,
                                                             MessageBoxButtons.OK,
                                                             FMensaje.FMensajeIcon.Hand);
                        if (dialogresultHand == DialogResult.OK)
                        {
                            ECod.Text = "";
                            Control.Operation = (int)Operation.LOCK_GROUND_CARD;
                            Hide();
                            WindowControl.IrAFlectGroundCards();
                        }
                    }
                }
                else
                {
                    Mensajes.mostrarError(19);
                    ECod.Text = "";
                    Control.Operation = (int)Operation.LOCK_GROUND_CARD;
                    Hide();
                    WindowControl.IrAFlectGroundCards();
                }
            }
            else
            {
                Mensajes.mostrarError(1);
                ECod.Text = "";
                Control.Operation = (int)Operation.LOCK_GROUND_CARD;
                Hide();
                WindowControl.IrAFlectGroundCards();
            }
        }

        /// <summary>
        /// Applies the remove-ground rules to the C-side card stored in RequestCode_Ground_C. The
        /// card must be a ground card in status 9. If it belongs to a box, every card in that box
        /// must be unlocked. The user then confirms, and the summary screen opens with the card's
        /// petitioner.
        /// </summary>
        private void CheckGroundReplenishmentCardsStatus()
        {
            SicretPDAWS.PDACard cardC = DBManager.GetInstance().GetCardByCodeAndPlant(CodesManager.RequestCode_Ground_C);
            if (cardC != null)
            {
                if (cardC.GroundCard)
                {
                    if (cardC.Status == 9) //ApliqueTierra
                    {
                        // A box that still has locked cards blocks the removal with
                        // CantRemoveGroundsByLockedBox. A card without a box id skips this check.
                        if (cardC.BoxId != null && !DBManager.GetInstance().GetBoxById(Convert.ToInt32(cardC.BoxId)).AreAllBoxCardUnlock)
                        {
                            DialogResult dialogresult = FMensaje.Mostrar(Validador.internationalization.TranslateString("ERROR"), Validador.internationalization.TranslateString("CantRemoveGroundsByLockedBox"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                            if (dialogresult == DialogResult.OK)
                            {
                                Control.Operation = (int)Operation.REMOVE_GROUND;
                                ECod.Text = "";
                                Hide();
                                WindowControl.IrAFlectGroundCards();
                            }
                        }
                        else
                        {
                            DialogResult dialogresult = FMensaje.Mostrar(Validador.internationalization.TranslateString("MSG_Info"), Validador.internationalization.TranslateString("Confirm_RemoveGround"), MessageBoxButtons.OKCancel, FMensaje.FMensajeIcon.Question);
                            if (dialogresult == DialogResult.OK)
                            {
                                CodesManager.RequestCode_Cut = CodesManager.RequestCode_Ground_C;
                                CodesManager.PetitionerId = cardC.CutRequester;
                                WindowControl.IrAResumenTierras();
                                WindowControl.SetTimeOutTierras(3000); //3s para que aparezca 
                            }
                            else
                            {
                                // Runs only when the worker did not confirm, so the reading screen
                                // is requested again.
                                Control.Operation = (int)Operation.REMOVE_GROUND;
                                WindowControl.IrAFlectGroundCards();
                            }
                        }
                    }
                    else
                    {
                        // Reached when the status is not 9. This re-reads the card locally, so a
                        // change since ReadCode's check is caught here.
                        DialogResult dialogresult = FMensaje.Mostrar(Validador.internationalization.TranslateString("ERROR"), Validador.internationalization.TranslateString("Err_RemoveGround"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                        if (dialogresult == DialogResult.OK)
                        {
                            Control.Operation = (int)Operation.REMOVE_GROUND;
                            ECod.Text = "";
                            Hide();
                            WindowControl.IrAFlectGroundCards();
                        }
                    }
                }
                else
                {
                    Mensajes.mostrarError(19);
                    ECod.Text = "";
                    Control.Operation = (int)Operation.REMOVE_GROUND;
                    Hide();
                    WindowControl.IrAFlectGroundCards();
                }
            }
            else
            {
                Mensajes.mostrarError(1);
                ECod.Text = "";
                Control.Operation = (int)Operation.REMOVE_GROUND;
                Hide();
                WindowControl.IrAFlectGroundCards();
            }
        }

        /// <summary>
        /// Applies the remove-lock rules to the D-side card. The card must be a ground card in
        /// status 10. Shared cards need either all shared grounds ready or a user confirmation
        /// before the summary screen opens; a card without shared cards goes straight there.
        /// </summary>
        private void CheckRemoveLockGroundCardsStatus()
        {
            SicretPDAWS.PDACard cardD = DBManager.GetInstance().GetCardByCodeAndPlant(CodesManager.RequestCode_Ground_D);
            if (cardD != null)
            {
                if (cardD.GroundCard)
                {
                    if (cardD.Status == 10) //GroundReadyForReplenishment
                    {
                        if (!string.IsNullOrEmpty(cardD.SharedCards))
                        {
                            // When every shared card is ready, the summary opens without asking.
                            // Otherwise the user may still confirm and go ahead.
                            if (AreAllSharedGroundCardsReadyForReplenishment(cardD))
                            {
                                CodesManager.PetitionerId = cardD.CutRequester;
                                WindowControl.IrAResumenTierras();
                                WindowControl.SetTimeOutTierras(3000); //3s para que aparezca  
                            }
                            else
                            {
                                DialogResult dialogresultHand = FMensaje.Mostrar(Validador.internationalization.TranslateString("MSG_Info"), Validador.internationalization.TranslateString("Confirm_RemoveGroundLock"),
                                                                     MessageBoxButtons.OKCancel, FMensaje.FMensajeIcon.Question);
                                if (dialogresultHand == DialogResult.OK)
                                {
                                    CodesManager.PetitionerId = cardD.CutRequester;
                                    WindowControl.IrAResumenTierras();
                                    WindowControl.SetTimeOutTierras(3000); //3s para que aparezca  
                                }
                                else
                                {
                                    Control.Operation = (int)Operation.REMOVE_LOCK_GROUND;
                                    WindowControl.IrAFlectGroundCards();
                                }
                            }
                        }
                        else
                        {
                            CodesManager.PetitionerId = cardD.CutRequester;
                            WindowControl.IrAResumenTierras();
                            WindowControl.SetTimeOutTierras(3000); //3s para que aparezca  
                        }
                    }
                    else
                    {
                        // A status other than 10 only shows Err_RemoveLock. The screen is not
                        // reset, so the read code stays in the box and the operation is unchanged.
                        DialogResult dialogresultHand = FMensaje.Mostrar(Validador.internationalization.TranslateString("ERROR"), Validador.internationalization.TranslateString("Err_RemoveLock"),
                                                             MessageBoxButtons.OK,
                                                             FMensaje.FMensajeIcon.Hand);
                    }
                }
                else
                {
                    Mensajes.mostrarError(19);
                    ECod.Text = "";
                    Control.Operation = (int)Operation.REMOVE_LOCK_GROUND;
                    Hide();
                    WindowControl.IrAFlectGroundCards();
                }
            }
            else
            {
                Mensajes.mostrarError(1);
                ECod.Text = "";
                Control.Operation = (int)Operation.REMOVE_LOCK_GROUND;
                Hide();
                WindowControl.IrAFlectGroundCards();
            }
        }

        /// <summary>
        /// Returns false only when the local database reports 0 (not all shared cards present), or
        /// when the local result is 1 and the server, if reachable, answers 1. Every other case
        /// returns true: other local results, no connection, any other server answer, and
        /// exceptions, which are logged.
        /// </summary>
        private bool AreAllSharedGroundCardsReadyForReplenishment(SicretPDAWS.PDACard card)
        {
            int hasAllGroundsResult = 0;
            int areSharedCardsInDBResult = DBManager.GetInstance().AreAllSharedCardsReplenishOrReadyForReplenishInDB(card);
            if (areSharedCardsInDBResult == 0) //es que no están todas las tarjetas en base de datos
            {
                return false;
            }
            else
            {
                if (areSharedCardsInDBResult == 1)
                {
                    try
                    {
                        // Without signal or connection, the local result of 1 is accepted as
                        // ready, and the method returns true.
                        if (NetHelper.GetAndCheckSignalStrength() && NetHelper.CheckForInternetConnection())
                        {
                            hasAllGroundsResult = NetHelper.WebService.AreAllSharedCardsReplenishOrReadyForReplenish(card.Id, Logic.DeviceInfo.GetInstance());
                            if (hasAllGroundsResult == 1)
                            {
                                return false;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.GetInstance().WriteErrorLog(ex, "CodesManager-->AreAllSharedCardsReplenishOrReadyForReplenish");
                    }
                }

                return true;
            }
        }
        #endregion
    }
}
