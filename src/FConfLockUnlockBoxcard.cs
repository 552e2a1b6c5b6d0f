/*
 * Confirmation screen for a box card lock, unlock or end-lock. On each activation it fills its
 * fields from CodesManager and the current staff, sets its title and message from
 * Control.Operation, and tries to sync box card changes. It then beeps twice and centres the inner
 * panel. SetTimeOut waits, moves a B-stage operation on to its A stage and returns to the box read
 * screen. Control.Operation is shared state: the value it holds at activation decides the texts
 * shown.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Ionic.Zip;
using System.Threading;
using SICRET_PDA.DB;

namespace SICRET_PDA
{
	/// <summary>
	/// Description résumée de FConfLockUnlockBoxcard.
	/// </summary>
	public class FConfLockUnlockBoxcard : System.Windows.Forms.Form, ILocalizable
	{
		#region Variables designer
		private System.Windows.Forms.TextBox txtStaff;
		private System.Windows.Forms.TextBox txtZone;
		private System.Windows.Forms.TextBox txtBox;
		private System.Windows.Forms.TextBox txtBoxCard;
		private System.Windows.Forms.Label lblStaff;
		private System.Windows.Forms.Label lblBox;
		private System.Windows.Forms.Label lblZone;
		private System.Windows.Forms.Label lblBoxCard;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.PictureBox pictureBox6;
		private System.Windows.Forms.Label lblMessage;
		private System.Windows.Forms.PictureBox pictureBox4;
		private System.Windows.Forms.PictureBox pictureBox3;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Panel pnlFixOnBot;
		private System.Windows.Forms.Panel pnlController;
		private System.Windows.Forms.Panel pnlReLocation;
		private System.Windows.Forms.PictureBox pictureBox5;
		#endregion
		

		public FConfLockUnlockBoxcard()
		{
			ActivityMonitor.NotifyAction();
			//
			// Requis pour la prise en charge du Concepteur Windows Forms
			//
			InitializeComponent();
		}

		/// <summary>
		/// Nettoyage des ressources utilisées.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}

		#region Code généré par le Concepteur Windows Form
		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FConfLockUnlockBoxcard));
            this.txtStaff = new System.Windows.Forms.TextBox();
            this.txtBox = new System.Windows.Forms.TextBox();
            this.txtZone = new System.Windows.Forms.TextBox();
            this.lblStaff = new System.Windows.Forms.Label();
            this.lblBox = new System.Windows.Forms.Label();
            this.lblZone = new System.Windows.Forms.Label();
            this.txtBoxCard = new System.Windows.Forms.TextBox();
            this.lblBoxCard = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox6 = new System.Windows.Forms.PictureBox();
            this.lblMessage = new System.Windows.Forms.Label();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.pnlFixOnBot = new System.Windows.Forms.Panel();
            this.pnlController = new System.Windows.Forms.Panel();
            this.pnlReLocation = new System.Windows.Forms.Panel();
            this.pnlFixOnBot.SuspendLayout();
            this.pnlController.SuspendLayout();
            this.pnlReLocation.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtStaff
            // 
            this.txtStaff.BackColor = System.Drawing.Color.White;
            this.txtStaff.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular);
            this.txtStaff.ForeColor = System.Drawing.Color.Black;
            this.txtStaff.Location = new System.Drawing.Point(8, 222);
            this.txtStaff.MaxLength = 20;
            this.txtStaff.Name = "txtStaff";
            this.txtStaff.Size = new System.Drawing.Size(213, 20);
            this.txtStaff.TabIndex = 5;
            // 
            // txtBox
            // 
            this.txtBox.BackColor = System.Drawing.Color.White;
            this.txtBox.Font = new System.Drawing.Font("Courier New", 8F, System.Drawing.FontStyle.Regular);
            this.txtBox.ForeColor = System.Drawing.Color.Black;
            this.txtBox.Location = new System.Drawing.Point(8, 102);
            this.txtBox.MaxLength = 31;
            this.txtBox.Name = "txtBox";
            this.txtBox.Size = new System.Drawing.Size(213, 19);
            this.txtBox.TabIndex = 7;
            // 
            // txtZone
            // 
            this.txtZone.BackColor = System.Drawing.Color.White;
            this.txtZone.Font = new System.Drawing.Font("Courier New", 8F, System.Drawing.FontStyle.Regular);
            this.txtZone.ForeColor = System.Drawing.Color.Black;
            this.txtZone.Location = new System.Drawing.Point(8, 42);
            this.txtZone.MaxLength = 31;
            this.txtZone.Name = "txtZone";
            this.txtZone.Size = new System.Drawing.Size(213, 19);
            this.txtZone.TabIndex = 8;
            // 
            // lblStaff
            // 
            this.lblStaff.BackColor = System.Drawing.Color.DimGray;
            this.lblStaff.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
            this.lblStaff.ForeColor = System.Drawing.Color.White;
            this.lblStaff.Location = new System.Drawing.Point(38, 200);
            this.lblStaff.Name = "lblStaff";
            this.lblStaff.Size = new System.Drawing.Size(183, 18);
            this.lblStaff.Text = "Resp. Eq. Ejecutante";
            // 
            // lblBox
            // 
            this.lblBox.BackColor = System.Drawing.Color.DimGray;
            this.lblBox.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
            this.lblBox.ForeColor = System.Drawing.Color.White;
            this.lblBox.Location = new System.Drawing.Point(38, 78);
            this.lblBox.Name = "lblBox";
            this.lblBox.Size = new System.Drawing.Size(183, 18);
            this.lblBox.Text = "Caja";
            // 
            // lblZone
            // 
            this.lblZone.BackColor = System.Drawing.Color.DimGray;
            this.lblZone.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
            this.lblZone.ForeColor = System.Drawing.Color.White;
            this.lblZone.Location = new System.Drawing.Point(38, 18);
            this.lblZone.Name = "lblZone";
            this.lblZone.Size = new System.Drawing.Size(183, 18);
            this.lblZone.Text = "Área";
            // 
            // txtBoxCard
            // 
            this.txtBoxCard.BackColor = System.Drawing.Color.White;
            this.txtBoxCard.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular);
            this.txtBoxCard.ForeColor = System.Drawing.Color.Black;
            this.txtBoxCard.Location = new System.Drawing.Point(7, 163);
            this.txtBoxCard.MaxLength = 15;
            this.txtBoxCard.Name = "txtBoxCard";
            this.txtBoxCard.Size = new System.Drawing.Size(213, 20);
            this.txtBoxCard.TabIndex = 2;
            // 
            // lblBoxCard
            // 
            this.lblBoxCard.BackColor = System.Drawing.Color.DimGray;
            this.lblBoxCard.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
            this.lblBoxCard.ForeColor = System.Drawing.Color.White;
            this.lblBoxCard.Location = new System.Drawing.Point(38, 142);
            this.lblBoxCard.Name = "lblBoxCard";
            this.lblBoxCard.Size = new System.Drawing.Size(183, 18);
            this.lblBoxCard.Text = "Tarjeta";
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackColor = System.Drawing.Color.DimGray;
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(2, 4);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(226, 256);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            // 
            // pictureBox6
            // 
            this.pictureBox6.BackColor = System.Drawing.Color.FromArgb(((System.Int32)(((System.Byte)(65)))), ((System.Int32)(((System.Byte)(65)))), ((System.Int32)(((System.Byte)(65)))));
            this.pictureBox6.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox6.Image")));
            this.pictureBox6.Location = new System.Drawing.Point(7, 7);
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.Size = new System.Drawing.Size(27, 24);
            this.pictureBox6.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            // 
            // lblMessage
            // 
            this.lblMessage.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.lblMessage.ForeColor = System.Drawing.Color.FromArgb(((System.Int32)(((System.Byte)(170)))), ((System.Int32)(((System.Byte)(222)))), ((System.Int32)(((System.Byte)(135)))));
            this.lblMessage.Location = new System.Drawing.Point(43, 9);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(192, 25);
            this.lblMessage.Text = "message";
            // 
            // pictureBox4
            // 
            this.pictureBox4.BackColor = System.Drawing.Color.DimGray;
            this.pictureBox4.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox4.Image")));
            this.pictureBox4.Location = new System.Drawing.Point(11, 200);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(27, 16);
            this.pictureBox4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            // 
            // pictureBox3
            // 
            this.pictureBox3.BackColor = System.Drawing.Color.DimGray;
            this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
            this.pictureBox3.Location = new System.Drawing.Point(11, 142);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(27, 18);
            this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.DimGray;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(11, 14);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(22, 22);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            // 
            // pictureBox5
            // 
            this.pictureBox5.BackColor = System.Drawing.Color.DimGray;
            this.pictureBox5.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox5.Image")));
            this.pictureBox5.Location = new System.Drawing.Point(11, 74);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(22, 22);
            this.pictureBox5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            // 
            // pnlFixOnBot
            // 
            this.pnlFixOnBot.BackColor = System.Drawing.Color.FromArgb(((System.Int32)(((System.Byte)(65)))), ((System.Int32)(((System.Byte)(65)))), ((System.Int32)(((System.Byte)(65)))));
            this.pnlFixOnBot.Controls.Add(this.pictureBox6);
            this.pnlFixOnBot.Controls.Add(this.lblMessage);
            this.pnlFixOnBot.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlFixOnBot.Location = new System.Drawing.Point(0, 276);
            this.pnlFixOnBot.Name = "pnlFixOnBot";
            this.pnlFixOnBot.Size = new System.Drawing.Size(240, 44);
            // 
            // pnlController
            // 
            this.pnlController.BackColor = System.Drawing.Color.FromArgb(((System.Int32)(((System.Byte)(65)))), ((System.Int32)(((System.Byte)(65)))), ((System.Int32)(((System.Byte)(65)))));
            this.pnlController.Controls.Add(this.pnlReLocation);
            this.pnlController.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlController.Location = new System.Drawing.Point(0, 0);
            this.pnlController.Name = "pnlController";
            this.pnlController.Size = new System.Drawing.Size(240, 276);
            // 
            // pnlReLocation
            // 
            this.pnlReLocation.BackColor = System.Drawing.Color.FromArgb(((System.Int32)(((System.Byte)(65)))), ((System.Int32)(((System.Byte)(65)))), ((System.Int32)(((System.Byte)(65)))));
            this.pnlReLocation.Controls.Add(this.txtStaff);
            this.pnlReLocation.Controls.Add(this.lblStaff);
            this.pnlReLocation.Controls.Add(this.pictureBox4);
            this.pnlReLocation.Controls.Add(this.pictureBox5);
            this.pnlReLocation.Controls.Add(this.txtBoxCard);
            this.pnlReLocation.Controls.Add(this.pictureBox3);
            this.pnlReLocation.Controls.Add(this.lblBoxCard);
            this.pnlReLocation.Controls.Add(this.lblBox);
            this.pnlReLocation.Controls.Add(this.pictureBox1);
            this.pnlReLocation.Controls.Add(this.lblZone);
            this.pnlReLocation.Controls.Add(this.txtZone);
            this.pnlReLocation.Controls.Add(this.txtBox);
            this.pnlReLocation.Controls.Add(this.pictureBox2);
            this.pnlReLocation.Location = new System.Drawing.Point(5, 9);
            this.pnlReLocation.Name = "pnlReLocation";
            this.pnlReLocation.Size = new System.Drawing.Size(230, 265);
            // 
            // FConfLockUnlockBoxcard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((System.Int32)(((System.Byte)(65)))), ((System.Int32)(((System.Byte)(65)))), ((System.Int32)(((System.Byte)(65)))));
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.pnlController);
            this.Controls.Add(this.pnlFixOnBot);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "FConfLockUnlockBoxcard";
            this.Text = "Reposición verificada";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Activated += new System.EventHandler(this.FConfLockUnlockBoxcard_Activated);
            this.pnlFixOnBot.ResumeLayout(false);
            this.pnlController.ResumeLayout(false);
            this.pnlReLocation.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

        public void inicializar()
        {
            ApplyLocation();
            // The zone is not stored here; it is looked up from the current box code each time.
            this.txtZone.Text = CodesManager.GetZoneByBoxCode(CodesManager.BoxCode);
            this.txtBox.Text = CodesManager.BoxCode;
            this.txtStaff.Text = Validador.CurrentStaff.PlateNumber;
            this.txtBoxCard.Text = CodesManager.RequestCode_Cut;

            // UNLOCK_BOXCARD_A and any operation not listed leave lblMessage untouched, so it
            // keeps its designer text "message" or the text from an earlier activation.
            switch (Control.Operation)
            {
                case (int)Operation.LOCK_BOXCARD:

                    this.lblMessage.Text = Validador.internationalization.TranslateString("BoxCardLock");

                    break;
                case (int)Operation.UNLOCK_BOXCARD_B:

                    this.lblMessage.Text = Validador.internationalization.TranslateString("BoxCardUnlock");

                    break;
                case (int)Operation.ENDLOCK_BOXCARD_B:

                    this.lblMessage.Text = Validador.internationalization.TranslateString("BoxCardEndLock");

                    break;
                case (int)Operation.UNLOCK_BOXCARD_A:

                    break;
            }

            // The sync runs on the calling thread before Update, so a slow network call delays the
            // screen repaint.
            this.TryToSync();
            base.Update();
        }

        public void SetTimeOut(int milis)
        {   
            // Thread.Sleep blocks the calling thread for the whole delay; if called on the UI
            // thread, the form does not respond meanwhile.
            Thread.Sleep(milis);

            // Only the two B operations are advanced to their A counterpart; any other value is
            // left as it is before the box read screen opens.
            if (Control.Operation == (int)Operation.UNLOCK_BOXCARD_B)
            {
                Control.Operation = (int)Operation.UNLOCK_BOXCARD_A;
            }
            else if (Control.Operation == (int)Operation.ENDLOCK_BOXCARD_B)
            {
                Control.Operation = (int)Operation.ENDLOCK_BOXCARD_A;
            }
            WindowControl.GoToBoxRead();
            this.Hide();
        }
        public void ApplyLocation()
        {
            // ENDLOCK operations match no case, so the title keeps its previous value, initially
            // "Reposición verificada".
            switch (Control.Operation)
            {
                
                case (int)Operation.LOCK_BOXCARD:
                    this.Text = Validador.internationalization.TranslateString("Confirm Lock BoxCard");
                    break;
                case (int)Operation.UNLOCK_BOXCARD_A:
                case (int)Operation.UNLOCK_BOXCARD_B:
                    this.Text = Validador.internationalization.TranslateString("Confirm Unlock BoxCard");
                    break;
            }
            this.lblBox.Text = Validador.internationalization.TranslateString("Box");
            this.lblBoxCard.Text = Validador.internationalization.TranslateString("BoxCard");
            this.lblStaff.Text = Validador.internationalization.TranslateString("Responsible");
            this.lblZone.Text = Validador.internationalization.TranslateString("Zone");

        }

        /// <summary>
        /// Activated fires every time the form regains focus, so fields are reloaded and a sync is
        /// attempted again on each return. The one-second sleep between beeps blocks the UI thread.
        /// </summary>
        private void FConfLockUnlockBoxcard_Activated(object sender, System.EventArgs e)
        {
            inicializar();
            new Sound().Play(Sound.BEEP);
            System.Threading.Thread.Sleep(1000);
            new Sound().Play(Sound.BEEP);

            Redimension_FConfBlockUnblockBoxcard(pnlController, pnlReLocation);
        }

        private void Redimension_FConfBlockUnblockBoxcard(Panel pnlC, Panel pnlR)
        {
            // Integer division centres the inner panel, e.g. 276 high and 240 wide outer, 265 by
            // 230 inner gives (5, 5); an inner panel larger than the outer gets negative offsets.
            int h = (pnlC.Height - pnlR.Height) / 2;
            int w = (pnlC.Width - pnlR.Width) / 2;
            pnlR.Location = new Point(w, h);
        }

        private void TryToSync()
        {
            try
            {
                // The && short-circuits, so the internet check runs only when the signal check
                // passes.
                if(NetHelper.GetAndCheckSignalStrength() && NetHelper.CheckForInternetConnection())
                    DBManager.GetInstance().SyncBoxCardChanges();
            }
            catch (Exception ex) 
            {
                // Errors are logged and swallowed, so a failed sync never stops the confirmation
                // from showing.
                Logger.GetInstance().WriteErrorLog(ex, "FConfLockUnlockBoxcard-->TryToSync");
            }
        }

    }
}
