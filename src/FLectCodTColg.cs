/*
 * Runs the screen where a card barcode is read, either from the scanner or typed by hand as a
 * four-digit number, and sends the user to the next screen for the current Control.Operation. Each
 * activation runs inicializar, which blocks until the return and download threads finish,
 * subscribes to semaphore changes and then attaches the scanner's BarcodeScan event. Deactivation
 * removes both again. Scanned text goes straight to ReadCode. A typed number goes through
 * CheckAction, which rebuilds a full card code and passes it to ReadCode. The two paths share
 * m_manualReadAcceptButtonPressed, the static CodesManager fields and Control.Operation, which
 * ReadCode both reads and rewrites.
 */
using SICRET_PDA.Logic;
using SICRET_PDA.Modules.Barcoding;
using SICRET_PDA.SicretPDAWS;
using SICRET_PDA.DB;
using SICRET_PDA.Constants;
using SICRET_PDA.Model.Constants;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Media;

namespace SICRET_PDA
{

    /// <summary>
    /// Form that reads a card code and checks it against local data and the web service. Errors
    /// always end by clearing ECod and calling WindowControl.IrALectCodTColg, which brings the user
    /// back to reading.
    /// </summary>
    public class FLectCodTColg : Form, ILocalizable
    {
        /// <summary>
        /// Assigned from BarcodeScannerFacade in the Activated handler, so the Stop, Start and
        /// Terminate calls elsewhere depend on that handler having run first.
        /// </summary>
        private SICRET_PDA.Modules.Barcoding.BarcodeScanner barcodeScanner;

        private Label LLectura2;
        private Label LLectura;
        private PictureBox PBTarj;
        /// <summary>
        /// MaxLength 4 limits only what the user types; text that ReadCode assigns in code can be
        /// longer.
        /// </summary>
        public TextBox ECod;
        private Panel pnlFooter;
        private SC_Animator anmSemaphore;
        private System.ComponentModel.IContainer components;
        private SC_ImageButton btnCancel;
        private SC_ImageButton btnEdit;
        private SC_ImageButton btnAccept;
        private PictureBox ShowKeyboard;
        private Microsoft.WindowsCE.Forms.InputPanel inputSysKeyb;
        private System.Windows.Forms.Panel pnlFixOnTop;
        private System.Windows.Forms.Panel pnlFixOnBot;
        private System.Windows.Forms.Panel pnlMovileCenter;
        /// <summary>
        /// True while manual entry mode is on. btnEdit_Click reads it to toggle modes, ReadCode
        /// reads it to decide whether to log a scan event, and TryToDownloadCard passes its
        /// negation to the server.
        /// </summary>
        private bool m_manualReadAcceptButtonPressed;

        /// <summary>
        /// ApplyLocation must come after InitializeComponent because it writes to labels that
        /// InitializeComponent creates.
        /// </summary>
        public FLectCodTColg()
        {
            this.InitializeComponent();
            this.ApplyLocation();
        }

        /// <summary>
        /// Handler for SemaphoreStatusChangedEvent. inicializar also calls it directly so the icon
        /// shows the current status without waiting for the next change.
        /// </summary>
        public void ReceiveEvent(SemaphoreStatus i)
        {
            Control.UpdateSemaphoreStatus(this.anmSemaphore, i);
        }


