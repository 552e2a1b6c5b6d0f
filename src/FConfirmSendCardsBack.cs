/*
 * Shows the given cards in a checkbox list, all checked at first, so the user can choose which
 * ones to send back. The constructor fills the list, ItemCheck keeps the count label in step, and
 * Accept copies the tag of each checked row into m_checkedRequests before closing with OK. Cancel
 * closes with Cancel and leaves that list empty, so callers should check DialogResult before
 * reading CheckedRequests.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SICRET_PDA.SicretPDAWS;

namespace SICRET_PDA
{
    public class FConfirmSendCardsBack : System.Windows.Forms.Form
    {
        private Panel pnlFooter;
        private SC_ImageButton btnCancel;
        private SC_ImageButton btnAccept;
        private Panel pnlSeparator;
        private Label lblCardCount;
        private Label lblReadCards;
        private ListView lvCardsToSend;
        private ColumnHeader chHeader;
        private Panel pnlNorthContainer;
        
        List<PDACard> m_checkedRequests;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FConfirmSendCardsBack));
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.btnCancel = new SICRET_PDA.SC_ImageButton(this.components);
            this.btnAccept = new SICRET_PDA.SC_ImageButton(this.components);
            this.pnlSeparator = new System.Windows.Forms.Panel();
            this.lblCardCount = new System.Windows.Forms.Label();
            this.lblReadCards = new System.Windows.Forms.Label();
            this.lvCardsToSend = new System.Windows.Forms.ListView();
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
            this.lblCardCount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblReadCards
            // 
            this.lblReadCards.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblReadCards.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(55)), ((System.Byte)(0)));
            this.lblReadCards.Location = new System.Drawing.Point(4, 8);
            this.lblReadCards.Name = "lblReadCards";
            this.lblReadCards.Size = new System.Drawing.Size(171, 16);
            this.lblReadCards.Text = "Tarjetas a Devolver";
            // 
            // lvCardsToSend
            // 
            this.lvCardsToSend.CheckBoxes = true;
            this.lvCardsToSend.Columns.Add(this.chHeader);
            this.lvCardsToSend.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvCardsToSend.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lvCardsToSend.FullRowSelect = true;
            this.lvCardsToSend.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lvCardsToSend.Location = new System.Drawing.Point(0, 33);
            this.lvCardsToSend.Name = "lvCardsToSend";
            this.lvCardsToSend.Size = new System.Drawing.Size(240, 241);
            this.lvCardsToSend.TabIndex = 29;
            this.lvCardsToSend.View = System.Windows.Forms.View.Details;
            this.lvCardsToSend.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lvCardsToSend_ItemCheck);
            // 
            // chHeader
            // 
            this.chHeader.Text = "Name";
            this.chHeader.Width = 203;
            // 
            // pnlNorthContainer
            // 
            this.pnlNorthContainer.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(65)), ((System.Byte)(65)), ((System.Byte)(65)));
            this.pnlNorthContainer.Controls.Add(this.lblReadCards);
            this.pnlNorthContainer.Controls.Add(this.lblCardCount);
            this.pnlNorthContainer.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlNorthContainer.Location = new System.Drawing.Point(0, 0);
            this.pnlNorthContainer.Name = "pnlNorthContainer";
            this.pnlNorthContainer.Size = new System.Drawing.Size(240, 33);
            // 
            // FConfirmSendCardsBack
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(65)), ((System.Byte)(65)), ((System.Byte)(65)));
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.lvCardsToSend);
            this.Controls.Add(this.pnlNorthContainer);
            this.Controls.Add(this.pnlSeparator);
            this.Controls.Add(this.pnlFooter);
            this.KeyPreview = true;
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "FConfirmSendCardsBack";
            this.Text = "FFiltrosDescarga";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.pnlFooter.ResumeLayout(false);
            this.pnlNorthContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private System.ComponentModel.IContainer components = null;

        public FConfirmSendCardsBack(List<PDACard> requests)
        {
            ActivityMonitor.NotifyAction();

            // InitializeComponent must run first, because AplicarLocalización and LoadRequests
            // both use the controls it creates.
            InitializeComponent();
            AplicarLocalización();

            m_checkedRequests = new List<PDACard>();

            LoadRequests(requests);
        }

        /// <summary>
        /// Holds nothing until Accept is pressed, and only the cards whose rows were checked at
        /// that moment.
        /// </summary>
        public List<PDACard> CheckedRequests { get { return m_checkedRequests; } }

        /// <summary>
        /// Event handler. Called when btnCancel button is clicked.
        /// </summary>
        private void ibtnCancel_Click(object sender, System.EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Event handler. Called when btnAccept button is clicked.
        /// </summary>
        private void btnAccept_Click(object sender, System.EventArgs e)
        {
            // Each Tag is the PDACard set in LoadRequests, so the cast holds for every row added
            // there.
            foreach (ListViewItem item in lvCardsToSend.Items)
            {
                if (item.Checked)
                {
                    m_checkedRequests.Add((PDACard)item.Tag);
                }
            }

            DialogResult = DialogResult.OK;
            Close();
        }

        private void lvCardsToSend_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // ItemCheck is raised before the item's Checked value changes, so the loop counts the
            // old states and the seed adds the pending change. For example, with 3 rows checked,
            // unchecking one gives -1 + 3 = 2.
            int boxesCount = (e.NewValue == CheckState.Checked) ? 1 : -1;
            foreach (ListViewItem item in lvCardsToSend.Items)
            {
                if (item.Checked)
                {
                    boxesCount++;
                }
            }

            lblCardCount.Text = "(" + boxesCount + ")";
        }


        public void AplicarLocalización()
        {
            // Replaces the designer's placeholder texts with translated ones.
            this.Text = Validador.internationalization.TranslateString("BringBoxesBack");
            lblReadCards.Text = Validador.internationalization.TranslateString("Filters_CardsToSendBack");
        }

        private void LoadRequests(List<PDACard> requests)
        {
            foreach (PDACard pdaCard in requests)
            {
                ListViewItem item = ObjectToListViewItem(pdaCard.Code, pdaCard);
                // Every card starts selected, so the user only unchecks the ones to keep.
                item.Checked = true;
                
                lvCardsToSend.Items.Add(item);
            }
        }

        private ListViewItem ObjectToListViewItem(String text, object tag)
        {
            ListViewItem item = new ListViewItem(text);
            item.Tag = tag;
            return item;
        }
    }
}
