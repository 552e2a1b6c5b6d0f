/*
 * Modal dialog that asks for a one-character reprint code and, on accept, stores the typed text in
 * CodesManager.ReprintCutCode. Mostrar builds the form and returns its dialog result. The key
 * handlers filter input, and the buttons set DialogResult, which closes the modal form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace SICRET_PDA
{
	public class FManualReprintCodeCard : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel pnEncabezado;
		private System.Windows.Forms.Button bCancelarNo;
		private System.Windows.Forms.Button bAceptarSí;
		private System.Windows.Forms.Label lbEncabezado;
		private System.Windows.Forms.TextBox txtCode;
		/// <summary>
		/// Variable del diseñador requerida.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		public string code;
		public FManualReprintCodeCard()
		{
			//
			// Necesario para admitir el Diseñador de Windows Forms
			//
			InitializeComponent();

			// The button captions come from the translation table and replace the designer's
			// Spanish texts.
			bAceptarSí.Text = Validador.internationalization.TranslateString("B2_OK");
			bCancelarNo.Text = Validador.internationalization.TranslateString("B2_Cancel");
		}

		public static System.Windows.Forms.DialogResult Mostrar()
		{
			FManualReprintCodeCard f = new FManualReprintCodeCard();
			return f.ShowDialog();
		}

		private void bAceptarSí_Click(object sender, System.EventArgs e)
		{
			bAceptarSí.DialogResult = DialogResult.OK;
			this.DialogResult = DialogResult.OK;
            // The text is stored after DialogResult is set; if the box is empty, an empty string
            // is stored.
            CodesManager.ReprintCutCode = txtCode.Text;
        }

		private void bCancelarNo_Click(object sender, System.EventArgs e)
		{
			this.bCancelarNo.DialogResult = DialogResult.Cancel;
			this.DialogResult = DialogResult.Cancel;
		}

		private void txtCode_KeyPress_1(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Lets control keys such as backspace, digits and the dot through; any other character
			// is marked handled.
			if (!Char.IsControl(e.KeyChar) 
				&& !Char.IsDigit(e.KeyChar) 
				&& e.KeyChar != '.')
			{
				e.Handled = true;
			}
		}

		/// <summary>
		/// Limpiar los recursos que se estén utilizando.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FManualReprintCodeCard));
            this.pnEncabezado = new System.Windows.Forms.Panel();
            this.txtCode = new System.Windows.Forms.TextBox();
            this.bCancelarNo = new System.Windows.Forms.Button();
            this.bAceptarSí = new System.Windows.Forms.Button();
            this.lbEncabezado = new System.Windows.Forms.Label();
            this.pnEncabezado.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnEncabezado
            // 
            this.pnEncabezado.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(188)))), ((int)(((byte)(164)))));
            this.pnEncabezado.Controls.Add(this.txtCode);
            this.pnEncabezado.Controls.Add(this.bCancelarNo);
            this.pnEncabezado.Controls.Add(this.bAceptarSí);
            this.pnEncabezado.Controls.Add(this.lbEncabezado);
            this.pnEncabezado.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnEncabezado.Location = new System.Drawing.Point(0, 0);
            this.pnEncabezado.Name = "pnEncabezado";
            this.pnEncabezado.Size = new System.Drawing.Size(239, 98);
            // 
            // txtCode
            // 
            this.txtCode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
            this.txtCode.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.txtCode.ForeColor = System.Drawing.Color.White;
            this.txtCode.Location = new System.Drawing.Point(102, 22);
            this.txtCode.MaxLength = 1;
            this.txtCode.Multiline = true;
            this.txtCode.Name = "txtCode";
            this.txtCode.Size = new System.Drawing.Size(45, 27);
            this.txtCode.TabIndex = 1;
            this.txtCode.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCode_KeyDown);
            this.txtCode.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCode_KeyPress_1);
            // 
            // bCancelarNo
            // 
            this.bCancelarNo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
            this.bCancelarNo.ForeColor = System.Drawing.Color.White;
            this.bCancelarNo.Location = new System.Drawing.Point(131, 55);
            this.bCancelarNo.Name = "bCancelarNo";
            this.bCancelarNo.Size = new System.Drawing.Size(80, 26);
            this.bCancelarNo.TabIndex = 3;
            this.bCancelarNo.Text = "Cancelar|No";
            this.bCancelarNo.Click += new System.EventHandler(this.bCancelarNo_Click);
            // 
            // bAceptarSí
            // 
            this.bAceptarSí.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
            this.bAceptarSí.ForeColor = System.Drawing.Color.White;
            this.bAceptarSí.Location = new System.Drawing.Point(31, 55);
            this.bAceptarSí.Name = "bAceptarSí";
            this.bAceptarSí.Size = new System.Drawing.Size(80, 26);
            this.bAceptarSí.TabIndex = 2;
            this.bAceptarSí.Text = "Aceptar|Sí";
            this.bAceptarSí.Click += new System.EventHandler(this.bAceptarSí_Click);
            // 
            // lbEncabezado
            // 
            this.lbEncabezado.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lbEncabezado.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            this.lbEncabezado.Location = new System.Drawing.Point(8, 0);
            this.lbEncabezado.Name = "lbEncabezado";
            this.lbEncabezado.Size = new System.Drawing.Size(229, 18);
            this.lbEncabezado.Text = "Introduzca el código de reimpresión";
            // 
            // FManualReprintCodeCard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.Highlight;
            this.ClientSize = new System.Drawing.Size(239, 98);
            this.ControlBox = false;
            this.Controls.Add(this.pnEncabezado);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = new System.Drawing.Point(0, 40);
            this.MinimizeBox = false;
            this.Name = "FManualReprintCodeCard";
            this.Text = "Código de reimpresión";
            this.pnEncabezado.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

        private void txtCode_KeyDown(object sender, KeyEventArgs e)
        {
            // Marks every key outside D1 to D9 as handled, so, for example, D0 and the dot key are
            // flagged here even though KeyPress accepts them.
            if (! (e.KeyValue >= (int)Keys.D1 && e.KeyValue <= (int)Keys.D9) )
            {
                e.Handled = true;
            }
        }
    }
}
