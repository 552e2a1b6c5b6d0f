/*
 * Lets the user choose boxes to send back, either by scanning box codes into a list or by
 * gathering zones, then marks those boxes in the local database through DBManager and returns to
 * the main screen. The constructor first blocks until the shared return and download flags in
 * Control report finished. Two flat radio buttons stand in for the tab strip, and paired handlers
 * keep them in step with the tab control. The barcode scanner is fetched on each activation and
 * started only on the code-reading tab. Each scan goes through ReadCode, which checks the code's
 * length and existence before listing it. Accept on the zones tab also tries to report the marked
 * box ids to the web service.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SICRET_PDA.SicretPDAWS;
using SICRET_PDA.DB;
using SICRET_PDA.Modules.Barcoding;
using System.Threading;
using SICRET_PDA.Logic;

namespace SICRET_PDA
{
    /// <summary>
    /// Screen for choosing boxes to send back, either by scanning box codes or by choosing zones.
    /// Chosen boxes are marked in the local database, and in zone mode the server is told when a
    /// connection exists.
    /// </summary>
    public class FSendBoxBack : Form, ILocalizable
    {
        #region Components

        private IContainer components = null;
        private Panel pnlSeparator;
        private Panel pnlTabReplacement;
        private SC_FlatRadioButton rbCodeRead;
        private SC_FlatRadioButton rbAdvFilter;
        private TabPage tbCodeReading;
        private ListView lvReadBoxes;
        private ColumnHeader columnHeader3;
        private Label lblCardCount;
        private Label lblReadBoxes;
        private SC_ImageButton btnRemoveBox;
        private TabPage tbAdvancedFilter;
        private ListView lvZones;
        private ColumnHeader chHeader;
        private SC_ImageButton btnRemoveZone;
        private SC_ImageButton btnAddZone;
        private Label lblZone;
        private TabControl tbcFilters;
        private SC_ImageButton btnAccept;
        private SC_ImageButton btnCancel;
        private SC_ImageButton btnView;
        private Panel pnlFooter;
        private Panel pnlContainBottom;
        private Panel pnlLeft;
        private Panel pnlBtns;
        private Panel pnlToContainment;
        private Panel pnlLeft2;
        private Panel pnlBtns2;

        #endregion

        #region wsClasses

        /// <summary>
        /// Stays null until the first add-zone click fills it for the current plant. After that,
        /// the same array feeds every selection dialog, so zones added to the database while the
        /// form is open are not offered.
        /// </summary>
        private string[] m_cachedZones;
        /// <summary>
        /// Assigned only in the Activated handler. The tab, scan and Deactivate handlers use it and
        /// assume Activated has already run.
        /// </summary>
        private BarcodeScanner barcodeScanner;

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Disposes the designer container, which the image and radio buttons were given in their
        /// constructors, then lets the base form dispose its controls.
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
        /// Builds the layout: a top strip with the two radio buttons, a tab control filling the
        /// middle, and a footer with Accept, View and Cancel. The advanced-filter tab is added
        /// first, so it is index 0 and selected at start, which matches rbAdvFilter starting
        /// checked. Accept and Cancel carry OK and Cancel dialog results. View can also be
        /// triggered with Ctrl+V, and KeyPreview lets the form see keys first.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FSendBoxBack));
            this.pnlSeparator = new System.Windows.Forms.Panel();
            this.pnlTabReplacement = new System.Windows.Forms.Panel();
            this.tbCodeReading = new System.Windows.Forms.TabPage();
            this.lvReadBoxes = new System.Windows.Forms.ListView();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.lblCardCount = new System.Windows.Forms.Label();
            this.lblReadBoxes = new System.Windows.Forms.Label();
            this.tbAdvancedFilter = new System.Windows.Forms.TabPage();
            this.lvZones = new System.Windows.Forms.ListView();
            this.chHeader = new System.Windows.Forms.ColumnHeader();
            this.lblZone = new System.Windows.Forms.Label();
            this.tbcFilters = new System.Windows.Forms.TabControl();
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.pnlBtns = new System.Windows.Forms.Panel();
            this.pnlLeft = new System.Windows.Forms.Panel();
            this.pnlContainBottom = new System.Windows.Forms.Panel();
            this.pnlBtns2 = new System.Windows.Forms.Panel();
            this.pnlLeft2 = new System.Windows.Forms.Panel();
            this.pnlToContainment = new System.Windows.Forms.Panel();
            this.btnView = new SC_ImageButton(this.components);
            this.btnCancel = new SC_ImageButton(this.components);
            this.btnAccept = new SC_ImageButton(this.components);
            this.btnAddZone = new SC_ImageButton(this.components);
            this.btnRemoveZone = new SC_ImageButton(this.components);
            this.btnRemoveBox = new SC_ImageButton(this.components);
            this.rbCodeRead = new SC_FlatRadioButton(this.components);
            this.rbAdvFilter = new SC_FlatRadioButton(this.components);
            this.pnlTabReplacement.SuspendLayout();
            this.tbCodeReading.SuspendLayout();
            this.tbAdvancedFilter.SuspendLayout();
            this.tbcFilters.SuspendLayout();
            this.pnlFooter.SuspendLayout();
            this.pnlBtns.SuspendLayout();
            this.pnlBtns2.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlSeparator
            // 
            this.pnlSeparator.BackColor = System.Drawing.Color.FromArgb(77, 77, 77);
            this.pnlSeparator.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlSeparator.Location = new System.Drawing.Point(0, 319);
            this.pnlSeparator.Name = "pnlSeparator";
            this.pnlSeparator.Size = new System.Drawing.Size(240, 1);
            // 
            // pnlTabReplacement
            // 
            this.pnlTabReplacement.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.pnlTabReplacement.Controls.Add(this.rbCodeRead);
            this.pnlTabReplacement.Controls.Add(this.rbAdvFilter);
            this.pnlTabReplacement.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTabReplacement.Location = new System.Drawing.Point(0, 0);
            this.pnlTabReplacement.Name = "pnlTabReplacement";
            this.pnlTabReplacement.Size = new System.Drawing.Size(240, 24);
            // 
            // tbCodeReading
            // 
            this.tbCodeReading.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.tbCodeReading.Controls.Add(this.lvReadBoxes);
            this.tbCodeReading.Controls.Add(this.pnlToContainment);
            this.tbCodeReading.Controls.Add(this.pnlLeft2);
            this.tbCodeReading.Controls.Add(this.lblCardCount);
            this.tbCodeReading.Controls.Add(this.pnlBtns2);
            this.tbCodeReading.Controls.Add(this.lblReadBoxes);
            this.tbCodeReading.Location = new System.Drawing.Point(0, 0);
            this.tbCodeReading.Name = "tbCodeReading";
            this.tbCodeReading.Size = new System.Drawing.Size(240, 273);
            this.tbCodeReading.Text = "Leer Código";
            // 
            // lvReadBoxes
            // 
            this.lvReadBoxes.CheckBoxes = true;
            this.lvReadBoxes.Columns.Add(this.columnHeader3);
            this.lvReadBoxes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvReadBoxes.FullRowSelect = true;
            this.lvReadBoxes.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lvReadBoxes.Location = new System.Drawing.Point(4, 16);
            this.lvReadBoxes.Name = "lvReadBoxes";
            this.lvReadBoxes.Size = new System.Drawing.Size(203, 237);
            this.lvReadBoxes.TabIndex = 35;
            this.lvReadBoxes.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Name";
            this.columnHeader3.Width = 187;
            // 
            // lblCardCount
            // 
            this.lblCardCount.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblCardCount.ForeColor = System.Drawing.Color.White;
            this.lblCardCount.Location = new System.Drawing.Point(181, 1);
            this.lblCardCount.Name = "lblCardCount";
            this.lblCardCount.Size = new System.Drawing.Size(56, 16);
            this.lblCardCount.Text = "(0)";
            this.lblCardCount.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblReadBoxes
            // 
            this.lblReadBoxes.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblReadBoxes.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblReadBoxes.ForeColor = System.Drawing.Color.FromArgb(255, 55, 0);
            this.lblReadBoxes.Location = new System.Drawing.Point(0, 0);
            this.lblReadBoxes.Name = "lblReadBoxes";
            this.lblReadBoxes.Size = new System.Drawing.Size(240, 16);
            this.lblReadBoxes.Text = "Cajas Leídas";
            // 
            // tbAdvancedFilter
            // 
            this.tbAdvancedFilter.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.tbAdvancedFilter.Controls.Add(this.lvZones);
            this.tbAdvancedFilter.Controls.Add(this.pnlContainBottom);
            this.tbAdvancedFilter.Controls.Add(this.pnlLeft);
            this.tbAdvancedFilter.Controls.Add(this.pnlBtns);
            this.tbAdvancedFilter.Controls.Add(this.lblZone);
            this.tbAdvancedFilter.Location = new System.Drawing.Point(0, 0);
            this.tbAdvancedFilter.Name = "tbAdvancedFilter";
            this.tbAdvancedFilter.Size = new System.Drawing.Size(240, 273);
            this.tbAdvancedFilter.Text = "Filtro Avanzado";
            // 
            // lvZones
            // 
            this.lvZones.CheckBoxes = true;
            this.lvZones.Columns.Add(this.chHeader);
            this.lvZones.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvZones.FullRowSelect = true;
            this.lvZones.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lvZones.Location = new System.Drawing.Point(4, 16);
            this.lvZones.Name = "lvZones";
            this.lvZones.Size = new System.Drawing.Size(203, 237);
            this.lvZones.TabIndex = 28;
            this.lvZones.View = System.Windows.Forms.View.Details;
            // 
            // chHeader
            // 
            this.chHeader.Text = "Name";
            this.chHeader.Width = 187;
            // 
            // lblZone
            // 
            this.lblZone.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblZone.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.lblZone.ForeColor = System.Drawing.Color.FromArgb(255, 55, 0);
            this.lblZone.Location = new System.Drawing.Point(0, 0);
            this.lblZone.Name = "lblZone";
            this.lblZone.Size = new System.Drawing.Size(240, 16);
            this.lblZone.Text = "Áreas";
            // 
            // tbcFilters
            // 
            this.tbcFilters.Controls.Add(this.tbAdvancedFilter);
            this.tbcFilters.Controls.Add(this.tbCodeReading);
            this.tbcFilters.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbcFilters.Location = new System.Drawing.Point(0, 24);
            this.tbcFilters.Name = "tbcFilters";
            this.tbcFilters.SelectedIndex = 0;
            this.tbcFilters.Size = new System.Drawing.Size(240, 296);
            this.tbcFilters.TabIndex = 0;
            this.tbcFilters.SelectedIndexChanged += new System.EventHandler(this.tbcFilters_SelectedIndexChanged);
            // 
            // pnlFooter
            // 
            this.pnlFooter.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.pnlFooter.Controls.Add(this.btnView);
            this.pnlFooter.Controls.Add(this.btnCancel);
            this.pnlFooter.Controls.Add(this.btnAccept);
            this.pnlFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlFooter.Location = new System.Drawing.Point(0, 274);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Size = new System.Drawing.Size(240, 45);
            // 
            // pnlBtns
            // 
            this.pnlBtns.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.pnlBtns.Controls.Add(this.btnAddZone);
            this.pnlBtns.Controls.Add(this.btnRemoveZone);
            this.pnlBtns.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlBtns.Location = new System.Drawing.Point(207, 16);
            this.pnlBtns.Name = "pnlBtns";
            this.pnlBtns.Size = new System.Drawing.Size(33, 257);
            // 
            // pnlLeft
            // 
            this.pnlLeft.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLeft.Location = new System.Drawing.Point(0, 16);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Size = new System.Drawing.Size(4, 257);
            // 
            // pnlContainBottom
            // 
            this.pnlContainBottom.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.pnlContainBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlContainBottom.Location = new System.Drawing.Point(4, 253);
            this.pnlContainBottom.Name = "pnlContainBottom";
            this.pnlContainBottom.Size = new System.Drawing.Size(203, 20);
            // 
            // pnlBtns2
            // 
            this.pnlBtns2.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.pnlBtns2.Controls.Add(this.btnRemoveBox);
            this.pnlBtns2.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlBtns2.Location = new System.Drawing.Point(207, 16);
            this.pnlBtns2.Name = "pnlBtns2";
            this.pnlBtns2.Size = new System.Drawing.Size(33, 257);
            // 
            // pnlLeft2
            // 
            this.pnlLeft2.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.pnlLeft2.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLeft2.Location = new System.Drawing.Point(0, 16);
            this.pnlLeft2.Name = "pnlLeft2";
            this.pnlLeft2.Size = new System.Drawing.Size(4, 257);
            // 
            // pnlToContainment
            // 
            this.pnlToContainment.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.pnlToContainment.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlToContainment.Location = new System.Drawing.Point(4, 253);
            this.pnlToContainment.Name = "pnlToContainment";
            this.pnlToContainment.Size = new System.Drawing.Size(203, 20);
            // 
            // btnView
            // 
            this.btnView.BackColor = System.Drawing.Color.Gray;
            this.btnView.BorderColor = System.Drawing.Color.Black;
            this.btnView.ForeColor = System.Drawing.Color.White;
            this.btnView.Image = ((System.Drawing.Image)(resources.GetObject("btnView.Image")));
            this.btnView.Location = new System.Drawing.Point(83, 3);
            this.btnView.MakeTransparent = true;
            this.btnView.Name = "btnView";
            this.btnView.PressedBackColor = System.Drawing.Color.White;
            this.btnView.Size = new System.Drawing.Size(75, 40);
            this.btnView.TabIndex = 32;
            this.btnView.TriggeringKey = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V;
            this.btnView.Click += new System.EventHandler(this.btnView_Click);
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
            this.btnAccept.Size = new System.Drawing.Size(75, 40);
            this.btnAccept.TabIndex = 29;
            this.btnAccept.Click += new System.EventHandler(this.btnAccept_Click);
            // 
            // btnAddZone
            // 
            this.btnAddZone.BackColor = System.Drawing.Color.White;
            this.btnAddZone.BorderColor = System.Drawing.Color.Black;
            this.btnAddZone.Image = ((System.Drawing.Image)(resources.GetObject("btnAddZone.Image")));
            this.btnAddZone.Location = new System.Drawing.Point(4, 3);
            this.btnAddZone.MakeTransparent = true;
            this.btnAddZone.Name = "btnAddZone";
            this.btnAddZone.PressedBackColor = System.Drawing.Color.Gray;
            this.btnAddZone.Size = new System.Drawing.Size(26, 26);
            this.btnAddZone.TabIndex = 18;
            this.btnAddZone.Click += new System.EventHandler(this.btnAddZone_Click);
            // 
            // btnRemoveZone
            // 
            this.btnRemoveZone.BackColor = System.Drawing.Color.White;
            this.btnRemoveZone.BorderColor = System.Drawing.Color.Black;
            this.btnRemoveZone.Image = ((System.Drawing.Image)(resources.GetObject("btnRemoveZone.Image")));
            this.btnRemoveZone.Location = new System.Drawing.Point(4, 30);
            this.btnRemoveZone.MakeTransparent = true;
            this.btnRemoveZone.Name = "btnRemoveZone";
            this.btnRemoveZone.PressedBackColor = System.Drawing.Color.Gray;
            this.btnRemoveZone.Size = new System.Drawing.Size(26, 26);
            this.btnRemoveZone.TabIndex = 19;
            this.btnRemoveZone.Click += new System.EventHandler(this.btnRemoveFuncLoc_Click);
            // 
            // btnRemoveBox
            // 
            this.btnRemoveBox.BackColor = System.Drawing.Color.White;
            this.btnRemoveBox.BorderColor = System.Drawing.Color.Black;
            this.btnRemoveBox.Image = ((System.Drawing.Image)(resources.GetObject("btnRemoveBox.Image")));
            this.btnRemoveBox.Location = new System.Drawing.Point(3, 1);
            this.btnRemoveBox.MakeTransparent = true;
            this.btnRemoveBox.Name = "btnRemoveBox";
            this.btnRemoveBox.PressedBackColor = System.Drawing.Color.Gray;
            this.btnRemoveBox.Size = new System.Drawing.Size(26, 26);
            this.btnRemoveBox.TabIndex = 20;
            this.btnRemoveBox.Click += new System.EventHandler(this.btnRemoveCard_Click);
            // 
            // rbCodeRead
            // 
            this.rbCodeRead.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.rbCodeRead.Border = true;
            this.rbCodeRead.BorderColor = System.Drawing.Color.White;
            this.rbCodeRead.CheckedBackColor = System.Drawing.Color.Gray;
            this.rbCodeRead.CheckedBorderColor = System.Drawing.Color.White;
            this.rbCodeRead.CheckedForeColor = System.Drawing.Color.White;
            this.rbCodeRead.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular);
            this.rbCodeRead.ForeColor = System.Drawing.Color.Gray;
            this.rbCodeRead.Location = new System.Drawing.Point(82, 1);
            this.rbCodeRead.Name = "rbCodeRead";
            this.rbCodeRead.Size = new System.Drawing.Size(79, 20);
            this.rbCodeRead.TabIndex = 11;
            this.rbCodeRead.Text = "Leer Código";
            this.rbCodeRead.CheckedChanged += new SC_FlatRadioButton.CheckedChangedEventHandler(this.replacementTabs_CheckedChanged);
            // 
            // rbAdvFilter
            // 
            this.rbAdvFilter.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.rbAdvFilter.Border = true;
            this.rbAdvFilter.BorderColor = System.Drawing.Color.White;
            this.rbAdvFilter.Checked = true;
            this.rbAdvFilter.CheckedBackColor = System.Drawing.Color.Gray;
            this.rbAdvFilter.CheckedBorderColor = System.Drawing.Color.White;
            this.rbAdvFilter.CheckedForeColor = System.Drawing.Color.White;
            this.rbAdvFilter.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular);
            this.rbAdvFilter.ForeColor = System.Drawing.Color.Gray;
            this.rbAdvFilter.Location = new System.Drawing.Point(1, 1);
            this.rbAdvFilter.Name = "rbAdvFilter";
            this.rbAdvFilter.Size = new System.Drawing.Size(81, 20);
            this.rbAdvFilter.TabIndex = 10;
            this.rbAdvFilter.Text = "Filtro Avanzado";
            this.rbAdvFilter.CheckedChanged += new SC_FlatRadioButton.CheckedChangedEventHandler(this.replacementTabs_CheckedChanged);
            // 
            // FSendBoxBack
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.pnlFooter);
            this.Controls.Add(this.pnlSeparator);
            this.Controls.Add(this.tbcFilters);
            this.Controls.Add(this.pnlTabReplacement);
            this.KeyPreview = true;
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "FSendBoxBack";
            this.Text = "FFiltrosDescarga";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Deactivate += new System.EventHandler(this.FSendBoxBack_Deactivate);
            this.Activated += new System.EventHandler(this.FSendBoxBack_Activated);
            this.pnlTabReplacement.ResumeLayout(false);
            this.tbCodeReading.ResumeLayout(false);
            this.tbAdvancedFilter.ResumeLayout(false);
            this.tbcFilters.ResumeLayout(false);
            this.pnlFooter.ResumeLayout(false);
            this.pnlBtns.ResumeLayout(false);
            this.pnlBtns2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        #region Constructor
       
        public FSendBoxBack()
        {
            ActivityMonitor.NotifyAction();
            InitializeComponent();

            // Blocks the UI thread until the background box-return thread reports completion, so
            // this screen never reads boxes while that thread is still writing them. The thread's
            // priority is raised from BelowNormal, as set in CreateReturnThread, so it finishes
            // sooner while the form polls every 1.5 s.
            if (!Control.ReturnThreadFinished)
            {
                Control.ShowDebugMessage("Esperando por la devolución de cajas");

                Control.WaitCursor(true);
                // Setting Priority throws if the thread object is null or has already ended. The
                // exception is only shown as a debug message, and the wait goes on.
                try { Control.ReturnThread.Priority = ThreadPriority.Normal; }
                catch (Exception ex) { Control.ShowDebugMessage(ex.Message); }
                // Polls the shared flag instead of joining the thread. The worker itself writes
                // the flag, so the loop ends only once it is set true.
                while (!Control.ReturnThreadFinished)
                {
                    System.Threading.Thread.Sleep(1500);
                }
                Control.WaitCursor(false);

                Control.ShowDebugMessage("Finalizada la devolución de cajas.");
            }

            // Same wait for the download thread, done after the return wait, so both jobs are
            // finished before the lists are used.
            if (!Control.DownloadThreadFinished)
            {
                Control.ShowDebugMessage("Esperando por la descarga de cajas");

                Control.WaitCursor(true);
                try { Control.DownloadThread.Priority = ThreadPriority.Normal; }
                catch (Exception ex) { Control.ShowDebugMessage(ex.Message); }
                while (!Control.DownloadThreadFinished)
                {
                    System.Threading.Thread.Sleep(1500);
                }
                Control.WaitCursor(false);

                Control.ShowDebugMessage("Finalizada la descarga de cajas");
            }
            // Runs last so the translated texts replace the designer's default texts.
            ApplyLocation();
        }

        /// <summary>
        /// Sets the two header labels and the two radio buttons from translation keys. The tab page
        /// texts and column headers keep their designer values.
        /// </summary>
        public void ApplyLocation()
        {
            // The chained assignment gives the tab label and its radio button the same translated
            // text.
            lblZone.Text = rbAdvFilter.Text = Validador.internationalization.TranslateString("Sync_Zones");
            lblReadBoxes.Text = rbCodeRead.Text = Validador.internationalization.TranslateString("Boxes");
        }

        #endregion

        #region RadioButtons Events

        /// <summary>
        /// Moves the tab control to match the radio strip that stands in for its tabs.
        /// tbcFilters_SelectedIndexChanged does the reverse.
        /// </summary>
        private void replacementTabs_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            // The event fires for both the button being checked and the one being unchecked. Only
            // the checked one moves the tab.
            SC_FlatRadioButton rb = (SC_FlatRadioButton)sender;
            if (rb.Checked)
            {
                if (rb.Equals(rbAdvFilter))
                {
                    // SelectedIndex 0 is the advanced-filter tab, because it is added to the tab
                    // control first.
                    tbcFilters.SelectedIndex = tbcFilters.TabPages.IndexOf(tbAdvancedFilter);
                }
                else if (rb.Equals(rbCodeRead))
                {
                    tbcFilters.SelectedIndex = tbcFilters.TabPages.IndexOf(tbCodeReading);
                }
            }
        }

        #endregion

        #region Buttons Events

        /// <summary>
        /// Previews the boxes of every listed zone before marking them. All zones in lvZones are
        /// used, checked or not, because checkboxes only matter for removal.
        /// </summary>
        private void btnView_Click(object sender, EventArgs e)
        {
            Control.WaitCursor(true);
            if (lvZones.Items.Count > 0)
            {
                string[] zonesName = new string[lvZones.Items.Count];
                for (int i = 0; i < lvZones.Items.Count; i++)
                {
                    zonesName[i] = lvZones.Items[i].Text;
                }

                // A null result and an empty list are handled the same, as a zone with no boxes.
                List<string> allBoxes = DBManager.GetInstance().GetAllBoxesByZonesName(zonesName);
                if ((allBoxes == null) || (allBoxes.Count == 0))
                {
                    Control.WaitCursor(false);
                    FMensaje.Mostrar(Validador.internationalization.TranslateString("MSG_Info"), Validador.internationalization.TranslateString("NoBoxInZone"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Information);
                }
                else
                {
                    // The using block disposes the confirmation dialog even when this form closes
                    // inside it.
                    using (FConfirmSendBoxesBack fCSBB = new FConfirmSendBoxesBack(allBoxes))
                    {
                        Control.WaitCursor(false);
                        fCSBB.ShowDialog();
                        // Only the boxes checked in the confirmation dialog are marked, not every
                        // box found in the zones.
                        if (fCSBB.DialogResult == DialogResult.OK)
                        {
                            // DialogResult is set before the database write and navigation, so the
                            // caller sees OK once the form closes.
                            DialogResult = DialogResult.OK;
                            // Unlike Accept on the zones tab, this path marks boxes by name and
                            // makes no server call.
                            DBManager.GetInstance().SetBoxesToReturnByNames(fCSBB.CheckedBoxes.ToArray());
                            WindowControl.IrAPrincipal();
                            this.Close();
                            Control.WaitCursor(false);
                        }
                    }
                }
            }
            else
            {
                Control.WaitCursor(false);
                FMensaje.Mostrar(Validador.internationalization.TranslateString("Error"), Validador.internationalization.TranslateString("NoZoneSelected"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
            }
        }

        /// <summary>
        /// Runs on every tab change, whether from tapping a tab or from the radio handler.
        /// </summary>
        private void tbcFilters_SelectedIndexChanged(object sender, EventArgs e)
        {
            TabPage tab = tbcFilters.TabPages[tbcFilters.SelectedIndex];
            if (tab.Equals(tbCodeReading))
            {
                // View applies only to zones, so it is hidden while scanning.
                btnView.Visible = false;
                // The scanner runs only while the code-reading tab is shown and is stopped on the
                // zones tab.
                barcodeScanner.Start();

                // Changing the tab from here and from the radio handler triggers the other handler
                // in turn. The Checked test stops the two from calling each other endlessly.
                if (!rbCodeRead.Checked)
                    rbCodeRead.SetChecked();
            }
            else if (tab.Equals(tbAdvancedFilter))
            {
                barcodeScanner.Stop();
                btnView.Visible = true;

                if (!rbAdvFilter.Checked)
                    rbAdvFilter.SetChecked();
            }
        }

        private void btnAddZone_Click(object sender, EventArgs e)
        {
            // Zones are loaded once, on first use, and reused for the life of this form.
            if (m_cachedZones == null)
            {
                m_cachedZones = DBManager.GetInstance().GetAllZonesByPlant(Validador.CurrentPlant);
            }

            // The dialog gets the cached zone names and a single Name column. Its listReturn holds
            // the names the user picked.
            using (FRecordSelectionListView fRecSel = new FRecordSelectionListView(Validador.internationalization.TranslateString("Zones"), m_cachedZones, new string[] { "Name" }))
            {
                fRecSel.ShowDialog();
                if (fRecSel.DialogResult == DialogResult.OK)
                {
                    foreach (string s in fRecSel.listReturn)
                    {
                        // Zones are deduplicated by their text, so picking a zone already in the
                        // list adds nothing.
                        if (!TextAlreadyInList(s, lvZones))
                        {
                            // Both the text and the tag hold the zone name.
                            lvZones.Items.Add(ObjectToListViewItem(s, s));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Removes only checked zones. Checked state does not limit what Accept or View sends.
        /// </summary>
        private void btnRemoveFuncLoc_Click(object sender, EventArgs e)
        {
            RemoveCheckedListViewItems(lvZones);
        }

        /// <summary>
        /// Items added through ObjectToListViewItem always carry a Tag. This compares against the
        /// Tag, while TextAlreadyInList compares against the visible text.
        /// </summary>
        private bool ObjectAlreadyInList(Object o, ListView lv)
        {
            foreach (ListViewItem lvi in lv.Items)
            {
                if (lvi.Tag.Equals(o))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Uses an exact, case-sensitive match against each item's text. It scans linearly, so the
        /// cost grows with the list length.
        /// </summary>
        private bool TextAlreadyInList(string text, ListView lv)
        {
            foreach (ListViewItem lvi in lv.Items)
            {
                if (text.Equals(lvi.Text))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Keeps the text and the tag together, so either lookup helper can find the item.
        /// </summary>
        private ListViewItem ObjectToListViewItem(string text, Object tag)
        {
            return new ListViewItem(text) { Tag = tag };
        }

        private void RemoveCheckedListViewItems(ListView lv)
        {
            // The loop walks backwards so removing an item does not shift the indexes still to be
            // visited.
            for (int i = lv.Items.Count - 1; i >= 0; i--)
            {
                // For example, with A checked, B unchecked and C checked, i runs 2, 1, 0: C is
                // removed, B is kept and A is removed, leaving only B.
                if (lv.Items[i].Checked)
                {
                    lv.Items.Remove(lv.Items[i]);
                }
            }
        }

        public void ReturnCards()
        {
        }

        /// <summary>
        /// Commits the selection of whichever tab is showing. Both success paths return to the main
        /// screen and close the form. An empty list shows a message and keeps the form open.
        /// </summary>
        private void btnAccept_Click(object sender, EventArgs e)
        {
            Control.WaitCursor(true);
            TabPage tab = tbcFilters.TabPages[tbcFilters.SelectedIndex];
            if (tab.Equals(tbCodeReading))
            {
                // The scanned-box path marks boxes locally only and makes no server call.
                if (lvReadBoxes.Items.Count == 0)
                {
                    Control.WaitCursor(false);
                    FMensaje.Mostrar(Validador.internationalization.TranslateString("MSG_Info"), Validador.internationalization.TranslateString("NoBoxScanned"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Information);
                }
                else
                {
                    string[] boxNames = new string[lvReadBoxes.Items.Count];
                    for (int i = 0; i < lvReadBoxes.Items.Count; i++)
                    {
                        // Every scanned box is sent; their checkboxes are ignored here.
                        boxNames[i] = lvReadBoxes.Items[i].Text;
                    }

                    DBManager.GetInstance().SetBoxesToReturnByNames(boxNames);
                    WindowControl.IrAPrincipal();
                    this.Close();
                    Control.WaitCursor(false);
                }
            }
            else if (tab.Equals(tbAdvancedFilter))
            {
                if (lvZones.Items.Count > 0)
                {
                    string[] zones = new string[lvZones.Items.Count];
                    for (int i = 0; i < lvZones.Items.Count; i++)
                    {
                        zones[i] = lvZones.Items[i].Text;
                    }

                    // The local database is marked before any network call, so the return stays
                    // recorded even when the server cannot be reached or the call throws.
                    DBManager.GetInstance().SetBoxesToReturnByZones(zones);
                    try
                    {
                        if (NetHelper.GetAndCheckSignalStrength() && NetHelper.CheckForInternetConnection())
                        {
                            // The ids sent are every box currently marked to return in the local
                            // database, not only the boxes of the zones just chosen.
                            Int32[] boxIds = new Int32[0];
                            boxIds = DBManager.GetInstance().GetIdsOfBoxesToReturn();

                            // Sends the ids with the current staff id and the device info. No
                            // result from the call is read.
                            NetHelper.WebService.ReturnBoxes(boxIds, Validador.CurrentStaff.Id, DeviceInfo.GetInstance());
                        }
                        else
                        {
                            // With no usable signal or connection, the server call is skipped and
                            // the connection indicators are set to red and 0.
                            SemaphoreThread.GetInstance().SemaphoreStatus = SemaphoreStatus.RED;
                            // Only the indicator state is changed here. The boxes stay marked
                            // locally.
                            ConnectionThread.GetInstance().LastConnectionStatus = 0;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Errors are only logged, and the form still closes, because the local
                        // marking already succeeded.
                        Logger.GetInstance().WriteErrorLog(ex, "FSendBoxBack-->btnAccept_Click");
                    }

                    // Reached after a successful call, a skipped call or a logged error alike.
                    WindowControl.IrAPrincipal();
                    this.Close();
                    Control.WaitCursor(false);
                }
                else
                {
                    Control.WaitCursor(false);
                    FMensaje.Mostrar(Validador.internationalization.TranslateString("Error"), Validador.internationalization.TranslateString("NoZoneSelected"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                }
            }
        }

        /// <summary>
        /// Saves the given cards on a background thread and publishes the thread and its completion
        /// flag through Control, which the constructor waits on.
        /// </summary>
        private void CreateReturnThread(PDACard[] toReturn)
        {
            try
            {
                // The flag is cleared before the thread exists, so a constructor polling at that
                // moment waits instead of going ahead.
                Control.ReturnThreadFinished = false;
                Control.ReturnThread = new Thread(delegate()
                {
                    DBManager.GetInstance().SaveToCardChanges(toReturn, true);
                    // The flag is set only after the save returns, then the semaphore is told to
                    // refresh.
                    Control.ReturnThreadFinished = true;
                    // Runs on the worker thread after the flag is set, passing null.
                    SemaphoreThread.GetInstance().DelegateInvoke(null);
                });
                // The thread starts at BelowNormal priority so it does not compete with the UI.
                // The constructor raises it when it has to wait.
                Control.ReturnThread.Priority = ThreadPriority.BelowNormal;
            }
            catch (Exception ex)
            {
                Control.ShowDebugMessage(ex.Message);
                // If creating the thread throws, the flag is set back to true so the constructor
                // wait loops cannot spin forever.
                Control.ReturnThreadFinished = true;
            }
            Control.ReturnThread.Start();
        }

        #endregion

        #region Advanced filters

        /// <summary>
        /// Removes checked scanned boxes and refreshes the count so the label matches the list.
        /// </summary>
        private void btnRemoveCard_Click(object sender, EventArgs e)
        {
            RemoveCheckedListViewItems(lvReadBoxes);
            UpdateCardCount();
        }

        public void UpdateCardCount()
        {
            // For example, 3 boxes show as "(3)".
            lblCardCount.Text = "(" + lvReadBoxes.Items.Count + ")";
        }

        private void ReadCode(string readCode)
        {
            // An empty string returns at once, with no message and no count refresh.
            if (readCode != "")
            {
                // Empty reads are ignored. Codes over 10 characters are rejected before any
                // database lookup, and the code is shown in the message.
                string cardCode = readCode;
                //Validando el código estándar
                if (cardCode.Length <= 10)
                {
                    //Validando que la caja exista y pertenezca a la planta logueada
                    if (DBManager.GetInstance().ExistsBoxCode(cardCode))
                    {
                        // A box scanned twice is ignored without a message.
                        if (!TextAlreadyInList(cardCode, lvReadBoxes))
                        {
                            // Both the text and the tag hold the scanned code.
                            lvReadBoxes.Items.Add(ObjectToListViewItem(cardCode, cardCode));
                        }
                    }
                    else
                    {
                        // A box that is not found for the logged-in plant gets a different message
                        // depending on whether it belongs to another plant.
                        if (DBManager.GetInstance().ExistsBoxCodeForAnotherPlant(cardCode))
                        {
                            FMensaje.Mostrar(Validador.internationalization.TranslateString("Error"), Validador.internationalization.TranslateString("BoxExistsOtherPlant"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                        }
                        else
                        {
                            FMensaje.Mostrar(Validador.internationalization.TranslateString("Error"), Validador.internationalization.TranslateString("BoxNotExists"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                        }
                    }
                    // The count is refreshed whether or not the scanned box was accepted.
                    UpdateCardCount();
                }
                else
                {
                    // A 10-character code still goes to the lookup. An 11-character code ends up
                    // here, and its text follows the not-found message on a new line.
                    FMensaje.Mostrar(Validador.internationalization.TranslateString("Error"), Validador.internationalization.TranslateString("BoxNotExists") + " \n" + cardCode, MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                }
            }
        }
        #endregion

        #region Form Events

        private void FSendBoxBack_Deactivate(object sender, EventArgs e)
        {
            // Releases the scanner whenever the form loses activation, which includes opening its
            // own modal messages and dialogs. Activated gets one again on return.
            barcodeScanner.Terminate();
        }

        private void FSendBoxBack_Activated(object sender, EventArgs e)
        {
            // The scanner returned here is the one that the tab handler, the scan handler and
            // Deactivate use afterwards. A handler is attached on each activation.
            barcodeScanner = BarcodeScannerFacade.GetBarcodeScanner();
            barcodeScanner.BarcodeScan += new BarcodeScanner.BarcodeScanEventHandler(barcodeScanner_BarcodeScan);

            // A scanner is obtained on every activation and terminated on deactivation. It is
            // stopped at once unless the code-reading tab is showing.
            if (!tbcFilters.TabPages[tbcFilters.SelectedIndex].Equals(tbCodeReading))
            {
                barcodeScanner.Stop();
            }
        }
        
        #endregion

        #region Barcode Scanner Event

        private void barcodeScanner_BarcodeScan(
            object sender, BarcodeScannerEventArgs e)
        {
            // Scans that arrive while another tab is showing are dropped.
            if (tbcFilters.TabPages[tbcFilters.SelectedIndex].Equals(tbCodeReading))
            {
                // ReadCode may open modal messages, which deactivate the form and so terminate and
                // reacquire the scanner through the two handlers above.
                ReadCode(e.Data);
            }
        }
        #endregion

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes before navigating, the reverse of the order on the Accept paths. The designer
            // also gives this button a Cancel dialog result.
            Close();
            WindowControl.IrAPrincipal();
        }
    }
}
