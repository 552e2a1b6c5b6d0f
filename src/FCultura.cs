/*
 * Shows a Windows CE screen for choosing the application's culture (language) and can restart the
 * application through an external launcher. The constructor builds the controls and then fills
 * their captions from translation keys. inicializar empties the culture list and enables it only
 * for administrators. RelanzarAplicación warns the user, starts the launcher through native
 * CreateProcess and closes the current instance. The accept and cancel buttons delegate to aceptar
 * and cancelar, and cancelar returns to the main screen.
 */
using System; 		            // Definiciones de tipos de datos
using System.Runtime.InteropServices;
using System.Reflection;
using System.IO;
using System.Windows.Forms;                 // Acceso forms, controles
using System.Data;			                // Acceso a conjunto de datos
using System.Data.SqlServerCe;	            // Acceso a bases de datos
using System.Drawing;			            // Acceso a dibujos
using OpenNETCF.Net;
using OpenNETCF.Net.Mail;
using Ionic.Zip;
using Microsoft.WindowsCE.Forms;
using System.ComponentModel;

namespace SICRET_PDA
{
    /// <summary>
    /// Formulario de selección de la cultura (idioma) de la aplicación.
    /// </summary>
    public class FCultura : System.Windows.Forms.Form, ILocalizable
    {
        #region Controles
        private Panel pnBase;
        private Label lbCurrentCulture;
        private ComboBox cbCulture;
        private Label lbSelectCulture;
        private Label lbLanguage;
        private PictureBox picFlag;
        private Label lbAjustesDeCultura;
        private PictureBox pbRoundPanel;
        private SC_ImageButton btnAccept;
        private SC_ImageButton btnCancel;
        private Panel pnlHeader;
        private Label lblAppVersion;
        private PictureBox pbGarledorLogo;
        private PictureBox pbSicretLogo;
        #endregion
        /// <summary>
        /// Native process creation from the Windows CE core library, which is used because the
        /// compact framework has no managed process launcher here.
        /// </summary>
        [DllImport("CoreDll.DLL", SetLastError = true)]
        private static extern int CreateProcess(string imageName, string cmdLine, IntPtr lpProcessAttributes,
        IntPtr lpThreadAttributes, int boolInheritHandles, int dwCreationFlags, IntPtr lpEnvironment,
        IntPtr lpszCurrentDir, byte[] si, ProcessInfo pi);

        [DllImport("coredll")]
        private static extern bool CloseHandle(IntPtr hObject);

        [DllImport("coredll")]
        private static extern UInt32 WaitForSingleObject(IntPtr hHandle, UInt32 dwMilliseconds);

        [DllImport("coredll.dll", SetLastError = true)]
        private static extern int GetExitCodeProcess(IntPtr hProcess, ref int lpExitCode);

        /// <summary>
        /// The fields must stay in this order, because CreateProcess fills them as the native
        /// process-information structure (process handle, thread handle, process id, thread id). It
        /// is a class, so it is marshalled by reference.
        /// </summary>
        public class ProcessInfo
        {
            public IntPtr hProcess;
            public IntPtr hThread;
            public IntPtr ProcessID;
            public IntPtr ThreadID;
        }

        /// <summary>
        /// Starts the program and returns at once, without waiting for it or reading its exit code.
        /// </summary>
        private void LaunchApp(String strPath, String strParms)
        {
            // An instance of the ProcessInfo class used to retrieve info 
            // on the newly launched process
            ProcessInfo pi = new ProcessInfo();
            // A zeroed 128-byte buffer passed as the startup-info block.
            Byte[] si = new Byte[128];

            CreateProcess(strPath, strParms, IntPtr.Zero, IntPtr.Zero, 0, 0, IntPtr.Zero, IntPtr.Zero, si, pi);
        }

        private void RelanzarAplicación()
        {
            string appPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase);
            DialogResult dr = MessageBox.Show(Validador.internationalization.TranslateString("MSG_ChangeCultureInfo"), Validador.internationalization.TranslateString("MSG_Info"), MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            // The box has only an OK button, so the launcher starts whenever the user acknowledges
            // the warning.
            if (dr == DialogResult.OK)
            {
                LaunchApp(@"\Program Files\SICRET-PDA\SICRETLauncher.exe", string.Empty);
                // The current instance exits right after the launcher starts, so only the
                // launcher's new process stays running.
                Application.Exit();
            }
        }

        #region Propiedades

        #endregion

        #region Constructores y destructores
        public FCultura()
        {
            //
            // Necesario para admitir el Diseñador de Windows Forms
            //
            InitializeComponent();
            // Must run after InitializeComponent, since it writes to labels that are only created
            // there.
            ApplyLocation();

        }
        #endregion

