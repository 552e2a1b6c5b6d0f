/*
 * Shows one PDAWorkInfo as a read-only summary: its description and translated status go into two
 * labels, and its cards go into a two-column grid. The constructor sets the order.
 * InitializeComponent builds the controls, then ApplyLocation sets the static captions, and only
 * after that is the generation stored and LoadData run, because LoadData reads that field.
 * LoadGridData builds a DataTable by reading each card's Code and Status fields through
 * reflection, then binds it with a matching table style. Unknown status codes become empty text,
 * and the Accept button hands control to WindowControl.GoToCheckGeneration.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using SICRET_PDA.SicretPDAWS;

namespace SICRET_PDA
{
    public class FGenerationInfo : System.Windows.Forms.Form, ILocalizable
    {
        // Componentes
        private SICRET_PDA.SicretPDAWS.PDAWorkInfo generation;
        private System.Windows.Forms.Panel pnlSeparator;
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Label lblGenerationDescription;
        private System.Windows.Forms.Label lblGenerationStatus;
        private System.Windows.Forms.Label lblGenerationCards;
        private SC_ImageButton btnAccept;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.DataGrid gridGenerationCards;
        private System.Windows.Forms.DataGridTableStyle dataGridTableStyle1;
        private System.Windows.Forms.DataGridTextBoxColumn Code;
        private System.Windows.Forms.DataGridTextBoxColumn Status;
        private System.Windows.Forms.Label lblGeneration;
        private System.Windows.Forms.Label lblStatus;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The generation must be assigned before LoadData, which dereferences it. ApplyLocation
        /// needs only the controls that InitializeComponent creates, so it can run earlier.
        /// </summary>
        public FGenerationInfo(PDAWorkInfo generationSended)
        {
            ActivityMonitor.NotifyAction();
            InitializeComponent();
            this.ApplyLocation();
            generation = generationSended;
            this.LoadData();
        }

        /// <summary>
        /// Metodo para cambiar los textos estaticos
        /// </summary>
        public void ApplyLocation()
        {
            lblGenerationCards.Text = Validador.internationalization.TranslateString("GenerationCards");
            lblGeneration.Text = Validador.internationalization.TranslateString("Generation");
            lblStatus.Text = Validador.internationalization.TranslateString("Status");
        }

        private void LoadData()
        {
            this.lblGenerationDescription.Text = generation.Description;
            // The status is an int matched against the GenerationStatus values. A value with no
            // match leaves the label empty.
            this.lblGenerationStatus.Text = TranslateGenerationStatus(generation.Status);
            // These names serve two roles: they are the field names read from each card by
            // reflection, and they are the MappingName of the grid columns. Both must match the
            // card objects' public fields.
            LoadGridData(generation.cards, new string[] { "Code", "Status" }, gridGenerationCards);
        }

        /// <summary>
        /// The table is named after the grid, and the style gets the same MappingName, because
        /// DataGrid applies a table style only when its MappingName equals the bound table's name.
        /// </summary>
        private void LoadGridData(object[] list, string[] cols, DataGrid grid)
        {
            DataTable table = CreateCustomDataTable(list, cols);
            table.TableName = grid.Name;

            DataGridTableStyle ts = new DataGridTableStyle();
            ts.MappingName = grid.Name;
            
            DataGridColumnStyle colStyleID = new DataGridTextBoxColumn();
            colStyleID.MappingName = "Code";
            colStyleID.HeaderText = Validador.internationalization.TranslateString("Code");
            // The two columns add up to 160 + 80 = 240 pixels, while the designer sizes the grid
            // at 206 pixels wide.
            colStyleID.Width = 160;
            ts.GridColumnStyles.Add(colStyleID);
            DataGridColumnStyle colStyleName = new DataGridTextBoxColumn();
            
            colStyleName.MappingName = "Status";
            colStyleName.HeaderText = Validador.internationalization.TranslateString("Status");
            colStyleName.Width = 80;
            ts.GridColumnStyles.Add(colStyleName);
            // Clearing removes the designer's dataGridTableStyle1 (widths 150 and 55), so only the
            // style built here applies.
            grid.TableStyles.Clear();
            grid.TableStyles.Add(ts);

            grid.DataSource = table;
            grid.RowHeadersVisible = false;
        }

        /// <summary>
        /// Creates one string-typed column per entry in columns, then one row per object in list,
        /// reading each column's value from the public field of the same name. An empty list yields
        /// a table with columns and no rows.
        /// </summary>
        private DataTable CreateCustomDataTable(object[] list, string[] columns)
        {            
            DataTable newDT = new DataTable();

            //Creación de columnas del datatable
            for (int i = 0; i < columns.Length; i++)
            {
                newDT.Columns.Add(new DataColumn(columns[i], typeof(string)));
            }

            //Añadido de filas al datatable
            if (list.Length > 0)
            {
                for (int i = 0; i < list.Length; i++)
                {
                    // One slot per column, filled in the same order in which the columns were
                    // added.
                    object[] row = new object[columns.Length];

                    for (int j = 0; j < columns.Length; j++)
                    {
                        // The status column is chosen by position, not by name. With { "Code",
                        // "Status" }, index 1 is Status; its value is unboxed as Int32 and
                        // replaced by translated text, so reordering the cols array would send a
                        // different field through TranslateCardStatus.
                        if (j == 1)
                            row[j] = TranslateCardStatus((System.Int32)(list[i].GetType()).GetField(columns[j]).GetValue(list[i]));
                        else
                            row[j] = (list[i].GetType()).GetField(columns[j]).GetValue(list[i]);
                    }

                    newDT.Rows.Add(row);
                }
            }
            return newDT;
        }

        private string TranslateCardStatus(int status)
        {
            // Maps a card status code to a translation key. Codes 6 and 7 share one key, and any
            // code outside 1 to 9, such as 0, gives an empty string.
            switch (status)
            {
                case 1:
                    return Validador.internationalization.TranslateString("RequestStatus_SAVED");
                case 2:
                    return Validador.internationalization.TranslateString("RequestStatus_DOWNLOADED_FOR_CUT");
                case 3:
                    return Validador.internationalization.TranslateString("RequestStatus_CUT_IN_PROGRESS");
                case 4:
                    return Validador.internationalization.TranslateString("RequestStatus_DOWNLOADED_END_CUT");
                case 6:
                    return Validador.internationalization.TranslateString("RequestStatus_TEMPORAL_REPLENISHMENT");
                case 7:
                    return Validador.internationalization.TranslateString("RequestStatus_TEMPORAL_REPLENISHMENT");
                case 5:
                    return Validador.internationalization.TranslateString("RequestStatus_CUT_END");
                case 8:
                    return Validador.internationalization.TranslateString("RequestStatus_GROUND_PENDING");
                case 9:
                    return Validador.internationalization.TranslateString("RequestStatus_CUT_END_WITHGROUNDS");
                default:
                    return "";
            }
        }

        /// <summary>
        /// Uses the same pattern for the generation status, comparing against the int values of the
        /// GenerationStatus members. A value matching none of them returns an empty string.
        /// </summary>
        private string TranslateGenerationStatus(int status)
        {
            switch (status)
            {
                case (int)GenerationStatus.UNDEFINED:
                    return Validador.internationalization.TranslateString("GenerationStatus_UNDEFINED");
                case (int)GenerationStatus.WITH_PROCEDURES:
                    return Validador.internationalization.TranslateString("GenerationStatus_WITH_PROCEDURES");
                case (int)GenerationStatus.STARTED:
                    return Validador.internationalization.TranslateString("GenerationStatus_STARTED");
                case (int)GenerationStatus.REJECTED:
                    return Validador.internationalization.TranslateString("GenerationStatus_REJECTED");
                case (int)GenerationStatus.FINISHED:
                    return Validador.internationalization.TranslateString("GenerationStatus_FINISHED");
                case (int)GenerationStatus.PARTIAL_CUT:
                    return Validador.internationalization.TranslateString("GenerationStatus_PARTIAL_CUT");
                case (int)GenerationStatus.BOX_LOCK_PENDING:
                    return Validador.internationalization.TranslateString("GenerationStatus_BOX_LOCK_PENDING");
                case (int)GenerationStatus.CUT:
                    return Validador.internationalization.TranslateString("GenerationStatus_CUT");
                case (int)GenerationStatus.CAN_REPLENISH:
                    return Validador.internationalization.TranslateString("GenerationStatus_CAN_REPLENISH");
                case (int)GenerationStatus.PARTIAL_REPLENISH:
                    return Validador.internationalization.TranslateString("GenerationStatus_PARTIAL_REPLENISH");
                case (int)GenerationStatus.CUT_WITHOUT_GROUNDS:
                    return Validador.internationalization.TranslateString("GenerationStatus_CUT_WITHOUT_GROUNDS");
                case (int)GenerationStatus.REMOVING_GROUNDS:
                    return Validador.internationalization.TranslateString("GenerationStatus_REMOVING_GROUNDS");
                case (int)GenerationStatus.GROUNDS_REMOVED:
                    return Validador.internationalization.TranslateString("GenerationStatus_GROUNDS_REMOVED");
                default:
                    return "";
            }
        }

        /// <summary>
        /// Navigation away from this form is left to WindowControl.GoToCheckGeneration.
        /// </summary>
        private void btnAccept_Click_1(object sender, EventArgs e)
        {
            WindowControl.GoToCheckGeneration();
        }

        /// <summary>
        /// btnAccept is constructed with the components container, and that container is disposed
        /// here together with the form when disposing is true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms
        /// <summary>
        /// Lays out a 240x320 client area: the footer and the one-pixel separator dock to the
        /// bottom, and the labels and grid sit on top of the picture box. The label texts set here
        /// are replaced by ApplyLocation and LoadData during construction, and the table style
        /// added here is replaced by LoadGridData.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FGenerationInfo));

            this.pnlSeparator = new System.Windows.Forms.Panel();
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.btnAccept = new SC_ImageButton(this.components);
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.lblGenerationDescription = new System.Windows.Forms.Label();
            this.lblGenerationStatus = new System.Windows.Forms.Label();
            this.lblGenerationCards = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.gridGenerationCards = new System.Windows.Forms.DataGrid();
            this.dataGridTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
            this.Code = new System.Windows.Forms.DataGridTextBoxColumn();
            this.Status = new System.Windows.Forms.DataGridTextBoxColumn();
            this.lblGeneration = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.Label();
            this.pnlFooter.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            this.pnlSeparator.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(77)), ((System.Byte)(77)), ((System.Byte)(77)));
            this.pnlSeparator.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlSeparator.Location = new System.Drawing.Point(0, 319);
            this.pnlSeparator.Name = "pnlSeparator";
            this.pnlSeparator.Size = new System.Drawing.Size(240, 1);
            //
            // pnlFooter
            //            
            this.pnlFooter.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(65)), ((System.Byte)(65)), ((System.Byte)(65)));
            this.pnlFooter.Controls.Add(this.btnAccept);
            this.pnlFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlFooter.Location = new System.Drawing.Point(0, 274);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Size = new System.Drawing.Size(240, 45);
            //
            // btnAccept
            //
            this.btnAccept.BackColor = System.Drawing.Color.Gray;
            this.btnAccept.BorderColor = System.Drawing.Color.Black;
            this.btnAccept.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnAccept.ForeColor = System.Drawing.Color.White;
            this.btnAccept.Image = ((System.Drawing.Image)(resources.GetObject("btnAccept.Image")));
            this.btnAccept.Location = new System.Drawing.Point(160, 3);
            this.btnAccept.MakeTransparent = true;
            this.btnAccept.Name = "btnAccept";
            this.btnAccept.PressedBackColor = System.Drawing.Color.White;
            this.btnAccept.Size = new System.Drawing.Size(75, 40);
            this.btnAccept.TabIndex = 32;
            this.btnAccept.Click += new System.EventHandler(this.btnAccept_Click_1);
            //
            // pictureBox2
            //
            this.pictureBox2.BackColor = System.Drawing.Color.DimGray;
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(5, 6);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(230, 263);
            this.pictureBox2.SizeMode = PictureBoxSizeMode.StretchImage;
            //
            // lblGenerationDescription
            //
            this.lblGenerationDescription.BackColor = System.Drawing.Color.DimGray;
            this.lblGenerationDescription.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.lblGenerationDescription.ForeColor = System.Drawing.Color.White;
            this.lblGenerationDescription.Location = new System.Drawing.Point(18, 32);
            this.lblGenerationDescription.Name = "lblGenerationDescription";
            this.lblGenerationDescription.Size = new System.Drawing.Size(111, 41);
            this.lblGenerationDescription.Text = "Área asdad asdkjasñl asdklsajdñl asdjñlas djsñaldj d";
            //
            // lblGenerationStatus
            //
            this.lblGenerationStatus.BackColor = System.Drawing.Color.DimGray;
            this.lblGenerationStatus.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.lblGenerationStatus.ForeColor = System.Drawing.Color.White;
            this.lblGenerationStatus.Location = new System.Drawing.Point(131, 34);
            this.lblGenerationStatus.Name = "lblGenerationStatus";
            this.lblGenerationStatus.Size = new System.Drawing.Size(99, 39);
            this.lblGenerationStatus.Text = "Sin Procediminetos";
            //
            // lblGenerationCards
            //
            this.lblGenerationCards.BackColor = System.Drawing.Color.DimGray;
            this.lblGenerationCards.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.lblGenerationCards.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(55)), ((System.Byte)(0)));
            this.lblGenerationCards.Location = new System.Drawing.Point(18, 76);
            this.lblGenerationCards.Name = "lblGenerationCards";
            this.lblGenerationCards.Size = new System.Drawing.Size(206, 16);
            this.lblGenerationCards.Text = "listaod de Tarjetas";
            //
            // panel1
            //
            this.panel1.Controls.Add(this.gridGenerationCards);
            this.panel1.Location = new System.Drawing.Point(18, 95);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(206, 165);
            //
            // gridGenerationCards
            //
            this.gridGenerationCards.BackColor = System.Drawing.Color.White;
            this.gridGenerationCards.BackgroundColor = System.Drawing.Color.White;
            this.gridGenerationCards.Dock = DockStyle.Fill;
            this.gridGenerationCards.ForeColor = System.Drawing.Color.Black;
            this.gridGenerationCards.GridLineColor = System.Drawing.Color.White;
            this.gridGenerationCards.HeaderBackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(121)), ((System.Byte)(85)));
            this.gridGenerationCards.HeaderForeColor = System.Drawing.Color.White;
            this.gridGenerationCards.Location = new System.Drawing.Point(0, 0);
            this.gridGenerationCards.Name = "gridGenerationCards";
            this.gridGenerationCards.RowHeadersVisible = false;
            this.gridGenerationCards.SelectionBackColor = System.Drawing.Color.FromArgb(((System.Byte)(152)), ((System.Byte)(191)), ((System.Byte)(227)));
            this.gridGenerationCards.SelectionForeColor = System.Drawing.Color.White;
            this.gridGenerationCards.Size = new System.Drawing.Size(206, 165);
            this.gridGenerationCards.TabIndex = 7;
            this.gridGenerationCards.TableStyles.Add(this.dataGridTableStyle1);
            // 
            // dataGridTableStyle1
            // 
            this.dataGridTableStyle1.GridColumnStyles.Add(this.Code);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.Status);

            // 
            // Code
            // 
            this.Code.Format = "";
            this.Code.FormatInfo = null;
            this.Code.HeaderText = "Codigo";
            this.Code.MappingName = "Code";
            this.Code.Width = 150;
            // 
            // Status
            // 
            this.Status.Format = "";
            this.Status.FormatInfo = null;
            this.Status.HeaderText = "Estado";
            this.Status.MappingName = "Status";
            this.Status.Width = 55;
            //
            // lblGeneration
            //
            this.lblGeneration.BackColor = System.Drawing.Color.DimGray;
            this.lblGeneration.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.lblGeneration.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(55)), ((System.Byte)(0)));
            this.lblGeneration.Location = new System.Drawing.Point(18, 15);
            this.lblGeneration.Name = "lblGeneration";
            this.lblGeneration.Size = new System.Drawing.Size(94, 18);
            this.lblGeneration.Text = "Área";
            //
            // lblStatus
            //
            this.lblStatus.BackColor = System.Drawing.Color.DimGray;
            this.lblStatus.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.lblStatus.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(55)), ((System.Byte)(0)));
            this.lblStatus.Location = new System.Drawing.Point(131, 15);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(85, 18);
            this.lblStatus.Text = "Área";

            // 
            // FGenerationInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(65)), ((System.Byte)(65)), ((System.Byte)(65)));
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.lblGeneration);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lblGenerationCards);
            this.Controls.Add(this.lblGenerationStatus);
            this.Controls.Add(this.lblGenerationDescription);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.pnlFooter);
            this.Controls.Add(this.pnlSeparator);
            this.KeyPreview = true;
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "FGenerationInfo";
            this.Text = "FFiltrosDescarga";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.pnlFooter.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
