/*
 * A barcode-scanning screen that reads a code and acts on it according to the operation held in
 * Control.Operation. Depending on the operation it checks the code's prefix, calls the web
 * service, opens a details dialog, or stores the code in CodesManager and moves to another screen.
 * The scanner is acquired each time the form is activated and terminated each time it is
 * deactivated, so scan events are handled only while the form is active. Each scan first needs
 * both a signal check and an internet check to pass; if either fails, only a message is shown.
 */
namespace SICRET_PDA
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Web.Services.Protocols;
    using Modules.Barcoding;
    using SicretPDAWS;

    /// <summary>
    /// Implements ILocalizable through ApplyLocation. Its designer texts are only defaults, and the
    /// constructor replaces them with translated ones.
    /// </summary>
    public class FCheckGeneration : Form, ILocalizable
    {
        /// <summary>
        /// Assigned anew from BarcodeScannerFacade on each activation, and terminated on each
        /// deactivation.
        /// </summary>
        private BarcodeScanner barcodeScanner;
        private IContainer components = null;
        private Panel pnlSeparator;
        private SC_ImageButton btnCancel;
        private Panel pnlHeader;
        private Label lblAppVersion;
        private PictureBox pbGarledorLogo;
        private PictureBox pbSicretLogo;
        private PictureBox PBTarj;
        private Label LLectura;
        /// <summary>
        /// Read-only and multiline. It shows the last scanned code and is cleared once a scan has
        /// been processed.
        /// </summary>
        public TextBox txtCod;
        private Label lblGeneration;
        private Panel pnlFixOnBot;
        private Panel pnlCenterContainer;

        /// <summary>
        /// ApplyLocation must run after InitializeComponent, because it writes to labels that do
        /// not exist until the designer code creates them.
        /// </summary>
        public FCheckGeneration()
        {
            ActivityMonitor.NotifyAction();
            this.InitializeComponent();
            this.ApplyLocation();
        }

        /// <summary>
        /// Overwrites the Spanish designer defaults with lookups by key from the shared
        /// internationalization object.
        /// </summary>
        public void ApplyLocation()
        {
            this.Text = Validador.internationalization.TranslateString("CheckGeneration");
            this.lblAppVersion.Text = Validador.internationalization.TranslateString("Main_Version");
            LLectura.Text = Validador.internationalization.TranslateString("Process_ProceedToBarcodeReading");
            lblGeneration.Text = Validador.internationalization.TranslateString("Generation");
        }

        /// <summary>
        /// The flags are checked in order, so if both are set, the subordinates screen wins over
        /// the queries screen. With neither set, the user returns to the main screen.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if(CodesManager.RedirectToSubordinatedForm)
                WindowControl.IrAPantallaSubordinados();
            else if (CodesManager.RedirectToQuerysForm)
                WindowControl.IrAPantallaConsultas();
            else
                WindowControl.IrAPrincipal();
        }


        /// <summary>
        /// Subscribes the scan handler to whatever scanner instance the facade returns for this
        /// activation.
        /// </summary>
        private void InitializeScanner()
        {
            barcodeScanner = BarcodeScannerFacade.GetBarcodeScanner();
            barcodeScanner.BarcodeScan += new BarcodeScanner.BarcodeScanEventHandler(barcodeScanner_BarcodeScan);
        }

        /// <summary>
        /// Runs from Deactivate, which follows an Activated that has already assigned
        /// barcodeScanner.
        /// </summary>
        private void TerminateScanner()
        {
            barcodeScanner.Terminate();
        }

        /// <summary>
        /// Runs once per scan. The wait cursor stays on during the connectivity checks and any web
        /// service call, and it is turned off before any dialog opens.
        /// </summary>
        private void barcodeScanner_BarcodeScan(object sender, BarcodeScannerEventArgs e)
        {
            // Trimming removes surrounding whitespace, so the prefix test and the service calls
            // see the bare code.
            string Barcode = e.Data.Trim();
            txtCod.Text = Barcode;

            Control.WaitCursor(true);

            // The && short-circuits, so the internet check runs only when the signal check passes.
            if (NetHelper.GetAndCheckSignalStrength() && NetHelper.CheckForInternetConnection())
            {

                // Most per-case try blocks only log, without resetting the cursor or showing a
                // message. This outer catch is reached only by exceptions thrown outside them,
                // such as in the switch expression itself.
                try
                {
                    // An operation value that matches no case does nothing here, and the scan then
                    // ends with the text box cleared.
                    switch (Control.Operation)
                    {
                        case (int)Operation.FINISH_SUBORDINATE_PARENT_GENERATION:
                            try
                            {
                                // StartsWith(string) is case-sensitive. "WORK0012" passes this
                                // test and "work0012" does not.
                                if (!Barcode.StartsWith("WORK"))
                                {
                                    FMensaje.Mostrar(Validador.internationalization.TranslateString("ERROR"), Validador.internationalization.TranslateString("WrongGenerationCodeReaded"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                                    txtCod.Text = "";
                                    WindowControl.GoToCheckGeneration();
                                }
                                else
                                {
                                    // A false result and an exception are handled differently.
                                    // False shows the failure message and reloads this screen. An
                                    // exception is logged and shows the same failure message
                                    // without reloading this screen.
                                    if (NetHelper.WebService.FinishParentWithSubordinatedGenerations(Barcode, Validador.CurrentStaff.PlateNumber))
                                    {
                                        FMensaje.Mostrar(Validador.internationalization.TranslateString("MSG_Info"), Validador.internationalization.TranslateString("FinishedSubordinateParentGenerationSuccess"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.OK);
                                        // Only a successful finish leaves this screen for the
                                        // subordinates screen. Both failure paths stay here.
                                        WindowControl.IrAPantallaSubordinados();
                                    }
                                    else
                                    {
                                        FMensaje.Mostrar(Validador.internationalization.TranslateString("ERROR"), Validador.internationalization.TranslateString("FinishedSubordinateParentGenerationFail"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                                        txtCod.Text = "";
                                        WindowControl.GoToCheckGeneration();
                                    }
                                }
                            }
                            catch (Exception e1)
                            {
                                Logger.GetInstance().WriteErrorLog("Error in FinishParentWithSubordinatedGenerations (FCheckGeneration) --> " + e1.Message);
                                Control.WaitCursor(false);
                                FMensaje.Mostrar(Validador.internationalization.TranslateString("ERROR"), Validador.internationalization.TranslateString("FinishedSubordinateParentGenerationFail"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                            }
                            break;

                        // Unlike the other prefix checks, a wrong code here only shows the error
                        // and does not reload the screen. The text box is still cleared at the end
                        // of the handler.
                        case (int)Operation.CUT_SUBORDINATE_BOXCARD:
                            try
                            {
                                if (!Barcode.StartsWith("WORK"))
                                {
                                    FMensaje.Mostrar(Validador.internationalization.TranslateString("ERROR"), Validador.internationalization.TranslateString("WrongGenerationCodeReaded"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                                }
                                else
                                {
                                    // Stores the accepted code in shared CodesManager state before
                                    // navigating. The identical branch in
                                    // FINISH_SUBORDINATE_BOXCARD_A and
                                    // TEMPORAL_REPLENISHMENT_SUBORDINATE does the same.
                                    CodesManager.GenerationIdentifier = Barcode;
                                    WindowControl.IrAFLecCodTP();
                                }
                            }
                            catch (Exception e1)
                            {
                                Logger.GetInstance().WriteErrorLog("Error in CutSubordinateBoxCard (FCheckGeneration) --> " + e1.Message);
                            }
                            break;

                        case (int)Operation.FINISH_SUBORDINATE_BOXCARD_A:
                            try
                            {
                                if (!Barcode.StartsWith("WORK"))
                                {
                                    FMensaje.Mostrar(Validador.internationalization.TranslateString("ERROR"), Validador.internationalization.TranslateString("WrongGenerationCodeReaded"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                                    txtCod.Text = "";
                                    WindowControl.GoToCheckGeneration();
                                }
                                else
                                {
                                    CodesManager.GenerationIdentifier = Barcode;
                                    WindowControl.IrAFLecCodTP();
                                }
                            }
                            catch (Exception e1)
                            {
                                Logger.GetInstance().WriteErrorLog("Error in FinishSubordinateBoxCard (FCheckGeneration) --> " + e1.Message);
                            }
                            break;

                        // Handled the same way as FINISH_SUBORDINATE_BOXCARD_A: the prefix is
                        // checked, a wrong code reloads the screen, and a valid one is stored
                        // before navigating.
                        case (int)Operation.TEMPORAL_REPLENISHMENT_SUBORDINATE:
                            try
                            {
                                if (!Barcode.StartsWith("WORK"))
                                {
                                    FMensaje.Mostrar(Validador.internationalization.TranslateString("ERROR"), Validador.internationalization.TranslateString("WrongGenerationCodeReaded"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                                    txtCod.Text = "";
                                    WindowControl.GoToCheckGeneration();
                                }
                                else
                                {
                                    CodesManager.GenerationIdentifier = Barcode;
                                    WindowControl.IrAFLecCodTP();
                                }
                            }
                            catch (Exception e1)
                            {
                                Logger.GetInstance().WriteErrorLog("Error in FinishSubordinateBoxCard (FCheckGeneration) --> " + e1.Message);
                            }
                            break;

                        case (int)Operation.CHECK_GENERATION:
                            try
                            {
                                // Built in advance, so that if the inner connectivity check fails,
                                // the Description test below runs on this new object instead of a
                                // null reference.
                                PDAWorkInfo workInfo = new PDAWorkInfo();

                                if (!Barcode.StartsWith("WORK"))
                                {
                                    FMensaje.Mostrar(Validador.internationalization.TranslateString("ERROR"), Validador.internationalization.TranslateString("WrongGenerationCodeReaded"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                                    txtCod.Text = "";
                                    WindowControl.GoToCheckGeneration();
                                }
                                else
                                {
                                    // Connectivity is checked again just before the call, even
                                    // though the outer check passed moments earlier.
                                    if (NetHelper.GetAndCheckSignalStrength() && NetHelper.CheckForInternetConnection())
                                        workInfo = NetHelper.WebService.GetWorkInfo(Barcode);

                                    // A null Description is treated as "generation does not
                                    // exist", whether the object came back from the service or was
                                    // never replaced.
                                    if (workInfo.Description != null)
                                    {
                                        // The using block disposes the dialog once ShowDialog
                                        // returns. The cursor is reset first so that it is not
                                        // busy while the modal dialog is open.
                                        using (FGenerationInfo fGenerationInfo = new FGenerationInfo(workInfo))
                                        {
                                            Control.WaitCursor(false);
                                            fGenerationInfo.ShowDialog();
                                            if (fGenerationInfo.DialogResult == System.Windows.Forms.DialogResult.OK)
                                            {
                                                txtCod.Text = "";
                                                txtCod.Focus();
                                            }
                                        }
                                    }
                                    else
                                    {
                                        Control.WaitCursor(false);
                                        txtCod.Text = "";
                                        FMensaje.Mostrar(Validador.internationalization.TranslateString("MSG_Info"), Validador.internationalization.TranslateString("GenerationNotExists"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Information);
                                        // Returns early and skips the clean-up at the end of the
                                        // handler, so this branch clears the text and resets the
                                        // cursor itself.
                                        return;
                                    }
                                }
                            }
                            catch (Exception e1)
                            {
                                Logger.GetInstance().WriteErrorLog("Error in case CHECK_GENERATION (FCheckGeneration) --> " + e1.Message);
                            }
                            break;

                        // No "WORK" prefix check is made here, and any scanned code is passed
                        // straight to the team box screen.
                        case (int)Operation.CHECK_TEAMBOX_STATUS:
                            try
                            {
                                if (NetHelper.GetAndCheckSignalStrength() && NetHelper.CheckForInternetConnection())
                                    WindowControl.GoToCheckTeamBox(Barcode);
                                else
                                    FMensaje.Mostrar(Validador.internationalization.TranslateString("MSG_Info"), Validador.internationalization.TranslateString("InternetConnectionRequired"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Information);
                            }
                            catch (Exception e1)
                            {
                                Logger.GetInstance().WriteErrorLog("Error in case CHECK_TEAMBOX_STATUS (FCheckGeneration) --> " + e1.Message);
                            }
                            break;

                        case (int)Operation.GENERATION_CHECKS:
                            try
                            {
                                // No prefix check is made here either. An empty array leads to the
                                // "without checks" message, while an exception from the call or
                                // from reading Length is only logged.
                                GenerationChecks[] checks = NetHelper.WebService.GetGenerationChecks(Barcode);

                                // A non-empty result opens the checks dialog. Closing it with OK
                                // clears the code box and puts focus back on it for the next scan.
                                if (checks.Length > 0)
                                {
                                    using (FGenerationsChecks fGenerationCheks = new FGenerationsChecks(checks))
                                    {
                                        Control.WaitCursor(false);
                                        fGenerationCheks.ShowDialog();
                                        if (fGenerationCheks.DialogResult == System.Windows.Forms.DialogResult.OK)
                                        {
                                            txtCod.Text = "";
                                            txtCod.Focus();
                                        }
                                    }
                                }
                                else
                                {
                                    Control.WaitCursor(false);
                                    txtCod.Text = "";
                                    FMensaje.Mostrar(Validador.internationalization.TranslateString("MSG_Info"), Validador.internationalization.TranslateString("GenerationWithoutChecks"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Information);
                                    // Returns early like the CHECK_GENERATION branch, so the
                                    // clean-up is done before the return.
                                    return;
                                }
                            }
                            catch (Exception e1)
                            {
                                Logger.GetInstance().WriteErrorLog("Error in case GENERATION_CHECKS (FCheckGeneration) --> " + e1.Message);
                            }
                            break;
                    }

                }
                catch (Exception ex)
                {
                    // Shows the "connection required to sync" message for any exception that
                    // escapes the per-case handlers, whatever caused it.
                    Control.WaitCursor(false);
                    txtCod.Text = "";
                    FMensaje.Mostrar(Validador.internationalization.TranslateString("MSG_Info"), Validador.internationalization.TranslateString("InternetConnectionRequiredToSync"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Information);
                    Logger.GetInstance().WriteErrorLog(ex, "FCheckGeneration-->barcodeScanner_BarcodeScan");
                }
                // Resets the cursor after the switch for the cases that break without doing so
                // themselves.
                Control.WaitCursor(false);
            }
            else // sin conexion
            {
                // Neither the text box nor the operation state is touched here beyond the clean-up
                // below, so the user can simply scan again.
                Control.WaitCursor(false);
                FMensaje.Mostrar(Validador.internationalization.TranslateString("MSG_Info"), Validador.internationalization.TranslateString("InternetConnectionRequiredToSync"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Information);
            }

            // Runs after every break, after the outer catch and after the no-connection branch.
            // Only the two early returns skip it.
            txtCod.Text = "";
            Control.WaitCursor(false);
        }

        /// <summary>
        /// The scanner is acquired before the layout is recalculated. Layout runs on every
        /// activation, so it follows the panel's current height.
        /// </summary>
        private void FCheckWorkSelect_Activated(object sender, EventArgs e)
        {
            InitializeScanner();
            Redimension_FCheckWorkSelect(this.pnlCenterContainer, this.lblGeneration, this.txtCod);
        }

        /// <summary>
        /// Centres the text box vertically in the panel and places the label's top 33 px above it.
        /// For a panel height of 110 and a text height of 26, txt.Top = 55 − 13 = 42 and lbl.Top =
        /// 55 − (33 + 13) = 9. This leaves a 13 px gap under the 20 px label.
        /// </summary>
        void Redimension_FCheckWorkSelect(Panel pnl, Label lbl, TextBox txt)
        {
            int h = pnl.Height;

            lbl.Top = (pnl.Height / 2) - ((25 + 8) + (txt.Height / 2));

            txt.Top = (h / 2) - (txt.Height / 2);
        }

        /// <summary>
        /// Terminates the scanner whenever the form loses activation. The next Activated acquires a
        /// new one.
        /// </summary>
        private void FCheckWorkSelect_Deactivate(object sender, EventArgs e)
        {
            TerminateScanner();
        }

        /// <summary>
        /// Returns true for operations whose flow goes back to the main coordinator menu: the two
        /// subordinate box-card operations handled above.
        /// </summary>
        private bool redirectToMainCoord()
        {
            // All other operations return false, including FINISH_SUBORDINATE_PARENT_GENERATION,
            // TEMPORAL_REPLENISHMENT_SUBORDINATE and the check operations.
            if (Control.Operation == (int)Operation.CUT_SUBORDINATE_BOXCARD ||
                Control.Operation == (int)Operation.FINISH_SUBORDINATE_BOXCARD_A)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// The components container holds btnCancel, which was created with it, so disposing the
        /// container also disposes the button.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a 240×320 screen: a 142 px header docked at the top, a 67 px button bar and a 1
        /// px separator docked at the bottom, and the centre panel filling the remaining 110 px.
        /// The centre panel is added first, so the fill is computed after the docked panels take
        /// their space.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FCheckGeneration));
            this.pnlSeparator = new System.Windows.Forms.Panel();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.PBTarj = new System.Windows.Forms.PictureBox();
            this.lblAppVersion = new System.Windows.Forms.Label();
            this.pbGarledorLogo = new System.Windows.Forms.PictureBox();
            this.pbSicretLogo = new System.Windows.Forms.PictureBox();
            this.LLectura = new System.Windows.Forms.Label();
            this.txtCod = new System.Windows.Forms.TextBox();
            this.lblGeneration = new System.Windows.Forms.Label();
            this.pnlFixOnBot = new System.Windows.Forms.Panel();
            this.btnCancel = new SC_ImageButton(this.components);
            this.pnlCenterContainer = new System.Windows.Forms.Panel();
            this.pnlHeader.SuspendLayout();
            this.pnlFixOnBot.SuspendLayout();
            this.pnlCenterContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlSeparator
            // 
            this.pnlSeparator.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(77)))), ((int)(((byte)(77)))), ((int)(((byte)(77)))));
            this.pnlSeparator.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlSeparator.Location = new System.Drawing.Point(0, 252);
            this.pnlSeparator.Name = "pnlSeparator";
            this.pnlSeparator.Size = new System.Drawing.Size(240, 1);
            // 
            // pnlHeader
            // 
            this.pnlHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            this.pnlHeader.Controls.Add(this.PBTarj);
            this.pnlHeader.Controls.Add(this.lblAppVersion);
            this.pnlHeader.Controls.Add(this.pbGarledorLogo);
            this.pnlHeader.Controls.Add(this.pbSicretLogo);
            this.pnlHeader.Controls.Add(this.LLectura);
            this.pnlHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHeader.Location = new System.Drawing.Point(0, 0);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(240, 142);
            // 
            // PBTarj
            // 
            this.PBTarj.Image = ((System.Drawing.Image)(resources.GetObject("PBTarj.Image")));
            this.PBTarj.Location = new System.Drawing.Point(92, 42);
            this.PBTarj.Name = "PBTarj";
            this.PBTarj.Size = new System.Drawing.Size(63, 51);
            this.PBTarj.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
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
            // LLectura
            // 
            this.LLectura.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.LLectura.ForeColor = System.Drawing.Color.White;
            this.LLectura.Location = new System.Drawing.Point(22, 95);
            this.LLectura.Name = "LLectura";
            this.LLectura.Size = new System.Drawing.Size(200, 40);
            this.LLectura.Text = "Proceda a la lectura del código de barras";
            this.LLectura.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // txtCod
            // 
            this.txtCod.BackColor = System.Drawing.Color.White;
            this.txtCod.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.txtCod.ForeColor = System.Drawing.Color.Black;
            this.txtCod.Location = new System.Drawing.Point(16, 54);
            this.txtCod.Multiline = true;
            this.txtCod.Name = "txtCod";
            this.txtCod.ReadOnly = true;
            this.txtCod.Size = new System.Drawing.Size(210, 26);
            this.txtCod.TabIndex = 54;
            this.txtCod.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblGeneration
            // 
            this.lblGeneration.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.lblGeneration.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(90)))), ((int)(((byte)(34)))));
            this.lblGeneration.Location = new System.Drawing.Point(22, 26);
            this.lblGeneration.Name = "lblGeneration";
            this.lblGeneration.Size = new System.Drawing.Size(198, 20);
            this.lblGeneration.Text = "Tarjeta";
            this.lblGeneration.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // pnlFixOnBot
            // 
            this.pnlFixOnBot.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            this.pnlFixOnBot.Controls.Add(this.btnCancel);
            this.pnlFixOnBot.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlFixOnBot.Location = new System.Drawing.Point(0, 253);
            this.pnlFixOnBot.Name = "pnlFixOnBot";
            this.pnlFixOnBot.Size = new System.Drawing.Size(240, 67);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Gray;
            this.btnCancel.BorderColor = System.Drawing.Color.Black;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Image = ((System.Drawing.Image)(resources.GetObject("btnCancel.Image")));
            this.btnCancel.Location = new System.Drawing.Point(177, 3);
            this.btnCancel.MakeTransparent = true;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.PressedBackColor = System.Drawing.Color.White;
            this.btnCancel.Size = new System.Drawing.Size(60, 60);
            this.btnCancel.TabIndex = 28;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // pnlCenterContainer
            // 
            this.pnlCenterContainer.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            this.pnlCenterContainer.Controls.Add(this.txtCod);
            this.pnlCenterContainer.Controls.Add(this.lblGeneration);
            this.pnlCenterContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCenterContainer.Location = new System.Drawing.Point(0, 142);
            this.pnlCenterContainer.Name = "pnlCenterContainer";
            this.pnlCenterContainer.Size = new System.Drawing.Size(240, 110);
            // 
            // FCheckGeneration
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.pnlCenterContainer);
            this.Controls.Add(this.pnlHeader);
            this.Controls.Add(this.pnlSeparator);
            this.Controls.Add(this.pnlFixOnBot);
            this.KeyPreview = true;
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "FCheckGeneration";
            this.Text = "LECOBA";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Deactivate += new System.EventHandler(this.FCheckWorkSelect_Deactivate);
            this.Activated += new System.EventHandler(this.FCheckWorkSelect_Activated);
            this.pnlHeader.ResumeLayout(false);
            this.pnlFixOnBot.ResumeLayout(false);
            this.pnlCenterContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
