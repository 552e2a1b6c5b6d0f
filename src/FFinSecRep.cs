/*
 * Shows the result screen of a replenishment, revert or cut point operation on a maximized form,
 * tinted by the color code passed to the constructor. The constructor sets the translated captions
 * from the current Control.Operation, so that operation must be set before the form is built. On
 * the first activation the card panel is centered, then inicializar applies the color theme, fills
 * the code fields from CodesManager and the staff plate number, beeps twice a second apart and
 * asks DBManager to register the operation. SetTimeOut, which is public and also runs when the
 * bottom icon is tapped, leaves the screen through WindowControl, choosing the next screen from
 * the operation and a plant configuration value.
 */
using SICRET_PDA.DB;
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
namespace SICRET_PDA
{
	/// <summary>
	/// Summary description for FFinSecRep.
	/// </summary>
	public class FFinSecRep : Form, ILocalizable
	{
		/// <summary>
		/// Codes for the constructor's color argument. inicializar has a case for every code except
		/// GRAY, so 0 or any unlisted value keeps the designer's dark gray colors with pbSquare
		/// shown.
		/// </summary>
		public const int BACKGROUND_COLOR_GRAY = 0;
		public const int BACKGROUND_COLOR_YELLOW = 1;
		public const int BACKGROUND_COLOR_GREEN = 2;
		public const int BACKGROUND_COLOR_RED = 3;
		public const int BACKGROUND_COLOR_BLUE = 4;
		public const int BACKGROUND_COLOR_BLACK = 5;

		/// <summary>
		/// Runs the DBManager registration, so the database call goes on while the UI thread beeps
		/// and sleeps; each registering case except temporal replenishment replaces it with a new
		/// thread.
		/// </summary>
		private Thread m_sync;
		/// <summary>
		/// Theme code from the constructor, read only by inicializar.
		/// </summary>
		private int m_color;
		// Set by the first activation, which registers; the screen is rebuilt for each operation.
		private bool m_registered;

