/*
 * Lets the signed-in staff member switch to another plant they have access to. The constructor
 * builds the layout, swaps in translated texts, fills the combo with the codes of accessible
 * plants other than the current one, and centres the inner panel. Accept maps the chosen code back
 * to a plant record, makes it current and applies permissions. When signal and internet checks
 * pass, it then fetches the sync limit and three flags from the web service and registers the
 * device before returning to the main window. Web service errors are logged and never stop
 * navigation.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SICRET_PDA.Logic;
using SICRET_PDA.DB;
using SICRET_PDA.SicretPDAWS;

namespace SICRET_PDA
{
	public class FPlantChange : System.Windows.Forms.Form, ILocalizable
	{
        private System.Windows.Forms.Label LInicioSesión;
        private System.Windows.Forms.ComboBox CbPlants;
        private System.Windows.Forms.Panel pnlHeader;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private SC_ImageButton btnCancel;
        private SC_ImageButton btnAccept;
        private System.Windows.Forms.PictureBox pbSicretLogo;
        private System.Windows.Forms.Label lblAppVersion;
        private System.Windows.Forms.PictureBox pbPlant;
        private System.Windows.Forms.PictureBox pbRoundPanel;
        private System.Windows.Forms.Panel pnlFixOnBot;
        private System.Windows.Forms.Panel pnlController;
        private System.Windows.Forms.Panel pnlReLocation;
        private System.Windows.Forms.PictureBox pbGarledorLogo;

        /// <summary>
        /// Header docks top and buttons dock bottom; pnlController fills the rest and holds
        /// pnlReLocation, which the constructor centres. Accept and Cancel also carry DialogResult
        /// OK and Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FPlantChange));
            this.LInicioSesión = new System.Windows.Forms.Label();
            this.CbPlants = new System.Windows.Forms.ComboBox();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblAppVersion = new System.Windows.Forms.Label();
            this.pbGarledorLogo = new System.Windows.Forms.PictureBox();
            this.pbSicretLogo = new System.Windows.Forms.PictureBox();
            this.pbPlant = new System.Windows.Forms.PictureBox();
            this.pbRoundPanel = new System.Windows.Forms.PictureBox();
            this.btnCancel = new SICRET_PDA.SC_ImageButton(this.components);
            this.btnAccept = new SICRET_PDA.SC_ImageButton(this.components);
            this.pnlFixOnBot = new System.Windows.Forms.Panel();
            this.pnlController = new System.Windows.Forms.Panel();
            this.pnlReLocation = new System.Windows.Forms.Panel();
            this.pnlHeader.SuspendLayout();
            this.pnlFixOnBot.SuspendLayout();
            this.pnlController.SuspendLayout();
            this.pnlReLocation.SuspendLayout();
            this.SuspendLayout();
            // 
            // LInicioSesión
            // 
            this.LInicioSesión.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Bold);
            this.LInicioSesión.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(55)), ((System.Byte)(0)));
            this.LInicioSesión.Location = new System.Drawing.Point(4, 7);
            this.LInicioSesión.Name = "LInicioSesión";
            this.LInicioSesión.Size = new System.Drawing.Size(210, 20);
            this.LInicioSesión.Text = "Cambio de planta";
            this.LInicioSesión.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // CbPlants
            // 
            this.CbPlants.BackColor = System.Drawing.Color.White;
            this.CbPlants.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.CbPlants.ForeColor = System.Drawing.Color.Black;
            this.CbPlants.Location = new System.Drawing.Point(49, 79);
            this.CbPlants.Name = "CbPlants";
            this.CbPlants.Size = new System.Drawing.Size(150, 24);
            this.CbPlants.TabIndex = 0;
            this.CbPlants.SelectedIndexChanged += new System.EventHandler(this.CbLogin_SelectedIndexChanged);
            // 
            // pnlHeader
            // 
            this.pnlHeader.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(65)), ((System.Byte)(65)), ((System.Byte)(65)));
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
            this.lblAppVersion.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // pbGarledorLogo
            // 
            this.pbGarledorLogo.Image = ((System.Drawing.Image)(resources.GetObject("pbGarledorLogo.Image")));
            this.pbGarledorLogo.Location = new System.Drawing.Point(4, 4);
            this.pbGarledorLogo.Name = "pbGarledorLogo";
            this.pbGarledorLogo.Size = new System.Drawing.Size(79, 32);
            // 
            // pbSicretLogo
            // 
            this.pbSicretLogo.Image = ((System.Drawing.Image)(resources.GetObject("pbSicretLogo.Image")));
            this.pbSicretLogo.Location = new System.Drawing.Point(181, 3);
            this.pbSicretLogo.Name = "pbSicretLogo";
            this.pbSicretLogo.Size = new System.Drawing.Size(52, 33);
            // 
            // pbPlant
            // 
            this.pbPlant.BackColor = System.Drawing.Color.DimGray;
            this.pbPlant.Image = ((System.Drawing.Image)(resources.GetObject("pbPlant.Image")));
            this.pbPlant.Location = new System.Drawing.Point(17, 79);
            this.pbPlant.Name = "pbPlant";
            this.pbPlant.Size = new System.Drawing.Size(26, 24);
            this.pbPlant.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // pbRoundPanel
            // 
            this.pbRoundPanel.Image = ((System.Drawing.Image)(resources.GetObject("pbRoundPanel.Image")));
            this.pbRoundPanel.Location = new System.Drawing.Point(3, 29);
            this.pbRoundPanel.Name = "pbRoundPanel";
            this.pbRoundPanel.Size = new System.Drawing.Size(212, 120);
            this.pbRoundPanel.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Gray;
            this.btnCancel.BorderColor = System.Drawing.Color.Black;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Image = ((System.Drawing.Image)(resources.GetObject("btnCancel.Image")));
            this.btnCancel.Location = new System.Drawing.Point(176, 3);
            this.btnCancel.MakeTransparent = true;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.PressedBackColor = System.Drawing.Color.White;
            this.btnCancel.Size = new System.Drawing.Size(60, 60);
            this.btnCancel.TabIndex = 27;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnAccept
            // 
            this.btnAccept.BackColor = System.Drawing.Color.Gray;
            this.btnAccept.BorderColor = System.Drawing.Color.Black;
            this.btnAccept.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnAccept.ForeColor = System.Drawing.Color.White;
            this.btnAccept.Image = ((System.Drawing.Image)(resources.GetObject("btnAccept.Image")));
            this.btnAccept.Location = new System.Drawing.Point(4, 3);
            this.btnAccept.MakeTransparent = true;
            this.btnAccept.Name = "btnAccept";
            this.btnAccept.PressedBackColor = System.Drawing.Color.White;
            this.btnAccept.Size = new System.Drawing.Size(60, 60);
            this.btnAccept.TabIndex = 26;
            this.btnAccept.Click += new System.EventHandler(this.btnAccept_Click);
            // 
            // pnlFixOnBot
            // 
            this.pnlFixOnBot.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(65)), ((System.Byte)(65)), ((System.Byte)(65)));
            this.pnlFixOnBot.Controls.Add(this.btnAccept);
            this.pnlFixOnBot.Controls.Add(this.btnCancel);
            this.pnlFixOnBot.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlFixOnBot.Location = new System.Drawing.Point(0, 247);
            this.pnlFixOnBot.Name = "pnlFixOnBot";
            this.pnlFixOnBot.Size = new System.Drawing.Size(240, 73);
            // 
            // pnlController
            // 
            this.pnlController.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(65)), ((System.Byte)(65)), ((System.Byte)(65)));
            this.pnlController.Controls.Add(this.pnlReLocation);
            this.pnlController.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlController.Location = new System.Drawing.Point(0, 39);
            this.pnlController.Name = "pnlController";
            this.pnlController.Size = new System.Drawing.Size(240, 208);
            // 
            // pnlReLocation
            // 
            this.pnlReLocation.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(65)), ((System.Byte)(65)), ((System.Byte)(65)));
            this.pnlReLocation.Controls.Add(this.LInicioSesión);
            this.pnlReLocation.Controls.Add(this.pbPlant);
            this.pnlReLocation.Controls.Add(this.CbPlants);
            this.pnlReLocation.Controls.Add(this.pbRoundPanel);
            this.pnlReLocation.Location = new System.Drawing.Point(10, 30);
            this.pnlReLocation.Name = "pnlReLocation";
            this.pnlReLocation.Size = new System.Drawing.Size(220, 155);
            // 
            // FPlantChange
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(65)), ((System.Byte)(65)), ((System.Byte)(65)));
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.pnlController);
            this.Controls.Add(this.pnlFixOnBot);
            this.Controls.Add(this.pnlHeader);
            this.KeyPreview = true;
            this.Location = new System.Drawing.Point(0, 0);
            this.MinimizeBox = false;
            this.Name = "FPlantChange";
            this.Text = "Inicio de sesión";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.pnlHeader.ResumeLayout(false);
            this.pnlFixOnBot.ResumeLayout(false);
            this.pnlController.ResumeLayout(false);
            this.pnlReLocation.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        public FPlantChange()
		{
			InitializeComponent();
			// Must follow InitializeComponent, since it writes to the controls created there.
			ApplyLocation();
			ActivityMonitor.NotifyAction();
			// Reads Validador.CurrentStaff and Validador.CurrentPlant, so both must be set before
			// this form is built.
			this.inicializar();
            CbPlants.Focus();
            // Runs last so the centring uses the panel sizes after layout.
            this.Redimension_FPlantChange(this.pnlController, this.pnlReLocation);
		}
		
        private void Redimension_FPlantChange(Panel pnlC, Panel pnlR)
        {
            // With the designer sizes (240x208 outer, 220x155 inner), this gives X = 10 and Y = 53
            // / 2 = 26 by integer division.
            int posiblePosY = (pnlC.Height - pnlR.Height) / 2;
            int posiblePosX = (pnlC.Width - pnlR.Width) / 2;
            Point posicion = new Point(posiblePosX, posiblePosY);
            pnlR.Location = posicion;            
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            base.Dispose( disposing );
        }

        private void btnAccept_Click(object sender, EventArgs e)
		{
			PDAPlant plant;

			// Re-reads the plants and matches by code against SelectedItem. If nothing is selected
			// or no code matches, the loop ends with no change and the form stays open.
			foreach (PDAPlant p in DBManager.GetInstance().GetAllPlantsWithAccessFor(Validador.CurrentStaff.Id))
			{
				plant = p;
				if (plant.Code.Equals(this.CbPlants.SelectedItem))
				{
					Validador.CurrentPlant = plant;
					Validador.ApplyPermissions();
                    if (Validador.CurrentPlant != null)
                    {
                        // The sync limit is fetched only when both checks pass; otherwise the
                        // earlier maxTimeWithoutSync is kept.
                        if (NetHelper.GetAndCheckSignalStrength() && NetHelper.CheckForInternetConnection())
                        {
                            try
                            {
                                Validador.maxTimeWithoutSync = NetHelper.WebService.MaxTimeWithoutSync(Validador.CurrentPlant);
                            }
                            catch (Exception ex)
                            {
                                Logger.GetInstance().WriteErrorLog(ex, "FPlantChange-->btnAccept_Click");
                            }
                        }
                    }
                    
                    // One try covers all four calls. If RegisterPDA throws, the flag updates after
                    // it are skipped and their earlier values stay.
                    try
                    {
                        if (NetHelper.GetAndCheckSignalStrength() && NetHelper.CheckForInternetConnection())
                        {
                            NetHelper.WebService.RegisterPDA(DeviceInfo.GetInstance(), Validador.internationalization.TranslateString("Main_Version"), Validador.CurrentPlant.Id, Validador.socketURL);
                            CodesManager.RedirectToMainGroundForm = NetHelper.WebService.RedirectToMainGroundForm(Validador.CurrentPlant);
                            CodesManager.ShowAlternativeCPOptions = NetHelper.WebService.ShowAlternativeCPOptions(Validador.CurrentPlant);
                            CodesManager.RedirectTemporalReplenishCardToFinish = NetHelper.WebService.RedirectTemporalReplenishCardToFinish(Validador.CurrentPlant);
                        }
                    }
                    catch (Exception ex)                    
                    {
                        Logger.GetInstance().WriteErrorLog(ex, "FPlantChange-->btnAccept_Click");                    
                    }

                    // Runs whether or not the network calls succeeded.
                    WindowControl.IrAPrincipal();
                    WindowControl.UpdateThunder();
					this.Close();
					return;
				}
			}
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
            try
            {
                // Cancel keeps the current plant and refreshes only this one flag.
                if (NetHelper.GetAndCheckSignalStrength() && NetHelper.CheckForInternetConnection())
                {
                    CodesManager.RedirectToMainGroundForm = NetHelper.WebService.RedirectToMainGroundForm(Validador.CurrentPlant);
                }
            }
            catch (Exception ex)
            {
                Logger.GetInstance().WriteErrorLog(ex, "FPlantChange-->btnCancel_Click");                
            }

			WindowControl.IrAPrincipal();
			this.Close();
		}

		private void CbLogin_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Copies the selected code into the combo's edit text.
			this.CbPlants.Text = CbPlants.SelectedItem.ToString();
		}

		public void inicializar()
		{
			this.CbPlants.Items.Clear();
			this.FillPlantsList();
		}

		private void FillPlantsList()
		{
			this.CbPlants.Items.Clear();
			PDAPlant plant;
            foreach (PDAPlant p in DBManager.GetInstance().GetAllPlantsWithAccessFor(Validador.CurrentStaff.Id))
			{
				plant = p;
                // The current plant is left out so the list offers only a change. With access to
                // no other plant, the combo stays empty and Accept does nothing.
                if (plant.Id != Validador.CurrentPlant.Id)
                {
                    this.CbPlants.Items.Add(plant.Code);
                }
            }

            // Preselects the first code through Text.
            if (this.CbPlants.Items.Count > 0)
                this.CbPlants.Text = this.CbPlants.Items[0].ToString();
        }

        public void ApplyLocation()
        {
            // The same key feeds both the window title and the heading label.
            this.Text = Validador.internationalization.TranslateString("PlantChange");
            lblAppVersion.Text = Validador.internationalization.TranslateString("Main_Version");
			
			this.LInicioSesión.Text = Validador.internationalization.TranslateString("PlantChange");
		}

		private void CbPlants_SelectedIndexChanged(object sender, EventArgs e)
		{
			FillPlantsList();
		}
	}//fin class
}//fin namespace
