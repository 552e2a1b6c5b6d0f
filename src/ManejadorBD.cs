/*
 * Wraps one SQL Server Compact connection for the handheld application. It creates or opens a
 * local database file, runs SQL text handed in by callers, and binds query results to Windows
 * Forms DataGrid controls with fixed column layouts. Callers connect with conectarBD first, then
 * use the query, insert, update, delete or grid methods, and call desconectarBD at the end. All of
 * these share the single conexion field. Every SqlCeException goes to ManejadorErrores, which
 * shows it to the user and sets a shared error flag. Only the constructor and conectarBD clear
 * that flag, so after one failure most methods keep returning false or null until the next
 * connect.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlServerCe;
using System.Collections.Generic;
using System.Text;

namespace SICRET_PDA
{
    public class ManejadorBD
    {


        /// <summary>
        /// Only the property and establecerNombreBDLocal store this. conectarBD and crearBD take
        /// their path as an argument instead of reading it.
        /// </summary>
        private string nombreBDLocal;
        private SqlCeConnection conexion;
        private SqlCeEngine BD;
        private SqlCeCommand comando_BD;
        private SqlCeCommand consulta;
        private SqlCeDataAdapter adaptador_datos;
        /// <summary>
        /// Public, and replaced on each llenarTabla call. That method's finally block disposes it
        /// once the grid has been bound.
        /// </summary>
        public DataSet ds;
        private DataGridTableStyle estilo_tabla;
        /// <summary>
        /// Shared error flag, set by ManejadorErrores and cleared only in the constructor and
        /// conectarBD. Methods read it after their try block to choose their return value. It
        /// therefore reflects any error since the last connect, not just the current call.
        /// </summary>
        private Boolean excepcion_generada;


        
        /// <summary>
        /// Opens nothing, and conexion stays null until conectarBD. The command methods need that
        /// call first; crearTabla is the only one that checks for null.
        /// </summary>
        public ManejadorBD()
        {
            conexion = null;
            BD = null;
            comando_BD = null;
            adaptador_datos = null;
            ds = null;
            consulta = null;
            estilo_tabla = null;
            excepcion_generada = false;
        }

        ~ManejadorBD()
        {
            
        }
        
   
        /// <summary>
        /// Shows a SqlCeException to the user and marks the handler as failed. If the configured
        /// database file is missing, it deletes run.dyj, shows one translated no-database message
        /// and stops without listing the errors. Otherwise it shows one message box per SqlCeError
        /// in the collection.
        /// </summary>
        public void ManejadorErrores(SqlCeException e)
        {
            StringBuilder cadena = new StringBuilder();
            SqlCeErrorCollection errorCollection = e.Errors;
            excepcion_generada = true;
            //comprobamos si existía ya la base de datos. Si no existe borramos la sincronización y devolveremos el mensaje
            if (!File.Exists(Config.nombre_BD_local))
            {
                File.Delete("run.dyj");
                FMensaje.Mostrar(Validador.internationalization.TranslateString("NoDB"), Validador.internationalization.TranslateString("Err_NoDb_SyncFromPCToPDA"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Exclamation);
                return;
            }
            foreach (SqlCeError se in errorCollection)
            {
                // HResult is printed in hexadecimal, so a value of -1 appears as FFFFFFFF.
                cadena.Append("\n " + Validador.internationalization.TranslateString("SqlCeException_ErrorCode") + ": " + se.HResult.ToString("X"));
                cadena.Append("\n " + Validador.internationalization.TranslateString("SqlCeException_Message") + ": " + se.Message);
                cadena.Append("\n " + Validador.internationalization.TranslateString("SqlCeException_MinorError") + ": " + se.NativeError);
                cadena.Append("\n " + Validador.internationalization.TranslateString("SqlCeException_Source") + ": " + se.Source);

                foreach (int numPar in se.NumericErrorParameters)
                {
                    // Zero numeric parameters and empty string parameters are skipped, so only
                    // filled-in values appear in the message.
                    if (0 != numPar)
                        cadena.Append("\n " + Validador.internationalization.TranslateString("SqlCeException_NumParameter") + ": " + numPar);
                }

                foreach (string errPar in se.ErrorParameters)
                {
                    if (String.Empty != errPar)
                        cadena.Append("\n " + Validador.internationalization.TranslateString("SqlCeException_ErrParameter") + ": " + errPar);
                }

                FMensaje.Mostrar("Error acceso BD", cadena.ToString(), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Exclamation);
                // Cleared so the next error's box holds only its own details.
                cadena.Remove(0, cadena.Length);
            }

        }


        public enum GridNames
        {
            Cut,
            Replenishment,
            Box,
            BoxCard
        }

        public string NombreBDLocal
        {
            get { return nombreBDLocal; }
            set { nombreBDLocal = value; }
        }

        /// <summary>
        /// Sets the same field as the NombreBDLocal setter.
        /// </summary>
        public void establecerNombreBDLocal(string nombre)
        {
            nombreBDLocal = nombre;
        }

        /// <summary>
        /// Setting this replaces the connection used by every command method; the previous
        /// connection is not closed here.
        /// </summary>
        public SqlCeConnection Conexion
        {
            get { return conexion; }
            set { conexion = value; }
        }

        public virtual void Dispose()
        {

        }

        /// <summary>
        /// Builds a new connection for the given file path, opens it, and returns true on success.
        /// The error flag is reset first, which makes this the call that recovers the handler after
        /// an earlier failure. The new connection is kept in conexion even when Open fails.
        /// </summary>
        public Boolean conectarBD(string ruta)
        {
            excepcion_generada = false;
            conexion = new SqlCeConnection(@"Data Source =" + ruta);
            try
            {
                conexion.Open();
            }
            catch (SqlCeException e)
            {
                ManejadorErrores(e);
            }
            if (!excepcion_generada)
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// Closes and disposes the connection but leaves the field pointing at it, so later
        /// commands need conectarBD again. The return value reflects the shared flag, so an error
        /// earlier in the session also makes this return false.
        /// </summary>
        public Boolean desconectarBD()
        {
            try
            {
                if (conexion != null)
                {
                    conexion.Close();
                    conexion.Dispose();
                }
            }
            catch (SqlCeException e)
            {
                ManejadorErrores(e);
            }
            if (!excepcion_generada)
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// Returns an open reader for a SELECT. It returns null if the query fails or an earlier
        /// error left the flag set. The caller owns the reader and must close it, and the
        /// connection must stay open while it is read.
        /// </summary>
        public SqlCeDataReader consultar(string sentencia)
        {
            SqlCeDataReader datos = null;
            try
            {
                SqlCeCommand consulta = new SqlCeCommand(sentencia, conexion);
                datos = consulta.ExecuteReader();
                consulta.Dispose();
            }
            catch (SqlCeException e)
            {
                ManejadorErrores(e);
            }
            if (!excepcion_generada)
            {
                return datos;
            }
            return null;
        }


        /// <summary>
        /// Deletes any existing file at the path before creating an empty database there, so data
        /// already at that path is lost. It does not open a connection; conectarBD must follow. A
        /// File.Delete failure is not a SqlCeException and propagates to the caller.
        /// </summary>
        public Boolean crearBD(string ruta)
        {
            try
            {
                if (File.Exists(ruta))
                {
                    File.Delete(ruta);
                }
                BD = new SqlCeEngine(@"Data Source =" + ruta);
                BD.CreateDatabase();
            }
            catch (SqlCeException e)
            {
                ManejadorErrores(e);
            }
            if (!excepcion_generada)
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// Runs DDL text on the current connection. Unlike insertar, actualizar and borrar, it
        /// first checks for a null connection. In that case it returns false without running
        /// anything or showing a message.
        /// </summary>
        public Boolean crearTabla(string sentencia)
        {
            if (conexion != null)
            {
                try
                {
                    comando_BD = conexion.CreateCommand();
                    comando_BD.CommandText = sentencia;
                    comando_BD.ExecuteNonQuery();
                    comando_BD.Dispose();
                }
                catch (SqlCeException e)
                {
                    ManejadorErrores(e);
                }
                if (!excepcion_generada)
                {
                    return true;
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// Runs the statement as a non-query on the current connection. The SQL text is executed as
        /// given, so the caller must already have formatted and quoted any values in it.
        /// </summary>
        public Boolean insertar(string sentencia)
        {
            try
            {
                SqlCeCommand comando_BD = conexion.CreateCommand();
                comando_BD.CommandText = sentencia;
                comando_BD.ExecuteNonQuery();
                comando_BD.Dispose();
            }
            catch (SqlCeException e)
            {
                ManejadorErrores(e);
            }
            if (!excepcion_generada)
            {
                return true;
            }
            return false;
        }

        ///<summary>Executes the specified command (no select)</summary> 
        ///<param name="command">[in] SqlCeCommand reference that represents an SQL query.</param> 
        public Boolean ExecuteNonQuery(ref SqlCeCommand command)
        {
            // The caller creates and owns the command, usually through CreateCommand so it is
            // bound to this connection; it is not disposed here. A non-SQL exception is shown
            // together with its inner exception and returns false without setting the shared flag.
            try
            {
                command.ExecuteNonQuery();
            }
            catch (SqlCeException e)
            {
                ManejadorErrores(e);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message + " " + e.InnerException);
                return false;
            }
            if (!excepcion_generada)
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// Follows the same steps as insertar and runs whatever statement it is given.
        /// </summary>
        public Boolean actualizar(string sentencia)
        {
            try
            {
                SqlCeCommand comando_BD = conexion.CreateCommand();
                comando_BD.CommandText = sentencia;
                comando_BD.ExecuteNonQuery();
                comando_BD.Dispose();
            }
            catch (SqlCeException e)
            {
                ManejadorErrores(e);
            }
            if (!excepcion_generada)
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// Same as insertar, except that any other exception is written to the console and returns
        /// false. This path does not set the shared flag either.
        /// </summary>
        public Boolean borrar(string sentencia)
        {
            try
            {

                SqlCeCommand comando_BD = conexion.CreateCommand();

                comando_BD.CommandText = sentencia;
                comando_BD.ExecuteNonQuery();
                comando_BD.Dispose();
            }
            catch (SqlCeException e)
            {
                ManejadorErrores(e);
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                return false;
            }
            if (!excepcion_generada)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns a command bound to the current connection, for use with ExecuteNonQuery; the
        /// caller disposes it.
        /// </summary>
        public SqlCeCommand CreateCommand()
        {
            return conexion.CreateCommand();
        }

        /// <summary>
        /// Fills a new DataSet from selectQuery and binds the resulting table to the grid. The
        /// table is named after the enum value, so GridNames.Box gives "Box". styleDataGrid assigns
        /// the same MappingName, which is how the style and the data meet.
        /// </summary>
        public Boolean llenarTabla(DataGrid tabla, GridNames gridName, string selectQuery)
        {
            string table = gridName.ToString();
            try
            {

                adaptador_datos = new SqlCeDataAdapter(selectQuery, conexion);
                ds = new DataSet();
                adaptador_datos.Fill(ds, table);

                tabla.DataSource = ds.Tables[table];


            }
            catch (SqlCeException e)
            {
                ManejadorErrores(e);
            }
            finally
            {
                // Runs on both success and failure. It releases the DataSet, the adapter and its
                // select command after the grid has been bound.
                ds.Dispose();
                adaptador_datos.SelectCommand.Dispose();
                adaptador_datos.Dispose();
            }
            if (!excepcion_generada)
            {
                return true;
            }
            return false;
        }



        /// <summary>
        /// Adds one table style to the grid, keyed by the enum name so it applies to the table
        /// llenarTabla creates. Each column MappingName names a column the select query is expected
        /// to return. Only SqlCeException is caught, so other exceptions from building or adding
        /// the style reach the caller.
        /// </summary>
        public Boolean styleDataGrid(DataGrid grid, GridNames gridName)
        {
            try
            {

                estilo_tabla = new DataGridTableStyle();
                estilo_tabla.MappingName = gridName.ToString();

                //cortes
                if (gridName == GridNames.Cut || gridName == GridNames.Replenishment)
                {
                    DataGridColumnStyle numpedido_t = new DataGridTextBoxColumn();
                    numpedido_t.MappingName = "code";
                    numpedido_t.HeaderText = Validador.internationalization.TranslateString("Code");
                    numpedido_t.Width = 160;
                    estilo_tabla.GridColumnStyles.Add(numpedido_t);

                    DataGridColumnStyle solicitante_t = new DataGridTextBoxColumn();
                    solicitante_t.MappingName = "authorizedDesc";
                    solicitante_t.HeaderText = "Aut.";
                    solicitante_t.Width = 30;
                    estilo_tabla.GridColumnStyles.Add(solicitante_t);

                    DataGridColumnStyle estado_t = new DataGridTextBoxColumn();
                    estado_t.MappingName = "statusDesc";
                    estado_t.HeaderText = Validador.internationalization.TranslateString("Status");
                    estado_t.Width = 80;
                    estilo_tabla.GridColumnStyles.Add(estado_t);

                    DataGridColumnStyle emplazamiento_t = new DataGridTextBoxColumn();
                    emplazamiento_t.MappingName = "functionalLocationDescription";
                    emplazamiento_t.HeaderText = "Ubicación Técnica";
                    emplazamiento_t.Width = 240;
                    estilo_tabla.GridColumnStyles.Add(emplazamiento_t);

                    DataGridColumnStyle empresa_t = new DataGridTextBoxColumn();
                    empresa_t.MappingName = "requester";
                    empresa_t.HeaderText = "Solicitante";
                    empresa_t.Width = 65;
                    estilo_tabla.GridColumnStyles.Add(empresa_t);

                    DataGridColumnStyle contratista_t = new DataGridTextBoxColumn();
                    contratista_t.MappingName = "company";
                    contratista_t.HeaderText = "Empresa";
                    contratista_t.Width = 90;
                    estilo_tabla.GridColumnStyles.Add(contratista_t);

                    DataGridColumnStyle tipo_t = new DataGridTextBoxColumn();
                    tipo_t.MappingName = "supplyType";
                    tipo_t.HeaderText = "Energía";
                    tipo_t.Width = 65;
                    estilo_tabla.GridColumnStyles.Add(tipo_t);

                    DataGridColumnStyle orden_t = new DataGridTextBoxColumn();
                    orden_t.MappingName = "cutOrder";
                    orden_t.HeaderText = "Ord cort";
                    orden_t.Width = 60;
                    estilo_tabla.GridColumnStyles.Add(orden_t);

                    DataGridColumnStyle puedeCortar_t = new DataGridTextBoxColumn();
                    puedeCortar_t.MappingName = "canBeCut";
                    puedeCortar_t.HeaderText = "cort?";
                    puedeCortar_t.Width = 40;
                    estilo_tabla.GridColumnStyles.Add(puedeCortar_t);

                    DataGridColumnStyle ordenRepo_t = new DataGridTextBoxColumn();
                    ordenRepo_t.MappingName = "replenishmentOrder";
                    ordenRepo_t.HeaderText = "Ord rep";
                    ordenRepo_t.Width = 60;
                    estilo_tabla.GridColumnStyles.Add(ordenRepo_t);

                    DataGridColumnStyle puedeRepo_t = new DataGridTextBoxColumn();
                    puedeRepo_t.MappingName = "canBeReplenished";
                    puedeRepo_t.HeaderText = "rep?";
                    puedeRepo_t.Width = 40;
                    estilo_tabla.GridColumnStyles.Add(puedeRepo_t);

                }
                else if (gridName == GridNames.Box)
                {
                    DataGridColumnStyle name_t = new DataGridTextBoxColumn();
                    name_t.MappingName = "name";
                    name_t.HeaderText = Validador.internationalization.TranslateString("Name");
                    name_t.Width = 78;
                    estilo_tabla.GridColumnStyles.Add(name_t);

                    DataGridColumnStyle estado_t = new DataGridTextBoxColumn();
                    estado_t.MappingName = "status";
                    estado_t.HeaderText = Validador.internationalization.TranslateString("Status");
                    estado_t.Width = 52;
                    estilo_tabla.GridColumnStyles.Add(estado_t);

                    DataGridColumnStyle zonaName_t = new DataGridTextBoxColumn();
                    zonaName_t.MappingName = "zoneName";
                    zonaName_t.HeaderText = Validador.internationalization.TranslateString("Zone");
                    zonaName_t.Width = 100;
                    estilo_tabla.GridColumnStyles.Add(zonaName_t);
                }
                else if (gridName == GridNames.BoxCard)
                {
                    DataGridColumnStyle name_t = new DataGridTextBoxColumn();
                    name_t.MappingName = "code";
                    name_t.HeaderText = Validador.internationalization.TranslateString("Code");
                    name_t.Width = 100;
                    estilo_tabla.GridColumnStyles.Add(name_t);

                    DataGridColumnStyle estado_t = new DataGridTextBoxColumn();
                    estado_t.MappingName = "boxCardStatus";
                    estado_t.HeaderText = Validador.internationalization.TranslateString("Status");
                    estado_t.Width = 75;
                    estilo_tabla.GridColumnStyles.Add(estado_t);

                    DataGridColumnStyle estadoBox_t = new DataGridTextBoxColumn();
                    estadoBox_t.MappingName = "boxStatus";
                    estadoBox_t.HeaderText = Validador.internationalization.TranslateString("BoxStatus_Abbrev");
                    estadoBox_t.Width = 65;
                    estilo_tabla.GridColumnStyles.Add(estadoBox_t);
                }
                // On the second PDA model every width is doubled. For example, the code column
                // goes from 160 to 320 and the Box layout from 230 to 460.
                if (Config.pdaModel == PDAModels.SECOND_MODEL)
                {
                    foreach (DataGridColumnStyle c in estilo_tabla.GridColumnStyles)
                    {
                        c.Width *= 2;
                    }
                }
                grid.TableStyles.Add(estilo_tabla);

            }
            catch (SqlCeException e)
            {
                ManejadorErrores(e);
            }
            if (!excepcion_generada)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Checks for a table by selecting from it. It returns true only when the table exists and
        /// has at least one row, so an empty table also gives false. A missing table raises a
        /// SqlCeException, which shows the error box and sets the shared flag.
        /// </summary>
        public Boolean existeTabla(string nombre_tabla)
        {
            SqlCeDataReader datos = null;
            Boolean devolver = false;
            try
            {
                // Closing brackets are doubled so the name stays inside the bracket quoting, and a
                // null name becomes an empty one.
                consulta = new SqlCeCommand("SELECT * FROM [" + (nombre_tabla ?? String.Empty).Replace("]", "]]") + "]", conexion);
                datos = consulta.ExecuteReader();
                if (datos != null)
                    devolver = datos.Read();
            }
            catch (SqlCeException e)
            {
                ManejadorErrores(e);
            }
            finally
            {
                // The command and reader are released whether or not the select succeeded.
                consulta.Dispose();
                if (datos != null)
                {
                    datos.Dispose();
                    datos.Close();
                }
            }
            return devolver;
        }

    }
}
