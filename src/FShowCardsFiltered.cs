/*
 * Shows cards on a handheld form in one of two modes, chosen by the constructor overload. The
 * first mode is a DataGrid filled from the local database. The SQL for it is built either from a
 * list of card codes or from filter arrays, and the grid is only loaded when the form is
 * activated. The second mode is a ListView filled at once from card or box-card objects, with a
 * header explaining why a box cannot be closed or opened. On each activation, inicializar blocks
 * until the background return and download threads report finished, then reloads the grid if
 * showLists was set. Cancel navigates either to box reading or to the queries screen, depending on
 * the current operation, and then closes the form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using SICRET_PDA.SicretPDAWS;
using Classes = SICRET_PDA;

namespace SICRET_PDA
{
    public class FShowCardsFiltered : System.Windows.Forms.Form, ILocalizable
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// When non-null, mostrarListas queries by these exact card codes and ignores the filter
        /// arrays below.
        /// </summary>
        private string[] codes = null;
        /// <summary>
        /// Filter arrays for the grid query. Each non-empty array becomes one OR group, and the
        /// groups are joined with AND. A null or empty array adds no condition.
        /// </summary>
        private string[] functionalLocationDescriptions = null;
        private long[] companyNames = null;
        private int[] status = null;
        private int[] boxes = null;
        private int[] supplies = null;
        private System.Windows.Forms.Panel pnlFooter;
        private SC_ImageButton btnCancel;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblAppVersion;
        private System.Windows.Forms.PictureBox pbGarledorLogo;
        private System.Windows.Forms.PictureBox pbSicretLogo;
        private System.Windows.Forms.Label lblCutCount;
        private System.Windows.Forms.DataGrid dataGrid1;
        private System.Windows.Forms.Label lblCards;
        private System.Windows.Forms.ListView lstCards;
        private ManejadorBD manejador_BD;
        /// <summary>
        /// Gates the database load in inicializar. When false, activation only waits for the
        /// background threads and leaves the grid untouched.
        /// </summary>
        private bool m_showLists = false;
        private System.Windows.Forms.Label lblBoxCard;
        /// <summary>
        /// Grid mode by card codes. It only stores state; the query runs later, when the form is
        /// activated and m_showLists is true.
        /// </summary>
        public FShowCardsFiltered(string[] codes, bool showLists) {
            Classes.ActivityMonitor.NotifyAction();
            InitializeComponent();

            ApplyLocation();

            dataGrid1.Visible = true;
            lblCards.Visible = true;

            lblBoxCard.Visible = false;
            lstCards.Visible = false;

            lblCutCount.Visible = true;

            m_showLists = showLists;
            manejador_BD = new ManejadorBD();
            this.codes = codes;
        }

        /// <summary>
        /// List mode for cards that block closing a box. The list is filled here, not on
        /// activation, and the header text is set after ApplyLocation so it is not overwritten.
        /// </summary>
        public FShowCardsFiltered(SICRET_PDA.SicretPDAWS.PDACardInfo[] cards, bool showLists) {
            Classes.ActivityMonitor.NotifyAction();
            InitializeComponent();

            ApplyLocation();

            lstCards.Visible = true;
            dataGrid1.Visible = false;
            lblBoxCard.Visible = true;

            lblCards.Visible = false;
            lblCutCount.Visible = false;

            m_showLists = showLists;
            LoadTableWithCards(cards);
            lblBoxCard.Text = Validador.internationalization.TranslateString("BoxCantBeClosedTitle");
        }
        
        /// <summary>
        /// List mode for box cards that block opening a box. The grid stays hidden because the
        /// designer creates it invisible.
        /// </summary>
        public FShowCardsFiltered(List<PDABoxCard> boxCards, bool showLists) {
            ActivityMonitor.NotifyAction();
            InitializeComponent();

            ApplyLocation();

            lstCards.Visible = true;
            lblBoxCard.Visible = true;

            lblCards.Visible = false;
            lblCutCount.Visible = false;

            m_showLists = showLists;
            LoadTableWithBoxCards(boxCards);
            lblBoxCard.Text = Validador.internationalization.TranslateString("BoxCantBeOpenedTitle");
        }

        /// <summary>
        /// Builds one list row per card, using characters 8 to 11 of the code, so each code needs
        /// at least 12 characters. For example, code 0123456789AB gives 89AB. Status 1 or 2 appends
        /// a translated suffix, and any other status shows the four characters alone.
        /// </summary>
        private void LoadTableWithCards(SICRET_PDA.SicretPDAWS.PDACardInfo[] cards) {
            string cutTime;
            ColumnHeader ch = new ColumnHeader();
            ListViewItem item = new ListViewItem();
            ch.Text = "Tarjetas (número) y Estado";
            ch.Width = 240;
            this.lstCards.Columns.Add(ch);
            foreach (SICRET_PDA.SicretPDAWS.PDACardInfo c in cards)
            {
                cutTime = c.Code.Substring(8, 4);
                if (1 == c.Status) {
                    cutTime += " - " + Validador.internationalization.TranslateString("RequestStatus_DOWNLOADED_FOR_CUT");
                } else if (2 == c.Status) {
                    cutTime += " - " + Validador.internationalization.TranslateString("RequestStatus_READY_FOR_CUT");
                }
                item = new ListViewItem(cutTime);
                item.Tag = cutTime;
                if (!this.lstCards.Items.Contains(item))
                {
                    lstCards.Items.Add(item);
                }
            }
        }

        /// <summary>
        /// Builds one list row per box card, using the four characters that end two before the end
        /// of the code. For example, a 10-character code ABCD123456 starts at index 4 and gives
        /// 1234, and a code shorter than 6 characters would throw. LOCKED cards get a translated
        /// suffix.
        /// </summary>
        private void LoadTableWithBoxCards(List<PDABoxCard> boxCards) {
            ColumnHeader ch = new ColumnHeader();
            ListViewItem item = new ListViewItem();
            string codigo;
            ch.Text = "Tarjetas de Caja (número) y Estado";
            ch.Width = 240;
            this.lstCards.Columns.Add(ch);
            foreach(PDABoxCard c in boxCards) {
                codigo = c.Code.Substring(c.Code.Length-6, 4);
                if ((int)BoxCardStatus.LOCKED == c.Status) {
                    codigo += " - " + Validador.internationalization.TranslateString("BoxCardStatus_LOCKED");
                }
                item = new ListViewItem(codigo);
                item.Tag = codigo;
                if (!this.lstCards.Items.Contains(item)) {
                    lstCards.Items.Add(item);
                }
            }
        }

        
        /// <summary>
        /// Grid mode by filters. The arrays are kept by reference and read when the query is built
        /// on activation.
        /// </summary>
        public FShowCardsFiltered(string[] functionalLocationDescriptions, long[] companyNames, int[] status,
                                  int[] boxes, int[] supplies, bool showLists) {
            Classes.ActivityMonitor.NotifyAction();
            InitializeComponent();

            ApplyLocation();

            manejador_BD = new ManejadorBD();
            this.functionalLocationDescriptions = functionalLocationDescriptions;
            this.companyNames = companyNames;
            this.status = status;
            this.boxes = boxes;
            this.supplies = supplies;
            m_showLists = showLists;
            lblCards.Visible = true;

            lblBoxCard.Visible = false;
            lblCutCount.Visible = true;

            lstCards.Visible = false;
            dataGrid1.Visible = true;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SICRET_PDA.FShowCardsFiltered));
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.btnCancel = new SICRET_PDA.SC_ImageButton(this.components);
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblBoxCard = new System.Windows.Forms.Label();
            this.lblAppVersion = new System.Windows.Forms.Label();
            this.lblCards = new System.Windows.Forms.Label();
            this.pbGarledorLogo = new System.Windows.Forms.PictureBox();
            this.pbSicretLogo = new System.Windows.Forms.PictureBox();
            this.lblCutCount = new System.Windows.Forms.Label();
            this.dataGrid1 = new System.Windows.Forms.DataGrid();
            this.lstCards = new System.Windows.Forms.ListView();
            this.pnlFooter.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlFooter
            // 
            this.pnlFooter.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(65)), ((System.Byte)(65)), ((System.Byte)(65)));
            this.pnlFooter.Controls.Add(this.btnCancel);
            this.pnlFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlFooter.Location = new System.Drawing.Point(0, 290);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Size = new System.Drawing.Size(240, 30);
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
            this.pnlHeader.Controls.Add(this.lblBoxCard);
            this.pnlHeader.Controls.Add(this.lblAppVersion);
            this.pnlHeader.Controls.Add(this.lblCards);
            this.pnlHeader.Controls.Add(this.pbGarledorLogo);
            this.pnlHeader.Controls.Add(this.pbSicretLogo);
            this.pnlHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHeader.Location = new System.Drawing.Point(0, 0);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(240, 82);
            // 
            // lblBoxCard
            // 
            this.lblBoxCard.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.lblBoxCard.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(55)), ((System.Byte)(0)));
            this.lblBoxCard.Location = new System.Drawing.Point(0, 38);
            this.lblBoxCard.Name = "lblBoxCard";
            this.lblBoxCard.Size = new System.Drawing.Size(211, 44);
            this.lblBoxCard.Text = "TarjetasCajaxx";
            // 
            // lblAppVersion
            // 
            this.lblAppVersion.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lblAppVersion.ForeColor = System.Drawing.Color.White;
            this.lblAppVersion.Location = new System.Drawing.Point(208, 21);
            this.lblAppVersion.Name = "lblAppVersion";
            this.lblAppVersion.Size = new System.Drawing.Size(29, 16);
            this.lblAppVersion.Text = "v0.0";
            this.lblAppVersion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblCards
            // 
            this.lblCards.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.lblCards.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(55)), ((System.Byte)(0)));
            this.lblCards.Location = new System.Drawing.Point(3, 42);
            this.lblCards.Name = "lblCards";
            this.lblCards.Size = new System.Drawing.Size(208, 19);
            this.lblCards.Text = "Tarjetasxx";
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
            // lblCutCount
            // 
            this.lblCutCount.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblCutCount.ForeColor = System.Drawing.Color.White;
            this.lblCutCount.Location = new System.Drawing.Point(200, 42);
            this.lblCutCount.Name = "lblCutCount";
            this.lblCutCount.Size = new System.Drawing.Size(37, 15);
            this.lblCutCount.Text = "(0)";
            this.lblCutCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dataGrid1
            // 
            this.dataGrid1.BackColor = System.Drawing.Color.White;
            this.dataGrid1.BackgroundColor = System.Drawing.Color.White;
            this.dataGrid1.ForeColor = System.Drawing.Color.Black;
            this.dataGrid1.GridLineColor = System.Drawing.Color.White;
            this.dataGrid1.HeaderBackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(121)), ((System.Byte)(85)));
            this.dataGrid1.HeaderForeColor = System.Drawing.Color.White;
            this.dataGrid1.Location = new System.Drawing.Point(0, 64);
            this.dataGrid1.Name = "dataGrid1";
            this.dataGrid1.RowHeadersVisible = false;
            this.dataGrid1.SelectionBackColor = System.Drawing.Color.FromArgb(((System.Byte)(152)), ((System.Byte)(191)), ((System.Byte)(227)));
            this.dataGrid1.SelectionForeColor = System.Drawing.Color.White;
            this.dataGrid1.Size = new System.Drawing.Size(240, 228);
            this.dataGrid1.TabIndex = 4;
            this.dataGrid1.Visible = false;
            // 
            // lstCards
            // 
            this.lstCards.FullRowSelect = true;
            this.lstCards.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lstCards.Location = new System.Drawing.Point(0, 85);
            this.lstCards.Name = "lstCards";
            this.lstCards.Size = new System.Drawing.Size(240, 207);
            this.lstCards.TabIndex = 46;
            this.lstCards.View = System.Windows.Forms.View.Details;
            this.lstCards.Visible = false;
            // 
            // FShowCardsFiltered
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(65)), ((System.Byte)(65)), ((System.Byte)(65)));
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.lstCards);
            this.Controls.Add(this.lblCutCount);
            this.Controls.Add(this.dataGrid1);
            this.Controls.Add(this.pnlFooter);
            this.Controls.Add(this.pnlHeader);
            this.KeyPreview = true;
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "FShowCardsFiltered";
            this.Text = "Puntos de corte";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.FListas_MouseUp);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.FListas_Paint);
            this.Activated += new System.EventHandler(this.FListas_Activated);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FListas_MouseDown);
            this.pnlFooter.ResumeLayout(false);
            this.pnlHeader.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Points the database handler at the configured local database, connects, and fills the
        /// grid under the Cut grid name. The code query is used when codes was given; otherwise the
        /// filter query is used. The counter is refreshed after styling so it reflects the newly
        /// bound rows.
        /// </summary>
        private void mostrarListas() {
            manejador_BD.establecerNombreBDLocal(Config.nombre_BD_local.ToString());
            manejador_BD.conectarBD(manejador_BD.NombreBDLocal);
            if (codes == null)
                manejador_BD.llenarTabla(dataGrid1, ManejadorBD.GridNames.Cut, QueryCardsBy(functionalLocationDescriptions, companyNames, status, boxes, supplies));
            else
                manejador_BD.llenarTabla(dataGrid1, ManejadorBD.GridNames.Cut, QueryCardsBy(codes));
            manejador_BD.styleDataGrid(dataGrid1, ManejadorBD.GridNames.Cut);
            UpdateCounters();
        }
        
        /// <summary>
        /// Runs on every activation, so the grid is requeried each time the form regains focus.
        /// Return is waited for before download.
        /// </summary>
        public void inicializar() {
            //si se esta haciendo un hilo de corridas en este momento, mostrar mensaje...
            if (!Classes.Control.ReturnThreadFinished) {
                Classes.Control.ShowDebugMessage("Esperando por la devolución de tarjetas");
                Classes.Control.WaitCursor(true);
                try {
                    Classes.Control.ReturnThread.Priority = System.Threading.ThreadPriority.Highest;
                } catch (Exception ex){
                    Classes.Control.ShowDebugMessage(ex.Message);
                }
                while (!Classes.Control.ReturnThreadFinished) {
                    System.Threading.Thread.Sleep(1500);
                }
                Classes.Control.WaitCursor(false);
                Classes.Control.ShowDebugMessage("Finalizada la devolución de tarjetas.");
            }
            
            //si se esta haciendo un hilo de corridas en este momento, mostrar mensaje...
            if (!Classes.Control.DownloadThreadFinished) {
                Classes.Control.ShowDebugMessage("Esperando por la descarga de tarjetas");
                Classes.Control.WaitCursor(true);
                try {
                    Classes.Control.DownloadThread.Priority = System.Threading.ThreadPriority.Highest;
                } catch (Exception ex) {
                    Classes.Control.ShowDebugMessage(ex.Message);
                }
                while (!Classes.Control.DownloadThreadFinished) {
                    System.Threading.Thread.Sleep(1500);
                }
                Classes.Control.WaitCursor(false);
                Classes.Control.ShowDebugMessage("Finalizada la descarga de tarjetas");
            }
            // The load happens only after both waits, so the grid shows data written by those
            // threads.
            if (m_showLists) {
                mostrarListas();
            }
        }

        /// <summary>
        /// This handler and the mouse-up and paint handlers below force the grid to redraw. Refresh
        /// invalidates the grid and Update paints it immediately.
        /// </summary>
        private void FListas_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e){
            this.dataGrid1.Refresh();
            this.dataGrid1.Update();
        }

        private void FListas_Paint(object sender, System.Windows.Forms.PaintEventArgs e){
            this.dataGrid1.Refresh();
        }

        private void FListas_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e){
            this.dataGrid1.Refresh();
            this.dataGrid1.Update();
        }

        /// <summary>
        /// Sets the translated window title, version and cards label. The constructors call it
        /// before setting mode-specific text, so the box-card header keeps its own translation.
        /// </summary>
        public void ApplyLocation() {
            this.Text = Validador.internationalization.TranslateString("List_RequestsInPDA");
            lblAppVersion.Text = Validador.internationalization.TranslateString("Main_Version");
            lblCards.Text = Validador.internationalization.TranslateString("Cards");
        }

        /// <summary>
        /// Opening or closing a box returns to box reading. Every other operation returns to the
        /// queries screen, and this form closes only after the navigation call.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e) {
            bool mostrarConsultas = true;
            switch (Classes.Control.Operation) {
                case (int)Operation.CLOSE_BOX:
                case (int)Operation.OPEN_BOX:
                    mostrarConsultas = false;
                    break;
            }
            if (mostrarConsultas) {
                WindowControl.IrAPantallaConsultas();
            } else {
                WindowControl.GoToBoxRead();
            }
            this.Close();
        }

        /// <summary>
        /// Returns the SELECT and FROM part of the grid query, ending in a space so a WHERE clause
        /// can follow. Translated labels are inlined as SQL string literals. Statuses not listed
        /// map to a single space, and both TEMPORAL_REPLENISHMENT states share one label.
        /// </summary>
        private string RequestQueriesFields() {            
            // canBeCut is 1 when the left join finds no CutDependency row with canBe = 0 for the
            // card, and canBeReplenished is 1 under the same rule for ReplenishmentDependency. The
            // inner join on COMPANY drops cards whose company has no match, while the missing cut
            // point or supply type only yields a null column.
            return "SELECT c.code," +
                          "(CASE c.authorized " +
                          " WHEN 1 THEN '" + Validador.internationalization.TranslateString("Request_AuthorizedYes") + "' " +
                          " ELSE '" + Validador.internationalization.TranslateString("Request_AuthorizedNo") + "' END) authorizedDesc, " +
                          "(CASE c.status " +
                          " WHEN " + (int)CardStatus.SAVED + " THEN '" + Validador.internationalization.TranslateString("RequestStatus_SAVED") + "' " +
                          " WHEN " + (int)CardStatus.DOWNLOADED_FOR_CUT + " THEN '" + Validador.internationalization.TranslateString("RequestStatus_DOWNLOADED_FOR_CUT") + "' " +
                          " WHEN " + (int)CardStatus.CUT_IN_PROGRESS + " THEN '" + Validador.internationalization.TranslateString("RequestStatus_CUT_IN_PROGRESS") + "' " +
                          " WHEN " + (int)CardStatus.GROUND_WITHOUT_LOCK + " THEN '" + Validador.internationalization.TranslateString("RequestStatus_GROUND_PENDING") + "' " +
                          " WHEN " + (int)CardStatus.DOWNLOADED_END_CUT + " THEN '" + Validador.internationalization.TranslateString("RequestStatus_DOWNLOADED_END_CUT") + "' " +
                          " WHEN " + (int)CardStatus.TEMPORAL_REPLENISHMENT + " THEN '" + Validador.internationalization.TranslateString("RequestStatus_TEMPORAL_REPLENISHMENT") + "' " +
                          " WHEN " + (int)CardStatus.GROUND_LOCKED + " THEN '" + Validador.internationalization.TranslateString("RequestStatus_CUT_END_WITHGROUNDS") + "' " +
                          " WHEN " + (int)CardStatus.REMOVED_GROUND_LOCKED + " THEN '" + Validador.internationalization.TranslateString("RequestStatus_GROUND_PENDING_UNLOCK") + "' " +
                          " WHEN " + (int)CardStatus.REMOVED_GROUND_UNLOCKED + " THEN '" + Validador.internationalization.TranslateString("RequestStatus_GROUND_READY_FOR_REPLENISHMENT") + "' " +
                          " WHEN " + (int)CardStatus.DOWNLOADED_TEMPORAL_REPLENISHMENT + " THEN '" + Validador.internationalization.TranslateString("RequestStatus_TEMPORAL_REPLENISHMENT") + "' " +
                          " WHEN " + (int)CardStatus.CUT_END + " THEN '" + Validador.internationalization.TranslateString("RequestStatus_CUT_END") + "' " +
                          " ELSE ' ' END) statusDesc, " +
                          " c.functionalLocationDescription, c.requester, CO.NAME as company," +
                              " SP.NAME as supplyType, c.cutOrder, c.replenishmentOrder," +
                          " (CASE WHEN CD.cardId IS NULL THEN 1 ELSE 0 END) canBeCut," +
                          " (CASE WHEN RD.cardId IS NULL THEN 1 ELSE 0 END) canBeReplenished " +
                              "FROM Card C LEFT JOIN (" + // Puede cortarse si no existe alguna tarjeta que no esté en estado final o produzca un PT, que sea dependencia de ésta
                                @"
                SELECT DISTINCT cardId FROM CutDependency WHERE canBe = 0) CD 
                ON C.cardId = CD.cardId LEFT JOIN (" + // Puede reponerse si no existe alguna tarj. que no esté en estado final o produzca un PME, que sea dep. de ésta
                                  @"
                SELECT DISTINCT cardId FROM ReplenishmentDependency WHERE canBe = 0) RD 
                ON C.cardId = RD.cardId LEFT JOIN CUTPOINT CP ON C.CUTPOINTID = CP.CUTPOINTID
                INNER JOIN COMPANY CO ON C.COMPANY = CO.ID LEFT JOIN SUPPLYTYPE SP ON CP.SUPPLYKINDID = SP.SUPPLYTYPEID ";
        }

        /// <summary>
        /// Shows the row count of the grid's bound DataTable. For example, 5 rows display as (5).
        /// With no data source, the previous text, initially (0), stays.
        /// </summary>
        private void UpdateCounters(){
            if (dataGrid1.DataSource != null) {
                lblCutCount.Text = "(" + ((DataTable)(dataGrid1.DataSource)).Rows.Count + ")";
            }
        }

        private void FListas_Activated(object sender, System.EventArgs e){
            inicializar();
        }

        #region Queries

        /// <summary>
        /// Doubles each single quote so a value can sit inside a quoted SQL literal. For example,
        /// it's becomes it''s, and null becomes an empty string.
        /// </summary>
        private static string SqlText(string value) {
            return value == null ? string.Empty : value.Replace("'", "''");
        }

        /// <summary>
        /// Always starts with the current plant condition, then appends one group per non-empty
        /// filter. Each loop leaves a trailing OR plus a space, and cutting the last three
        /// characters removes that OR. For example, status {1, 2} yields AND (C.status = 1 OR
        /// C.status = 2 ).
        /// </summary>
        private string QueryCardsBy(string[] functionalLocationDescriptions, long[] companyNames,
                                    int[] status, int[] boxes, int[] supplies) {
            string query = RequestQueriesFields();
            string where = " locationPlant = " + Validador.CurrentPlant.Id;
            if (functionalLocationDescriptions != null
                    && functionalLocationDescriptions.Length > 0) {
                where += " AND (";
                for (int i = 0; i < functionalLocationDescriptions.Length; i++) {
                    where += "C.functionalLocationDescription = '"
                            + SqlText(functionalLocationDescriptions[i]) + "' OR ";
                }
                where = where.Substring(0, where.Length - 3);
                where += ")";
            }
            // Company ids and the numeric filters below are concatenated as numbers, without
            // quotes.
            if (companyNames != null && companyNames.Length > 0) {
                where += " AND (";
                for (int i = 0; i < companyNames.Length; i++) {
                    where += "C.company = " + companyNames[i] + " OR ";
                }
                where = where.Substring(0, where.Length - 3);
                where += ")";
            }

            if (status != null && status.Length > 0) {
                where += " AND (";
                for (int i = 0; i < status.Length; i++) {
                    where += "C.status = " + status[i] + " OR ";
                }
                where = where.Substring(0, where.Length - 3);
                where += ")";
            }
            if (boxes != null && boxes.Length > 0) {
                where += " AND (";
                for (int i = 0; i < boxes.Length; i++) {
                    where += "C.boxId = " + boxes[i] + " OR ";
                }
                where = where.Substring(0, where.Length - 3);
                where += ")";
            }
            // The supply filter tests the cut point's supply kind, so cards without a cut point
            // never match it.
            if (supplies != null && supplies.Length > 0) {
                where += " AND (";
                for (int i = 0; i < supplies.Length; i++) {
                    where += "CP.SUPPLYKINDID = " + supplies[i] + " OR ";
                }
                where = where.Substring(0, where.Length - 3);
                where += ")";
            }

            if (where.Length == 0) {
                return query;
            }
            // Results are ordered by card code, highest first.
            return query + " WHERE " + where + " ORDER BY C.CODE DESC";
        }

        /// <summary>
        /// Same shape as the filter query, matching whole codes. Each code is quoted and escaped
        /// with SqlText, and a null or empty array leaves only the plant condition.
        /// </summary>
        private string QueryCardsBy(string[] codes) {
            string query = RequestQueriesFields();
            string where = " locationPlant = " + Validador.CurrentPlant.Id;
            if (codes != null && codes.Length > 0) {
                where += " AND (";
                for (int i = 0; i < codes.Length; i++) {
                    where += "C.code = '" + SqlText(codes[i]) + "' OR ";
                }
                where = where.Substring(0, where.Length - 3);
                where += ")";
            }
            if (where.Length == 0) {
                return query;
            }
            return query + " WHERE " + where + " ORDER BY C.CODE DESC";
        }
        #endregion

    }
}