		private TextBox EIdOperador;
		private TextBox ECodBarTarjeta1;
		private TextBox ECodBarTarjeta2;
		private TextBox ECodBarPCorte;
		private Label LOp;
		private Label LTP;
		private Label LTColg;
		private Label LPC;
		/// <summary>
		/// pbSquare and the B, P, R and G squares share one location and size as backgrounds behind
		/// the fields; inicializar leaves at most one of them visible.
		/// </summary>
		private PictureBox pbSquare;
		private PictureBox pictureBox6;
		private Label lblMessage;
		private PictureBox pictureBox4;
		private PictureBox pictureBox3;
		private PictureBox pbRedCard;
		private PictureBox pictureBox1;
		private Label lblMessageBig;
		private PictureBox pbSquareB;
		private PictureBox pbSquareP;
		private PictureBox pbSquareR;
		private PictureBox pbSquareG;
		/// <summary>
		/// The Temp card icons sit almost on top of pbRedCard and pbGreenCard; inicializar shows
		/// the Temp pair only for temporal replenishment and the plain pair for the other
		/// registering operations.
		/// </summary>
		private PictureBox pbRedCardTemp;
		private PictureBox pbGreenCardTemp;
		private Panel pnlFixOnBot;
		private Panel pnlController;
		private Panel pnlReLocation;
		private PictureBox pbGreenCard;
		public FFinSecRep(int color)
		{
			m_color = color;
			ActivityMonitor.NotifyAction();
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// ApplyLocation writes to labels, so it must run after InitializeComponent has created
			// them; it reads Control.Operation only here, so later changes to the operation leave
			// the captions as they are.
			ApplyLocation();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds a 44-pixel bottom strip holding both message labels and the clickable
		/// pictureBox1, with pnlController filling the rest and the 230x260 pnlReLocation inside
		/// it. Text boxes and labels are added to pnlReLocation before the square images, and in
		/// Windows Forms the earlier-added control is on top, so the fields paint over the squares.
		/// </summary>
		private void InitializeComponent()
		{
			var resources = new System.ComponentModel.ComponentResourceManager(typeof(FFinSecRep));
			EIdOperador = new System.Windows.Forms.TextBox();
			ECodBarTarjeta2 = new System.Windows.Forms.TextBox();
			ECodBarTarjeta1 = new System.Windows.Forms.TextBox();
			LOp = new System.Windows.Forms.Label();
			LTP = new System.Windows.Forms.Label();
			LTColg = new System.Windows.Forms.Label();
			ECodBarPCorte = new System.Windows.Forms.TextBox();
			LPC = new System.Windows.Forms.Label();
			pbSquare = new System.Windows.Forms.PictureBox();
			pictureBox6 = new System.Windows.Forms.PictureBox();
			lblMessage = new System.Windows.Forms.Label();
			pictureBox4 = new System.Windows.Forms.PictureBox();
			pictureBox3 = new System.Windows.Forms.PictureBox();
			pbRedCard = new System.Windows.Forms.PictureBox();
			pbGreenCard = new System.Windows.Forms.PictureBox();
			pictureBox1 = new System.Windows.Forms.PictureBox();
			lblMessageBig = new System.Windows.Forms.Label();
			pbSquareB = new System.Windows.Forms.PictureBox();
			pbSquareP = new System.Windows.Forms.PictureBox();
			pbSquareR = new System.Windows.Forms.PictureBox();
			pbSquareG = new System.Windows.Forms.PictureBox();
			pbRedCardTemp = new System.Windows.Forms.PictureBox();
			pbGreenCardTemp = new System.Windows.Forms.PictureBox();
			pnlFixOnBot = new System.Windows.Forms.Panel();
			pnlController = new System.Windows.Forms.Panel();
			pnlReLocation = new System.Windows.Forms.Panel();
			pnlFixOnBot.SuspendLayout();
			pnlController.SuspendLayout();
			pnlReLocation.SuspendLayout();
			SuspendLayout();

			// EIdOperador
			EIdOperador.BackColor = System.Drawing.Color.White;
			EIdOperador.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular);
			EIdOperador.ForeColor = System.Drawing.Color.Black;
			EIdOperador.Location = new System.Drawing.Point(8, 221);
			EIdOperador.MaxLength = 20;
			EIdOperador.Name = "EIdOperador";
			EIdOperador.Size = new System.Drawing.Size(213, 20);
			EIdOperador.TabIndex = 5;
			// ECodBarTarjeta2
			ECodBarTarjeta2.BackColor = System.Drawing.Color.White;
			ECodBarTarjeta2.Font = new System.Drawing.Font("Courier New", 8F, System.Drawing.FontStyle.Regular);
			ECodBarTarjeta2.ForeColor = System.Drawing.Color.Black;
			ECodBarTarjeta2.Location = new System.Drawing.Point(7, 100);
			ECodBarTarjeta2.MaxLength = 31;
			ECodBarTarjeta2.Name = "ECodBarTarjeta2";
			ECodBarTarjeta2.Size = new System.Drawing.Size(213, 19);
			ECodBarTarjeta2.TabIndex = 7;
			// ECodBarTarjeta1
			ECodBarTarjeta1.BackColor = System.Drawing.Color.White;
			ECodBarTarjeta1.Font = new System.Drawing.Font("Courier New", 8F, System.Drawing.FontStyle.Regular);
			ECodBarTarjeta1.ForeColor = System.Drawing.Color.Black;
			ECodBarTarjeta1.Location = new System.Drawing.Point(7, 40);
			ECodBarTarjeta1.MaxLength = 31;
			ECodBarTarjeta1.Name = "ECodBarTarjeta1";
			ECodBarTarjeta1.Size = new System.Drawing.Size(213, 19);
			ECodBarTarjeta1.TabIndex = 8;
			// LOp
			LOp.BackColor = System.Drawing.Color.DimGray;
			LOp.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
			LOp.ForeColor = System.Drawing.Color.White;
			LOp.Location = new System.Drawing.Point(38, 200);
			LOp.Name = "LOp";
			LOp.Size = new System.Drawing.Size(183, 18);
			LOp.Text = "Operador";
			// LTP
			LTP.BackColor = System.Drawing.Color.DimGray;
			LTP.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
			LTP.ForeColor = System.Drawing.Color.White;
			LTP.Location = new System.Drawing.Point(37, 79);
			LTP.Name = "LTP";
			LTP.Size = new System.Drawing.Size(183, 18);
			LTP.Text = "Tarjeta";
			// LTColg
			LTColg.BackColor = System.Drawing.Color.DimGray;
			LTColg.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
			LTColg.ForeColor = System.Drawing.Color.White;
			LTColg.Location = new System.Drawing.Point(37, 19);
			LTColg.Name = "LTColg";
			LTColg.Size = new System.Drawing.Size(183, 18);
			LTColg.Text = "Tarjeta";
			// ECodBarPCorte
			ECodBarPCorte.BackColor = System.Drawing.Color.White;
			ECodBarPCorte.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular);
			ECodBarPCorte.ForeColor = System.Drawing.Color.Black;
			ECodBarPCorte.Location = new System.Drawing.Point(7, 162);
			ECodBarPCorte.MaxLength = 15;
			ECodBarPCorte.Name = "ECodBarPCorte";
			ECodBarPCorte.Size = new System.Drawing.Size(213, 20);
			ECodBarPCorte.TabIndex = 2;
			// LPC
			LPC.BackColor = System.Drawing.Color.DimGray;
			LPC.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
			LPC.ForeColor = System.Drawing.Color.White;
			LPC.Location = new System.Drawing.Point(38, 141);
			LPC.Name = "LPC";
			LPC.Size = new System.Drawing.Size(183, 18);
			LPC.Text = "Punto de Corte";
			// pbSquare
			pbSquare.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
			pbSquare.Image = (System.Drawing.Image)resources.GetObject("pbSquare.Image");
			pbSquare.Location = new System.Drawing.Point(2, 3);
			pbSquare.Name = "pbSquare";
			pbSquare.Size = new System.Drawing.Size(226, 256);
			pbSquare.SizeMode = PictureBoxSizeMode.StretchImage;
			// pictureBox6
			pictureBox6.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
			pictureBox6.Image = (System.Drawing.Image)resources.GetObject("pictureBox6.Image");
			pictureBox6.Location = new System.Drawing.Point(5, 3);
			pictureBox6.Name = "pictureBox6";
			pictureBox6.Size = new System.Drawing.Size(27, 24);
			pictureBox6.SizeMode = PictureBoxSizeMode.StretchImage;
			// lblMessage
			lblMessage.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
			lblMessage.ForeColor = System.Drawing.Color.FromArgb(170, 222, 135);
			lblMessage.Location = new System.Drawing.Point(42, 0);
			lblMessage.Name = "lblMessage";
			lblMessage.Size = new System.Drawing.Size(192, 39);
			lblMessage.Text = "message";
			// pictureBox4
			pictureBox4.BackColor = System.Drawing.Color.DimGray;
			pictureBox4.Image = (System.Drawing.Image)resources.GetObject("pictureBox4.Image");
			pictureBox4.Location = new System.Drawing.Point(11, 201);
			pictureBox4.Name = "pictureBox4";
			pictureBox4.Size = new System.Drawing.Size(27, 16);
			pictureBox4.SizeMode = PictureBoxSizeMode.StretchImage;
			// pictureBox3
			pictureBox3.BackColor = System.Drawing.Color.DimGray;
			pictureBox3.Image = (System.Drawing.Image)resources.GetObject("pictureBox3.Image");
			pictureBox3.Location = new System.Drawing.Point(11, 141);
			pictureBox3.Name = "pictureBox3";
			pictureBox3.Size = new System.Drawing.Size(27, 18);
			pictureBox3.SizeMode = PictureBoxSizeMode.StretchImage;
			// pbRedCard
			pbRedCard.BackColor = System.Drawing.Color.DimGray;
			pbRedCard.Image = (System.Drawing.Image)resources.GetObject("pbRedCard.Image");
			pbRedCard.Location = new System.Drawing.Point(10, 15);
			pbRedCard.Name = "pbRedCard";
			pbRedCard.Size = new System.Drawing.Size(22, 22);
			pbRedCard.SizeMode = PictureBoxSizeMode.StretchImage;
			// pbGreenCard
			pbGreenCard.BackColor = System.Drawing.Color.DimGray;
			pbGreenCard.Image = (System.Drawing.Image)resources.GetObject("pbGreenCard.Image");
			pbGreenCard.Location = new System.Drawing.Point(11, 75);
			pbGreenCard.Name = "pbGreenCard";
			pbGreenCard.Size = new System.Drawing.Size(22, 22);
			pbGreenCard.SizeMode = PictureBoxSizeMode.StretchImage;
			// pictureBox1
			pictureBox1.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
			pictureBox1.Image = (System.Drawing.Image)resources.GetObject("pictureBox1.Image");
			pictureBox1.Location = new System.Drawing.Point(2, 0);
			pictureBox1.Name = "pictureBox1";
			pictureBox1.Size = new System.Drawing.Size(36, 33);
			pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
			pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
			// lblMessageBig
			lblMessageBig.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
			lblMessageBig.ForeColor = System.Drawing.Color.FromArgb(170, 222, 135);
			lblMessageBig.Location = new System.Drawing.Point(42, 0);
			lblMessageBig.Name = "lblMessageBig";
			lblMessageBig.Size = new System.Drawing.Size(192, 42);
			lblMessageBig.Text = "message";
			// pbSquareB
			pbSquareB.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
			pbSquareB.Image = (System.Drawing.Image)resources.GetObject("pbSquareB.Image");
			pbSquareB.Location = new System.Drawing.Point(2, 3);
			pbSquareB.Name = "pbSquareB";
			pbSquareB.Size = new System.Drawing.Size(226, 256);
			pbSquareB.SizeMode = PictureBoxSizeMode.StretchImage;
			pbSquareB.Visible = false;
			// pbSquareP
			pbSquareP.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
			pbSquareP.Image = (System.Drawing.Image)resources.GetObject("pbSquareP.Image");
			pbSquareP.Location = new System.Drawing.Point(2, 3);
			pbSquareP.Name = "pbSquareP";
			pbSquareP.Size = new System.Drawing.Size(226, 256);
			pbSquareP.SizeMode = PictureBoxSizeMode.StretchImage;
			pbSquareP.Visible = false;
			// pbSquareR
			pbSquareR.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
			pbSquareR.Image = (System.Drawing.Image)resources.GetObject("pbSquareR.Image");
			pbSquareR.Location = new System.Drawing.Point(2, 3);
			pbSquareR.Name = "pbSquareR";
			pbSquareR.Size = new System.Drawing.Size(226, 256);
			pbSquareR.SizeMode = PictureBoxSizeMode.StretchImage;
			pbSquareR.Visible = false;
			// pbSquareG
			pbSquareG.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
			pbSquareG.Image = (System.Drawing.Image)resources.GetObject("pbSquareG.Image");
			pbSquareG.Location = new System.Drawing.Point(2, 3);
			pbSquareG.Name = "pbSquareG";
			pbSquareG.Size = new System.Drawing.Size(226, 256);
			pbSquareG.SizeMode = PictureBoxSizeMode.StretchImage;
			pbSquareG.Visible = false;
			// pbRedCardTemp
			pbRedCardTemp.BackColor = System.Drawing.Color.DimGray;
			pbRedCardTemp.Image = (System.Drawing.Image)resources.GetObject("pbRedCardTemp.Image");
			pbRedCardTemp.Location = new System.Drawing.Point(11, 16);
			pbRedCardTemp.Name = "pbRedCardTemp";
			pbRedCardTemp.Size = new System.Drawing.Size(22, 22);
			pbRedCardTemp.SizeMode = PictureBoxSizeMode.StretchImage;
			// pbGreenCardTemp
			pbGreenCardTemp.BackColor = System.Drawing.Color.DimGray;
			pbGreenCardTemp.Image = (System.Drawing.Image)resources.GetObject("pbGreenCardTemp.Image");
			pbGreenCardTemp.Location = new System.Drawing.Point(11, 75);
			pbGreenCardTemp.Name = "pbGreenCardTemp";
			pbGreenCardTemp.Size = new System.Drawing.Size(22, 22);
			pbGreenCardTemp.SizeMode = PictureBoxSizeMode.StretchImage;
			// pnlFixOnBot
			pnlFixOnBot.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
			pnlFixOnBot.Controls.Add(pictureBox1);
			pnlFixOnBot.Controls.Add(pictureBox6);
			pnlFixOnBot.Controls.Add(lblMessageBig);
			pnlFixOnBot.Controls.Add(lblMessage);
			pnlFixOnBot.Dock = System.Windows.Forms.DockStyle.Bottom;
			pnlFixOnBot.Location = new System.Drawing.Point(0, 276);
			pnlFixOnBot.Name = "pnlFixOnBot";
			pnlFixOnBot.Size = new System.Drawing.Size(240, 44);
			// pnlController
			pnlController.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
			pnlController.Controls.Add(pnlReLocation);
			pnlController.Dock = System.Windows.Forms.DockStyle.Fill;
			pnlController.Location = new System.Drawing.Point(0, 0);
			pnlController.Name = "pnlController";
			pnlController.Size = new System.Drawing.Size(240, 276);
			// pnlReLocation
			pnlReLocation.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
			pnlReLocation.Controls.Add(EIdOperador);
			pnlReLocation.Controls.Add(LOp);
			pnlReLocation.Controls.Add(pictureBox4);
			pnlReLocation.Controls.Add(pbGreenCard);
			pnlReLocation.Controls.Add(ECodBarPCorte);
			pnlReLocation.Controls.Add(pictureBox3);
			pnlReLocation.Controls.Add(LPC);
			pnlReLocation.Controls.Add(pbGreenCardTemp);
			pnlReLocation.Controls.Add(LTP);
			pnlReLocation.Controls.Add(pbRedCardTemp);
			pnlReLocation.Controls.Add(ECodBarTarjeta2);
			pnlReLocation.Controls.Add(LTColg);
			pnlReLocation.Controls.Add(pbRedCard);
			pnlReLocation.Controls.Add(ECodBarTarjeta1);
			pnlReLocation.Controls.Add(pbSquare);
			pnlReLocation.Controls.Add(pbSquareB);
			pnlReLocation.Controls.Add(pbSquareG);
			pnlReLocation.Controls.Add(pbSquareR);
			pnlReLocation.Controls.Add(pbSquareP);
			pnlReLocation.Location = new System.Drawing.Point(-2, -2);
			pnlReLocation.Name = "pnlReLocation";
			pnlReLocation.Size = new System.Drawing.Size(230, 260);

