using System.ComponentModel;
using System.Windows.Forms;

namespace SICRET_PDA
{
    partial class FLectCodTP
    {
         /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FLectCodTP));
      this.ECodTP = new System.Windows.Forms.TextBox();
      this.BCancelarC = new System.Windows.Forms.Button();
      this.ECod = new System.Windows.Forms.TextBox();
      this.imgCardRed = new System.Windows.Forms.PictureBox();
      this.imgCardGreen = new System.Windows.Forms.PictureBox();
      this.lblCode = new System.Windows.Forms.Label();
      this.LLectura = new System.Windows.Forms.Label();
      this.pnlFooter = new System.Windows.Forms.Panel();
      this.ShowKeyboard = new System.Windows.Forms.PictureBox();
      this.anmSemaphore = new SC_Animator(this.components);
      this.imgBoxCardRed = new System.Windows.Forms.PictureBox();
      this.imgBoxCardGreen = new System.Windows.Forms.PictureBox();
      this.btnCancel = new SC_ImageButton(this.components);
      this.btnEdit = new SC_ImageButton(this.components);
      this.btnAccept = new SC_ImageButton(this.components);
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
      // ECodTP
      // 
      this.ECodTP.Location = new System.Drawing.Point(0, 0);
      this.ECodTP.Name = "ECodTP";
      this.ECodTP.Size = new System.Drawing.Size(160, 21);
      this.ECodTP.TabIndex = 0;
      // 
      // BCancelarC
      // 
      this.BCancelarC.Location = new System.Drawing.Point(0, 0);
      this.BCancelarC.Name = "BCancelarC";
      this.BCancelarC.Size = new System.Drawing.Size(72, 20);
      this.BCancelarC.TabIndex = 0;
      // 
      // ECod
      // 
      this.ECod.BackColor = System.Drawing.Color.White;
      this.ECod.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
      this.ECod.ForeColor = System.Drawing.Color.Black;
      this.ECod.Location = new System.Drawing.Point(12, 66);
      this.ECod.MaxLength = 4;
      this.ECod.Multiline = true;
      this.ECod.Name = "ECod";
      this.ECod.ReadOnly = true;
      this.ECod.Size = new System.Drawing.Size(222, 26);
      this.ECod.TabIndex = 0;
      this.ECod.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      // 
      // imgCardRed
      // 
      this.imgCardRed.Image = ((System.Drawing.Image)(resources.GetObject("imgCardRed.Image")));
      this.imgCardRed.Location = new System.Drawing.Point(99, 13);
      this.imgCardRed.Name = "imgCardRed";
      this.imgCardRed.Size = new System.Drawing.Size(51, 51);
      this.imgCardRed.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
      // 
      // imgCardGreen
      // 
      this.imgCardGreen.Image = ((System.Drawing.Image)(resources.GetObject("imgCardGreen.Image")));
      this.imgCardGreen.Location = new System.Drawing.Point(99, 13);
      this.imgCardGreen.Name = "imgCardGreen";
      this.imgCardGreen.Size = new System.Drawing.Size(51, 51);
      this.imgCardGreen.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
      this.imgCardGreen.Visible = false;
      // 
      // lblCode
      // 
      this.lblCode.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom;
      this.lblCode.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
      this.lblCode.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(90)))), ((int)(((byte)(34)))));
      this.lblCode.Location = new System.Drawing.Point(3, 15);
      this.lblCode.Name = "lblCode";
      this.lblCode.Size = new System.Drawing.Size(231, 21);
      this.lblCode.Text = "Tarjeta";
      this.lblCode.TextAlign = System.Drawing.ContentAlignment.TopCenter;
      // 
      // LLectura
      // 
      this.LLectura.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
      this.LLectura.ForeColor = System.Drawing.Color.White;
      this.LLectura.Location = new System.Drawing.Point(22, 70);
      this.LLectura.Name = "LLectura";
      this.LLectura.Size = new System.Drawing.Size(200, 51);
      this.LLectura.Text = "Proceda a la lectura del código de barras";
      this.LLectura.TextAlign = System.Drawing.ContentAlignment.TopCenter;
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
      // imgBoxCardRed
      // 
      this.imgBoxCardRed.Image = ((System.Drawing.Image)(resources.GetObject("imgBoxCardRed.Image")));
      this.imgBoxCardRed.Location = new System.Drawing.Point(95, 13);
      this.imgBoxCardRed.Name = "imgBoxCardRed";
      this.imgBoxCardRed.Size = new System.Drawing.Size(55, 51);
      this.imgBoxCardRed.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
      this.imgBoxCardRed.Visible = false;
      // 
      // imgBoxCardGreen
      // 
      this.imgBoxCardGreen.Image = ((System.Drawing.Image)(resources.GetObject("imgBoxCardGreen.Image")));
      this.imgBoxCardGreen.Location = new System.Drawing.Point(95, 13);
      this.imgBoxCardGreen.Name = "imgBoxCardGreen";
      this.imgBoxCardGreen.Size = new System.Drawing.Size(55, 51);
      this.imgBoxCardGreen.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
      this.imgBoxCardGreen.Visible = false;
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
      this.btnCancel.TabIndex = 15;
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
      this.btnEdit.TabIndex = 22;
      this.btnEdit.TriggeringKey = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.E;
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
      this.btnAccept.TabIndex = 21;
      this.btnAccept.Visible = false;
      this.btnAccept.Click += new System.EventHandler(this.btnAccept_Click);
      // 
      // pnlFixOnTop
      // 
      this.pnlFixOnTop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
      this.pnlFixOnTop.Controls.Add(this.LLectura);
      this.pnlFixOnTop.Controls.Add(this.imgBoxCardGreen);
      this.pnlFixOnTop.Controls.Add(this.imgBoxCardRed);
      this.pnlFixOnTop.Controls.Add(this.imgCardGreen);
      this.pnlFixOnTop.Controls.Add(this.imgCardRed);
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
      this.pnlMovileCenter.Controls.Add(this.lblCode);
      this.pnlMovileCenter.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlMovileCenter.Location = new System.Drawing.Point(0, 125);
      this.pnlMovileCenter.Name = "pnlMovileCenter";
      this.pnlMovileCenter.Size = new System.Drawing.Size(240, 98);
      // 
      // FLectCodTP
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
      this.Name = "FLectCodTP";
      this.Text = "Lect. tarjeta peticionario";
      this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
      this.Deactivate += new System.EventHandler(this.FLectCodTP_Deactivate);
      this.Load += new System.EventHandler(this.FLectCodTP_Load);
      this.Activated += new System.EventHandler(this.FLectCodTP_Activated);
      this.pnlFooter.ResumeLayout(false);
      this.pnlFixOnTop.ResumeLayout(false);
      this.pnlFixOnBot.ResumeLayout(false);
      this.pnlMovileCenter.ResumeLayout(false);
      this.ResumeLayout(false);

        }

        #endregion

        private Button BCancelarC;
        private TextBox ECodTP;
        private SC_ImageButton btnCancel;
        private SICRET_PDA.Modules.Barcoding.BarcodeScanner barcodeScanner;
        public TextBox ECod;
        private PictureBox imgCardRed;
        public bool m_manualReadAcceptButtonPressed;
        private PictureBox imgCardGreen;
        private Label lblCode;
        private Label LLectura;
        private Panel pnlFooter;
        private PictureBox imgBoxCardRed;
        private PictureBox imgBoxCardGreen;
        private SC_ImageButton btnEdit;
        private SC_ImageButton btnAccept;
        private PictureBox ShowKeyboard;
        private Microsoft.WindowsCE.Forms.InputPanel inputSysKeyb;
        private SC_Animator anmSemaphore;
        private Panel pnlFixOnTop;
        private Panel pnlFixOnBot;
        private Panel pnlMovileCenter;
    }
}
