/*
 * Shows two lists of blocked requests read from the local database, one from table BloqCorte and
 * one from BloqRep, each entry followed by its Solicitante value in parentheses. The constructor
 * builds the layout and applies translated captions but does not call inicializar, so the lists
 * stay empty until it runs. The OK button hides the form, shows a transfer-completed message and
 * returns to the main screen.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using SICRET_PDA.DB;
using System.Data.SqlServerCe;
using System.Resources;

namespace SICRET_PDA
{
    public class TarjetasBloqueadas : Form, ILocalizable
    {

        /// <summary>
        /// Static, so every instance shares the same database handler and reader.
        /// </summary>
        private static ManejadorBD manejador_BD = new ManejadorBD();
        private static SqlCeDataReader resultados;
        private Button BAceptar;
        private Label LBloqCorte;
        private Label LBloqRep;
        private ListBox LBBloq;        
        private ListBox LBBloqRep;
        private Panel pnBotonera;
        private Panel pnEncabezado;        
        private Panel pnBloqCorte;
        private Panel pnBloqRep;
        private PictureBox PBFondo;
        private PictureBox PBTransicion;
        private PictureBox pictureBox2;
        private PictureBox pictureBox1;
        private PictureBox pictureBox4;
        private Panel panel4;
        private PictureBox pictureBox6;

        public TarjetasBloqueadas()
        {
            InitializeComponent();
            // Runs after InitializeComponent because it overwrites the designer captions of
            // controls that must already exist.
            ApplyLocation();
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout for a 240x320 screen; controls added to the form earlier sit above later
        /// ones, so the full-screen PBFondo, added last, stays behind the panels.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SICRET_PDA.TarjetasBloqueadas));
            this.BAceptar = new System.Windows.Forms.Button();
            this.LBloqCorte = new System.Windows.Forms.Label();
            this.LBloqRep = new System.Windows.Forms.Label();
            this.LBBloq = new System.Windows.Forms.ListBox();
            this.LBBloqRep = new System.Windows.Forms.ListBox();
            this.pnBotonera = new System.Windows.Forms.Panel();
            this.pnEncabezado = new System.Windows.Forms.Panel();
            this.pnBloqCorte = new System.Windows.Forms.Panel();
            this.pnBloqRep = new System.Windows.Forms.Panel();
            this.PBFondo = new System.Windows.Forms.PictureBox();
            this.PBTransicion = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.pictureBox6 = new System.Windows.Forms.PictureBox();
            this.pnBotonera.SuspendLayout();
            this.pnEncabezado.SuspendLayout();
            this.pnBloqCorte.SuspendLayout();
            this.pnBloqRep.SuspendLayout();
            this.panel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // BAceptar
            // 
            this.BAceptar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
            this.BAceptar.ForeColor = System.Drawing.Color.White;
            this.BAceptar.Location = new System.Drawing.Point(-1, -1);
            this.BAceptar.Name = "BAceptar";
            this.BAceptar.Size = new System.Drawing.Size(87, 24);
            this.BAceptar.TabIndex = 4;
            this.BAceptar.Text = "Aceptar";
            this.BAceptar.Click += new System.EventHandler(this.BAceptar_Click);
            // 
            // LBloqCorte
            // 
            this.LBloqCorte.Dock = System.Windows.Forms.DockStyle.Top;
            this.LBloqCorte.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(90)))), ((int)(((byte)(34)))));
            this.LBloqCorte.Location = new System.Drawing.Point(0, 0);
            this.LBloqCorte.Name = "LBloqCorte";
            this.LBloqCorte.Size = new System.Drawing.Size(215, 17);
            this.LBloqCorte.Text = "Solicitudes de corte bloqueadas:";
            // 
            // LBloqRep
            // 
            this.LBloqRep.Dock = System.Windows.Forms.DockStyle.Top;
            this.LBloqRep.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(90)))), ((int)(((byte)(34)))));
            this.LBloqRep.Location = new System.Drawing.Point(0, 0);
            this.LBloqRep.Name = "LBloqRep";
            this.LBloqRep.Size = new System.Drawing.Size(215, 17);
            this.LBloqRep.Text = "Solicitudes de reposición bloqueadas:";
            // 
            // LBBloq
            // 
            this.LBBloq.BackColor = System.Drawing.SystemColors.ControlDark;
            this.LBBloq.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular);
            this.LBBloq.ForeColor = System.Drawing.Color.White;
            this.LBBloq.Location = new System.Drawing.Point(3, 17);
            this.LBBloq.Name = "LBBloq";
            this.LBBloq.Size = new System.Drawing.Size(209, 79);
            this.LBBloq.TabIndex = 1;
            // 
            // LBBloqRep
            // 
            this.LBBloqRep.BackColor = System.Drawing.SystemColors.ControlDark;
            this.LBBloqRep.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular);
            this.LBBloqRep.ForeColor = System.Drawing.Color.White;
            this.LBBloqRep.Location = new System.Drawing.Point(3, 17);
            this.LBBloqRep.Name = "LBBloqRep";
            this.LBBloqRep.Size = new System.Drawing.Size(209, 79);
            this.LBBloqRep.TabIndex = 0;
            // 
            // pnBotonera
            // 
            this.pnBotonera.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.pnBotonera.Controls.Add(this.panel4);
            this.pnBotonera.Controls.Add(this.pictureBox6);
            this.pnBotonera.Location = new System.Drawing.Point(12, 264);
            this.pnBotonera.Name = "pnBotonera";
            this.pnBotonera.Size = new System.Drawing.Size(215, 35);
            // 
            // pnEncabezado
            // 
            this.pnEncabezado.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(55)))), ((int)(((byte)(0)))));
            this.pnEncabezado.Controls.Add(this.pictureBox2);
            this.pnEncabezado.Controls.Add(this.pictureBox1);
            this.pnEncabezado.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnEncabezado.Location = new System.Drawing.Point(0, 0);
            this.pnEncabezado.Name = "pnEncabezado";
            this.pnEncabezado.Size = new System.Drawing.Size(240, 39);
            // 
            // pnBloqCorte
            // 
            this.pnBloqCorte.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.pnBloqCorte.Controls.Add(this.LBloqCorte);
            this.pnBloqCorte.Controls.Add(this.LBBloq);
            this.pnBloqCorte.Location = new System.Drawing.Point(12, 55);
            this.pnBloqCorte.Name = "pnBloqCorte";
            this.pnBloqCorte.Size = new System.Drawing.Size(215, 100);
            // 
            // pnBloqRep
            // 
            this.pnBloqRep.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.pnBloqRep.Controls.Add(this.LBloqRep);
            this.pnBloqRep.Controls.Add(this.LBBloqRep);
            this.pnBloqRep.Location = new System.Drawing.Point(12, 159);
            this.pnBloqRep.Name = "pnBloqRep";
            this.pnBloqRep.Size = new System.Drawing.Size(215, 100);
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
            // pictureBox4		
            this.pictureBox4.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox4.Image")));
            this.pictureBox4.Location = new System.Drawing.Point(7, 51);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(226, 255);
            this.pictureBox4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;            
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
            this.panel4.Controls.Add(this.BAceptar);
            this.panel4.Location = new System.Drawing.Point(65, 6);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(85, 22);
            // 
            // pictureBox6
            // 
            this.pictureBox6.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox6.Image")));
            this.pictureBox6.Location = new System.Drawing.Point(60, 2);
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.Size = new System.Drawing.Size(97, 31);
            // 
            // TarjetasBloqueadas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.PBTransicion);
            this.Controls.Add(this.pnBloqRep);
            this.Controls.Add(this.pnBloqCorte);
            this.Controls.Add(this.pnEncabezado);
            this.Controls.Add(this.pnBotonera);
            this.Controls.Add(this.pictureBox4);
            this.Controls.Add(this.PBFondo);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "TarjetasBloqueadas";
            this.Text = "Tarjetas Bloqueadas";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.pnBotonera.ResumeLayout(false);
            this.pnEncabezado.ResumeLayout(false);
            this.pnBloqCorte.ResumeLayout(false);
            this.pnBloqRep.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Items are appended without clearing, so calling it twice lists every row twice; a null
        /// reader skips that list. A row whose first column is " 0042 " and Solicitante "Z" shows
        /// as "0042 (Z)".
        /// </summary>
        public void inicializar()
        {
            manejador_BD.conectarBD(Config.nombre_BD_local);
            resultados = manejador_BD.consultar("SELECT * FROM BloqCorte");
            string texto;

            if (resultados != null)
            {
                while (resultados.Read())
                {
                    texto = resultados.GetString(0).Trim();
                    LBBloq.Items.Add(texto + " (" + resultados["Solicitante"].ToString() + ")");
                }
            }

            resultados = manejador_BD.consultar("SELECT * FROM BloqRep");

            if (resultados != null)
            {
                while (resultados.Read())
                {
                    texto = resultados.GetString(0).Trim();
                    LBBloqRep.Items.Add(texto + " (" + resultados["Solicitante"].ToString() + ")");
                }
            }

            manejador_BD.desconectarBD();
        }

        private void BAceptar_Click(object sender, EventArgs e)
        {
            this.Hide();

            FMensaje.Mostrar(Validador.internationalization.TranslateString("Sync_RequestsTransfer"),
                     Validador.internationalization.TranslateString("Sync_TransferCompleted"),
                     MessageBoxButtons.OK,
                     FMensaje.FMensajeIcon.OK);

            WindowControl.IrAPrincipal();
        }

        public void ApplyLocation()
        {
            this.Text = Validador.internationalization.TranslateString("Sync_BlockedRequests");
            LBloqCorte.Text = Validador.internationalization.TranslateString("Sync_BlockedCutRequest");
            LBloqRep.Text = Validador.internationalization.TranslateString("Sync_BlockedRestoreRequest");
            BAceptar.Text = Validador.internationalization.TranslateString("B2_OK");
        }
    }
}
