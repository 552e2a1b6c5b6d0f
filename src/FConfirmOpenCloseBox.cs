/*
 * Shows the current box code, the zone looked up from it and the staff plate number in read-only
 * fields. Labels are filled with translated text, and the message and title depend on whether
 * Control.Operation is an open-box or close-box operation. Each activation refills the fields,
 * tries a box-change sync, beeps twice and recentres the inner panel. Tapping the bottom-left
 * image returns to the main window and hides this form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Threading;

namespace SICRET_PDA
{
	public class FConfirmOpenCloseBox : System.Windows.Forms.Form, ILocalizable
	{	
		private System.Windows.Forms.TextBox txtZone;
		private System.Windows.Forms.TextBox txtBox;
		private System.Windows.Forms.TextBox txtCoordinator;
		private System.Windows.Forms.Label lblBox;
		private System.Windows.Forms.Label lblZone;
		private System.Windows.Forms.Label lblCoordinator;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.PictureBox pictureBox6;
		private System.Windows.Forms.Label lblMessage;
        private PictureBox imgCoord;
        private PictureBox imgZone;
        private Panel pnlFixOnBot;
        private Panel pnlController;
        private Panel pnlReLocation;
        private PictureBox imgBox;		

		/// <summary>
		/// Reports activity before the controls are built; the fields stay empty until the form is
		/// activated and inicializar fills them.
		/// </summary>
		public FConfirmOpenCloseBox()
		{	
			ActivityMonitor.NotifyAction();
			InitializeComponent();			
		}

        protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FConfirmOpenCloseBox));
            this.txtBox = new System.Windows.Forms.TextBox();
            this.txtZone = new System.Windows.Forms.TextBox();
            this.lblBox = new System.Windows.Forms.Label();
            this.lblZone = new System.Windows.Forms.Label();
            this.txtCoordinator = new System.Windows.Forms.TextBox();
            this.lblCoordinator = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox6 = new System.Windows.Forms.PictureBox();
            this.lblMessage = new System.Windows.Forms.Label();
            this.imgCoord = new System.Windows.Forms.PictureBox();
            this.imgZone = new System.Windows.Forms.PictureBox();
            this.imgBox = new System.Windows.Forms.PictureBox();
            this.pnlFixOnBot = new System.Windows.Forms.Panel();
            this.pnlController = new System.Windows.Forms.Panel();
            this.pnlReLocation = new System.Windows.Forms.Panel();
            this.pnlFixOnBot.SuspendLayout();
            this.pnlController.SuspendLayout();
            this.pnlReLocation.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtBox
            // 
            this.txtBox.BackColor = System.Drawing.Color.White;
            this.txtBox.Font = new System.Drawing.Font("Courier New", 8F, System.Drawing.FontStyle.Regular);
            this.txtBox.ForeColor = System.Drawing.Color.Black;
            this.txtBox.Location = new System.Drawing.Point(9, 135);
            this.txtBox.MaxLength = 31;
            this.txtBox.Name = "txtBox";
            this.txtBox.ReadOnly = true;
            this.txtBox.Size = new System.Drawing.Size(213, 19);
            this.txtBox.TabIndex = 7;
            // 
            // txtZone
            // 
            this.txtZone.BackColor = System.Drawing.Color.White;
            this.txtZone.Font = new System.Drawing.Font("Courier New", 8F, System.Drawing.FontStyle.Regular);
            this.txtZone.ForeColor = System.Drawing.Color.Black;
            this.txtZone.Location = new System.Drawing.Point(9, 58);
            this.txtZone.MaxLength = 31;
            this.txtZone.Name = "txtZone";
            this.txtZone.ReadOnly = true;
            this.txtZone.Size = new System.Drawing.Size(213, 19);
            this.txtZone.TabIndex = 8;
            // 
            // lblBox
            // 
            this.lblBox.BackColor = System.Drawing.Color.DimGray;
            this.lblBox.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
            this.lblBox.ForeColor = System.Drawing.Color.White;
            this.lblBox.Location = new System.Drawing.Point(38, 111);
            this.lblBox.Name = "lblBox";
            this.lblBox.Size = new System.Drawing.Size(183, 18);
            this.lblBox.Text = "Caja";
            // 
            // lblZone
            // 
            this.lblZone.BackColor = System.Drawing.Color.DimGray;
            this.lblZone.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
            this.lblZone.ForeColor = System.Drawing.Color.White;
            this.lblZone.Location = new System.Drawing.Point(38, 33);
            this.lblZone.Name = "lblZone";
            this.lblZone.Size = new System.Drawing.Size(183, 18);
            this.lblZone.Text = "Área";
            // 
            // txtCoordinator
            // 
            this.txtCoordinator.BackColor = System.Drawing.Color.White;
            this.txtCoordinator.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular);
            this.txtCoordinator.ForeColor = System.Drawing.Color.Black;
            this.txtCoordinator.Location = new System.Drawing.Point(9, 208);
            this.txtCoordinator.MaxLength = 15;
            this.txtCoordinator.Name = "txtCoordinator";
            this.txtCoordinator.ReadOnly = true;
            this.txtCoordinator.Size = new System.Drawing.Size(213, 20);
            this.txtCoordinator.TabIndex = 2;
            // 
            // lblCoordinator
            // 
            this.lblCoordinator.BackColor = System.Drawing.Color.DimGray;
            this.lblCoordinator.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
            this.lblCoordinator.ForeColor = System.Drawing.Color.White;
            this.lblCoordinator.Location = new System.Drawing.Point(34, 187);
            this.lblCoordinator.Name = "lblCoordinator";
            this.lblCoordinator.Size = new System.Drawing.Size(183, 18);
            this.lblCoordinator.Text = "Coordinador";
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackColor = System.Drawing.Color.DimGray;
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(3, 4);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(226, 256);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // pictureBox6
            // 
            this.pictureBox6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            this.pictureBox6.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox6.Image")));
            this.pictureBox6.Location = new System.Drawing.Point(7, 0);
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.Size = new System.Drawing.Size(36, 36);
            this.pictureBox6.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox6.Click += new System.EventHandler(this.pictureBox6_Click);
            // 
            // lblMessage
            // 
            this.lblMessage.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.lblMessage.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(222)))), ((int)(((byte)(135)))));
            this.lblMessage.Location = new System.Drawing.Point(45, 11);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(192, 25);
            this.lblMessage.Text = "message";
            // 
            // imgCoord
            // 
            this.imgCoord.BackColor = System.Drawing.Color.DimGray;
            this.imgCoord.Image = ((System.Drawing.Image)(resources.GetObject("imgCoord.Image")));
            this.imgCoord.Location = new System.Drawing.Point(12, 178);
            this.imgCoord.Name = "imgCoord";
            this.imgCoord.Size = new System.Drawing.Size(16, 27);
            this.imgCoord.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // imgZone
            // 
            this.imgZone.BackColor = System.Drawing.Color.DimGray;
            this.imgZone.Image = ((System.Drawing.Image)(resources.GetObject("imgZone.Image")));
            this.imgZone.Location = new System.Drawing.Point(10, 30);
            this.imgZone.Name = "imgZone";
            this.imgZone.Size = new System.Drawing.Size(22, 22);
            this.imgZone.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // imgBox
            // 
            this.imgBox.BackColor = System.Drawing.Color.DimGray;
            this.imgBox.Image = ((System.Drawing.Image)(resources.GetObject("imgBox.Image")));
            this.imgBox.Location = new System.Drawing.Point(10, 107);
            this.imgBox.Name = "imgBox";
            this.imgBox.Size = new System.Drawing.Size(22, 22);
            this.imgBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // pnlFixOnBot
            // 
            this.pnlFixOnBot.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            this.pnlFixOnBot.Controls.Add(this.lblMessage);
            this.pnlFixOnBot.Controls.Add(this.pictureBox6);
            this.pnlFixOnBot.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlFixOnBot.Location = new System.Drawing.Point(0, 276);
            this.pnlFixOnBot.Name = "pnlFixOnBot";
            this.pnlFixOnBot.Size = new System.Drawing.Size(240, 44);
            // 
            // pnlController
            // 
            this.pnlController.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            this.pnlController.Controls.Add(this.pnlReLocation);
            this.pnlController.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlController.Location = new System.Drawing.Point(0, 0);
            this.pnlController.Name = "pnlController";
            this.pnlController.Size = new System.Drawing.Size(240, 276);
            // 
            // pnlReLocation
            // 
            this.pnlReLocation.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            this.pnlReLocation.Controls.Add(this.txtCoordinator);
            this.pnlReLocation.Controls.Add(this.imgCoord);
            this.pnlReLocation.Controls.Add(this.lblCoordinator);
            this.pnlReLocation.Controls.Add(this.imgBox);
            this.pnlReLocation.Controls.Add(this.lblBox);
            this.pnlReLocation.Controls.Add(this.txtBox);
            this.pnlReLocation.Controls.Add(this.imgZone);
            this.pnlReLocation.Controls.Add(this.lblZone);
            this.pnlReLocation.Controls.Add(this.txtZone);
            this.pnlReLocation.Controls.Add(this.pictureBox2);
            this.pnlReLocation.Location = new System.Drawing.Point(5, 10);
            this.pnlReLocation.Name = "pnlReLocation";
            this.pnlReLocation.Size = new System.Drawing.Size(232, 265);
            // 
            // FConfirmOpenCloseBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.pnlController);
            this.Controls.Add(this.pnlFixOnBot);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "FConfirmOpenCloseBox";
            this.Text = "Reposición verificada";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Activated += new System.EventHandler(this.FConfirmOpenCloseBox_Activated);
            this.pnlFixOnBot.ResumeLayout(false);
            this.pnlController.ResumeLayout(false);
            this.pnlReLocation.ResumeLayout(false);
            this.ResumeLayout(false);
        }
			                       	
		/// <summary>
		/// Translates labels first, then fills the fields from shared static state. Update repaints
		/// the form before TryToSync runs on the same thread, so the values are drawn before any
		/// network work starts.
		/// </summary>
		public void inicializar()
		{
			ApplyLocation();	
			txtBox.Text = CodesManager.BoxCode;
            // The zone comes from the same BoxCode, so the two fields always describe one box.
            txtZone.Text = CodesManager.GetZoneByBoxCode(CodesManager.BoxCode);
			txtCoordinator.Text = Validador.CurrentStaff.PlateNumber;
			Update();
			TryToSync();
		}

		public void ApplyLocation()
		{		
			lblBox.Text = Validador.internationalization.TranslateString("Box");
            lblZone.Text = Validador.internationalization.TranslateString("Zone");
			lblCoordinator.Text = Validador.internationalization.TranslateString("Coordinator");
			
			// Any other operation leaves the message label and title as they were.
			switch (Control.Operation) 
			{
                case (int)Operation.OPEN_BOX:
					lblMessage.Text = Validador.internationalization.TranslateString("OpenBox");
					Text = Validador.internationalization.TranslateString("Confirm Open Box");					
					break;
                case (int)Operation.CLOSE_BOX:
					lblMessage.Text = Validador.internationalization.TranslateString("CloseBox");
					Text = Validador.internationalization.TranslateString("Confirm Close Box");
					break;			
			}
		}
    
		private void FConfirmOpenCloseBox_Activated(object sender, EventArgs e)
		{
			// Runs on every activation, so returning to this form re-reads the box code, zone and
			// plate number and tries to sync again.
			inicializar();
			new Sound().Play(Sound.BEEP);
			// Blocks the UI thread for one second so the two beeps are heard as separate sounds;
			// the form does not respond to taps during this pause.
			Thread.Sleep(1000);
			new Sound().Play(Sound.BEEP);
			Redimension_FConfirmOpenCloseBox(this.pnlController, this.pnlReLocation);
		}

        private void Redimension_FConfirmOpenCloseBox(Panel pnlC, Panel pnlR)
        {
            // Centres pnlReLocation inside pnlController. With the designer sizes 240x276 and
            // 232x265 this gives X = 4 and Y = 5; a negative result would mean the inner panel is
            // larger.
            int coordY = (pnlC.Height - pnlR.Height) / 2;
            int coordX = (pnlC.Width - pnlR.Width) / 2;
            pnlR.Location = new Point(coordX, coordY);
        }

		
		/// <summary>
		/// The form is only hidden, not disposed, so showing it again raises Activated and
		/// refreshes it.
		/// </summary>
		private void pictureBox6_Click(object sender, EventArgs e)
		{
			WindowControl.IrAPrincipal();
			this.Hide();
		}

		private void TryToSync()
		{
			try
			{
                if (NetHelper.GetAndCheckSignalStrength() &&
                    NetHelper.CheckForInternetConnection())
				{
					// Only attempted when both the signal check and the connectivity check pass;
					// otherwise pending changes stay local until a later call.
					DB.DBManager.GetInstance().SyncBoxChanges();
				}
			}
			catch (Exception ex)
			{
				// Errors from the network checks or the sync are logged and swallowed, so
				// activation still reaches the beeps and the recentring.
				Logger.GetInstance().WriteErrorLog(ex, "FConfirmOpenCloseBox-->TryToSync");
			}			
		}	
	}
}
