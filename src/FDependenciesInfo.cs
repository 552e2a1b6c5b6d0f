/*
 * Shows three lists of card records (cut dependencies, replenishment dependencies and shared
 * grounds), each in a grid of code and translated status on its own tab page. The constructor
 * builds the controls, stores the three arrays, and then LoadData turns each array into a
 * two-column DataTable and binds it to its grid. The table is built by reading public fields named
 * Code and Status through reflection. A strip of three flat radio buttons mirrors the tab control:
 * checking a button selects its tab, and selecting a tab checks its button, so either control can
 * drive the view. The cancel button only closes the form.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;
using SICRET_PDA.SicretPDAWS;

namespace SICRET_PDA
{
    /// <summary>
    /// Clase que implementa la ventana que muestra las dependencias de corte, de reposición y las tierras compartidas.
    /// Implementa la interfaz ILocalizable. 
    /// </summary>
    public class FDependenciesInfo : Form, ILocalizable
    {
        #region Atributos

        /// <summary>
        /// Listado de dependencias de corte.
        /// </summary>
        private PDACardInfo[] cutDependencies;

        /// <summary>
        /// Listado de dependencias de reposición.
        /// </summary>
        private PDACardInfo[] repDependencies;

        /// <summary>
        /// Listado de tierras compartidas.
        /// </summary>
        private PDACardInfo[] sharedGrounds;

        #endregion

        #region Controles

        /// <summary>
        /// Designer-built controls; the three grids and their tab pages are the only ones the code
        /// below reads or writes after construction.
        /// </summary>
        private System.Windows.Forms.Panel pnlSeparator;
        private System.Windows.Forms.Panel pnlTabReplacement;
        private SC_FlatRadioButton rbRep;
        private SC_FlatRadioButton rbCut;
        private System.Windows.Forms.TabPage tbRep;
        private System.Windows.Forms.TabPage tbAdvancedFilter;
        private System.Windows.Forms.TabPage tbGrounds;

        private System.Windows.Forms.TabControl tbcFilters;
        private SC_ImageButton btnCancel;
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.DataGrid gridRep;
        private System.Windows.Forms.DataGrid gridCut;
        private SC_FlatRadioButton rbGrounds;
        private System.Windows.Forms.DataGrid grdGrounds;
        /// <summary>
        /// Designer table styles, each holding a Code and Status text column for one of the three
        /// grids.
        /// </summary>
        private System.Windows.Forms.DataGridTableStyle dataGridTableStyle2;
        private System.Windows.Forms.DataGridTextBoxColumn Code2;
        private System.Windows.Forms.DataGridTextBoxColumn Status2;
        private System.Windows.Forms.DataGridTableStyle dataGridTableStyle3;
        private System.Windows.Forms.DataGridTextBoxColumn Code3;
        private System.Windows.Forms.DataGridTextBoxColumn Status3;
        private System.Windows.Forms.DataGridTableStyle dataGridTableStyle1;
        private System.Windows.Forms.DataGridTextBoxColumn CODE1;
        private System.Windows.Forms.DataGridTextBoxColumn Status1;
        private System.Windows.Forms.Panel pnlOfContainment2;
        private System.Windows.Forms.Panel pnlOfContainment3;
        private System.Windows.Forms.Panel pnlOfContainment;

        /// <summary>
        /// Contenedor de componentes del diseñador.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion

        /// <summary>
        /// Constructor de la clase.
        /// </summary>
        public FDependenciesInfo(PDACardInfo[] cutDependencies, PDACardInfo[] repDependencies, PDACardInfo[] sharedGrounds)
        {
            // Runs first, before any control is created.
            ActivityMonitor.NotifyAction();

            // Inicializar el componente de diseño.
            this.InitializeComponent();

            // Aplicar localización de la ventana
            this.ApplyLocation();

            // Establecer los atributos
            this.cutDependencies = cutDependencies;
            // The arrays must be stored before LoadData, because LoadData reads these fields
            // rather than the constructor parameters.
            this.repDependencies = repDependencies;
            this.sharedGrounds = sharedGrounds;

            // Rellenar la ventana con la opción seleccionada por defecto.
            this.LoadData();
        }

        /// <summary>
        /// Método de localización. 
        /// Implementa la interfaz ILocalizable.
        /// </summary>
        public void ApplyLocation()
        {
        }

        /// <summary>
        /// Método que rellena la ventana con los datos correspondientes a la opción seleccionada.
        /// </summary>
        private void LoadData()
        {
            // Rellenar grids
            this.LoadGridData(this.cutDependencies, new string[] { "Code", "Status" }, gridCut);
            // Every grid gets the same column list; CreateCustomDataTable treats the second entry
            // as the status column.
            this.LoadGridData(this.repDependencies, new string[] { "Code", "Status" }, gridRep);
            this.LoadGridData(this.sharedGrounds, new string[] { "Code", "Status" }, grdGrounds);
        }

        /// <summary>
        /// Rellena el grid con los datos a partir de un vector de objetos y las columnas a mapear.
        /// </summary>
        /// <param name="list">Vector de objetos.</param>
        /// <param name="cols">Columnas a mapear.</param>
        /// <param name="grid">Grid a rellenar.</param>
        private void LoadGridData(Object[] list, string[] cols, DataGrid grid)
        {
            // The DataTable holds the data; the style built below only describes columns and
            // headers.
            DataTable dt = CreateCustomDataTable(list, cols);

            // Create a table style
            DataGridTableStyle myDataGridTableStyle = new DataGridTableStyle();
            // The style's mapping name is taken from the grid's Name, for example "gridCut".
            myDataGridTableStyle.MappingName = grid.Name;

            DataGridColumnStyle col = new DataGridTextBoxColumn();
            col.MappingName = "Code";
            // The header comes from the translation service rather than the literal "Code".
            col.HeaderText = Validador.internationalization.TranslateString("Code");
            col.Width = 160;
            myDataGridTableStyle.GridColumnStyles.Add(col);

            col = new DataGridTextBoxColumn();
            col.MappingName = "Status";
            col.HeaderText = Validador.internationalization.TranslateString("Status");
            // 160 + 80 = 240, the full client width of the form.
            col.Width = 80;
            myDataGridTableStyle.GridColumnStyles.Add(col);

            // Assigning a new DataTable replaces whatever the grid showed before.
            grid.DataSource = dt;
            // Hiding row headers leaves the full width for the two columns.
            grid.RowHeadersVisible = false;
        }

        /// <summary>
        /// Método privado que crea y rellena una DataTable a partir de un array de objetos y a partir de las columnas a mapear de la tabla.
        /// </summary>
        /// <param name="list">Listado de objetos a partir del que rellenar la DataTable.</param>
        /// <param name="columns">Las columnas a mapear de la tabla.</param>
        /// <returns>DataTable rellena con los datos del array de objetos.</returns>
        private DataTable CreateCustomDataTable(Object[] list, string[] columns)
        {
            // Each name in columns becomes one string-typed column, in the given order.
            DataTable dt = new DataTable();
            for (int j = 0; j < columns.Length; j++)
            {
                dt.Columns.Add(new DataColumn(columns[j], typeof(string)));
            }

            // An empty array yields a table with columns but no rows, so the grid shows only
            // headers.
            if (list.Length > 0)
            {
                object[] row;

                for (int i = 0; i < list.Length; i++)
                {
                    // A fresh row array per element, sized to the column count.
                    row = new object[columns.Length];
                    for (int j = 0; j < columns.Length; j++)
                    {
                        // En la columna 'Status' traducimos el código de estado con 'TranslateStatus'
                        if (j == 1)
                        {
                            // Index 1 is always treated as the status, whatever its name. The
                            // field must hold a boxed int, or the unboxing cast throws. For
                            // example, an element with Status 3 gets the translated
                            // "RequestStatus_CUT_IN_PROGRESS" text in this cell.
                            row[j] = this.TranslateStatus((int)list[i].GetType().GetField(columns[j]).GetValue(list[i]));
                        }
                        else
                        {
                            // GetField looks up a public field with the column's name. If there is
                            // none, it returns null and the GetValue call throws.
                            row[j] = list[i].GetType().GetField(columns[j]).GetValue(list[i]);
                        }
                    }
                    dt.Rows.Add(row);
                }
            }

            return dt;
        }

        /// <summary>
        /// Método para el control del cambio entre pestañas.
        /// </summary>
        /// <param name="sender">Objeto que llama al método.</param>
        /// <param name="e">Argumento de los eventos.</param>
        private void replacementTabs_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            // All three radio buttons share this handler, so the sender identifies which tab to
            // show.
            SC_FlatRadioButton rbSender = (SC_FlatRadioButton)sender;

            // Unchecking raises the event too; only the button being checked drives the tab
            // selection.
            if (rbSender.Checked)
            {
                if (rbSender.Equals(this.rbCut))
                {
                    // The cut grid lives on the page named tbAdvancedFilter, which is tab index 0.
                    this.tbcFilters.SelectedIndex = this.tbcFilters.TabPages.IndexOf(this.tbAdvancedFilter);
                }
                else if (rbSender.Equals(this.rbRep))
                {
                    this.tbcFilters.SelectedIndex = this.tbcFilters.TabPages.IndexOf(this.tbRep);
                }
                else if (rbSender.Equals(this.rbGrounds))
                {
                    this.tbcFilters.SelectedIndex = this.tbcFilters.TabPages.IndexOf(this.tbGrounds);
                }
            }
        }

        /// <summary>
        /// Evento que permite cambiar el radiobutton en función de la solapa seleccionada.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbcFilters_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Reverse direction of the sync: the newly selected tab decides which button must be
            // checked.
            TabPage tp = this.tbcFilters.TabPages[this.tbcFilters.SelectedIndex];

            if (tp.Equals(this.tbRep))
            {
                // The Checked test skips SetChecked when the button already matches. This is the
                // case when the tab change came from the radio handler, so the two handlers stop
                // after one round.
                if (!this.rbRep.Checked)
                    this.rbRep.SetChecked();
            }
            else if (tp.Equals(this.tbAdvancedFilter))
            {
                if (!this.rbCut.Checked)
                    this.rbCut.SetChecked();
            }
            else if (tp.Equals(this.tbGrounds))
            {
                if (!this.rbGrounds.Checked)
                    this.rbGrounds.SetChecked();
            }
        }

        /// <summary>
        /// Cierra la actual ventana.
        /// </summary>
        /// <param name="sender">Objeto que llama al método.</param>
        /// <param name="e">Argumento de los eventos.</param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Cerrar ventana
            this.Close();
        }

        /// <summary>
        /// Traduce un estado a su descripción.
        /// </summary>
        /// <param name="status">Estado a traducir.</param>
        /// <returns>Descripción del estado.</returns>
        private String TranslateStatus(int status)
        {
            // Maps a numeric status to a translation key. Statuses 6 and 7 share the same key.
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
                // Any unlisted value, including 0 or a negative number, gives an empty string, so
                // the grid cell is blank.
                default:
                    return "";
            }
        }    

        /// <summary>
        /// Libera los recursos utilizados.
        /// </summary>
        /// <param name="disposing">true si se deben liberar los recursos administrados.</param>
        protected override void Dispose(bool disposing)
        {
            // components owns the flat radio buttons and the image button, which were created with
            // it, so disposing it releases them.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base call disposes the form and its remaining child controls.
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Tab pages are added in the order cut, replenishment, grounds, giving indexes 0, 1 and 2.
        /// rbCut starts checked while SelectedIndex starts at 0, so buttons and tabs agree from the
        /// start. Checked is set before the rbCut handler is attached, so no CheckedChanged runs
        /// during construction.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FDependenciesInfo));
            this.pnlSeparator = new System.Windows.Forms.Panel();
            this.pnlTabReplacement = new System.Windows.Forms.Panel();
            this.rbGrounds = new SC_FlatRadioButton(this.components);
            this.rbRep = new SC_FlatRadioButton(this.components);
            this.rbCut = new SC_FlatRadioButton(this.components);
            this.tbRep = new System.Windows.Forms.TabPage();
            this.gridRep = new System.Windows.Forms.DataGrid();
            this.dataGridTableStyle2 = new System.Windows.Forms.DataGridTableStyle();
            this.Code2 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.Status2 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.tbGrounds = new System.Windows.Forms.TabPage();
            this.grdGrounds = new System.Windows.Forms.DataGrid();
            this.dataGridTableStyle3 = new System.Windows.Forms.DataGridTableStyle();
            this.Code3 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.Status3 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.tbAdvancedFilter = new System.Windows.Forms.TabPage();
            this.gridCut = new System.Windows.Forms.DataGrid();
            this.dataGridTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
            this.CODE1 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.Status1 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.tbcFilters = new System.Windows.Forms.TabControl();
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.btnCancel = new SC_ImageButton(this.components);
            this.pnlOfContainment = new System.Windows.Forms.Panel();
            this.pnlOfContainment2 = new System.Windows.Forms.Panel();
            this.pnlOfContainment3 = new System.Windows.Forms.Panel();
            this.pnlTabReplacement.SuspendLayout();
            this.tbRep.SuspendLayout();
            this.tbGrounds.SuspendLayout();
            this.tbAdvancedFilter.SuspendLayout();
            this.tbcFilters.SuspendLayout();
            this.pnlFooter.SuspendLayout();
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
            this.pnlTabReplacement.Controls.Add(this.rbGrounds);
            this.pnlTabReplacement.Controls.Add(this.rbRep);
            this.pnlTabReplacement.Controls.Add(this.rbCut);
            this.pnlTabReplacement.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTabReplacement.Location = new System.Drawing.Point(0, 0);
            this.pnlTabReplacement.Name = "pnlTabReplacement";
            this.pnlTabReplacement.Size = new System.Drawing.Size(240, 24);
            // 
            // rbGrounds
            // 
            this.rbGrounds.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.rbGrounds.Border = true;
            this.rbGrounds.BorderColor = System.Drawing.Color.White;
            this.rbGrounds.CheckedBackColor = System.Drawing.Color.Gray;
            this.rbGrounds.CheckedBorderColor = System.Drawing.Color.White;
            this.rbGrounds.CheckedForeColor = System.Drawing.Color.White;
            this.rbGrounds.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular);
            this.rbGrounds.ForeColor = System.Drawing.Color.Gray;
            this.rbGrounds.Location = new System.Drawing.Point(161, 1);
            this.rbGrounds.Name = "rbGrounds";
            this.rbGrounds.Size = new System.Drawing.Size(79, 20);
            this.rbGrounds.TabIndex = 12;
            this.rbGrounds.Text = "Tierras";
            this.rbGrounds.CheckedChanged += new SC_FlatRadioButton.CheckedChangedEventHandler(this.replacementTabs_CheckedChanged);
            // 
            // rbRep
            // 
            this.rbRep.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.rbRep.Border = true;
            this.rbRep.BorderColor = System.Drawing.Color.White;
            this.rbRep.CheckedBackColor = System.Drawing.Color.Gray;
            this.rbRep.CheckedBorderColor = System.Drawing.Color.White;
            this.rbRep.CheckedForeColor = System.Drawing.Color.White;
            this.rbRep.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular);
            this.rbRep.ForeColor = System.Drawing.Color.Gray;
            this.rbRep.Location = new System.Drawing.Point(82, 1);
            this.rbRep.Name = "rbRep";
            this.rbRep.Size = new System.Drawing.Size(79, 20);
            this.rbRep.TabIndex = 11;
            this.rbRep.Text = "Reposición";
            this.rbRep.CheckedChanged += new SC_FlatRadioButton.CheckedChangedEventHandler(this.replacementTabs_CheckedChanged);
            // 
            // rbCut
            // 
            this.rbCut.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.rbCut.Border = true;
            this.rbCut.BorderColor = System.Drawing.Color.White;
            this.rbCut.Checked = true;
            this.rbCut.CheckedBackColor = System.Drawing.Color.Gray;
            this.rbCut.CheckedBorderColor = System.Drawing.Color.White;
            this.rbCut.CheckedForeColor = System.Drawing.Color.White;
            this.rbCut.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular);
            this.rbCut.ForeColor = System.Drawing.Color.Gray;
            this.rbCut.Location = new System.Drawing.Point(1, 1);
            this.rbCut.Name = "rbCut";
            this.rbCut.Size = new System.Drawing.Size(81, 20);
            this.rbCut.TabIndex = 10;
            this.rbCut.Text = "Corte";
            this.rbCut.CheckedChanged += new SC_FlatRadioButton.CheckedChangedEventHandler(this.replacementTabs_CheckedChanged);
            // 
            // tbRep
            // 
            this.tbRep.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.tbRep.Controls.Add(this.gridRep);
            this.tbRep.Controls.Add(this.pnlOfContainment2);
            this.tbRep.Location = new System.Drawing.Point(0, 0);
            this.tbRep.Name = "tbRep";
            this.tbRep.Size = new System.Drawing.Size(240, 273);
            this.tbRep.Text = "Reposición";
            // 
            // gridRep
            // 
            this.gridRep.BackColor = System.Drawing.Color.White;
            this.gridRep.BackgroundColor = System.Drawing.Color.White;
            this.gridRep.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridRep.ForeColor = System.Drawing.Color.Black;
            this.gridRep.GridLineColor = System.Drawing.Color.White;
            this.gridRep.HeaderBackColor = System.Drawing.Color.FromArgb(255, 121, 85);
            this.gridRep.HeaderForeColor = System.Drawing.Color.White;
            this.gridRep.Location = new System.Drawing.Point(0, 0);
            this.gridRep.Name = "gridRep";
            this.gridRep.RowHeadersVisible = false;
            this.gridRep.SelectionBackColor = System.Drawing.Color.FromArgb(152, 191, 227);
            this.gridRep.SelectionForeColor = System.Drawing.Color.White;
            this.gridRep.Size = new System.Drawing.Size(240, 250);
            this.gridRep.TabIndex = 5;
            this.gridRep.TableStyles.Add(this.dataGridTableStyle2);
            // 
            // dataGridTableStyle2
            // 
            this.dataGridTableStyle2.GridColumnStyles.Add(this.Code2);
            this.dataGridTableStyle2.GridColumnStyles.Add(this.Status2);
            // 
            // Code2
            // 
            this.Code2.Format = "";
            this.Code2.FormatInfo = null;
            this.Code2.HeaderText = "Código";
            this.Code2.MappingName = "Code";
            this.Code2.Width = 170;
            // 
            // Status2
            // 
            this.Status2.Format = "";
            this.Status2.FormatInfo = null;
            this.Status2.HeaderText = "Estado";
            this.Status2.MappingName = "Status";
            this.Status2.Width = 75;
            // 
            // tbGrounds
            // 
            this.tbGrounds.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.tbGrounds.Controls.Add(this.grdGrounds);
            this.tbGrounds.Controls.Add(this.pnlOfContainment3);
            this.tbGrounds.Location = new System.Drawing.Point(0, 0);
            this.tbGrounds.Name = "tbGrounds";
            this.tbGrounds.Size = new System.Drawing.Size(240, 273);
            this.tbGrounds.Text = "Tierras";
            // 
            // grdGrounds
            // 
            this.grdGrounds.BackColor = System.Drawing.Color.White;
            this.grdGrounds.BackgroundColor = System.Drawing.Color.White;
            this.grdGrounds.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdGrounds.ForeColor = System.Drawing.Color.Black;
            this.grdGrounds.GridLineColor = System.Drawing.Color.White;
            this.grdGrounds.HeaderBackColor = System.Drawing.Color.FromArgb(255, 121, 85);
            this.grdGrounds.HeaderForeColor = System.Drawing.Color.White;
            this.grdGrounds.Location = new System.Drawing.Point(0, 0);
            this.grdGrounds.Name = "grdGrounds";
            this.grdGrounds.RowHeadersVisible = false;
            this.grdGrounds.SelectionBackColor = System.Drawing.Color.FromArgb(152, 191, 227);
            this.grdGrounds.SelectionForeColor = System.Drawing.Color.White;
            this.grdGrounds.Size = new System.Drawing.Size(240, 250);
            this.grdGrounds.TabIndex = 6;
            this.grdGrounds.TableStyles.Add(this.dataGridTableStyle3);
            // 
            // dataGridTableStyle3
            // 
            this.dataGridTableStyle3.GridColumnStyles.Add(this.Code3);
            this.dataGridTableStyle3.GridColumnStyles.Add(this.Status3);
            // 
            // Code3
            // 
            this.Code3.Format = "";
            this.Code3.FormatInfo = null;
            this.Code3.HeaderText = "Código";
            this.Code3.MappingName = "Code";
            this.Code3.Width = 170;
            // 
            // Status3
            // 
            this.Status3.Format = "";
            this.Status3.FormatInfo = null;
            this.Status3.HeaderText = "Estado";
            this.Status3.MappingName = "Status";
            this.Status3.Width = 75;
            // 
            // tbAdvancedFilter
            // 
            this.tbAdvancedFilter.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.tbAdvancedFilter.Controls.Add(this.gridCut);
            this.tbAdvancedFilter.Controls.Add(this.pnlOfContainment);
            this.tbAdvancedFilter.Location = new System.Drawing.Point(0, 0);
            this.tbAdvancedFilter.Name = "tbAdvancedFilter";
            this.tbAdvancedFilter.Size = new System.Drawing.Size(240, 273);
            this.tbAdvancedFilter.Text = "Filtro Avanzado";
            // 
            // gridCut
            // 
            this.gridCut.BackColor = System.Drawing.Color.White;
            this.gridCut.BackgroundColor = System.Drawing.Color.White;
            this.gridCut.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridCut.ForeColor = System.Drawing.Color.Black;
            this.gridCut.GridLineColor = System.Drawing.Color.White;
            this.gridCut.HeaderBackColor = System.Drawing.Color.FromArgb(255, 121, 85);
            this.gridCut.HeaderForeColor = System.Drawing.Color.White;
            this.gridCut.Location = new System.Drawing.Point(0, 0);
            this.gridCut.Name = "gridCut";
            this.gridCut.RowHeadersVisible = false;
            this.gridCut.SelectionBackColor = System.Drawing.Color.FromArgb(152, 191, 227);
            this.gridCut.SelectionForeColor = System.Drawing.Color.White;
            this.gridCut.Size = new System.Drawing.Size(240, 250);
            this.gridCut.TabIndex = 6;
            this.gridCut.TableStyles.Add(this.dataGridTableStyle1);
            // 
            // dataGridTableStyle1
            // 
            this.dataGridTableStyle1.GridColumnStyles.Add(this.CODE1);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.Status1);
            // 
            // CODE1
            // 
            this.CODE1.Format = "";
            this.CODE1.FormatInfo = null;
            this.CODE1.HeaderText = "Código";
            this.CODE1.MappingName = "Code";
            this.CODE1.Width = 170;
            // 
            // Status1
            // 
            this.Status1.Format = "";
            this.Status1.FormatInfo = null;
            this.Status1.HeaderText = "Estado";
            this.Status1.MappingName = "Status";
            this.Status1.Width = 75;
            // 
            // tbcFilters
            // 
            this.tbcFilters.Controls.Add(this.tbAdvancedFilter);
            this.tbcFilters.Controls.Add(this.tbRep);
            this.tbcFilters.Controls.Add(this.tbGrounds);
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
            this.pnlFooter.Controls.Add(this.btnCancel);
            this.pnlFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlFooter.Location = new System.Drawing.Point(0, 274);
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
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // pnlOfContainment
            // 
            this.pnlOfContainment.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.pnlOfContainment.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlOfContainment.Location = new System.Drawing.Point(0, 250);
            this.pnlOfContainment.Name = "pnlOfContainment";
            this.pnlOfContainment.Size = new System.Drawing.Size(240, 23);
            // 
            // pnlOfContainment2
            // 
            this.pnlOfContainment2.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.pnlOfContainment2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlOfContainment2.Location = new System.Drawing.Point(0, 250);
            this.pnlOfContainment2.Name = "pnlOfContainment2";
            this.pnlOfContainment2.Size = new System.Drawing.Size(240, 23);
            // 
            // pnlOfContainment3
            // 
            this.pnlOfContainment3.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.pnlOfContainment3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlOfContainment3.Location = new System.Drawing.Point(0, 250);
            this.pnlOfContainment3.Name = "pnlOfContainment3";
            this.pnlOfContainment3.Size = new System.Drawing.Size(240, 23);
            // 
            // FDependenciesInfo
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
            this.Name = "FDependenciesInfo";
            this.Text = "FFiltrosDescarga";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.pnlTabReplacement.ResumeLayout(false);
            this.tbRep.ResumeLayout(false);
            this.tbGrounds.ResumeLayout(false);
            this.tbAdvancedFilter.ResumeLayout(false);
            this.tbcFilters.ResumeLayout(false);
            this.pnlFooter.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
