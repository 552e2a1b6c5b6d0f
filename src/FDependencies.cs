/*
 * Shows a scan screen that, on each barcode read, looks up the card in the local database and, if
 * it has dependencies, fetches the related cards from the web service and opens FDependenciesInfo
 * with them. The scanner is attached in the Activated handler and terminated in the Deactivate
 * handler, so scans reach this form only while it is active. Each scan briefly shows the code in
 * txtCod and clears it again once handling ends.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;
using SICRET_PDA.DB;
using SICRET_PDA.Modules.Barcoding;
using SICRET_PDA.SicretPDAWS;

namespace SICRET_PDA
{
    public class FDependencies : System.Windows.Forms.Form, ILocalizable
    {
        private System.Windows.Forms.Panel pnlSeparator;
        private SC_ImageButton btnCancel;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblAppVersion;
        private System.Windows.Forms.PictureBox pbGarledorLogo;
        private System.Windows.Forms.PictureBox pbSicretLogo;
        private System.Windows.Forms.PictureBox PBTarj;
        private System.Windows.Forms.Label LLectura;
        public System.Windows.Forms.TextBox txtCod;
        private System.Windows.Forms.Label LLectura2;
        private System.Windows.Forms.Panel pnlFixOnBot;
        private System.Windows.Forms.Panel pnlCenterContainer;
        /// <summary>
        /// Re-obtained from BarcodeScannerFacade on every activation and terminated on every
        /// deactivation.
        /// </summary>
        private SICRET_PDA.Modules.Barcoding.BarcodeScanner barcodeScanner;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FDependencies));
            this.pnlSeparator = new System.Windows.Forms.Panel();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.PBTarj = new System.Windows.Forms.PictureBox();
            this.lblAppVersion = new System.Windows.Forms.Label();
            this.pbGarledorLogo = new System.Windows.Forms.PictureBox();
            this.pbSicretLogo = new System.Windows.Forms.PictureBox();
            this.LLectura = new System.Windows.Forms.Label();
            this.txtCod = new System.Windows.Forms.TextBox();
            this.LLectura2 = new System.Windows.Forms.Label();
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
            this.pnlSeparator.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(77)), ((System.Byte)(77)), ((System.Byte)(77)));
            this.pnlSeparator.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlSeparator.Location = new System.Drawing.Point(0, 239);
            this.pnlSeparator.Name = "pnlSeparator";
            this.pnlSeparator.Size = new System.Drawing.Size(240, 1);
            // 
            // pnlHeader
            // 
            this.pnlHeader.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(65)), ((System.Byte)(65)), ((System.Byte)(65)));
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
            this.PBTarj.Location = new System.Drawing.Point(99, 42);
            this.PBTarj.Name = "PBTarj";
            this.PBTarj.Size = new System.Drawing.Size(51, 51);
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
            this.lblAppVersion.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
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
            // LLectura2
            // 
            this.LLectura2.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.LLectura2.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(241)), ((System.Byte)(90)), ((System.Byte)(34)));
            this.LLectura2.Location = new System.Drawing.Point(22, 26);
            this.LLectura2.Name = "LLectura2";
            this.LLectura2.Size = new System.Drawing.Size(198, 20);
            this.LLectura2.Text = "Tarjeta";
            this.LLectura2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // pnlFixOnBot
            // 
            this.pnlFixOnBot.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(65)), ((System.Byte)(65)), ((System.Byte)(65)));
            this.pnlFixOnBot.Controls.Add(this.btnCancel);
            this.pnlFixOnBot.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlFixOnBot.Location = new System.Drawing.Point(0, 240);
            this.pnlFixOnBot.Name = "pnlFixOnBot";
            this.pnlFixOnBot.Size = new System.Drawing.Size(240, 80);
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
            this.pnlCenterContainer.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(65)), ((System.Byte)(65)), ((System.Byte)(65)));
            this.pnlCenterContainer.Controls.Add(this.txtCod);
            this.pnlCenterContainer.Controls.Add(this.LLectura2);
            this.pnlCenterContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCenterContainer.Location = new System.Drawing.Point(0, 142);
            this.pnlCenterContainer.Name = "pnlCenterContainer";
            this.pnlCenterContainer.Size = new System.Drawing.Size(240, 97);
            // 
            // FDependencies
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(65)), ((System.Byte)(65)), ((System.Byte)(65)));
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.pnlCenterContainer);
            this.Controls.Add(this.pnlHeader);
            this.Controls.Add(this.pnlSeparator);
            this.Controls.Add(this.pnlFixOnBot);
            this.KeyPreview = true;
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "FDependencies";
            this.Text = "LECOBA";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Deactivate += new System.EventHandler(this.FDEPENDENCIES_Deactivate);
            this.Activated += new System.EventHandler(this.FDEPENDENCIES_Activated);
            this.pnlHeader.ResumeLayout(false);
            this.pnlFixOnBot.ResumeLayout(false);
            this.pnlCenterContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Owns btnCancel, which is created with this container, so Dispose releases it through
        /// here.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public FDependencies()
        {
            ActivityMonitor.NotifyAction();
            InitializeComponent();
            // Runs after InitializeComponent because it overwrites the designer texts and needs
            // the labels to exist.
            ApplyLocation();
        }

        #region ILocalizable Members

        public void ApplyLocation()
        {
            // The title is a fixed string, while the three labels go through the translation
            // lookup.
            this.Text = "DEPENDENCIAS";
            lblAppVersion.Text = Validador.internationalization.TranslateString("Main_Version");
            LLectura.Text = Validador.internationalization.TranslateString("Process_ProceedToBarcodeReading");
            LLectura2.Text = Validador.internationalization.TranslateString("Card");
        }

        #endregion

        #region Event Handlers

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion

        #region Scanner Methods

        private void InitializeScanner()
        {
            barcodeScanner = BarcodeScannerFacade.GetBarcodeScanner();
            // The handler is subscribed again on each activation.
            barcodeScanner.BarcodeScan += new SICRET_PDA.Modules.Barcoding.BarcodeScanner.BarcodeScanEventHandler(barcodeScanner_BarcodeScan);
        }

        private void TerminateScanner()
        {
            // Counterpart of InitializeScanner.
            barcodeScanner.Terminate();
        }

        void barcodeScanner_BarcodeScan(object sender, BarcodeScannerEventArgs e)
        {
            // The raw scan is trimmed and turned into a card code, which is shown at once so the
            // user sees what was read.
            string code = CodesManager.GetCardCodeFromReadCardCode(e.Data.Trim());
            txtCod.Text = code;

            //Check if card exists
            PDACard readCard = DBManager.GetInstance().GetCardByCodeAndPlant(code);

            if (readCard != null)
            {
                //Check if card has dependencies
                if (readCard.CutOrder < 2 &&
                    readCard.ReplenishmentOrder < 2 &&
                    String.IsNullOrEmpty(readCard.SharedCards))
                {
                    txtCod.Text = "";
                    FMensaje.Mostrar(Validador.internationalization.TranslateString("MSG_Info"),
                                     Validador.internationalization.TranslateString("CardWithoutDependencies"),
                                     MessageBoxButtons.OK, FMensaje.FMensajeIcon.Information);
                    return;
                }

                Control.WaitCursor(true);

                // The web service is only called when both the signal check and the internet check
                // pass; otherwise the connection message is shown instead.
                if (NetHelper.GetAndCheckSignalStrength() && NetHelper.CheckForInternetConnection())
                {
                    try
                    {
                        //Get Cut Dependant cards info
                        PDACardInfo[] deps = new PDACardInfo[0];
                        // Each lookup runs only when its own condition holds, so the other arrays
                        // stay empty rather than null when FDependenciesInfo is built.
                        if (readCard.CutOrder > 1)
                        {
                            deps = NetHelper.WebService.GetCutDependantCardsInfo(readCard.Id);
                        }

                        //Get Replenishment Dependant cards info
                        PDACardInfo[] repls = new PDACardInfo[0];
                        if (readCard.ReplenishmentOrder > 1)
                        {
                            repls = NetHelper.WebService.GetReplenishmentDependantCardsInfo(readCard.Id);
                        }

                        //Get Shared Cards Groun Cards info
                        PDACardInfo[] sharedCards = new PDACardInfo[0];
                        if (!String.IsNullOrEmpty(readCard.SharedCards))
                        {
                            sharedCards = NetHelper.WebService.GetSharedGroundCardsInfo(readCard.Id);
                        }

                        FDependenciesInfo f = new FDependenciesInfo(deps, repls, sharedCards);
                        // Show is not modal, so this handler continues and clears the field while
                        // the result form is open.
                        f.Show();
                    }

                    catch (Exception ex)
                    {
                        // Any failure in the three service calls is reported as the connection
                        // message and logged, and no result form opens.
                        Control.WaitCursor(false);
                        txtCod.Text = "";
                        FMensaje.Mostrar(
                            Validador.internationalization.TranslateString("MSG_Info"),
                            Validador.internationalization.TranslateString("InternetConnectionRequiredToSync"),
                            MessageBoxButtons.OK, FMensaje.FMensajeIcon.Information);
                        Logger.GetInstance().WriteErrorLog(ex, "FDependencies-->barcodeScanner_BarcodeScan");
                    }

                    Control.WaitCursor(false);
                }
                else
                {
                    Control.WaitCursor(false);
                    FMensaje.Mostrar(
                        Validador.internationalization.TranslateString("MSG_Info"),
                        Validador.internationalization.TranslateString("InternetConnectionRequiredToSync"),
                        MessageBoxButtons.OK, FMensaje.FMensajeIcon.Information);
                }
            }
            else
            {
                Control.WaitCursor(false);
                Mensajes.mostrarError(1);
            }
            // Every path that does not return early clears the field here, ready for the next
            // scan.
            txtCod.Text = "";
            Control.WaitCursor(false);
        }
        #endregion

        private void FDEPENDENCIES_Activated(object sender, EventArgs e)
        {
            InitializeScanner();

            //Centrado de elementos FDependencies
            Redimension_FDependencies(pnlCenterContainer, LLectura2, txtCod);
        }
        /// <summary>
        /// Centres the text box vertically in the panel and puts the label 33 px above it: for a 97
        /// px panel and 26 px box, txt.Top = 48 - 13 = 35 and lbl.Top = 48 - (33 + 13) = 2.
        /// </summary>
        private void Redimension_FDependencies(System.Windows.Forms.Panel pnl, Label lbl, TextBox txt)
        {
            int pnlHeight = pnl.Height;
            lbl.Top = pnl.Height / 2 - (33 + txt.Height / 2);
            txt.Top = pnlHeight / 2 - txt.Height / 2;
        }

        #region Event Handlers

        private void FDEPENDENCIES_Deactivate(object sender, EventArgs e)
        {
            // Releases the scanner whenever another window takes focus, including the
            // FDependenciesInfo form opened by a scan.
            TerminateScanner();
        }

        #endregion
    }
}
