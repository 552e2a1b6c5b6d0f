/*
 * Lets the user check functional locations in a tree that a search box narrows. The constructor
 * gives the list to SC_VirtualTreeView once. Every text change re-filters the tree with the box's
 * whole text, and SelectedFunctionalLocations reads the checked items back from the tree after the
 * dialog closes. Loading and filtering are both skipped when the list is empty.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SICRET_PDA.SicretPDAWS;

namespace SICRET_PDA
{
    /// <summary>
    /// Dialog to pick functional locations from their tree. The text box above the tree searches
    /// it by name or description. Accept returns OK; the checked locations are in
    /// SelectedFunctionalLocations.
    /// </summary>
    public class FTreeNodeSelection : Form
    {
        /// <summary>
        /// Only its Count is read after construction. It must not be null, because the constructor
        /// reads Count right away.
        /// </summary>
        private List<FunctionalLocation> m_locations;

        #region Components
        private Label lblTitle;
        private TextBox txtSearch;
        private SC_VirtualTreeView tvLocations;
        private Panel pnlFooter;
        private SC_ImageButton btnAccept;
        private SC_ImageButton btnCancel;
        private System.ComponentModel.IContainer components = null;
        #endregion

        /// <summary>
        /// An empty list leaves the tree empty.
        /// </summary>
        public FTreeNodeSelection(List<FunctionalLocation> locations)
        {
            ActivityMonitor.NotifyAction();
            InitializeComponent();

            this.Text = this.lblTitle.Text = Validador.internationalization.TranslateString("Titles_SelectFunctionalLocations");
            this.btnAccept.Text = Validador.internationalization.TranslateString("B2_OK");
            this.btnCancel.Text = Validador.internationalization.TranslateString("B2_Cancel");
            m_locations = locations;
            // SetData is called only for a non-empty list. txtSearch_TextChanged checks the same
            // Count, so a tree that was never loaded is never filtered.
            if (m_locations.Count > 0)
            {
                this.tvLocations.SetData(m_locations);
            }
        }

        /// <summary>
        /// The locations checked in the tree, kept across searches.
        /// </summary>
        public List<FunctionalLocation> SelectedFunctionalLocations
        {
            // Reads the tree's SelectedFLs at the time of the call; this form keeps no copy of its
            // own.
            get { return this.tvLocations.SelectedFLs; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblTitle = new Label();
            this.txtSearch = new TextBox();
            this.tvLocations = new SC_VirtualTreeView();
            this.pnlFooter = new Panel();
            this.btnAccept = new SC_ImageButton(this.components);
            this.btnCancel = new SC_ImageButton(this.components);
            this.pnlFooter.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Dock = DockStyle.Top;
            this.lblTitle.Font = new Font("Arial", 9F, FontStyle.Bold);
            this.lblTitle.ForeColor = Color.FromArgb(255, 55, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(240, 24);
            // 
            // txtSearch
            // 
            this.txtSearch.Dock = DockStyle.Top;
            this.txtSearch.Font = new Font("Tahoma", 9F, FontStyle.Regular);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.TextChanged += new EventHandler(this.txtSearch_TextChanged);
            // 
            // tvLocations
            // 
            this.tvLocations.Dock = DockStyle.Fill;
            this.tvLocations.Name = "tvLocations";
            // 
            // pnlFooter
            // 
            this.pnlFooter.Controls.Add(this.btnCancel);
            this.pnlFooter.Controls.Add(this.btnAccept);
            this.pnlFooter.Dock = DockStyle.Bottom;
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Size = new Size(240, 45);
            // 
            // btnAccept
            // 
            this.btnAccept.BackColor = Color.Gray;
            this.btnAccept.BorderColor = Color.Black;
            this.btnAccept.DialogResult = DialogResult.OK;
            this.btnAccept.ForeColor = Color.White;
            this.btnAccept.Location = new Point(160, 3);
            this.btnAccept.Name = "btnAccept";
            this.btnAccept.PressedBackColor = Color.White;
            this.btnAccept.Size = new Size(75, 40);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = Color.Gray;
            this.btnCancel.BorderColor = Color.Black;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.ForeColor = Color.White;
            this.btnCancel.Location = new Point(5, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.PressedBackColor = Color.White;
            this.btnCancel.Size = new Size(75, 40);
            // 
            // FTreeNodeSelection
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.FromArgb(65, 65, 65);
            this.ClientSize = new Size(240, 320);
            this.Controls.Add(this.tvLocations);
            this.Controls.Add(this.txtSearch);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.pnlFooter);
            this.KeyPreview = true;
            this.Location = new Point(0, 0);
            this.Name = "FTreeNodeSelection";
            this.WindowState = FormWindowState.Maximized;
            this.pnlFooter.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private void txtSearch_TextChanged(object sender, EventArgs e)
        {
            if (m_locations.Count > 0)
            {
                // Runs on every keystroke with the full current text, and an empty box passes an
                // empty string as is.
                this.tvLocations.Filter(this.txtSearch.Text);
            }
        }
    }
}
