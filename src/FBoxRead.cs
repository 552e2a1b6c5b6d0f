/*
 * Takes a box code either from the barcode scanner or by typing the end of the code after a fixed
 * prefix, checks it against the current operation and moves to the next screen. Each activation
 * first runs inicializar, which resets the entry mode, blocks until the return and download
 * background threads finish, and shows the box icon for the operation; only after that does it
 * take the scanner. Scanned codes and manual codes both go through ReadCode, which switches on
 * Control.Operation. The flag m_manualReadAcceptButtonPressed is shared by the mode switches and
 * ReadCode, and decides whether an accepted code is logged as manual.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using SICRET_PDA.Constants;
using SICRET_PDA.DB;
using SICRET_PDA.Model.Constants;
using System.Threading;
using SICRET_PDA.Modules.Barcoding;

namespace SICRET_PDA
{
    /// <summary>
    /// Screen that takes a box code, by scanner or by hand, and routes to the next step for the
    /// current operation. It subscribes to the scanner and semaphore when activated and releases
    /// both when deactivated.
    /// </summary>
    public class FBoxRead : System.Windows.Forms.Form, ILocalizable
    {
        private SICRET_PDA.Modules.Barcoding.BarcodeScanner barcodeScanner;
        private Label lblBox;
        private Label lblTitle;
        private PictureBox imgBoxClose;
        /// <summary>
        /// Shows the scanned code. It is read-only, so manual typing goes to txtCodeLastChars
        /// instead, and it is hidden in manual mode because the manual boxes sit over the same
        /// area.
        /// </summary>
        public TextBox ECod;
        private Panel pnlFooter;
        private SC_Animator anmSemaphore;
        private System.ComponentModel.IContainer components = null;
        private PictureBox imgBoxOpen;
        private SC_ImageButton btnCancel;
        /// <summary>
        /// True while manual entry is active. ChangeToManualWriteMode sets it, and ChangeToScanMode
        /// and inicializar clear it. ReadCode reads it to decide whether to log a manual code.
        /// </summary>
        private Boolean m_manualReadAcceptButtonPressed = false;
        private TextBox txtCodeLastChars;
        private SC_ImageButton btnEdit;
        private SC_ImageButton btnAccept;
        private PictureBox ShowKeyboard;
        private Microsoft.WindowsCE.Forms.InputPanel inputSysKeyb;
        private Panel pnlFixOnBot;
        private Panel pnlFixOnTop;
        private Panel pnlMovileCenter;
        /// <summary>
        /// Read-only prefix shown in manual mode. Its text becomes the start of every manual code
        /// built in CheckAction.
        /// </summary>
        private TextBox txtPartialCode;
      

        public FBoxRead()
        {
            InitializeComponent();
            ApplyLocation();
        }

        /// <summary>
        /// Handles semaphore status change events. inicializar also calls it directly to show the
        /// current status at once.
        /// </summary>
        public void ReceiveEvent(SemaphoreStatus i)
        {
            Control.UpdateSemaphoreStatus(this.anmSemaphore, i);
        }

        /// <summary>
        /// Runs from FBoxRead_Activated before the scanner is taken, so no scan handler is attached
        /// during the thread waits below.
        /// </summary>
        public void inicializar()
        {
            // Scan mode is reset only while the system keyboard is closed. With the keyboard open,
            // the form is likely being reactivated from it and the manual entry in progress is
            // kept.
            if (inputSysKeyb.Enabled == false)
            {
                m_manualReadAcceptButtonPressed = false;
                ShowKeyboard.Visible = false;
                btnAccept.Visible = false;
                txtPartialCode.Visible = false;
                txtCodeLastChars.Visible = false;
                txtCodeLastChars.Text = "";
                ECod.Visible = true;
                this.ECod.Focus();
            }

            // These loops block the UI thread until the background transfers finish, checking
            // every 1.5 seconds. Raising the thread priority first keeps a lowered-priority
            // transfer from stretching the wait.
            if (Control.ReturnThreadFinished == false)
            {
                Control.WaitCursor(true);
                try
                {
                    // The priority change is only an aid, so a failure here is logged and the wait
                    // still goes on.
                    Control.ReturnThread.Priority = ThreadPriority.Normal;
                }
                catch (Exception ex)
                {
                    Control.ShowDebugMessage(ex.Message);
                }
                while (Control.ReturnThreadFinished == false)
                {
                    Thread.Sleep(1500);
                }
                Control.WaitCursor(false);
            }
            if (Control.DownloadThreadFinished == false)
            {
                Control.WaitCursor(true);
                try
                {
                    Control.DownloadThread.Priority = ThreadPriority.Normal;
                }
                catch (Exception ex)
                {
                    Control.ShowDebugMessage(ex.Message);
                }
                while (Control.DownloadThreadFinished == false)
                {
                    Thread.Sleep(1500);
                }
                Control.WaitCursor(false);
            }


			// Only opening shows the open-box icon. Every other operation shows the closed-box
			// icon.
			switch (Control.Operation)
			{
				// imgBoxOpen and imgBoxClose share the same location, so only one of them may be
				// visible at a time.
				case (int)Operation.OPEN_BOX:
				{
					this.imgBoxOpen.Visible = true;
                    this.imgBoxClose.Visible = false;
					
					break;
				}
				default :
				{
					this.imgBoxOpen.Visible = false;
                    this.imgBoxClose.Visible = true;
					break;
				}
			}
			
			CodesManager.Inicializar();
			ECod.Text = "";
			// This subscription is matched by the removal in FBoxRead_Deactivate. Each activation
			// adds a handler, so both must stay paired or status events will repeat.
			SemaphoreThread.GetInstance().SemaphoreStatusChangedEvent += new SemaphoreColorChanged(this.ReceiveEvent);
			// The current status is pushed at once so the indicator is right before the next
			// change event.
			this.ReceiveEvent(SemaphoreThread.GetInstance().SemaphoreStatus);
		}

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: a top panel with the title and both box icons, a bottom panel with
        /// the buttons, a footer with the keyboard icon and semaphore, and a centre panel that
        /// fills the rest. ECod, txtPartialCode and txtCodeLastChars overlap in the centre panel,
        /// so the mode switches control which of them can be seen. The Spanish texts set here are
        /// replaced by ApplyLocation in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FBoxRead));
            this.lblBox = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.imgBoxClose = new System.Windows.Forms.PictureBox();
            this.ECod = new System.Windows.Forms.TextBox();
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.ShowKeyboard = new System.Windows.Forms.PictureBox();
            this.anmSemaphore = new SICRET_PDA.SC_Animator(this.components);
            this.txtCodeLastChars = new System.Windows.Forms.TextBox();
            this.txtPartialCode = new System.Windows.Forms.TextBox();
            this.imgBoxOpen = new System.Windows.Forms.PictureBox();
            this.btnEdit = new SICRET_PDA.SC_ImageButton(this.components);
            this.btnAccept = new SICRET_PDA.SC_ImageButton(this.components);
            this.btnCancel = new SICRET_PDA.SC_ImageButton(this.components);
            this.inputSysKeyb = new Microsoft.WindowsCE.Forms.InputPanel();
            this.pnlFixOnBot = new System.Windows.Forms.Panel();
            this.pnlFixOnTop = new System.Windows.Forms.Panel();
            this.pnlMovileCenter = new System.Windows.Forms.Panel();
            this.pnlFooter.SuspendLayout();
            this.pnlFixOnBot.SuspendLayout();
            this.pnlFixOnTop.SuspendLayout();
            this.pnlMovileCenter.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblBox
            // 
            this.lblBox.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.lblBox.ForeColor = Color.White;
            this.lblBox.Location = new System.Drawing.Point(59, 8);
            this.lblBox.Name = "lblBox";
            this.lblBox.Size = new System.Drawing.Size(123, 20);
            this.lblBox.Text = "xxx";
            this.lblBox.TextAlign = ContentAlignment.TopCenter;
            // 
            // lblTitle
            // 
            this.lblTitle.Font = new System.Drawing.Font("Tahoma", 12.0F, System.Drawing.FontStyle.Bold);
            this.lblTitle.ForeColor = Color.White;
            this.lblTitle.Location = new System.Drawing.Point(22, 70);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(200, 51);
            this.lblTitle.Text = "Proceda a la lectura del código de barras";
            this.lblTitle.TextAlign = ContentAlignment.TopCenter;
            // 
            // imgBoxClose
            // 
            this.imgBoxClose.Image = ((System.Drawing.Image)(resources.GetObject("imgBoxClose.Image")));
            this.imgBoxClose.Location = new System.Drawing.Point(95, 14);
            this.imgBoxClose.Name = "imgBoxClose";
            this.imgBoxClose.Size = new System.Drawing.Size(51, 51);
            this.imgBoxClose.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // ECod
            // 
            this.ECod.BackColor = Color.White;
            this.ECod.Font = new System.Drawing.Font("Tahoma", 12.0F, System.Drawing.FontStyle.Regular);
            this.ECod.ForeColor = Color.Black;
            this.ECod.Location = new System.Drawing.Point(14, 56);
            this.ECod.Multiline = true;
            this.ECod.Name = "ECod";
            this.ECod.ReadOnly = true;
            this.ECod.Size = new System.Drawing.Size(210, 26);
            this.ECod.TabIndex = 0;
            this.ECod.TextAlign = HorizontalAlignment.Center;
            // 
            // pnlFooter
            // 
            this.pnlFooter.BackColor = Color.FromArgb(65, 65, 65);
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
            this.anmSemaphore.BackColor = Color.FromArgb(65, 65, 65);
            this.anmSemaphore.Bitmap = ((System.Drawing.Bitmap)(resources.GetObject("anmSemaphore.Bitmap")));
            this.anmSemaphore.ForeColor = Color.White;
            this.anmSemaphore.Location = new System.Drawing.Point(210, 2);
            this.anmSemaphore.Name = "anmSemaphore";
            this.anmSemaphore.Size = new System.Drawing.Size(26, 26);
            this.anmSemaphore.TabIndex = 4;
            // 
            // txtCodeLastChars
            // 
            this.txtCodeLastChars.BackColor = Color.White;
            this.txtCodeLastChars.Font = new System.Drawing.Font("Tahoma", 12.0F, System.Drawing.FontStyle.Regular);
            this.txtCodeLastChars.ForeColor = Color.Black;
            this.txtCodeLastChars.Location = new System.Drawing.Point(79, 56);
            this.txtCodeLastChars.MaxLength = 7;
            this.txtCodeLastChars.Multiline = true;
            this.txtCodeLastChars.Name = "txtCodeLastChars";
            this.txtCodeLastChars.Size = new System.Drawing.Size(137, 26);
            this.txtCodeLastChars.TabIndex = 25;
            this.txtCodeLastChars.TextAlign = HorizontalAlignment.Center;
            this.txtCodeLastChars.Visible = false;
            // 
            // txtPartialCode
            // 
            this.txtPartialCode.BackColor = Color.FromArgb(204, 204, 204);
            this.txtPartialCode.Font = new System.Drawing.Font("Tahoma", 12.0F, System.Drawing.FontStyle.Regular);
            this.txtPartialCode.ForeColor = Color.FromArgb(102, 102, 102);
            this.txtPartialCode.Location = new System.Drawing.Point(22, 56);
            this.txtPartialCode.MaxLength = 3;
            this.txtPartialCode.Multiline = true;
            this.txtPartialCode.Name = "txtPartialCode";
            this.txtPartialCode.ReadOnly = true;
            this.txtPartialCode.Size = new System.Drawing.Size(58, 26);
            this.txtPartialCode.TabIndex = 24;
            this.txtPartialCode.Text = "CJ-";
            this.txtPartialCode.TextAlign = HorizontalAlignment.Center;
            this.txtPartialCode.Visible = false;
            // 
            // imgBoxOpen
            // 
            this.imgBoxOpen.Image = ((System.Drawing.Image)(resources.GetObject("imgBoxOpen.Image")));
            this.imgBoxOpen.Location = new System.Drawing.Point(95, 14);
            this.imgBoxOpen.Name = "imgBoxOpen";
            this.imgBoxOpen.Size = new System.Drawing.Size(51, 51);
            this.imgBoxOpen.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // btnEdit
            // 
            this.btnEdit.BackColor = Color.Gray;
            this.btnEdit.BorderColor = Color.Black;
            this.btnEdit.ForeColor = Color.White;
            this.btnEdit.Image = ((Image)(resources.GetObject("btnEdit.Image")));
            this.btnEdit.Location = new System.Drawing.Point(90, 3);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.PressedBackColor = Color.White;
            this.btnEdit.Size = new System.Drawing.Size(60, 60);
            this.btnEdit.TabIndex = 31;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnAccept
            // 
            this.btnAccept.BackColor = Color.Gray;
            this.btnAccept.BorderColor = Color.Black;
            this.btnAccept.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnAccept.ForeColor = Color.White;
            this.btnAccept.Image = ((Image)(resources.GetObject("btnAccept.Image")));
            this.btnAccept.Location = new System.Drawing.Point(3, 3);
            this.btnAccept.Name = "btnAccept";
            this.btnAccept.PressedBackColor = Color.White;
            this.btnAccept.Size = new System.Drawing.Size(60, 60);
            this.btnAccept.TabIndex = 30;
            this.btnAccept.Visible = false;
            this.btnAccept.Click += new System.EventHandler(this.btnAccept_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = Color.Gray;
            this.btnCancel.BorderColor = Color.Black;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ForeColor = Color.White;
            this.btnCancel.Image = ((Image)(resources.GetObject("btnCancel.Image")));
            this.btnCancel.Location = new System.Drawing.Point(177, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.PressedBackColor = Color.White;
            this.btnCancel.Size = new System.Drawing.Size(60, 60);
            this.btnCancel.TabIndex = 13;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // pnlFixOnBot
            // 
            this.pnlFixOnBot.BackColor = Color.FromArgb(65, 65, 65);
            this.pnlFixOnBot.Controls.Add(this.btnCancel);
            this.pnlFixOnBot.Controls.Add(this.btnEdit);
            this.pnlFixOnBot.Controls.Add(this.btnAccept);
            this.pnlFixOnBot.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlFixOnBot.Location = new System.Drawing.Point(0, 223);
            this.pnlFixOnBot.Name = "pnlFixOnBot";
            this.pnlFixOnBot.Size = new System.Drawing.Size(240, 67);
            // 
            // pnlFixOnTop
            // 
            this.pnlFixOnTop.BackColor = Color.FromArgb(65, 65, 65);
            this.pnlFixOnTop.Controls.Add(this.lblTitle);
            this.pnlFixOnTop.Controls.Add(this.imgBoxOpen);
            this.pnlFixOnTop.Controls.Add(this.imgBoxClose);
            this.pnlFixOnTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFixOnTop.Location = new System.Drawing.Point(0, 0);
            this.pnlFixOnTop.Name = "pnlFixOnTop";
            this.pnlFixOnTop.Size = new System.Drawing.Size(240, 125);
            // 
            // pnlMovileCenter
            // 
            this.pnlMovileCenter.BackColor = Color.FromArgb(65, 65, 65);
            this.pnlMovileCenter.Controls.Add(this.ECod);
            this.pnlMovileCenter.Controls.Add(this.txtPartialCode);
            this.pnlMovileCenter.Controls.Add(this.txtCodeLastChars);
            this.pnlMovileCenter.Controls.Add(this.lblBox);
            this.pnlMovileCenter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMovileCenter.Location = new System.Drawing.Point(0, 125);
            this.pnlMovileCenter.Name = "pnlMovileCenter";
            this.pnlMovileCenter.Size = new System.Drawing.Size(240, 98);
            // 
            // FBoxRead
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = Color.FromArgb(65, 65, 65);
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.pnlMovileCenter);
            this.Controls.Add(this.pnlFixOnTop);
            this.Controls.Add(this.pnlFixOnBot);
            this.Controls.Add(this.pnlFooter);
            this.KeyPreview = true;
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "FBoxRead";
            this.Text = "Tarjeta colgada";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Deactivate += new System.EventHandler(this.FBoxRead_Deactivate);
            this.Load += new System.EventHandler(this.FBoxRead_Load);
            this.Activated += new System.EventHandler(this.FBoxRead_Activated);
            this.pnlFooter.ResumeLayout(false);
            this.pnlFixOnBot.ResumeLayout(false);
            this.pnlFixOnTop.ResumeLayout(false);
            this.pnlMovileCenter.ResumeLayout(false);
            this.ResumeLayout(false);

        }
      
        /// <summary>
        /// Called by the scan handler with the scanned data and by CheckAction with the built
        /// manual code. The code is written to ECod first, so the later log calls record the same
        /// value as readCode. An operation outside the listed cases leaves the code shown and does
        /// nothing else.
        /// </summary>
        private void ReadCode(string readCode)
        {
            ECod.Text = readCode;
            // An empty code, for example a manual accept with nothing typed, does nothing.
            if (ECod.Text != "")
            {
                switch (Control.Operation)
                {
                    case (int)Operation.OPEN_BOX:
                        if (CodesManager.CanOpenBox(readCode))
                        {
                            // The box is looked up by the same code already accepted by
                            // CanOpenBox. When ground cards must be read, the box is not opened
                            // here and the flow goes to the card read instead.
                            if (DBManager.GetInstance().HasToReadGroundCardsForOpenBox(DBManager.GetInstance().GetBoxByName(readCode).Id))
                                WindowControl.GoToGreenCutPointRead();
                            else
                            {
                                DBManager.GetInstance().OpenBox(readCode);
                                WindowControl.GoToConfirmOpenCloseBox();
                            }

                            // A manual entry is logged only after the code passes the check. A
                            // rejected manual code leaves no log entry.
                            if (m_manualReadAcceptButtonPressed)
                            {
                                DBManager.GetInstance().RegisterLogScanEvent(ScanEventType.MANUAL_CODE_USED_BOXES, null, null, null, ECod.Text, ReadType.BOX, ManualCPReasons.NONE, false);
                            }
                        }
                        else
                        {
                            // On a rejected code the field is cleared and the screen is
                            // re-entered, so the operator can scan again.
                            ECod.Text = "";
                            WindowControl.GoToBoxRead();
                        }
                        break;
                    // Closing does not change the box here. An accepted code always goes on to the
                    // cut point read.
                    case (int)Operation.CLOSE_BOX:
                        if (CodesManager.CanCloseBox(readCode))
                        {
                            WindowControl.GoToGreenCutPointRead();
                            if (m_manualReadAcceptButtonPressed)
                            {
                                DBManager.GetInstance().RegisterLogScanEvent(ScanEventType.MANUAL_CODE_USED_BOXES, null, null, null, ECod.Text, ReadType.BOX, ManualCPReasons.NONE, false);
                            }
                        }
                        else
                        {
                            ECod.Text = "";
                            WindowControl.GoToBoxRead();
                        }
                        break;
                    // The three lock operations share one check and one next screen.
                    case (int)Operation.LOCK_BOXCARD:
                    case (int)Operation.UNLOCK_BOXCARD_A:
                    case (int)Operation.ENDLOCK_BOXCARD_A:
                        if (CodesManager.CanLockUnlockBox(readCode))
                        {
                            WindowControl.IrAFLecCodTP();
                            if (m_manualReadAcceptButtonPressed)
                            {
                                DBManager.GetInstance().RegisterLogScanEvent(ScanEventType.MANUAL_CODE_USED_BOXES, null, null, null, ECod.Text, ReadType.BOX, ManualCPReasons.NONE, false);
                            }
                        }
                        else
                        {
                            ECod.Text = "";
                            WindowControl.GoToBoxRead();
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// btnCancel also carries DialogResult.Cancel, but the return to the main screen comes from
        /// IrAPrincipal.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // The scanner is stopped before leaving, so a late scan cannot run this form's
            // ReadCode.
            this.barcodeScanner.Stop();
            WindowControl.IrAPrincipal();
        }

        private void btnAccept_Click(object sender, EventArgs e)
        {
            CheckAction();
        }
        /// <summary>
        /// Accepts the same five operations that ReadCode handles. For any other operation the
        /// Accept button does nothing.
        /// </summary>
        private void CheckAction()
        {
            DBManager DB = DBManager.GetInstance();

            switch (Control.Operation)
            {
                case (int)Operation.OPEN_BOX:
                case (int)Operation.CLOSE_BOX:
                case (int)Operation.LOCK_BOXCARD :
                case (int)Operation.UNLOCK_BOXCARD_A :
                case (int)Operation.ENDLOCK_BOXCARD_A :
                    // The manual code is the fixed prefix from txtPartialCode plus the typed part.
                    // For example, "CJ-" plus "1234567" gives "CJ-1234567". MaxLength 7 on the
                    // typed box caps the code at 10 characters.
                    ReadCode(txtPartialCode.Text + txtCodeLastChars.Text);
                    break;
            }
        }

        /// <summary>
        /// The Edit button toggles between the two entry modes, and the flag shows which mode is
        /// active.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            if (!m_manualReadAcceptButtonPressed)
            {
                ChangeToManualWriteMode();
            }
            else
            {
                ChangeToScanMode();
            }
        }

        /// <summary>
        /// ECod is cleared as well as hidden, so a scanned code cannot stay on screen next to the
        /// manual boxes.
        /// </summary>
        private void ChangeToManualWriteMode()
        {
            // The scanner is stopped so a scan cannot fire ReadCode while the code is being typed.
            barcodeScanner.Stop();
            m_manualReadAcceptButtonPressed = true;
            ECod.Text = "";
            ECod.Visible = false;
            ShowKeyboard.Visible = true;
            btnAccept.Visible = true;
            txtPartialCode.Visible = true;
            txtCodeLastChars.Visible = true;
            txtCodeLastChars.Focus();
        }

        /// <summary>
        /// Undoes every change made by ChangeToManualWriteMode and clears the typed part, so a
        /// later switch to manual mode starts empty.
        /// </summary>
        private void ChangeToScanMode()
        {
            m_manualReadAcceptButtonPressed = false;
            ShowKeyboard.Visible = false;
            btnAccept.Visible = false;
            txtPartialCode.Visible = false;
            txtCodeLastChars.Visible = false;
            txtCodeLastChars.Text = "";
            ECod.Visible = true;
            this.ECod.Focus();
            // The scanner is restarted only on return to scan mode, to match the Stop in
            // ChangeToManualWriteMode.
            barcodeScanner.Start();
        }

        /// <summary>
        /// Load runs once, when the form is first shown. It starts the indicator at GREEN, and
        /// later colours arrive through ReceiveEvent.
        /// </summary>
        private void FBoxRead_Load(object sender, EventArgs e)
        {
            Control.UpdateSemaphoreStatus(this.anmSemaphore, SemaphoreStatus.GREEN);
            this.anmSemaphore.StartAnimation();
        }

        /// <summary>
        /// Runs in the constructor after InitializeComponent, so the translated texts replace the
        /// designer texts before the form is shown.
        /// </summary>
        public void ApplyLocation()
        {
            this.Text = Validador.internationalization.TranslateString("ReadBox");
            this.lblBox.Text = Validador.internationalization.TranslateString("Box");
            this.lblTitle.Text = Validador.internationalization.TranslateString("Process_ProceedToBarcodeReading");
        }

        private void FBoxRead_Activated(object sender, EventArgs e)
        {
            inicializar();
            // The scanner is taken again and its handler attached on every activation, to match
            // Terminate in FBoxRead_Deactivate.
            barcodeScanner = BarcodeScannerFacade.GetBarcodeScanner();
            barcodeScanner.BarcodeScan += new BarcodeScanner.BarcodeScanEventHandler(barcodeScanner_BarcodeScan);
            // Layout runs after inicializar has set which boxes are visible. It moves the label
            // and all three boxes together, whatever mode is active.
            this.Redimension_FBoxRead(pnlMovileCenter, lblBox, ECod, txtPartialCode, txtCodeLastChars);
        }
        
        /// <summary>
        /// Centres the controls vertically inside the given panel. It uses the panel's current
        /// height, so it is run again on every activation.
        /// </summary>
        private void Redimension_FBoxRead(Panel pnl, Label lbl, TextBox txt, TextBox txt2, TextBox txt3)
        {
            int altoPanel = pnl.Height;
            // The label sits 33 pixels above the top of the centred text box. For example, with a
            // panel height of 98 and a box height of 26, the box top is 36 and the label top is 3.
            lbl.Top = pnl.Height / 2 - (33 + txt.Height / 2);
            txt.Top = altoPanel / 2 - txt.Height / 2; //centrado
            // All three boxes use ECod's height, so they line up on the same row.
            txt2.Top = altoPanel / 2 - txt.Height / 2; //centrado
            txt3.Top = altoPanel / 2 - txt.Height / 2; //centrado
        }

        /// <summary>
        /// Passes the raw scan data straight to ReadCode. In manual mode the scanner is stopped, so
        /// this handler does not fire.
        /// </summary>
        private void barcodeScanner_BarcodeScan(object sender, BarcodeScannerEventArgs e)
        {
            ReadCode(e.Data);
        }

        /// <summary>
        /// Terminate here pairs with the new GetBarcodeScanner call on activation, while Stop and
        /// Start are used only to switch modes within one activation.
        /// </summary>
        private void FBoxRead_Deactivate(object sender, EventArgs e)
        {
            barcodeScanner.Terminate();
            SemaphoreThread.GetInstance().SemaphoreStatusChangedEvent -= new SemaphoreColorChanged(this.ReceiveEvent);
        }

        /// <summary>
        /// Toggles the system input panel. inicializar checks its Enabled state to decide whether
        /// to keep the manual entry in progress.
        /// </summary>
        private void ShowKeyboard_Click(object sender, EventArgs e)
        {
            if (inputSysKeyb.Enabled == true)
                inputSysKeyb.Enabled = false;
            else
                inputSysKeyb.Enabled = true;
        }
    }
}
