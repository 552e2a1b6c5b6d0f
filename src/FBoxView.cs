/*
 * Lists, for the current plant, the Box rows that have bringBack = 0 and the BoxCard rows that
 * belong to those boxes, in two grids filled from the local SQL CE database through a ManejadorBD
 * instance. Every time the form is activated, it rebuilds the box filter combo from DBManager and
 * waits for the return and download background threads to finish. It then creates the database
 * file if it is missing, connects, fills both grids, styles each grid once and updates the two
 * row-count labels. Two handlers keep the tab control and the flat radio buttons pointing at the
 * same list. The combo re-queries only the card grid, and the BDCargada flag keeps it from
 * querying before the first load.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Symbol.Barcode;
using SICRET_PDA.DB;
using System.Threading;
using SICRET_PDA.SicretPDAWS;
using System.Data.SqlServerCe;
using System.IO;
using System.Text;
using System.ComponentModel;


namespace SICRET_PDA
{
    /// <summary>
    /// Screen for the current plant with two lists: cutting points (Box rows with bringBack = 0)
    /// and their replenishment cards. Tabs and radio buttons stay in step, the card list can be
    /// narrowed to one box, and row counts show above each grid.
    /// </summary>
    public class FBoxView : System.Windows.Forms.Form, ILocalizable
    {
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.TabControl tbcLists;
        private System.Windows.Forms.TabPage tbBox;
        private System.Windows.Forms.TabPage tbBoxCard;
        private System.Windows.Forms.ComboBox cmbBoxCardBoxFilter;
        private string punto_corte;
        private System.Windows.Forms.Label lblBoxFilter;
        private System.Windows.Forms.DataGrid dataGrid1;
        private System.Windows.Forms.DataGrid dataGrid2;
        private System.Windows.Forms.Panel pnlTabReplacement;
        private SC_FlatRadioButton rbBoxCards;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// rbBoxes starts checked, which matches the tab control's initial SelectedIndex of 0 (the
        /// cuts tab), so the radio buttons and the tabs agree before any handler has run.
        /// </summary>
        private SC_FlatRadioButton rbBoxes;
        private System.Windows.Forms.Panel pnlFooter;
        private SC_ImageButton btnCancel;
        private System.Windows.Forms.Label lblCutCount;
        private System.Windows.Forms.Label lblReplCount;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblAppVersion;
        private System.Windows.Forms.PictureBox pbGarledorLogo;
        private System.Windows.Forms.PictureBox pbZalvotorLogo;
        private System.Windows.Forms.Panel pnlNorthtbBox;
        private System.Windows.Forms.Panel pnlOfContainment;
        private System.Windows.Forms.Panel pnlSouthDataGrid1;
        private System.Windows.Forms.Panel pnlOfContainment2;
        private System.Windows.Forms.Panel pnlSouthDataGrid2;
        private System.Windows.Forms.Panel pnlNorthtbBoxCard;
        /// <summary>
        /// Created in the constructor and used for every grid fill. LoadLists stores the local
        /// database name in it, and FilterBoxCards reads that name back through NombreBDLocal, so
        /// LoadLists must have run before a filter query.
        /// </summary>
        private ManejadorBD manejador_BD;

        /// <summary>
        /// These two flags make sure each grid is styled only once per form instance, even though
        /// LoadLists runs again on every activation and refills the same grids.
        /// </summary>
        private bool m_boxGridStyled = false;
        private bool m_boxCardGridStyled = false;
        /// <summary>
        /// Stays false until the first LoadLists and is never reset. Until then, changes to the
        /// filter combo only update the counters and run no query.
        /// </summary>
        private bool BDCargada = false;

        /// <summary>
        /// InitializeComponent must come before ApplyLocation, because ApplyLocation writes
        /// translated text into controls that InitializeComponent creates.
        /// </summary>
        public FBoxView()
        {
            InitializeComponent();
            ApplyLocation();
            manejador_BD = new ManejadorBD(); 
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            base.Dispose( disposing );
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FBoxView));
            this.imageList1 = new System.Windows.Forms.ImageList();
            this.tbcLists = new System.Windows.Forms.TabControl();
            this.tbBox = new System.Windows.Forms.TabPage();
            this.pnlOfContainment = new System.Windows.Forms.Panel();
            this.pnlSouthDataGrid1 = new System.Windows.Forms.Panel();
            this.dataGrid1 = new System.Windows.Forms.DataGrid();
            this.pnlNorthtbBox = new System.Windows.Forms.Panel();
            this.lblCutCount = new System.Windows.Forms.Label();
            this.tbBoxCard = new System.Windows.Forms.TabPage();
            this.pnlOfContainment2 = new System.Windows.Forms.Panel();
            this.pnlSouthDataGrid2 = new System.Windows.Forms.Panel();
            this.dataGrid2 = new System.Windows.Forms.DataGrid();
            this.pnlNorthtbBoxCard = new System.Windows.Forms.Panel();
            this.lblBoxFilter = new System.Windows.Forms.Label();
            this.cmbBoxCardBoxFilter = new System.Windows.Forms.ComboBox();
            this.lblReplCount = new System.Windows.Forms.Label();
            this.pnlTabReplacement = new System.Windows.Forms.Panel();
            this.rbBoxCards = new SICRET_PDA.SC_FlatRadioButton(this.components);
            this.rbBoxes = new SICRET_PDA.SC_FlatRadioButton(this.components);
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.btnCancel = new SICRET_PDA.SC_ImageButton(this.components);
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblAppVersion = new System.Windows.Forms.Label();
            this.pbGarledorLogo = new System.Windows.Forms.PictureBox();
            this.pbZalvotorLogo = new System.Windows.Forms.PictureBox();
            this.tbcLists.SuspendLayout();
            this.tbBox.SuspendLayout();
            this.pnlOfContainment.SuspendLayout();
            this.pnlSouthDataGrid1.SuspendLayout();
            this.pnlNorthtbBox.SuspendLayout();
            this.tbBoxCard.SuspendLayout();
            this.pnlOfContainment2.SuspendLayout();
            this.pnlSouthDataGrid2.SuspendLayout();
            this.pnlNorthtbBoxCard.SuspendLayout();
            this.pnlTabReplacement.SuspendLayout();
            this.pnlFooter.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.Images.Clear();
            this.imageList1.Images.Add(((System.Drawing.Image)(resources.GetObject("resource"))));
            this.imageList1.Images.Add(((System.Drawing.Image)(resources.GetObject("resource1"))));
            // 
            // tbcLists
            // 
            this.tbcLists.Controls.Add(this.tbBox);
            this.tbcLists.Controls.Add(this.tbBoxCard);
            this.tbcLists.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbcLists.Location = new System.Drawing.Point(0, 63);
            this.tbcLists.Name = "tbcLists";
            this.tbcLists.SelectedIndex = 0;
            this.tbcLists.Size = new System.Drawing.Size(240, 257);
            this.tbcLists.TabIndex = 0;
            this.tbcLists.SelectedIndexChanged += new System.EventHandler(this.tbcLists_SelectedIndexChanged);
            // 
            // tbBox
            // 
            this.tbBox.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(65)), ((System.Byte)(65)), ((System.Byte)(65)));
            this.tbBox.Controls.Add(this.pnlOfContainment);
            this.tbBox.Location = new System.Drawing.Point(0, 0);
            this.tbBox.Name = "tbBox";
            this.tbBox.Size = new System.Drawing.Size(240, 234);
            this.tbBox.Text = "Cortes";
            // 
            // pnlOfContainment
            // 
            this.pnlOfContainment.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(65)), ((System.Byte)(65)), ((System.Byte)(65)));
            this.pnlOfContainment.Controls.Add(this.pnlSouthDataGrid1);
            this.pnlOfContainment.Controls.Add(this.pnlNorthtbBox);
            this.pnlOfContainment.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlOfContainment.Location = new System.Drawing.Point(0, 0);
            this.pnlOfContainment.Name = "pnlOfContainment";
            this.pnlOfContainment.Size = new System.Drawing.Size(240, 234);
            // 
            // pnlSouthDataGrid1
            // 
            this.pnlSouthDataGrid1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(65)), ((System.Byte)(65)), ((System.Byte)(65)));
            this.pnlSouthDataGrid1.Controls.Add(this.dataGrid1);
            this.pnlSouthDataGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSouthDataGrid1.Location = new System.Drawing.Point(0, 25);
            this.pnlSouthDataGrid1.Name = "pnlSouthDataGrid1";
            this.pnlSouthDataGrid1.Size = new System.Drawing.Size(240, 209);
            // 
            // dataGrid1
            // 
            this.dataGrid1.BackColor = System.Drawing.Color.White;
            this.dataGrid1.BackgroundColor = System.Drawing.Color.White;
            this.dataGrid1.ForeColor = System.Drawing.Color.Black;
            this.dataGrid1.GridLineColor = System.Drawing.Color.White;
            this.dataGrid1.HeaderBackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(121)), ((System.Byte)(85)));
            this.dataGrid1.HeaderForeColor = System.Drawing.Color.White;
            this.dataGrid1.Location = new System.Drawing.Point(3, 4);
            this.dataGrid1.Name = "dataGrid1";
            this.dataGrid1.RowHeadersVisible = false;
            this.dataGrid1.SelectionBackColor = System.Drawing.Color.FromArgb(((System.Byte)(152)), ((System.Byte)(191)), ((System.Byte)(227)));
            this.dataGrid1.SelectionForeColor = System.Drawing.Color.White;
            this.dataGrid1.Size = new System.Drawing.Size(234, 149);
            this.dataGrid1.TabIndex = 0;
            this.dataGrid1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dataGrid1_MouseUp);
            // 
            // pnlNorthtbBox
            // 
            this.pnlNorthtbBox.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(65)), ((System.Byte)(65)), ((System.Byte)(65)));
            this.pnlNorthtbBox.Controls.Add(this.lblCutCount);
            this.pnlNorthtbBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlNorthtbBox.Location = new System.Drawing.Point(0, 0);
            this.pnlNorthtbBox.Name = "pnlNorthtbBox";
            this.pnlNorthtbBox.Size = new System.Drawing.Size(240, 25);
            // 
            // lblCutCount
            // 
            this.lblCutCount.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblCutCount.ForeColor = System.Drawing.Color.White;
            this.lblCutCount.Location = new System.Drawing.Point(200, 6);
            this.lblCutCount.Name = "lblCutCount";
            this.lblCutCount.Size = new System.Drawing.Size(37, 15);
            this.lblCutCount.Text = "(0)";
            this.lblCutCount.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // tbBoxCard
            // 
            this.tbBoxCard.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(65)), ((System.Byte)(65)), ((System.Byte)(65)));
            this.tbBoxCard.Controls.Add(this.pnlOfContainment2);
            this.tbBoxCard.Location = new System.Drawing.Point(0, 0);
            this.tbBoxCard.Name = "tbBoxCard";
            this.tbBoxCard.Size = new System.Drawing.Size(240, 234);
            this.tbBoxCard.Text = "Reposiciones";
            // 
            // pnlOfContainment2
            // 
            this.pnlOfContainment2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(65)), ((System.Byte)(65)), ((System.Byte)(65)));
            this.pnlOfContainment2.Controls.Add(this.pnlSouthDataGrid2);
            this.pnlOfContainment2.Controls.Add(this.pnlNorthtbBoxCard);
            this.pnlOfContainment2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlOfContainment2.Location = new System.Drawing.Point(0, 0);
            this.pnlOfContainment2.Name = "pnlOfContainment2";
            this.pnlOfContainment2.Size = new System.Drawing.Size(240, 234);
            // 
            // pnlSouthDataGrid2
            // 
            this.pnlSouthDataGrid2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(65)), ((System.Byte)(65)), ((System.Byte)(65)));
            this.pnlSouthDataGrid2.Controls.Add(this.dataGrid2);
            this.pnlSouthDataGrid2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSouthDataGrid2.Location = new System.Drawing.Point(0, 25);
            this.pnlSouthDataGrid2.Name = "pnlSouthDataGrid2";
            this.pnlSouthDataGrid2.Size = new System.Drawing.Size(240, 209);
            // 
            // dataGrid2
            // 
            this.dataGrid2.BackColor = System.Drawing.Color.White;
            this.dataGrid2.BackgroundColor = System.Drawing.Color.White;
            this.dataGrid2.ForeColor = System.Drawing.Color.Black;
            this.dataGrid2.GridLineColor = System.Drawing.Color.White;
            this.dataGrid2.HeaderBackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(121)), ((System.Byte)(85)));
            this.dataGrid2.HeaderForeColor = System.Drawing.Color.White;
            this.dataGrid2.Location = new System.Drawing.Point(3, 4);
            this.dataGrid2.Name = "dataGrid2";
            this.dataGrid2.RowHeadersVisible = false;
            this.dataGrid2.SelectionBackColor = System.Drawing.Color.FromArgb(((System.Byte)(152)), ((System.Byte)(191)), ((System.Byte)(227)));
            this.dataGrid2.SelectionForeColor = System.Drawing.Color.White;
            this.dataGrid2.Size = new System.Drawing.Size(234, 137);
            this.dataGrid2.TabIndex = 0;
            this.dataGrid2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dataGrid2_MouseUp);
            // 
            // pnlNorthtbBoxCard
            // 
            this.pnlNorthtbBoxCard.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(65)), ((System.Byte)(65)), ((System.Byte)(65)));
            this.pnlNorthtbBoxCard.Controls.Add(this.lblBoxFilter);
            this.pnlNorthtbBoxCard.Controls.Add(this.cmbBoxCardBoxFilter);
            this.pnlNorthtbBoxCard.Controls.Add(this.lblReplCount);
            this.pnlNorthtbBoxCard.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlNorthtbBoxCard.Location = new System.Drawing.Point(0, 0);
            this.pnlNorthtbBoxCard.Name = "pnlNorthtbBoxCard";
            this.pnlNorthtbBoxCard.Size = new System.Drawing.Size(240, 25);
            // 
            // lblBoxFilter
            // 
            this.lblBoxFilter.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblBoxFilter.ForeColor = System.Drawing.Color.White;
            this.lblBoxFilter.Location = new System.Drawing.Point(4, 7);
            this.lblBoxFilter.Name = "lblBoxFilter";
            this.lblBoxFilter.Size = new System.Drawing.Size(51, 15);
            this.lblBoxFilter.Text = "Filtro";
            this.lblBoxFilter.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // cmbBoxCardBoxFilter
            // 
            this.cmbBoxCardBoxFilter.BackColor = System.Drawing.Color.White;
            this.cmbBoxCardBoxFilter.ForeColor = System.Drawing.Color.Black;
            this.cmbBoxCardBoxFilter.Location = new System.Drawing.Point(61, 4);
            this.cmbBoxCardBoxFilter.Name = "cmbBoxCardBoxFilter";
            this.cmbBoxCardBoxFilter.Size = new System.Drawing.Size(132, 22);
            this.cmbBoxCardBoxFilter.TabIndex = 3;
            this.cmbBoxCardBoxFilter.SelectedIndexChanged += new System.EventHandler(this.cmbBoxCardBoxFilter_SelectedIndexChanged);
            // 
            // lblReplCount
            // 
            this.lblReplCount.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblReplCount.ForeColor = System.Drawing.Color.White;
            this.lblReplCount.Location = new System.Drawing.Point(200, 7);
            this.lblReplCount.Name = "lblReplCount";
            this.lblReplCount.Size = new System.Drawing.Size(37, 15);
            this.lblReplCount.Text = "(0)";
            this.lblReplCount.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // pnlTabReplacement
            // 
            this.pnlTabReplacement.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(65)), ((System.Byte)(65)), ((System.Byte)(65)));
            this.pnlTabReplacement.Controls.Add(this.rbBoxCards);
            this.pnlTabReplacement.Controls.Add(this.rbBoxes);
            this.pnlTabReplacement.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTabReplacement.Location = new System.Drawing.Point(0, 39);
            this.pnlTabReplacement.Name = "pnlTabReplacement";
            this.pnlTabReplacement.Size = new System.Drawing.Size(240, 24);
            // 
            // rbBoxCards
            // 
            this.rbBoxCards.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(204)), ((System.Byte)(204)), ((System.Byte)(204)));
            this.rbBoxCards.Border = true;
            this.rbBoxCards.BorderColor = System.Drawing.Color.White;
            this.rbBoxCards.CheckedBackColor = System.Drawing.Color.Gray;
            this.rbBoxCards.CheckedBorderColor = System.Drawing.Color.White;
            this.rbBoxCards.CheckedForeColor = System.Drawing.Color.White;
            this.rbBoxCards.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular);
            this.rbBoxCards.ForeColor = System.Drawing.Color.Gray;
            this.rbBoxCards.Location = new System.Drawing.Point(121, 1);
            this.rbBoxCards.Name = "rbBoxCards";
            this.rbBoxCards.Size = new System.Drawing.Size(118, 20);
            this.rbBoxCards.TabIndex = 11;
            this.rbBoxCards.Text = "Reposiciones";
            this.rbBoxCards.CheckedChanged += new SC_FlatRadioButton.CheckedChangedEventHandler(this.replacementTabs_CheckedChanged);
            // 
            // rbBoxes
            // 
            this.rbBoxes.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(204)), ((System.Byte)(204)), ((System.Byte)(204)));
            this.rbBoxes.Border = true;
            this.rbBoxes.BorderColor = System.Drawing.Color.White;
            this.rbBoxes.Checked = true;
            this.rbBoxes.CheckedBackColor = System.Drawing.Color.Gray;
            this.rbBoxes.CheckedBorderColor = System.Drawing.Color.White;
            this.rbBoxes.CheckedForeColor = System.Drawing.Color.White;
            this.rbBoxes.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular);
            this.rbBoxes.ForeColor = System.Drawing.Color.Gray;
            this.rbBoxes.Location = new System.Drawing.Point(1, 1);
            this.rbBoxes.Name = "rbBoxes";
            this.rbBoxes.Size = new System.Drawing.Size(120, 20);
            this.rbBoxes.TabIndex = 10;
            this.rbBoxes.Text = "Cortes";
            this.rbBoxes.CheckedChanged += new SC_FlatRadioButton.CheckedChangedEventHandler(this.replacementTabs_CheckedChanged);
            // 
            // pnlFooter
            // 
            this.pnlFooter.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(65)), ((System.Byte)(65)), ((System.Byte)(65)));
            this.pnlFooter.Controls.Add(this.btnCancel);
            this.pnlFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlFooter.Location = new System.Drawing.Point(0, 293);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Size = new System.Drawing.Size(240, 27);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Gray;
            this.btnCancel.BorderColor = System.Drawing.Color.Black;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Image = ((System.Drawing.Image)(resources.GetObject("btnCancel.Image")));
            this.btnCancel.Location = new System.Drawing.Point(162, 4);
            this.btnCancel.MakeTransparent = true;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.PressedBackColor = System.Drawing.Color.White;
            this.btnCancel.Size = new System.Drawing.Size(75, 22);
            this.btnCancel.TabIndex = 31;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // pnlHeader
            // 
            this.pnlHeader.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(65)), ((System.Byte)(65)), ((System.Byte)(65)));
            this.pnlHeader.Controls.Add(this.lblAppVersion);
            this.pnlHeader.Controls.Add(this.pbGarledorLogo);
            this.pnlHeader.Controls.Add(this.pbZalvotorLogo);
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
            // pbZalvotorLogo
            // 
            this.pbZalvotorLogo.Image = ((System.Drawing.Image)(resources.GetObject("pbZalvotorLogo.Image")));
            this.pbZalvotorLogo.Location = new System.Drawing.Point(179, 3);
            this.pbZalvotorLogo.Name = "pbZalvotorLogo";
            this.pbZalvotorLogo.Size = new System.Drawing.Size(51, 31);
            this.pbZalvotorLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // FBoxView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(65)), ((System.Byte)(65)), ((System.Byte)(65)));
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.pnlFooter);
            this.Controls.Add(this.tbcLists);
            this.Controls.Add(this.pnlTabReplacement);
            this.Controls.Add(this.pnlHeader);
            this.KeyPreview = true;
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "FBoxView";
            this.Text = "Puntos de corte";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.FListas_MouseUp);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.FListas_Paint);
            this.Activated += new System.EventHandler(this.FListas_Activated);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FListas_MouseDown);
            this.tbcLists.ResumeLayout(false);
            this.tbBox.ResumeLayout(false);
            this.pnlOfContainment.ResumeLayout(false);
            this.pnlSouthDataGrid1.ResumeLayout(false);
            this.pnlNorthtbBox.ResumeLayout(false);
            this.tbBoxCard.ResumeLayout(false);
            this.pnlOfContainment2.ResumeLayout(false);
            this.pnlSouthDataGrid2.ResumeLayout(false);
            this.pnlNorthtbBoxCard.ResumeLayout(false);
            this.pnlTabReplacement.ResumeLayout(false);
            this.pnlFooter.ResumeLayout(false);
            this.pnlHeader.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Static, so any screen can hand over a SqlCeException. It only informs the user, or
        /// resets the local state when the database file is gone, and it does not rethrow.
        /// </summary>
        public static void ManejadorErrores(System.Data.SqlServerCe.SqlCeException e)
        {
            StringBuilder errorMessages = new StringBuilder();
            System.Data.SqlServerCe.SqlCeErrorCollection errorCollection =
                            e.Errors;
                            
            // If the database file itself is missing, the error details are not shown. Instead
            // run.dyj is deleted, the shared DB instance is closed, and the user is asked to sync
            // from the PC.
            if (!File.Exists(Config.nombre_BD_local))
            {
                // The path is relative to the working directory. File.Delete does not throw when
                // the file is absent, so this step also runs when run.dyj was never created.
                File.Delete("run.dyj");
                DBManager.GetInstance().Close();
                
                FMensaje.Mostrar(
                    Validador.internationalization.
                        TranslateString("MSG_Alert"),
                    Validador.internationalization.
                        TranslateString("Err_NoDb_SyncFromPCToPDA"),
                    MessageBoxButtons.OK,
                    FMensaje.FMensajeIcon.Exclamation);
            }
            else
            {
                // One message box per SqlCeError. The builder is emptied after each box so details
                // do not carry over to the next one.
                foreach (System.Data.SqlServerCe.SqlCeError err in errorCollection)
                {
                    // HResult is printed as uppercase hexadecimal. For example, 255 prints as
                    // "FF", and a negative value prints as its eight-digit two's-complement form.
                    errorMessages.Append("\n " + Validador.internationalization.TranslateString("SqlCeException_ErrorCode") + ": " +
                                            err.HResult.ToString("X"));

                    errorMessages.Append("\n " + Validador.internationalization.TranslateString("SqlCeException_Message") + ": " +
                                            err.Message);

                    errorMessages.Append("\n " + Validador.internationalization.TranslateString("SqlCeException_MinorError") + ": " +
                                            err.NativeError);

                    errorMessages.Append("\n " + Validador.internationalization.TranslateString("SqlCeException_Source") + ": " +
                                           err.Source);

                    foreach (int numPar in err.NumericErrorParameters)
                    {
                        // Zero numeric parameters and empty string parameters are left out of the
                        // message.
                        if (0 != numPar)
                        {
                            errorMessages.Append("\n " + Validador.internationalization.TranslateString("SqlCeException_NumParameter") + ": " +
                            numPar);
                        }
                    }

                    foreach (string errPar in err.ErrorParameters)
                    {
                        // For strings, != compares contents, so a parameter equal to "" is
                        // skipped. A null entry passes this test and is appended as empty text,
                        // because concatenating null gives "".
                        if (string.Empty != errPar)
                        {
                            errorMessages.Append("\n " + Validador.internationalization.TranslateString("SqlCeException_NumParameter") + ": " +
                            errPar);
                        }
                    }

                    FMensaje.Mostrar(
                        Validador.internationalization.
                            TranslateString("MSG_Alert"),
                        errorMessages.ToString(),
                        MessageBoxButtons.OK,
                        FMensaje.FMensajeIcon.Exclamation);

                    errorMessages.Remove(0, errorMessages.Length);
                }
            }
        }

        /// <summary>
        /// The steps run in a fixed order: set the database name, create the file if needed, raise
        /// BDCargada, connect, fill the cut grid, style it, fill the card grid, style it, then
        /// count. The true/false results of these calls are not acted on (the if bodies are empty),
        /// so a failed connect or fill does not stop the later steps.
        /// </summary>
        private void LoadLists()
        {
            // Establecer Base de Datos local
            bool bdlocal_nueva = false;
            // Both the existence check below and the connection read the name back through
            // NombreBDLocal after this call.
            manejador_BD.establecerNombreBDLocal(Config.nombre_BD_local.ToString());
            // A missing local database file is created empty before connecting, so the queries
            // below run against new tables.
            if (!System.IO.File.Exists(manejador_BD.NombreBDLocal) == true)
            {
                bdlocal_nueva = true;
            }
            if (bdlocal_nueva == true)
            {
                // Whether creation succeeds or fails, execution continues to the connect and fill
                // steps.
                if (manejador_BD.crearBD(manejador_BD.NombreBDLocal) == true)
                {
                }
            }

            // Set before connecting, whether or not the database was created. From here on, filter
            // changes run queries.
            BDCargada = true;

            // Conectar Base de Datos local
            if (manejador_BD.conectarBD(manejador_BD.NombreBDLocal) == true)
            {
            }

            // Carga de Listas
            if (manejador_BD.llenarTabla(dataGrid1, ManejadorBD.GridNames.Box, "SELECT " + BoxQueriesFields() +
                " FROM Box WHERE bringBack = 0 AND plantId = " + Validador.CurrentPlant.Id) == true)
            {
            }
            // Estilo de Cortes
            if (m_boxGridStyled == false)
            {
                // Runs only on the first LoadLists of this form. Later activations refill
                // dataGrid1 and keep the style applied here.
                manejador_BD.styleDataGrid(dataGrid1, ManejadorBD.GridNames.Box);
                m_boxGridStyled = true;
            }
            // Lista de repostos
            if (manejador_BD.llenarTabla(dataGrid2, ManejadorBD.GridNames.BoxCard, "SELECT " + BoxCardJoinBoxQueriesFields() +
                " FROM BoxCard BC INNER JOIN Box B ON BC.boxId = B.id WHERE BC.plantId = "
                + Validador.CurrentPlant.Id + " AND B.bringBack = 0") == true)
            {
            }
            // Estilo de reposiciones
            if (m_boxCardGridStyled == false)
            {
                // The card query above joins Box and keeps only cards whose box has bringBack = 0
                // in the same plant, so every card shown belongs to a box that can appear in the
                // cut list.
                manejador_BD.styleDataGrid(dataGrid2, ManejadorBD.GridNames.BoxCard);
                m_boxCardGridStyled = true;
            }

            // Counts are the row totals of each DataTable, e.g. 12 cut rows show as "(12)".
            UpdateCounters();
        }

        /// <summary>
        /// Public and called from FListas_Activated. The combo is rebuilt before the waits for the
        /// background threads, so its box list is read through DBManager before those threads
        /// finish. The grids, in contrast, are filled only after both threads report finished.
        /// </summary>
        public void inicializar()
        {
            cmbBoxCardBoxFilter.Items.Clear();
            // Index 0 is always the "all" entry. Every later item is a PDABox, which the filter
            // handler relies on when it casts.
            cmbBoxCardBoxFilter.Items.Add(Validador.internationalization.TranslateString("Combo_allFem"));
            
            // The boxes come from the shared DBManager instance, not from manejador_BD, so the
            // combo and the grids are read through different objects.
            PDABox[] boxList = DBManager.GetInstance().GetAllBoxesByPlant(Validador.CurrentPlant.Id);
            foreach (PDABox singleBox in boxList)
            {
                // The PDABox objects themselves are added, so the combo shows each one's
                // ToString() text and SelectedItem later returns the PDABox.
                cmbBoxCardBoxFilter.Items.Add(singleBox);
            }
            // Setting the index raises SelectedIndexChanged. On the first activation BDCargada is
            // still false, so no query runs and the counters stay as they are. On later
            // activations this reloads all cards before LoadLists queries them again.
            cmbBoxCardBoxFilter.SelectedIndex = 0;

            // Blocks the UI thread until the return sync sets its finished flag, polling every 1.5
            // s. Loading before then could read rows that sync has not yet written.
            if (!Control.ReturnThreadFinished)
            {
                Control.ShowDebugMessage("Esperando por la devolución");
                Control.WaitCursor(true);
                try
                {
                    // Setting the priority may throw. The exception is only shown as a debug
                    // message and the wait below still runs.
                    Control.ReturnThread.Priority = ThreadPriority.Normal;
                }
                catch (Exception e)
                {
                    Control.ShowDebugMessage(e.Message);
                }                

                while (!Control.ReturnThreadFinished)
                {
                    // The loop has no timeout. It leaves only when the other thread sets
                    // ReturnThreadFinished to true.
                    Thread.Sleep(1500);
                }
                Control.WaitCursor(false);
                Control.ShowDebugMessage("Finalizada la devolución.");
            }
            // The download sync is awaited only after the return sync, so the lists are loaded
            // once both have finished.
            if (!Control.DownloadThreadFinished)
            {
                Control.ShowDebugMessage("Esperando por la descarga");
                Control.WaitCursor(true);
                try
                {
                    // Same pattern as the return wait: a failure to set the priority is shown as a
                    // debug message and the wait still follows.
                    Control.DownloadThread.Priority = ThreadPriority.Normal;
                }
                catch (Exception e)
                {
                    Control.ShowDebugMessage(e.Message);
                }
                while (!Control.DownloadThreadFinished)
                {
                    Thread.Sleep(1500);
                }
                Control.WaitCursor(false);
                Control.ShowDebugMessage("Finalizada la descarga");
            }

            // Reached only after both finished flags are true, whether they were already set or
            // were waited for above.
            LoadLists();
        }

        private void BCorte_Click(object sender, System.EventArgs e)
        {
            // Operation must be set before navigating, since the next screen is opened with it
            // already in place.
            Control.Operation = (int)Operation.CUT;
            WindowControl.IrAFLecCodTP();
        }

        private void cmbBoxCardBoxFilter_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Index 0 or no selection (-1) shows every card; any higher index filters by that
            // box's Id.
            if (cmbBoxCardBoxFilter.SelectedIndex > 0)
            {
                // The cast is valid because inicializar adds only PDABox objects after the "all"
                // string at index 0.
                PDABox box = (PDABox)cmbBoxCardBoxFilter.SelectedItem;
                if (BDCargada == true)
                {
                    FilterBoxCards(box.Id);
                }
            }
            else
            {
                if (BDCargada == true)
                {
                    LoadAllBoxCards();
                }
            }

            // Runs even while BDCargada is false. UpdateCounters skips any grid whose DataSource
            // is still null, so the labels keep "(0)" until a grid is filled.
            UpdateCounters();
        }

        /// <summary>
        /// A press on the form area outside its child controls repaints both grids. Refresh
        /// invalidates each grid, and Update makes the pending paint happen at once rather than
        /// later.
        /// </summary>
        private void FListas_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            dataGrid1.Refresh();
            dataGrid1.Update();
            dataGrid2.Refresh();
            dataGrid2.Update();
        }

        private void FListas_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            // Both grids are repainted every time the form itself paints.
            dataGrid1.Refresh();
            dataGrid2.Refresh();
        }

        private void FListas_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            dataGrid1.Refresh();
            dataGrid1.Update();
            dataGrid2.Refresh();
            dataGrid2.Update();
        }

        /// <summary>
        /// Runs SortDataGrid for header taps, then highlights the row at CurrentRowIndex, so each
        /// tap on a grid with rows ends with a selected row.
        /// </summary>
        private void dataGrid1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // With no visible rows there is nothing to sort or select, so the tap is ignored.
            if (dataGrid1.VisibleRowCount == 0) return;

            SortDataGrid(sender, e);
            dataGrid1.Select(dataGrid1.CurrentRowIndex);
        }

        private void dataGrid2_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (dataGrid2.VisibleRowCount == 0) return;

            SortDataGrid(sender, e);
            dataGrid2.Select(dataGrid2.CurrentRowIndex);
        }

        /// <summary>
        /// For example, boxId 7 produces the plant and bringBack filter plus " AND BC.boxId = 7",
        /// while -1 produces the same rows as the card query in LoadLists.
        /// </summary>
        private void FilterBoxCards(int boxId)
        {
            string query = "SELECT " + BoxCardJoinBoxQueriesFields() + " FROM BoxCard BC " +
                " INNER JOIN Box B ON BC.boxId = B.id WHERE BC.plantId = " + Validador.CurrentPlant.Id +
                " AND B.bringBack = 0";
            // -1 is the sentinel for "no box filter". It keeps the plant and bringBack conditions
            // and adds no boxId condition.
            if (boxId != -1)
            {
                query += " AND BC.boxId = " + boxId;
            }
            // The connection is opened and closed around this single fill, unlike LoadLists, which
            // leaves its connection open.
            manejador_BD.conectarBD(manejador_BD.NombreBDLocal);
            // The grid's data source is replaced, so the UpdateCounters call made by the combo
            // handler after this counts the filtered rows. For example, a box with 3 cards shows
            // "(3)".
            manejador_BD.llenarTabla(dataGrid2, ManejadorBD.GridNames.BoxCard, query);
            manejador_BD.desconectarBD();
        }

        /// <summary>
        /// Used by the combo handler when the "all" entry is selected.
        /// </summary>
        private void LoadAllBoxCards()
        {
            FilterBoxCards(-1);
        }

        /// <summary>
        /// Implements ILocalizable. Only the version label, the form caption, both radio buttons
        /// and the filter label are translated. The two tab page captions keep the text set in
        /// InitializeComponent.
        /// </summary>
        public void ApplyLocation()
        {
            lblAppVersion.Text = Validador.internationalization.TranslateString("Main_Version");
            Text = Validador.internationalization.TranslateString("BoxView");
            rbBoxes.Text = Validador.internationalization.TranslateString("Boxes");
            rbBoxCards.Text = Validador.internationalization.TranslateString("BoxCards");
            lblBoxFilter.Text = Validador.internationalization.TranslateString("Box");
        }

        /// <summary>
        /// Only a left-click on a column header sorts. Repeated taps toggle the order, e.g. Sort
        /// "name" becomes "name DESC", then "name" again. Any other prior sort starts ascending.
        /// </summary>
        public static void SortDataGrid(object sender, MouseEventArgs e)
        {
            // Public and static, so it works for any DataGrid whose DataSource is a DataTable.
            // Both grids on this form use it from their MouseUp handlers.
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                DataGrid dGriSender = (DataGrid)sender;
                System.Windows.Forms.DataGrid.HitTestInfo hti = dGriSender.HitTest(e.X, e.Y);
                if (hti.Type == DataGrid.HitTestType.ColumnHeader)
                {
                    // The cast throws if the grid is bound to anything other than a DataTable.
                    // Sorting is applied to DefaultView, which is the view a grid bound to a
                    // DataTable displays.
                    System.Data.DataTable dt = (System.Data.DataTable)dGriSender.DataSource;
                    System.Data.DataView dv = dt.DefaultView;

                    string sMappingName;
                    // When a table style exists, the tapped column index is resolved through its
                    // column styles, because the shown column order comes from the style rather
                    // than from the DataTable.
                    if (dGriSender.TableStyles.Count != 0)
                        sMappingName = dGriSender.TableStyles[0].GridColumnStyles[hti.Column].MappingName;
                    else
                        sMappingName = dt.Columns[hti.Column].ColumnName;

                    // sort the data
                    if (dv.Sort == sMappingName)
                        dv.Sort = sMappingName + " DESC";
                    else
                        dv.Sort = sMappingName;
                }
            }
        }

        /// <summary>
        /// btnCancel also has DialogResult.Cancel set in InitializeComponent. This handler
        /// navigates to the main screen before closing.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            // The main screen is shown before this form closes.
            WindowControl.IrAPrincipal();
            Close();
        }

        /// <summary>
        /// Both flat radio buttons share this handler. The sender identifies which of the two
        /// changed.
        /// </summary>
        private void replacementTabs_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            SC_FlatRadioButton checkedRadio = (SC_FlatRadioButton)sender;

            // Reacts only to the button being checked, so the companion button's uncheck event
            // does not switch the tab.
            if (checkedRadio.Checked)
            {
                if (checkedRadio.Equals(rbBoxes))
                {
                    // Setting SelectedIndex raises tbcLists_SelectedIndexChanged, which finds
                    // rbBoxes already checked and does nothing more, so the two handlers call each
                    // other at most once.
                    this.tbcLists.SelectedIndex = this.tbcLists.TabPages.IndexOf(this.tbBox);
                }
                else if (checkedRadio.Equals(rbBoxCards))
                {
                    this.tbcLists.SelectedIndex = this.tbcLists.TabPages.IndexOf(this.tbBoxCard);
                }
            }
        }

        /// <summary>
        /// The status labels are translated and embedded as SQL string literals, so the grid shows
        /// localized text. A translation containing a single quote would end the literal early.
        /// </summary>
        private string BoxQueriesFields()
        {
            // [open] is bracketed because OPEN is a reserved word in SQL. A box with open = 1
            // shows the translated OPEN label; any other value, including 0, shows the CLOSED
            // label.
            return "name, zoneName, " +
                "(CASE [open] WHEN 1 THEN '" + Validador.internationalization.TranslateString("BoxStatus_OPEN") + "' ELSE '" +
                Validador.internationalization.TranslateString("BoxStatus_CLOSED") + "' END) status";
        }

        /// <summary>
        /// The aliases code, boxCardStatus and boxStatus become the DataTable column names.
        /// SortDataGrid uses these names when the grid has no table style.
        /// </summary>
        private string BoxCardJoinBoxQueriesFields()
        {
            // Card status codes 0–3 map to translated labels; any other code shows a single space.
            return "BC.code code, " +
                "(CASE BC.status WHEN " + (int)BoxCardStatus.LOCKED +
                " THEN '" + Validador.internationalization.TranslateString("BoxCardStatus_LOCKED") +
                "' WHEN " + (int)BoxCardStatus.UNLOCKED +
                " THEN '" + Validador.internationalization.TranslateString("BoxCardStatus_UNLOCKED") +
                "' WHEN " + (int)BoxCardStatus.INITIAL +
                " THEN '" + Validador.internationalization.TranslateString("BoxCardStatus_INITIAL") +
                "' WHEN " + (int)BoxCardStatus.FINISHED +
                " THEN '" + Validador.internationalization.TranslateString("BoxCardStatus_FINISHED") +
                "' ELSE ' ' END) boxCardStatus, " +
                "(CASE B.[open] WHEN 1 THEN '" + Validador.internationalization.TranslateString("BoxStatus_OPEN") +
                "' ELSE '" + Validador.internationalization.TranslateString("BoxStatus_CLOSED") + "' END) boxStatus";
        }

        /// <summary>
        /// Skips a grid that has not been filled yet, leaving its label at its previous text ("(0)"
        /// initially).
        /// </summary>
        private void UpdateCounters()
        {
            if (dataGrid1.DataSource != null)
            {
                // This counts the rows of the DataTable, not of its DefaultView, so sorting never
                // changes the number shown.
                lblCutCount.Text = "(" + ((System.Data.DataTable)dataGrid1.DataSource).Rows.Count + ")";
            }
            if (dataGrid2.DataSource != null)
            {
                lblReplCount.Text = "(" + ((System.Data.DataTable)dataGrid2.DataSource).Rows.Count + ")";
            }
        }

        /// <summary>
        /// Runs on every activation, not just the first. Each time the filter combo is rebuilt and
        /// reset to "all", the background syncs are waited for, and both grids are queried again.
        /// </summary>
        private void FListas_Activated(object sender, EventArgs e)
        {
            // inicializar, and with it the waits and both queries, completes before the grids are
            // resized, so a long background sync delays the resize as well.
            inicializar();
            // Only pnlSouthDataGrid1 is measured. The second grid is given the same height.
            ResizeDatasGrid(pnlSouthDataGrid1, dataGrid1, dataGrid2);
        }

        /// <summary>
        /// Both grids take their height from the first panel minus 20, e.g. 209 gives 189. The
        /// second grid's panel is assumed to have the same height.
        /// </summary>
        private void ResizeDatasGrid(Panel pnl, DataGrid dg1, DataGrid dg2)
        {
            int nHeight = pnl.Height;
            dg1.Height = nHeight - 20;
            dg2.Height = nHeight - 20;
        }

        /// <summary>
        /// Handles both direct tab taps and SelectedIndex changes made by
        /// replacementTabs_CheckedChanged.
        /// </summary>
        private void tbcLists_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Selecting a tab checks the matching radio button. The Checked tests keep the radio
            // handler, which sets the tab back, from starting a loop.
            TabPage currentTab = tbcLists.TabPages[tbcLists.SelectedIndex];

            if (currentTab.Equals(tbBox))
            {
                // SetChecked is called only when rbBoxes is not yet checked, which is what happens
                // when the user tapped the tab itself rather than the radio button.
                if (!rbBoxes.Checked)
                    rbBoxes.SetChecked();
            }
            else if (currentTab.Equals(tbBoxCard))
            {
                if (!rbBoxCards.Checked)
                    rbBoxCards.SetChecked();
            }
        }
    }
}
