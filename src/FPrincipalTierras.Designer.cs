namespace SICRET_PDA
{
    partial class FPrincipalTierras
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblAppVersion;
        private System.Windows.Forms.PictureBox pbGarledorLogo;
        private System.Windows.Forms.PictureBox pbSicretLogo;
        private System.Windows.Forms.Panel pnlController;
        private System.Windows.Forms.Panel pnlReLocation;
        private SC_ImageButton scRemoveGround;
        private SC_ImageButton scApplyGround;
        private SC_ImageButton scUnlock;
        private SC_ImageButton scGoBack;
        private System.Windows.Forms.Panel panel1;
        private SC_Animator anmSemaphore;
        private SC_ImageButton scLock;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FPrincipalTierras));
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblAppVersion = new System.Windows.Forms.Label();
            this.pbGarledorLogo = new System.Windows.Forms.PictureBox();
            this.pbSicretLogo = new System.Windows.Forms.PictureBox();
            this.pnlController = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.anmSemaphore = new SC_Animator(this.components);
            this.pnlReLocation = new System.Windows.Forms.Panel();
            this.scGoBack = new SC_ImageButton(this.components);
            this.scApplyGround = new SC_ImageButton(this.components);
            this.scRemoveGround = new SC_ImageButton(this.components);
            this.scLock = new SC_ImageButton(this.components);
            this.scUnlock = new SC_ImageButton(this.components);
            this.pnlHeader.SuspendLayout();
            this.pnlController.SuspendLayout();
            this.panel1.SuspendLayout();
            this.pnlReLocation.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlHeader
            // 
            this.pnlHeader.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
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
            this.pbGarledorLogo.Size = new System.Drawing.Size(73, 31);
            this.pbGarledorLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // pbSicretLogo
            // 
            this.pbSicretLogo.Image = ((System.Drawing.Image)(resources.GetObject("pbSicretLogo.Image")));
            this.pbSicretLogo.Location = new System.Drawing.Point(179, 3);
            this.pbSicretLogo.Name = "pbSicretLogo";
            this.pbSicretLogo.Size = new System.Drawing.Size(51, 31);
            this.pbSicretLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // pnlController
            // 
            this.pnlController.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.pnlController.Controls.Add(this.panel1);
            this.pnlController.Controls.Add(this.pnlReLocation);
            this.pnlController.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlController.Location = new System.Drawing.Point(0, 39);
            this.pnlController.Name = "pnlController";
            this.pnlController.Size = new System.Drawing.Size(240, 281);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.panel1.Controls.Add(this.anmSemaphore);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 249);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(240, 32);
            // 
            // anmSemaphore
            // 
            this.anmSemaphore.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.anmSemaphore.Bitmap = ((System.Drawing.Bitmap)(resources.GetObject("anmSemaphore.Bitmap")));
            this.anmSemaphore.ForeColor = System.Drawing.Color.White;
            this.anmSemaphore.Location = new System.Drawing.Point(210, 3);
            this.anmSemaphore.Name = "anmSemaphore";
            this.anmSemaphore.Size = new System.Drawing.Size(26, 26);
            this.anmSemaphore.TabIndex = 6;
            // 
            // pnlReLocation
            // 
            this.pnlReLocation.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.pnlReLocation.Controls.Add(this.scGoBack);
            this.pnlReLocation.Controls.Add(this.scApplyGround);
            this.pnlReLocation.Controls.Add(this.scRemoveGround);
            this.pnlReLocation.Controls.Add(this.scLock);
            this.pnlReLocation.Controls.Add(this.scUnlock);
            this.pnlReLocation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlReLocation.Location = new System.Drawing.Point(0, 0);
            this.pnlReLocation.Name = "pnlReLocation";
            this.pnlReLocation.Size = new System.Drawing.Size(240, 281);
            // 
            // scGoBack
            // 
            this.scGoBack.BackColor = System.Drawing.Color.FromArgb(155, 155, 155);
            this.scGoBack.BorderColor = System.Drawing.Color.Black;
            this.scGoBack.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.scGoBack.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.scGoBack.HighBorder = true;
            this.scGoBack.Image = ((System.Drawing.Image)(resources.GetObject("scGoBack.Image")));
            this.scGoBack.Location = new System.Drawing.Point(64, 202);
            this.scGoBack.MakeTransparent = true;
            this.scGoBack.Name = "scGoBack";
            this.scGoBack.PressedAnimation = true;
            this.scGoBack.PressedBackColor = System.Drawing.Color.OrangeRed;
            this.scGoBack.PressedBorder = true;
            this.scGoBack.Size = new System.Drawing.Size(116, 31);
            this.scGoBack.TabIndex = 20;
            this.scGoBack.Text = "    Volver";
            this.scGoBack.Click += new System.EventHandler(this.scGoBack_Click);
            // 
            // scApplyGround
            // 
            this.scApplyGround.BackColor = System.Drawing.Color.FromArgb(155, 155, 155);
            this.scApplyGround.BorderColor = System.Drawing.Color.Black;
            this.scApplyGround.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.scApplyGround.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.scApplyGround.HighBorder = true;
            this.scApplyGround.Image = ((System.Drawing.Image)(resources.GetObject("scApplyGround.Image")));
            this.scApplyGround.Location = new System.Drawing.Point(41, 13);
            this.scApplyGround.MakeTransparent = true;
            this.scApplyGround.Name = "scApplyGround";
            this.scApplyGround.PressedAnimation = true;
            this.scApplyGround.PressedBackColor = System.Drawing.Color.OrangeRed;
            this.scApplyGround.PressedBorder = true;
            this.scApplyGround.Size = new System.Drawing.Size(166, 37);
            this.scApplyGround.TabIndex = 14;
            this.scApplyGround.Text = "Poner Tierra";
            this.scApplyGround.Click += new System.EventHandler(this.scApplyGround_Click);
            // 
            // scRemoveGround
            // 
            this.scRemoveGround.BackColor = System.Drawing.Color.FromArgb(155, 155, 155);
            this.scRemoveGround.BorderColor = System.Drawing.Color.Black;
            this.scRemoveGround.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.scRemoveGround.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.scRemoveGround.HighBorder = true;
            this.scRemoveGround.Image = ((System.Drawing.Image)(resources.GetObject("scRemoveGround.Image")));
            this.scRemoveGround.Location = new System.Drawing.Point(41, 57);
            this.scRemoveGround.MakeTransparent = true;
            this.scRemoveGround.Name = "scRemoveGround";
            this.scRemoveGround.PressedAnimation = true;
            this.scRemoveGround.PressedBackColor = System.Drawing.Color.OrangeRed;
            this.scRemoveGround.PressedBorder = true;
            this.scRemoveGround.Size = new System.Drawing.Size(166, 37);
            this.scRemoveGround.TabIndex = 15;
            this.scRemoveGround.Text = "Quitar Tierra";
            this.scRemoveGround.Click += new System.EventHandler(this.scRemoveGround_Click);
            // 
            // scLock
            // 
            this.scLock.BackColor = System.Drawing.Color.FromArgb(155, 155, 155);
            this.scLock.BorderColor = System.Drawing.Color.Black;
            this.scLock.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.scLock.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.scLock.HighBorder = true;
            this.scLock.Image = ((System.Drawing.Image)(resources.GetObject("scLock.Image")));
            this.scLock.Location = new System.Drawing.Point(41, 101);
            this.scLock.MakeTransparent = true;
            this.scLock.Name = "scLock";
            this.scLock.PressedAnimation = true;
            this.scLock.PressedBackColor = System.Drawing.Color.OrangeRed;
            this.scLock.PressedBorder = true;
            this.scLock.Size = new System.Drawing.Size(166, 37);
            this.scLock.TabIndex = 16;
            this.scLock.Text = "Candar";
            this.scLock.Click += new System.EventHandler(this.scLock_Click);
            // 
            // scUnlock
            // 
            this.scUnlock.BackColor = System.Drawing.Color.FromArgb(155, 155, 155);
            this.scUnlock.BorderColor = System.Drawing.Color.Black;
            this.scUnlock.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.scUnlock.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.scUnlock.HighBorder = true;
            this.scUnlock.Image = ((System.Drawing.Image)(resources.GetObject("scUnlock.Image")));
            this.scUnlock.Location = new System.Drawing.Point(41, 145);
            this.scUnlock.MakeTransparent = true;
            this.scUnlock.Name = "scUnlock";
            this.scUnlock.PressedAnimation = true;
            this.scUnlock.PressedBackColor = System.Drawing.Color.OrangeRed;
            this.scUnlock.PressedBorder = true;
            this.scUnlock.Size = new System.Drawing.Size(166, 37);
            this.scUnlock.TabIndex = 17;
            this.scUnlock.Text = "Descandar";
            this.scUnlock.Click += new System.EventHandler(this.scUnlock_Click);
            // 
            // FPrincipalTierras
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.pnlController);
            this.Controls.Add(this.pnlHeader);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "FPrincipalTierras";
            this.Text = "Principal";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Deactivate += new System.EventHandler(this.FPrincipalTierras_Deactivate);
            this.Load += new System.EventHandler(this.FPrincipalTierras_Load);
            this.Activated += new System.EventHandler(this.FPrincipalTierras_Activated);
            this.pnlHeader.ResumeLayout(false);
            this.pnlController.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.pnlReLocation.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
