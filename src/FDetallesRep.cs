/*
 * Builds a full-screen Windows CE form that shows read-only details of a restore operation on two
 * tabs: general information and date/time. It also has a header of images and a back button. The
 * constructor first creates and lays out every control, then replaces their built-in Spanish texts
 * with translated ones. comunicarCorte stores a cut-point value on the form for later use.
 */
using Microsoft.WindowsCE.Forms;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace SICRET_PDA
{
    public class FDetallesRep : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Button BVolver;
        /// <summary>
        /// Set only through comunicarCorte.
        /// </summary>
        private string punto_corte;
        private System.Windows.Forms.Panel pnBotonera;
        private System.Windows.Forms.Panel pnEncabezado;
        private PictureBox PBFondo;
        private PictureBox pictureBox2;
        private PictureBox pictureBox1;
        private PictureBox PBTransicion;
        private PictureBox pictureBox4;
        private Panel panel4;
        private PictureBox pictureBox6;
        private TabPage tabInfoFecha;
        private Label LFechaPrev;
        private Label LFechaReal;
        private TextBox EFReal;
        private TextBox EHReal;
        private TextBox EFPrev;
        private Label LHoraReal;
        private TabPage tabInfo;
        private Label LPet;
        private Label LOpRep;
        private TextBox EIdPet;
        private TextBox EIdOpRep;
        private TextBox ECodCorte;
        private TextBox EPet;
        private TextBox EEst;
        private Label LPC;
        private Label LIdPet;
        private Label LEst;
        private TabControl tabControl1;

        public FDetallesRep()
        {
            InitializeComponent();

            // Must follow InitializeComponent, because it assigns Text on controls that only exist
            // once that method has created them.
            AplicarLocalización();
        }

        protected override void Dispose( bool disposing )
        {
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FDetallesRep));
            this.pnBotonera = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.BVolver = new System.Windows.Forms.Button();
            this.pictureBox6 = new System.Windows.Forms.PictureBox();
            this.pnEncabezado = new System.Windows.Forms.Panel();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.PBTransicion = new System.Windows.Forms.PictureBox();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.PBFondo = new System.Windows.Forms.PictureBox();
            this.tabInfoFecha = new System.Windows.Forms.TabPage();
            this.EFPrev = new System.Windows.Forms.TextBox();
            this.EHReal = new System.Windows.Forms.TextBox();
            this.LHoraReal = new System.Windows.Forms.Label();
            this.EFReal = new System.Windows.Forms.TextBox();
            this.LFechaReal = new System.Windows.Forms.Label();
            this.LFechaPrev = new System.Windows.Forms.Label();
            this.tabInfo = new System.Windows.Forms.TabPage();
            this.LEst = new System.Windows.Forms.Label();
            this.EEst = new System.Windows.Forms.TextBox();
            this.EPet = new System.Windows.Forms.TextBox();
            this.ECodCorte = new System.Windows.Forms.TextBox();
            this.LIdPet = new System.Windows.Forms.Label();
            this.EIdOpRep = new System.Windows.Forms.TextBox();
            this.LPC = new System.Windows.Forms.Label();
            this.EIdPet = new System.Windows.Forms.TextBox();
            this.LOpRep = new System.Windows.Forms.Label();
            this.LPet = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();

            this.pnBotonera.SuspendLayout();
            this.panel4.SuspendLayout();
            this.pnEncabezado.SuspendLayout();
            this.tabInfoFecha.SuspendLayout();
            this.tabInfo.SuspendLayout();
            this.tabControl1.SuspendLayout();

            this.SuspendLayout();
            this.pnBotonera.BackColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.pnBotonera.Controls.Add(this.panel4);
            this.pnBotonera.Controls.Add(this.pictureBox6);
            this.pnBotonera.Location = new System.Drawing.Point(12, 264);
            this.pnBotonera.Name = "pnBotonera";
            this.pnBotonera.Size = new System.Drawing.Size(215, 35);
            this.panel4.BackColor = System.Drawing.Color.FromArgb(80, 80, 80);
            this.panel4.Controls.Add(this.BVolver);
            this.panel4.Location = new System.Drawing.Point(66, 6);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(85, 22);
            this.BVolver.BackColor = System.Drawing.Color.FromArgb(80, 80, 80);
            this.BVolver.ForeColor = System.Drawing.Color.White;
            this.BVolver.Location = new System.Drawing.Point(-1, -1);
            this.BVolver.Name = "BVolver";
            this.BVolver.Size = new System.Drawing.Size(87, 24);
            this.BVolver.TabIndex = 2;
            this.BVolver.Text = "&Volver";
            this.BVolver.Click += new System.EventHandler(this.BVolver_Click);
            this.pictureBox6.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox6.Image")));
            this.pictureBox6.Location = new System.Drawing.Point(61, 2);
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.Size = new System.Drawing.Size(96, 31);
            this.pnEncabezado.BackColor = System.Drawing.Color.FromArgb(255, 55, 0);
            this.pnEncabezado.Controls.Add(this.pictureBox2);
            this.pnEncabezado.Controls.Add(this.pictureBox1);
            this.pnEncabezado.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnEncabezado.Location = new System.Drawing.Point(0, 0);
            this.pnEncabezado.Name = "pnEncabezado";
            this.pnEncabezado.Size = new System.Drawing.Size(240, 39);
            this.pictureBox2.Dock = System.Windows.Forms.DockStyle.Right;
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(189, 0);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(51, 39);
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Left;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(75, 39);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.PBTransicion.Dock = System.Windows.Forms.DockStyle.Top;
            this.PBTransicion.Image = ((System.Drawing.Image)(resources.GetObject("PBTransicion.Image")));
            this.PBTransicion.Location = new System.Drawing.Point(0, 39);
            this.PBTransicion.Name = "PBTransicion";
            this.PBTransicion.Size = new System.Drawing.Size(240, 5);
            this.PBTransicion.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox4.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox4.Image")));
            this.pictureBox4.Location = new System.Drawing.Point(7, 51);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(226, 255);
            this.pictureBox4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.PBFondo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PBFondo.Image = ((System.Drawing.Image)(resources.GetObject("PBFondo.Image")));
            this.PBFondo.Location = new System.Drawing.Point(0, 0);
            this.PBFondo.Name = "PBFondo";
            this.PBFondo.Size = new System.Drawing.Size(240, 320);
            this.tabInfoFecha.BackColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.tabInfoFecha.Controls.Add(this.LFechaPrev);
            this.tabInfoFecha.Controls.Add(this.LFechaReal);
            this.tabInfoFecha.Controls.Add(this.EFReal);
            this.tabInfoFecha.Controls.Add(this.EHReal);
            this.tabInfoFecha.Controls.Add(this.EFPrev);
            this.tabInfoFecha.Controls.Add(this.LHoraReal);
            this.tabInfoFecha.Location = new System.Drawing.Point(0, 0);
            this.tabInfoFecha.Name = "tabInfoFecha";
            this.tabInfoFecha.Size = new System.Drawing.Size(207, 174);
            this.tabInfoFecha.Text = "Fecha / Hora";
            this.EFPrev.BackColor = System.Drawing.SystemColors.ControlDark;
            this.EFPrev.ForeColor = System.Drawing.Color.White;
            this.EFPrev.Location = new System.Drawing.Point(129, 26);
            this.EFPrev.Name = "EFPrev";
            this.EFPrev.ReadOnly = true;
            this.EFPrev.Size = new System.Drawing.Size(82, 21);
            this.EFPrev.TabIndex = 5;
            this.EHReal.BackColor = System.Drawing.SystemColors.ControlDark;
            this.EHReal.ForeColor = System.Drawing.Color.White;
            this.EHReal.Location = new System.Drawing.Point(129, 125);
            this.EHReal.Name = "EHReal";
            this.EHReal.ReadOnly = true;
            this.EHReal.Size = new System.Drawing.Size(82, 21);
            this.EHReal.TabIndex = 2;
            this.LHoraReal.ForeColor = System.Drawing.Color.White;
            this.LHoraReal.Location = new System.Drawing.Point(3, 127);
            this.LHoraReal.Name = "LHoraReal";
            this.LHoraReal.Size = new System.Drawing.Size(125, 17);
            this.LHoraReal.Text = "Hora real";
            this.EFReal.BackColor = System.Drawing.SystemColors.ControlDark;
            this.EFReal.ForeColor = System.Drawing.Color.White;
            this.EFReal.Location = new System.Drawing.Point(129, 92);
            this.EFReal.Name = "EFReal";
            this.EFReal.ReadOnly = true;
            this.EFReal.Size = new System.Drawing.Size(82, 21);
            this.EFReal.TabIndex = 3;
            this.LFechaReal.ForeColor = System.Drawing.Color.White;
            this.LFechaReal.Location = new System.Drawing.Point(3, 94);
            this.LFechaReal.Name = "LFechaReal";
            this.LFechaReal.Size = new System.Drawing.Size(125, 17);
            this.LFechaReal.Text = "Fecha real";
            this.LFechaPrev.ForeColor = System.Drawing.Color.White;
            this.LFechaPrev.Location = new System.Drawing.Point(3, 28);
            this.LFechaPrev.Name = "LFechaPrev";
            this.LFechaPrev.Size = new System.Drawing.Size(125, 17);
            this.LFechaPrev.Text = "Fecha prevista";
            this.tabInfo.BackColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.tabInfo.Controls.Add(this.LPet);
            this.tabInfo.Controls.Add(this.LOpRep);
            this.tabInfo.Controls.Add(this.EIdPet);
            this.tabInfo.Controls.Add(this.EIdOpRep);
            this.tabInfo.Controls.Add(this.ECodCorte);
            this.tabInfo.Controls.Add(this.EPet);
            this.tabInfo.Controls.Add(this.EEst);
            this.tabInfo.Controls.Add(this.LPC);
            this.tabInfo.Controls.Add(this.LIdPet);
            this.tabInfo.Controls.Add(this.LEst);
            this.tabInfo.Location = new System.Drawing.Point(0, 0);
            this.tabInfo.Name = "tabInfo";
            this.tabInfo.Size = new System.Drawing.Size(215, 177);
            this.tabInfo.Text = "Info. general";
            this.LEst.ForeColor = System.Drawing.Color.White;
            this.LEst.Location = new System.Drawing.Point(3, 145);
            this.LEst.Name = "LEst";
            this.LEst.Size = new System.Drawing.Size(96, 20);
            this.LEst.Text = "Estado";
            this.EEst.BackColor = System.Drawing.SystemColors.ControlDark;
            this.EEst.ForeColor = System.Drawing.Color.White;
            this.EEst.Location = new System.Drawing.Point(103, 145);
            this.EEst.Name = "EEst";
            this.EEst.ReadOnly = true;
            this.EEst.Size = new System.Drawing.Size(107, 21);
            this.EEst.TabIndex = 4;
            this.EPet.BackColor = System.Drawing.SystemColors.ControlDark;
            this.EPet.ForeColor = System.Drawing.Color.White;
            this.EPet.Location = new System.Drawing.Point(103, 7);
            this.EPet.Name = "EPet";
            this.EPet.ReadOnly = true;
            this.EPet.Size = new System.Drawing.Size(107, 21);
            this.EPet.TabIndex = 9;
            this.ECodCorte.BackColor = System.Drawing.SystemColors.ControlDark;
            this.ECodCorte.ForeColor = System.Drawing.Color.White;
            this.ECodCorte.Location = new System.Drawing.Point(103, 76);
            this.ECodCorte.Name = "ECodCorte";
            this.ECodCorte.ReadOnly = true;
            this.ECodCorte.Size = new System.Drawing.Size(107, 21);
            this.ECodCorte.TabIndex = 7;
            this.LIdPet.ForeColor = System.Drawing.Color.White;
            this.LIdPet.Location = new System.Drawing.Point(3, 30);
            this.LIdPet.Name = "LIdPet";
            this.LIdPet.Size = new System.Drawing.Size(96, 20);
            this.LIdPet.Text = "Id peticionario";
            this.EIdOpRep.BackColor = System.Drawing.SystemColors.ControlDark;
            this.EIdOpRep.ForeColor = System.Drawing.Color.White;
            this.EIdOpRep.Location = new System.Drawing.Point(103, 53);
            this.EIdOpRep.Name = "EIdOpRep";
            this.EIdOpRep.ReadOnly = true;
            this.EIdOpRep.Size = new System.Drawing.Size(107, 21);
            this.EIdOpRep.TabIndex = 8;
            this.LPC.ForeColor = System.Drawing.Color.White;
            this.LPC.Location = new System.Drawing.Point(3, 76);
            this.LPC.Name = "LPC";
            this.LPC.Size = new System.Drawing.Size(96, 20);
            this.LPC.Text = "Punto corte";
            this.EIdPet.BackColor = System.Drawing.SystemColors.ControlDark;
            this.EIdPet.ForeColor = System.Drawing.Color.White;
            this.EIdPet.Location = new System.Drawing.Point(103, 30);
            this.EIdPet.Name = "EIdPet";
            this.EIdPet.ReadOnly = true;
            this.EIdPet.Size = new System.Drawing.Size(107, 21);
            this.EIdPet.TabIndex = 0;
            this.LOpRep.ForeColor = System.Drawing.Color.White;
            this.LOpRep.Location = new System.Drawing.Point(3, 53);
            this.LOpRep.Name = "LOpRep";
            this.LOpRep.Size = new System.Drawing.Size(96, 20);
            this.LOpRep.Text = "Operador rep.";
            this.LPet.ForeColor = System.Drawing.Color.White;
            this.LPet.Location = new System.Drawing.Point(3, 7);
            this.LPet.Name = "LPet";
            this.LPet.Size = new System.Drawing.Size(96, 20);
            this.LPet.Text = "Peticionario";
            this.tabControl1.Controls.Add(this.tabInfo);
            this.tabControl1.Controls.Add(this.tabInfoFecha);
            this.tabControl1.Dock = DockStyle.None;
            this.tabControl1.Location = new System.Drawing.Point(12, 61);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(215, 200);
            this.tabControl1.TabIndex = 0;
            //
            // FDetallesRep
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.PBTransicion);
            this.Controls.Add(this.pnEncabezado);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.pnBotonera);
            this.Controls.Add(this.pictureBox4);
            this.Controls.Add(this.PBFondo);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "FDetallesRep";
            this.Text = "Detalles reposición";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;

            this.pnBotonera.ResumeLayout( false );
            this.panel4.ResumeLayout( false );
            this.pnEncabezado.ResumeLayout( false );
            this.tabInfoFecha.ResumeLayout( false );
            this.tabInfo.ResumeLayout( false );
            this.tabControl1.ResumeLayout( false );
            this.ResumeLayout( false );

        }

        /// <summary>
        /// Subscribed to BVolver.Click inside InitializeComponent.
        /// </summary>
        private void BVolver_Click(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Each call replaces the stored value with the latest argument, including null.
        /// </summary>
        public void comunicarCorte(string punto_corte)
        {
            this.punto_corte = punto_corte;
        }

        public void mostrarInfo()
        {
        }

        /// <summary>
        /// Each call overwrites the form title, both tab captions, every label and the button text
        /// with strings returned by Validador.internationalization.TranslateString for fixed keys.
        /// </summary>
        public void AplicarLocalización()
        {
            // Form name 
            this.Text = Validador.internationalization.TranslateString("Details_RestoreDetails");
            // TABs
            this.tabInfo.Text = Validador.internationalization.TranslateString("Details_GeneralInfo");
            // These five labels belong to the general-info tab and the next three to the date/time
            // tab, matching the order in which InitializeComponent places them.
            this.LPet.Text = Validador.internationalization.TranslateString("Requester");
            this.LIdPet.Text = Validador.internationalization.TranslateString("RequesterID");
            this.LOpRep.Text = Validador.internationalization.TranslateString("RestoringOperator");
            this.LPC.Text = Validador.internationalization.TranslateString("Switch");
            this.LEst.Text = Validador.internationalization.TranslateString("State");
            this.tabInfoFecha.Text = Validador.internationalization.TranslateString("Details_DateHour");
            this.LFechaPrev.Text = Validador.internationalization.TranslateString("RequestedDate");
            this.LFechaReal.Text = Validador.internationalization.TranslateString("ActualDate");
            this.LHoraReal.Text = Validador.internationalization.TranslateString("ActualHour");
            // Buttons
            this.BVolver.Text = Validador.internationalization.TranslateString("B2_Back");
        }
    }
}