			// FFinSecRep
			AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
			ClientSize = new System.Drawing.Size(240, 320);
			ControlBox = false;
			Controls.Add(pnlController);
			Controls.Add(pnlFixOnBot);
			Location = new System.Drawing.Point(0, 0);
			Name = "FFinSecRep";
			Text = "Reposición verificada";
			WindowState = System.Windows.Forms.FormWindowState.Maximized;
			Activated += new System.EventHandler(this.FFinSecRep_Activated);
			pnlFixOnBot.ResumeLayout(false);
			pnlController.ResumeLayout(false);
			pnlReLocation.ResumeLayout(false);
			ResumeLayout(false);
		}
		/// <summary>
		/// Inicializar
		/// </summary>
		public void inicializar()
		{
			// Each case recolors the form and all three panels alike so no gray edge shows. Yellow
			// and red use lblMessageBig with their own font and text, while green and blue show
			// lblMessage in white with the text ApplyLocation chose.
			switch (m_color)
			{
				case BACKGROUND_COLOR_YELLOW:
					Font fontSize = new Font("Arial", 9, FontStyle.Bold);
					BackColor = Color.FromArgb(254, 232, 130);
					pnlController.BackColor = Color.FromArgb(254, 232, 130);
					pnlReLocation.BackColor = Color.FromArgb(254, 232, 130);
					pnlFixOnBot.BackColor = Color.FromArgb(254, 232, 130);
					pbSquare.Visible = false;
					pbSquareB.Visible = false;
					pbSquareP.Visible = true;
					pbSquareR.Visible = false;
					pbSquareG.Visible = false;
					lblMessage.Visible = false;
					lblMessageBig.Visible = true;
					lblMessageBig.Font = fontSize;
					lblMessageBig.ForeColor = System.Drawing.Color.Black;
					lblMessageBig.Text = Validador.internationalization.TranslateString("ReplenishmentWithOutInternet");
					pictureBox1.Visible = true;
					pictureBox6.Visible = false;
					break;
				case BACKGROUND_COLOR_GREEN:
					BackColor = Color.FromArgb(70, 163, 57);
					pnlController.BackColor = Color.FromArgb(70, 163, 57);
					pnlReLocation.BackColor = Color.FromArgb(70, 163, 57);
					pnlFixOnBot.BackColor = Color.FromArgb(70, 163, 57);
					pbSquare.Visible = false;
					pbSquareB.Visible = false;
					pbSquareG.Visible = true;
					pbSquareR.Visible = false;
					pbSquareP.Visible = false;
					lblMessage.ForeColor = System.Drawing.Color.White;
					lblMessageBig.Visible = false;
					lblMessage.Visible = true;
					pictureBox1.Visible = true;
					pictureBox6.Visible = false;
					break;
				case BACKGROUND_COLOR_RED:
					var fontSize3 = new Font("Arial", 10, FontStyle.Bold);
					BackColor = Color.FromArgb(160, 61, 56);
					pnlController.BackColor = Color.FromArgb(160, 61, 56);
					pnlReLocation.BackColor = Color.FromArgb(160, 61, 56);
					pnlFixOnBot.BackColor = Color.FromArgb(160, 61, 56);
					pbSquare.Visible = false;
					pbSquareB.Visible = false;
					pbSquareR.Visible = true;
					pbSquareP.Visible = false;
					pbSquareG.Visible = false;
					lblMessage.Visible = false;
					lblMessageBig.Visible = true;
					lblMessageBig.Font = fontSize3;
					lblMessageBig.ForeColor = System.Drawing.Color.White;
					lblMessageBig.Text = Validador.internationalization.TranslateString("ReplenishmentAnotherCardInCP");
					pictureBox1.Visible = true;
					pictureBox6.Visible = false;
					break;
				case BACKGROUND_COLOR_BLUE:
					BackColor = Color.FromArgb(100, 149, 237);
					pnlController.BackColor = Color.FromArgb(100, 149, 237);
					pnlReLocation.BackColor = Color.FromArgb(100, 149, 237);
					pnlFixOnBot.BackColor = Color.FromArgb(100, 149, 237);
					pbSquare.Visible = false;
					pbSquareB.Visible = true;
					pbSquareG.Visible = false;
					pbSquareR.Visible = false;
					pbSquareP.Visible = false;
					lblMessage.ForeColor = System.Drawing.Color.White;
					lblMessageBig.Visible = false;
					lblMessage.Visible = true;
					pictureBox1.Visible = true;
					pictureBox6.Visible = false;
					break;
				case BACKGROUND_COLOR_BLACK:  // Se detecta pase con exito de tolva alternativa, a permitir el corte
					BackColor = Color.FromArgb(65, 65, 65);
					pnlController.BackColor = Color.FromArgb(65, 65, 65);
					pnlReLocation.BackColor = Color.FromArgb(65, 65, 65);
					pnlFixOnBot.BackColor = Color.FromArgb(65, 65, 65);
					// With every square hidden in this case, the four caption labels, which the
					// designer paints DimGray, are set to the background color so they blend in.
					LTColg.BackColor = Color.FromArgb(65, 65, 65);
					LTP.BackColor = Color.FromArgb(65, 65, 65);
					LPC.BackColor = Color.FromArgb(65, 65, 65);
					LOp.BackColor = Color.FromArgb(65, 65, 65);
					pbSquare.Visible = false;
					pbSquareB.Visible = false;
					pbSquareR.Visible = false;
					pbSquareP.Visible = false;
					pbSquareG.Visible = false;
					lblMessage.Visible = false;
					lblMessageBig.Visible = true;
					lblMessageBig.ForeColor = Color.FromArgb(255, 85, 85);
					lblMessageBig.Text = Validador.internationalization.TranslateString("CuttingProcess_SuccessfulChecking_CanCut");
					pictureBox1.Visible = true;
					pictureBox6.Visible = false;
					break;
			}
			// Forces the new colors to paint now, because the cases below block the UI thread with
			// a one-second sleep.
			Update();

			// This method runs on the first Activated event only, so the operation is recorded
			// once. Operations 18 and 19, and any operation not listed, fill no fields and record
			// nothing.
			switch (Control.Operation)
			{
				// Registers synchronously on the UI thread after both beeps, so the screen stays
				// frozen until RegisterTemporalReplenishment returns.
				case (int)Operation.TEMPORAL_REPLENISHMENT:
					pbGreenCardTemp.Visible = pbRedCardTemp.Visible = true;
					pbGreenCard.Visible = pbRedCard.Visible = false;
					ECodBarTarjeta1.Text = CodesManager.TempRepGreenCardCode;
					ECodBarTarjeta2.Text = CodesManager.TempRepRedCardCode;
					EIdOperador.Text = Validador.CurrentStaff.PlateNumber;
					ECodBarPCorte.Text = CodesManager.TempRepCutPointCode;
					// Paints the filled fields before the pause below.
					Update();
					new Sound().Play(Sound.BEEP);
					Thread.Sleep(1000);
					new Sound().Play(Sound.BEEP);
					DBManager.GetInstance().RegisterTemporalReplenishment();
					break;
				case (int)Operation.REPLENISHMENT:
					pbGreenCardTemp.Visible = pbRedCardTemp.Visible = false;
					pbGreenCard.Visible = pbRedCard.Visible = true;
					ECodBarTarjeta1.Text = CodesManager.CardCode_Replenishment;
					// Shows the request code with "2" prepended; a request code of "12345" appears
					// as "212345".
					ECodBarTarjeta2.Text = "2" + CodesManager.RequestCode_Replenishment;
					EIdOperador.Text = Validador.CurrentStaff.PlateNumber;
					ECodBarPCorte.Text = CodesManager.CutPointBarcode;
					// Registration starts before the beeps, so the database work overlaps the
					// one-second pause.
					m_sync = new Thread(delegate () { DBManager.GetInstance().RegisterReplenishment(); });
					m_sync.Start();
					new Sound().Play(Sound.BEEP);
					Thread.Sleep(1000);
					new Sound().Play(Sound.BEEP);
					break;
				// Same fields and registration as REPLENISHMENT.
				case (int)Operation.ALTERNATIVE_CUTPOINT_REPLENISHMENT: // Proceso de Reposición Tolva Alternativa
					pbGreenCardTemp.Visible = pbRedCardTemp.Visible = false;
					pbGreenCard.Visible = pbRedCard.Visible = true;
					ECodBarTarjeta1.Text = CodesManager.CardCode_Replenishment;
					ECodBarTarjeta2.Text = "2" + CodesManager.RequestCode_Replenishment;
					EIdOperador.Text = Validador.CurrentStaff.PlateNumber;
					ECodBarPCorte.Text = CodesManager.CutPointBarcode;
					m_sync = new Thread(delegate () { DBManager.GetInstance().RegisterReplenishment(); });
					m_sync.Start();
					new Sound().Play(Sound.BEEP);
					Thread.Sleep(1000);
					new Sound().Play(Sound.BEEP);
					break;
				case (int)Operation.REVERT_CUT:
					pbGreenCardTemp.Visible = pbRedCardTemp.Visible = false;
					pbGreenCard.Visible = pbRedCard.Visible = true;
					// Both card fields come from the same cut point code; a code "ABC" shows as
					// "ABC" and "2ABC".
					ECodBarTarjeta1.Text = CodesManager.CutPointCode_Cut;
					ECodBarTarjeta2.Text = "2" + CodesManager.CutPointCode_Cut;
					EIdOperador.Text = Validador.CurrentStaff.PlateNumber;
					ECodBarPCorte.Text = CodesManager.CutPointBarcode;
					m_sync = new Thread(delegate () { DBManager.GetInstance().RegisterRevert(); });
					m_sync.Start();
					new Sound().Play(Sound.BEEP);
					Thread.Sleep(1000);
					new Sound().Play(Sound.BEEP);
					break;
				case (int)Operation.ALTERNATIVE_CUTPOINT: // Proceso de Verificación Tolva Alternativa
					pbGreenCardTemp.Visible = pbRedCardTemp.Visible = false;
					pbGreenCard.Visible = pbRedCard.Visible = true;
					ECodBarTarjeta1.Text = CodesManager.CutPointCode_Cut;
					ECodBarTarjeta2.Text = "2" + CodesManager.CutPointCode_Cut;
					EIdOperador.Text = Validador.CurrentStaff.PlateNumber;
					ECodBarPCorte.Text = CodesManager.CutPointBarcode;
					// Same display as REVERT_CUT, but it registers an alternative cut point.
					m_sync = new Thread(delegate () { DBManager.GetInstance().RegisterAlternativeCutPoint(); });
					m_sync.Start(); 
					new Sound().Play(Sound.BEEP);
					Thread.Sleep(1000);
					new Sound().Play(Sound.BEEP);
					break;
				case (int)Operation.REMOVE_GROUND:
					break;
				case (int)Operation.REMOVE_LOCK_GROUND:
					break;
			}
		}
		/// <summary>
		/// A non-zero delay is counted by a timer, so the screen is activated (and registers the
		/// operation) meanwhile. Passing 0, as the click handler and the timer do, navigates at once.
		/// </summary>
		public void SetTimeOut(int milis)
		{
			// A positive delay only arms a one-shot timer; zero or a negative value navigates
			// immediately.
			if (milis > 0)
			{
				System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
				timer.Interval = milis;
				// The Windows Forms timer ticks on the UI thread; disposing it first stops further
				// ticks, so navigation happens once per call.
				timer.Tick += delegate { timer.Dispose(); SetTimeOut(0); };
				timer.Enabled = true;
				return;
			}
			if (Control.Operation == (int)Operation.TEMPORAL_REPLENISHMENT)
			{
				// The comparison is exact and case-sensitive: only the value "True" goes to the
				// isolation screen, while "true" or a null value falls to the card reading screen.
				if ("True".Equals(DBManager.GetInstance().GetConfigurationBy("RedirectToMainFormTemporalReplenishmentPDA", "desktopConfig", Validador.CurrentPlant.Id).Value))
				{
					WindowControl.IrAPantallaAislamientos();
					Hide();
				}
				else
				{
					Control.Operation = (int)Operation.TEMPORAL_REPLENISHMENT;
					WindowControl.IrAFLecCodTP();
					Hide();

				}
			}
			else if (Control.Operation == (int)Operation.REPLENISHMENT)
			{
				Control.Operation = (int)Operation.REPLENISHMENT;
				// While DBManager reports cards still pending, control returns to card reading for
				// the next one; otherwise it goes to the isolation screen.
				if (DBManager.GetInstance().AreAnyCardForReplenishment())
				{
					WindowControl.IrALectCodTColg();
				}
				else
				{
					WindowControl.IrAPantallaAislamientos();
					Hide();
				}
			}
			else
			{
				// Revert, alternative cut point and every other operation end on the isolation
				// screen.
				WindowControl.IrAPantallaAislamientos();
				Hide();
			}
		}

