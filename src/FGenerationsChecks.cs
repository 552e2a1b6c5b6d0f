/*
 * Shows the generation checks for one work request and records that they were reviewed. The
 * heading text comes from the first element, and a two-column grid lists each check's description
 * and procedure. The constructor builds the controls, translates the labels, stores the array and
 * fills the grid. On accept the user is asked to confirm; if they do, one log entry per check is
 * built with the device and current staff and sent to the web service, but only when a signal and
 * an internet connection are detected. Failures while filling the grid or logging are caught
 * inside the form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using SICRET_PDA.SicretPDAWS;
using SICRET_PDA.Logic;

namespace SICRET_PDA
{
    public class FGenerationsChecks : Form, ILocalizable
    {
        #region Components

        private Panel pnlSeparator;
        private Panel pnlFooter;
        private PictureBox pictureBox2;
        private Label lblGenerationDescription;
        private Label lblGenerationChecks;
        private SC_ImageButton btnAccept;
        private Label lblGeneration;
        private Panel panel1;
        private DataGrid gridGenerationChecks;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FGenerationsChecks));
            this.pnlSeparator = new System.Windows.Forms.Panel();
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.lblGenerationDescription = new System.Windows.Forms.Label();
            this.lblGenerationChecks = new System.Windows.Forms.Label();
            this.lblGeneration = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.gridGenerationChecks = new System.Windows.Forms.DataGrid();
            this.btnAccept = new SC_ImageButton(this.components);
            this.pnlFooter.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlSeparator
            // 
            this.pnlSeparator.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(77)))), ((int)(((byte)(77)))), ((int)(((byte)(77)))));
            this.pnlSeparator.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlSeparator.Location = new System.Drawing.Point(0, 319);
            this.pnlSeparator.Name = "pnlSeparator";
            this.pnlSeparator.Size = new System.Drawing.Size(240, 1);
            // 
            // pnlFooter
            // 
            this.pnlFooter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            this.pnlFooter.Controls.Add(this.btnAccept);
            this.pnlFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlFooter.Location = new System.Drawing.Point(0, 274);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Size = new System.Drawing.Size(240, 45);
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackColor = System.Drawing.Color.DimGray;
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(5, 6);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(230, 263);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // lblGenerationDescription
            // 
            this.lblGenerationDescription.BackColor = System.Drawing.Color.DimGray;
            this.lblGenerationDescription.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.lblGenerationDescription.ForeColor = System.Drawing.Color.White;
            this.lblGenerationDescription.Location = new System.Drawing.Point(18, 32);
            this.lblGenerationDescription.Name = "lblGenerationDescription";
            this.lblGenerationDescription.Size = new System.Drawing.Size(206, 30);
            this.lblGenerationDescription.Text = "Área asdad asdkjasñl asdklsajdñl asdjñlas djsñaldj d";
            // 
            // lblGenerationChecks
            // 
            this.lblGenerationChecks.BackColor = System.Drawing.Color.DimGray;
            this.lblGenerationChecks.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.lblGenerationChecks.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(55)))), ((int)(((byte)(0)))));
            this.lblGenerationChecks.Location = new System.Drawing.Point(18, 61);
            this.lblGenerationChecks.Name = "lblGenerationChecks";
            this.lblGenerationChecks.Size = new System.Drawing.Size(206, 16);
            this.lblGenerationChecks.Text = "Comprobaciones";
            // 
            // lblGeneration
            // 
            this.lblGeneration.BackColor = System.Drawing.Color.DimGray;
            this.lblGeneration.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.lblGeneration.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(55)))), ((int)(((byte)(0)))));
            this.lblGeneration.Location = new System.Drawing.Point(18, 15);
            this.lblGeneration.Name = "lblGeneration";
            this.lblGeneration.Size = new System.Drawing.Size(126, 18);
            this.lblGeneration.Text = "Solicitud de Trabajo";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.gridGenerationChecks);
            this.panel1.Location = new System.Drawing.Point(18, 80);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(206, 177);
            // 
            // gridGenerationChecks
            // 
            this.gridGenerationChecks.BackgroundColor = System.Drawing.Color.White;
            this.gridGenerationChecks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridGenerationChecks.ForeColor = System.Drawing.Color.Black;
            this.gridGenerationChecks.GridLineColor = System.Drawing.Color.White;
            this.gridGenerationChecks.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(121)))), ((int)(((byte)(85)))));
            this.gridGenerationChecks.HeaderForeColor = System.Drawing.Color.White;
            this.gridGenerationChecks.Location = new System.Drawing.Point(0, 0);
            this.gridGenerationChecks.Name = "gridGenerationChecks";
            this.gridGenerationChecks.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(191)))), ((int)(((byte)(227)))));
            this.gridGenerationChecks.SelectionForeColor = System.Drawing.Color.White;
            this.gridGenerationChecks.Size = new System.Drawing.Size(206, 177);
            this.gridGenerationChecks.TabIndex = 0;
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
            this.btnAccept.Click += new System.EventHandler(this.btnAccept_Click);
            // 
            // FGenerationsChecks
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.lblGeneration);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lblGenerationChecks);
            this.Controls.Add(this.lblGenerationDescription);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.pnlFooter);
            this.Controls.Add(this.pnlSeparator);
            this.KeyPreview = true;
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "FGenerationsChecks";
            this.Text = "FFiltrosDescarga";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.pnlFooter.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Set by the constructor. LoadData reads element 0, so an empty array throws from the
        /// constructor, and LogGenerationsChecks turns every element into one log entry.
        /// </summary>
        private SicretPDAWS.GenerationChecks[] generationChecks;

        public FGenerationsChecks(SicretPDAWS.GenerationChecks[] generationChecksSended)
        {
            ActivityMonitor.NotifyAction();
            InitializeComponent();
            // The labels are created by InitializeComponent, so translation has to come after it.
            ApplyLocation();
            this.generationChecks = generationChecksSended;
            // The array is stored first because LoadData reads the field.
            LoadData();
        }

        /// <summary>
        /// Método para traducir los (lbl) a la pasada si es requerido
        /// </summary>
        public void ApplyLocation()
        {
            lblGenerationChecks.Text = Validador.internationalization.TranslateString("GenerationChecks");
            lblGeneration.Text = Validador.internationalization.TranslateString("Generation");
        }

        /// <summary>
        /// Método que carga la descripción de la solicitud y el grid con los datos de las comprobaciones
        /// </summary>
        private void LoadData()
        {
            lblGenerationDescription.Text = generationChecks[0].GenerationDescription;
            LoadGridData(generationChecks, new string[] { "CheckDescription", "ProcedureCheck" }, gridGenerationChecks);
        }

        /// <summary>
        /// Método que carga los datos de un grid automáticamente
        /// </summary>
        /// <param name="list">Lista de datos a cargar en el grid</param>
        /// <param name="cols">columnas da cada dato</param>
        /// <param name="grid">Grid en el que se mostrarán los datos</param>
        private void LoadGridData(Object[] list, String[] cols, DataGrid grid)
        {
            try
            {
                // Any exception from building the table or the styles, including a missing field,
                // is swallowed by the empty catch below and leaves the grid unfilled.
                DataTable dt = CreateCustomDataTable(list, cols);
                DataGridTableStyle tableStyle = new DataGridTableStyle();
                foreach (DataColumn column in dt.Columns)
                {
                    DataGridColumnStyle c = new DataGridTextBoxColumn();
                    // The width is shared between the columns with integer division. For example,
                    // with the designed width of 206 and 2 columns: 206/2=103, minus 4 gives 99,
                    // minus 25/2=12 gives 87, minus 1 gives 86.
                    int width = (gridGenerationChecks.Width / (cols.Length)) - (cols.Length * 2) - ((25) / cols.Length) - 1;
                    c.Width = width;
                    // The column names in the table are already translated, so the style maps to
                    // those translated names and the headers show the same text.
                    c.MappingName = column.ColumnName;
                    c.HeaderText = column.ColumnName;
                    tableStyle.GridColumnStyles.Add(c);
                }
                gridGenerationChecks.DataSource = dt;
                gridGenerationChecks.TableStyles.Add(tableStyle);
                gridGenerationChecks.RowHeadersVisible = false;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Método q crea una DataTable y le agrega las columnas
        /// </summary>
        private DataTable CreateCustomDataTable(Object[] list, String[] columns)
        {
            DataTable dt = new DataTable();

            for (int i = 0; i < columns.Length; i++)
            {
                // Each column is named by its translated text and typed as string.
                dt.Columns.Add(new DataColumn(Validador.internationalization.TranslateString(columns[i]), typeof(System.String)));
            }
            if (list.Length > 0)
            {

                for (int j = 0; j < (list.Length); j++)
                {
                    Object[] row = new Object[columns.Length];
                    for (int k = 0; k < columns.Length; k++)
                    {
                        // Each value is read through reflection as a public field named by the
                        // untranslated column name. If the field does not exist, GetField returns
                        // null and this line throws.
                        row[k] = list[j].GetType().GetField(columns[k]).GetValue(list[j]);
                    }
                    dt.Rows.Add(row);
                }
            }
            return dt;
        }

        /// <summary>
        /// Método que se dispara al confirmar los checks
        /// Lanza un mensaje preguntando si se ha realizado todos los registros
        /// </summary>
        private void btnAccept_Click(object sender, EventArgs e)
        {
            DialogResult res = FMensaje.Mostrar(Validador.internationalization.TranslateString("MSG_Info"),
                                                Validador.internationalization.TranslateString("ConfirmChecksCompleted"),
                                                MessageBoxButtons.OKCancel,
                                                FMensaje.FMensajeIcon.Question);
            // On Cancel the form stays open and nothing is logged.
            if (res == DialogResult.OK)
            {
                LogGenerationsChecks();
            }
        }

        /// <summary>
        /// Metódo que envía el registro de los checks al servicio web si hay conexión
        /// </summary>
        private void LogGenerationsChecks()
        {
            try
            {
                List<GenerationChecksLogs> list = new List<GenerationChecksLogs>();

                foreach (GenerationChecks gc in generationChecks)
                {
                    GenerationChecksLogs gcl = new GenerationChecksLogs();
                    gcl.PdaUUID = DeviceInfo.GetInstance().UUID;
                    // The plate number and the name are joined with " - " into a single text
                    // field.
                    gcl.StaffPlateNumber = Validador.CurrentStaff.PlateNumber + " - " + Validador.CurrentStaff.Name;
                    gcl.StaffId = Validador.CurrentStaff.Id;
                    gcl.RiskId = gc.RiskId;
                    gcl.GenerationId = gc.GenerationId;
                    gcl.ProcedureCheck = gc.ProcedureCheck;
                    gcl.CheckDescription = gc.CheckDescription;
                    list.Add(gcl);
                }
                // The && skips the internet check when the signal check fails. When either check
                // fails, nothing is sent and the user gets no message.
                if (NetHelper.GetAndCheckSignalStrength() && NetHelper.CheckForInternetConnection())
                {
                    NetHelper.WebService.LogGenerationChecks(list.ToArray());
                }
            }
            catch (Exception ex)
            {
                Logger.GetInstance().WriteErrorLog("Error in FgenerationsChecks > LogGenerationsChecks: >> " + ex.Message);
                // The error is written to the log and the user is told; which button the user
                // presses is not used.
                DialogResult res = FMensaje.Mostrar(Validador.internationalization.TranslateString("ERROR"),
                                                "Se ha producido un error en el registro de comprobaciones",
                                                MessageBoxButtons.OKCancel,
                                                FMensaje.FMensajeIcon.Question);
            }
        }

    }
}
