/*
 * Edits the per-plant quick-filter settings: a "all cards" switch, three card-status switches
 * (cut, authorized, printed), a list of energies and a list of cut-point functional locations. The
 * constructor fills two caches, energies from the local database and functional locations from the
 * web service, then LoadConfiguration rebuilds the controls from stored key/value rows, and then
 * localized texts are applied. Accept turns the controls back into rows and saves them under the
 * "configuration" group for the current plant. The "all cards" box and the status boxes clear each
 * other when checked, and both lists are edited through selection dialogs plus removal of checked
 * rows.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SICRET_PDA.SicretPDAWS;
using SICRET_PDA.DB;

namespace SICRET_PDA
{
    public class FConfigQuickFilter : System.Windows.Forms.Form
    {
        #region Windows Form Designer generated code

        private System.Windows.Forms.Label lblEnergies;
        private System.Windows.Forms.CheckBox chkAllCardsQuick;
        private System.Windows.Forms.Label lblAllCardsQuick;
        private System.Windows.Forms.Label lblCPFuncLocsQuick;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is only set by InitializeComponent, so the null test covers disposal of a
            // form whose initialization never ran.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
        private System.Windows.Forms.Panel pnlCardStatusOuterQuick;
        private System.Windows.Forms.Panel pnlCardStatusInnerQuick;
        private System.Windows.Forms.CheckBox chkPrintedQuick;
        private System.Windows.Forms.CheckBox chkAuthorizedQuick;
        private System.Windows.Forms.CheckBox chkCutProgressQuick;
        private SC_ImageButton btnAccept;
        private SC_ImageButton btnCancel;
        private SC_ImageButton btnRemoveFunctionalLocation;
        private SC_ImageButton btnAddFunctionalLocation;
        private SC_ImageButton btnRemoveEnergy;
        private SC_ImageButton btnAddEnergy;
        private System.Windows.Forms.ListView lvCPFuncLocQuick;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ListView lvEnergies;
        private System.Windows.Forms.ColumnHeader chHeader;

        #region Windows Form Designer generated code
        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FConfigQuickFilter));
            this.lblEnergies = new System.Windows.Forms.Label();
            this.chkAllCardsQuick = new System.Windows.Forms.CheckBox();
            this.lblAllCardsQuick = new System.Windows.Forms.Label();
            this.lblCPFuncLocsQuick = new System.Windows.Forms.Label();
            this.pnlCardStatusOuterQuick = new System.Windows.Forms.Panel();
            this.pnlCardStatusInnerQuick = new System.Windows.Forms.Panel();
            this.chkPrintedQuick = new System.Windows.Forms.CheckBox();
            this.chkAuthorizedQuick = new System.Windows.Forms.CheckBox();
            this.chkCutProgressQuick = new System.Windows.Forms.CheckBox();
            this.btnAccept = new SC_ImageButton(this.components);
            this.btnCancel = new SC_ImageButton(this.components);
            this.btnRemoveFunctionalLocation = new SC_ImageButton(this.components);
            this.btnAddFunctionalLocation = new SC_ImageButton(this.components);
            this.btnRemoveEnergy = new SC_ImageButton(this.components);
            this.btnAddEnergy = new SC_ImageButton(this.components);
            this.lvCPFuncLocQuick = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.lvEnergies = new System.Windows.Forms.ListView();
            this.chHeader = new System.Windows.Forms.ColumnHeader();
            this.pnlCardStatusOuterQuick.SuspendLayout();
            this.pnlCardStatusInnerQuick.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblEnergies
            //
            this.lblEnergies.Font = new System.Drawing.Font("Tahoma", 9F, (FontStyle.Bold)); 
            this.lblEnergies.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(55)), ((System.Byte)(0)));
            this.lblEnergies.Location = new System.Drawing.Point(4, 48);
            this.lblEnergies.Name = "lblEnergies";
            this.lblEnergies.Text = "Energías";
            this.lblEnergies.Size = new System.Drawing.Size(205, 16);            
            // 
            // chkAllCardsQuick
            // 
            this.chkAllCardsQuick.Location = new System.Drawing.Point(129, 5);
            this.chkAllCardsQuick.Name = "chkAllCardsQuick";
            this.chkAllCardsQuick.TabIndex = 25;
            this.chkAllCardsQuick.CheckStateChanged += new System.EventHandler(this.chkAllCardsQuick_CheckStateChanged);
            this.chkAllCardsQuick.Size = new System.Drawing.Size(21, 16);
            // 
            // lblAllCardsQuick
            //
            this.lblAllCardsQuick.Font = new System.Drawing.Font("Tahoma", 9F, (FontStyle.Bold)); 
            this.lblAllCardsQuick.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(55)), ((System.Byte)(0)));
            this.lblAllCardsQuick.Location = new System.Drawing.Point(14, 5);
            this.lblAllCardsQuick.Name = "lblAllCardsQuick";
            this.lblAllCardsQuick.Text = "Todas las Tarjetas";
            this.lblAllCardsQuick.Size = new System.Drawing.Size(133, 16);
            // 
            // lblCPFuncLocsQuick
            //
            this.lblCPFuncLocsQuick.Font = new System.Drawing.Font("Tahoma", 9F, (FontStyle.Bold)); 
            this.lblCPFuncLocsQuick.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(55)), ((System.Byte)(0)));
            this.lblCPFuncLocsQuick.Location = new System.Drawing.Point(4, 150);
            this.lblCPFuncLocsQuick.Name = "lblCPFuncLocsQuick";
            this.lblCPFuncLocsQuick.Text = "Ubicaciones Punto de Corte";
            this.lblCPFuncLocsQuick.Size = new System.Drawing.Size(205, 16);           
            //
            // pnlCardStatusOuterQuick
            // 
            this.pnlCardStatusOuterQuick.BackColor = System.Drawing.Color.Gray;
            this.pnlCardStatusOuterQuick.Controls.Add(this.pnlCardStatusInnerQuick);
            this.pnlCardStatusOuterQuick.Location = new System.Drawing.Point(3, 10);
            this.pnlCardStatusOuterQuick.Name = "pnlCardStatusOuterQuick";
            this.pnlCardStatusOuterQuick.Size = new System.Drawing.Size(234, 34);
            //
            // pnlCardStatusInnerQuick
            // 
            this.pnlCardStatusInnerQuick.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(65)), ((System.Byte)(65)), ((System.Byte)(65)));
            this.pnlCardStatusInnerQuick.Controls.Add(this.chkPrintedQuick);
            this.pnlCardStatusInnerQuick.Controls.Add(this.chkAuthorizedQuick);
            this.pnlCardStatusInnerQuick.Controls.Add(this.chkCutProgressQuick);
            this.pnlCardStatusInnerQuick.Location = new System.Drawing.Point(1, 1);
            this.pnlCardStatusInnerQuick.Name = "pnlCardStatusInnerQuick";
            this.pnlCardStatusInnerQuick.Size = new System.Drawing.Size(232, 32);
            //
            // chkPrintedQuick
            // 
            this.chkPrintedQuick.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
            this.chkPrintedQuick.ForeColor = System.Drawing.Color.White;
            this.chkPrintedQuick.Location = new System.Drawing.Point(157, 12);
            this.chkPrintedQuick.Name = "chkPrintedQuick";
            this.chkPrintedQuick.TabIndex = 3;
            this.chkPrintedQuick.Text = "Impresas";
            this.chkPrintedQuick.CheckStateChanged += new System.EventHandler(this.chkStatusQuick_CheckStateChanged);
            this.chkPrintedQuick.Size = new System.Drawing.Size(77, 15);
            // 
            // chkAuthorizedQuick
            // 
            this.chkAuthorizedQuick.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
            this.chkAuthorizedQuick.ForeColor = System.Drawing.Color.White;
            this.chkAuthorizedQuick.Location = new System.Drawing.Point(71, 12);
            this.chkAuthorizedQuick.Name = "chkAuthorizedQuick";
            this.chkAuthorizedQuick.TabIndex = 2;
            this.chkAuthorizedQuick.Text = "Autorizadas";
            this.chkAuthorizedQuick.CheckStateChanged += new System.EventHandler(this.chkStatusQuick_CheckStateChanged);
            this.chkAuthorizedQuick.Size = new System.Drawing.Size(94, 15);
            // 
            // chkCutProgressQuick
            // 
            this.chkCutProgressQuick.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
            this.chkCutProgressQuick.ForeColor = System.Drawing.Color.White;
            this.chkCutProgressQuick.Location = new System.Drawing.Point(0, 12);
            this.chkCutProgressQuick.Name = "chkCutProgressQuick";
            this.chkCutProgressQuick.TabIndex = 1;
            this.chkCutProgressQuick.Text = "Cortadas";
            this.chkCutProgressQuick.CheckStateChanged += new System.EventHandler(this.chkStatusQuick_CheckStateChanged);
            this.chkCutProgressQuick.Size = new System.Drawing.Size(81, 15);
            // 
            // btnAccept
            // 
            this.btnAccept.BackColor = System.Drawing.Color.Gray;
            this.btnAccept.BorderColor = System.Drawing.Color.Black;
            this.btnAccept.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnAccept.ForeColor = System.Drawing.Color.White;
            this.btnAccept.Image = ((System.Drawing.Image)(resources.GetObject("btnAccept.Image")));
            this.btnAccept.Location = new System.Drawing.Point(4, 255);
            this.btnAccept.Name = "btnAccept";
            this.btnAccept.PressedBackColor = System.Drawing.Color.White;
            this.btnAccept.Click += new System.EventHandler(this.btnAccept_Click);
            this.btnAccept.Size = new System.Drawing.Size(60, 60);
            this.btnAccept.TabIndex = 43;
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Gray;
            this.btnCancel.BorderColor = System.Drawing.Color.Black;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Image = ((System.Drawing.Image)(resources.GetObject("btnCancel.Image")));
            this.btnCancel.Location = new System.Drawing.Point(176, 255);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.PressedBackColor = System.Drawing.Color.White;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.btnCancel.Size = new System.Drawing.Size(60, 60);
            this.btnCancel.TabIndex = 42;
            // 
            // btnRemoveFunctionalLocation
            // 
            this.btnRemoveFunctionalLocation.BackColor = System.Drawing.Color.White;
            this.btnRemoveFunctionalLocation.BorderColor = System.Drawing.Color.Black;
            this.btnRemoveFunctionalLocation.Image = ((System.Drawing.Image)(resources.GetObject("btnRemoveFunctionalLocation.Image")));
            this.btnRemoveFunctionalLocation.Location = new System.Drawing.Point(212, 194);
            this.btnRemoveFunctionalLocation.MakeTransparent = true;
            this.btnRemoveFunctionalLocation.Name = "btnRemoveFunctionalLocation";
            this.btnRemoveFunctionalLocation.PressedBackColor = System.Drawing.Color.Gray;
            this.btnRemoveFunctionalLocation.Click += new System.EventHandler(this.btnRemoveFunctionalLocation_Click);
            this.btnRemoveFunctionalLocation.Size = new System.Drawing.Size(26, 26);
            this.btnRemoveFunctionalLocation.TabIndex = 47;
            // 
            // btnAddFunctionalLocation
            // 
            this.btnAddFunctionalLocation.BackColor = System.Drawing.Color.White;
            this.btnAddFunctionalLocation.BorderColor = System.Drawing.Color.Black;
            this.btnAddFunctionalLocation.Image = ((System.Drawing.Image)(resources.GetObject("btnAddFunctionalLocation.Image")));
            this.btnAddFunctionalLocation.Location = new System.Drawing.Point(212, 166);
            this.btnAddFunctionalLocation.MakeTransparent = true;
            this.btnAddFunctionalLocation.Name = "btnAddFunctionalLocation";
            this.btnAddFunctionalLocation.PressedBackColor = System.Drawing.Color.Gray;
            this.btnAddFunctionalLocation.Click += new System.EventHandler(this.btnAddFunctionalLocation_Click);
            this.btnAddFunctionalLocation.Size = new System.Drawing.Size(26, 26);
            this.btnAddFunctionalLocation.TabIndex = 46;
            // 
            // btnRemoveEnergy
            // 
            this.btnRemoveEnergy.BackColor = System.Drawing.Color.White;
            this.btnRemoveEnergy.BorderColor = System.Drawing.Color.Black;
            this.btnRemoveEnergy.Image = ((System.Drawing.Image)(resources.GetObject("btnRemoveEnergy.Image")));
            this.btnRemoveEnergy.Location = new System.Drawing.Point(212, 92);
            this.btnRemoveEnergy.MakeTransparent = true;
            this.btnRemoveEnergy.Name = "btnRemoveEnergy";
            this.btnRemoveEnergy.PressedBackColor = System.Drawing.Color.Gray;
            this.btnRemoveEnergy.Click += new System.EventHandler(this.btnRemoveEnergy_Click);
            this.btnRemoveEnergy.Size = new System.Drawing.Size(26, 26);
            this.btnRemoveEnergy.TabIndex = 45;
            // 
            // btnAddEnergy
            // 
            this.btnAddEnergy.BackColor = System.Drawing.Color.White;
            this.btnAddEnergy.BorderColor = System.Drawing.Color.Black;
            this.btnAddEnergy.Image = ((System.Drawing.Image)(resources.GetObject("btnAddEnergy.Image")));
            this.btnAddEnergy.Location = new System.Drawing.Point(212, 64);
            this.btnAddEnergy.MakeTransparent = true;
            this.btnAddEnergy.Name = "btnAddEnergy";
            this.btnAddEnergy.PressedBackColor = System.Drawing.Color.Gray;
            this.btnAddEnergy.Click += new System.EventHandler(this.btnAddEnergy_Click);
            this.btnAddEnergy.Size = new System.Drawing.Size(26, 26);
            this.btnAddEnergy.TabIndex = 44;
            // 
            // lvCPFuncLocQuick
            // 
            this.lvCPFuncLocQuick.CheckBoxes = true;
            this.lvCPFuncLocQuick.Columns.Add(this.columnHeader1);
            this.lvCPFuncLocQuick.FullRowSelect = true;
            this.lvCPFuncLocQuick.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lvCPFuncLocQuick.Location = new System.Drawing.Point(4, 166);
            this.lvCPFuncLocQuick.Name = "lvCPFuncLocQuick";
            this.lvCPFuncLocQuick.Size = new System.Drawing.Size(207, 80);
            this.lvCPFuncLocQuick.TabIndex = 53;
            this.lvCPFuncLocQuick.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Name";
            this.columnHeader1.Width = 203;
            // 
            // lvEnergies
            // 
            this.lvEnergies.CheckBoxes = true;
            this.lvEnergies.Columns.Add(this.chHeader);
            this.lvEnergies.FullRowSelect = true;
            this.lvEnergies.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lvEnergies.Location = new System.Drawing.Point(4, 64);
            this.lvEnergies.Name = "lvEnergies";
            this.lvEnergies.Size = new System.Drawing.Size(207, 80);
            this.lvEnergies.TabIndex = 52;
            this.lvEnergies.View = System.Windows.Forms.View.Details;
            // 
            // chHeader
            // 
            this.chHeader.Text = "Name";
            this.chHeader.Width = 203;
            // 
            // FConfigQuickFilter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(65)), ((System.Byte)(65)), ((System.Byte)(65)));
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.lvCPFuncLocQuick);
            this.Controls.Add(this.lvEnergies);
            this.Controls.Add(this.btnRemoveFunctionalLocation);
            this.Controls.Add(this.btnAddFunctionalLocation);
            this.Controls.Add(this.btnRemoveEnergy);
            this.Controls.Add(this.btnAddEnergy);
            this.Controls.Add(this.btnAccept);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.chkAllCardsQuick);
            this.Controls.Add(this.lblAllCardsQuick);
            this.Controls.Add(this.lblEnergies);
            this.Controls.Add(this.pnlCardStatusOuterQuick);
            this.Controls.Add(this.lblCPFuncLocsQuick);
            this.KeyPreview = true;
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "FConfigQuickFilter";
            this.Text = "FFiltrosDescarga";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.pnlCardStatusOuterQuick.ResumeLayout(false);
            this.pnlCardStatusInnerQuick.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        #region Variables y Eventos
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Every supply type from the local database, used both as the choices offered by the
        /// energy dialog and to resolve stored "energy" ids back to objects.
        /// </summary>
        private List<PDASupplyType> m_cachedEnergies;
        /// <summary>
        /// Functional locations of the current plant, fetched from the server; stays empty when the
        /// connectivity checks fail, so stored "functional" rows then match nothing, show no list
        /// entries, and an Accept writes no "functional" rows.
        /// </summary>
        private List<FunctionalLocation> m_cachedFunctionalLocations;
        public FConfigQuickFilter()
        {
            InitializeComponent();
            ActivityMonitor.NotifyAction();
            // The energy and location caches must be filled before LoadConfiguration, which
            // resolves stored ids and names against them. The locations come from the server.
            m_cachedEnergies = new List<PDASupplyType>(
            DBManager.GetInstance().GetAllSupplyTypes());
            PDAPlant currentPlant = Validador.CurrentPlant;
            m_cachedFunctionalLocations = new List<FunctionalLocation>();
            // Both checks must pass, and the second is skipped when the signal check fails;
            // otherwise no web service call is made.
            if (NetHelper.GetAndCheckSignalStrength() && NetHelper.CheckForInternetConnection())
                m_cachedFunctionalLocations.AddRange(NetHelper.WebService.GetAllFunctionalLocationWithRequestByPlant(currentPlant));
            LoadConfiguration();
            AplicarLocalización();
        }
        #endregion
        #region Metodos Propios
        private void LoadConfiguration()
        {
            // Rows come back for the "configuration" group of the current plant; "energy" and
            // "functional" keys may repeat, one row per list entry, while unknown keys fall to the
            // default case.
            Configuration[] configItems =
                DBManager.GetInstance()
                .GetAllConfigurationsBy("configuration",
                                        Validador.CurrentPlant.Id
                );
            string key;
            for (int i = 0; i < configItems.Length; i++)
            {
                key = configItems[i].Key;
                // Setting Checked fires the CheckStateChanged handlers, so row order decides the
                // final state: rows allCards=1 then cut=1 leave only "cut" checked, because
                // checking cut clears all cards.
                switch (key)
                {
                    case "allCards":
                        // Only the exact value "1" checks a box; "0", empty or any other text
                        // unchecks it.
                        chkAllCardsQuick.Checked = (configItems[i].Value == "1");
                        break;
                    case "cut":
                        chkCutProgressQuick.Checked = (configItems[i].Value == "1");
                        break;
                    case "authorize":
                        chkAuthorizedQuick.Checked = (configItems[i].Value == "1");
                        break;
                    case "print":
                        chkPrintedQuick.Checked = (configItems[i].Value == "1");
                        break;
                    case "energy":
                        bool breakEnergy = false;
                        int index_e = 0;
                        // Linear search comparing the stored value with each energy's Id as a
                        // string, stopping at the first match; a stored value "3" lists the energy
                        // whose Id is 3, and an id with no match adds nothing.
                        while (!breakEnergy && index_e < m_cachedEnergies.Count)
                        {
                            if (configItems[i].Value.Equals(
                                    m_cachedEnergies[index_e].Id.ToString()))
                            {
                                breakEnergy = true;
                                lvEnergies.Items.Add(
                                    ObjectToListViewItem(
                                    m_cachedEnergies[index_e].Name,
                                    m_cachedEnergies[index_e])
                                );
                            }
                            index_e++;
                        }
                        break;
                    case "functional":
                        bool breakEnergyFunctional = false;
                        int index_f = 0;
                        // Matches the stored value against Name but lists the Description,
                        // mirroring Accept, which saves Name.
                        while (!breakEnergyFunctional && index_f < m_cachedFunctionalLocations.Count)
                        {
                            if (configItems[i].Value.Equals(
                                    m_cachedFunctionalLocations[index_f].Name))
                            {
                                breakEnergyFunctional = true;
                                lvCPFuncLocQuick.Items.Add(
                                    ObjectToListViewItem(
                                    m_cachedFunctionalLocations[index_f].Description,
                                    m_cachedFunctionalLocations[index_f])
                                );
                            }
                            index_f++;
                        }
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Retorna a la ventana principal
        /// </summary>
        private void ibtnCancel_Click(object sender, EventArgs e)
        {
            WindowControl.IrAPrincipal();
        }
        #endregion
        #region Internacionalización

        /// <summary>
        /// Replaces the designer's Spanish texts with translations looked up by key; it only
        /// changes captions, so it can run after LoadConfiguration without touching the loaded
        /// state.
        /// </summary>
        public void AplicarLocalización()
        {
            this.Text = Validador.internationalization.TranslateString("Titles_ConfigQuickFilter");

            lblEnergies.Text = Validador.internationalization.TranslateString("Filters_Energies");
            lblAllCardsQuick.Text = Validador.internationalization.TranslateString("Filters_AllCards");
            chkPrintedQuick.Text = Validador.internationalization.TranslateString("Filters_Printed");
            chkCutProgressQuick.Text = Validador.internationalization.TranslateString("Filters_CutProgress");
            chkAuthorizedQuick.Text = Validador.internationalization.TranslateString("Filters_Authorized");
            lblCPFuncLocsQuick.Text = Validador.internationalization.TranslateString("Filters_CutPointFuncLocs");
        }
        #endregion

        #region Listeners Nuevos

        private void chkAllCardsQuick_CheckStateChanged(object sender, EventArgs e)
        {
            if (chkAllCardsQuick.Checked)
            {
                // Each of the three boxes fires chkStatusQuick_CheckStateChanged, but as they
                // become unchecked that handler does nothing, so the two handlers do not loop.
                chkCutProgressQuick.Checked = chkAuthorizedQuick.Checked = chkPrintedQuick.Checked = false;
            }
        }

        #endregion

        private void btnAccept_Click(object sender, EventArgs e)
        {
            Control.WaitCursor(true);
            
            // Se guarda cada item seleccionado en la base.
            List<Configuration> configItems = new List<Configuration>();
            Configuration configItem;

            // Booleans are written as "1" or "0", the form LoadConfiguration tests for; four
            // status rows are followed by one row per listed energy and location.
            configItem = new Configuration(); 
            configItem.Key = "allCards";
            configItem.Value = (chkAllCardsQuick.Checked ? "1" : "0");
            configItems.Add(configItem);

            configItem = new Configuration(); 
            configItem.Key = "authorize";
            configItem.Value = (chkAuthorizedQuick.Checked ? "1" : "0");
            configItems.Add(configItem);

            configItem = new Configuration();
            configItem.Key = "cut";
            configItem.Value = (chkCutProgressQuick.Checked ? "1" : "0");
            configItems.Add(configItem);

            configItem = new Configuration();
            configItem.Key = "print";
            configItem.Value = (chkPrintedQuick.Checked ? "1" : "0");
            configItems.Add(configItem);

            foreach (ListViewItem lvItem in lvEnergies.Items)
            {
                configItem = new Configuration();
                configItem.Key = "energy";
                // The cast holds because lvEnergies items are created only through
                // ObjectToListViewItem with a PDASupplyType tag; the Id is stored as text and
                // compared as text on load.
                configItem.Value = ((PDASupplyType)lvItem.Tag).Id.ToString();
                configItems.Add(configItem);
            }

            foreach (ListViewItem lvItem in lvCPFuncLocQuick.Items)
            {
                configItem = new Configuration();
                configItem.Key = "functional";
                // Name is saved, not the Description shown, since LoadConfiguration looks
                // locations up by Name.
                configItem.Value = ((FunctionalLocation)lvItem.Tag).Name;
                configItems.Add(configItem);
            }

            // The whole set is passed with the group name and plant id used by LoadConfiguration,
            // so reloading the form shows what was just saved.
            DBManager.GetInstance().SaveConfigurations(configItems.ToArray(), "configuration", Validador.CurrentPlant.Id);

            Control.WaitCursor(false);
            WindowControl.IrAPrincipal();
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            WindowControl.IrAPrincipal();
            this.Close();
        }

        #region Filtros Avanzados

        //Energias
        private void btnAddEnergy_Click(object sender, EventArgs e)
        {
            // The dialog receives the cached energies and shows their "Name" property; the finally
            // block disposes it even if showing or reading it throws.
            FRecordSelectionListView selection = new FRecordSelectionListView(Validador.internationalization.TranslateString("Energy"), m_cachedEnergies.ToArray(), new string[] { "Name" });

            try
            {
                selection.ShowDialog();
                if (selection.DialogResult == DialogResult.OK)
                {
                    // Items already in the list are skipped, so choosing an energy twice leaves
                    // one entry and one saved row.
                    foreach (PDASupplyType item in selection.listReturn)
                    {
                        if (!ObjectAlreadyInList(item, lvEnergies))
                        {
                            lvEnergies.Items.Add(ObjectToListViewItem(item.Name, item));
                        }
                    }
                }
            }
            finally
            {
                selection.Dispose();
            }
        }

        private void btnRemoveEnergy_Click(object sender, EventArgs e)
        {
            RemoveCheckedListViewItems(lvEnergies);
        }

        private void btnAddFunctionalLocation_Click(object sender, EventArgs e)
        {
            // The using block disposes the selection form once its result has been read.
            using (FTreeNodeSelection selection =
                    new FTreeNodeSelection(m_cachedFunctionalLocations))
            {
                selection.ShowDialog();
                if (selection.DialogResult == DialogResult.OK)
                {
                    foreach (FunctionalLocation fl in selection.SelectedFunctionalLocations)
                    {
                        if (!ObjectAlreadyInList(fl, lvCPFuncLocQuick))
                        {
                            lvCPFuncLocQuick.Items.Add(
                                ObjectToListViewItem(fl.Description, fl)
                            );
                        }
                    }
                }
            }
        }

        private void btnRemoveFunctionalLocation_Click(object sender, EventArgs e)
        {
            RemoveCheckedListViewItems(lvCPFuncLocQuick);
        }

        private bool ObjectAlreadyInList(object o, ListView lv)
        {
            bool isInList = false;
            foreach (ListViewItem lvItem in lv.Items)
            {
                // Relies on the Tag's own Equals, so whether a dialog selection counts as already
                // listed depends on how these types define equality; the loop checks every item
                // even after a match.
                if (lvItem.Tag.Equals(o))
                {
                    isInList = true;
                }
            }
            return isInList;
        }

        private ListViewItem ObjectToListViewItem(string text, object tag)
        {
            return new ListViewItem(text) { Tag = tag };
        }

        private void RemoveCheckedListViewItems(ListView lv)
        {
            // Walks backwards so that removing an item only shifts indexes already visited: with
            // three items where 1 and 2 are checked, index 2 goes, then 1, then 0 is tested and
            // kept.
            for (int i = lv.Items.Count - 1; i >= 0; i--)
            {
                if (lv.Items[i].Checked)
                {
                    lv.Items.Remove(lv.Items[i]);
                }
            }
        }

        private void chkStatusQuick_CheckStateChanged(object sender, EventArgs e)
        {
            // Shared by the three status boxes, so the sender cast tells which one changed.
            CheckBox checkBox = (CheckBox)sender;
            if (checkBox.Checked)
            {
                // Clearing "all cards" fires its handler, which acts only when it becomes checked,
                // so no status box is cleared in turn.
                chkAllCardsQuick.Checked = false;
            }
        }

        #endregion
    }
}
