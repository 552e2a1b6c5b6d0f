/*
 * Shows a modal, borderless message dialog with a header, a read-only message text, an icon and
 * one or two localized buttons, and returns the DialogResult of the button pressed. Callers use
 * the static Mostrar overloads. Each one builds the form through a private constructor, which sets
 * the texts, picks the bitmap through ImgIcono and sets up the buttons through Botonera, and then
 * blocks on ShowDialog. Every overload except the three-argument one first plays an error sound
 * when the icon is Hand. One overload starts a form timer that closes the dialog on its own, and
 * another switches vertical scrolling on the message box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SICRET_PDA.Local;
using MensajeIcon = SICRET_PDA.Local.Imagen;

namespace SICRET_PDA
{	
	public class FMensaje : System.Windows.Forms.Form
	{
		#region Variables

		public enum FMensajeIcon
		{
			Exclamation,
			Hand,
			Information,
			OK,
			Question			
		}

        /// <summary>
        /// Created only when a positive auto-close delay is given and null otherwise, so StartTimer
        /// and the tick handler depend on it having been assigned first.
        /// </summary>
        System.Windows.Forms.Timer m_autocloseTimer;

		private System.Windows.Forms.Panel pnEncabezado;
		private System.Windows.Forms.PictureBox picIcono;
		private System.Windows.Forms.Label lbEncabezado;
		private System.Windows.Forms.TextBox txtMensaje;
		private System.Windows.Forms.Label lbTítulo;
		private System.Windows.Forms.Button bCancelarNo;
		private System.Windows.Forms.Button bAceptarSí;

		private System.ComponentModel.IContainer components = null;

		#endregion
				
		#region Funciones Publicas

		public string TextoTítulo
		{
			get { return lbTítulo.Text; }
			set { lbTítulo.Text=value; }
		}
				
		public string TextoEncabezado
		{
			get { return lbEncabezado.Text; }
			set { lbEncabezado.Text = value; }
		}

		/// <summary>
		/// Write-only; the text goes into the read-only multiline box, which gets a vertical scroll
		/// bar only through the scroll overload of Mostrar.
		/// </summary>
		public string TextoMensaje
		{
			set { txtMensaje.Text = value; }
		}

		public System.Drawing.Bitmap Icono
		{
			set { picIcono.Image = value; }
		}
		
		/// <summary>
		/// Both private constructors chain here, so ActivityMonitor.NotifyAction runs once for
		/// every dialog, before its controls are built.
		/// </summary>
		public FMensaje()
		{
            ActivityMonitor.NotifyAction();

			InitializeComponent();			
		}

		/// <summary>
		/// The property setters write straight to controls, so they only work because this() has
		/// already run InitializeComponent. The window caption comes from the translation key
		/// MSG_Info.
		/// </summary>
		private FMensaje(string título, string encabezado, string mensaje, System.Windows.Forms.MessageBoxButtons botonera, FMensajeIcon icono) : this()
		{
			TextoTítulo = "Sicret";
			TextoEncabezado = encabezado;
			TextoMensaje = mensaje;			
			ImgIcono = icono;
			Botonera = botonera;
            this.Text = Validador.internationalization.TranslateString("MSG_Info");
	
		}

        private FMensaje(string encabezado, string mensaje,
            MessageBoxButtons botonera, FMensajeIcon icono, int autoCloseTimer)
            : this()
        {
            TextoTítulo = "Sicret";
            TextoEncabezado = encabezado;
            TextoMensaje = mensaje;
            ImgIcono = icono;
            Botonera = botonera;
            this.Text = Validador.internationalization.TranslateString("MSG_Info");

            // A delay of zero or less creates no timer, so the dialog stays open until a button is
            // pressed.
            if (0 < autoCloseTimer)
            {

                m_autocloseTimer = new Timer();
                StartTimer(autoCloseTimer);
            }

        }

        /// <summary>
        /// tickTime is the timer Interval in milliseconds. For example, 3000 closes the dialog
        /// about three seconds after construction, because the timer is enabled here, before
        /// ShowDialog is called.
        /// </summary>
        private void StartTimer(int tickTime) 
        {

            m_autocloseTimer.Interval = tickTime;

            m_autocloseTimer.Tick += new System.EventHandler(autocloseTimer_Tick);
            m_autocloseTimer.Enabled = true;

        }

        /// <summary>
        /// Disabling the timer first makes the tick act only once. Close then ends the modal loop,
        /// and ShowDialog returns.
        /// </summary>
        private void autocloseTimer_Tick(object sender, System.EventArgs e)
        {
            m_autocloseTimer.Enabled = false;

            this.Close();

        }


		#endregion

		#region Funciones Privadas

		/// <summary>
		/// Write-only mapping from the enum to bitmaps in Imagen; any value outside the five named
		/// members falls back to the Information image.
		/// </summary>
		public FMensajeIcon ImgIcono
		{
			set	
			{				
				switch (value)
				{
					
					case FMensajeIcon.Exclamation:
						Icono = MensajeIcon.Exclamation;
						break;
					case FMensajeIcon.Hand:
						Icono = MensajeIcon.Hand;
						break;
					case FMensajeIcon.Information:
						Icono = MensajeIcon.Information;
						break;
					case FMensajeIcon.OK:
						Icono = MensajeIcon.Ok;
						break;
					case FMensajeIcon.Question:
						Icono = MensajeIcon.Question;
						break;
					default:
						Icono = MensajeIcon.Information;
						break;
				}
			}
		}

		/// <summary>
		/// Only OKCancel, RetryCancel and YesNo show both buttons. Every other value, such as
		/// YesNoCancel, shows the accept button alone with OK. Clicking a button whose DialogResult
		/// is not None closes the modal form, and that value becomes what ShowDialog returns.
		/// </summary>
		public System.Windows.Forms.MessageBoxButtons Botonera
		{
			set
			{
				switch(value)
				{
					case MessageBoxButtons.OKCancel:
                        bAceptarSí.Text = SICRET_PDA.Validador.internationalization.TranslateString("B2_OK");
                        bCancelarNo.Text = SICRET_PDA.Validador.internationalization.TranslateString("B2_Cancel");
						bAceptarSí.Visible = true;
						bCancelarNo.Visible = true;
                        bCancelarNo.DialogResult = System.Windows.Forms.DialogResult.Cancel;
						bAceptarSí.DialogResult = System.Windows.Forms.DialogResult.OK;
						break;

                    case MessageBoxButtons.RetryCancel:
                        bAceptarSí.Text = SICRET_PDA.Validador.internationalization.TranslateString("B2_Retry");
                        bCancelarNo.Text = SICRET_PDA.Validador.internationalization.TranslateString("B2_Cancel");
                        bAceptarSí.Visible = true;
                        bCancelarNo.Visible = true;
                        bCancelarNo.DialogResult = DialogResult.Cancel;
                        bAceptarSí.DialogResult = DialogResult.Retry;
                        break;

					case MessageBoxButtons.YesNo:
                        bAceptarSí.Text = SICRET_PDA.Validador.internationalization.TranslateString("B4_Yes");
                        bCancelarNo.Text = SICRET_PDA.Validador.internationalization.TranslateString("B4_No");
						bCancelarNo.Visible = true;
						bAceptarSí.Visible = true;
                        bCancelarNo.DialogResult = System.Windows.Forms.DialogResult.No;
						bAceptarSí.DialogResult = System.Windows.Forms.DialogResult.Yes;						
						break;					
					default:
                        bAceptarSí.Text = SICRET_PDA.Validador.internationalization.TranslateString("B2_OK");
						bAceptarSí.Visible = true;
						bCancelarNo.Visible = false;
						bCancelarNo.DialogResult = System.Windows.Forms.DialogResult.None;
                        bAceptarSí.DialogResult = System.Windows.Forms.DialogResult.OK;
						
						break;
				}
			}
		}
		
		#endregion

		#region Funciones Estaticas Públicas
		
		/// <summary>
		/// This is the only overload that never plays the error sound, even for Hand, and it leaves
		/// the header empty.
		/// </summary>
		public static DialogResult Mostrar(string mensaje, MessageBoxButtons botonera, FMensajeIcon icono)
		{			
			FMensaje frmMensaje = new FMensaje("", "", mensaje, botonera, icono);
			return frmMensaje.ShowDialog();
		}

		public static DialogResult Mostrar(string encabezado, string mensaje, MessageBoxButtons botonera, FMensajeIcon icono)
		{			
			FMensaje frmMensaje = new FMensaje("", encabezado, mensaje, botonera, icono);
            if (icono == FMensajeIcon.Hand)
            new Sound().Play(Sound.ERROR);
			return frmMensaje.ShowDialog();
		}

        /// <summary>
        /// When scroll is true the message box gets a vertical scroll bar for long text; when
        /// false, all scroll bars are removed.
        /// </summary>
        public static DialogResult Mostrar(string titulo, string encabezado, string mensaje, MessageBoxButtons botonera, FMensajeIcon icono, bool scroll)
        {
            FMensaje frmMensaje = new FMensaje( titulo, encabezado, mensaje, botonera, icono);
            if (icono == FMensajeIcon.Hand)
                new Sound().Play(Sound.ERROR);
            if (scroll)
                frmMensaje.txtMensaje.ScrollBars = ScrollBars.Vertical;
            else

                frmMensaje.txtMensaje.ScrollBars = ScrollBars.None;


            return frmMensaje.ShowDialog();
        }

        public static DialogResult Mostrar(string título, string encabezado, string mensaje, MessageBoxButtons botonera, FMensajeIcon icono)
        {

            FMensaje frmMensaje = new FMensaje(título, encabezado, mensaje, botonera, icono);
            if (icono == FMensajeIcon.Hand)
                new Sound().Play(Sound.ERROR);
            return frmMensaje.ShowDialog();

           

        }

        /// <summary>
        /// timer is the auto-close delay in milliseconds; zero or less turns auto-close off.
        /// </summary>
        public static DialogResult Mostrar(string encabezado, string mensaje, MessageBoxButtons botonera, FMensajeIcon icono, int timer)
        {

            FMensaje frmMensaje = new FMensaje(encabezado, mensaje, botonera, icono, timer);
            if (icono == FMensajeIcon.Hand)
                new Sound().Play(Sound.ERROR);
            return frmMensaje.ShowDialog();
         


        }



		#endregion

		#region Controladores de eventos

		private void bCancelar_Click(object sender, System.EventArgs e)
		{
            
		}

		private void bAceptar_Click(object sender, System.EventArgs e)
		{
            
		}

		/// <summary>
		/// Marking every key event handled, together with the KeyPress and KeyUp handlers below,
		/// stops keystrokes from acting on the read-only message box.
		/// </summary>
		private void txtMensaje_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			e.Handled=true;
		}

		private void txtMensaje_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			e.Handled=true;
		}

		private void txtMensaje_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			e.Handled=true;
		}

		/// <summary>
		/// Focus is handed straight to the accept button, so the message box never keeps focus and
		/// keyboard input reaches the button instead.
		/// </summary>
		private void txtMensaje_GotFocus(object sender, System.EventArgs e)
		{
			this.bAceptarSí.Focus();
		}


		#endregion

		private void ibtnCancel_Click(object sender, EventArgs e)
        {
            
        }


		#region Traducciones y nuevo aspecto

		private void AplicarLocalización()
		{
		}

		#endregion   

    

		
		#region Code generator

		private void btnAccept_Click(object sender, System.EventArgs e)
		{
            
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
            
		}

    #endregion

    private void bAceptarSí_Click(object sender, System.EventArgs e)
    {
            
    }

		#region Windows Form Designer generated code

		/// <summary>
		/// Disposes the designer container only when it exists and only on an explicit dispose,
		/// then lets the base form release its own resources.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Lays out a fixed 200 by 177 client area on one panel that fills the form. The
		/// placeholder texts set here are overwritten by the constructors, except on the cancel
		/// button when Botonera hides it.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FMensaje));
			this.lbEncabezado = new System.Windows.Forms.Label();
			this.txtMensaje = new System.Windows.Forms.TextBox();
			this.pnEncabezado = new System.Windows.Forms.Panel();
			this.bCancelarNo = new System.Windows.Forms.Button();
			this.bAceptarSí = new System.Windows.Forms.Button();
			this.lbTítulo = new System.Windows.Forms.Label();
			this.picIcono = new System.Windows.Forms.PictureBox();
			this.pnEncabezado.SuspendLayout();
			this.SuspendLayout();
			// 
			// lbEncabezado
			// 
			this.lbEncabezado.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
			this.lbEncabezado.ForeColor = System.Drawing.Color.FromArgb(65, 65, 65);
			this.lbEncabezado.Location = new System.Drawing.Point(48, 27);
			this.lbEncabezado.Name = "lbEncabezado";
			this.lbEncabezado.Size = new System.Drawing.Size(144, 39);
			this.lbEncabezado.Text = "Encabaezado del mensaje";
			// 
			// txtMensaje
			// 
			this.txtMensaje.AcceptsReturn = true;
			this.txtMensaje.AcceptsTab = true;
			this.txtMensaje.BackColor = System.Drawing.Color.LightSteelBlue;
			this.txtMensaje.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtMensaje.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.txtMensaje.ForeColor = System.Drawing.Color.Black;
			this.txtMensaje.Location = new System.Drawing.Point(7, 69);
			this.txtMensaje.Multiline = true;
			this.txtMensaje.Name = "txtMensaje";
			this.txtMensaje.ReadOnly = true;
			this.txtMensaje.Size = new System.Drawing.Size(185, 68);
			this.txtMensaje.TabIndex = 7;
			this.txtMensaje.TabStop = false;
			this.txtMensaje.Text = "txtMensaje";
			this.txtMensaje.GotFocus += new System.EventHandler(this.txtMensaje_GotFocus);
			this.txtMensaje.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtMensaje_KeyDown);
			this.txtMensaje.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtMensaje_KeyUp);
			this.txtMensaje.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtMensaje_KeyPress);
			// 
			// pnEncabezado
			// 
			this.pnEncabezado.BackColor = System.Drawing.Color.FromArgb(197, 188, 164);
			this.pnEncabezado.Controls.Add(this.bCancelarNo);
			this.pnEncabezado.Controls.Add(this.bAceptarSí);
			this.pnEncabezado.Controls.Add(this.lbEncabezado);
			this.pnEncabezado.Controls.Add(this.txtMensaje);
			this.pnEncabezado.Controls.Add(this.lbTítulo);
			this.pnEncabezado.Controls.Add(this.picIcono);
			this.pnEncabezado.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnEncabezado.Location = new System.Drawing.Point(0, 0);
			this.pnEncabezado.Name = "pnEncabezado";
			this.pnEncabezado.Size = new System.Drawing.Size(200, 177);
			// 
			// bCancelarNo
			// 
			this.bCancelarNo.BackColor = System.Drawing.Color.FromArgb(80, 80, 80);
			this.bCancelarNo.ForeColor = System.Drawing.Color.White;
			this.bCancelarNo.Location = new System.Drawing.Point(112, 143);
			this.bCancelarNo.Name = "bCancelarNo";
			this.bCancelarNo.Size = new System.Drawing.Size(80, 26);
			this.bCancelarNo.TabIndex = 3;
			this.bCancelarNo.Text = "Cancelar|No";
			// 
			// bAceptarSí
			// 
			this.bAceptarSí.BackColor = System.Drawing.Color.FromArgb(80, 80, 80);
			this.bAceptarSí.ForeColor = System.Drawing.Color.White;
			this.bAceptarSí.Location = new System.Drawing.Point(7, 143);
			this.bAceptarSí.Name = "bAceptarSí";
			this.bAceptarSí.Size = new System.Drawing.Size(80, 26);
			this.bAceptarSí.TabIndex = 2;
			this.bAceptarSí.Text = "Aceptar|Sí";
			this.bAceptarSí.Click += new System.EventHandler(this.bAceptarSí_Click);
			// 
			// lbTítulo
			// 
			this.lbTítulo.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
			this.lbTítulo.ForeColor = System.Drawing.Color.White;
			this.lbTítulo.Location = new System.Drawing.Point(3, 2);
			this.lbTítulo.Name = "lbTítulo";
			this.lbTítulo.Size = new System.Drawing.Size(192, 16);
			this.lbTítulo.Text = "Sicret";
			this.lbTítulo.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// picIcono
			// 
			this.picIcono.Location = new System.Drawing.Point(7, 27);
			this.picIcono.Name = "picIcono";
			this.picIcono.Size = new System.Drawing.Size(36, 36);
			this.picIcono.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			// 
			// FMensaje
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.SystemColors.Highlight;
			this.ClientSize = new System.Drawing.Size(200, 177);
			this.ControlBox = false;
			this.Controls.Add(this.pnEncabezado);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Location = new System.Drawing.Point(22, 40);
			this.MinimizeBox = false;
			this.Name = "FMensaje";
			this.Text = "FMensaje";
			this.pnEncabezado.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
    }
}
