/*
 * Shows the PDA's background timer, timeout, maximum inactivity, minimum signal strength and work
 * network values for editing and writes accepted changes to Config and its file. The constructor
 * builds the controls, replaces the label text with translated strings, then fills the text boxes
 * from Config. On Accept, unchanged text leads straight to Exit; changed text is parsed into
 * private fields, and only a full parse lets SaveConfig copy those fields into Config. Both
 * buttons leave through Exit.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SICRET_PDA
{
	public class FEditConfiguration : Form, ILocalizable
	{
		private PictureBox pbGarledorLogo;
		private PictureBox pbZalvotorLogo;
		private Label lblTitle;
		private Label lblTimer;
		private Label lblPDAInactivity;
		private Label lblMinimalSignalStrength;
		private Label lblWorkNet;	
		private TextBox txtTimer;
		private TextBox txtPDAInactivity;
		private TextBox txtMinimalSignalStrength;
		private TextBox txtWorkNet;	
		private SC_ImageButton btnAccept;
		private SC_ImageButton btnCancel;
		private System.Windows.Forms.Panel pnlReLocation;
		private System.Windows.Forms.PictureBox pictureBox2;
		private TextBox txtTimeOut;
		private Label lblTimeOut;
		/// <summary>
		/// Filled by isFormValidated and read by SaveConfig; they hold meaningful values only after
		/// a parse has fully succeeded.
		/// </summary>
		private int timeConnection;
		private int timeOut;
		private int maxInactivityHours;
		private int minimalSignalStrength;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Código generado por el Diseñador de Windows Forms
		/// <summary>
		/// Método necesario para admitir el Diseñador. No se puede modificar
		/// el contenido del método con el editor de código.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FEditConfiguration));
			this.pbGarledorLogo = new System.Windows.Forms.PictureBox();
			this.pbZalvotorLogo = new System.Windows.Forms.PictureBox();
			this.lblTitle = new System.Windows.Forms.Label();
			this.lblTimer = new System.Windows.Forms.Label();
			this.lblPDAInactivity = new System.Windows.Forms.Label();
			this.lblMinimalSignalStrength = new System.Windows.Forms.Label();
			this.lblWorkNet = new System.Windows.Forms.Label();			
			this.txtTimer = new System.Windows.Forms.TextBox();
			this.txtPDAInactivity = new System.Windows.Forms.TextBox();
			this.txtMinimalSignalStrength = new System.Windows.Forms.TextBox();
			this.txtWorkNet = new System.Windows.Forms.TextBox();			
			this.pnlReLocation = new System.Windows.Forms.Panel();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.lblTimeOut = new System.Windows.Forms.Label();
			this.txtTimeOut = new System.Windows.Forms.TextBox();
			this.btnCancel = new SC_ImageButton(components);
			this.btnAccept = new SC_ImageButton(components);
			this.pnlReLocation.SuspendLayout();
			this.SuspendLayout();
			// 
			// pbGarledorLogo
			// 
			this.pbGarledorLogo.Image = ((System.Drawing.Image)(resources.GetObject("pbGarledorLogo.Image")));
			this.pbGarledorLogo.Location = new System.Drawing.Point(3, 3);
			this.pbGarledorLogo.Name = "pbGarledorLogo";
			this.pbGarledorLogo.Size = new System.Drawing.Size(73, 31);
			this.pbGarledorLogo.SizeMode = PictureBoxSizeMode.StretchImage;
			// 
			// pbZalvotorLogo
			// 
			this.pbZalvotorLogo.Image = ((System.Drawing.Image)(resources.GetObject("pbZalvotorLogo.Image")));
			this.pbZalvotorLogo.Location = new System.Drawing.Point(186, 3);
			this.pbZalvotorLogo.Name = "pbZalvotorLogo";
			this.pbZalvotorLogo.Size = new System.Drawing.Size(51, 31);
			this.pbZalvotorLogo.SizeMode = PictureBoxSizeMode.StretchImage;
			// 
			// lblTitle
			// 
			this.lblTitle.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
			this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(241)), ((System.Byte)(90)), ((System.Byte)(34)));
			this.lblTitle.Location = new System.Drawing.Point(0, 37);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(237, 27);
			this.lblTitle.Text = "Configuración PDA";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// lblTimer
			// 
			this.lblTimer.BackColor = System.Drawing.Color.DimGray;
			this.lblTimer.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.lblTimer.ForeColor = System.Drawing.Color.White;
			this.lblTimer.Location = new System.Drawing.Point(13, 8);
			this.lblTimer.Name = "lblTimer";
			this.lblTimer.Size = new System.Drawing.Size(213, 21);
			this.lblTimer.Text = "Temporizador Segundo Plano";
			// 
			// lblPDAInactivity
			// 
			this.lblPDAInactivity.BackColor = System.Drawing.Color.DimGray;
			this.lblPDAInactivity.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.lblPDAInactivity.ForeColor = System.Drawing.Color.White;
			this.lblPDAInactivity.Location = new System.Drawing.Point(13, 84);
			this.lblPDAInactivity.Name = "lblPDAInactivity";
			this.lblPDAInactivity.Size = new System.Drawing.Size(213, 18);
			this.lblPDAInactivity.Text = "Tiempo Máx Inactividad PDA";
			// 
			// lblMinimalSignalStrength
			// 
			this.lblMinimalSignalStrength.BackColor = System.Drawing.Color.DimGray;
			this.lblMinimalSignalStrength.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.lblMinimalSignalStrength.ForeColor = System.Drawing.Color.White;
			this.lblMinimalSignalStrength.Location = new System.Drawing.Point(13, 123);
			this.lblMinimalSignalStrength.Name = "lblMinimalSignalStrength";
			this.lblMinimalSignalStrength.Size = new System.Drawing.Size(213, 21);
			this.lblMinimalSignalStrength.Text = "Nivel Mínimo de Cobertura";
			// 
			// lblWorkNet
			// 
			this.lblWorkNet.BackColor = System.Drawing.Color.DimGray;
			this.lblWorkNet.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.lblWorkNet.ForeColor = System.Drawing.Color.White;
			this.lblWorkNet.Location = new System.Drawing.Point(13, 163);
			this.lblWorkNet.Name = "lblWorkNet";
			this.lblWorkNet.Size = new System.Drawing.Size(213, 20);
			this.lblWorkNet.Text = "Red de Trabajo";			
			// 
			// txtTimer
			// 
			this.txtTimer.Location = new System.Drawing.Point(13, 24);
			this.txtTimer.Name = "txtTimer";
			this.txtTimer.Size = new System.Drawing.Size(213, 21);
			this.txtTimer.TabIndex = 13;
			// 
			// txtPDAInactivity
			// 
			this.txtPDAInactivity.Location = new System.Drawing.Point(13, 103);
			this.txtPDAInactivity.Name = "txtPDAInactivity";
			this.txtPDAInactivity.Size = new System.Drawing.Size(213, 21);
			this.txtPDAInactivity.TabIndex = 17;
			// 
			// txtMinimalSignalStrength
			// 
			this.txtMinimalSignalStrength.Location = new System.Drawing.Point(13, 143);
			this.txtMinimalSignalStrength.Name = "txtMinimalSignalStrength";
			this.txtMinimalSignalStrength.Size = new System.Drawing.Size(213, 21);
			this.txtMinimalSignalStrength.TabIndex = 21;
			// 
			// txtWorkNet
			// 
			this.txtWorkNet.Location = new System.Drawing.Point(13, 183);
			this.txtWorkNet.Name = "txtWorkNet";
			this.txtWorkNet.Size = new System.Drawing.Size(213, 21);
			this.txtWorkNet.TabIndex = 22;
			// 
			// pnlReLocation
			// 
			this.pnlReLocation.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(65)), ((System.Byte)(65)), ((System.Byte)(65)));
			this.pnlReLocation.Controls.Add(this.txtTimeOut);
			this.pnlReLocation.Controls.Add(this.lblTimeOut);
			this.pnlReLocation.Controls.Add(this.txtTimer);
			this.pnlReLocation.Controls.Add(this.lblTimer);
			this.pnlReLocation.Controls.Add(this.lblPDAInactivity);
			this.pnlReLocation.Controls.Add(this.txtPDAInactivity);
			this.pnlReLocation.Controls.Add(this.lblMinimalSignalStrength);
			this.pnlReLocation.Controls.Add(this.txtMinimalSignalStrength);
			this.pnlReLocation.Controls.Add(this.lblWorkNet);
			this.pnlReLocation.Controls.Add(this.txtWorkNet);
			this.pnlReLocation.Controls.Add(this.pictureBox2);			
			this.pnlReLocation.Location = new System.Drawing.Point(0, 61);
			this.pnlReLocation.Name = "pnlReLocation";
			this.pnlReLocation.Size = new System.Drawing.Size(240, 210);
			// 
			// pictureBox2
			// 
			this.pictureBox2.BackColor = System.Drawing.Color.DimGray;
			this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
			this.pictureBox2.Location = new System.Drawing.Point(2, 3);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(235, 207);
			this.pictureBox2.SizeMode = PictureBoxSizeMode.StretchImage;
			// 
			// lblTimeOut
			// 
			this.lblTimeOut.BackColor = System.Drawing.Color.DimGray;
			this.lblTimeOut.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.lblTimeOut.ForeColor = System.Drawing.Color.White;
			this.lblTimeOut.Location = new System.Drawing.Point(13, 44);
			this.lblTimeOut.Name = "lblTimeOut";
			this.lblTimeOut.Size = new System.Drawing.Size(213, 15);
			this.lblTimeOut.Text = "Tiempo TimeOUT";
			// 
			// txtTimeOut
			// 
			this.txtTimeOut.Location = new System.Drawing.Point(13, 62);
			this.txtTimeOut.Name = "txtTimeOut";
			this.txtTimeOut.Size = new System.Drawing.Size(213, 21);
			this.txtTimeOut.TabIndex = 26;
			// 
			// btnCancel
			// 
			this.btnCancel.BackColor = System.Drawing.Color.Gray;
			this.btnCancel.BorderColor = System.Drawing.Color.Black;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.ForeColor = System.Drawing.Color.White;
			this.btnCancel.Image = ((System.Drawing.Image)(resources.GetObject("btnCancel.Image")));
			this.btnCancel.Location = new System.Drawing.Point(197, 277);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.PressedBackColor = System.Drawing.Color.White;
			this.btnCancel.Size = new System.Drawing.Size(40, 40);
			this.btnCancel.TabIndex = 32;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnAccept
			// 
			this.btnAccept.BackColor = System.Drawing.Color.Gray;
			this.btnAccept.BorderColor = System.Drawing.Color.Black;
			this.btnAccept.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnAccept.ForeColor = System.Drawing.Color.White;
			this.btnAccept.Image = ((System.Drawing.Image)(resources.GetObject("btnAccept.Image")));
			this.btnAccept.Location = new System.Drawing.Point(3, 277);
			this.btnAccept.Name = "btnAccept";
			this.btnAccept.PressedBackColor = System.Drawing.Color.White;
			this.btnAccept.Size = new System.Drawing.Size(40, 40);
			this.btnAccept.TabIndex = 31;
			this.btnAccept.Click += new System.EventHandler(this.btnAccept_Click);
			// 
			// FEditConfiguration
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(65)), ((System.Byte)(65)), ((System.Byte)(65)));
			this.ClientSize = new System.Drawing.Size(240, 320);
			this.ControlBox = false;
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.pnlReLocation);
			this.Controls.Add(this.btnAccept);
			this.Controls.Add(this.lblTitle);
			this.Controls.Add(this.pbZalvotorLogo);
			this.Controls.Add(this.pbGarledorLogo);
			this.KeyPreview = true;
			this.Location = new System.Drawing.Point(0, 0);
			this.Name = "FEditConfiguration";
			this.Text = "FEditConfiguration";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.pnlReLocation.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		private System.ComponentModel.IContainer components = null;

		public FEditConfiguration()
		{
			ActivityMonitor.NotifyAction();
			InitializeComponent();
			// Must follow InitializeComponent because the labels are created there; it overwrites
			// the Spanish designer text.
			ApplyLocation();
			LoadData();
		}

		/// <summary>
		/// Takes elements from internationalitation file and formats them correctly in the form.
		/// </summary>
		public void ApplyLocation()
		{
			lblTitle.Text = Validador.internationalization.TranslateString("EditConfigurationTitle");
			lblTimeOut.Text = Validador.internationalization.TranslateString("EditConfigurationTimeOut");
			lblTimer.Text = Validador.internationalization.TranslateString("EditConfigurationTimer");
			lblPDAInactivity.Text = Validador.internationalization.TranslateString("EditConfigurationPDAInactivity");
			lblMinimalSignalStrength.Text = Validador.internationalization.TranslateString("EditConfigurationMinSignalStrength");
			lblWorkNet.Text = Validador.internationalization.TranslateString("EditConfigurationWorkNet");
		

		}

		/// <summary>
		/// Takes the main parameters of the PDA and shows them to the operator.
		/// </summary>
		private void LoadData()
		{
			this.txtTimer.Text = Config.timeConnection.ToString();
			this.txtTimeOut.Text = Config.timeOUT.ToString();
			this.txtPDAInactivity.Text = Config.maxInactivityHours.ToString();
			this.txtMinimalSignalStrength.Text = Config.minSignalStrength.ToString();
			this.txtWorkNet.Text = Config.PreferredNetwork;			
		}

		/// <summary>
		/// Returns to principal the PDA
		/// </summary>
		private void Exit()
		{
			WindowControl.IrAPrincipal();
			this.Close();
		}

		/// <summary>
		/// Stores the written configuration into the PDA memory and also in the file of configuration.
		/// </summary>
		private void SaveConfig()
		{
			// Depends on isFormValidated having just returned true; without it these fields would
			// still hold their defaults of 0 and write zeros.
			Config.timeConnection = this.timeConnection;
			Config.timeOUT = this.timeOut;
			Config.maxInactivityHours = this.maxInactivityHours;
			Config.minSignalStrength = this.minimalSignalStrength;
			// The network is taken as typed, with no check, since it is the one text value.
			Config.PreferredNetwork = txtWorkNet.Text;
			// Config is updated in memory before the file write, so the new values are in use even
			// if the write fails.
			Config.WriteFile();
		}

		/// <summary>
		/// Validates that all parameters written in the form are integers. Only the work network is a string
		/// </summary>
		/// <returns>True if are correct numbers, false if one of this parameters is not a number</returns>
		private bool isFormValidated()
		{
			try
			{
				// Int32.Parse throws on empty, non-numeric or out-of-range text such as
				// "3000000000", and the catch turns that into false. There is no range check, so
				// "-5" is accepted. Fields parsed before the failing one keep their new values,
				// but nothing is saved.
				this.timeConnection = Int32.Parse(this.txtTimer.Text);
				this.timeOut = Int32.Parse(this.txtTimeOut.Text);

				this.maxInactivityHours = Int32.Parse(this.txtPDAInactivity.Text);
				this.minimalSignalStrength = Int32.Parse(this.txtMinimalSignalStrength.Text);
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// Checks if any value has changed and then a save is need it.
		/// </summary>
		/// <returns>True if one of the parameters has changed, False if all fields are the same as before.</returns>
		private bool isSaveNeeded()
		{
			// Compares text, not numbers, so "030" against a stored 30 counts as a change and goes
			// through validation and saving anyway.
			if (txtTimer.Text == Config.timeConnection.ToString() &&
				txtTimeOut.Text == Config.timeOUT.ToString() &&
				txtPDAInactivity.Text == Config.maxInactivityHours.ToString() &&
				txtMinimalSignalStrength.Text == Config.minSignalStrength.ToString() &&
				txtWorkNet.Text == Config.PreferredNetwork)
			{
				return false;
			}
			else
				return true;
		}

		private void btnAccept_Click(object sender, EventArgs e)
		{
			if (isSaveNeeded())
			{
				if (isFormValidated())
				{
					SaveConfig();
					Exit();
				}
				else
				{
					// The form stays open so the operator can correct the values.
					FMensaje.Mostrar(Validador.internationalization.TranslateString("ERROR"), Validador.internationalization.TranslateString("EditConfigurationWrongValues"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
				}
			}
			else
			{
				Exit();
			}
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			// Leaves without touching Config, so edits in the boxes are discarded.
			Exit();
		}
	}
}
