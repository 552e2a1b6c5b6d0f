/*
 * Dialog that lists box codes with checkboxes, all checked at load, and lets the user confirm
 * which ones to send back. The constructor builds the controls, applies the translated texts and
 * fills the list, using each code as both the item text and its tag. The header label shows the
 * live count of checked items as boxes are toggled. Accept copies the tag of every checked item
 * into CheckedBoxes and closes with OK. Cancel closes with Cancel and leaves CheckedBoxes empty,
 * so callers should read it only after an OK result.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SICRET_PDA
{
	public class FConfirmSendBoxesBack : System.Windows.Forms.Form
	{
        private System.Windows.Forms.Panel pnlFooter;
        private SC_ImageButton btnCancel;
        private SC_ImageButton btnAccept;
        private System.Windows.Forms.Panel pnlSeparator;
        private System.Windows.Forms.Label lblCardCount;
        private System.Windows.Forms.Label lblReadBoxes;
        private System.Windows.Forms.ListView lvBoxesToSend;
        private System.Windows.Forms.ColumnHeader chHeader;
        private System.Windows.Forms.Panel pnlNorthContainer;
        /// <summary>
        /// Filled only by btnAccept_Click; it stays empty after Cancel.
        /// </summary>
        private List<string> m_checkedBoxes;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FConfirmSendBoxesBack));
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.btnCancel = new SICRET_PDA.SC_ImageButton(this.components);
            this.btnAccept = new SICRET_PDA.SC_ImageButton(this.components);
            this.pnlSeparator = new System.Windows.Forms.Panel();
            this.lblCardCount = new System.Windows.Forms.Label();
            this.lblReadBoxes = new System.Windows.Forms.Label();
            this.lvBoxesToSend = new System.Windows.Forms.ListView();
            this.chHeader = new System.Windows.Forms.ColumnHeader();
            this.pnlNorthContainer = new System.Windows.Forms.Panel();
            this.pnlFooter.SuspendLayout();
            this.pnlNorthContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlFooter
            // 
            this.pnlFooter.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(65)), ((System.Byte)(65)), ((System.Byte)(65)));
            this.pnlFooter.Controls.Add(this.btnCancel);
            this.pnlFooter.Controls.Add(this.btnAccept);
            this.pnlFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlFooter.Location = new System.Drawing.Point(0, 275);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Size = new System.Drawing.Size(240, 45);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Gray;
            this.btnCancel.BorderColor = System.Drawing.Color.Black;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Image = ((System.Drawing.Image)(resources.GetObject("btnCancel.Image")));
            this.btnCancel.Location = new System.Drawing.Point(162, 3);
            this.btnCancel.MakeTransparent = true;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.PressedBackColor = System.Drawing.Color.White;
            this.btnCancel.Size = new System.Drawing.Size(75, 40);
            this.btnCancel.TabIndex = 31;
            this.btnCancel.Click += new System.EventHandler(this.ibtnCancel_Click);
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
            this.btnAccept.Size = new System.Drawing.Size(75, 40);
            this.btnAccept.TabIndex = 29;
            this.btnAccept.Click += new System.EventHandler(this.btnAccept_Click);
            // 
            // pnlSeparator
            // 
            this.pnlSeparator.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(77)), ((System.Byte)(77)), ((System.Byte)(77)));
            this.pnlSeparator.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlSeparator.Location = new System.Drawing.Point(0, 274);
            this.pnlSeparator.Name = "pnlSeparator";
            this.pnlSeparator.Size = new System.Drawing.Size(240, 1);
            // 
            // lblCardCount
            // 
            this.lblCardCount.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblCardCount.ForeColor = System.Drawing.Color.White;
            this.lblCardCount.Location = new System.Drawing.Point(181, 8);
            this.lblCardCount.Name = "lblCardCount";
            this.lblCardCount.Size = new System.Drawing.Size(56, 16);
            this.lblCardCount.Text = "(num)";
            this.lblCardCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblReadBoxes
            // 
            this.lblReadBoxes.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblReadBoxes.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(55)), ((System.Byte)(0)));
            this.lblReadBoxes.Location = new System.Drawing.Point(4, 8);
            this.lblReadBoxes.Name = "lblReadBoxes";
            this.lblReadBoxes.Size = new System.Drawing.Size(171, 16);
            this.lblReadBoxes.Text = "Tarjetas a Devolver";
            // 
            // lvBoxesToSend
            // 
            this.lvBoxesToSend.CheckBoxes = true;
            this.lvBoxesToSend.Columns.Add(this.chHeader);
            this.lvBoxesToSend.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvBoxesToSend.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lvBoxesToSend.FullRowSelect = true;
            this.lvBoxesToSend.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lvBoxesToSend.Location = new System.Drawing.Point(0, 33);
            this.lvBoxesToSend.Name = "lvBoxesToSend";
            this.lvBoxesToSend.Size = new System.Drawing.Size(240, 241);
            this.lvBoxesToSend.TabIndex = 29;
            this.lvBoxesToSend.View = System.Windows.Forms.View.List;
            this.lvBoxesToSend.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lvCardsToSend_ItemCheck);
            // 
            // chHeader
            // 
            this.chHeader.Text = "Name";
            this.chHeader.Width = 203;
            // 
            // pnlNorthContainer
            // 
            this.pnlNorthContainer.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(65)), ((System.Byte)(65)), ((System.Byte)(65)));
            this.pnlNorthContainer.Controls.Add(this.lblReadBoxes);
            this.pnlNorthContainer.Controls.Add(this.lblCardCount);
            this.pnlNorthContainer.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlNorthContainer.Location = new System.Drawing.Point(0, 0);
            this.pnlNorthContainer.Name = "pnlNorthContainer";
            this.pnlNorthContainer.Size = new System.Drawing.Size(240, 33);
            // 
            // FConfirmSendBoxesBack
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(65)), ((System.Byte)(65)), ((System.Byte)(65)));
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.lvBoxesToSend);
            this.Controls.Add(this.pnlNorthContainer);
            this.Controls.Add(this.pnlSeparator);
            this.Controls.Add(this.pnlFooter);
            this.KeyPreview = true;
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "FConfirmSendBoxesBack";
            this.Text = "FFiltrosDescarga";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.pnlFooter.ResumeLayout(false);
            this.pnlNorthContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// boxes must not be null, since LoadBoxes enumerates it. A code that appears twice becomes
        /// two list items and, if both are checked, two entries in CheckedBoxes.
        /// </summary>
        public FConfirmSendBoxesBack(System.Collections.Generic.List<string> boxes)
        {
            ActivityMonitor.NotifyAction();
            this.InitializeComponent();
            this.AplicarLocalización();
            m_checkedBoxes = new List<string>();
            this.LoadBoxes(boxes);
        }

        public List<string> CheckedBoxes
        {
            get { return m_checkedBoxes; }
        }

        private void ibtnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void btnAccept_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in lvBoxesToSend.Items)
            {
                if (item.Checked)
                {
                    m_checkedBoxes.Add(item.Tag.ToString());
                }
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// ItemCheck fires before the item's Checked value changes, so the loop counts the old
        /// state and the starting plus or minus one adds the pending change. Example: with 3
        /// checked and one being cleared, -1 + 3 = 2.
        /// </summary>
        private void lvCardsToSend_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            int countSelected = e.NewValue == CheckState.Checked ? 1 : -1;

            foreach (ListViewItem item in lvBoxesToSend.Items)
            {
                if (item.Checked) countSelected++;
            }

            lblCardCount.Text = "(" + countSelected + ")";
        }

        /// <summary>
        /// The form title is assigned twice, and the second translation is the one that remains.
        /// </summary>
        public void AplicarLocalización()
        {
            this.Text = Validador.internationalization.TranslateString("BringBoxesBack");		
            this.lblReadBoxes.Text = Validador.internationalization.TranslateString("Boxes");
            this.Text = Validador.internationalization.TranslateString("Confirm BringBoxesBack");
        }

        private void LoadBoxes(List<string> boxes)
        {
            foreach (string box in boxes)
            {
                ListViewItem li = ObjectToListViewItem(box, box);
                li.Checked = true;
                lvBoxesToSend.Items.Add(li);
            }
        }

        private ListViewItem ObjectToListViewItem(string text, object tag)
        {
            ListViewItem item = new ListViewItem(text);
            item.Tag = tag;
            return item;
        }
	}
}