        #region Métodos públicos
        public void inicializar()
        {
            // The list is cleared before mostrarDatos so that repeated calls do not pile up
            // duplicate entries.
            cbCulture.Items.Clear();

            mostrarDatos();
            // Non-administrators can see the culture list but cannot change the selection.
            cbCulture.Enabled = Validador.admin;
        }
        #endregion

        #region Métodos privados
        private void mostrarDatos()
        {
        }
        #endregion

        #region Manejadores de eventos del formulario

        #endregion

        #region ILocalizable Members
        public void ApplyLocation()
        {
            // Only these four captions are translated; lbAjustesDeCultura and lbLanguage keep the
            // text set in InitializeComponent.
            lblAppVersion.Text = Validador.internationalization.TranslateString("Main_Version");
            lbCurrentCulture.Text = Validador.internationalization.TranslateString("Culture_CurrentCulture");
            lbSelectCulture.Text = Validador.internationalization.TranslateString("Culture_NewCulture");
            this.Text = Validador.internationalization.TranslateString("Culture_Culture");
        }
        #endregion
        #region Código generado por el Diseñador de Windows Forms
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases the components container, which owns the two image buttons created with it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SICRET_PDA.FCultura));
            this.pnBase = new System.Windows.Forms.Panel();
            this.btnAccept = new SICRET_PDA.SC_ImageButton(this.components);
            this.btnCancel = new SICRET_PDA.SC_ImageButton(this.components);
            this.lbSelectCulture = new System.Windows.Forms.Label();
            this.cbCulture = new System.Windows.Forms.ComboBox();
            this.lbCurrentCulture = new System.Windows.Forms.Label();
            this.lbAjustesDeCultura = new System.Windows.Forms.Label();
            this.picFlag = new System.Windows.Forms.PictureBox();
            this.lbLanguage = new System.Windows.Forms.Label();
            this.pbRoundPanel = new System.Windows.Forms.PictureBox();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblAppVersion = new System.Windows.Forms.Label();
            this.pbGarledorLogo = new System.Windows.Forms.PictureBox();
            this.pbSicretLogo = new System.Windows.Forms.PictureBox();
            this.pnBase.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnBase
            // 
            this.pnBase.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            this.pnBase.Controls.Add(this.btnAccept);
            this.pnBase.Controls.Add(this.btnCancel);
            this.pnBase.Controls.Add(this.lbSelectCulture);
            this.pnBase.Controls.Add(this.cbCulture);
            this.pnBase.Controls.Add(this.lbCurrentCulture);
            this.pnBase.Controls.Add(this.lbAjustesDeCultura);
            this.pnBase.Controls.Add(this.picFlag);
            this.pnBase.Controls.Add(this.lbLanguage);
            this.pnBase.Controls.Add(this.pbRoundPanel);
            this.pnBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnBase.Location = new System.Drawing.Point(0, 0);
            this.pnBase.Name = "pnBase";
            this.pnBase.Size = new System.Drawing.Size(240, 320);
            // 
            // btnAccept
            // 
            this.btnAccept.BackColor = System.Drawing.Color.Gray;
            this.btnAccept.BorderColor = System.Drawing.Color.Black;
            this.btnAccept.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnAccept.ForeColor = System.Drawing.Color.White;
            this.btnAccept.Image = ((System.Drawing.Image)(resources.GetObject("btnAccept.Image")));
            this.btnAccept.Location = new System.Drawing.Point(4, 240);
            this.btnAccept.Name = "btnAccept";
            this.btnAccept.PressedBackColor = System.Drawing.Color.White;
            this.btnAccept.Size = new System.Drawing.Size(60, 60);
            this.btnAccept.TabIndex = 21;
            this.btnAccept.Click += new System.EventHandler(this.btnAccept_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Gray;
            this.btnCancel.BorderColor = System.Drawing.Color.Black;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Image = ((System.Drawing.Image)(resources.GetObject("btnCancel.Image")));
            this.btnCancel.Location = new System.Drawing.Point(176, 240);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.PressedBackColor = System.Drawing.Color.White;
            this.btnCancel.Size = new System.Drawing.Size(60, 60);
            this.btnCancel.TabIndex = 20;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lbSelectCulture
            // 
            this.lbSelectCulture.BackColor = System.Drawing.Color.DimGray;
            this.lbSelectCulture.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lbSelectCulture.ForeColor = System.Drawing.Color.White;
            this.lbSelectCulture.Location = new System.Drawing.Point(24, 153);
            this.lbSelectCulture.Name = "lbSelectCulture";
            this.lbSelectCulture.Size = new System.Drawing.Size(189, 14);
            this.lbSelectCulture.Text = "Selección de nueva cultura";
            // 
            // cbCulture
            // 
            this.cbCulture.BackColor = System.Drawing.Color.White;
            this.cbCulture.ForeColor = System.Drawing.Color.Black;
            this.cbCulture.Location = new System.Drawing.Point(27, 170);
            this.cbCulture.Name = "cbCulture";
            this.cbCulture.Size = new System.Drawing.Size(174, 22);
            this.cbCulture.TabIndex = 3;
            // 
            // lbCurrentCulture
            // 
            this.lbCurrentCulture.BackColor = System.Drawing.Color.DimGray;
            this.lbCurrentCulture.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lbCurrentCulture.ForeColor = System.Drawing.Color.White;
            this.lbCurrentCulture.Location = new System.Drawing.Point(24, 102);
            this.lbCurrentCulture.Name = "lbCurrentCulture";
            this.lbCurrentCulture.Size = new System.Drawing.Size(189, 17);
            this.lbCurrentCulture.Text = "Cultura en uso actualmente";
            // 
            // lbAjustesDeCultura
            // 
            this.lbAjustesDeCultura.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.lbAjustesDeCultura.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(90)))), ((int)(((byte)(34)))));
            this.lbAjustesDeCultura.Location = new System.Drawing.Point(15, 64);
            this.lbAjustesDeCultura.Name = "lbAjustesDeCultura";
            this.lbAjustesDeCultura.Size = new System.Drawing.Size(210, 23);
            this.lbAjustesDeCultura.Text = "Ajustes de cultura";
            this.lbAjustesDeCultura.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // picFlag
            // 
            this.picFlag.BackColor = System.Drawing.Color.DimGray;
            this.picFlag.Location = new System.Drawing.Point(29, 122);
            this.picFlag.Name = "picFlag";
            this.picFlag.Size = new System.Drawing.Size(19, 16);
            this.picFlag.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            // 
            // lbLanguage
            // 
            this.lbLanguage.BackColor = System.Drawing.Color.DimGray;
            this.lbLanguage.ForeColor = System.Drawing.Color.White;
            this.lbLanguage.Location = new System.Drawing.Point(50, 121);
            this.lbLanguage.Name = "lbLanguage";
            this.lbLanguage.Size = new System.Drawing.Size(148, 18);
            this.lbLanguage.Text = "lbLanguage";
            // 
            // pbRoundPanel
            // 
            this.pbRoundPanel.Image = ((System.Drawing.Image)(resources.GetObject("pbRoundPanel.Image")));
            this.pbRoundPanel.Location = new System.Drawing.Point(13, 88);
            this.pbRoundPanel.Name = "pbRoundPanel";
            this.pbRoundPanel.Size = new System.Drawing.Size(212, 120);
            this.pbRoundPanel.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            // 
            // pnlHeader
            // 
            this.pnlHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            this.pnlHeader.Controls.Add(this.lblAppVersion);
            this.pnlHeader.Controls.Add(this.pbGarledorLogo);
            this.pnlHeader.Controls.Add(this.pbSicretLogo);
            this.pnlHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHeader.Location = new System.Drawing.Point(0, 0);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(240, 39);
            // 
            // lblAppVersion
            // 
            this.lblAppVersion.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lblAppVersion.ForeColor = System.Drawing.Color.White;
            this.lblAppVersion.Location = new System.Drawing.Point(208, 21);
            this.lblAppVersion.Name = "lblAppVersion";
            this.lblAppVersion.Size = new System.Drawing.Size(29, 16);
            this.lblAppVersion.Text = "v0.0";
            this.lblAppVersion.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // pbGarledorLogo
            // 
            this.pbGarledorLogo.Image = ((System.Drawing.Image)(resources.GetObject("pbGarledorLogo.Image")));
            this.pbGarledorLogo.Location = new System.Drawing.Point(4, 4);
            this.pbGarledorLogo.Name = "pbGarledorLogo";
            this.pbGarledorLogo.Size = new System.Drawing.Size(73, 31);
            this.pbGarledorLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            // 
            // pbSicretLogo
            // 
            this.pbSicretLogo.Image = ((System.Drawing.Image)(resources.GetObject("pbSicretLogo.Image")));
            this.pbSicretLogo.Location = new System.Drawing.Point(179, 3);
            this.pbSicretLogo.Name = "pbSicretLogo";
            this.pbSicretLogo.Size = new System.Drawing.Size(51, 31);
            this.pbSicretLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            // 
            // FCultura
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.pnlHeader);
            this.Controls.Add(this.pnBase);
            this.KeyPreview = true;
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "FCultura";
            this.Text = "FCultura";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.pnBase.ResumeLayout(false);
            this.pnlHeader.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        #region Eventos botones

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancelling does not touch the culture and hands navigation back to the main screen.
            cancelar();
        }

        private void btnAccept_Click(object sender, EventArgs e)
        {
            aceptar();
        }


        #endregion

        private void aceptar()
        {
        }


        private void cancelar()
        {

            // Navigation is delegated to WindowControl, so this form does not close itself here.
            WindowControl.IrAPrincipal();
        }


    }
}
