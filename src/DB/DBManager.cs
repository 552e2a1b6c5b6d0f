/*
 * Wraps a local SQL Server CE database in a single lazily created instance and offers raw query
 * and update helpers plus the box operations of a device that tracks boxes, the cards in them and
 * their return. Downloaded data flows through InsertBoxCardDownload into SaveBoxes, which inserts
 * or updates by id, and then into the card-saving helpers, after which a card-count event is sent.
 * Opening or closing a box writes the Box row, appends a BOXCHANGES row and, when the signal and
 * internet checks pass, pushes pending changes. Marking boxes for return sets BRINGBACK = 1, then
 * SendBoxesToReturn reports those ids to the web service and deletes them locally.
 */
using System;
using SICRET_PDA.SicretPDAWS;
using System.Collections.Generic;

using System.Data;
using System.Data.SqlServerCe;
using System.Text;
using SICRET_PDA.Logic;

namespace SICRET_PDA.DB
{
    public partial class DBManager
    {
        /// <summary>
        /// Manejador de la base de datos
        /// </summary>
        private ManejadorBD m_dbConnection;
        /// <summary>
        /// Held around the BOXCHANGES insert in RegisterBoxChange, so each change row is written
        /// while no other thread is inserting one through this method.
        /// </summary>
        private object LOCK_BOXCHANGES = new object();
        private object LOCK_BOXCARDCHANGES = new object();
        /// <summary>
        /// Held by the methods here that mark boxes for return or delete boxes. The lock is
        /// re-entered on the same thread when SendBoxesToReturn calls DeleteBoxCheckedAsToReturn,
        /// which a C# lock allows.
        /// </summary>
        private object LOCK_BOXRETURN = new object();
        private object LOCK_RECOVEREDCARDS = new object();
        private object LOCK_SCANEVENTS = new object();
        private CardsCountChanged ce;

        public Boolean CardsCountChangedEventDisabled = false;

        /// <summary>
        /// DBManager constructor
        /// </summary>
        private DBManager()
        {
            // If creating the handler or connecting throws, the failure is only shown as a debug
            // message. Construction still completes, so GetInstance returns an instance whose
            // connection may not be open.
            try
            {
                m_dbConnection = new ManejadorBD();
                // The local database name is registered on the handler before conectarBD is called
                // with the same configured name.
                m_dbConnection.establecerNombreBDLocal(Config.nombre_BD_local.ToString());
                m_dbConnection.conectarBD(Config.nombre_BD_local);
            }
            catch (Exception)
            {
                Control.ShowDebugMessage("No se puede abrir la base de datos");
            }
        }

        /// <summary>
        /// Single manager instance
        /// </summary>
        private static DBManager m_dbManager;

        /// <summary>
        /// Recupera la instancia del controlador de la base de datos
        /// </summary>
        /// <returns>Instancia del controlador de la base de datos</returns>
        public static DBManager GetInstance()
        {
            // The instance is created on first use. Because Close clears m_dbManager, the next
            // call after Close builds a new instance and reconnects.
            if (m_dbManager == null)
            {
                m_dbManager = new DBManager();
            }

            return m_dbManager;
        }
        /// <summary>
        /// Cierra el controlador y la base de datos
        /// </summary>
        /// <returns>true si es posible</returns>
        public Boolean Close()
        {
            // The static instance is cleared even when desconectarBD returns false, so the next
            // GetInstance always builds a fresh manager.
            bool result = m_dbConnection.desconectarBD();
            m_dbManager = null;
            
            return result;
        }

        /// <summary>
        /// The reader comes straight from consultar. Callers in this file check it for null and
        /// close and dispose it themselves, and callers of Query should do the same.
        /// </summary>
        public SqlCeDataReader Query(String query)
        {
            return m_dbConnection.consultar(query);
        }

        public Boolean Update(String query)
        {
            return m_dbConnection.actualizar(query);
        }