		public void ApplyLocation()
		{
			Text = Validador.internationalization.TranslateString("RestoringProcess_End");
			// Only lblMessage gets operation text here; the yellow, red and black themes hide it
			// and show lblMessageBig instead.
			if (Control.Operation == (int)Operation.REPLENISHMENT)
				lblMessage.Text = Validador.internationalization.TranslateString("Remove_Green_Body");
			else if (Control.Operation == (int)Operation.TEMPORAL_REPLENISHMENT)
				lblMessage.Text = Validador.internationalization.TranslateString("Can_TempReplenish");
			else if (Control.Operation == (int)Operation.REVERT_CUT)
				lblMessage.Text = Validador.internationalization.TranslateString("Cut_Reverted");
			else if (Control.Operation == (int)Operation.ALTERNATIVE_CUTPOINT)
			{
				lblMessage.Text = Validador.internationalization.TranslateString("Process_Alternative_Switch_Complete");
				LPC.Text = Validador.internationalization.TranslateString("Process_Alternative_Switch");
			}
			// These captions are set for every operation, after the branch above.
			LTColg.Text = Validador.internationalization.TranslateString("Card");
			LTP.Text = Validador.internationalization.TranslateString("Card");
			LPC.Text = Validador.internationalization.TranslateString("Switch");
			LOp.Text = Validador.internationalization.TranslateString("Operator");
		}

		private void FFinSecRep_Activated(object sender, System.EventArgs e)
		{
			if (m_registered) return;
			m_registered = true;
			// Centering runs on activation, once the maximized form's docking has given
			// pnlController its real size.
			Redimension_FFinSecRep(this.pnlController, this.pnlReLocation);
			inicializar();
		}
		private void Redimension_FFinSecRep(Panel pnlC, Panel pnlR)
		{
			int x, y;
			// Integer halves of the spare space; with the designer sizes, 276 minus 260 gives y =
			// 8 and 240 minus 230 gives x = 5, and a smaller pnlController gives negative offsets.
			y = (pnlC.Height - pnlR.Height) / 2;
			x = (pnlC.Width - pnlR.Width) / 2;
			pnlR.Location = new Point(x, y);
		}

		private void pictureBox1_Click(object sender, System.EventArgs e)
		{
			// Tapping the icon skips any wait and navigates at once.
			SetTimeOut(0);
		}
	}
}
