/*
 * Defines a read-only details screen that spreads one record's fields over three tabs: general
 * info, requested and actual date/time, and machine and procedure. The constructor builds the
 * controls and then swaps the designer's Spanish captions for translated strings. A caller passes
 * in a cut-point code through comunicarCorte, which keeps it in a field. iniciarAVacio blanks the
 * value boxes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlServerCe;

namespace SICRET_PDA
{
	/// <summary>
	/// Summary description for FDetalles.
	/// </summary>
	public class FDetalles : System.Windows.Forms.Form, ILocalizable
	{
        #region Variables
        private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabInfo;

		/// <summary>
		/// Holds the value last passed to comunicarCorte; it stays null until that call is made.
		/// </summary>
		private string punto_corte;
		private System.Windows.Forms.TabPage tabInfoFecha;
        private System.Windows.Forms.TextBox ECodCorte;
        private System.Windows.Forms.TextBox EPet;
        private System.Windows.Forms.TextBox EIdOpC;
        private System.Windows.Forms.TextBox EEst;
        private System.Windows.Forms.TextBox ETrab;
        private System.Windows.Forms.TextBox EPri;
        private System.Windows.Forms.Label LEst;
        private System.Windows.Forms.Label LTrab;
        private System.Windows.Forms.Label LPri;
        private System.Windows.Forms.Label LCodCorte;
        private System.Windows.Forms.Label LIdOpC;
        private System.Windows.Forms.TextBox EHReal;
        private System.Windows.Forms.TextBox EFReal;
        private System.Windows.Forms.TextBox EHSolic;
        private System.Windows.Forms.TextBox EFSolic;
        private System.Windows.Forms.TabPage tabInfoMaq;
        private System.Windows.Forms.TextBox EProc;
        private System.Windows.Forms.TextBox EMaq;
        private System.Windows.Forms.Label LProc;
        private System.Windows.Forms.Label LMaq;
        private System.Windows.Forms.Label LPet;
        private System.Windows.Forms.Button BVolver;
        private System.Windows.Forms.Label LHoraReal;
        private System.Windows.Forms.Label LFechaReal;
        private System.Windows.Forms.Label LHoraSolic;
        private System.Windows.Forms.Label LFechaSolic;
        private System.Windows.Forms.Label LIdPet;
        private System.Windows.Forms.TextBox EIdPet;
        /// <summary>
        /// Bottom strip holding panel4, which frames the BVolver button, and the pictureBox6 image.
        /// </summary>
        private System.Windows.Forms.Panel pnBotonera;
        private System.Windows.Forms.Panel pnEncabezado;
        private System.Windows.Forms.PictureBox PBFondo;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox PBTransicion;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.PictureBox pictureBox6;
        private System.Windows.Forms.PictureBox pictureBox4;

        #endregion
        #region Inicializar
        public FDetalles()
		{
			InitializeComponent();
            // Must run after InitializeComponent, because it writes Text on the labels, tabs and
            // button that InitializeComponent creates; calling it first would dereference null
            // fields.
            ApplyLocation();
        }

		/// <summary>
		/// Only forwards to the base class; the form releases no resources of its own here.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}
		/// <summary>
		/// Creates every control, suspends layout, sets positions and colours, and then adds them
		/// to the form. PBFondo is docked Fill and added last, so it sits behind the header, tabs
		/// and button strip.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FDetalles));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabInfo = new System.Windows.Forms.TabPage();
            this.LEst = new System.Windows.Forms.Label();
            this.LPet = new System.Windows.Forms.Label();
            this.EIdPet = new System.Windows.Forms.TextBox();
            this.EIdOpC = new System.Windows.Forms.TextBox();
            this.LIdOpC = new System.Windows.Forms.Label();
            this.ECodCorte = new System.Windows.Forms.TextBox();
            this.LIdPet = new System.Windows.Forms.Label();
            this.EPet = new System.Windows.Forms.TextBox();
            this.LCodCorte = new System.Windows.Forms.Label();
            this.EPri = new System.Windows.Forms.TextBox();
            this.LPri = new System.Windows.Forms.Label();
            this.ETrab = new System.Windows.Forms.TextBox();
            this.EEst = new System.Windows.Forms.TextBox();
            this.LTrab = new System.Windows.Forms.Label();
            this.tabInfoFecha = new System.Windows.Forms.TabPage();
            this.LFechaSolic = new System.Windows.Forms.Label();
            this.LHoraSolic = new System.Windows.Forms.Label();
            this.LFechaReal = new System.Windows.Forms.Label();
            this.LHoraReal = new System.Windows.Forms.Label();
            this.EFSolic = new System.Windows.Forms.TextBox();
            this.EFReal = new System.Windows.Forms.TextBox();
            this.EHSolic = new System.Windows.Forms.TextBox();
            this.EHReal = new System.Windows.Forms.TextBox();
            this.tabInfoMaq = new System.Windows.Forms.TabPage();
            this.EProc = new System.Windows.Forms.TextBox();
            this.EMaq = new System.Windows.Forms.TextBox();
            this.LMaq = new System.Windows.Forms.Label();
            this.LProc = new System.Windows.Forms.Label();
            this.pnBotonera = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.BVolver = new System.Windows.Forms.Button();
            this.pictureBox6 = new System.Windows.Forms.PictureBox();
            this.pnEncabezado = new System.Windows.Forms.Panel();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.PBFondo = new System.Windows.Forms.PictureBox();
            this.PBTransicion = new System.Windows.Forms.PictureBox();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.tabControl1.SuspendLayout();
            this.tabInfo.SuspendLayout();
            this.tabInfoFecha.SuspendLayout();
            this.tabInfoMaq.SuspendLayout();
            this.pnBotonera.SuspendLayout();
            this.panel4.SuspendLayout();
            this.pnEncabezado.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabInfo);
            this.tabControl1.Controls.Add(this.tabInfoFecha);
            this.tabControl1.Controls.Add(this.tabInfoMaq);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.None;
            this.tabControl1.Location = new System.Drawing.Point(12, 61);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(215, 200);
            this.tabControl1.TabIndex = 0;
            // 
            // tabInfo
            // 
            this.tabInfo.BackColor = System.Drawing.Color.FromArgb(((System.Int32)(((System.Byte)(51)))), ((System.Int32)(((System.Byte)(51)))), ((System.Int32)(((System.Byte)(51)))));
            this.tabInfo.Controls.Add(this.LEst);
            this.tabInfo.Controls.Add(this.LPet);
            this.tabInfo.Controls.Add(this.EIdPet);
            this.tabInfo.Controls.Add(this.EIdOpC);
            this.tabInfo.Controls.Add(this.LIdOpC);
            this.tabInfo.Controls.Add(this.ECodCorte);
            this.tabInfo.Controls.Add(this.LIdPet);
            this.tabInfo.Controls.Add(this.EPet);
            this.tabInfo.Controls.Add(this.LCodCorte);
            this.tabInfo.Controls.Add(this.EPri);
            this.tabInfo.Controls.Add(this.LPri);
            this.tabInfo.Controls.Add(this.ETrab);
            this.tabInfo.Controls.Add(this.EEst);
            this.tabInfo.Controls.Add(this.LTrab);
            this.tabInfo.Location = new System.Drawing.Point(0, 0);
            this.tabInfo.Name = "tabInfo";
            this.tabInfo.Size = new System.Drawing.Size(215, 177);
            this.tabInfo.Text = "Info. general";
            // 
            // LEst
            // 
            this.LEst.ForeColor = System.Drawing.Color.White;
            this.LEst.Location = new System.Drawing.Point(3, 145);
            this.LEst.Name = "LEst";
            this.LEst.Size = new System.Drawing.Size(96, 20);
            this.LEst.Text = "Estado";
            // 
            // LPet
            // 
            this.LPet.ForeColor = System.Drawing.Color.White;
            this.LPet.Location = new System.Drawing.Point(3, 7);
            this.LPet.Name = "LPet";
            this.LPet.Size = new System.Drawing.Size(96, 20);
            this.LPet.Text = "Peticionario";
            // 
            // EIdPet
            // 
            this.EIdPet.BackColor = System.Drawing.SystemColors.ControlDark;
            this.EIdPet.ForeColor = System.Drawing.Color.White;
            this.EIdPet.Location = new System.Drawing.Point(103, 30);
            this.EIdPet.Name = "EIdPet";
            this.EIdPet.ReadOnly = true;
            this.EIdPet.Size = new System.Drawing.Size(107, 21);
            this.EIdPet.TabIndex = 16;
            // 
            // EIdOpC
            // 
            this.EIdOpC.BackColor = System.Drawing.SystemColors.ControlDark;
            this.EIdOpC.ForeColor = System.Drawing.Color.White;
            this.EIdOpC.Location = new System.Drawing.Point(103, 53);
            this.EIdOpC.Name = "EIdOpC";
            this.EIdOpC.ReadOnly = true;
            this.EIdOpC.Size = new System.Drawing.Size(107, 21);
            this.EIdOpC.TabIndex = 8;
            // 
            // LIdOpC
            // 
            this.LIdOpC.ForeColor = System.Drawing.Color.White;
            this.LIdOpC.Location = new System.Drawing.Point(3, 53);
            this.LIdOpC.Name = "LIdOpC";
            this.LIdOpC.Size = new System.Drawing.Size(96, 20);
            this.LIdOpC.Text = "Operador corte";
            // 
            // ECodCorte
            // 
            this.ECodCorte.BackColor = System.Drawing.SystemColors.ControlDark;
            this.ECodCorte.ForeColor = System.Drawing.Color.White;
            this.ECodCorte.Location = new System.Drawing.Point(103, 76);
            this.ECodCorte.Name = "ECodCorte";
            this.ECodCorte.ReadOnly = true;
            this.ECodCorte.Size = new System.Drawing.Size(107, 21);
            this.ECodCorte.TabIndex = 7;
            // 
            // LIdPet
            // 
            this.LIdPet.ForeColor = System.Drawing.Color.White;
            this.LIdPet.Location = new System.Drawing.Point(3, 30);
            this.LIdPet.Name = "LIdPet";
            this.LIdPet.Size = new System.Drawing.Size(96, 20);
            this.LIdPet.Text = "Id peticionario";
            // 
            // EPet
            // 
            this.EPet.BackColor = System.Drawing.SystemColors.ControlDark;
            this.EPet.ForeColor = System.Drawing.Color.White;
            this.EPet.Location = new System.Drawing.Point(103, 7);
            this.EPet.Name = "EPet";
            this.EPet.ReadOnly = true;
            this.EPet.Size = new System.Drawing.Size(107, 21);
            this.EPet.TabIndex = 9;
            // 
            // LCodCorte
            // 
            this.LCodCorte.ForeColor = System.Drawing.Color.White;
            this.LCodCorte.Location = new System.Drawing.Point(3, 76);
            this.LCodCorte.Name = "LCodCorte";
            this.LCodCorte.Size = new System.Drawing.Size(96, 20);
            this.LCodCorte.Text = "Punto corte";
            // 
            // EPri
            // 
            this.EPri.BackColor = System.Drawing.SystemColors.ControlDark;
            this.EPri.ForeColor = System.Drawing.Color.White;
            this.EPri.Location = new System.Drawing.Point(103, 99);
            this.EPri.Name = "EPri";
            this.EPri.ReadOnly = true;
            this.EPri.Size = new System.Drawing.Size(107, 21);
            this.EPri.TabIndex = 6;
            // 
            // LPri
            // 
            this.LPri.ForeColor = System.Drawing.Color.White;
            this.LPri.Location = new System.Drawing.Point(3, 99);
            this.LPri.Name = "LPri";
            this.LPri.Size = new System.Drawing.Size(96, 20);
            this.LPri.Text = "Prioridad";
            // 
            // ETrab
            // 
            this.ETrab.BackColor = System.Drawing.SystemColors.ControlDark;
            this.ETrab.ForeColor = System.Drawing.Color.White;
            this.ETrab.Location = new System.Drawing.Point(103, 122);
            this.ETrab.Name = "ETrab";
            this.ETrab.ReadOnly = true;
            this.ETrab.Size = new System.Drawing.Size(107, 21);
            this.ETrab.TabIndex = 5;
            // 
            // EEst
            // 
            this.EEst.BackColor = System.Drawing.SystemColors.ControlDark;
            this.EEst.ForeColor = System.Drawing.Color.White;
            this.EEst.Location = new System.Drawing.Point(103, 145);
            this.EEst.Name = "EEst";
            this.EEst.ReadOnly = true;
            this.EEst.Size = new System.Drawing.Size(107, 21);
            this.EEst.TabIndex = 4;
            // 
            // LTrab
            // 
            this.LTrab.ForeColor = System.Drawing.Color.White;
            this.LTrab.Location = new System.Drawing.Point(3, 122);
            this.LTrab.Name = "LTrab";
            this.LTrab.Size = new System.Drawing.Size(96, 20);
            this.LTrab.Text = "Trabajo";
            // 
            // tabInfoFecha
            // 
            this.tabInfoFecha.BackColor = System.Drawing.Color.FromArgb(((System.Int32)(((System.Byte)(51)))), ((System.Int32)(((System.Byte)(51)))), ((System.Int32)(((System.Byte)(51)))));
            this.tabInfoFecha.Controls.Add(this.LFechaSolic);
            this.tabInfoFecha.Controls.Add(this.LHoraSolic);
            this.tabInfoFecha.Controls.Add(this.LFechaReal);
            this.tabInfoFecha.Controls.Add(this.LHoraReal);
            this.tabInfoFecha.Controls.Add(this.EFSolic);
            this.tabInfoFecha.Controls.Add(this.EFReal);
            this.tabInfoFecha.Controls.Add(this.EHSolic);
            this.tabInfoFecha.Controls.Add(this.EHReal);
            this.tabInfoFecha.Location = new System.Drawing.Point(0, 0);
            this.tabInfoFecha.Name = "tabInfoFecha";
            this.tabInfoFecha.Size = new System.Drawing.Size(207, 174);
            this.tabInfoFecha.Text = "Fecha / Hora";
            // 
            // LFechaSolic
            // 
            this.LFechaSolic.ForeColor = System.Drawing.Color.White;
            this.LFechaSolic.Location = new System.Drawing.Point(3, 28);
            this.LFechaSolic.Name = "LFechaSolic";
            this.LFechaSolic.Size = new System.Drawing.Size(125, 17);
            this.LFechaSolic.Text = "Fecha solicitada";
            // 
            // LHoraSolic
            // 
            this.LHoraSolic.ForeColor = System.Drawing.Color.White;
            this.LHoraSolic.Location = new System.Drawing.Point(3, 61);
            this.LHoraSolic.Name = "LHoraSolic";
            this.LHoraSolic.Size = new System.Drawing.Size(125, 17);
            this.LHoraSolic.Text = "Hora solicitada";
            // 
            // LFechaReal
            // 
            this.LFechaReal.ForeColor = System.Drawing.Color.White;
            this.LFechaReal.Location = new System.Drawing.Point(3, 94);
            this.LFechaReal.Name = "LFechaReal";
            this.LFechaReal.Size = new System.Drawing.Size(125, 17);
            this.LFechaReal.Text = "Fecha real";
            // 
            // LHoraReal
            // 
            this.LHoraReal.ForeColor = System.Drawing.Color.White;
            this.LHoraReal.Location = new System.Drawing.Point(3, 127);
            this.LHoraReal.Name = "LHoraReal";
            this.LHoraReal.Size = new System.Drawing.Size(125, 17);
            this.LHoraReal.Text = "Hora real";
            // 
            // EFSolic
            // 
            this.EFSolic.BackColor = System.Drawing.SystemColors.ControlDark;
            this.EFSolic.ForeColor = System.Drawing.Color.White;
            this.EFSolic.Location = new System.Drawing.Point(129, 26);
            this.EFSolic.Name = "EFSolic";
            this.EFSolic.ReadOnly = true;
            this.EFSolic.Size = new System.Drawing.Size(82, 21);
            this.EFSolic.TabIndex = 5;
            // 
            // EFReal
            // 
            this.EFReal.BackColor = System.Drawing.SystemColors.ControlDark;
            this.EFReal.ForeColor = System.Drawing.Color.White;
            this.EFReal.Location = new System.Drawing.Point(129, 92);
            this.EFReal.Name = "EFReal";
            this.EFReal.ReadOnly = true;
            this.EFReal.Size = new System.Drawing.Size(82, 21);
            this.EFReal.TabIndex = 3;
            // 
            // EHSolic
            // 
            this.EHSolic.BackColor = System.Drawing.SystemColors.ControlDark;
            this.EHSolic.ForeColor = System.Drawing.Color.White;
            this.EHSolic.Location = new System.Drawing.Point(129, 59);
            this.EHSolic.Name = "EHSolic";
            this.EHSolic.ReadOnly = true;
            this.EHSolic.Size = new System.Drawing.Size(82, 21);
            this.EHSolic.TabIndex = 4;
            // 
            // EHReal
            // 
            this.EHReal.BackColor = System.Drawing.SystemColors.ControlDark;
            this.EHReal.ForeColor = System.Drawing.Color.White;
            this.EHReal.Location = new System.Drawing.Point(129, 125);
            this.EHReal.Name = "EHReal";
            this.EHReal.ReadOnly = true;
            this.EHReal.Size = new System.Drawing.Size(82, 21);
            this.EHReal.TabIndex = 2;
            // 
            // tabInfoMaq
            // 
            this.tabInfoMaq.BackColor = System.Drawing.Color.FromArgb(((System.Int32)(((System.Byte)(51)))), ((System.Int32)(((System.Byte)(51)))), ((System.Int32)(((System.Byte)(51)))));
            this.tabInfoMaq.Controls.Add(this.EProc);
            this.tabInfoMaq.Controls.Add(this.EMaq);
            this.tabInfoMaq.Controls.Add(this.LMaq);
            this.tabInfoMaq.Controls.Add(this.LProc);
            this.tabInfoMaq.Location = new System.Drawing.Point(0, 0);
            this.tabInfoMaq.Name = "tabInfoMaq";
            this.tabInfoMaq.Size = new System.Drawing.Size(207, 174);
            this.tabInfoMaq.Text = "Máquina";
            // 
            // EProc
            // 
            this.EProc.BackColor = System.Drawing.SystemColors.ControlDark;
            this.EProc.ForeColor = System.Drawing.Color.White;
            this.EProc.Location = new System.Drawing.Point(17, 90);
            this.EProc.Multiline = true;
            this.EProc.Name = "EProc";
            this.EProc.ReadOnly = true;
            this.EProc.Size = new System.Drawing.Size(180, 82);
            this.EProc.TabIndex = 2;
            // 
            // EMaq
            // 
            this.EMaq.BackColor = System.Drawing.SystemColors.ControlDark;
            this.EMaq.ForeColor = System.Drawing.Color.White;
            this.EMaq.Location = new System.Drawing.Point(17, 21);
            this.EMaq.Multiline = true;
            this.EMaq.Name = "EMaq";
            this.EMaq.ReadOnly = true;
            this.EMaq.Size = new System.Drawing.Size(180, 49);
            this.EMaq.TabIndex = 3;
            // 
            // LMaq
            // 
            this.LMaq.ForeColor = System.Drawing.Color.White;
            this.LMaq.Location = new System.Drawing.Point(17, 4);
            this.LMaq.Name = "LMaq";
            this.LMaq.Size = new System.Drawing.Size(180, 20);
            this.LMaq.Text = "Máquina";
            this.LMaq.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // LProc
            // 
            this.LProc.ForeColor = System.Drawing.Color.White;
            this.LProc.Location = new System.Drawing.Point(17, 74);
            this.LProc.Name = "LProc";
            this.LProc.Size = new System.Drawing.Size(180, 20);
            this.LProc.Text = "Procedimiento";
            this.LProc.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // pnBotonera
            // 
            this.pnBotonera.BackColor = System.Drawing.Color.FromArgb(((System.Int32)(((System.Byte)(51)))), ((System.Int32)(((System.Byte)(51)))), ((System.Int32)(((System.Byte)(51)))));
            this.pnBotonera.Controls.Add(this.panel4);
            this.pnBotonera.Controls.Add(this.pictureBox6);
            this.pnBotonera.Location = new System.Drawing.Point(13, 267);
            this.pnBotonera.Name = "pnBotonera";
            this.pnBotonera.Size = new System.Drawing.Size(215, 35);
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.FromArgb(((System.Int32)(((System.Byte)(80)))), ((System.Int32)(((System.Byte)(80)))), ((System.Int32)(((System.Byte)(80)))));
            this.panel4.Controls.Add(this.BVolver);
            this.panel4.Location = new System.Drawing.Point(66, 6);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(85, 22);
            // 
            // BVolver
            // 
            this.BVolver.BackColor = System.Drawing.Color.FromArgb(((System.Int32)(((System.Byte)(80)))), ((System.Int32)(((System.Byte)(80)))), ((System.Int32)(((System.Byte)(80)))));
            this.BVolver.ForeColor = System.Drawing.Color.White;
            this.BVolver.Location = new System.Drawing.Point(-1, -1);
            this.BVolver.Name = "BVolver";
            this.BVolver.Size = new System.Drawing.Size(87, 24);
            this.BVolver.TabIndex = 2;
            this.BVolver.Text = "&Volver";
            this.BVolver.Click += new System.EventHandler(this.BVolver_Click);
            // 
            // pictureBox6
            // 
            this.pictureBox6.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox6.Image")));
            this.pictureBox6.Location = new System.Drawing.Point(61, 2);
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.Size = new System.Drawing.Size(97, 31);
            // 
            // pnEncabezado
            // 
            this.pnEncabezado.BackColor = System.Drawing.Color.FromArgb(((System.Int32)(((System.Byte)(255)))), ((System.Int32)(((System.Byte)(55)))), ((System.Int32)(((System.Byte)(0)))));
            this.pnEncabezado.Controls.Add(this.pictureBox2);
            this.pnEncabezado.Controls.Add(this.pictureBox1);
            this.pnEncabezado.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnEncabezado.Location = new System.Drawing.Point(0, 0);
            this.pnEncabezado.Name = "pnEncabezado";
            this.pnEncabezado.Size = new System.Drawing.Size(240, 39);
            // 
            // pictureBox2
            // 
            this.pictureBox2.Dock = System.Windows.Forms.DockStyle.Right;
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(189, 0);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(51, 39);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Left;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(75, 39);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // PBFondo
            // 
            this.PBFondo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PBFondo.Image = ((System.Drawing.Image)(resources.GetObject("PBFondo.Image")));
            this.PBFondo.Location = new System.Drawing.Point(0, 0);
            this.PBFondo.Name = "PBFondo";
            this.PBFondo.Size = new System.Drawing.Size(240, 320);
            // 
            // PBTransicion
            // 
            this.PBTransicion.Dock = System.Windows.Forms.DockStyle.Top;
            this.PBTransicion.Image = ((System.Drawing.Image)(resources.GetObject("PBTransicion.Image")));
            this.PBTransicion.Location = new System.Drawing.Point(0, 39);
            this.PBTransicion.Name = "PBTransicion";
            this.PBTransicion.Size = new System.Drawing.Size(240, 5);
            this.PBTransicion.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // pictureBox4
            // 
            this.pictureBox4.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox4.Image")));
            this.pictureBox4.Location = new System.Drawing.Point(7, 51);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(226, 255);
            this.pictureBox4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // FDetalles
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
            this.Name = "FDetalles";
            this.Text = "Detalles corte";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.tabControl1.ResumeLayout(false);
            this.tabInfo.ResumeLayout(false);
            this.tabInfoFecha.ResumeLayout(false);
            this.tabInfoMaq.ResumeLayout(false);
            this.pnBotonera.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.pnEncabezado.ResumeLayout(false);
            this.ResumeLayout(false);
        }
		#endregion
		#region Eventos
		private void BVolver_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Clears twelve of the value boxes; EPet is not among them and keeps its text.
		/// </summary>
		private void iniciarAVacio()
		{
            ECodCorte.Text = "";
            EIdPet.Text = "";
            EIdOpC.Text = "";
            EMaq.Text = "";
            EProc.Text = "";            
            EPri.Text = "";
            ETrab.Text = "";
            EEst.Text = "";
            EHSolic.Text = "";
            EFSolic.Text = "";
            EFReal.Text = "";
            EHReal.Text = "";
        }

		#endregion
		#region Otros métodos
		public void mostrarInfo()
		{
		}
		/// <summary>
		/// The parameter has the same name as the field, so the field must be reached through this.
		/// </summary>
		public void comunicarCorte (string punto_corte)
		{
			this.punto_corte = punto_corte;
		}
		#endregion

		#region ILocalizable Members
		//LOC
		public void ApplyLocation()
		{
			// Each caption is looked up by a fixed key, which replaces the Spanish text set in
			// InitializeComponent. For example, LCodCorte shows the result for key "Switch"
			// instead of "Punto corte".
			this.Text = Validador.internationalization.TranslateString("Details_CutDetails");

			tabInfo.Text = Validador.internationalization.TranslateString("Details_GeneralInfo");
			LPet.Text = Validador.internationalization.TranslateString("Requester");
			LIdPet.Text = Validador.internationalization.TranslateString("RequesterID");
			LIdOpC.Text = Validador.internationalization.TranslateString("CutOperator");
			LCodCorte.Text = Validador.internationalization.TranslateString("Switch");
			LPri.Text = Validador.internationalization.TranslateString("Priority");
			LTrab.Text = Validador.internationalization.TranslateString("Job");
			LEst.Text = Validador.internationalization.TranslateString("State");

			tabInfoFecha.Text = Validador.internationalization.TranslateString("Details_DateHour");
			LFechaSolic.Text = Validador.internationalization.TranslateString("RequestedDate");
			LFechaReal.Text = Validador.internationalization.TranslateString("ActualDate");
			LHoraSolic.Text = Validador.internationalization.TranslateString("RequestedHour");
			LHoraReal.Text = Validador.internationalization.TranslateString("ActualHour");

			tabInfoMaq.Text = Validador.internationalization.TranslateString("Details_Machine");
			LMaq.Text = Validador.internationalization.TranslateString("Machine");
			LProc.Text = Validador.internationalization.TranslateString("Procedure");

			// The designer text "&Volver" gives the button an access key. The translated string
			// keeps one only if it contains an ampersand itself.
			BVolver.Text = Validador.internationalization.TranslateString("B2_Back");
		}

		#endregion
	}
}