        /// <summary>
        /// The command is disposed only when execution succeeds. A SqlCeException is shown as a
        /// debug message and yields false, while any other exception type propagates to the caller.
        /// </summary>
        public Boolean Update(SqlCeCommand command)
        {
            try
            {
                command.ExecuteNonQuery();
                command.Dispose();
            }
            catch (SqlCeException sqle)
            {
                Control.ShowDebugMessage(sqle.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// The scalar is unboxed directly to int, which suits COUNT queries like those used in this
        /// file. A query whose result is null or not an int throws instead of returning a value.
        /// </summary>
        public int ExecuteScalar(String query)
        {
            SqlCeCommand command = m_dbConnection.CreateCommand();
            command.CommandText = query;
            int result = (int)command.ExecuteScalar();
            command.Dispose();

            return result;
        }

        /// <summary>
        /// Returns an undisposed command bound to the shared connection. The caller sets parameters
        /// and disposes it, for example by passing it to Update(SqlCeCommand).
        /// </summary>
        public SqlCeCommand CreateCommand(string cmdText)
        {
            SqlCeCommand command = m_dbConnection.CreateCommand();
            command.CommandText = cmdText;

            return command;
        }

        /// <summary>
        /// Sync is needed when either table is empty. The || short-circuits, so with PLANT at 0
        /// rows SUPPLYTYPE is never counted; with PLANT at 3 rows and SUPPLYTYPE at 0 the result is
        /// still true.
        /// </summary>
        public bool IsSyncNeeded()
        {
            return ExecuteScalar("SELECT COUNT(*) FROM PLANT") == 0 ||
                   ExecuteScalar("SELECT COUNT(*) FROM SUPPLYTYPE") == 0;
        }

        public bool DeleteAllConfigurations()
        {
            return m_dbConnection.borrar("DELETE FROM CONFIGURATION");
        }

        /// <summary>
        /// The boxes are saved first, then the box cards, then the card-to-box links, and the count
        /// event is sent only after all three. Listeners therefore get a card count that already
        /// includes the download. The success flag from SaveBoxes is not used here.
        /// </summary>
        public void InsertBoxCardDownload(PDABoxCardDownload download)
        {
            SaveBoxes(download.Boxes);
            SaveBoxCards(download.BoxCards);
            SaveCardsInBox(download.CardsCodes_Boxes);
            SendEventCount(this.NumberOfCards());
        }

        public PDABox[] GetAllBoxesByPlant(int plantId)
        {
            List<PDABox> boxes = new List<PDABox>();
            // The LEFT JOIN against distinct CardsInBox box ids yields one row per box: box 7 with
            // two CardsInBox rows joins once and gets prepared 0, while box 8 with none gets a
            // NULL boxId and prepared 1. Only boxes of the given plant with BRINGBACK = 0 are
            // listed, and plantId is an int, so concatenating it adds only digits.
            string query = "SELECT id, name, zoneName, [open]," +
                            "(CASE WHEN CB.boxId IS NULL THEN 1 ELSE 0 END) prepared " +
                        "FROM Box B " +
                        "LEFT JOIN ( SELECT DISTINCT boxId FROM CardsInBox) CB ON B.id = CB.boxId " +
                        "WHERE B.BRINGBACK = 0 and B.plantId = " + plantId;

            SqlCeDataReader reader = m_dbConnection.consultar(query);
            if (reader != null)
            {
                while (reader.Read())
                {
                    PDABox box = new PDABox();
                    // The ordinals 0 to 4 follow the SELECT column order above, so adding or
                    // reordering columns in the query means renumbering these reads.
                    box.Id = reader.GetInt32(0);
                    box.Name = reader.GetString(1);
                    box.PlantId = plantId;
                    box.ZoneName = reader.GetString(2);
                    box.Open = reader.GetBoolean(3);
                    // No debe usarse el metodo PDABoxController.IsPrepared(boxId)
                    // porque esta metodo en este caso necesita mas tiempo,
                    // que es muy importante debido a que la deteccion de cajas
                    // prepardas y no preparadas es una parte critica
                    // de la antena en Supervisor y Sistema abierto.
                    box.Prepared = reader.GetInt32(4) == 1 ? true : false;
                    boxes.Add(box);
                }
                reader.Close();
                reader.Dispose();
            }

            return boxes.ToArray();
        }

        /// <summary>
        /// A null or empty array does nothing. Otherwise one prepared command is reused for every
        /// update, with only the parameter values changing between rows.
        /// </summary>
        public void UpdateBoxes(PDABoxUpdate[] updates)
        {
            if (updates != null && updates.Length > 0)
            {
                SqlCeCommand command = m_dbConnection.CreateCommand();
                command.CommandText = "UPDATE Box " +
                                      "SET [open] = @open, AllBoxCardUnlock = @allBoxCardUnlock " +
                                      "WHERE id = @id";
                SqlCeParameter param = new SqlCeParameter("@open", SqlDbType.Bit);
                command.Parameters.Add(param);
                param = new SqlCeParameter("@allBoxCardUnlock", SqlDbType.Bit);
                command.Parameters.Add(param);
                param = new SqlCeParameter("@id", SqlDbType.Int);
                command.Parameters.Add(param);

                command.Prepare();
                for (int i = 0; i < updates.Length; i++)
                {
                    // Parameters are read by position in the order they were added (@open,
                    // @allBoxCardUnlock, @id), so reordering the Add calls would swap these
                    // values.
                    command.Parameters[0].Value = updates[i].Open ? 1 : 0;
                    command.Parameters[1].Value = updates[i].AllCardBoxUnlock ? 1 : 0;
                    command.Parameters[2].Value = updates[i].BoxId;
                    m_dbConnection.ExecuteNonQuery(ref command);
                }

                command.Dispose();
            }
        }
        /// <param name="zoneNames">Zones's names as an array</param>
        public void SetBoxesToReturnByZones(string[] zoneNames)
        {
            try
            {
                // With a null or empty array, BuildInQuery returns null, which concatenates as an
                // empty string and leaves the statement with no value list after IN. Any
                // exception, including one from the send, is logged and swallowed.
                lock (LOCK_BOXRETURN)
                {
                    SqlCeCommand command = m_dbConnection.CreateCommand();
                    command.CommandText = "UPDATE BOX SET BRINGBACK = 1 WHERE ZONENAME IN " +
                                                  BuildInQuery(zoneNames);
                    m_dbConnection.ExecuteNonQuery(ref command);
                    command.Dispose();
                    SendBoxesToReturn();
                }
            }
            catch (Exception ex)
            {
                Logger.GetInstance().WriteErrorLog(ex, " Error in DBManager. SetBoxesToReturnByNames:");
            }
        }

        /// <returns>'a','b','c';Pedro and Maria = "'Pedro', 'Maria'"</returns>
        private string BuildInQuery<T>(IList<T> elements)
        {
            if (elements != null && elements.Count > 0)
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("(");
                foreach (T element in elements)
                {
                    // Each element is turned to text with ToString, its single quotes are doubled,
                    // and it is wrapped in quotes followed by a comma. For example, A and O'B give
                    // ('A','O''B') once the trailing comma is removed and the bracket is closed. A
                    // null element throws on ToString.
                    sb.Append("'" + element.ToString().Replace("'", "''")).Append("',");
                }
                // erasing the last comma
                sb.Remove(sb.Length - 1, 1);
                sb.Append(")");

                return sb.ToString();
            }
            return null;
        }
        /// <param name="boxNames">Box's names as an array</param>
        public void SetBoxesToReturnByNames(string[] boxNames)
        {
            try
            {
                // Same flow as the zone variant but matches the name column. Boxes are marked
                // first and then immediately offered to SendBoxesToReturn while the lock is still
                // held.
                lock (LOCK_BOXRETURN)
                {
                    SqlCeCommand command = m_dbConnection.CreateCommand();
                    command.CommandText = "UPDATE BOX SET BRINGBACK = 1 WHERE name IN " +
                                                            BuildInQuery(boxNames);
                    m_dbConnection.ExecuteNonQuery(ref command);
                    command.Dispose();
                    SendBoxesToReturn();
                }
            }
            catch (Exception ex)
            {
                Logger.GetInstance().WriteErrorLog(ex, "Error in DBManager.SetBoxesToReturnByNames:");
            }
        }

        /// <summary>
        /// Returns null only when consultar gives no reader; when there are no marked boxes, the
        /// result is an empty array.
        /// </summary>
        public int[] GetIdsOfBoxesToReturn()
        {
            SqlCeDataReader reader = m_dbConnection.consultar("SELECT ID FROM BOX WHERE BRINGBACK = 1");
            if (reader != null)
            {
                List<int> ids = new List<int>();
                while (reader.Read())
                {
                    ids.Add(reader.GetInt32(0));
                }
                reader.Close();
                reader.Dispose();

                return ids.ToArray();
            }
            else
                return null;
        }

        public void DeleteBoxCheckedAsToReturn()
        {
            try
            {
                lock (LOCK_BOXRETURN)
                {
                    // Deletes only Box rows. SendBoxesToReturn removes the card links of these
                    // boxes through DeleteCardsInBoxInBoxes before calling this.
                    m_dbConnection.borrar("DELETE FROM BOX WHERE BRINGBACK = 1");
                }
            }
            catch (Exception ex)
            {
                Logger.GetInstance().WriteErrorLog(ex, "Error in DBManager.DeleteBoxCheckedAsToReturn:");
            }
        }

        public void DeleteAllBoxInCurrentPlant()
        {
            try
            {
                lock (LOCK_BOXRETURN)
                {
                    // Only unmarked boxes of the current plant are deleted. Boxes already marked
                    // for return stay until they are sent, and the card count is resent
                    // afterwards.
                    m_dbConnection.borrar("DELETE FROM BOX WHERE PLANTID= " + Validador.CurrentPlant.Id
                                          + " AND BRINGBACK = 0");
                    SendEventCount(NumberOfCards());
                }
            }
            catch (Exception ex)
            {
                Logger.GetInstance().WriteErrorLog(ex, "Error in DBManager. DeleteAllBoxInCurrentPlant:");
            }
        }

        /// <summary>
        /// Determines if the field "bringBack" of at least one box
        /// is true. It is equal to say that there are one o more boxes
        /// to return.
        /// </summary>
        public bool HasBoxPendingToReturn()
        {
            // True when at least one box still carries BRINGBACK = 1, for example because
            // SendBoxesToReturn skipped sending for lack of connectivity.
            return ExecuteScalar("SELECT COUNT(1) FROM BOX WHERE BRINGBACK = 1") > 0;
        }

        /// <summary>
        /// Saves the boxes received from the server.
        /// </summary>
        /// <param name="boxes">Boxes in PDABox format</param>
        /// <returns>True if the operation completed successfully, false otherwise</returns>
        private bool SaveBoxes(PDABox[] boxes)
        {
            // Starts as true and becomes false if any single insert or update fails. The loop
            // still continues with the remaining boxes, and a null or empty array returns true
            // without touching the database.
            bool result = true;
            if (boxes != null && boxes.Length > 0)
            {
                // Put all the cod_box in a dictionary
                SqlCeDataReader reader = m_dbConnection.consultar("SELECT id FROM BOX");
                SortedList<int, bool> registeredBoxes = new SortedList<int, bool>();
                if (reader != null)
                {
                    while (reader.Read())
                    {
                        // The SortedList acts as a set of existing ids; only key membership is
                        // used and the false values are never read.
                        registeredBoxes.Add(reader.GetInt32(0), false);
                    }
                    reader.Close();
                    reader.Dispose();
                }

                SqlCeCommand cmdInsert = m_dbConnection.CreateCommand();
                // Insert 
                cmdInsert.CommandText = "INSERT INTO Box (id, name, plantId, zoneName, [open], bringBack ,AllBoxCardUnlock) "
                                        + "VALUES (@id, @name, @plantid, @zonename, @open, @bringback, @allBoxCardUnlock)";
                SqlCeParameter param = null;
                param = new SqlCeParameter("@id", SqlDbType.Int);
                cmdInsert.Parameters.Add(param);
                param = new SqlCeParameter("@name", SqlDbType.NChar, 10);
                cmdInsert.Parameters.Add(param);
                param = new SqlCeParameter("@plantid", SqlDbType.Int);
                cmdInsert.Parameters.Add(param);
                param = new SqlCeParameter("@zonename", SqlDbType.NChar, 50);
                cmdInsert.Parameters.Add(param);
                param = new SqlCeParameter("@open", SqlDbType.Bit);
                cmdInsert.Parameters.Add(param);
                param = new SqlCeParameter("@bringback", SqlDbType.Bit);
                cmdInsert.Parameters.Add(param);
                param = new SqlCeParameter("@allBoxCardUnlock", SqlDbType.Bit);
                cmdInsert.Parameters.Add(param);

                // Both statements are prepared once and reused for every incoming box, with only
                // the parameter values changing per row.
                cmdInsert.Prepare();

                // Update
                SqlCeCommand cmdUpdate = m_dbConnection.CreateCommand();
                cmdUpdate.CommandText = "UPDATE Box " +
                                        "SET name = @name, " +
                                        "plantId = @plantid, " +
                                        "zoneName = @zonename, " +
                                        "[open] = @open, " +
                                        "bringBack = @bringback, " +
                                        "AllBoxCardUnlock = @allBoxCardUnlock " +
                                        "WHERE " +
                                        "id = @id";
                param = new SqlCeParameter("@id", SqlDbType.Int);
                cmdUpdate.Parameters.Add(param);
                param = new SqlCeParameter("@name", SqlDbType.NChar, 10);
                cmdUpdate.Parameters.Add(param);
                param = new SqlCeParameter("@plantid", SqlDbType.Int);
                cmdUpdate.Parameters.Add(param);
                param = new SqlCeParameter("@zonename", SqlDbType.NChar, 50);
                cmdUpdate.Parameters.Add(param);
                param = new SqlCeParameter("@open", SqlDbType.Bit);
                cmdUpdate.Parameters.Add(param);
                param = new SqlCeParameter("@bringback", SqlDbType.Bit);
                cmdUpdate.Parameters.Add(param);
                param = new SqlCeParameter("@allBoxCardUnlock", SqlDbType.Bit);
                cmdUpdate.Parameters.Add(param);

                cmdUpdate.Prepare();

                for (int i = 0; i < boxes.Length; i++)
                {
                    // An id already in BOX is updated and any other id is inserted. An id inserted
                    // during this loop is not added to registeredBoxes, so a second occurrence of
                    // the same id in boxes takes the insert path again.
                    if (registeredBoxes.ContainsKey(boxes[i].Id))
                    {
                        cmdUpdate.Parameters[0].Value = boxes[i].Id;
                        cmdUpdate.Parameters[1].Value = boxes[i].Name;
                        cmdUpdate.Parameters[2].Value = boxes[i].PlantId;
                        cmdUpdate.Parameters[3].Value = boxes[i].ZoneName;
                        cmdUpdate.Parameters[4].Value = boxes[i].Open ? 1 : 0;
                        // bringBack is written as 0, so a box that was marked for return locally
                        // and arrives again in a download is unmarked. For example, box 5 with
                        // BRINGBACK = 1 drops out of GetIdsOfBoxesToReturn after this update.
                        cmdUpdate.Parameters[5].Value = 0;
                        cmdUpdate.Parameters[6].Value = boxes[i].AreAllBoxCardUnlock ? 1 : 0;

                        if (!m_dbConnection.ExecuteNonQuery(ref cmdUpdate))
                        {
                            result = false;
                        }
                    }
                    else
                    {
                        cmdInsert.Parameters[0].Value = boxes[i].Id;
                        cmdInsert.Parameters[1].Value = boxes[i].Name;
                        cmdInsert.Parameters[2].Value = boxes[i].PlantId;
                        cmdInsert.Parameters[3].Value = boxes[i].ZoneName;
                        cmdInsert.Parameters[4].Value = boxes[i].Open ? 1 : 0;
                        cmdInsert.Parameters[5].Value = 0;
                        cmdInsert.Parameters[6].Value = boxes[i].AreAllBoxCardUnlock ? 1 : 0;

                        if (!m_dbConnection.ExecuteNonQuery(ref cmdInsert))
                        {
                            result = false;
                        }
                    }
                }
                cmdInsert.Dispose();
                cmdUpdate.Dispose();
            }

            return result;
        }

        public bool ExistsBoxCode(string boxCode)
        {
            // Counts boxes with this name in the current plant only, so it needs
            // Validador.CurrentPlant to be set. The name parameter uses the same size of 10 as the
            // Box insert.
            SqlCeCommand cmd = m_dbConnection.CreateCommand();
            cmd.CommandText = "SELECT COUNT(1) FROM BOX WHERE NAME = @name AND PLANTID = @plantid";
            SqlCeParameter param = new SqlCeParameter("@name", SqlDbType.NChar, 10);
            cmd.Parameters.Add(param);
            param = new SqlCeParameter("@plantid", SqlDbType.Int);
            cmd.Parameters.Add(param);
            cmd.Parameters[0].Value = boxCode;
            cmd.Parameters[1].Value = Validador.CurrentPlant.Id;

            int count = (int)cmd.ExecuteScalar();
            cmd.Dispose();

            return count > 0;
        }

        public bool ExistsBoxCodeForAnotherPlant(string boxCode)
        {
            // The mirror of ExistsBoxCode. It is true when the name exists under any plant id
            // different from the current one, regardless of how many rows match.
            SqlCeCommand cmd = m_dbConnection.CreateCommand();
            cmd.CommandText = "SELECT COUNT(1) FROM BOX WHERE NAME = @name AND PLANTID <> @plantid";
            SqlCeParameter param = new SqlCeParameter("@name", SqlDbType.NChar, 10);
            cmd.Parameters.Add(param);
            param = new SqlCeParameter("@plantid", SqlDbType.Int);
            cmd.Parameters.Add(param);
            cmd.Parameters[0].Value = boxCode;
            cmd.Parameters[1].Value = Validador.CurrentPlant.Id;

            int count = (int)cmd.ExecuteScalar();
            cmd.Dispose();

            return count > 0;
        }

        public PDABox GetBoxByName(string boxName)
        {
            // The lookup is limited to the current plant, so the same name in another plant is not
            // found.
            SqlCeCommand command = m_dbConnection.CreateCommand();
            command.CommandText = "SELECT ID, NAME, PLANTID, ZONENAME, [OPEN], BRINGBACK, AllBoxCardUnlock FROM BOX WHERE NAME = @name" +
                                    " AND PLANTID = @plantid";
            SqlCeParameter param = new SqlCeParameter("@name", SqlDbType.NChar, 10);
            command.Parameters.Add(param);
            param = new SqlCeParameter("@plantid", SqlDbType.Int);
            command.Parameters.Add(param);
            command.Parameters[0].Value = boxName;
            command.Parameters[1].Value = Validador.CurrentPlant.Id;
            SqlCeDataReader dr = command.ExecuteReader();

            // Just one box has to met the given boxName
            PDABox pdaBox = new PDABox();
            // A new PDABox is returned even when no row matches, so callers get default field
            // values rather than null. If several rows matched, the last one read would win.
            // BRINGBACK is selected but not copied into the result.
            if (dr != null)
            {
                while (dr.Read())
                {
                    pdaBox.Id = dr.GetInt32(0);
                    pdaBox.Name = dr.GetString(1);
                    pdaBox.PlantId = dr.GetInt32(2);
                    pdaBox.ZoneName = dr.GetString(3);
                    pdaBox.Open = dr.GetBoolean(4);
                    // Prepared is computed here with IsPrepared, one extra call per row, rather
                    // than with the join used in GetAllBoxesByPlant.
                    pdaBox.Prepared = IsPrepared(pdaBox.Id);
                    pdaBox.AreAllBoxCardUnlock = dr.GetBoolean(6);
                }
            }
            dr.Close();
            dr.Dispose();
            command.Dispose();

            return pdaBox;
        }

        public PDABox GetBoxById(int boxId)
        {
            // Unlike GetBoxByName, this lookup is not limited to the current plant. When the id is
            // missing, a default PDABox is returned in the same way.
            SqlCeCommand command = m_dbConnection.CreateCommand();
            command.CommandText = "SELECT ID, NAME, PLANTID, ZONENAME, [OPEN], BRINGBACK, AllBoxCardUnlock FROM BOX WHERE ID = @boxid";
            SqlCeParameter param = new SqlCeParameter("@boxid", SqlDbType.Int);
            command.Parameters.Add(param);
            command.Parameters[0].Value = boxId;
            SqlCeDataReader dr = command.ExecuteReader();

            // Just one box has to met the given boxId
            PDABox pdaBox = new PDABox();
            if (dr != null)
            {
                while (dr.Read())
                {
                    pdaBox.Id = dr.GetInt32(0);
                    pdaBox.Name = dr.GetString(1);
                    pdaBox.PlantId = dr.GetInt32(2);
                    pdaBox.ZoneName = dr.GetString(3);
                    pdaBox.Open = dr.GetBoolean(4);
                    pdaBox.Prepared = IsPrepared(pdaBox.Id);
                    pdaBox.AreAllBoxCardUnlock = dr.GetBoolean(6);
                }
            }
            dr.Close();
            dr.Dispose();
            command.Dispose();

            return pdaBox;
        }

        public void OpenBox(string boxName)
        {
            // The lookup does not check whether a row was found. The status update and the change
            // record both use whatever Id the returned PDABox holds.
            PDABox box = GetBoxByName(boxName);
            SetBoxStatusTo(box.Id, true);
            RegisterBoxChange(box.Id, true);
        }

        public void CloseBox(string boxName)
        {
            PDABox box = GetBoxByName(boxName);
            // Closing happens only when IsPrepared reported the box as prepared. Otherwise nothing
            // is written and no change is recorded.
            if (box.Prepared)
            {
                SetBoxStatusTo(box.Id, false);
                RegisterBoxChange(box.Id, false);
            }
        }

        private void SetBoxStatusTo(int boxId, bool open)
        {
            // Runs directly on the command rather than through the handler's ExecuteNonQuery, so
            // database exceptions propagate to OpenBox and CloseBox.
            SqlCeCommand cmd = m_dbConnection.CreateCommand();
            cmd.CommandText = "UPDATE BOX SET [OPEN] = @open WHERE ID = @id";
            SqlCeParameter param = new SqlCeParameter("@open", SqlDbType.Bit);
            cmd.Parameters.Add(param);
            param = new SqlCeParameter("@id", SqlDbType.Int);
            cmd.Parameters.Add(param);
            cmd.Parameters[0].Value = open ? 1 : 0;
            cmd.Parameters[1].Value = boxId;
            cmd.ExecuteNonQuery();
            cmd.Dispose();
        }

        private void RegisterBoxChange(int boxId, bool open)
        {
            // The Box row has already been updated by SetBoxStatusTo before this runs. Any failure
            // while recording or syncing is logged and swallowed, so the status change stays even
            // if no change row is written.
            try
            {
                lock (LOCK_BOXCHANGES)
                {
                    SqlCeCommand cmd = m_dbConnection.CreateCommand();
                    cmd.CommandText = "INSERT INTO BOXCHANGES (BOXID, ACTIONDATE, STAFFID, [OPEN]) " +
                                      "VALUES (@boxid, @actiondate, @staffid, @open)";
                    SqlCeParameter param = new SqlCeParameter("@boxid", SqlDbType.Int);
                    cmd.Parameters.Add(param);
                    param = new SqlCeParameter("@actiondate", SqlDbType.DateTime);
                    cmd.Parameters.Add(param);
                    param = new SqlCeParameter("@staffid", SqlDbType.BigInt);
                    cmd.Parameters.Add(param);
                    param = new SqlCeParameter("@open", SqlDbType.Bit);
                    cmd.Parameters.Add(param);
                    cmd.Parameters[0].Value = boxId;
                    cmd.Parameters[1].Value = DateTime.Now;
                    cmd.Parameters[2].Value = Validador.CurrentStaff.Id;
                    cmd.Parameters[3].Value = open ? 1 : 0;
                    cmd.ExecuteNonQuery();
                    cmd.Dispose();
                }

                // The sync runs outside the lock and only after both the signal and internet
                // checks pass. When either check fails, the new row stays in BOXCHANGES, where
                // HasBoxChangesPendingToSync counts it.
                if (NetHelper.GetAndCheckSignalStrength()
                    && NetHelper.CheckForInternetConnection())
                {
                    SyncBoxChanges();
                }
            }
            catch (Exception ex)
            {
                Logger.GetInstance().WriteErrorLog(ex, "DBManger-->RegisterBoxChange " + ex.Message);
            }
        }

        private void SendBoxesToReturn()
        {
            // Without connectivity, nothing is sent and the boxes keep BRINGBACK = 1.
            // HasBoxPendingToReturn will then report them as pending.
            if (NetHelper.GetAndCheckSignalStrength()
                && NetHelper.CheckForInternetConnection())
            {
                try
                {
                    // The ids are read before syncing, so the call to ReturnBoxes covers exactly
                    // the boxes marked at this moment. Pending box and card changes are pushed
                    // before the boxes are reported.
                    int[] boxesToReturn = DBManager.GetInstance().GetIdsOfBoxesToReturn();
                    SyncBoxChanges();
                    SyncBoxCardChanges();
                    // The local card links and box rows are deleted only after ReturnBoxes returns
                    // without throwing. If it throws, the exception is logged and the boxes stay
                    // marked for a later attempt.
                    NetHelper.WebService.ReturnBoxes(boxesToReturn, Validador.CurrentStaff.Id, DeviceInfo.GetInstance());
                    DeleteCardsInBoxInBoxes(boxesToReturn);
                    DeleteBoxCheckedAsToReturn();
                }
                catch (Exception e)
                {
                    Logger.GetInstance().WriteErrorLog(e, "DBManger-->SendBoxesToReturn");
                }
            }
        }

        public List<string> GetAllBoxesByZonesName(String[] zonesName)
        {
            List<string> listBoxesName = new List<string>();
            string zoneNameFilter = "";
            // Each name is quoted with its single quotes doubled, and a null becomes ''. For
            // example, Z1 and Z2 build 'Z1' ,'Z2' , before the last character is cut.
            foreach (String zoneName in zonesName)
            {
                zoneNameFilter += "'" + (zoneName ?? "").Replace("'", "''") + "' ,";
            }
            // Cuts only the final comma, so Z1 and Z2 give 'Z1' ,'Z2' with a trailing space that
            // SQL ignores. An empty array leaves an empty string, and Substring with length -1
            // throws.
            zoneNameFilter = zoneNameFilter.Substring(0,zoneNameFilter.Length - 1);

            // The LEFT JOIN against distinct box ids keeps one row per box and does not filter any
            // out. Only boxes not marked for return in the listed zones are returned, across all
            // plants.
            string query = "SELECT name FROM Box B " +
                          "LEFT JOIN ( SELECT DISTINCT boxId FROM CardsInBox) CB ON B.id = CB.boxId " +
                          "WHERE B.BRINGBACK = 0 and B.zonename in (" + zoneNameFilter + ")";

            SqlCeDataReader reader = m_dbConnection.consultar(query);
            if (reader != null)
            {
                while (reader.Read())
                {
                    listBoxesName.Add(reader.GetString(0));
                }
                reader.Close();
                reader.Dispose();
            }

            return listBoxesName;
        }

        /// <summary>
        /// This method is for when the user want to set all the stored boxes to be returned to the server
        /// </summary>
        public bool SetAllBoxesToReturn()
        {

            // Marks every box in every plant, with no plant filter, and then tries to send them
            // before resending the card count. It returns false only when an exception reaches
            // this catch. Errors logged inside SendBoxesToReturn's own try block still lead to
            // true.
            try
            {
                lock (LOCK_BOXRETURN)
                {
                    SqlCeCommand command = m_dbConnection.CreateCommand();
                    command.CommandText = "UPDATE BOX SET BRINGBACK = 1";
                    m_dbConnection.ExecuteNonQuery(ref command);
                    command.Dispose();
                    SendBoxesToReturn();
                    SendEventCount(NumberOfCards());
                }
            }
            catch (Exception ex)
            {
                Logger.GetInstance().WriteErrorLog(ex, "Error in DBManager. SetAllBoxesToReturn:");
                return false;
            }

            return true;
        }

        public PDABox[] GetAllBoxesInCards()
        {
            List<PDABox> boxesWithCardsToRecover = new List<PDABox>();

            // Loading the cards to be recovered
            string select = "SELECT DISTINCT ID, NAME, PLANTID, ZONENAME FROM BOX B " +
                            "INNER JOIN CARD C ON (B.ID = C.BOXID) WHERE B.plantId = " + Validador.CurrentPlant.Id;

            SqlCeDataReader reader = m_dbConnection.consultar(select);
            if (reader != null)
            {
                while (reader.Read())
                {
                    PDABox box = new PDABox();
                    box.Id = reader.GetInt32(0);
                    box.Name = reader.GetString(1);
                    box.PlantId = reader.GetInt32(2);
                    box.ZoneName = reader.GetString(3);
                    boxesWithCardsToRecover.Add(box);
                }
                reader.Close();
                reader.Dispose();
            }

            return boxesWithCardsToRecover.ToArray();
        }

        public bool HasBoxChangesPendingToSync()
        {
            // True when any box open or close change has not yet been cleared from BOXCHANGES.
            return ExecuteScalar("SELECT COUNT(1) FROM BOXCHANGES") > 0;
        }

        private PDABoxChanges[] GetAllBoxChanges()
        {
            List<PDABoxChanges> boxChangesList = new List<PDABoxChanges>();
            PDABoxChanges boxChanges;

            // There is no ORDER BY, so rows come back in whatever order the engine returns them.
            // The reads at ordinals 0 to 3 follow the SELECT column order.
            SqlCeDataReader reader = m_dbConnection.consultar("SELECT BOXID, ACTIONDATE, STAFFID, [OPEN] FROM BOXCHANGES");

            if (reader != null)
            {
                while (reader.Read())
                {
                    boxChanges = new PDABoxChanges();
                    boxChanges.BoxId = reader.GetInt32(0);
                    boxChanges.ActionDate = reader.GetDateTime(1);
                    boxChanges.StaffId = reader.GetInt64(2);
                    boxChanges.Open = reader.GetBoolean(3);
                    boxChangesList.Add(boxChanges);
                }
                reader.Close();
                reader.Dispose();
            }

            // Yields an empty array both when the table is empty and when consultar gives no
            // reader.
            return boxChangesList.ToArray();
        }

        private void DeleteAllBoxChanges()
        {
            // Removes every pending box change, whatever its box or staff member, and discards the
            // boolean returned by borrar.
            m_dbConnection.borrar("DELETE FROM BOXCHANGES");
        }

    }
}
