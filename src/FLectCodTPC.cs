/*
 * Has the operator confirm a cut point, either by scanning its barcode or, as a fallback, by
 * typing a control digit or the last three characters of the expected code. Each activation runs
 * initialize. It gets a barcode scanner, subscribes to scan and semaphore events, and returns the
 * screen to scan mode; Deactivate undoes the semaphore subscription and terminates the scanner. A
 * scanned code and an accepted manual entry both end in ReadCode. ReadCode checks the code against
 * values held in CodesManager for the current Control.Operation, logs mismatches through
 * DBManager, and moves on through WindowControl or Control. The static Control.Operation,
 * Control.IsCutPointManualInputActive and the CodesManager fields are shared with the screens
 * before and after this one.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;
using Symbol;
using System.Data.SqlServerCe;

using Validator = SICRET_PDA.Validador;
using Control = SICRET_PDA.Control;

using SICRET_PDA.SicretPDAWS;
using SICRET_PDA.Constants;
using SICRET_PDA.DB;
using SICRET_PDA.Model.Constants;
using SICRET_PDA.Modules.Barcoding;

namespace SICRET_PDA
{
        /// <summary>
        /// A maximized 240x320 screen with no control box and KeyPreview on. The UI runs in one of
        /// three modes: scan, type the last characters, or type a control digit. Each ChangeMode
        /// method switches the mode by toggling which overlapping text boxes and buttons are
        /// visible.
        /// </summary>
        public class FLectCodTPC : System.Windows.Forms.Form, ILocalizable
        {
                private System.Windows.Forms.PictureBox PBPC;
                /// <summary>
                /// Holds the control code the operator types, up to 2 characters. It is shown only
                /// by ChangeModeWriteControlDigit. ValidateCutpointControlCode compares it,
                /// ignoring case, with controlDigitGenerator.StrControl(m_actualCode).
                /// </summary>
                public System.Windows.Forms.TextBox txtControlDigit;
                /// <summary>
                /// Read-only display of m_actualCode, kept unaltered, so the operator sees the code
                /// the control digit belongs to.
                /// </summary>
                private System.Windows.Forms.TextBox txtCodeWithoutControlDigit;
                /// <summary>
                /// Read-only echo of the last code passed to ReadCode. It is visible only in scan
                /// mode and is cleared on every failed match, so a retry starts from an empty
                /// field.
                /// </summary>
                public System.Windows.Forms.TextBox ECodTP;
                /// <summary>
                /// initialize resets this text on every activation, with a different translation
                /// key for the two alternative operations. The value ApplyLocation sets is
                /// therefore only what shows before the first activation.
                /// </summary>
                private System.Windows.Forms.Label lblInputDescription;
                /// <summary>
                /// Each ChangeMode method replaces this with the instruction for its mode.
                /// </summary>
                private System.Windows.Forms.Label lblMessage;
                /// <summary>
                /// Toggles between scanning and manual entry and can also be triggered with Ctrl+E.
                /// initialize hides it for ALTERNATIVE_CUTPOINT and
                /// ALTERNATIVE_CUTPOINT_REPLENISHMENT, so manual entry is not reachable in those
                /// operations.
                /// </summary>
                private SC_ImageButton btnEdit;
                private System.ComponentModel.IContainer components;
                /// <summary>
                /// Visible only in the two manual modes, since ChangeModeScanCode hides it. Its
                /// click handler decides between the control-digit check and the last-characters
                /// check.
                /// </summary>
                private SC_ImageButton btnAccept;
                private SC_ImageButton btnCancel;
                private System.Windows.Forms.Panel pnlFooter; 
				/// <summary>
				/// Footer indicator that reflects the status pushed by SemaphoreThread through
				/// ReceiveEvent.
				/// </summary>
				private SC_Animator anmSemaphore; 
				/// <summary>
				/// Fetched from BarcodeScannerFacade on every initialize. ChangeModeScanCode starts
				/// it, both manual modes stop it, and Deactivate terminates it.
				/// </summary>
				private BarcodeScanner barcodeScanner;
                /// <summary>
                /// Latch set once a manual entry has been accepted, after which btnAccept_Click
                /// does nothing. The constructor and every initialize clear it again.
                /// </summary>
                public bool m_manualReadAcceptButtonPressed;
                /// <summary>
                /// The operator types the final characters here; MaxLength 3 matches the three
                /// characters that ChangeModeWriteLastChars strips from the prefix.
                /// </summary>
                public System.Windows.Forms.TextBox txtCodeLastChars;
                /// <summary>
                /// Read-only prefix of the expected code. It is filled so that only the characters
                /// in txtCodeLastChars remain to be typed.
                /// </summary>
                private System.Windows.Forms.TextBox txtPartialCode;

                /// <summary>
                /// Reason for a manual entry, passed to every scan-event log written from the
                /// manual paths. It starts as NONE and is changed only by ManualCPReasonCheck.
                /// </summary>
                private int m_manualCPReason = ManualCPReasons.NONE;

                /// <summary>
                /// The code a manual entry is compared with, chosen by btnEdit_Click from
                /// CodesManager according to Control.Operation. The manual modes and btnAccept
                /// become visible only through btnEdit_Click, so this field is set before any
                /// validation reads it.
                /// </summary>
                private string m_actualCode;

                /// <summary>
                /// One generator per form, built with the PRIMO_PRINCIPAL_CHAR2 setting. Its
                /// StrControl output is the value the typed control digit must equal.
                /// </summary>
                private CodigoControl.DigControl controlDigitGenerator = new CodigoControl.DigControl(CodigoControl.DigControl.PRIMO_PRINCIPAL_CHAR2);
                /// <summary>
                /// Tap target that shows or hides the soft keyboard. It is visible only in the
                /// manual modes.
                /// </summary>
                private System.Windows.Forms.PictureBox ShowKeyboard;
                /// <summary>
                /// Windows CE soft input panel. Scan mode always disables it; in manual modes
                /// ShowKeyboard_Click toggles it.
                /// </summary>
                private Microsoft.WindowsCE.Forms.InputPanel inputSysKeyb;
                private System.Windows.Forms.Panel pnlFixOnBot;
                private System.Windows.Forms.Panel pnlFixOnTop;
                /// <summary>
                /// Docked Fill, so it takes whatever height the top panel, the button bar and the
                /// footer leave. It holds every input control and the reason radio buttons.
                /// </summary>
                private System.Windows.Forms.Panel pnlMovileCenter;
                /// <summary>
                /// Together with rbWithoutPlaque this must be checked before a last-characters
                /// entry is accepted. The two share one panel, so checking one unchecks the other.
                /// </summary>
                private System.Windows.Forms.RadioButton rbDeterioratedPlaque;
                private System.Windows.Forms.RadioButton rbWithoutPlaque;

                /// <summary>
                /// ApplyLocation runs after InitializeComponent because it writes into controls
                /// created there. The static manual-input flag is cleared so the first btnEdit
                /// press enters manual mode.
                /// </summary>
                public FLectCodTPC()
                {
                        InitializeComponent();

                        ApplyLocation();

                        // The flag is static on Control, so a value left by an earlier instance of
                        // this screen would otherwise invert the btnEdit toggle.
                        Control.IsCutPointManualInputActive = false;
                        m_manualReadAcceptButtonPressed = false;
                }                
                protected override void Dispose(bool disposing)
                {
                        base.Dispose(disposing);
                }
       
                /// <summary>
                /// Handler for SemaphoreThread's SemaphoreStatusChangedEvent. initialize also calls
                /// it directly so the indicator shows the current status straight away.
                /// </summary>
                public void ReceiveEvent(SemaphoreStatus i)
                {
                        Control.UpdateSemaphoreStatus(this.anmSemaphore, i);
                }
                /// <summary>
                /// Builds the layout. Docking is applied from the last control added backwards, so
                /// pnlFooter (30 high) takes the bottom edge at y 290, pnlFixOnBot (67) sits above
                /// it at 223, pnlFixOnTop (126) takes the top, and pnlMovileCenter fills the
                /// remaining 223 - 126 = 97 pixels. Inside the centre panel three sets of text
                /// boxes occupy the same row at y 35: ECodTP spans 20 to 220; txtPartialCode (20 to
                /// 157) pairs with txtCodeLastChars (163 to 220); txtCodeWithoutControlDigit (20 to
                /// 169) pairs with txtControlDigit (176 to 220).
                /// </summary>
                void InitializeComponent()
                {
                        this.components = new System.ComponentModel.Container();
                        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FLectCodTPC));
                        this.PBPC = new System.Windows.Forms.PictureBox();
                        this.txtControlDigit = new System.Windows.Forms.TextBox();
                        this.txtCodeWithoutControlDigit = new System.Windows.Forms.TextBox();
                        this.ECodTP = new System.Windows.Forms.TextBox();
                        this.lblInputDescription = new System.Windows.Forms.Label();
                        this.lblMessage = new System.Windows.Forms.Label();
                        this.pnlFooter = new System.Windows.Forms.Panel();
                        this.ShowKeyboard = new System.Windows.Forms.PictureBox();
                        this.anmSemaphore = new SC_Animator(this.components);
                        this.txtCodeLastChars = new System.Windows.Forms.TextBox();
                        this.txtPartialCode = new System.Windows.Forms.TextBox();
                        this.btnEdit = new SC_ImageButton(this.components);
                        this.btnAccept = new SC_ImageButton(this.components);
                        this.btnCancel = new SC_ImageButton(this.components);
                        this.inputSysKeyb = new Microsoft.WindowsCE.Forms.InputPanel();
                        this.pnlFixOnBot = new System.Windows.Forms.Panel();
                        this.pnlFixOnTop = new System.Windows.Forms.Panel();
                        this.pnlMovileCenter = new System.Windows.Forms.Panel();
                        this.rbDeterioratedPlaque = new System.Windows.Forms.RadioButton();
                        this.rbWithoutPlaque = new System.Windows.Forms.RadioButton();
                        this.pnlFooter.SuspendLayout();
                        this.pnlFixOnBot.SuspendLayout();
                        this.pnlFixOnTop.SuspendLayout();
                        this.pnlMovileCenter.SuspendLayout();
                        this.SuspendLayout();
                        // 
                        // PBPC
                        // 
                        this.PBPC.Image = ((System.Drawing.Image)(resources.GetObject("PBPC.Image")));
                        this.PBPC.Location = new System.Drawing.Point(82, 14);
                        this.PBPC.Name = "PBPC";
                        this.PBPC.Size = new System.Drawing.Size(74, 51);
                        this.PBPC.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
                        // 
                        // txtControlDigit
                        // 
                        this.txtControlDigit.BackColor = System.Drawing.Color.White;
                        this.txtControlDigit.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
                        this.txtControlDigit.ForeColor = System.Drawing.Color.Black;
                        this.txtControlDigit.Location = new System.Drawing.Point(176, 35);
                        this.txtControlDigit.MaxLength = 2;
                        this.txtControlDigit.Multiline = true;
                        this.txtControlDigit.Name = "txtControlDigit";
                        this.txtControlDigit.Size = new System.Drawing.Size(44, 26);
                        this.txtControlDigit.TabIndex = 13;
                        this.txtControlDigit.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
                        this.txtControlDigit.Visible = false;
                        // 
                        // txtCodeWithoutControlDigit
                        // 
                        this.txtCodeWithoutControlDigit.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(204)), ((System.Byte)(204)), ((System.Byte)(204)));
                        this.txtCodeWithoutControlDigit.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
                        this.txtCodeWithoutControlDigit.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(102)), ((System.Byte)(102)), ((System.Byte)(102)));
                        this.txtCodeWithoutControlDigit.Location = new System.Drawing.Point(20, 35);
                        this.txtCodeWithoutControlDigit.Multiline = true;
                        this.txtCodeWithoutControlDigit.Name = "txtCodeWithoutControlDigit";
                        this.txtCodeWithoutControlDigit.ReadOnly = true;
                        this.txtCodeWithoutControlDigit.Size = new System.Drawing.Size(149, 26);
                        this.txtCodeWithoutControlDigit.TabIndex = 11;
                        this.txtCodeWithoutControlDigit.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
                        this.txtCodeWithoutControlDigit.Visible = false;
                        // 
                        // ECodTP
                        // 
                        this.ECodTP.BackColor = System.Drawing.Color.White;
                        this.ECodTP.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
                        this.ECodTP.ForeColor = System.Drawing.Color.Black;
                        this.ECodTP.Location = new System.Drawing.Point(20, 35);
                        this.ECodTP.Multiline = true;
                        this.ECodTP.Name = "ECodTP";
                        this.ECodTP.ReadOnly = true;
                        this.ECodTP.Size = new System.Drawing.Size(200, 26);
                        this.ECodTP.TabIndex = 0;
                        this.ECodTP.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
                        // 
                        // lblInputDescription
                        // 
                        this.lblInputDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
                        this.lblInputDescription.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
                        this.lblInputDescription.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(241)), ((System.Byte)(90)), ((System.Byte)(34)));
                        this.lblInputDescription.Location = new System.Drawing.Point(20, 2);
                        this.lblInputDescription.Name = "lblInputDescription";
                        this.lblInputDescription.Size = new System.Drawing.Size(200, 20);
                        this.lblInputDescription.Text = "Punto de Corte";
                        this.lblInputDescription.TextAlign = System.Drawing.ContentAlignment.TopCenter;
                        // 
                        // lblMessage
                        // 
                        this.lblMessage.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
                        this.lblMessage.ForeColor = System.Drawing.Color.White;
                        this.lblMessage.Location = new System.Drawing.Point(20, 64);
                        this.lblMessage.Name = "lblMessage";
                        this.lblMessage.Size = new System.Drawing.Size(200, 59);
                        this.lblMessage.Text = "Proceda a la lectura del código de barras";
                        this.lblMessage.TextAlign = System.Drawing.ContentAlignment.TopCenter;
                        // 
                        // pnlFooter
                        // 
                        this.pnlFooter.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(65)), ((System.Byte)(65)), ((System.Byte)(65)));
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
                        this.ShowKeyboard.Click += new System.EventHandler(this.ShowKeyboard_Click);
                        // 
                        // anmSemaphore
                        // 
                        this.anmSemaphore.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(65)), ((System.Byte)(65)), ((System.Byte)(65)));
                        this.anmSemaphore.Bitmap = ((System.Drawing.Bitmap)(resources.GetObject("anmSemaphore.Bitmap")));
                        this.anmSemaphore.ForeColor = System.Drawing.Color.White;
                        this.anmSemaphore.Location = new System.Drawing.Point(210, 2);
                        this.anmSemaphore.Name = "anmSemaphore";
                        this.anmSemaphore.Size = new System.Drawing.Size(26, 26);
                        this.anmSemaphore.TabIndex = 4;
                        // 
                        // txtCodeLastChars
                        // 
                        this.txtCodeLastChars.BackColor = System.Drawing.Color.White;
                        this.txtCodeLastChars.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
                        this.txtCodeLastChars.ForeColor = System.Drawing.Color.Black;
                        this.txtCodeLastChars.Location = new System.Drawing.Point(163, 35);
                        this.txtCodeLastChars.MaxLength = 3;
                        this.txtCodeLastChars.Multiline = true;
                        this.txtCodeLastChars.Name = "txtCodeLastChars";
                        this.txtCodeLastChars.Size = new System.Drawing.Size(57, 26);
                        this.txtCodeLastChars.TabIndex = 25;
                        this.txtCodeLastChars.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
                        this.txtCodeLastChars.Visible = false;
                        // 
                        // txtPartialCode
                        // 
                        this.txtPartialCode.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(204)), ((System.Byte)(204)), ((System.Byte)(204)));
                        this.txtPartialCode.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
                        this.txtPartialCode.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(102)), ((System.Byte)(102)), ((System.Byte)(102)));
                        this.txtPartialCode.Location = new System.Drawing.Point(20, 35);
                        this.txtPartialCode.Multiline = true;
                        this.txtPartialCode.Name = "txtPartialCode";
                        this.txtPartialCode.ReadOnly = true;
                        this.txtPartialCode.Size = new System.Drawing.Size(137, 26);
                        this.txtPartialCode.TabIndex = 24;
                        this.txtPartialCode.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
                        this.txtPartialCode.Visible = false;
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
                        this.btnEdit.TabIndex = 20;
                        this.btnEdit.TriggeringKey = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.E)));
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
                        this.btnAccept.TabIndex = 19;
                        this.btnAccept.Click += new System.EventHandler(this.btnAccept_Click);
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
                        this.btnCancel.TabIndex = 18;
                        this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
                        // 
                        // pnlFixOnBot
                        // 
                        this.pnlFixOnBot.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(65)), ((System.Byte)(65)), ((System.Byte)(65)));
                        this.pnlFixOnBot.Controls.Add(this.btnAccept);
                        this.pnlFixOnBot.Controls.Add(this.btnEdit);
                        this.pnlFixOnBot.Controls.Add(this.btnCancel);
                        this.pnlFixOnBot.Dock = System.Windows.Forms.DockStyle.Bottom;
                        this.pnlFixOnBot.Location = new System.Drawing.Point(0, 223);
                        this.pnlFixOnBot.Name = "pnlFixOnBot";
                        this.pnlFixOnBot.Size = new System.Drawing.Size(240, 67);
                        // 
                        // pnlFixOnTop
                        // 
                        this.pnlFixOnTop.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(65)), ((System.Byte)(65)), ((System.Byte)(65)));
                        this.pnlFixOnTop.Controls.Add(this.PBPC);
                        this.pnlFixOnTop.Controls.Add(this.lblMessage);
                        this.pnlFixOnTop.Dock = System.Windows.Forms.DockStyle.Top;
                        this.pnlFixOnTop.Location = new System.Drawing.Point(0, 0);
                        this.pnlFixOnTop.Name = "pnlFixOnTop";
                        this.pnlFixOnTop.Size = new System.Drawing.Size(240, 126);
                        // 
                        // pnlMovileCenter
                        // 
                        this.pnlMovileCenter.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(65)), ((System.Byte)(65)), ((System.Byte)(65)));
                        this.pnlMovileCenter.Controls.Add(this.rbDeterioratedPlaque);
                        this.pnlMovileCenter.Controls.Add(this.rbWithoutPlaque);
                        this.pnlMovileCenter.Controls.Add(this.txtControlDigit);
                        this.pnlMovileCenter.Controls.Add(this.txtCodeWithoutControlDigit);
                        this.pnlMovileCenter.Controls.Add(this.txtCodeLastChars);
                        this.pnlMovileCenter.Controls.Add(this.txtPartialCode);
                        this.pnlMovileCenter.Controls.Add(this.ECodTP);
                        this.pnlMovileCenter.Controls.Add(this.lblInputDescription);
                        this.pnlMovileCenter.Dock = System.Windows.Forms.DockStyle.Fill;
                        this.pnlMovileCenter.Location = new System.Drawing.Point(0, 126);
                        this.pnlMovileCenter.Name = "pnlMovileCenter";
                        this.pnlMovileCenter.Size = new System.Drawing.Size(240, 97);
                        // 
                        // rbDeterioratedPlaque
                        // 
                        this.rbDeterioratedPlaque.ForeColor = System.Drawing.Color.White;
                        this.rbDeterioratedPlaque.Location = new System.Drawing.Point(107, 69);
                        this.rbDeterioratedPlaque.Name = "rbDeterioratedPlaque";
                        this.rbDeterioratedPlaque.Size = new System.Drawing.Size(126, 20);
                        this.rbDeterioratedPlaque.TabIndex = 28;
                        this.rbDeterioratedPlaque.Text = "Placa Deteriorada";
                        this.rbDeterioratedPlaque.CheckedChanged += new System.EventHandler(this.rbDeterioratedPlaque_CheckedChanged);
                        // 
                        // rbWithoutPlaque
                        // 
                        this.rbWithoutPlaque.ForeColor = System.Drawing.Color.White;
                        this.rbWithoutPlaque.Location = new System.Drawing.Point(15, 69);
                        this.rbWithoutPlaque.Name = "rbWithoutPlaque";
                        this.rbWithoutPlaque.Size = new System.Drawing.Size(89, 20);
                        this.rbWithoutPlaque.TabIndex = 27;
                        this.rbWithoutPlaque.Text = "Falta Placa";
                        this.rbWithoutPlaque.CheckedChanged += new System.EventHandler(this.rbWithoutPlaque_CheckedChanged);
                        // 
                        // FLectCodTPC
                        // 
                        this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
                        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
                        this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(65)), ((System.Byte)(65)), ((System.Byte)(65)));
                        this.ClientSize = new System.Drawing.Size(240, 320);
                        this.ControlBox = false;
                        this.Controls.Add(this.pnlMovileCenter);
                        this.Controls.Add(this.pnlFixOnTop);
                        this.Controls.Add(this.pnlFixOnBot);
                        this.Controls.Add(this.pnlFooter);
                        this.KeyPreview = true;
                        this.Location = new System.Drawing.Point(0, 0);
                        this.Name = "FLectCodTPC";
                        this.Text = "Punto de corte";
                        this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
                        this.Deactivate += new System.EventHandler(this.FLectCodTPC_Deactivate);
                        this.Load += new System.EventHandler(this.FLectCodTPC_Load);
                        this.Activated += new System.EventHandler(this.FLectCodTPC_Activated);
                        this.pnlFooter.ResumeLayout(false);
                        this.pnlFixOnBot.ResumeLayout(false);
                        this.pnlFixOnTop.ResumeLayout(false);
                        this.pnlMovileCenter.ResumeLayout(false);
                        this.ResumeLayout(false);
                }
                /// <summary>
                /// Prepares the screen for a fresh read and runs on every activation.
                /// barcodeScanner must be assigned before ChangeModeScanCode, because that method
                /// calls Start on it. The semaphore subscription made here is the one Finalizar
                /// removes.
                /// </summary>
                public void initialize()
                {
                        // Every scan-event log records this flag. Resetting it means logs written
                        // before the first scan of this visit report that no scan happened yet.
                        CodesManager.HasScannedPreviously = false;

                        ECodTP.Text = "";
                        //carga la clase de manejo del escaneo
                        barcodeScanner = BarcodeScannerFacade.GetBarcodeScanner();
                        barcodeScanner.BarcodeScan += new BarcodeScanner.BarcodeScanEventHandler(barcodeScanner_BarcodeScan);

                        // Puts the UI in scan mode and starts the scanner, whatever mode the form
                        // was left in on a previous visit.
                        ChangeModeScanCode();

                        rbDeterioratedPlaque.Checked = false;
                        rbWithoutPlaque.Checked = false;

                        // Pairs with the removal in Finalizar, which Deactivate calls. Without
                        // that removal, handlers would pile up across activations.
                        SemaphoreThread.GetInstance().SemaphoreStatusChangedEvent += new SemaphoreColorChanged(ReceiveEvent);
                        // Pushes the current status at once instead of waiting for the next change
                        // event.
                        ReceiveEvent(SemaphoreThread.GetInstance().SemaphoreStatus);

                        // Re-entering scan mode means the manual-input toggle and the accept latch
                        // must also go back to their starting state. Otherwise btnEdit would
                        // switch the wrong way and Accept would be ignored.
                        Control.IsCutPointManualInputActive = false;
                        m_manualReadAcceptButtonPressed = false;

                        // In alternative cut-point operations the scanned code itself becomes the
                        // cut point, so btnEdit is hidden and there is no expected code to type
                        // against.
                        if (Control.Operation == (int)SICRET_PDA.Operation.ALTERNATIVE_CUTPOINT
                            || Control.Operation == (int)SICRET_PDA.Operation.ALTERNATIVE_CUTPOINT_REPLENISHMENT)
                        {
                                btnEdit.Visible = false;
                                lblInputDescription.Text = Validador.internationalization.TranslateString("Process_Alternative_Switch");                                
                        }
                        else
                        {
                                btnEdit.Visible = true;
                                lblInputDescription.Text = Validador.internationalization.TranslateString("Process_Switch");
                        }
                }       
                /// <summary>
                /// Undoes the semaphore subscription made in initialize. It is called from the
                /// Deactivate handler.
                /// </summary>
                public void Finalizar()
                {
						// Removal matches delegates by target and method, so a new delegate for
						// ReceiveEvent removes the one added in initialize.
						SemaphoreThread.GetInstance().SemaphoreStatusChangedEvent -= new SemaphoreColorChanged(ReceiveEvent);
                }
                /// <summary>
                /// Checks a scanned or manually confirmed code according to Control.Operation, then
                /// either opens the next step or logs the mismatch, shows an error, and reopens
                /// this reading screen through WindowControl.IrALectCodTPC. An empty code only
                /// clears the display. Any exception is logged, a generic error is shown, and the
                /// same retry path is taken.
                /// </summary>
                private void ReadCode(string readCode)
                {
                        try
                        {
                                ECodTP.Text = readCode;

                                // The scan handler trims the data first, so a whitespace-only read
                                // lands here as empty and triggers nothing.
                                if (readCode != "")
                                {
                                        // Stored globally before the switch so the checks below
                                        // and the later screens read the same barcode.
                                        CodesManager.CutPointBarcode = readCode;
                                        // Operations without a case here, and RECOVER_CARD and
                                        // TEMPORAL_REPLENIHSMENT_GROUND_CARD, only store the
                                        // barcode and leave the screen as it is.
                                        switch (Control.Operation)
                                        {
                                                //CORTE----------------
                                                case (int)Operation.CUT:

                                                        // For CUT the scanned barcode fills both the second
                                                        // and the third argument of chequearCodigos, with
                                                        // the stored cut code as the first.
                                                        if (CodesManager.chequearCodigos(CodesManager.CutPointCode_Cut, CodesManager.CutPointBarcode, CodesManager.CutPointBarcode, (int)Operation.CUT))
                                                        {
                                                                // The setting is compared with the exact string
                                                                // "False", case-sensitively. For example "false" or
                                                                // "True" both take the else branch and require the
                                                                // petitioner ID read.
                                                                if ("False".Equals(DBManager.GetInstance().GetConfigurationBy("RequireCutPetitionerRead", "desktopConfig", Validator.CurrentPlant.Id).Value))
                                                                {
                                                                        // Only when the card passes
                                                                        // TemporalReplenishedCardCanBeCut is the
                                                                        // petitioner/operator update written and the
                                                                        // end-of-cut screen opened with a 3000 timeout.
                                                                        // Otherwise the operator is sent back to this
                                                                        // reading screen with no message.
                                                                        if (CodesManager.TemporalReplenishedCardCanBeCut(CodesManager.RequestCode_Cut))
                                                                        {
                                                                                DBManager.GetInstance().UpdateCutPetitionerAndOperator(CodesManager.RequestCode_Cut);
                                                                                WindowControl.IrAFinCorte();
                                                                                WindowControl.SetTimeOutFinCorte(3000);
                                                                        }
                                                                        else {
                                                                                ECodTP.Text = "";
                                                                                WindowControl.IrALectCodTPC();
                                                                        }
                                                                }
                                                                else
                                                                {
                                                                        ECodTP.Text = "";
                                                                        // The configuration requires the petitioner to be
                                                                        // identified, so the flow continues on the
                                                                        // petitioner ID screen instead of finishing the cut
                                                                        // here.
                                                                        WindowControl.IrALectIdPetic();
                                                                }
                                                        }
                                                        else
                                                        {
                                                                // The mismatch log records the stored cut-point code
                                                                // and the request code, not the barcode that was
                                                                // read; the barcode appears only in the error-log
                                                                // text.
                                                                DBManager.GetInstance().RegisterLogScanEvent(ScanEventType.CUTPOINT_CODE_BADSCAN_CUT, CodesManager.CutPointCode_Cut, CodesManager.RequestCode_Cut, null, null, ReadType.CUTPOINT, ManualCPReasons.NONE, CodesManager.HasScannedPreviously);

                                                                Mensajes.mostrarError(Mensajes.CodsNoCoinciden);
                                                                Logger.GetInstance().WriteErrorLog("Error leyendo Puntos de Corte.Cods no coinciden Corte. Leído: " + CodesManager.CutPointBarcode + " a cortar: " + CodesManager.CutPointCode_Cut);
                                                                ECodTP.Text = "";
                                                                WindowControl.IrALectCodTPC();
                                                        }
                                                        break;  
                                                //REPORTE TEMPORAL----------------
                                                case (int)Operation.TEMPORAL_REPLENISHMENT:

                                                        // Temporal replenishment uses plain case-sensitive
                                                        // string equality instead of chequearCodigos. A read
                                                        // of "ab12" against a stored "AB12" is therefore a
                                                        // mismatch.
                                                        if (CodesManager.CutPointBarcode.Equals(CodesManager.TempRepCutPointCode))
                                                        {
                                                                // El reporte temporal no passa nunca desde el flujo de aislamientos, por lo que no hace falta verificar si es cut alternativo para cambiar la vista
                                                                Control.Operation = (int)SICRET_PDA.Operation.TEMPORAL_REPLENISHMENT;
                                                                Control.ShowTemporalReplenishmentHighlightsWindow();
                                                        }
                                                        else
                                                        {
                                                                // The log records the expected temporal cut point
                                                                // and the card code being replenished.
                                                                DBManager.GetInstance().RegisterLogScanEvent(ScanEventType.CUTPOINT_CODE_BADSCAN_TEMPORAL, CodesManager.TempRepCutPointCode, CodesManager.TempRepActualCardCode, null, null, ReadType.CUTPOINT, ManualCPReasons.NONE, CodesManager.HasScannedPreviously);
                                                                FMensaje.Mostrar(
                                                                                Validador.internationalization.TranslateString("ERROR"),
                                                                                Validador.internationalization.TranslateString("Err_ScannerReading_CodesDoNotMatch"),
                                                                                MessageBoxButtons.OK,
                                                                                FMensaje.FMensajeIcon.Hand);
                                                                Logger.GetInstance().WriteErrorLog("Error leyendo Puntos de Corte.Cods no coinciden Rep.Temporal. Leído: " + CodesManager.CutPointBarcode + " a cortar: " + CodesManager.TempRepCutPointCode);
                                                                ECodTP.Text = "";
                                                                WindowControl.IrALectCodTPC();
                                                        }
                                                        break;
                                                //REPOSICIÓN----------
                                                case (int)Operation.REPLENISHMENT:

                                                        // The stored cut code and the barcode are checked
                                                        // against either the normal or the alternative
                                                        // replenishment cut-point code, depending on
                                                        // CodesManager.AlternativeCP.
                                                        bool ret = false;
                                                        if (!CodesManager.AlternativeCP)
                                                        {
                                                                ret = CodesManager.chequearCodigos(CodesManager.CutPointCode_Cut, CodesManager.CutPointBarcode, CodesManager.CutPointCode_Replenishment, (int)Operation.REPLENISHMENT);
                                                        }
                                                        else
                                                        {
                                                                ret = CodesManager.chequearCodigos(CodesManager.CutPointCode_Cut, CodesManager.CutPointBarcode, CodesManager.AlternativeCutPointCode_Replenishment, (int)Operation.REPLENISHMENT);
                                                        }

                                                        if (ret)
                                                        {
                                                                Control.ShowReplenishmentHighlightsWindow();
                                                        }
                                                        else
                                                        {
                                                                if (!CodesManager.AlternativeCP)
                                                                {
                                                                        // The log uses the same replenishment code that was
                                                                        // used in the failed check.
                                                                        DBManager.GetInstance().RegisterLogScanEvent(ScanEventType.CUTPOINT_CODE_BADSCAN_REPLENISHMENT, CodesManager.CutPointCode_Replenishment, CodesManager.RequestCode_Replenishment, null, null, ReadType.CUTPOINT, ManualCPReasons.NONE, CodesManager.HasScannedPreviously);
                                                                }
                                                                else
                                                                {
                                                                        DBManager.GetInstance().RegisterLogScanEvent(ScanEventType.CUTPOINT_CODE_BADSCAN_REPLENISHMENT, CodesManager.AlternativeCutPointCode_Replenishment, CodesManager.RequestCode_Replenishment, null, null, ReadType.CUTPOINT, ManualCPReasons.NONE, CodesManager.HasScannedPreviously);
                                                                }

                                                                Mensajes.mostrarError(Mensajes.CodsNoCoinciden);
                                                                // The error-log text names CutPointCode_Cut as the
                                                                // target code, even when the comparison used a
                                                                // replenishment code.
                                                                Logger.GetInstance().WriteErrorLog("Error leyendo Puntos de Corte.Cods no coinciden Reposición. Leído: " + CodesManager.CutPointBarcode + " a cortar: " + CodesManager.CutPointCode_Cut);
                                                                ECodTP.Text = "";
                                                                WindowControl.IrALectCodTPC();
                                                        }
                                                        break;
                                                //REOSICIÓN ALTERNATIVA----------
                                                case (int)Operation.ALTERNATIVE_CUTPOINT_REPLENISHMENT:

                                                        // Same check as REPLENISHMENT, passing this
                                                        // operation's own value to chequearCodigos. On a
                                                        // mismatch the log records
                                                        // CutPointCode_Replenishment in both AlternativeCP
                                                        // cases and no error-log line is written.
                                                        bool retA = false;
                                                        if (!CodesManager.AlternativeCP)
                                                        {
                                                                retA = CodesManager.chequearCodigos(CodesManager.CutPointCode_Cut, CodesManager.CutPointBarcode, CodesManager.CutPointCode_Replenishment, (int)Operation.ALTERNATIVE_CUTPOINT_REPLENISHMENT);
                                                        }
                                                        else
                                                        {
                                                                retA = CodesManager.chequearCodigos(CodesManager.CutPointCode_Cut, CodesManager.CutPointBarcode, CodesManager.AlternativeCutPointCode_Replenishment, (int)Operation.ALTERNATIVE_CUTPOINT_REPLENISHMENT);
                                                        }

                                                        if (retA)
                                                        {
                                                                Control.ShowReplenishmentHighlightsWindow();
                                                        }
                                                        else
                                                        {
                                                                DBManager.GetInstance().RegisterLogScanEvent(ScanEventType.CUTPOINT_CODE_BADSCAN_REPLENISHMENT, CodesManager.CutPointCode_Replenishment, CodesManager.RequestCode_Replenishment, null, null, ReadType.CUTPOINT, ManualCPReasons.NONE, CodesManager.HasScannedPreviously);
                                                                Mensajes.mostrarError(Mensajes.CodsNoCoinciden);
                                                                ECodTP.Text = "";
                                                                WindowControl.IrALectCodTPC();
                                                        }
                                                        break;
                                                //RETORNO DE CORTE-----------
                                                case (int)Operation.REVERT_CUT:
                                                        // Same argument pattern as CUT, but a match opens
                                                        // the revert-cut highlights.
                                                        if (CodesManager.chequearCodigos(CodesManager.CutPointCode_Cut, CodesManager.CutPointBarcode, CodesManager.CutPointBarcode, (int)Operation.REVERT_CUT))
                                                        {
                                                                Control.ShowRevertCutPointHighlightsWindow();
                                                        }
                                                        else
                                                        {
                                                                // The card code in this log is derived from the raw
                                                                // read through GetCardCodeFromReadCardCode.
                                                                DBManager.GetInstance().RegisterLogScanEvent(ScanEventType.CUTPOINT_CODE_BADSCAN_REPLENISHMENT, CodesManager.CutPointCode_Cut, CodesManager.GetCardCodeFromReadCardCode(readCode), null, null, ReadType.CUTPOINT, ManualCPReasons.NONE, CodesManager.HasScannedPreviously);

                                                                Mensajes.mostrarError(Mensajes.CodsNoCoinciden);
                                                                ECodTP.Text = "";
                                                                // Control.Operation is written back before reopening
                                                                // the screen, so the next read is dispatched to this
                                                                // same case.
                                                                Control.Operation = (int)Operation.REVERT_CUT;
                                                                WindowControl.IrALectCodTPC();
                                                        }
                                                        break;
                                                //CORTE ALTERNATIVO-----
                                                case (int)Operation.ALTERNATIVE_CUTPOINT:

                                                        // In the alternative flow nothing is compared; the
                                                        // scanned code becomes the cut-point code that later
                                                        // screens use.
                                                        CodesManager.CutPointCode_Cut = String.Empty;

                                                        CodesManager.CutPointCode_Cut = readCode;


                                                        // With signal and internet available, the code must
                                                        // exist on the web service before it is accepted.
                                                        // Without connectivity it is accepted as read and
                                                        // the highlights open directly.
                                                        if (NetHelper.GetAndCheckSignalStrength() && NetHelper.CheckForInternetConnection())
                                                        {
                                                                bool exists = false;
                                                                try
                                                                {
                                                                        if (NetHelper.GetAndCheckSignalStrength() && NetHelper.CheckForInternetConnection())
                                                                        {
                                                                                // Connectivity is checked a second time just before
                                                                                // the call. If it has dropped in between, exists
                                                                                // stays false and the code is rejected as
                                                                                // nonexistent.
                                                                                exists = NetHelper.WebService.ExistsCutPointByCode(CodesManager.CutPointCode_Cut);
                                                                        }
                                                                }
                                                                catch (Exception ex)
                                                                {
                                                                        // A failed web-service call is only logged. exists
                                                                        // stays false, so the operator sees the "does not
                                                                        // exist" error and retries.
                                                                        Logger.GetInstance().WriteErrorLog("Error in FLectCodTPC-->ReadCode " + ex.Message);
                                                                }
                                                                if (exists)
                                                                {
                                                                        Control.ShowAlternativeCutPointHighlightsWindow();
                                                                }
                                                                else
                                                                {
                                                                        Mensajes.mostrarError(Mensajes.ReadedCutPointNoxExist);
                                                                        ECodTP.Text = "";
                                                                        Control.Operation = (int)Operation.ALTERNATIVE_CUTPOINT;
                                                                        WindowControl.IrALectCodTPC();
                                                                }
                                                        }
                                                        else
                                                        {
                                                                // Offline branch: the read code is accepted without
                                                                // checking that it exists.
                                                                Control.ShowAlternativeCutPointHighlightsWindow();
                                                        }
                                                        break;
                                                //REPORTE MASIVO-------
                                                case (int)Operation.CUT_GROUND_CARD:

                                                        // The ground-card operations put the barcode first
                                                        // and the stored ground cut-point code second, the
                                                        // reverse of the CUT argument order. A match opens
                                                        // the grounds summary with a 3000 timeout.
                                                        if (CodesManager.chequearCodigos(CodesManager.CutPointBarcode, CodesManager.CutPointCode_Ground, CodesManager.CutPointBarcode, (int)Operation.CUT_GROUND_CARD))
                                                        {
                                                                WindowControl.IrAResumenTierras();                                                                
                                                                WindowControl.SetTimeOutTierras(3000);
                                                        }
                                                        else
                                                        {
                                                                // On a mismatch the log records CutPointCode_Cut and
                                                                // the card code derived from the raw read.
                                                                DBManager.GetInstance().RegisterLogScanEvent(ScanEventType.CUTPOINT_CODE_BADSCAN_REPLENISHMENT, CodesManager.CutPointCode_Cut, CodesManager.GetCardCodeFromReadCardCode(readCode),null,null,1,0, CodesManager.HasScannedPreviously);

                                                                Mensajes.mostrarError(Mensajes.CodsNoCoinciden);
                                                                ECodTP.Text = "";
                                                                Control.Operation = (int)Operation.CUT_GROUND_CARD;
                                                                WindowControl.IrALectCodTPC();
                                                        }
                                                        break;
                                                // Handled exactly like CUT_GROUND_CARD apart from
                                                // the operation value passed to the check and
                                                // restored before the retry.
                                                case (int)Operation.LOCK_GROUND_CARD:
                                                        if (CodesManager.chequearCodigos(CodesManager.CutPointBarcode, CodesManager.CutPointCode_Ground, CodesManager.CutPointBarcode, (int)Operation.LOCK_GROUND_CARD))
                                                        {
                                                                WindowControl.IrAResumenTierras();
                                                                WindowControl.SetTimeOutTierras(3000);
                                                        }
                                                        else
                                                        {
                                                                DBManager.GetInstance().RegisterLogScanEvent(ScanEventType.CUTPOINT_CODE_BADSCAN_REPLENISHMENT, CodesManager.CutPointCode_Cut, CodesManager.GetCardCodeFromReadCardCode(readCode), null, null, 1, 0,CodesManager.HasScannedPreviously);
                                                                Mensajes.mostrarError(Mensajes.CodsNoCoinciden);
                                                                ECodTP.Text = "";
                                                                Control.Operation = (int)Operation.LOCK_GROUND_CARD;
                                                                WindowControl.IrALectCodTPC();
                                                        }
                                                        break;
                                                    // No check is done for these two operations; the
                                                    // barcode is stored and the screen stays as it is.
                                                    case (int)Operation.RECOVER_CARD:
                                                        break;
                                                    case (int)Operation.TEMPORAL_REPLENIHSMENT_GROUND_CARD:
                                                        break;
                                        }
                                }
                        }
                        catch (Exception ex)
                        {
                                // Any failure in the branches above, including database,
                                // navigation or message errors, ends here with a generic message
                                // and a return to this reading screen.
                                Logger.GetInstance().WriteErrorLog("Error in FLectCodTPC: ReadCode --> " + ex.Message);
                                FMensaje.Mostrar(
                                                Validador.internationalization.TranslateString("Error"),
                                                Validador.internationalization.TranslateString("BasicErrorMessage"),
                                                MessageBoxButtons.OK,
                                                FMensaje.FMensajeIcon.Hand);
                                ECodTP.Text = "";
                                WindowControl.IrALectCodTPC();
                        }
                }
                /// <summary>
                /// Leaves the reading flow for the isolation screen. Stopping the scanner is left
                /// to the Deactivate handler.
                /// </summary>
                private void btnCancel_Click(object sender, System.EventArgs e)
                {
                        WindowControl.IrAPantallaAislamientos();
                }
               
                /// <summary>
                /// HasControlCode is the same test btnEdit_Click used to choose the manual mode, so
                /// the branch taken here matches the inputs on screen. Once an entry has been
                /// accepted the latch makes further presses no-ops until initialize clears it.
                /// </summary>
                private void btnAccept_Click(object sender, EventArgs e)
                {
                        if (!m_manualReadAcceptButtonPressed)
                        {
                                
                                if (DBManager.GetInstance().HasControlCode(m_actualCode))
                                {
                                        ValidateCutpointControlCode();
                                }
                                else
                                {
                                        // The last-characters path needs a reason. With neither
                                        // radio button checked, only an information message is
                                        // shown and nothing is validated or logged.
                                        if (!rbDeterioratedPlaque.Checked && !rbWithoutPlaque.Checked)
                                        {
                                                FMensaje.Mostrar(Validador.internationalization.TranslateString("MSG_Info"), Validador.internationalization.TranslateString("ManualCutPointReason"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Information);
                                                
                                        }
                                        else
                                        {
                                                ValidateManualCutpointInput();
                                        }
                                }                                
                        }                        
                }

                /// <summary>
                /// Looks up the card for RequestCode_Replenishment and, if it lists shared cards,
                /// asks the operator to confirm. Every branch sets the operation to REPLENISHMENT;
                /// confirmation or no shared cards opens the replenishment highlights, while
                /// cancelling returns to the IrALectCodTColg screen.
                /// </summary>
                private void checkSharedGroundCardsToReplenish()
                {
                        SICRET_PDA.SicretPDAWS.PDACard card = DBManager.GetInstance().GetCardByCodeAndPlant(CodesManager.RequestCode_Replenishment);

                        if (!String.IsNullOrEmpty(card.SharedCards))
                        {
                                // OKCancel lets the operator back out and return to the card read
                                // instead of continuing with shared grounds.
                                DialogResult dr = FMensaje.Mostrar(
                                        Validador.internationalization.TranslateString("SharedGrounds"),
                                        Validador.internationalization.TranslateString("ConfirmSharedGrounds"),
                                        MessageBoxButtons.OKCancel,
                                        FMensaje.FMensajeIcon.Question);

                                if (dr == DialogResult.OK)
                                {
                                        Control.Operation = (int)SICRET_PDA.Operation.REPLENISHMENT; //Hay que sobreescribir el operations anterior, porque el flujo vuelve a reposición.
                                        Control.ShowReplenishmentHighlightsWindow();
                                }
                                else
                                {
                                        Control.Operation = (int)SICRET_PDA.Operation.REPLENISHMENT; //Hay que sobreescribir el operations anterior, porque el flujo vuelve a reposición.
                                        WindowControl.IrALectCodTColg();
                                }
                        }
                        else
                        {
                                Control.Operation = (int)SICRET_PDA.Operation.REPLENISHMENT; //Hay que sobreescribir el operations anterior, porque el flujo vuelve a reposición.

                                Control.ShowReplenishmentHighlightsWindow();
                        }
                }

                /// <summary>
                /// Temporal counterpart of checkSharedGroundCardsToReplenish, keyed on
                /// TempRepActualCardCode. Every branch sets the operation to
                /// TEMPORAL_REPLENISHMENT, and cancelling goes to the IrAFLecCodTP screen.
                /// </summary>
                private void checkSharedGroundCardsToTemporalReplenish()
                {
                        SICRET_PDA.SicretPDAWS.PDACard card = DBManager.GetInstance().GetCardByCodeAndPlant(CodesManager.TempRepActualCardCode);

                        if (!String.IsNullOrEmpty(card.SharedCards))
                        {
                                DialogResult dr = FMensaje.Mostrar(
                                        Validador.internationalization.TranslateString("SharedGrounds"),
                                        Validador.internationalization.TranslateString("ConfirmSharedGrounds"),
                                        MessageBoxButtons.OKCancel,
                                        FMensaje.FMensajeIcon.Question);

                                if (dr == DialogResult.OK)
                                {
                                        Control.Operation = (int)SICRET_PDA.Operation.TEMPORAL_REPLENISHMENT; //Hay que sobreescribir el operations anterior, porque el flujo vuelve a reposición.

                                        Control.ShowTemporalReplenishmentHighlightsWindow();
                                }
                                else
                                {
                                        Control.Operation = (int)SICRET_PDA.Operation.TEMPORAL_REPLENISHMENT; //Hay que sobreescribir el operations anterior, porque el flujo vuelve a reposición.
                                        WindowControl.IrAFLecCodTP();
                                }
                        }
                        else
                        {
                                Control.Operation = (int)SICRET_PDA.Operation.TEMPORAL_REPLENISHMENT; //Hay que sobreescribir el operations anterior, porque el flujo vuelve a reposición.

                                Control.ShowReplenishmentHighlightsWindow();
                        }
                }


                /// <summary>
                /// Both sides are normalised by removing "/" and upper-casing before comparison.
                /// For example, with m_actualCode "ab/12345" the expected value is "AB12345", the
                /// read-only prefix shows "AB12", and typing "345" gives "AB12345", which matches.
                /// Because the prefix comes from the expected code, the outcome depends only on the
                /// typed characters.
                /// </summary>
                private void ValidateManualCutpointInput()
                {             
                        string enteredCode = (txtPartialCode.Text + txtCodeLastChars.Text).Replace("/", "").ToUpper();
                        string expectedCode = m_actualCode.Replace("/", "").ToUpper();

                        if (enteredCode.Equals(expectedCode))
                        {                         
                                // The latch is set before ReadCode, so Accept presses made after
                                // this point are ignored even if ReadCode reopens the reading
                                // screen.
                                m_manualReadAcceptButtonPressed = true;

                                // Each operation is logged under its own scan-event type with the
                                // chosen reason. CUT_GROUND_CARD has no case here, so for it only
                                // ReadCode runs.
                                switch (Control.Operation)
                                {
                                    case (int)Operation.CUT:
                                        DBManager.GetInstance().RegisterLogScanEvent(ScanEventType.CUTPOINT_CODE_CUT, m_actualCode, CodesManager.CardCode,null, null, ReadType.CUTPOINT, m_manualCPReason, CodesManager.HasScannedPreviously);
                                        break;
                                    case (int)Operation.REPLENISHMENT:
                                        DBManager.GetInstance().RegisterLogScanEvent(ScanEventType.CUTPOINT_CODE_REPLENISHMENT, m_actualCode, CodesManager.CardCode,null, null, ReadType.CUTPOINT, m_manualCPReason, CodesManager.HasScannedPreviously);
                                        break;
                                    case (int)Operation.TEMPORAL_REPLENISHMENT:
                                        DBManager.GetInstance().RegisterLogScanEvent(ScanEventType.CUTPOINT_CODE_TEMPORAL, m_actualCode, CodesManager.CardCode,null, null, ReadType.CUTPOINT, m_manualCPReason, CodesManager.HasScannedPreviously);
                                        break;
                                    case (int)Operation.ALTERNATIVE_CUTPOINT_REPLENISHMENT:
                                        DBManager.GetInstance().RegisterLogScanEvent(ScanEventType.CUTPOINT_CODE_ALTERNATIVE_REPLENISHMENT, m_actualCode, CodesManager.CardCode,null, null, ReadType.CUTPOINT, m_manualCPReason, CodesManager.HasScannedPreviously);
                                        break;
                                    case (int)Operation.ALTERNATIVE_CUTPOINT:
                                        DBManager.GetInstance().RegisterLogScanEvent(ScanEventType.CUTPOINT_CODE_ALTERNATIVE, m_actualCode, CodesManager.CardCode,null, null, ReadType.CUTPOINT, m_manualCPReason, CodesManager.HasScannedPreviously);
                                        break;
                                    case (int)Operation.REVERT_CUT:
                                        DBManager.GetInstance().RegisterLogScanEvent(ScanEventType.REVERT_CUT, m_actualCode, CodesManager.CardCode,null, null, ReadType.CUTPOINT, m_manualCPReason, CodesManager.HasScannedPreviously);
                                        break;
                                    case (int)Operation.LOCK_GROUND_CARD:
                                        DBManager.GetInstance().RegisterLogScanEvent(ScanEventType.LOCK_GROUND, m_actualCode, CodesManager.CardCode,null, null, ReadType.CUTPOINT, m_manualCPReason, CodesManager.HasScannedPreviously);
                                        break;
                                    case (int)Operation.TEMPORAL_REPLENIHSMENT_GROUND_CARD: break;
                                }
                                
                                // m_actualCode is passed, not the typed text. ReadCode therefore
                                // receives the stored form of the code, including any "/".
                                ReadCode(m_actualCode);
                        }
                        else
                        {
                                // A mismatch leaves the latch false and the inputs in place, so
                                // the operator can correct the characters and press Accept again.
                                FMensaje.Mostrar(
                                                        Validador.internationalization.TranslateString("ERROR"),
                                                        Validador.internationalization.TranslateString("Err_IncorrectSwitchCode"),
                                                        MessageBoxButtons.OK,
                                                        FMensaje.FMensajeIcon.Hand);
                        }
                }
                /// <summary>
                /// The typed control code is compared, ignoring case, with the generator's output
                /// for m_actualCode. On success ReadCode runs first and the CONTROL_CODE_USED log
                /// is written after ReadCode returns. This path does not require a reason, so
                /// m_manualCPReason may still be NONE.
                /// </summary>
                private void ValidateCutpointControlCode()
                {
                        string code = controlDigitGenerator.StrControl(m_actualCode).ToUpper();
                        
                        if (code.Equals(txtControlDigit.Text.ToUpper()))
                        {
                                m_manualReadAcceptButtonPressed = true;

                                ReadCode(m_actualCode);
                                DBManager.GetInstance().RegisterLogScanEvent(ScanEventType.CONTROL_CODE_USED, m_actualCode, CodesManager.CardCode, null, null, ReadType.CUTPOINT, m_manualCPReason, CodesManager.HasScannedPreviously);
                        }
                        else
                        {
                                FMensaje.Mostrar(
                                        Validador.internationalization.TranslateString("ERROR"), 
                                        Validador.internationalization.TranslateString("Err_IncorrectControlDigit"),
                                        MessageBoxButtons.OK,
                                        FMensaje.FMensajeIcon.Hand);
                        }
                }
                
                
                /// <summary>
                /// Stops scanning and shows the expected code minus its last three characters,
                /// after removing "/" and upper-casing. For "AB12345" (7 characters) the prefix is
                /// the first 4, "AB12". For a code of 3 characters or fewer, such as "AB", the
                /// prefix is empty and the whole code must be typed, which still fits MaxLength 3.
                /// </summary>
                private void ChangeModeWriteLastChars()
                {
                        barcodeScanner.Stop();
                        
                        string expectedCode = m_actualCode.Replace("/", "").ToUpper();

                        if (expectedCode.Length > 3)
                        {
                                txtPartialCode.Text = expectedCode.Substring(0, expectedCode.Length - 3);
                        }
                        else
                        {
                                txtPartialCode.Text = "";
                        }

                        txtCodeLastChars.Text = "";
                        // Chained assignment: both boxes are shown together as one input row.
                        txtCodeLastChars.Visible = txtPartialCode.Visible = true;
                        // Focus goes to the editable box so the soft keyboard, if enabled, types
                        // into it.
                        txtCodeLastChars.Focus();
                        ShowKeyboard.Visible = true;
                        btnAccept.Visible = true;
                        ECodTP.Visible = false;
                        rbDeterioratedPlaque.Visible = true;
                        // Clears any reason left from a previous attempt, so a new reason must be
                        // chosen for this entry.
                        rbDeterioratedPlaque.Checked = false;
                        rbWithoutPlaque.Visible = true;
                        rbWithoutPlaque.Checked = false;
                        lblMessage.Text = Validador.internationalization.TranslateString("Process_Code3LastChars");
                }
                /// <summary>
                /// Stops scanning and shows m_actualCode unaltered, with any "/" kept, next to an
                /// empty box for the control code. The reason radio buttons are shown here too.
                /// </summary>
                private void ChangeModeWriteControlDigit()
                {
                        barcodeScanner.Stop();

                        txtCodeWithoutControlDigit.Text = m_actualCode;
                        txtControlDigit.Text = "";

                        txtControlDigit.Visible = txtCodeWithoutControlDigit.Visible = true;
                        txtControlDigit.Focus();
                        rbDeterioratedPlaque.Visible = true;
                        rbDeterioratedPlaque.Checked = false;
                        rbWithoutPlaque.Visible = true;
                        rbWithoutPlaque.Checked = false;
                        ShowKeyboard.Visible = true;
                        btnAccept.Visible = true;
                        ECodTP.Visible = false;

                        lblMessage.Text = Validador.internationalization.TranslateString("Process_ControlDigit");
                }
                /// <summary>
                /// Restores scan mode by hiding every manual input, disabling the soft keyboard and
                /// clearing the reasons. The scanner is started last, after the screen is ready to
                /// show a read.
                /// </summary>
                private void ChangeModeScanCode()
                {
                        ECodTP.Visible = true;
                        ECodTP.Focus();

                        txtCodeLastChars.Visible = txtPartialCode.Visible = txtCodeWithoutControlDigit.Visible = txtControlDigit.Visible =  false;
                        ShowKeyboard.Visible = false;
                        inputSysKeyb.Enabled = false;
                        btnAccept.Visible = false;
                        rbDeterioratedPlaque.Visible = false;
                        rbDeterioratedPlaque.Checked = false;
                        rbWithoutPlaque.Visible = false;
                        rbWithoutPlaque.Checked = false;
                        lblMessage.Text = Validador.internationalization.TranslateString("Process_ProceedToBarcodeReading");
                                                
                        barcodeScanner.Start();
                }

                /// <summary>
                /// Sets the translated title and the default input description. initialize
                /// overwrites the description on activation according to the operation.
                /// </summary>
                public void ApplyLocation()
                {
                        this.Text = Validador.internationalization.TranslateString("Process_SwitchReading");
                        this.lblInputDescription.Text = Validador.internationalization.TranslateString("Process_Switch");
                }
          

                /// <summary>
                /// Shows green and starts the indicator animation. A failure is only logged, so the
                /// form still opens.
                /// </summary>
                private void FLectCodTPC_Load(object sender, EventArgs e)
                {
                        try
                        {
                                Control.UpdateSemaphoreStatus(this.anmSemaphore, SemaphoreStatus.GREEN);
                                anmSemaphore.StartAnimation();
                        }
                        catch (Exception ex)
                        {
                                Logger.GetInstance().WriteErrorLog("Error in FLectCodTPC_Load: --> " + ex.Message);
                        }
                }

                /// <summary>
                /// Picks the expected code on every press from the current operation.
                /// TEMPORAL_REPLENISHMENT uses TempRepCutPointCode; REMOVE_GROUND, CUT_GROUND_CARD
                /// and LOCK_GROUND_CARD use CutPointCode_Ground; every other operation uses
                /// CutPointCode_Cut. It then toggles between scan mode and the manual mode suited
                /// to that code.
                /// </summary>
                private void btnEdit_Click(object sender, EventArgs e)
                {
                        if(Control.Operation == (int)Operation.TEMPORAL_REPLENISHMENT)
                        {
                                m_actualCode = CodesManager.TempRepCutPointCode;
                        }
                        else if (Control.Operation == (int)Operation.REMOVE_GROUND
                            || Control.Operation == (int)Operation.CUT_GROUND_CARD
                            || Control.Operation == (int)Operation.LOCK_GROUND_CARD)
                        {
                                m_actualCode = CodesManager.CutPointCode_Ground;
                        }
                        else
                        {
                                m_actualCode = CodesManager.CutPointCode_Cut;
                        }

                        // A second press cancels manual entry and restarts the scanner.
                        if (Control.IsCutPointManualInputActive)
                        {
                                Control.IsCutPointManualInputActive = false;
                                ChangeModeScanCode();
                        }
                        else
                        {
                                Control.IsCutPointManualInputActive = true;

                                // Codes with a stored control code are confirmed by their control
                                // digit; all others by their last three characters plus a reason.
                                if (DBManager.GetInstance().HasControlCode(m_actualCode))
                                {
                                        ChangeModeWriteControlDigit();
                                }
                                else
                                {
                                        ChangeModeWriteLastChars();
                                }
                        }
                }

                /// <summary>
                /// Every reactivation, including returns through WindowControl.IrALectCodTPC after
                /// a failed read, resets the screen to scan mode.
                /// </summary>
                private void FLectCodTPC_Activated(object sender, EventArgs e)
                {
                        this.initialize();
                }
                /// <summary>
                /// Centres each text box vertically in the panel and places the label 33 pixels
                /// above the centre of the box. With the designer values, a panel height of 97 and
                /// a box height of 26, the box top is 97/2 - 26/2 = 48 - 13 = 35 and the label top
                /// is 48 - (33 + 13) = 2, matching the designer positions. The label is recomputed
                /// for each box, so the last box decides its position.
                /// </summary>
                private void Redimension_FLectCodTPC(Panel pnl, Label lbl, TextBox[] txt)
                {
                        int pnlHeight = pnl.Height;

                        foreach (TextBox t in txt)
                        {
                                lbl.Top = pnl.Height / 2 - (33 + t.Height / 2);
                                t.Top = pnlHeight / 2 - t.Height / 2;
                        }
                }

                /// <summary>
                /// Unsubscribes from the semaphore and terminates the scanner so neither keeps
                /// calling into an inactive form. If Finalizar throws, Terminate is skipped and the
                /// error is only logged.
                /// </summary>
                private void FLectCodTPC_Deactivate(object sender, EventArgs e)
                {
                        try
                        {
								Finalizar();
                                barcodeScanner.Terminate();
                        }
                        catch (Exception ex)
                        {
                                Logger.GetInstance().WriteErrorLog("Error in FLectCodTPC_Deactivate --> " + ex.Message);
                        }
                }
                /// <summary>
                /// HasScannedPreviously is set after ReadCode. Logs written during the first scan
                /// of a visit therefore still record false, and later scans record true.
                /// </summary>
                private void barcodeScanner_BarcodeScan(object sender, BarcodeScannerEventArgs e)
                {
                        ReadCode(e.Data.Trim());

                        CodesManager.HasScannedPreviously = true;
                }
                /// <summary>
                /// Enabled on the InputPanel shows or hides the soft keyboard, so each tap flips
                /// its visibility.
                /// </summary>
                private void ShowKeyboard_Click(object sender, EventArgs e)
                {
                        if (inputSysKeyb.Enabled)
                                inputSysKeyb.Enabled = false;
                        else
                                inputSysKeyb.Enabled = true;
                }

                /// <summary>
                /// Both radio buttons route to ManualCPReasonCheck, which reads the final state of
                /// the pair instead of relying on which event fired.
                /// </summary>
                private void rbWithoutPlaque_CheckedChanged(object sender, EventArgs e)
                {
                        ManualCPReasonCheck();
                }

                private void rbDeterioratedPlaque_CheckedChanged(object sender, EventArgs e)
                {
                        ManualCPReasonCheck();
                }

                /// <summary>
                /// WITHOUTPLAQUE is tested first. The buttons share a container and exclude each
                /// other, so at most one is checked. With neither checked, the reason keeps its
                /// previous value.
                /// </summary>
                private void ManualCPReasonCheck()
                {

                        if (rbWithoutPlaque.Checked)
                        {
                                m_manualCPReason = ManualCPReasons.WITHOUTPLAQUE;
                        }
                        else if (rbDeterioratedPlaque.Checked)
                        {
                                m_manualCPReason = ManualCPReasons.DETERIORATEDPLAQUE;
                        }

                }
        }
}
