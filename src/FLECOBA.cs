/*
 * Shows the data and symbology of each barcode read, plus whether the scanner is running. A
 * scanner is taken from BarcodeScannerFacade every time the form is activated and terminated when
 * it is deactivated. Its BarcodeScan event writes straight into the two read-only text boxes. The
 * restart button clears them and repeats the terminate-then-initialize cycle, and labels are
 * translated once at construction.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SICRET_PDA.Modules.Barcoding;

namespace SICRET_PDA
{
    /// <summary>
    /// This form reads barcodes and shows the code read and its type.
    /// </summary>
    public class FLECOBA : Form, ILocalizable
    {
        #region Private Members

        /// <summary>
        /// Replaced on every InitializeScanner call and null until the first activation.
        /// </summary>
        private BarcodeScanner barcodeScanner;
        private Panel pnlSeparator;
        private SC_ImageButton btnCancel;
        private Label lblScannerStatus;
        public TextBox txtCodigo;
        private Label lblTitle;
        private Label lblCodeRead;
        private Label lblCodeType;
        public TextBox txtTipoCodigo;
        private SC_ImageButton btnReiniciar;
        private Panel pnlHeader;
        private Label lblAppVersion;
        private PictureBox pbGarledorLogo;
        private PictureBox pbSicretLogo;
        private Panel pnlSouthBtns;
        private Panel pnlNorthern;
        private Panel pnlOfContent;
        private Panel pnlDimensions;
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Constructor

        public FLECOBA()
        {
            ActivityMonitor.NotifyAction();
            // ApplyLocation must run after this, because the labels it translates are created
            // here.
            InitializeComponent();
            ApplyLocation();
        }

        #endregion

        #region Métodos para la Lectura del Codigo de barras
        /// <summary>
        /// Status depends only on IsStarted, so it reads as stopped whenever no scanner has been
        /// obtained yet.
        /// </summary>
        private void ShowScannerStatus()
        {
            if (barcodeScanner != null && barcodeScanner.IsStarted)
            {
                lblScannerStatus.ForeColor = Color.Lime;
                lblScannerStatus.Text = Validador.internationalization.TranslateString("LECOBA_ScannerStatusReady");
            }
            else
            {
                lblScannerStatus.ForeColor = Color.Red;
                lblScannerStatus.Text = Validador.internationalization.TranslateString("LECOBA_ScannerStatusStopped");
            }
        }

        #endregion

        #region Localization Methods

        /// <summary>
        /// Applies the current selected language to the localize components.
        /// </summary>
        public void ApplyLocation()
        {
            Text = "LECOBA";
            lblAppVersion.Text = Validador.internationalization.TranslateString("Main_Version");
            lblTitle.Text = Validador.internationalization.TranslateString("LECOBA_CodeReading");
            lblCodeRead.Text = Validador.internationalization.TranslateString("LECOBA_ReadCode");
            lblCodeType.Text = Validador.internationalization.TranslateString("LECOBA_CodeType");
        }

        #endregion


        #region Form Events

        private void btnCancel_Click(Object sender, EventArgs e)
        {
            Close();
        }

        #endregion

        /// <summary>
        /// The text boxes are cleared before the scanner is torn down, so an old reading never
        /// stays on screen next to a fresh scanner.
        /// </summary>
        private void Reiniciar()
        {
            txtCodigo.Text = "";
            txtTipoCodigo.Text = "";

            TerminateScanner();
            InitializeScanner();
        }
        #region Métodos Privados
        /// <summary>
        /// Called on each Activated, so the event handler is attached to whichever scanner the
        /// facade returns at that moment.
        /// </summary>
        private void InitializeScanner()
        {
            barcodeScanner = BarcodeScannerFacade.GetBarcodeScanner();
            barcodeScanner.BarcodeScan += barcodeScanner_BarcodeScan;
            ShowScannerStatus();
        }
        /// <summary>
        /// Dereferences barcodeScanner without a null check, so it relies on InitializeScanner
        /// having run first.
        /// </summary>
        private void TerminateScanner()
        {
            barcodeScanner.Terminate();
            ShowScannerStatus();
        }
        #endregion

        private void btnReiniciar_Click(Object sender, EventArgs e)
        {
            Reiniciar();
        }

        #region Eventos
        /// <summary>
        /// Overwrites both boxes on every scan, keeping only the latest read.
        /// </summary>
        private void barcodeScanner_BarcodeScan(object sender, BarcodeScannerEventArgs e)
        {
            txtCodigo.Text = e.Data;
            txtTipoCodigo.Text = e.Symbology;
        }
        #endregion

        #region Eventos Formulario

        private void FLECOBA_Activated(object sender, EventArgs e)
        {
            InitializeScanner();
            Redimension_FLECOBA(pnlDimensions, pnlOfContent);
        }

        /// <summary>
        /// Only the Y coordinate follows the outer panel's height and X stays at 15: a 152-pixel
        /// pnlDimensions gives Y = 76 - 50 = 26.
        /// </summary>
        private void Redimension_FLECOBA(Panel pnl, Panel pnl2)
        {
            int ph = pnl.Height; //Alto del panel que contiene al panel de contenido
            pnl2.Location = new Point(15, ph / 2 - (50)); //evaluación de las coordenadas(Y), para que el panel se mantenga al centro de manera estatica
        }

        /// <summary>
        /// Stops the scanner while another window is in front; the next Activated obtains one
        /// again.
        /// </summary>
        private void FLECOBA_Deactivate(object sender, EventArgs e)
        {
            TerminateScanner();
        }

        #endregion

        #region Windows Form Designer generated code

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FLECOBA));
            this.pnlSeparator = new Panel();
            this.lblScannerStatus = new Label();
            this.txtCodigo = new TextBox();
            this.lblTitle = new Label();
            this.lblCodeRead = new Label();
            this.lblCodeType = new Label();
            this.txtTipoCodigo = new TextBox();
            this.pnlHeader = new Panel();
            this.lblAppVersion = new Label();
            this.pbGarledorLogo = new PictureBox();
            this.pbSicretLogo = new PictureBox();
            this.pnlSouthBtns = new Panel();
            this.btnReiniciar = new SC_ImageButton(this.components);
            this.btnCancel = new SC_ImageButton(this.components);
            this.pnlNorthern = new Panel();
            this.pnlOfContent = new Panel();
            this.pnlDimensions = new Panel();
            this.pnlHeader.SuspendLayout();
            this.pnlSouthBtns.SuspendLayout();
            this.pnlNorthern.SuspendLayout();
            this.pnlOfContent.SuspendLayout();
            this.pnlDimensions.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlSeparator
            // 
            this.pnlSeparator.BackColor = Color.FromArgb(77, 77, 77);
            this.pnlSeparator.Dock = DockStyle.Bottom;
            this.pnlSeparator.Location = new Point(0, 319);
            this.pnlSeparator.Name = "pnlSeparator";
            this.pnlSeparator.Size = new Size(240, 1);
            // 
            // lblScannerStatus
            // 
            this.lblScannerStatus.Location = new Point(0, 86);
            this.lblScannerStatus.Name = "lblScannerStatus";
            this.lblScannerStatus.Size = new Size(209, 18);
            this.lblScannerStatus.Text = "lbEstadoEscáner";
            this.lblScannerStatus.TextAlign = ContentAlignment.TopCenter;
            // 
            // txtCodigo
            // 
            this.txtCodigo.BackColor = Color.White;
            this.txtCodigo.ForeColor = Color.Black;
            this.txtCodigo.Location = new Point(5, 18);
            this.txtCodigo.Name = "txtCodigo";
            this.txtCodigo.ReadOnly = true;
            this.txtCodigo.Size = new Size(200, 21);
            this.txtCodigo.TabIndex = 30;
            // 
            // lblTitle
            // 
            this.lblTitle.Font = new Font("Arial", 13F, FontStyle.Bold);
            this.lblTitle.ForeColor = Color.White;
            this.lblTitle.Location = new Point(15, 5);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(210, 46);
            this.lblTitle.Text = "Lectura de Código de Barras";
            this.lblTitle.TextAlign = ContentAlignment.TopCenter;
            // 
            // lblCodeRead
            // 
            this.lblCodeRead.ForeColor = Color.FromArgb(255, 55, 0);
            this.lblCodeRead.Location = new Point(43, 0);
            this.lblCodeRead.Name = "lblCodeRead";
            this.lblCodeRead.Size = new Size(123, 20);
            this.lblCodeRead.Text = "Codigo Leído";
            this.lblCodeRead.TextAlign = ContentAlignment.TopCenter;
            // 
            // lblCodeType
            // 
            this.lblCodeType.ForeColor = Color.FromArgb(255, 55, 0);
            this.lblCodeType.Location = new Point(45, 43);
            this.lblCodeType.Name = "lblCodeType";
            this.lblCodeType.Size = new Size(123, 20);
            this.lblCodeType.Text = "Tipo de Código";
            this.lblCodeType.TextAlign = ContentAlignment.TopCenter;
            // 
            // txtTipoCodigo
            // 
            this.txtTipoCodigo.BackColor = Color.White;
            this.txtTipoCodigo.ForeColor = Color.Black;
            this.txtTipoCodigo.Location = new Point(5, 59);
            this.txtTipoCodigo.Name = "txtTipoCodigo";
            this.txtTipoCodigo.ReadOnly = true;
            this.txtTipoCodigo.Size = new Size(200, 21);
            this.txtTipoCodigo.TabIndex = 36;
            // 
            // pnlHeader
            // 
            this.pnlHeader.BackColor = Color.FromArgb(65, 65, 65);
            this.pnlHeader.Controls.Add(this.lblAppVersion);
            this.pnlHeader.Controls.Add(this.pbGarledorLogo);
            this.pnlHeader.Controls.Add(this.pbSicretLogo);
            this.pnlHeader.Dock = DockStyle.Top;
            this.pnlHeader.Location = new Point(0, 0);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new Size(240, 39);
            // 
            // lblAppVersion
            // 
            this.lblAppVersion.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            this.lblAppVersion.ForeColor = Color.White;
            this.lblAppVersion.Location = new Point(208, 21);
            this.lblAppVersion.Name = "lblAppVersion";
            this.lblAppVersion.Size = new Size(29, 16);
            this.lblAppVersion.Text = "v0.0";
            this.lblAppVersion.TextAlign = ContentAlignment.TopRight;
            // 
            // pbGarledorLogo
            // 
            this.pbGarledorLogo.Image = ((Image)(resources.GetObject("pbGarledorLogo.Image")));
            this.pbGarledorLogo.Location = new Point(4, 4);
            this.pbGarledorLogo.Name = "pbGarledorLogo";
            this.pbGarledorLogo.Size = new Size(73, 31);
            this.pbGarledorLogo.SizeMode = PictureBoxSizeMode.StretchImage;
            // 
            // pbSicretLogo
            // 
            this.pbSicretLogo.Image = ((Image)(resources.GetObject("pbSicretLogo.Image")));
            this.pbSicretLogo.Location = new Point(179, 3);
            this.pbSicretLogo.Name = "pbSicretLogo";
            this.pbSicretLogo.Size = new Size(51, 31);
            this.pbSicretLogo.SizeMode = PictureBoxSizeMode.StretchImage;
            // 
            // pnlSouthBtns
            // 
            this.pnlSouthBtns.BackColor = Color.FromArgb(65, 65, 65);
            this.pnlSouthBtns.Controls.Add(this.btnReiniciar);
            this.pnlSouthBtns.Controls.Add(this.btnCancel);
            this.pnlSouthBtns.Dock = DockStyle.Bottom;
            this.pnlSouthBtns.Location = new Point(0, 246);
            this.pnlSouthBtns.Name = "pnlSouthBtns";
            this.pnlSouthBtns.Size = new Size(240, 73);
            // 
            // btnReiniciar
            // 
            this.btnReiniciar.BackColor = Color.Gray;
            this.btnReiniciar.BorderColor = Color.Black;
            this.btnReiniciar.DialogResult = DialogResult.Retry;
            this.btnReiniciar.ForeColor = Color.White;
            this.btnReiniciar.Image = ((Image)(resources.GetObject("btnReiniciar.Image")));
            this.btnReiniciar.Location = new Point(1, 0);
            this.btnReiniciar.MakeTransparent = true;
            this.btnReiniciar.Name = "btnReiniciar";
            this.btnReiniciar.PressedBackColor = Color.White;
            this.btnReiniciar.Size = new Size(60, 60);
            this.btnReiniciar.TabIndex = 43;
            this.btnReiniciar.TriggeringKey = Keys.Control | Keys.R;
            this.btnReiniciar.Click += new EventHandler(this.btnReiniciar_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = Color.Gray;
            this.btnCancel.BorderColor = Color.Black;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.ForeColor = Color.White;
            this.btnCancel.Image = ((Image)(resources.GetObject("btnCancel.Image")));
            this.btnCancel.Location = new Point(179, 0);
            this.btnCancel.MakeTransparent = true;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.PressedBackColor = Color.White;
            this.btnCancel.Size = new Size(60, 60);
            this.btnCancel.TabIndex = 28;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // pnlNorthern
            // 
            this.pnlNorthern.BackColor = Color.FromArgb(65, 65, 65);
            this.pnlNorthern.Controls.Add(this.lblTitle);
            this.pnlNorthern.Dock = DockStyle.Top;
            this.pnlNorthern.Location = new Point(0, 39);
            this.pnlNorthern.Name = "pnlNorthern";
            this.pnlNorthern.Size = new Size(240, 55);
            // 
            // pnlOfContent
            // 
            this.pnlOfContent.BackColor = Color.FromArgb(65, 65, 65);
            this.pnlOfContent.Controls.Add(this.txtCodigo);
            this.pnlOfContent.Controls.Add(this.txtTipoCodigo);
            this.pnlOfContent.Controls.Add(this.lblCodeRead);
            this.pnlOfContent.Controls.Add(this.lblCodeType);
            this.pnlOfContent.Controls.Add(this.lblScannerStatus);
            this.pnlOfContent.Location = new Point(20, 24);
            this.pnlOfContent.Name = "pnlOfContent";
            this.pnlOfContent.Size = new Size(210, 107);
            // 
            // pnlDimensions
            // 
            this.pnlDimensions.BackColor = Color.FromArgb(65, 65, 65);
            this.pnlDimensions.Controls.Add(this.pnlOfContent);
            this.pnlDimensions.Dock = DockStyle.Fill;
            this.pnlDimensions.Location = new Point(0, 94);
            this.pnlDimensions.Name = "pnlDimensions";
            this.pnlDimensions.Size = new Size(240, 152);
            // 
            // FLECOBA
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = Color.FromArgb(65, 65, 65);
            this.ClientSize = new Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.pnlDimensions);
            this.Controls.Add(this.pnlNorthern);
            this.Controls.Add(this.pnlSouthBtns);
            this.Controls.Add(this.pnlHeader);
            this.Controls.Add(this.pnlSeparator);
            this.KeyPreview = true;
            this.Location = new Point(0, 0);
            this.Name = "FLECOBA";
            this.Text = "LECOBA";
            this.WindowState = FormWindowState.Maximized;
            this.Deactivate += new EventHandler(this.FLECOBA_Deactivate);
            this.Activated += new EventHandler(this.FLECOBA_Activated);
            this.pnlHeader.ResumeLayout(false);
            this.pnlSouthBtns.ResumeLayout(false);
            this.pnlNorthern.ResumeLayout(false);
            this.pnlOfContent.ResumeLayout(false);
            this.pnlDimensions.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

    }
}
