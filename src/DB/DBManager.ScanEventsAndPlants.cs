/*
 * Keeps the device's scan event log in LOGSCANEVENTS, uploads it to the web service and empties it
 * after an upload that throws nothing. It also keeps per-master-table last-sync times in row id 1
 * of MasterDates, and replaces or reads plants, configuration entries per section and plant, and
 * companies. Every method works through the shared m_dbConnection. RegisterLogScanEvent and
 * SyncLogScanEvents both hold LOCK_SCANEVENTS, so an event cannot be inserted between reading the
 * rows for upload and deleting them. Several queries read Validador.CurrentStaff or
 * Validador.CurrentPlant, so a user and plant must be selected before they run.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlTypes;
using System.Data.SqlServerCe;
using SICRET_PDA.Constants;
using SICRET_PDA.SicretPDAWS;
using System.Collections;

namespace SICRET_PDA.DB
{
    public partial class DBManager
    {
        #region Gestion de eventos de lectura
        /// <summary>
        /// Metodo para guardar un log de eventos de lectura en la base de datos
        /// </summary>
        /// <param name="type">Tipo del Log a guardar (0=Login, 1=ScanCutPoint, 2=ScanCards, 3=ScanBoxCards)</param>
        /// <param name="cutpointCode">codigo del cutpoint a guardar ( si no se puede obtener se guarda el código que lo ha intentado)</param>
        /// <param name="cardCode">Codigo de la tarjeta escaneada</param>
        /// <param name="boxCardCode">Codigo de la tarjeta agrupadora a guardar</param>
        /// <param name="boxName">Codigo de la caja</param>
        /// <param name="readType">Tipo de lectura (1=Barra; 2=RFID)</param>
        /// <param name="manualCPReason">Razon del escaneo manual</param>
        /// <param name="previouslyScanned">Si se ha escaneado anteriormente. Indefinido en caso de ser un codigo de cutpoint</param>
        public void RegisterLogScanEvent(int type, string cutpointCode, string cardCode, string boxCardCode, string boxName, int readType, int manualCPReason, bool previouslyScanned)
        {
            // Any exception raised while building or running the insert is logged here and
            // swallowed. The event is then not written, and the caller gets no signal that it was
            // lost.
            try
            {
                // This is the same lock that SyncLogScanEvents holds while it reads and then
                // deletes every row. It keeps a new scan from being deleted without having been
                // uploaded.
                lock (this.LOCK_SCANEVENTS)
                {
                    PDALogScanEvents logScanEvent = new PDALogScanEvents();

                    SqlCeCommand command;

                    command = m_dbConnection.CreateCommand();
                    // Values are assigned further down by position (0 to 10), so parameters must
                    // be added in exactly this order. Adding or reordering a column means changing
                    // both places.
                    command.CommandText = "INSERT INTO LOGSCANEVENTS (scanDate, type, userName, userPlate, cutpointId, cardId, boxCardId, boxId, readType, manualCPReason, previouslyScanned) VALUES (@scandate, @type, @username, @userplate, @cutpointId, @cardId, @boxcardId, @boxId, @readtype, @manualCPReason, @previouslyScanned)";

                    SqlCeParameter param = null;
                    param = new SqlCeParameter("@scandate", SqlDbType.DateTime);
                    command.Parameters.Add(param);

                    param = new SqlCeParameter("@type", SqlDbType.TinyInt);
                    command.Parameters.Add(param);

                    param = new SqlCeParameter("@username", SqlDbType.NVarChar, 50);
                    command.Parameters.Add(param);

                    param = new SqlCeParameter("@userplate", SqlDbType.NVarChar, 15);
                    command.Parameters.Add(param);

                    param = new SqlCeParameter("@cutpointId", SqlDbType.BigInt);
                    command.Parameters.Add(param);

                    param = new SqlCeParameter("@cardId", SqlDbType.BigInt);
                    command.Parameters.Add(param);

                    param = new SqlCeParameter("@boxcardId", SqlDbType.BigInt);
                    command.Parameters.Add(param);

                    param = new SqlCeParameter("@boxId", SqlDbType.BigInt);
                    command.Parameters.Add(param);

                    param = new SqlCeParameter("@readtype", SqlDbType.BigInt);
                    command.Parameters.Add(param);

                    param = new SqlCeParameter("@manualCPReason", SqlDbType.BigInt);
                    command.Parameters.Add(param);

                    param = new SqlCeParameter("@previouslyScanned", SqlDbType.BigInt);
                    command.Parameters.Add(param);

                    // The command is prepared once, after all eleven parameters exist, and its
                    // values are filled in afterwards.
                    command.Prepare();

                    // The timestamp is the device's local clock at the moment the event is
                    // written.
                    command.Parameters[0].Value = DateTime.Now;
                    command.Parameters[1].Value = type;
                    // Name and plate come from the logged-in staff member. If no one is logged in,
                    // this throws, the outer catch logs the error and the event is not written.
                    command.Parameters[2].Value = Validador.CurrentStaff.Name;
                    command.Parameters[3].Value = Validador.CurrentStaff.PlateNumber;

                    // The cut point is resolved from the card code when there is one, and from
                    // cutpointCode for a cut point scan with no card.
                    if (cutpointCode == null)
                    {
                        // A null cutpointCode stores NULL even when a card code is given. For
                        // example, a card scan called with cutpointCode "X" and cardCode "C"
                        // stores GetCardCutPoint("C"), while the same call with cutpointCode null
                        // stores NULL.
                        command.Parameters[4].Value = DBNull.Value;
                    }
                    else if (cardCode == null)
                    {
                        command.Parameters[4].Value = GetCutPointIdByCode(cutpointCode);
                    }
                    else
                    {
                        command.Parameters[4].Value = GetCardCutPoint(cardCode);
                    }

                    if (cardCode == null)
                    {
                        command.Parameters[5].Value = DBNull.Value;
                    }
                    else
                    {
                        command.Parameters[5].Value = this.GetCardIdByCode(cardCode);
                    }

                    if (boxCardCode == null)
                    {
                        command.Parameters[6].Value = DBNull.Value;
                    }
                    else
                    {
                        // The result of the box card lookup is dereferenced directly. If that
                        // lookup returns null, the NullReferenceException sends control to the
                        // catch and nothing is inserted. The box lookup below works the same way.
                        command.Parameters[6].Value = this.GetBoxCardByName(boxCardCode).Id;
                    }
                    if (boxName == null)
                    {
                        command.Parameters[7].Value = DBNull.Value;
                    }
                    else
                    {
                        command.Parameters[7].Value = this.GetBoxByName(boxName).Id;
                    }
                    command.Parameters[8].Value = readType;
                    command.Parameters[9].Value = manualCPReason;
                    // The flag is stored as 1 or 0 in a BigInt column, and GetAllLogScanEvents
                    // reads it back as a nullable int.
                    command.Parameters[10].Value = previouslyScanned ? 1 : 0;

                    m_dbConnection.ExecuteNonQuery(ref command);
                    command.Dispose();
                }
            }
            catch (Exception e)
            {
                Logger.GetInstance().WriteErrorLog(e, "DBManager-->RegisterLogScanEvent");
            }
        }

        /// <summary>
        /// Obtiene los eventos de scaneo a enviar a web services
        /// </summary>
        /// <returns></returns>
        public PDALogScanEvents[] GetAllLogScanEvents()
        {
            // Builds the whole upload batch in memory. Every row in LOGSCANEVENTS is included,
            // with no filter and no ordering.
            List<PDALogScanEvents> scanList = new List<PDALogScanEvents>();

            PDALogScanEvents scanGetEvents;

            SqlCeDataReader reader = m_dbConnection.consultar("SELECT scanDate, type, userName, userPlate, cutpointId, cardId, boxCardId, boxId, readType, manualCPReason, previouslyScanned FROM LOGSCANEVENTS");

            while (reader.Read())
            {
                scanGetEvents = new PDALogScanEvents();
                scanGetEvents.ScanDate = reader.GetDateTime(0);
                // Type is read as a byte to match the TinyInt column it is written to. UserPlate
                // is read with GetString and no null check, so that column must hold a value.
                scanGetEvents.Type = reader.GetByte(1);
                scanGetEvents.UserName = reader.IsDBNull(2) ? "" : reader.GetString(2);
                scanGetEvents.UserPlate = reader.GetString(3);
                // The four id columns are NULL when RegisterLogScanEvent had no code for them, and
                // they come back as null longs here rather than zero.
                scanGetEvents.CutPointId = reader.IsDBNull(4) ? (long?)null : reader.GetInt64(4);
                scanGetEvents.CardId = reader.IsDBNull(5) ? (long?)null : reader.GetInt64(5);
                scanGetEvents.BoxCardId = reader.IsDBNull(6) ? (long?)null : reader.GetInt64(6);
                scanGetEvents.BoxId = reader.IsDBNull(7) ? (long?)null : reader.GetInt64(7);
                scanGetEvents.ReadType = reader.GetInt64(8);
                scanGetEvents.ManualCPReason = reader.IsDBNull(9) ? (int?)null : reader.GetInt32(9);
                scanGetEvents.PreviouslyScanned = reader.IsDBNull(10) ? (int?)null : reader.GetInt32(10);

                scanList.Add(scanGetEvents);
            }
            scanGetEvents = null;
            reader.Dispose();
            reader.Close();
            return scanList.ToArray();
        }

        /// <summary>
        /// Borra los eventos de lectura del dispositivo
        /// </summary>
        private void DeleteAllLogScanEvents()
        {
            // Every row is deleted, not just those that were uploaded. This is only correct
            // because SyncLogScanEvents calls it while still holding LOCK_SCANEVENTS, under which
            // no new row can appear after the read.
            m_dbConnection.borrar("DELETE FROM LOGSCANEVENTS");
        }
        #endregion

        #region Sincronizacion de Eventos de Scann

        /// <summary>
        /// True as soon as one or more rows exist. SyncLogScanEvents uses it to skip the network
        /// call when the log is empty.
        /// </summary>
        public bool HasLogScanEventsPendingToSync()
        {
            return ExecuteScalar("SELECT COUNT(1) FROM LOGSCANEVENTS") > 0;
        }

        /// <summary>
        /// Sincroniza la informacion de scan con el WS actualizando los datos en el dispositvo.
        /// En el caso de sincronizar correctamente borra la información del dispositivo.
        /// </summary>
        public void SyncLogScanEvents()
        {
            // The outer try covers the count, read and delete steps. The inner try covers only the
            // web call, so that a communication failure can be told apart and the rows kept.
            try
            {
                lock (this.LOCK_SCANEVENTS)
                {
                    if (HasLogScanEventsPendingToSync())
                    {
                        bool withCommunicationError = false;
                        try
                        {
                            // The batch is read before the service is called. Whatever the call
                            // returns is not examined: any call that does not throw counts as a
                            // successful upload.
                            NetHelper.WebService.UpdateLogScanEvents(GetAllLogScanEvents(), Logic.DeviceInfo.GetInstance());
                        }
                        catch (Exception e)
                        {
                            Logger.GetInstance().WriteErrorLog(e, "DBManger-->SyncLogScanEvents");
                            // The flag keeps the rows on the device, so the same events are sent
                            // again on the next sync.
                            withCommunicationError = true;
                        }

                        if (!withCommunicationError)
                        {
                            // Borrar Logs de la BD
                            DeleteAllLogScanEvents();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Logger.GetInstance().WriteErrorLog(e, "DBManager-->SyncLogScanEvents");
            }
        }
        #endregion

        #region Gestion de las fechas ultima fecha de actualizacion de Plant, Speciality, SupplyType y

        /// <summary>
        /// Obtiene la última fecha de actualizacion de la tabla maestra indicada
        /// </summary>
        /// <returns>Última fecha de la actualización de la tabla maestra</returns>
        public DateTime GetLastSync(MasterTableType type)
        {
            // A missing row id 1 makes the access after Read throw. That exception, like any
            // other, ends in the catch and is reported as DateTime.MinValue.
            try
            {
                // DateTime.MinValue stands for "no recorded sync". It is returned for a NULL
                // column, for a missing row and for any error.
                DateTime lastSync = DateTime.MinValue;
                SqlCeDataReader reader = null;
                // Each case reads one column of the single MasterDates row. A type with no case
                // leaves reader null, so reader.Close throws and the catch returns MinValue.
                switch (type)
                {
                    case MasterTableType.PLANT:
                        reader = m_dbConnection.consultar("SELECT PLANT FROM MasterDates where id = 1");
                        reader.Read();
                        lastSync = reader.IsDBNull(0) ? DateTime.MinValue : reader.GetDateTime(0);
                        break;
                    case MasterTableType.SPECIALITY:
                        reader = m_dbConnection.consultar("SELECT SPECIALITY FROM MasterDates where id = 1");
                        reader.Read();
                        lastSync = reader.IsDBNull(0) ? DateTime.MinValue : reader.GetDateTime(0);
                        break;
                    case MasterTableType.SUPPLYTYPE:
                        reader = m_dbConnection.consultar("SELECT SUPPLYTYPE FROM MasterDates where id = 1");
                        reader.Read();
                        lastSync = reader.IsDBNull(0) ? DateTime.MinValue : reader.GetDateTime(0);
                        break;
                    case MasterTableType.USERTYPE:
                        reader = m_dbConnection.consultar("SELECT USERTYPE FROM MasterDates where id = 1");
                        reader.Read();
                        lastSync = reader.IsDBNull(0) ? DateTime.MinValue : reader.GetDateTime(0);
                        break;
                }
                reader.Close();
                reader.Dispose();
                return lastSync;
            }
            catch (Exception)
            {
                return DateTime.MinValue;
            }
        }

        /// <summary>
        /// Notifica de la sincronización de la tabla maestra indicada
        /// </summary>
        public void NotifySync(MasterTableType type)
        {
            // Writes the current device time into the column for the given table in row id 1. This
            // is the value GetLastSync later returns. Because the statement is an UPDATE, the row
            // must already exist, and there is no try/catch here.
            SqlCeCommand cmd = m_dbConnection.CreateCommand();
            string query = "UPDATE MasterDates SET ";
            switch (type)
            {
                case MasterTableType.PLANT: 
                    query += "PLANT = @value WHERE id = 1"; 
                    break;
                case MasterTableType.SPECIALITY: 
                    query += "SPECIALITY = @value WHERE id = 1"; 
                    break;
                case MasterTableType.SUPPLYTYPE: 
                    query += "SUPPLYTYPE = @value WHERE id = 1"; 
                    break;
                case MasterTableType.USERTYPE: 
                    query += "USERTYPE = @value WHERE id = 1"; 
                    break;
            }
            cmd.CommandText = query;
            cmd.Parameters.Add(new SqlCeParameter("@value", SqlDbType.DateTime));
            cmd.Parameters[0].Value = DateTime.Now;
            m_dbConnection.ExecuteNonQuery(ref cmd);
            cmd.Dispose();
        }
        #endregion

        #region Plants

        /// <summary>
        /// Metodo que actualiza la información de las Plants del dispositivo
        /// </summary>
        /// <param name="newPlants"></param>
        /// <returns></returns>
        public bool SavePlants(PDAPlant[] newPlants)
        {
            // A null or empty list leaves the stored plants untouched and does not stamp the sync
            // date. Existing plants are therefore never wiped by an empty response.
            if (newPlants == null || newPlants.Length == 0)
            {
                return false;
            }

            // Becomes false when any update or insert reports failure. The DELETE calls for
            // dropped plants do not affect it.
            bool resultado = true;
            SqlCeCommand comandoAlta = m_dbConnection.CreateCommand();
            comandoAlta.CommandText = "INSERT INTO PLANT (name, plantId, code) VALUES (@name, @plantid, @code)";

            SqlCeParameter param = null;
            param = new SqlCeParameter("@name", SqlDbType.NVarChar, 50);
            comandoAlta.Parameters.Add(param);

            param = new SqlCeParameter("@plantid", SqlDbType.Int);
            comandoAlta.Parameters.Add(param);

            param = new SqlCeParameter("@code", SqlDbType.NVarChar, 10);
            comandoAlta.Parameters.Add(param);
            comandoAlta.Prepare();

            SqlCeCommand comandoUpdate = m_dbConnection.CreateCommand();
            // The row is matched on plantId, and plantId is then set to the same value, so a
            // plant's id never changes.
            comandoUpdate.CommandText = "UPDATE PLANT SET name = @name, plantId = @plantid, code = @code where plantId = @plantid";

            param = new SqlCeParameter("@name", SqlDbType.NVarChar, 50);
            comandoUpdate.Parameters.Add(param);

            param = new SqlCeParameter("@plantid", SqlDbType.Int);
            comandoUpdate.Parameters.Add(param);

            param = new SqlCeParameter("@code", SqlDbType.NVarChar, 10);
            comandoUpdate.Parameters.Add(param);
            comandoUpdate.Prepare();

            // Holds the positions in newPlants that were handled by an update, so the insert loop
            // skips them.
            List<int> lstIndices = new List<int>();
            PDAPlant[] storedPlants = GetAllPlants();
            bool foundPlant;
            // For each stored plant, the first new plant with the same Id updates it. A stored
            // plant with no match is deleted by its PLANTID. Example: stored {1,2} and received
            // {2,3}: plant 1 is deleted, plant 2 is updated and index 0 is recorded, then the
            // insert loop adds plant 3.
            for (int i = 0; i < storedPlants.Length; i++)
            {
                foundPlant = false;
                for (int j = 0; j < newPlants.Length; j++)
                {
                    // The loop breaks at the first match. If newPlants repeats an Id, only the
                    // first entry updates the row. The later entry is not in lstIndices, so it is
                    // inserted as an extra row.
                    if (storedPlants[i].Id == newPlants[j].Id)
                    {
                        comandoUpdate.Parameters[0].Value = newPlants[j].Name;
                        comandoUpdate.Parameters[1].Value = newPlants[j].Id;
                        comandoUpdate.Parameters[2].Value = newPlants[j].Code;

                        if (!m_dbConnection.ExecuteNonQuery(ref comandoUpdate))
                        {
                            resultado = false;
                        }
                        lstIndices.Add(j);
                        foundPlant = true;
                        break;
                    }
                }
                //Borrado de plantas no recibidas
                if (!foundPlant)
                    m_dbConnection.borrar("DELETE FROM PLANT WHERE PLANTID = " + storedPlants[i].Id);
            }
            
            //Añadido de nuevas plantas
            for (int j = 0; j < newPlants.Length; j++)
            {
                if (!lstIndices.Contains(j))
                {
                    comandoAlta.Parameters[0].Value = newPlants[j].Name;
                    comandoAlta.Parameters[1].Value = newPlants[j].Id;
                    comandoAlta.Parameters[2].Value = newPlants[j].Code;

                    if (!m_dbConnection.ExecuteNonQuery(ref comandoAlta))
                    {
                        resultado = false;
                    }
                }
            }
            
            // NotifySync then stamps the PLANT date even when some write failed, so the returned
            // flag is the only sign of a partial update.
            comandoAlta.Dispose();
            comandoUpdate.Dispose();

            //Informar de la fecha de Sincronización
            NotifySync(MasterTableType.PLANT);

            Control.ShowDebugMessage("Se ha actualizado el listado plantas");
            return resultado;
        }


        /// <summary>
        /// Metodo para obtener un listado de todas las plants guardadas en el dispositivo
        /// </summary>
        /// <returns>Array de Plants</returns>
        public PDAPlant[] GetAllPlants()
        {
            List<PDAPlant> plants = new List<PDAPlant>();
            PDAPlant plant;
            // Returns every stored plant in the engine's order. NAME and CODE must be non-null,
            // because GetString throws on NULL.
            SqlCeDataReader reader = m_dbConnection.consultar("SELECT NAME,PLANTID,CODE FROM PLANT");

            while (reader.Read())
            {
                plant = new PDAPlant();
                plant.Name = reader.GetString(0);
                plant.Id = reader.GetInt32(1);
                plant.Code = reader.GetString(2);

                plants.Add(plant);
            }
            plant = null;
            reader.Dispose();
            reader.Close();
            return plants.ToArray();
        }


        /// <summary>
        /// Metodo para obtener la planta que coincida con el identificador suministrado
        /// </summary>
        /// <param name="plantId">Identficador de la planta</param>
        /// <returns>Devuelve la planta correspondiente al identificador introducido o null si no se encuentra</returns>
        public PDAPlant GetPlantById(int plantId)
        {
            // The id is an int concatenated into the query text. Only the first matching row is
            // used, and null is returned when there is none.
            SqlCeDataReader reader = m_dbConnection.consultar("SELECT NAME,PLANTID,CODE FROM PLANT WHERE PLANTID = " + plantId);
            if (reader != null && reader.Read())
            {
                PDAPlant plant = new PDAPlant();
                plant.Name = reader.GetString(0);
                plant.Id = reader.GetInt32(1);
                plant.Code = reader.GetString(2);
                reader.Dispose();
                reader.Close();
                return plant;
            }
            return null;
        }

        /// <summary>
        /// The query is ordered by plant name, so the first row read is the alphabetically first
        /// plant the staff member has access to.
        /// </summary>
        public PDAPlant FindFirstAlphabeticPlant(long staffId)
        {
            // Only the first row is read, so a plant that appears several times through
            // STAFFACCESS still yields one plant. A user with no access rows gets null.
            SqlCeDataReader reader = m_dbConnection.consultar("SELECT P.NAME,P.PLANTID,P.CODE FROM PLANT P INNER JOIN STAFFACCESS SA ON SA.PLANTID = P.PLANTID WHERE SA.USERID = " + staffId + " ORDER BY P.NAME");
            if (reader != null && reader.Read())
            {
                PDAPlant plant = new PDAPlant();
                plant.Name = reader.GetString(0);
                plant.Id = reader.GetInt32(1);
                plant.Code = reader.GetString(2);
                reader.Dispose();
                reader.Close();
                return plant;
            }
            return null;
        }


        /// <summary>
        /// Metodo para borrar toda la informacion de las plants de la base de datos
        /// </summary>
        /// <returns>Devuelve false en caso de que no se borrara la información correctamente</returns>
        public bool DeleteAllPlants()
        {
            return m_dbConnection.borrar("DELETE FROM PLANT");
        }

        /// <summary>
        /// Obtiene las plantas a las que tiene acceso un usuario
        /// </summary>
        /// <param name="staffId"></param>
        /// <returns></returns>
        public PDAPlant[] GetAllPlantsWithAccessFor(long staffId)
        {
            List<PDAPlant> plants = new List<PDAPlant>();

            PDAPlant plant;

            // There is no DISTINCT here, so a plant with more than one STAFFACCESS row for the
            // same user appears more than once in the result.
            SqlCeDataReader reader = m_dbConnection.consultar("SELECT P.NAME,P.PLANTID,P.CODE FROM PLANT P INNER JOIN STAFFACCESS SA ON SA.PLANTID = P.PLANTID WHERE SA.USERID = " + staffId);
            if (reader != null)
            {
                while (reader.Read())
                {
                    plant = new PDAPlant();
                    plant.Name = reader.GetString(0);
                    plant.Id = reader.GetInt32(1);
                    plant.Code = reader.GetString(2);
                    plants.Add(plant);
                }
            }
            plant = null;
            reader.Dispose();
            reader.Close();

            return plants.ToArray();

        }

        public ApplicationViews? GetLastAppViewOnCurrentPlant()
        {
            // Requires Validador.CurrentPlant to be set. lastAppView is read from that plant's
            // row.
            SqlCeDataReader reader = m_dbConnection.consultar("SELECT lastAppView FROM PLANT WHERE PLANTID = " + Validador.CurrentPlant.Id);
            if (reader != null && reader.Read())
            {
                ApplicationViews? lastView;
                // A NULL column and a stored number that is not a member of ApplicationViews both
                // give null. So does a missing plant row, through the final return.
                if(reader.IsDBNull(0))
                {
                    lastView = null;
                }
                else
                {
                    int viewCode = reader.GetInt32(0);
                    if (Enum.IsDefined(typeof(ApplicationViews), viewCode))
                    {
                        lastView = (ApplicationViews)viewCode;
                    }
                    else
                    {
                        lastView = null;
                    }
                }
                reader.Dispose();
                reader.Close();

                return lastView;
            }
            return null;
        }

        #endregion

        #region Configuration
        /// <summary>
        /// Metodo para guardar las configuraciones correspondientes a un determinado apartado
        /// </summary>
        /// <param name="config">Listado de las configuraciones a guardar</param>
        /// <param name="section">Apartado al que corresponden estas configuraciones</param>
        public void SaveConfigurations(Configuration[] config, string section, int plantId)
        {
            // An empty array leaves the section as it was, and a null array throws here. The
            // delete removes both global rows (plant NULL) and this plant's rows for the section,
            // while other plants' rows are kept.
            if (config.Length > 0)
            {
                // Eliminar todas las configuraciones
                m_dbConnection.borrar("DELETE FROM CONFIGURATION WHERE section = '" + EscapeSqlLiteral(section) + "' AND (plant IS NULL OR plant = " + plantId + ")");

                // Guardar todas las entradas correspondientes a esa sección
                SqlCeCommand cmd = m_dbConnection.CreateCommand();
                cmd.CommandText = "INSERT INTO CONFIGURATION (section, config_key, value, plant) VALUES (@section, @config_key, @value, @plant)";

                SqlCeParameter param = null;
                // Section, key and value are declared with a length of 50 characters.
                param = new SqlCeParameter("@section", SqlDbType.NVarChar, 50);
                cmd.Parameters.Add(param);

                param = new SqlCeParameter("@config_key", SqlDbType.NVarChar, 50);
                cmd.Parameters.Add(param);

                param = new SqlCeParameter("@value", SqlDbType.NVarChar, 50);
                cmd.Parameters.Add(param);

                param = new SqlCeParameter("@plant", SqlDbType.Int);
                cmd.Parameters.Add(param);

                cmd.Prepare();

                for (int i = 0; i < config.Length; i++)
                {
                    cmd.Parameters[0].Value = section;
                    cmd.Parameters[1].Value = config[i].Key;
                    cmd.Parameters[2].Value = config[i].Value;
                    // Only the key "functional", or any key of section "desktopConfig", is stored
                    // against the plant; all others are stored with a NULL plant and apply to
                    // every plant. Example: saving section "S" from plant 3 deletes the global "S"
                    // rows and writes new global ones, so global entries hold whatever the most
                    // recent plant saved.
                    cmd.Parameters[3].Value = (config[i].Key.Equals("functional") || section.Equals("desktopConfig")) ? (SqlInt32)plantId : SqlInt32.Null;

                    m_dbConnection.ExecuteNonQuery(ref cmd);
                }
                cmd.Dispose();
            }                       
        }

        /// <summary>
        /// Metodo para recuperar el valor de una determinada configuracion
        /// </summary>
        /// <param name="key">Clave de la configuracion</param>
        /// <param name="section">Apartado al que pertence la configuracion</param>
        /// <returns></returns>
        public Configuration GetConfigurationBy(string key, string section, int plantId)
        {
            // When no row matches, this default Configuration is returned instead of null.
            Configuration c = new Configuration();

            // String arguments pass through EscapeSqlLiteral before being quoted. plantId is an
            // int and is concatenated directly. Both global and plant-specific rows match the
            // filter.
            SqlCeDataReader reader = m_dbConnection.consultar("SELECT config_key, value FROM CONFIGURATION WHERE config_key = '" + EscapeSqlLiteral(key) + "' AND section = '" + EscapeSqlLiteral(section) + "' AND (plant IS NULL OR plant = " + plantId + ")");
            if (reader != null)
            {
                // Each row replaces c, so the last row read wins. With no ORDER BY, the engine's
                // row order decides between a global row and a plant row for the same key.
                while (reader.Read())
                {
                    c = new Configuration();
                    c.Key = reader.GetString(0);
                    c.Value = reader.GetString(1);
                }
            }
            reader.Dispose();
            reader.Close();
            return c;
        }

        /// <summary>
        /// Método que devuelve todas las configuraciones de una sección válidas en la planta seleccionada
        /// </summary>
        /// <param name="section"></param>
        /// <param name="plantId"></param>
        /// <returns></returns>
        public Configuration[] GetAllConfigurationsBy(string section, int plantId)
        {
            List<Configuration> configs=new List<Configuration>();
            Configuration c;

            // The result can hold the same key twice: once from a global row and once from a row
            // for this plant.
            SqlCeDataReader reader = m_dbConnection.consultar("SELECT config_key, value FROM CONFIGURATION WHERE section = '" + EscapeSqlLiteral(section) + "' AND (plant IS NULL OR plant = " + plantId + ")");
            while (reader.Read())
            {
                c = new Configuration();
                c.Key = reader.GetString(0);
                c.Value = reader.GetString(1);
                configs.Add(c);
            }
            c = null;
            reader.Dispose();
            reader.Close();
            return configs.ToArray();
        }

        #endregion

        #region Companies

        /// <summary>
        /// Obtiene un listado de las empresas que tienen tarjetas en la planta actual
        /// </summary>
        /// <returns></returns>
        public PDACompany[] GetAllCompaniesWithCards()
        {
            List<PDACompany> companies = new List<PDACompany>();

            // DISTINCT gives each company once, even when it has many cards located in the current
            // plant. Validador.CurrentPlant must be set.
            SqlCeDataReader reader = m_dbConnection.consultar("SELECT DISTINCT C.ID, C.COMPANYID, C.NAME FROM COMPANY C INNER JOIN CARD ON CARD.COMPANY = C.ID WHERE CARD.LOCATIONPLANT = " + Validador.CurrentPlant.Id);

            if (reader != null)
            {
                while (reader.Read())
                {
                    PDACompany c = new PDACompany();
                    c.Id = reader.GetInt64(0);
                    c.CompanyId = reader.GetString(1);
                    c.Name = reader.GetString(2);
                    companies.Add(c);
                }

                reader.Close();
                reader.Dispose();
            }

            return companies.ToArray();

        }

        /// <summary>
        /// Guarda el listado de empresas en el dispositivo
        /// </summary>
        /// <param name="companies"></param>
        public void SaveCompanies(PDACompany[] companies)
        {
            // A null or empty list returns without touching the COMPANY table.
            if (companies == null || companies.Length == 0)
            {
                return;
            }

            SqlCeDataReader reader = m_dbConnection.consultar("SELECT id FROM COMPANY");
            // The stored ids are used as a set for ContainsKey, to decide between update and
            // insert.
            SortedList<long, bool> storedCompanies = new SortedList<long, bool>();

            if (reader != null)
            {                
                while (reader.Read())
                {
                    storedCompanies.Add(reader.GetInt64(0), false);
                }
                reader.Close();
                reader.Dispose();
            }
            
            SqlCeCommand insertCommand = m_dbConnection.CreateCommand();
            insertCommand.CommandText = "INSERT INTO COMPANY (name, companyId, id) VALUES (@name, @companyid, @id)";

            SqlCeParameter param = null;
            param = new SqlCeParameter("@name", SqlDbType.NVarChar, 40);
            insertCommand.Parameters.Add(param);

            param = new SqlCeParameter("@companyid", SqlDbType.NVarChar, 15);
            insertCommand.Parameters.Add(param);

            param = new SqlCeParameter("@id", SqlDbType.BigInt);
            insertCommand.Parameters.Add(param);

            insertCommand.Prepare();

            SqlCeCommand updateCommand = m_dbConnection.CreateCommand();
            updateCommand.CommandText = "UPDATE COMPANY SET name = @name, companyId = @companyid where id = @id";

            param = new SqlCeParameter("@name", SqlDbType.NVarChar, 40);
            updateCommand.Parameters.Add(param);

            param = new SqlCeParameter("@companyid", SqlDbType.NVarChar, 15);
            updateCommand.Parameters.Add(param);

            param = new SqlCeParameter("@id", SqlDbType.BigInt);
            updateCommand.Parameters.Add(param);

            updateCommand.Prepare();

            // This is an upsert: known ids are updated and unknown ids inserted. Stored companies
            // missing from the list are kept, unlike SavePlants, which deletes them.
            // storedCompanies is not updated after an insert, so an unknown id that appears twice
            // in the list is inserted twice.
            foreach (PDACompany c in companies)
            {
                if (storedCompanies.ContainsKey(c.Id))
                {
                    updateCommand.Parameters[0].Value = c.Name;
                    updateCommand.Parameters[1].Value = c.CompanyId;
                    updateCommand.Parameters[2].Value = c.Id;

                    m_dbConnection.ExecuteNonQuery(ref updateCommand);                                  
                }
                else
                {
                    insertCommand.Parameters[0].Value = c.Name;
                    insertCommand.Parameters[1].Value = c.CompanyId;
                    insertCommand.Parameters[2].Value = c.Id;

                    m_dbConnection.ExecuteNonQuery(ref insertCommand);   
                }
            }

            insertCommand.Dispose();
            updateCommand.Dispose();            
        }

        /// <summary>
        /// Obtiene un listado de las descripciones de ubicación funcional de las tarjetas de la planta actual
        /// </summary>
        /// <returns></returns>
        public string[] GetAllFunctionalLocationDescriptionsOnRequest()
        {
            //Optimización en la información a enviar a servidor (se envía información muy repetida...)
            List<string> funcLocDescriptions = new List<string>();

            // DISTINCT sends each description of the current plant's cards only once. Every value
            // must be non-null for GetString.
            SqlCeDataReader reader = m_dbConnection.consultar("SELECT DISTINCT FUNCTIONALLOCATIONDESCRIPTION FROM CARD WHERE LOCATIONPLANT = " + Validador.CurrentPlant.Id);

            if (reader != null)
            {
                while (reader.Read())
                {
                    funcLocDescriptions.Add(reader.GetString(0));
                }
                reader.Close();
                reader.Dispose();                
            }

            return funcLocDescriptions.ToArray();
        }

        #endregion
    }
}
