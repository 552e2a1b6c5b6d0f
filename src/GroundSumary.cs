/*
 * Shows the outcome of a ground operation and hands its registration to a background thread. The
 * constructor builds the controls, translates their captions and clears a one-shot flag whenever
 * the form is hidden. SetTimeOut pumps messages and keeps re-activating the form for a set time,
 * and each activation reaches FinCorte_Activated, which acts only while the flag is clear. That
 * handler reads the shared Control.Operation, copies codes from CodesManager and the current staff
 * into the text boxes, recolours the screen, starts the matching DBManager call for the offline
 * cases and beeps twice. After the wait, the card-reading screen opens and this one hides.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using SICRET_PDA.DB;

namespace SICRET_PDA
{
	/// <summary>
	/// Summary screen shown at the end of a ground cut, ground lock or
	/// ground removal operation. It shows the read codes, colours the
	/// screen by operation and registers the result in the database.
	/// </summary>
	public class GroundSumary : Form, ILocalizable
	{
		public const int BACKGROUND_COLOR_GOLD = 0;
		public const int BACKGROUND_COLOR_ORANGE = 1;
		public const int BACKGROUND_COLOR_YELLOWGREEN = 2;
	
		private int m_color;
		/// <summary>
		/// Holds the thread started by the latest registering activation; each new registration
		/// replaces the reference.
		/// </summary>
		private System.Threading.Thread m_sync;
		// Set by the activation that registers; cleared when the screen is hidden.
		private bool m_registered;
		
		
		public GroundSumary() 
		{
			ActivityMonitor.NotifyAction();
			// InitializeComponent must run before ApplyLocation, which writes to the labels it
			// creates; in the other order those fields would still be null.
			InitializeComponent();
			
			ApplyLocation();
			// Hiding the form clears the flag, so the next Show and activation register again;
			// without this, only the first operation on this form instance would be saved.
			this.VisibleChanged += delegate { if (!this.Visible) m_registered = false; };

		}

		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}
		
		public void muestraTiempo(string tiempo)
		{
			// Puts the text in the bottom message label; a later registering activation overwrites
			// it with its translated success message.
			this.LMensaje.Text = tiempo;
		}

		#region Windows CE controls
		private System.Windows.Forms.PictureBox pictureBoxP;
		private System.Windows.Forms.PictureBox pictureBox5;
		private System.Windows.Forms.PictureBox pictureBox4;
		private System.Windows.Forms.PictureBox pictureBox3;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label LCodTarj;
		private System.Windows.Forms.Label LCodPC;
		private System.Windows.Forms.TextBox EIdPeticionario;
		private System.Windows.Forms.TextBox EIdOperador;
		private System.Windows.Forms.TextBox ECodBarTarjeta;
		private System.Windows.Forms.Label LOp;
		private System.Windows.Forms.TextBox ECodBarPCorte;
		private System.Windows.Forms.Label LIdPet;
		private System.Windows.Forms.PictureBox pictureBoxY;
		private System.Windows.Forms.PictureBox pictureBoxO;
		private System.Windows.Forms.Label LMensaje;
		private System.Windows.Forms.PictureBox pictureBoxR;
		private System.Windows.Forms.Panel pnlFixOnBot;
		private System.Windows.Forms.Panel pnlController;
		private System.Windows.Forms.Panel pnlReLocation;
		private System.Windows.Forms.PictureBox pictureBox2;
		#endregion

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GroundSumary));
			this.pictureBoxP = new System.Windows.Forms.PictureBox();
			this.pictureBox5 = new System.Windows.Forms.PictureBox();
			this.pictureBox4 = new System.Windows.Forms.PictureBox();
			this.pictureBox3 = new System.Windows.Forms.PictureBox();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.LCodTarj = new System.Windows.Forms.Label();
			this.LCodPC = new System.Windows.Forms.Label();
			this.EIdPeticionario = new System.Windows.Forms.TextBox();
			this.EIdOperador = new System.Windows.Forms.TextBox();
			this.ECodBarTarjeta = new System.Windows.Forms.TextBox();
			this.LOp = new System.Windows.Forms.Label();
			this.ECodBarPCorte = new System.Windows.Forms.TextBox();
			this.LIdPet = new System.Windows.Forms.Label();
			this.pictureBoxY = new System.Windows.Forms.PictureBox();
			this.pictureBoxO = new System.Windows.Forms.PictureBox();
			this.LMensaje = new System.Windows.Forms.Label();
			this.pictureBoxR = new System.Windows.Forms.PictureBox();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.pnlFixOnBot = new System.Windows.Forms.Panel();
			this.pnlController = new System.Windows.Forms.Panel();
			this.pnlReLocation = new System.Windows.Forms.Panel();
			this.pnlFixOnBot.SuspendLayout();
			this.pnlController.SuspendLayout();
			this.pnlReLocation.SuspendLayout();
			this.SuspendLayout();
			// 
			// pictureBoxP
			// 
			this.pictureBoxP.BackColor = System.Drawing.Color.LightCoral;
			this.pictureBoxP.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxP.Image")));
			this.pictureBoxP.Location = new System.Drawing.Point(2, 3);
			this.pictureBoxP.Name = "pictureBoxP";
			this.pictureBoxP.Size = new System.Drawing.Size(226, 256);
			this.pictureBoxP.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			// 
			// pictureBox5
			// 
			this.pictureBox5.BackColor = System.Drawing.Color.DimGray;
			this.pictureBox5.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox5.Image")));
			this.pictureBox5.Location = new System.Drawing.Point(12, 194);
			this.pictureBox5.Name = "pictureBox5";
			this.pictureBox5.Size = new System.Drawing.Size(16, 27);
			this.pictureBox5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			// 
			// pictureBox4
			// 
			this.pictureBox4.BackColor = System.Drawing.Color.DimGray;
			this.pictureBox4.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox4.Image")));
			this.pictureBox4.Location = new System.Drawing.Point(12, 143);
			this.pictureBox4.Name = "pictureBox4";
			this.pictureBox4.Size = new System.Drawing.Size(27, 16);
			this.pictureBox4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			// 
			// pictureBox3
			// 
			this.pictureBox3.BackColor = System.Drawing.Color.DimGray;
			this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
			this.pictureBox3.Location = new System.Drawing.Point(12, 83);
			this.pictureBox3.Name = "pictureBox3";
			this.pictureBox3.Size = new System.Drawing.Size(27, 18);
			this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackColor = System.Drawing.Color.DimGray;
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(12, 19);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(22, 22);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			// 
			// LCodTarj
			// 
			this.LCodTarj.BackColor = System.Drawing.Color.DimGray;
			this.LCodTarj.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
			this.LCodTarj.ForeColor = System.Drawing.SystemColors.ControlLight;
			this.LCodTarj.Location = new System.Drawing.Point(39, 23);
			this.LCodTarj.Name = "LCodTarj";
			this.LCodTarj.Size = new System.Drawing.Size(183, 18);
			this.LCodTarj.Text = "Tarjeta";
			// 
			// LCodPC
			// 
			this.LCodPC.BackColor = System.Drawing.Color.DimGray;
			this.LCodPC.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
			this.LCodPC.ForeColor = System.Drawing.SystemColors.ControlLight;
			this.LCodPC.Location = new System.Drawing.Point(46, 83);
			this.LCodPC.Name = "LCodPC";
			this.LCodPC.Size = new System.Drawing.Size(176, 18);
			this.LCodPC.Text = "Punto de Corte";
			// 
			// EIdPeticionario
			// 
			this.EIdPeticionario.BackColor = System.Drawing.Color.White;
			this.EIdPeticionario.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.EIdPeticionario.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular);
			this.EIdPeticionario.ForeColor = System.Drawing.Color.Black;
			this.EIdPeticionario.Location = new System.Drawing.Point(9, 224);
			this.EIdPeticionario.MaxLength = 20;
			this.EIdPeticionario.Name = "EIdPeticionario";
			this.EIdPeticionario.Size = new System.Drawing.Size(213, 20);
			this.EIdPeticionario.TabIndex = 18;
			// 
			// EIdOperador
			// 
			this.EIdOperador.BackColor = System.Drawing.Color.White;
			this.EIdOperador.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.EIdOperador.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular);
			this.EIdOperador.ForeColor = System.Drawing.Color.Black;
			this.EIdOperador.Location = new System.Drawing.Point(9, 164);
			this.EIdOperador.MaxLength = 20;
			this.EIdOperador.Name = "EIdOperador";
			this.EIdOperador.Size = new System.Drawing.Size(213, 20);
			this.EIdOperador.TabIndex = 19;
			// 
			// ECodBarTarjeta
			// 
			this.ECodBarTarjeta.BackColor = System.Drawing.Color.White;
			this.ECodBarTarjeta.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.ECodBarTarjeta.Font = new System.Drawing.Font("Courier New", 8F, System.Drawing.FontStyle.Regular);
			this.ECodBarTarjeta.ForeColor = System.Drawing.Color.Black;
			this.ECodBarTarjeta.Location = new System.Drawing.Point(9, 44);
			this.ECodBarTarjeta.MaxLength = 31;
			this.ECodBarTarjeta.Name = "ECodBarTarjeta";
			this.ECodBarTarjeta.Size = new System.Drawing.Size(213, 19);
			this.ECodBarTarjeta.TabIndex = 21;
			// 
			// LOp
			// 
			this.LOp.BackColor = System.Drawing.Color.DimGray;
			this.LOp.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
			this.LOp.ForeColor = System.Drawing.SystemColors.ControlLight;
			this.LOp.Location = new System.Drawing.Point(45, 143);
			this.LOp.Name = "LOp";
			this.LOp.Size = new System.Drawing.Size(177, 18);
			this.LOp.Text = "Operador";
			// 
			// ECodBarPCorte
			// 
			this.ECodBarPCorte.BackColor = System.Drawing.Color.White;
			this.ECodBarPCorte.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.ECodBarPCorte.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular);
			this.ECodBarPCorte.ForeColor = System.Drawing.Color.Black;
			this.ECodBarPCorte.Location = new System.Drawing.Point(9, 104);
			this.ECodBarPCorte.MaxLength = 15;
			this.ECodBarPCorte.Name = "ECodBarPCorte";
			this.ECodBarPCorte.Size = new System.Drawing.Size(213, 20);
			this.ECodBarPCorte.TabIndex = 20;
			// 
			// LIdPet
			// 
			this.LIdPet.BackColor = System.Drawing.Color.DimGray;
			this.LIdPet.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
			this.LIdPet.ForeColor = System.Drawing.SystemColors.ControlLight;
			this.LIdPet.Location = new System.Drawing.Point(36, 203);
			this.LIdPet.Name = "LIdPet";
			this.LIdPet.Size = new System.Drawing.Size(186, 18);
			this.LIdPet.Text = "Solicitante";
			// 
			// pictureBoxY
			// 
			this.pictureBoxY.BackColor = System.Drawing.Color.Moccasin;
			this.pictureBoxY.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxY.Image")));
			this.pictureBoxY.Location = new System.Drawing.Point(2, 3);
			this.pictureBoxY.Name = "pictureBoxY";
			this.pictureBoxY.Size = new System.Drawing.Size(226, 256);
			this.pictureBoxY.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			// 
			// pictureBoxO
			// 
			this.pictureBoxO.BackColor = System.Drawing.Color.Orange;
			this.pictureBoxO.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxO.Image")));
			this.pictureBoxO.Location = new System.Drawing.Point(2, 3);
			this.pictureBoxO.Name = "pictureBoxO";
			this.pictureBoxO.Size = new System.Drawing.Size(226, 256);
			this.pictureBoxO.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			// 
			// LMensaje
			// 
			this.LMensaje.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.LMensaje.ForeColor = System.Drawing.Color.DarkRed;
			this.LMensaje.Location = new System.Drawing.Point(38, 6);
			this.LMensaje.Name = "LMensaje";
			this.LMensaje.Size = new System.Drawing.Size(195, 29);
            this.LMensaje.Text = "LMensaje";
			// 
			// pictureBoxR
			// 
			this.pictureBoxR.BackColor = System.Drawing.Color.Firebrick;
			this.pictureBoxR.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxR.Image")));
			this.pictureBoxR.Location = new System.Drawing.Point(2, 3);
			this.pictureBoxR.Name = "pictureBoxR";
			this.pictureBoxR.Size = new System.Drawing.Size(226, 256);
			this.pictureBoxR.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			// 
			// pictureBox2
			// 
			this.pictureBox2.BackColor = System.Drawing.Color.FromArgb(65,65,65);
			this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
			this.pictureBox2.Location = new System.Drawing.Point(7, 6);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(30, 29);
			this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			// 
			// pnlFixOnBot
			// 
			this.pnlFixOnBot.BackColor = System.Drawing.Color.FromArgb(65,65,65);
			this.pnlFixOnBot.Controls.Add(this.pictureBox2);
			this.pnlFixOnBot.Controls.Add(this.LMensaje);
			this.pnlFixOnBot.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlFixOnBot.Location = new System.Drawing.Point(0, 272);
			this.pnlFixOnBot.Name = "pnlFixOnBot";
			this.pnlFixOnBot.Size = new System.Drawing.Size(240, 48);
			// 
			// pnlController
			// 
			this.pnlController.BackColor = System.Drawing.Color.FromArgb(65,65,65);
			this.pnlController.Controls.Add(this.pnlReLocation);
			this.pnlController.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlController.Location = new System.Drawing.Point(0, 0);
			this.pnlController.Name = "pnlController";
			this.pnlController.Size = new System.Drawing.Size(240, 272);
			// 
			// pnlReLocation
			// 
			this.pnlReLocation.BackColor = System.Drawing.Color.FromArgb(65,65,65);
			this.pnlReLocation.Controls.Add(this.EIdPeticionario);
			this.pnlReLocation.Controls.Add(this.pictureBox5);
			this.pnlReLocation.Controls.Add(this.LIdPet);
			this.pnlReLocation.Controls.Add(this.pictureBox4);
			this.pnlReLocation.Controls.Add(this.EIdOperador);
			this.pnlReLocation.Controls.Add(this.LOp);
			this.pnlReLocation.Controls.Add(this.LCodPC);
			this.pnlReLocation.Controls.Add(this.pictureBox3);
			this.pnlReLocation.Controls.Add(this.ECodBarPCorte);
			this.pnlReLocation.Controls.Add(this.LCodTarj);
			this.pnlReLocation.Controls.Add(this.pictureBox1);
			this.pnlReLocation.Controls.Add(this.ECodBarTarjeta);
			this.pnlReLocation.Controls.Add(this.pictureBoxP);
			this.pnlReLocation.Controls.Add(this.pictureBoxY);
			this.pnlReLocation.Controls.Add(this.pictureBoxO);
			this.pnlReLocation.Controls.Add(this.pictureBoxR);
			this.pnlReLocation.Location = new System.Drawing.Point(5, 6);
			this.pnlReLocation.Name = "pnlReLocation";
			this.pnlReLocation.Size = new System.Drawing.Size(231, 263);
			// 
			// GroundSumary
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.FromArgb(65,65,65);
			this.ClientSize = new System.Drawing.Size(240, 320);
			this.ControlBox = false;
			this.Controls.Add(this.pnlController);
			this.Controls.Add(this.pnlFixOnBot);
			this.ForeColor = System.Drawing.Color.FromArgb(65,65,65);
			this.Location = new System.Drawing.Point(0, 0);
			this.Name = "GroundSumary";
			this.Text = "FinCorte";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Activated += new System.EventHandler(this.FinCorte_Activated);
			this.pnlFixOnBot.ResumeLayout(false);
			this.pnlController.ResumeLayout(false);
			this.pnlReLocation.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Waits milis milliseconds while the UI thread's messages run, asking to be activated until
		/// it is: the result is registered on activation, and here Show does not activate the form at
		/// once. It then opens the card-reading screen before hiding this one.
		/// </summary>
		public void SetTimeOut(int milis)
		{
			// With milis 2000 the loop runs about 20 times at 100 ms each; with zero or a negative
			// value it does not run, and the next screen opens at once. The end time is only
			// checked between passes, so an activation handled inside DoEvents, with its
			// one-second pause between beeps, can stretch the wait beyond milis.
			for (DateTime end = DateTime.Now.AddMilliseconds(milis); DateTime.Now < end; System.Threading.Thread.Sleep(100))
			{
				Application.DoEvents();
				// Once this form is active the call is skipped, and the flag in the Activated
				// handler stops repeated activations from registering twice.
				if (Form.ActiveForm != this) this.Activate();
			}
			WindowControl.IrAFlectGroundCards();
			this.Hide();
		}
		
		#region ILocalizable Members

		public void ApplyLocation()
		{
			// Translated captions replace the Spanish designer texts; only the title and the four
			// field labels change.
			this.Text = Validador.internationalization.TranslateString("CuttingProcess_End");
			this.LCodTarj.Text = Validador.internationalization.TranslateString("Card");
			this.LCodPC.Text = Validador.internationalization.TranslateString("Switch");
			this.LOp.Text = Validador.internationalization.TranslateString("Operator");
			this.LIdPet.Text = Validador.internationalization.TranslateString("Requester");
		}
		#endregion

		/// <summary>
		/// This runs on the first activation after the screen is shown, so an operation is
		/// registered once. For codes 13, 14, 18 and 19 it fills the fields and starts the
		/// registration thread. For any other code, the screen keeps its designer look and nothing
		/// is saved.
		/// </summary>
		private void FinCorte_Activated(object sender, System.EventArgs e)
		{
			// Activated also fires when focus comes back from another window or when SetTimeOut
			// re-activates the form; the flag blocks a second registration until VisibleChanged
			// clears it on hide.
			if (m_registered) return;
			m_registered = true;
			// The inner panel is re-centred on every registering activation, because pnlController
			// is docked to fill and its size follows the maximized form.
			Resize_GroundSumary(this.pnlController, this.pnlReLocation);

			// Every case fills the four text boxes from the same sources; the cases differ in
			// colour, visible picture, message and DBManager call.
			switch (Control.Operation)
			{
				case (int)Operation.CUT_GROUND_CARD:

					this.ECodBarTarjeta.Text = CodesManager.PetitionerCardCode;
					this.EIdOperador.Text = Validador.CurrentStaff.PlateNumber;
					this.EIdPeticionario.Text = CodesManager.PetitionerId;
					this.ECodBarPCorte.Text = CodesManager.CutPointBarcode;

					this.pictureBoxP.BackColor = System.Drawing.Color.FromArgb(244,103,109);
					this.pnlController.BackColor = System.Drawing.Color.FromArgb(244,103,109);
					this.pnlReLocation.BackColor = System.Drawing.Color.FromArgb(244,103,109);
					this.pnlFixOnBot.BackColor = System.Drawing.Color.FromArgb(244,103,109);
					this.BackColor = System.Drawing.Color.FromArgb(244,103,109);
		
					// The four full-size picture boxes overlap at the same place and size, so each
					// case shows exactly one and hides the other three.
					this.pictureBoxY.Visible = false;
					this.pictureBoxO.Visible = false;
					this.pictureBoxP.Visible = true;
					this.pictureBoxR.Visible = false;
					
					this.LMensaje.Text = Validador.internationalization.TranslateString("Success_GroundCut");
					// Update repaints at once, so the fields, colour and message are on screen
					// before Thread.Sleep blocks the UI thread.
					this.Update();

					// Registration runs on its own thread, so the beeps and the return to
					// SetTimeOut do not wait for the database.
					this.m_sync = new Thread(delegate() 
					{
						DBManager.GetInstance().RegisterLockGroundCut();
					});
					this.m_sync.Start();

					// Two beeps a second apart; during the pause the UI thread handles no
					// messages.
					new Sound().Play(Sound.BEEP);
					Thread.Sleep(1000);
					new Sound().Play(Sound.BEEP);

					break;
				case (int)Operation.LOCK_GROUND_CARD:
		
					this.ECodBarTarjeta.Text = CodesManager.PetitionerCardCode;
					this.EIdOperador.Text = Validador.CurrentStaff.PlateNumber;
					this.EIdPeticionario.Text = CodesManager.PetitionerId;
					this.ECodBarPCorte.Text = CodesManager.CutPointBarcode;

					// The lock cases use the dark red colour and the red picture box.
					this.pictureBoxR.BackColor = System.Drawing.Color.FromArgb(160,61,56);
					this.pnlController.BackColor = System.Drawing.Color.FromArgb(160,61,56);
					this.pnlReLocation.BackColor = System.Drawing.Color.FromArgb(160,61,56);
					this.pnlFixOnBot.BackColor = System.Drawing.Color.FromArgb(160,61,56);
					this.BackColor = System.Drawing.Color.FromArgb(160,61,56);

					this.pictureBoxY.Visible = false;
					this.pictureBoxO.Visible = false;
					this.pictureBoxP.Visible = false;
					this.pictureBoxR.Visible = true;

					this.LMensaje.Text = Validador.internationalization.TranslateString("Success_GroundLock");
					this.Update();

					this.m_sync = new Thread(delegate() 
					{
						DBManager.GetInstance().RegisterGround();
					});
					this.m_sync.Start();

					new Sound().Play(Sound.BEEP);
					Thread.Sleep(1000);
					new Sound().Play(Sound.BEEP);

					break;

				case (int)Operation.LOCK_GROUND_CARD_ONLINE:
					this.ECodBarTarjeta.Text = CodesManager.PetitionerCardCode;
					this.EIdOperador.Text = Validador.CurrentStaff.PlateNumber;
					this.EIdPeticionario.Text = CodesManager.PetitionerId;
					this.ECodBarPCorte.Text = CodesManager.CutPointBarcode;

					this.pictureBoxR.BackColor = System.Drawing.Color.FromArgb(160,61,56);
					this.pnlController.BackColor = System.Drawing.Color.FromArgb(160,61,56);
					this.pnlReLocation.BackColor = System.Drawing.Color.FromArgb(160,61,56);
					this.pnlFixOnBot.BackColor = System.Drawing.Color.FromArgb(160,61,56);
					this.BackColor = System.Drawing.Color.FromArgb(160,61,56);

					this.pictureBoxY.Visible = false;
					this.pictureBoxO.Visible = false;
					this.pictureBoxP.Visible = false;
					this.pictureBoxR.Visible = true;

					this.LMensaje.Text = Validador.internationalization.TranslateString("Success_GroundLock");
					this.Update();

					new Sound().Play(Sound.BEEP);
					Thread.Sleep(1000);
					new Sound().Play(Sound.BEEP);

					// Case 22 shows the lock result but saves nothing, as the server has it. It
					// switches Operation to 14, so the reading screen goes on locking grounds.
					Control.Operation = (int)Operation.LOCK_GROUND_CARD;

					break;
				
				case (int)Operation.REMOVE_GROUND:
					this.ECodBarTarjeta.Text = CodesManager.PetitionerCardCode;
					this.EIdOperador.Text = Validador.CurrentStaff.PlateNumber;
					this.EIdPeticionario.Text = CodesManager.PetitionerId;
					this.ECodBarPCorte.Text = CodesManager.CutPointBarcode;

					// Removal colours the screen light orange and shows the yellow picture box.
					this.pictureBoxP.BackColor = System.Drawing.Color.FromArgb(254,206,158);
					this.pnlController.BackColor = System.Drawing.Color.FromArgb(254,206,158);
					this.pnlReLocation.BackColor = System.Drawing.Color.FromArgb(254,206,158);
					this.pnlFixOnBot.BackColor = System.Drawing.Color.FromArgb(254,206,158);
					this.BackColor = System.Drawing.Color.FromArgb(254,206,158);
		
					this.pictureBoxY.Visible = true;
					this.pictureBoxO.Visible = false;
					this.pictureBoxP.Visible = false;
					this.pictureBoxR.Visible = false;
					
					this.LMensaje.Text = Validador.internationalization.TranslateString("Success_GroundRemoved");
					this.Update();

					this.m_sync = new Thread(delegate() 
					{
						DBManager.GetInstance().RegisterRemoveGround();
					});
					this.m_sync.Start();

					new Sound().Play(Sound.BEEP);
					Thread.Sleep(1000);
					new Sound().Play(Sound.BEEP);

					break;
						
				case (int)Operation.REMOVE_LOCK_GROUND:
		
					this.ECodBarTarjeta.Text = CodesManager.PetitionerCardCode;
					this.EIdOperador.Text = Validador.CurrentStaff.PlateNumber;
					this.EIdPeticionario.Text = CodesManager.PetitionerId;
					this.ECodBarPCorte.Text = CodesManager.CutPointBarcode;

					// Lock removal uses a stronger orange and the orange picture box, and saves
					// through RegisterGroundLockRemove.
					this.pictureBoxP.BackColor = System.Drawing.Color.FromArgb(253,147,34);
					this.pnlController.BackColor = System.Drawing.Color.FromArgb(253,147,34);
					this.pnlReLocation.BackColor = System.Drawing.Color.FromArgb(253,147,34);
					this.pnlFixOnBot.BackColor = System.Drawing.Color.FromArgb(253,147,34);
					this.BackColor = System.Drawing.Color.FromArgb(253,147,34);

					this.pictureBoxY.Visible = false;
					this.pictureBoxO.Visible = true;
					this.pictureBoxP.Visible = false;
					this.pictureBoxR.Visible = false;

					this.LMensaje.Text = Validador.internationalization.TranslateString("Success_GroundLockRemoved");
					this.Update();

					this.m_sync = new Thread(delegate() 
					{
						DBManager.GetInstance().RegisterGroundLockRemove();

					});
					this.m_sync.Start();

					new Sound().Play(Sound.BEEP);
					Thread.Sleep(1000);
					new Sound().Play(Sound.BEEP);

					break;

				case (int)Operation.REMOVE_LOCK_GROUND_ONLINE:
					this.ECodBarTarjeta.Text = CodesManager.PetitionerCardCode;
					this.EIdOperador.Text = Validador.CurrentStaff.PlateNumber;
					this.EIdPeticionario.Text = CodesManager.PetitionerId;
					this.ECodBarPCorte.Text = CodesManager.CutPointBarcode;

					this.pictureBoxP.BackColor = System.Drawing.Color.FromArgb(253,147,34);
					this.pnlController.BackColor = System.Drawing.Color.FromArgb(253,147,34);
					this.pnlReLocation.BackColor = System.Drawing.Color.FromArgb(253,147,34);
					this.pnlFixOnBot.BackColor = System.Drawing.Color.FromArgb(253,147,34);
					this.BackColor = System.Drawing.Color.FromArgb(253,147,34);

					this.pictureBoxY.Visible = false;
					this.pictureBoxO.Visible = true;
					this.pictureBoxP.Visible = false;
					this.pictureBoxR.Visible = false;

					this.LMensaje.Text = Validador.internationalization.TranslateString("Success_GroundLockRemoved");
					this.Update();

					new Sound().Play(Sound.BEEP);
					Thread.Sleep(1000);
					new Sound().Play(Sound.BEEP);

					// Case 21 works the same way as case 22, and the reading screen goes on with
					// case 19.
					Control.Operation = (int)Operation.REMOVE_LOCK_GROUND;

					break;

				// Other operations leave the designer colours and texts. The flag is still set and
				// the panel is re-centred, so the form will not react again until it is hidden.
				default:
					break;
			}
		}

		private void Resize_GroundSumary(Panel pnlC, Panel pnlR)
		{
			// Centres the inner panel. With the designer sizes 240x272 and 231x263, the offsets
			// are 9/2 and 9/2, which gives (4, 4). Odd differences are truncated, and an inner
			// panel larger than the outer one gives negative offsets.
			int height = (pnlC.Height - pnlR.Height) / 2; 
			int width = (pnlC.Width - pnlR.Width) / 2; 

			pnlR.Location = new Point(width,height);
		}

	}
}