        /// <summary>
        /// Called on every activation. The reset block runs only while the system input panel is
        /// disabled, so text typed with the soft keyboard survives a re-activation.
        /// </summary>
        public void inicializar()
        {
            if (inputSysKeyb.Enabled == false)
            {
                m_manualReadAcceptButtonPressed = false;
                ECod.Text = "";
                ECod.ReadOnly = true;
                ECod.Focus();
                btnAccept.Visible = false;
                ShowKeyboard.Visible = false;
                LLectura2.Text = Validador.internationalization.TranslateString("TextBoxBodyA");
            }

            #region codigo
            // Raises the return thread to normal priority and then polls every 1.5 s on the UI
            // thread until its finished flag is set. A failure to change the priority only shows a
            // debug message, and the wait goes on.
            if (Control.ReturnThreadFinished == false)
            {
                Control.WaitCursor(true);
                try
                {
                    Control.ReturnThread.Priority = System.Threading.ThreadPriority.Normal;
                }
                catch (Exception Ex)
                {
                    Control.ShowDebugMessage(Ex.Message);
                }
                // There is no upper bound on this loop; it exits only once the flag becomes true.
                while (Control.ReturnThreadFinished == false)
                {
                    System.Threading.Thread.Sleep(1500);
                }
                Control.WaitCursor(false);


            }
            // Same wait as above, for the download thread, so both background jobs are done before
            // any card lookup.
            if (Control.DownloadThreadFinished == false)
            {
                Control.WaitCursor(true);
                try
                {
                    Control.DownloadThread.Priority = System.Threading.ThreadPriority.Normal;
                }
                catch (Exception Ex)
                {
                    Control.ShowDebugMessage(Ex.Message);
                }
                while (Control.DownloadThreadFinished == false)
                {
                    System.Threading.Thread.Sleep(1500);
                }
                Control.WaitCursor(false);
            }
            if (inputSysKeyb.Enabled == false)
                ECod.Text = "";

            // One subscription is added per activation, and Finalizar removes it on Deactivate, so
            // each activate/deactivate pair stays balanced.
            SemaphoreThread.GetInstance().SemaphoreStatusChangedEvent += new SemaphoreColorChanged(this.ReceiveEvent);
            ReceiveEvent(SemaphoreThread.GetInstance().SemaphoreStatus);

            #endregion

        }


        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout for a 240x320 client area: a 125 px top panel, a 67 px button bar and a
        /// 30 px footer are docked, and pnlMovileCenter fills the rest (98 px). Because it is added
        /// first, it is docked last and gets the leftover space. btnAccept and ShowKeyboard start
        /// hidden and appear only in manual mode.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FLectCodTColg));
            this.LLectura2 = new System.Windows.Forms.Label();
            this.LLectura = new System.Windows.Forms.Label();
            this.PBTarj = new System.Windows.Forms.PictureBox();
            this.ECod = new System.Windows.Forms.TextBox();
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.ShowKeyboard = new System.Windows.Forms.PictureBox();
            this.anmSemaphore = new SICRET_PDA.SC_Animator(this.components);
            this.btnCancel = new SICRET_PDA.SC_ImageButton(this.components);
            this.btnEdit = new SICRET_PDA.SC_ImageButton(this.components);
            this.btnAccept = new SICRET_PDA.SC_ImageButton(this.components);
            this.inputSysKeyb = new Microsoft.WindowsCE.Forms.InputPanel();
            this.pnlFixOnTop = new System.Windows.Forms.Panel();
            this.pnlFixOnBot = new System.Windows.Forms.Panel();
            this.pnlMovileCenter = new System.Windows.Forms.Panel();
            this.pnlFooter.SuspendLayout();
            this.pnlFixOnTop.SuspendLayout();
            this.pnlFixOnBot.SuspendLayout();
            this.pnlMovileCenter.SuspendLayout();
            this.SuspendLayout();
            // 
            // LLectura2
            // 
            this.LLectura2.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.LLectura2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(90)))), ((int)(((byte)(34)))));
            this.LLectura2.Location = new System.Drawing.Point(21, 15);
            this.LLectura2.Name = "LLectura2";
            this.LLectura2.Size = new System.Drawing.Size(198, 20);
            this.LLectura2.Text = "Tarjeta";
            this.LLectura2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // LLectura
            // 
            this.LLectura.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.LLectura.ForeColor = System.Drawing.Color.White;
            this.LLectura.Location = new System.Drawing.Point(20, 70);
            this.LLectura.Name = "LLectura";
            this.LLectura.Size = new System.Drawing.Size(200, 45);
            this.LLectura.Text = "Proceda a la lectura del código de barras";
            this.LLectura.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // PBTarj
            // 
            this.PBTarj.Image = ((System.Drawing.Image)(resources.GetObject("PBTarj.Image")));
            this.PBTarj.Location = new System.Drawing.Point(95, 14);
            this.PBTarj.Name = "PBTarj";
            this.PBTarj.Size = new System.Drawing.Size(51, 51);
            this.PBTarj.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // ECod
            // 
            this.ECod.BackColor = System.Drawing.Color.White;
            this.ECod.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.ECod.ForeColor = System.Drawing.Color.Black;
            this.ECod.Location = new System.Drawing.Point(15, 65);
            this.ECod.MaxLength = 4;
            this.ECod.Multiline = true;
            this.ECod.Name = "ECod";
            this.ECod.ReadOnly = true;
            this.ECod.Size = new System.Drawing.Size(210, 26);
            this.ECod.TabIndex = 0;
            this.ECod.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // pnlFooter
            // 
            this.pnlFooter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            this.pnlFooter.Controls.Add(this.ShowKeyboard);
            this.pnlFooter.Controls.Add(this.anmSemaphore);
            this.pnlFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlFooter.Location = new System.Drawing.Point(0, 290);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Size = new System.Drawing.Size(240, 30);
            // 
            // ShowKeyboard
            // 
            this.ShowKeyboard.Image = ((System.Drawing.Image)(resources.GetObject("ShowKeyboard.Image")));
            this.ShowKeyboard.Location = new System.Drawing.Point(108, 3);
            this.ShowKeyboard.Name = "ShowKeyboard";
            this.ShowKeyboard.Size = new System.Drawing.Size(26, 18);
            this.ShowKeyboard.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.ShowKeyboard.Visible = false;
            this.ShowKeyboard.Click += new System.EventHandler(this.ShowKeyboard_Click);
            // 
            // anmSemaphore
            // 
            this.anmSemaphore.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            this.anmSemaphore.Bitmap = ((System.Drawing.Bitmap)(resources.GetObject("anmSemaphore.Bitmap")));
            this.anmSemaphore.ForeColor = System.Drawing.Color.White;
            this.anmSemaphore.Location = new System.Drawing.Point(210, 2);
            this.anmSemaphore.Name = "anmSemaphore";
            this.anmSemaphore.Size = new System.Drawing.Size(26, 26);
            this.anmSemaphore.TabIndex = 4;
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Gray;
            this.btnCancel.BorderColor = System.Drawing.Color.Black;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Image = ((System.Drawing.Image)(resources.GetObject("btnCancel.Image")));
            this.btnCancel.Location = new System.Drawing.Point(177, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.PressedBackColor = System.Drawing.Color.White;
            this.btnCancel.Size = new System.Drawing.Size(60, 60);
            this.btnCancel.TabIndex = 13;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.BackColor = System.Drawing.Color.Gray;
            this.btnEdit.BorderColor = System.Drawing.Color.Black;
            this.btnEdit.ForeColor = System.Drawing.Color.White;
            this.btnEdit.Image = ((System.Drawing.Image)(resources.GetObject("btnEdit.Image")));
            this.btnEdit.Location = new System.Drawing.Point(90, 3);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.PressedBackColor = System.Drawing.Color.White;
            this.btnEdit.Size = new System.Drawing.Size(60, 60);
            this.btnEdit.TabIndex = 24;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnAccept
            // 
            this.btnAccept.BackColor = System.Drawing.Color.Gray;
            this.btnAccept.BorderColor = System.Drawing.Color.Black;
            this.btnAccept.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnAccept.ForeColor = System.Drawing.Color.White;
            this.btnAccept.Image = ((System.Drawing.Image)(resources.GetObject("btnAccept.Image")));
            this.btnAccept.Location = new System.Drawing.Point(3, 3);
            this.btnAccept.Name = "btnAccept";
            this.btnAccept.PressedBackColor = System.Drawing.Color.White;
            this.btnAccept.Size = new System.Drawing.Size(60, 60);
            this.btnAccept.TabIndex = 23;
            this.btnAccept.Visible = false;
            this.btnAccept.Click += new System.EventHandler(this.btnAccept_Click);
            // 
            // pnlFixOnTop
            // 
            this.pnlFixOnTop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            this.pnlFixOnTop.Controls.Add(this.PBTarj);
            this.pnlFixOnTop.Controls.Add(this.LLectura);
            this.pnlFixOnTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFixOnTop.Location = new System.Drawing.Point(0, 0);
            this.pnlFixOnTop.Name = "pnlFixOnTop";
            this.pnlFixOnTop.Size = new System.Drawing.Size(240, 125);
            // 
            // pnlFixOnBot
            // 
            this.pnlFixOnBot.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            this.pnlFixOnBot.Controls.Add(this.btnAccept);
            this.pnlFixOnBot.Controls.Add(this.btnEdit);
            this.pnlFixOnBot.Controls.Add(this.btnCancel);
            this.pnlFixOnBot.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlFixOnBot.Location = new System.Drawing.Point(0, 223);
            this.pnlFixOnBot.Name = "pnlFixOnBot";
            this.pnlFixOnBot.Size = new System.Drawing.Size(240, 67);
            // 
            // pnlMovileCenter
            // 
            this.pnlMovileCenter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            this.pnlMovileCenter.Controls.Add(this.ECod);
            this.pnlMovileCenter.Controls.Add(this.LLectura2);
            this.pnlMovileCenter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMovileCenter.Location = new System.Drawing.Point(0, 125);
            this.pnlMovileCenter.Name = "pnlMovileCenter";
            this.pnlMovileCenter.Size = new System.Drawing.Size(240, 98);
            // 
            // FLectCodTColg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.pnlMovileCenter);
            this.Controls.Add(this.pnlFixOnBot);
            this.Controls.Add(this.pnlFixOnTop);
            this.Controls.Add(this.pnlFooter);
            this.KeyPreview = true;
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "FLectCodTColg";
            this.Text = "Tarjeta colgada";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Deactivate += new System.EventHandler(this.FLectCodTColg_Deactivate);
            this.Load += new System.EventHandler(this.FLectCodTColg_Load);
            this.Activated += new System.EventHandler(this.FLectCodTColg_Activated);
            this.pnlFooter.ResumeLayout(false);
            this.pnlFixOnTop.ResumeLayout(false);
            this.pnlFixOnBot.ResumeLayout(false);
            this.pnlMovileCenter.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Shows the code and then dispatches on Control.Operation. An empty string does nothing,
        /// and an operation with no case here falls through with no action. Any exception is
        /// logged, a generic error is shown and the screen restarts.
        /// </summary>
        private void ReadCode(string readCode)
        {
            try
            {
                this.ECod.Text = readCode;
                if (readCode.Length > 0)
                {
                    switch (Control.Operation)
                    {
                        // Replenishment derives the request code and the cut point code from the
                        // read code and finds the card locally or by download. Checks run in this
                        // order: ground card, subordinate generation, card body, CanReplenish,
                        // alternative cut point. Any failed check restores REPLENISHMENT and
                        // restarts reading.
                        case (int)Operation.REPLENISHMENT: //------------------------------REPLENISHMENT-------------------
                            CodesManager.CardCode_Replenishment = ECod.Text.Trim();
                            CodesManager.RequestCode_Replenishment=CodesManager.GetCardCodeFromReadCardCode(readCode);
                            CodesManager.CutPointCode_Replenishment = CodesManager.GetCutPointCodeFromReadCardCode(ECod.Text.Trim());
                            // Se comprueba además la existencia de la tarjeta en caso de no existir registros
                            PDACard card = DBManager.GetInstance().GetCardByCodeAndPlant(CodesManager.RequestCode_Replenishment);
                            // A local miss falls back to the server; a null result from both
                            // sources leads to the LIKE search further down.
                            if(card == null)
                            {
                                card = TryToDownloadCard(CodesManager.RequestCode_Replenishment);
                            }
                            if (card != null)
                            {
                                // Ground cards are rejected with message 22 without running any of
                                // the later checks.
                                if (!card.GroundCard)
                                {
                                    // Subordinate generations need the server check. If it fails,
                                    // message 21 is shown and the break skips every remaining step
                                    // in this case.
                                    if (card.IsSubordinateGeneration)
                                    {
                                        bool check = ChecksForSubordinateGenerations(card.Id);
                                        if (!check)
                                        {
                                            Mensajes.mostrarError(21);
                                            ECod.Text = "";
                                            WindowControl.IrALectCodTColg();
                                            break;
                                        }
                                    }
                            
                                    // The read code must carry the CUT body; otherwise message 9
                                    // is shown.
                                    if(CodesManager.CheckCardBody(ECod.Text.Trim(),CardBody.CUT))
                                    {
                                        if (CodesManager.CanReplenish(CodesManager.RequestCode_Replenishment, card))
                                        {
                                            // For a card with an alternative cut point, the user
                                            // confirms. OK sets AlternativeCP and switches the
                                            // operation to ALTERNATIVE_CUTPOINT_REPLENISHMENT.
                                            // Cancel puts back REPLENISHMENT and restarts without
                                            // navigating onward.
                                            if (!string.IsNullOrEmpty(card.AlternativeCutPoint))
                                            {
                                                CodesManager.AlternativeCutPointCode_Replenishment = card.AlternativeCutPoint;
                                                string message = "El corte se ha realizado con el Punto de Corte Alternativo:" + card.AlternativeCutPoint + ". ¿Desea continuar?";
                                                DialogResult answer = FMensaje.Mostrar(Validador.internationalization.TranslateString("Process_Alternative_Switch"), Validador.internationalization.TranslateString(message), MessageBoxButtons.OKCancel, FMensaje.FMensajeIcon.Question);
                                                
                                                if (answer == DialogResult.OK)
                                                {
                                                    CodesManager.AlternativeCP = true;
                                                    Control.Operation = (int)Operation.ALTERNATIVE_CUTPOINT_REPLENISHMENT;
                                                }else
                                                {
                                                    Control.Operation = (int)Operation.REPLENISHMENT;
                                                    this.ECod.Text = "";
                                                    WindowControl.IrALectCodTColg();
                                                    break;
                                                }
                                            }

                                            // Manually assigned cards, general or dropbox (kept as
                                            // temporally replenished or temporally locked), go to
                                            // the highlights window only when
                                            // RedirectTemporalReplenishCardToFinish is set. Every
                                            // other card goes to the cut point reading screen.
                                            if ((card.Status == (int)PDACard.CardStatus.TEMPORALLY_REPLENISHED ||
                                                card.Status == (int)PDACard.CardStatus.TEMPLOCKED) 
                                                && CodesManager.RedirectTemporalReplenishCardToFinish)
                                            {
                                                Control.ShowReplenishmentHighlightsWindow();
                                            }
                                            else
                                            {
                                                WindowControl.IrAFLecCodTP();
                                            }
                                            // Cleared after navigating, so the field is empty when
                                            // this form is activated again.
                                            this.ECod.Text = "";
                                            // Only manual entries are written as scan events here,
                                            // with ReadType.CUTPOINT and ManualCPReasons.NONE.
                                            // Scanned reads are not logged in this method.
                                            if (m_manualReadAcceptButtonPressed)
                                            {
                                                DBManager.GetInstance().RegisterLogScanEvent(ScanEventType.CARD_REPLENISHMENT, CodesManager.CutPointCode_Replenishment,
                                                    CodesManager.RequestCode_Replenishment, null, null, ReadType.CUTPOINT, ManualCPReasons.NONE, false);
                                            }
                                        }
                                        else
                                        {
                                            // This branch shows no message of its own before
                                            // restoring REPLENISHMENT and restarting.
                                            Control.Operation = (int)Operation.REPLENISHMENT;
                                            this.ECod.Text = "";
                                            WindowControl.IrALectCodTColg();
                                        }
                                    }else
                                    {
                                        Mensajes.mostrarError(9);
                                        Control.Operation = (int)Operation.REPLENISHMENT;
                                        this.ECod.Text = "";
                                        WindowControl.IrALectCodTColg();
                                    }
                                }
                                else
                                {
                                    Mensajes.mostrarError(22);
                                    Control.Operation = (int)Operation.REPLENISHMENT;
                                    this.ECod.Text = "";
                                    WindowControl.IrALectCodTColg();
                                }
                            }
                            else
                            {
                                // Counts cards whose trimmed code equals the request code with its
                                // last character replaced by any single character, with single
                                // quotes doubled. For example, request "12345" gives the pattern
                                // '1234_', which matches "12340" and "12349". An empty request
                                // code throws here and ends in the catch block.
                                string query = "SELECT count(1) " +
                                    "FROM Card " +
                                    "WHERE rtrim(code) LIKE '" + CodesManager.RequestCode_Replenishment.Substring(0, CodesManager.RequestCode_Replenishment.Length - 1).Replace("'", "''") + "_'";
                                int cardCodesLikeCount = DBManager.GetInstance().ExecuteScalar(query);

                                // Exactly one near match means the card exists under a different
                                // last character, so WrongVersionReprintCode is shown. Zero
                                // matches or more than one give message 1.
                                if (cardCodesLikeCount == 1)
                                {
                                    FMensaje.Mostrar(Validador.internationalization.TranslateString("ERROR"), Validador.internationalization.TranslateString("WrongVersionReprintCode"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                                    Control.Operation = (int)Operation.REPLENISHMENT;
                                    this.ECod.Text = "";
                                    WindowControl.IrALectCodTColg();
                                }
                                else
                                {
                                    Mensajes.mostrarError(1);
                                    Control.Operation = (int)Operation.REPLENISHMENT;
                                    this.ECod.Text = "";
                                    WindowControl.IrALectCodTColg();
                                }
                            }
                        break;
                    // Temporal replenishment accepts only the card held in TempRepActualCardCode;
                    // any other card gives message 5. Unlike replenishment, this path has no
                    // download fallback, so retrievedCard comes only from the local database.
                    case (int)Operation.TEMPORAL_REPLENISHMENT: //
                        string requestCode = CodesManager.GetCardCodeFromReadCardCode(readCode);
                        if (requestCode.Equals(CodesManager.TempRepActualCardCode))
                        {
                            CodesManager.CardCode_Replenishment = ECod.Text.Trim();
                            PDACard retrievedCard=DBManager.GetInstance().GetCardByCodeAndPlant(requestCode);
                            CodesManager.RequestCode_Replenishment = requestCode;
                            CardBody cardBodyType=CardBody.CUT;


                            // A wrong body gives message 13. A CheckCardExists failure restarts
                            // silently, with no message in this method.
                            if (CodesManager.CheckCardBody(readCode, cardBodyType))
                            {

                                if (CodesManager.CheckCardExists(requestCode))
                                {
                                    this.ECod.Text = "";
                                    // Stored before CanReplenish runs, so it is updated even when
                                    // replenishment is refused.
                                    CodesManager.TempRepCutPointCode = CodesManager.GetCutPointCodeFromReadCardCode(readCode);
                                    if (CodesManager.CanReplenish(requestCode,retrievedCard))
                                    {
                                        // On success, navigation goes to IrALectCodTPC, and manual
                                        // entries are logged as CARD_TEMPORAL scan events.
                                        WindowControl.IrALectCodTPC();
                                        if (m_manualReadAcceptButtonPressed)
                                        {
                                            DBManager.GetInstance().RegisterLogScanEvent(ScanEventType.CARD_TEMPORAL, CodesManager.TempRepCutPointCode,
                                                requestCode, null, null, ReadType.CUTPOINT, ManualCPReasons.NONE, false);
                                        }
                                    }
                                    else
                                    {
                                        Control.Operation = (int)Operation.TEMPORAL_REPLENISHMENT;
                                        WindowControl.IrALectCodTColg();
                                        this.ECod.Text = "";
                                    }
                                }
                                else
                                {
                                    this.ECod.Text = "";
                                    WindowControl.IrALectCodTColg();
                                }
                            }
                            else
                            {
                                Mensajes.mostrarError(13);
                                this.ECod.Text = "";
                                WindowControl.IrALectCodTColg();
                            }
                        }
                        else
                        {
                            Mensajes.mostrarError(5);
                            this.ECod.Text = "";
                            WindowControl.IrALectCodTColg();
                        }
                        break;
                    // Subordinate box cards check the CUT body first and then require the card
                    // code to equal CodesManager.BoxCardCode. The full read code goes to the
                    // server. A server failure moves on to IrAFLecCodTP rather than restarting
                    // this screen.
                    case (int)Operation.TEMPORAL_REPLENISHMENT_SUBORDINATE:
                         string boxCode = CodesManager.GetCardCodeFromReadCardCode(readCode);


                        if (CodesManager.CheckCardBody(readCode, CardBody.CUT))
                        {
                            if (boxCode.Equals(CodesManager.BoxCardCode))
                            {
                                CodesManager.CardCode_Replenishment = ECod.Text.Trim();

                                if (this.TemporalReplenishSubordinatedGenBoxCard(readCode))
                                {
                                    FMensaje.Mostrar(Validador.internationalization.TranslateString("MSG_Info"), Validador.internationalization.TranslateString("SubordinatedGenBoxCardTemporalRepSuccess"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.OK);
                                    WindowControl.IrAPantallaSubordinados();
                                }
                                else
                                {
                                    FMensaje.Mostrar(Validador.internationalization.TranslateString("ERROR"), Validador.internationalization.TranslateString("SubordinatedGenBoxCardCutFail"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                                    WindowControl.IrAFLecCodTP();
                                }
                            }
                            else
                            {
                                Mensajes.mostrarError(5);
                                this.ECod.Text = "";
                                WindowControl.IrALectCodTColg();
                            }
                        }
                        else
                        {
                            FMensaje.Mostrar(Validador.internationalization.TranslateString("ERROR"), Validador.internationalization.TranslateString("BodyIncorrect"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                            this.ECod.Text = "";
                            WindowControl.IrALectCodTColg();
                        }

                        break;

                    }



                }
            }
            catch (Exception ex)
            {
                // Every error in the three cases ends here. It logs only the message text and
                // returns the user to the reading screen.
                Logger.GetInstance().WriteErrorLog("Error in FLectCodTColg: ReadCode --> " + ex.Message);
                FMensaje.Mostrar(Validador.internationalization.TranslateString("Error"), Validador.internationalization.TranslateString("BasicErrorMessage"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                this.ECod.Text = "";
                WindowControl.IrALectCodTColg();
            }

        }


        /// <summary>
        /// Cancel goes back either to the subordinates screen or to the isolations screen,
        /// depending on CodesManager.RedirectToSubordinatedForm.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (CodesManager.RedirectToSubordinatedForm)
            {
                WindowControl.IrAPantallaSubordinados();
            }
            else
            {
                WindowControl.IrAPantallaAislamientos();
            }
        }


        /// <summary>
        /// Returns the server's verdict when the signal and the connection both pass. Offline, the
        /// user decides: Yes continues and No blocks. An exception logs the error and returns
        /// false, which blocks the replenishment.
        /// </summary>
        private bool ChecksForSubordinateGenerations(long cardId)
        {
            try
            {
                if (NetHelper.GetAndCheckSignalStrength() &&
                            NetHelper.CheckForInternetConnection())
                {
                    if(NetHelper.WebService.REETBoxesOfSubordinateGenerationInCorrectStatus(cardId))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    DialogResult answer = FMensaje.Mostrar(Validador.internationalization.TranslateString("MSG_Alert"),
                    Validador.internationalization.TranslateString("CantCheckBoxStatusOfSubordinateGenerations"), MessageBoxButtons.YesNo, FMensaje.FMensajeIcon.Question);

                    if (answer == DialogResult.Yes)
                        return true;
                    else
                        return false;
                }
            }
            catch (Exception ex)
            {
                Logger.GetInstance().WriteErrorLog(ex, "FLectTColg --> ChecksForSubordinateGenerations");
                return false;
            }
        }

        /// <summary>
        /// The edit button toggles between the two input modes, based on the current value of
        /// m_manualReadAcceptButtonPressed.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            if(!m_manualReadAcceptButtonPressed)
            {
                ManualInsertData();
            }else
            {
                AutomaticInsertData();
            }
        }

        /// <summary>
        /// Stops the scanner so that scans cannot call ReadCode while the user types. It then makes
        /// ECod editable and shows Accept and the keyboard icon.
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
        /// Reverses ManualInsertData and restarts the scanner. The label text is reset to the fixed
        /// word "Tarjeta".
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

        private void btnAccept_Click(object sender, EventArgs e)
        {
            CheckAction();
        }

        /// <summary>
        /// Handles a typed entry, which must be exactly four characters. Exceptions are only
        /// logged, so the user sees no message on failure.
        /// </summary>
        private void CheckAction()
        {
            try
            {
                if (string.IsNullOrEmpty(ECod.Text) || ECod.Text.Length != 4)
                {
                    FMensaje.Mostrar(Validador.internationalization.TranslateString("Error"),
                        Validador.internationalization.TranslateString("Err_CodeRequired"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                }
                else
                {
                    DBManager db = DBManager.GetInstance();
                    switch (Control.Operation)
                    {
                        case (int)Operation.REPLENISHMENT:
                        case (int)Operation.TEMPORAL_REPLENISHMENT:
                            // Replenishment and temporal replenishment both look the card up by
                            // its sequence number and hand a rebuilt code to ReadCode, which then
                            // runs its own checks for the current operation.
                            PDACard card = db.GetCardBySequence(ECod.Text);
                            if (card != null && card.Code != null)
                            {
                                // c is the card code's last character. code is everything before
                                // it, since Length - Length is 0. For example, "12342" gives c =
                                // "2" and code = "1234".
                                string c = card.Code.Substring(card.Code.Length - 1, 1);
                                string code = card.Code.Substring(card.Code.Length - card.Code.Length, card.Code.Length - 1);
                                if (c.Equals("0"))
                                {
                                    // A last character of "0" uses the stored code unchanged, so
                                    // "12340" is passed on as "112340".
                                    ReadCode("1" + card.Code);
                                }
                                else
                                {
                                    // Any other last character asks the user for the reprint code.
                                    // If the user enters "7" for "12342", ReadCode gets "1" +
                                    // "1234" + "7" = "112347". An empty answer reports that the
                                    // code does not exist.
                                    string res = SetManuallyReprintCode();
                                    if (res.Equals(""))
                                    {
                                        FMensaje.Mostrar(Validador.internationalization.TranslateString("Error"),
                                            Validador.internationalization.TranslateString("Err_CodeDoesNotExists"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                                    }
                                    else
                                    {
                                        ReadCode("1" + code + res);
                                    }
                                }

                            }
                            else
                            {
                                FMensaje.Mostrar(Validador.internationalization.TranslateString("Error"),
                                    Validador.internationalization.TranslateString("Err_CodeDoesNotExists"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                            }
                            break;

                        // Unlike ReadCode, this case skips the body check, passes boxCode rather
                        // than the typed text to the server, and restarts this screen on failure.
                        case (int)Operation.TEMPORAL_REPLENISHMENT_SUBORDINATE:
                            string boxCode = CodesManager.GetCardCodeFromReadCardCode(ECod.Text);
                            if (boxCode.Equals(CodesManager.BoxCardCode))
                            {
                                CodesManager.CardCode_Replenishment = ECod.Text.Trim();

                                if (this.TemporalReplenishSubordinatedGenBoxCard(boxCode))
                                {
                                    FMensaje.Mostrar(Validador.internationalization.TranslateString("MSG_Info"), Validador.internationalization.TranslateString("SubordinatedGenBoxCardTemporalRepSuccess"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.OK);
                                    WindowControl.IrAPantallaSubordinados();
                                }
                                else
                                {
                                    FMensaje.Mostrar(Validador.internationalization.TranslateString("ERROR"), Validador.internationalization.TranslateString("SubordinatedGenBoxCardCutFail"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                                    this.ECod.Text = "";
                                    WindowControl.IrALectCodTColg();
                                }
                            }
                            else
                            {
                                Mensajes.mostrarError(5);
                                this.ECod.Text = "";
                                WindowControl.IrALectCodTColg();
                            }
                            break;

                    }
                }
            }
            catch (Exception ex)
            {
                Logger.GetInstance().WriteErrorLog("Error in FLectCodTColg. CheckAction: --> " + ex.Message);
            }
        }

        /// <summary>
        /// Returns CodesManager.ReprintCutCode only when the dialog ends with OK. Cancel and every
        /// other result give "", which the caller treats as no code.
        /// </summary>
        private string SetManuallyReprintCode()
        {
            string res = "";
            DialogResult result = FManualReprintCodeCard.Mostrar();
            if (result == DialogResult.OK)
            {
                res = CodesManager.ReprintCutCode;
            }
            else if (result == DialogResult.Cancel)
            {
                res = "";
            }
            return res;
        }

        /// <summary>
        /// Needs both a signal and an internet connection; otherwise it returns null. It first
        /// forces the card change sync and then asks the server for just this one code. The
        /// argument after the plant id is true for scanner reads and false for manual entries.
        /// </summary>
        private PDACard TryToDownloadCard(string readCode)
        {
            PDACard res = null;
            try
            {
                if (NetHelper.GetAndCheckSignalStrength() && NetHelper.CheckForInternetConnection() )
                {
                    string[] requestedCardList = { readCode };

                    // Forzamos tareas de segundo plano
                    SemaphoreThread.GetInstance().ForzeCardChangesSync();

                    PDADeviceInfo deviceInfo = DeviceInfo.GetInstance();
                    PDACutPointCardDownload cutPointCardsInfo = new PDACutPointCardDownload();
                    cutPointCardsInfo = NetHelper.WebService.DownloadCardsToPDA(false, false, false, null, false, null, null, null, requestedCardList,
                        null, null, deviceInfo, Validador.CurrentStaff.Id, Validador.CurrentPlant.Id, true,
                        !m_manualReadAcceptButtonPressed,
                        null, false, false );


                    // Cartulina leída + Tarjeta suspendida
                    if (cutPointCardsInfo != null && cutPointCardsInfo.Cards != null && cutPointCardsInfo.Cards.Length == 1)
                    {
                        // A result is accepted only when exactly one card comes back. The card is
                        // confirmed to the server and then stored locally.
                        res = cutPointCardsInfo.Cards[0];
                        long[] cardList = { res.Id };
                        bool result = NetHelper.WebService.ConfirmCards(cardList);
                        bool insert = DBManager.GetInstance().InsertCutPointCardDownload(cutPointCardsInfo);

                        // Persistencia de algunas configuraciones necesarias
                        Configuration[] arrayConfigurations = new Configuration[] { };
                        // Three plant settings are fetched from the web service and saved under
                        // "desktopConfig" for the current plant. This happens before the insert
                        // result is checked, so the settings persist even when the card is then
                        // discarded.
                        List<Configuration> listConf = new List<Configuration>();
                        Configuration configurationEntry = new Configuration();
                        configurationEntry.Key = "RequireCutPetitionerRead";
                        configurationEntry.Value = NetHelper.WebService.RequirePetitionerRead(Validador.CurrentPlant).ToString();
                        listConf.Add(configurationEntry);

                        configurationEntry = new Configuration();
                        configurationEntry.Key = "RedirectToMainFormTemporalReplenishmentPDA";
                        configurationEntry.Value = NetHelper.WebService.RedirectToMainFormInTemporalReplenishment(Validador.CurrentPlant).ToString();
                        listConf.Add(configurationEntry);

                        configurationEntry = new Configuration();
                        configurationEntry.Key = "PDAReplenishmentWindows";
                        configurationEntry.Value = NetHelper.WebService.ShowReplenishmentWindows(Validador.CurrentPlant).ToString();
                        listConf.Add(configurationEntry);

                        arrayConfigurations = listConf.ToArray();


                        DBManager.GetInstance().SaveConfigurations(arrayConfigurations, "desktopConfig", Validador.CurrentPlant.Id);

                        // A failed local insert turns the result into null, so ReadCode treats the
                        // card as not found.
                        if (!insert)
                        {
                            res = null;
                        }
                    }
                }else
                {
                    res = null;
                }
            }
            catch(Exception exc)
            {
                Logger.GetInstance().WriteErrorLog(exc, "FLectCodTColg-->TryToDownloadCard");
                // Any exception, from the network or the database, gives null, which also leads to
                // the not-found branch.
                res = null;
            }
            return res;
        }
        /// <summary>
        /// Builds a new delegate to remove the subscription. Delegates compare by target and
        /// method, so this removes the one that inicializar added, and it does nothing if there is
        /// none.
        /// </summary>
        public void Finalizar()
        {
            try
            {
                SemaphoreThread.GetInstance().SemaphoreStatusChangedEvent -= new SemaphoreColorChanged(this.ReceiveEvent);
            }
            catch (Exception e)
            {
                Logger.GetInstance().WriteErrorLog("Error in FLectTColg. finalizar(): --> " + e.Message);
            }
        }
        /// <summary>
        /// Shows green and starts the animation once at load. inicializar replaces this with the
        /// real status when the form is activated.
        /// </summary>
        private void FLectCodTColg_Load(object sender, EventArgs e)
        {
            try
            {
                Control.UpdateSemaphoreStatus(this.anmSemaphore, SemaphoreStatus.GREEN);
                this.anmSemaphore.StartAnimation();
            }
            catch (Exception ex)
            {
                Logger.GetInstance().WriteErrorLog("Error in FLectCodTColg_Load: --> " + ex.Message);
            }
        }

        /// <summary>
        /// Método que inserta los textos relativos al idioma escogido
        /// </summary>
        public void ApplyLocation()
        {
            // inicializar later overwrites LLectura2 with the "TextBoxBodyA" translation whenever
            // the input panel is disabled.
            this.Text = Validador.internationalization.TranslateString("Process_HangingCardReading");
            LLectura.Text = Validador.internationalization.TranslateString("Process_ProceedToBarcodeReading");
            LLectura2.Text = Validador.internationalization.TranslateString("Card");
        }

        /// <summary>
        /// inicializar runs first and may block on the background threads. Only after that is the
        /// scanner fetched and its handler attached, so no scan reaches ReadCode during the wait.
        /// </summary>
        private void FLectCodTColg_Activated(object sender, EventArgs e)
        {
            try
            {
                inicializar();
                barcodeScanner = BarcodeScannerFacade.GetBarcodeScanner();
                barcodeScanner.BarcodeScan += new BarcodeScanner.BarcodeScanEventHandler(barcodeScanner_BarcodeScan);
                this.Redimension_FLectCodTColg(pnlMovileCenter, LLectura2, ECod);
            }
            catch (Exception ex)
            {
                Logger.GetInstance().WriteErrorLog("Error in FLectCodTColg_Activated: --> " + ex.Message);
            }

        }

        /// <summary>
        /// Centres the text box vertically and places the label 33 px above it. With a 98 px panel
        /// and a 26 px box, txt.Top = 49 - 13 = 36 and lbl.Top = 49 - (33 + 13) = 3.
        /// </summary>
        private void Redimension_FLectCodTColg(Panel pnl, Label lbl, TextBox txt)
        {
            int pgHeigth = pnl.Height;

            lbl.Top = (pnl.Height / 2) - (33 + (txt.Height / 2));
            txt.Top = (pgHeigth / 2) - (txt.Height / 2);
        }

        /// <summary>
        /// Removes the semaphore subscription before terminating the scanner. A failure in either
        /// step is logged and does not stop the form from deactivating.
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

        /// <summary>
        /// Trims the scanner data before ReadCode, so the code shown and parsed has no surrounding
        /// whitespace.
        /// </summary>
        private void barcodeScanner_BarcodeScan(object sender, SICRET_PDA.Modules.Barcoding.BarcodeScannerEventArgs e)
        {
            ReadCode(e.Data.Trim());
        }

        /// <summary>
        /// Toggles the soft input panel. inicializar checks this Enabled flag to decide whether to
        /// keep the typed text.
        /// </summary>
        private void ShowKeyboard_Click(object sender, EventArgs e)
        {
            if (inputSysKeyb.Enabled == true)
                inputSysKeyb.Enabled = false;
            else
                inputSysKeyb.Enabled = true;
        }

        /// <summary>
        /// Asks the server to temporally replenish the box card of
        /// CodesManager.GenerationIdentifier, sending the staff plate number and the device UUID.
        /// Both the offline case and an exception give false without a log entry, and the caller
        /// shows the failure message.
        /// </summary>
        private bool TemporalReplenishSubordinatedGenBoxCard(string readCode)
        {
            bool res = false;
            try
            {
                if (NetHelper.GetAndCheckSignalStrength() &&
                            NetHelper.CheckForInternetConnection())
                {
                    res = NetHelper.WebService.TemporalReplenishmentGenBoxCard(CodesManager.GenerationIdentifier, readCode,
                        Validador.CurrentStaff.PlateNumber, DeviceInfo.GetInstance().UUID);
                }
                else
                {
                    res = false;
                }
            }
            catch (Exception ex)
            {
                res = false;
            }

            return res;
        }
        

    }
}
