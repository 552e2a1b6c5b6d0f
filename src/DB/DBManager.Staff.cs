/*
 * Local SQL Server CE persistence for people and their related data: staff rows with their plant
 * access and training rows, petitioners, supply types, cards recovered on the device, and the last
 * view used on a plant. Most writes build a parameterized SqlCeCommand once, prepare it, and reuse
 * it for every row by only changing parameter values. Staff records are saved as a parent row plus
 * child rows in TRAINING and STAFFACCESS, and the reads rebuild the same shape. Recovered cards
 * are queued in a local table, uploaded in one batch through the web service when signal and
 * internet checks pass, and deleted only after a successful upload. Both steps take
 * LOCK_RECOVEREDCARDS, so a card cannot be added between the upload and the delete.
 */
using System.Data.Common;
using System.Data;
using System.Collections.Generic;
using System.Collections;
using System.Data.SqlServerCe;
using System;
using System.Windows.Forms;
using SICRET_PDA.Constants;
using SICRET_PDA.Logic;
using SICRET_PDA.SicretPDAWS;
using OpenNETCF.Net.NetworkInformation;
using OpenNETCF.Net;

namespace SICRET_PDA.DB
{
    public partial class DBManager
    {
        /// <summary>
        /// Stores the numeric value of Validador.CurrentView in the row of Validador.CurrentPlant,
        /// so the plant row remembers the last view used; any failure, including a missing current
        /// plant, is logged and not rethrown.
        /// </summary>
        public void SetLastAppViewOnPlant()
        {
            try
            {
                m_dbConnection.actualizar("UPDATE PLANT SET lastAppView = " + (int)Validador.CurrentView + " WHERE PLANTID = " + Validador.CurrentPlant.Id);
            }
            catch (Exception ex)
            {
                Logger.GetInstance().WriteErrorLog("Error in SetLastAppViewOnPlant --> " + ex.Message);
            }
        }

        /// <summary>
        /// Upserts petitioners keyed by plate number: plates already in the table get their company
        /// updated, and the rest are inserted. The array must not be null; an empty array touches
        /// nothing.
        /// </summary>
        public void SavePetitioners(PDARequester[] staff)
        {
            if (staff.Length > 0)
            {
                // The insert and update commands are each built and prepared once, then reused for
                // every element of the array by overwriting Parameters[0] and Parameters[1].
                SqlCeCommand insertCommand = m_dbConnection.CreateCommand();
                insertCommand.CommandText = "INSERT INTO Petitioner (companyId, plateNumber) VALUES (@companyid, @platenumber)";
                SqlCeParameter sqlparam = null;
                sqlparam = new SqlCeParameter("@companyid", SqlDbType.BigInt);
                insertCommand.Parameters.Add(sqlparam);
                sqlparam = new SqlCeParameter("@platenumber", SqlDbType.NVarChar, 15);
                insertCommand.Parameters.Add(sqlparam);
                insertCommand.Prepare();

                SqlCeCommand updateCommand = m_dbConnection.CreateCommand();
                updateCommand.CommandText = "UPDATE Petitioner set companyId = @companyid WHERE plateNumber = @platenumber";
                
                sqlparam = new SqlCeParameter("@companyid", SqlDbType.BigInt);
                updateCommand.Parameters.Add(sqlparam);
                sqlparam = new SqlCeParameter("@platenumber", SqlDbType.NVarChar, 15);
                updateCommand.Parameters.Add(sqlparam);
                updateCommand.Prepare();

                // Only the keys matter here, as a lookup set of plate numbers already stored; the
                // bool value is never read.
                SortedList<string, bool> currPetitioners = new SortedList<string, bool>();
                SqlCeDataReader petitionersReader = m_dbConnection.consultar("SELECT plateNumber from Petitioner");
                if (petitionersReader != null)
                {
                    while (petitionersReader.Read())
                    {
                        // SortedList.Add throws ArgumentException on a repeated key, so the plate
                        // numbers read from Petitioner are expected to be distinct.
                        currPetitioners.Add(petitionersReader.GetString(0), false);
                    }
                    petitionersReader.Close();
                    petitionersReader.Dispose();
                }

                for (int i = 0; i < staff.Length; ++i)
                {
                    // Example: the table holds plates A and B and staff has B and C. B matches and
                    // runs the UPDATE with its company, while C is not found and is INSERTed,
                    // leaving A untouched.
                    if (currPetitioners.ContainsKey(staff[i].PlateNumber))
                    {
                        updateCommand.Parameters[0].Value = staff[i].Company;
                        updateCommand.Parameters[1].Value = staff[i].PlateNumber;

                        m_dbConnection.ExecuteNonQuery(ref updateCommand);
                    }
                    else
                    {
                        insertCommand.Parameters[0].Value = staff[i].Company;
                        insertCommand.Parameters[1].Value = staff[i].PlateNumber;

                        m_dbConnection.ExecuteNonQuery(ref insertCommand);
                    }
                }

                insertCommand.Dispose();
                updateCommand.Dispose();
            }
        }

        /// <summary>
        /// Inserts every element as a new Petitioner row. Unlike SavePetitioners, it does not look
        /// up existing plate numbers first. An empty array inserts nothing and still returns true.
        /// </summary>
        public bool InsertPetitioners(PDARequester[] staff)
        {
            bool result = true;

            if (staff.Length > 0)
            {
                SqlCeCommand sqlcmd = m_dbConnection.CreateCommand();
                sqlcmd.CommandText = "INSERT INTO Petitioner (companyId, plateNumber) VALUES (@companyid, @platenumber)";
                SqlCeParameter sqlparam = null;
                sqlparam = new SqlCeParameter("@companyid", SqlDbType.BigInt);
                sqlcmd.Parameters.Add(sqlparam);
                sqlparam = new SqlCeParameter("@platenumber", SqlDbType.NVarChar, 15);
                sqlcmd.Parameters.Add(sqlparam);
                sqlcmd.Prepare();

                for (int i = 0; i < staff.Length; ++i)
                {
                    sqlcmd.Parameters[0].Value = staff[i].Company;
                    sqlcmd.Parameters[1].Value = staff[i].PlateNumber;

                    m_dbConnection.ExecuteNonQuery(ref sqlcmd);
                }
                sqlcmd.Dispose();
            }

            return result;
        }

        /// <summary>
        /// Clears the whole Petitioner table and returns the outcome reported by borrar.
        /// </summary>
        public bool DeleteAllPetitioners()
        {
            return m_dbConnection.borrar("DELETE FROM PETITIONER");
        }
        /// <summary>
        /// Queues a card code as recovered, stamped with the device's current local time, the
        /// current staff id and the current plant id, then immediately tries to upload the queue.
        /// Validador.CurrentStaff and CurrentPlant must be set; otherwise the exception is caught
        /// and logged and no row is stored.
        /// </summary>
        public void RecoverCard(string cardCode)
        {
            try
            {
                // The same lock is taken again inside SyncRecoveredCards through
                // TryToSyncRecoveredCards. C# Monitor locks are reentrant for the owning thread,
                // so this nested acquisition does not block.
                lock (LOCK_RECOVEREDCARDS)
                {
                    SqlCeCommand sqlcmd = m_dbConnection.CreateCommand();
                    sqlcmd.CommandText = "INSERT INTO RecoveredCards (code, date, staffId, plantId) VALUES (@code, @date, @staffid, @plantid)";
                    SqlCeParameter sqlparam = null;
                    sqlparam = new SqlCeParameter("@code", SqlDbType.NChar, 45);
                    sqlcmd.Parameters.Add(sqlparam);
                    sqlparam = new SqlCeParameter("@date", SqlDbType.DateTime);
                    sqlcmd.Parameters.Add(sqlparam);
                    sqlparam = new SqlCeParameter("@staffid", SqlDbType.BigInt);
                    sqlcmd.Parameters.Add(sqlparam);
                    sqlparam = new SqlCeParameter("@plantid", SqlDbType.Int);
                    sqlcmd.Parameters.Add(sqlparam);

                    sqlcmd.Parameters[0].Value = cardCode;
                    sqlcmd.Parameters[1].Value = DateTime.Now;
                    sqlcmd.Parameters[2].Value = Validador.CurrentStaff.Id;
                    sqlcmd.Parameters[3].Value = Validador.CurrentPlant.Id;
                    bool result = m_dbConnection.ExecuteNonQuery(ref sqlcmd);
                    sqlcmd.Dispose();
                    // The sync runs while the lock is still held, so the row just inserted is
                    // included in the batch that may be uploaded and deleted.
                    TryToSyncRecoveredCards();
                }
            }
            catch (Exception ex)
            {
                Logger.GetInstance().WriteErrorLog(ex, "DBManger-->RecoverCard " + ex.Message);
            }
        }

        /// <summary>
        /// Attempts an upload only when both network checks succeed. The &amp;&amp; short-circuits,
        /// so the internet check is skipped when the signal check fails. Errors are logged and
        /// swallowed, so a failed sync never breaks the card insert that triggered it.
        /// </summary>
        private void TryToSyncRecoveredCards()
        {
            try
            {
                if (NetHelper.GetAndCheckSignalStrength() && NetHelper.CheckForInternetConnection())
                {
                    SyncRecoveredCards();
                }
            }
            catch (Exception ex)
            {
                Logger.GetInstance().WriteErrorLog(ex, "DBManger-->TryToSyncRecoveredCards " + ex.Message);
            }
        }

        /// <summary>
        /// Any row in RecoveredCards means work is pending, because rows are deleted only after a
        /// successful upload.
        /// </summary>
        public bool HasRecoveredCardsPendingToSync()
        {
            return ExecuteScalar("SELECT COUNT(1) FROM RecoveredCards") > 0;
        }

        /// <summary>
        /// Reads every queued recovered card into PDARecoveredCard objects. The column order of the
        /// SELECT must match the ordinal reads: code, date, staffId, plantId. A null reader yields
        /// an empty array.
        /// </summary>
        private PDARecoveredCard[] GetAllRecoveredCards()
        {
            List<PDARecoveredCard> recoveredCards = new List<PDARecoveredCard>();
            PDARecoveredCard recoveredCard;
            SqlCeDataReader cardsReader = m_dbConnection.consultar("SELECT code, date, staffId, plantId FROM RecoveredCards");
            if (cardsReader != null)
            {
                while (cardsReader.Read())
                {
                    recoveredCard = new PDARecoveredCard();
                    recoveredCard.Code = cardsReader.GetString(0);
                    recoveredCard.Date = cardsReader.GetDateTime(1);
                    recoveredCard.StaffId = cardsReader.GetInt64(2);
                    recoveredCard.PlantId = cardsReader.GetInt32(3);
                    recoveredCards.Add(recoveredCard);
                }
                cardsReader.Close();
                cardsReader.Dispose();
            }
            return recoveredCards.ToArray();
        }

        private void DeleteAllRecoveredCards()
        {
            m_dbConnection.borrar("DELETE FROM RecoveredCards");
        }

        /// <summary>
        /// Uploads all queued recovered cards in one RegisterRecoveredCards call, then clears the
        /// table. Holding LOCK_RECOVEREDCARDS across read, upload and delete stops RecoverCard from
        /// inserting a card that would be deleted without having been sent.
        /// </summary>
        public void SyncRecoveredCards()
        {
            try
            {
                lock (LOCK_RECOVEREDCARDS)
                {
                    if (HasRecoveredCardsPendingToSync())
                    {
                        // This flag separates a failed web service call from success. When the
                        // call throws, the rows stay in the table and are sent again on the next
                        // sync instead of being lost.
                        bool exception = false;
                        try
                        {
                            NetHelper.WebService.RegisterRecoveredCards(this.GetAllRecoveredCards(), DeviceInfo.GetInstance());
                        }
                        catch (Exception ex)
                        {
                            Logger.GetInstance().WriteErrorLog(ex, "DBManger-->SyncRecoveredCards");
                            exception = true;
                        }
                        if (!exception)
                        {
                            this.DeleteAllRecoveredCards();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.GetInstance().WriteErrorLog(ex, "DBManger-->SyncRecoveredCards");
            }
        }

        /// <summary>
        /// Sets the lastMode column of one staff row to the integer value of the given view. It
        /// returns false when ExecuteNonQuery reports failure. An exception is only logged, and the
        /// method still returns true in that case.
        /// </summary>
        public bool UpdateStaffLastMode(long id, ApplicationViews newMode)
        {
            bool result = true;

            try
            {
                SqlCeCommand sqlcmd = m_dbConnection.CreateCommand();
                sqlcmd.CommandText = "UPDATE STAFF SET lastMode = @lastmode where staffId = @staffid";
                SqlCeParameter sqlparam = null;
                sqlparam = new SqlCeParameter("@staffid", SqlDbType.Int);
                sqlcmd.Parameters.Add(sqlparam);
                sqlparam = new SqlCeParameter("@lastmode", SqlDbType.Int);
                sqlcmd.Parameters.Add(sqlparam);
                sqlcmd.Prepare();

                sqlcmd.Parameters[0].Value = id;
                sqlcmd.Parameters[1].Value = (int)newMode;
                if (!m_dbConnection.ExecuteNonQuery(ref sqlcmd))
                {
                    result = false;
                }

                sqlcmd.Dispose();
            }
            catch (Exception ex)
            {
                Logger.GetInstance().WriteErrorLog("Error in UpdateStaffLastMode--> " + ex.Message);
            }

            return result;
        }

        /// <summary>
        /// True only when exactly one STAFF row has this plate number, so zero or several matches
        /// both give false. A null plate number is searched as an empty string.
        /// </summary>
        public bool ExistsStaff(string plateNumber)
        {
            SqlCeCommand sqlcmd = m_dbConnection.CreateCommand();
            sqlcmd.CommandText = "SELECT COUNT(*) FROM STAFF WHERE PLATENUMBER = @platenumber";
            sqlcmd.Parameters.Add("@platenumber", SqlDbType.NVarChar).Value = plateNumber ?? string.Empty;
            return (int)(sqlcmd.ExecuteScalar()) == 1;
        }

        /// <summary>
        /// True when at least one Card row names this plate number as requester. A null plate
        /// number is searched as an empty string.
        /// </summary>
        public bool ExistsStaffWithRequests(string plateNumber)
        {
            SqlCeCommand sqlcmd = m_dbConnection.CreateCommand();
            sqlcmd.CommandText = "SELECT COUNT(*) FROM Card WHERE requester = @requester";
            sqlcmd.Parameters.Add("@requester", SqlDbType.NVarChar).Value = plateNumber ?? string.Empty;
            return (int)(sqlcmd.ExecuteScalar()) > 0;
        }

        /// <summary>
        /// Loads the first STAFF row with this plate number, plus its access and training rows, or
        /// returns null when no row is found or the reader is null.
        /// </summary>
        public PDAStaff GetStaffByPlateNumber(string plateNumber)
        {
            // The plate number is placed inside a SQL string literal, so each single quote is
            // doubled to keep the literal intact. For example, O'NEIL becomes 'O''NEIL'.
            SqlCeDataReader staffReader = m_dbConnection.consultar("SELECT NAME, PASSWORD, STAFFID, DEFAULTPLANT, PLATENUMBER, LASTMODE FROM STAFF WHERE PLATENUMBER = '" + (plateNumber ?? string.Empty).Replace("'", "''") + "'");
            if (staffReader != null && staffReader.Read())
            {
                PDAStaff staff = new PDAStaff()
                {
                    Name = staffReader.GetString(0),
                    Password = staffReader.IsDBNull(1) ? null : staffReader.GetString(1),
                    Id = staffReader.GetInt64(2),
                    DefaultPlant = staffReader.IsDBNull(3) ? null : (int?)staffReader.GetInt32(3),
                    PlateNumber = staffReader.GetString(4),
                    LastMode = staffReader.GetInt32(5)
                };
                staffReader.Dispose();
                staffReader.Close();

                // The child lists are loaded with separate queries after the staff reader has been
                // released, keyed by the id read from the row.
                staff.Access = GetAllAccessByStaffId(staff.Id);
                staff.Training = GetAllTrainingsByStaffId(staff.Id);
                return staff;
            }
            return null;
        }

        /// <summary>
        /// Same row mapping as GetStaffByPlateNumber, but looked up by staff id. The child lists
        /// are loaded with the id that was passed in.
        /// </summary>
        public PDAStaff GetStaffById(long staffId)
        {
            SqlCeDataReader staffReader = m_dbConnection.consultar("SELECT NAME, PASSWORD, STAFFID, DEFAULTPLANT, PLATENUMBER, LASTMODE FROM STAFF WHERE STAFFID = " + staffId);
            if (staffReader != null && staffReader.Read())
            {
                PDAStaff staff = new PDAStaff()
                {
                    Name = staffReader.GetString(0),
                    Password = staffReader.IsDBNull(1) ? null : staffReader.GetString(1),
                    Id = staffReader.GetInt64(2),
                    DefaultPlant = staffReader.IsDBNull(3) ? null : (int?)staffReader.GetInt32(3),
                    PlateNumber = staffReader.GetString(4),
                    LastMode = staffReader.GetInt32(5)
                };
                staffReader.Dispose();
                staffReader.Close();

                staff.Access = GetAllAccessByStaffId(staffId);
                staff.Training = GetAllTrainingsByStaffId(staffId);
                return staff;
            }
            return null;
        }

        /// <summary>
        /// Rewrites an existing staff row and replaces all of its child rows. It first deletes the
        /// staff member's TRAINING and STAFFACCESS rows, then runs the UPDATE, and reinserts the
        /// children from staff.Access and staff.Training only after the UPDATE succeeds. Both
        /// arrays must be non-null. A null staff returns true without doing anything.
        /// </summary>
        public bool UpdateStaff(PDAStaff staff, bool savePassword, bool saveLastMode)
        {
            bool result = true;

            if (staff != null)
            {
                //Primero borramos todos los entrenamientos y los accesos si hubieran
                if (!DeleteAllTraingsAndAccess(staff.Id))
                {
                    // If either child delete fails, nothing else is written and false is returned.
                    return false;
                }

                SqlCeCommand sqlcmd = m_dbConnection.CreateCommand();
                // Password and lastMode are added to the SET list only when their flags are set,
                // so a false flag leaves the stored column value unchanged rather than overwriting
                // it.
                sqlcmd.CommandText = "UPDATE STAFF SET name = @name, " + (savePassword ? "password = @password," : "") + 
                                    (saveLastMode ? "lastmode = @lastmode," : "") + 
                                    " defaultPlant = @defaultplant, plateNumber = @platenumber  where staffId = @staffid";
                SqlCeParameter sqlparam = null;
                sqlparam = new SqlCeParameter("@name", SqlDbType.NVarChar, 50);
                sqlcmd.Parameters.Add(sqlparam);
                sqlparam = new SqlCeParameter("@staffid", SqlDbType.Int);
                sqlcmd.Parameters.Add(sqlparam);
                sqlparam = new SqlCeParameter("@defaultplant", SqlDbType.Int);
                sqlcmd.Parameters.Add(sqlparam);
                sqlparam = new SqlCeParameter("@platenumber", SqlDbType.NVarChar, 15);
                sqlcmd.Parameters.Add(sqlparam);
                // The four fixed parameters sit at indices 0 to 3. numParameters starts at 4 and
                // serves as the next free index for the optional parameters, which are appended in
                // the order lastMode, then password.
                int numParameters = sqlcmd.Parameters.Count;

                if (saveLastMode)
                {
                    sqlparam = new SqlCeParameter("@lastmode", SqlDbType.Int);
                    sqlcmd.Parameters.Add(sqlparam);
                }
                if (savePassword)
                {
                    sqlparam = new SqlCeParameter("@password", SqlDbType.NChar, 32);
                    sqlcmd.Parameters.Add(sqlparam);
                }
                sqlcmd.Prepare();

                sqlcmd.Parameters[0].Value = staff.Name;
                sqlcmd.Parameters[1].Value = staff.Id;
                if (staff.DefaultPlant.HasValue)
                {
                    sqlcmd.Parameters[2].Value = staff.DefaultPlant.Value;
                }
                else
                {
                    sqlcmd.Parameters[2].Value = DBNull.Value;
                }
                sqlcmd.Parameters[3].Value = staff.PlateNumber;
                if (saveLastMode)
                {
                    // Example: with both flags true, lastMode goes to index 4 and password to
                    // index 5. With only savePassword true, password goes to index 4. The values
                    // must be assigned in the same order the parameters were added above.
                    sqlcmd.Parameters[numParameters].Value = staff.LastMode;
                    numParameters++;
                }
                if (savePassword)
                {
                    // A null password is written as DBNull so the column is cleared instead of
                    // failing the typed parameter.
                    sqlcmd.Parameters[numParameters].Value = (staff.Password != null ? (object)staff.Password : DBNull.Value);
                    numParameters++;
                }

                if (!m_dbConnection.ExecuteNonQuery(ref sqlcmd))
                {
                    result = false;
                }
                else
                {
                    InsertStaffAccess(staff.Access, staff.Id);
                    InsertTrainings(staff.Training, staff.Id);
                }
                sqlcmd.Dispose();
            }

            return result;
        }

        /// <summary>
        /// Inserts a new staff row and, when the insert succeeds, its access and training rows.
        /// Unlike UpdateStaff, password and lastMode columns are always written. When their flag is
        /// false they get NULL and 0 respectively. staff.Access and staff.Training must be
        /// non-null.
        /// </summary>
        public bool InsertStaff(PDAStaff staff, bool savePassword, bool saveLastMode)
        {
            bool result = true;

            if (staff != null)
            {
                SqlCeCommand sqlcmd = m_dbConnection.CreateCommand();
                sqlcmd.CommandText = @"INSERT INTO STAFF (name, password, staffId, 
            defaultPlant, plateNumber, lastMode) VALUES (@name, @password, @staffid, @defaultplant, @platenumber, @lastmode)";
                SqlCeParameter sqlparam = null;
                sqlparam = new SqlCeParameter("@name", SqlDbType.NVarChar, 50);
                sqlcmd.Parameters.Add(sqlparam);
                sqlparam = new SqlCeParameter("@password", SqlDbType.NChar, 32);
                sqlcmd.Parameters.Add(sqlparam);
                sqlparam = new SqlCeParameter("@staffid", SqlDbType.Int);
                sqlcmd.Parameters.Add(sqlparam);
                sqlparam = new SqlCeParameter("@defaultplant", SqlDbType.Int);
                sqlcmd.Parameters.Add(sqlparam);
                sqlparam = new SqlCeParameter("@platenumber", SqlDbType.NVarChar, 15);
                sqlcmd.Parameters.Add(sqlparam);
                sqlparam = new SqlCeParameter("@lastmode", SqlDbType.Int);
                sqlcmd.Parameters.Add(sqlparam);
                sqlcmd.Prepare();

                sqlcmd.Parameters[0].Value = staff.Name;
                // The password is stored only when it is non-null and savePassword is true;
                // otherwise the column gets NULL.
                sqlcmd.Parameters[1].Value = (staff.Password != null && savePassword != false) ? (object)staff.Password : DBNull.Value;
                sqlcmd.Parameters[2].Value = staff.Id;
                if (staff.DefaultPlant.HasValue)
                {
                    sqlcmd.Parameters[3].Value = staff.DefaultPlant.Value;
                }
                else
                {
                    sqlcmd.Parameters[3].Value = DBNull.Value;
                }
                sqlcmd.Parameters[4].Value = staff.PlateNumber;
                sqlcmd.Parameters[5].Value = (saveLastMode ? staff.LastMode : 0);
                if (!m_dbConnection.ExecuteNonQuery(ref sqlcmd))
                {
                    result = false;
                }

                sqlcmd.Dispose();

                if (result)
                {
                    InsertStaffAccess(staff.Access, staff.Id);
                    InsertTrainings(staff.Training, staff.Id);
                }
            }

            return result;
        }

        /// <summary>
        /// Chooses update or insert by counting STAFF rows with this staff id. A count of exactly 1
        /// updates, and any other count inserts. The boolean results of UpdateStaff and InsertStaff
        /// are not returned to the caller.
        /// </summary>
        public void SaveStaff(PDAStaff staff, bool savePassword, bool saveLastMode)
        {
            if (staff != null)
            {
                if (ExecuteScalar("SELECT COUNT(*) FROM STAFF WHERE staffId = " + staff.Id) == 1)
                {
                    UpdateStaff(staff, savePassword, saveLastMode);
                }
                else
                {
                    InsertStaff(staff, savePassword, saveLastMode);
                }
            }
        }

        /// <summary>
        /// Clears the whole STAFF table. The TRAINING and STAFFACCESS rows are not touched here.
        /// </summary>
        public bool DeleteAllStaffs()
        {
            return m_dbConnection.borrar("DELETE FROM STAFF");
        }

        /// <summary>
        /// The second delete runs only when the first succeeds, because &amp;&amp; short-circuits.
        /// The result is true only if both deletes report success.
        /// </summary>
        private bool DeleteAllTraingsAndAccess(long staffId)
        {
            return m_dbConnection.borrar("DELETE FROM TRAINING WHERE EMPLOYEEID = " + staffId) &&
            m_dbConnection.borrar("DELETE FROM STAFFACCESS WHERE USERID = " + staffId);
        }

        /// <summary>
        /// Same test as ExistsStaffWithRequests, at least one Card row with this requester, but
        /// built with an escaped string literal and evaluated through ExecuteScalar.
        /// </summary>
        public bool IsRequester(string plateNumber)
        {
            return ExecuteScalar("SELECT COUNT(*) FROM Card WHERE REQUESTER = '" + (plateNumber ?? string.Empty).Replace("'", "''") + "'") >= 1;
        }

        /// <summary>
        /// Builds the training list for one staff member from TRAINING rows. Only the training id
        /// and the supply kind, read into SupplyType, are copied. No rows gives an empty array.
        /// </summary>
        private PDATraining[] GetAllTrainingsByStaffId(long staffId)
        {
            List<PDATraining> trainings = new List<PDATraining>();
            PDATraining training;
            SqlCeDataReader trainingsReader = m_dbConnection.consultar("SELECT TRAININGID, EMPLOYEEID, SUPPLYKINDID FROM TRAINING WHERE EMPLOYEEID = " + staffId);
            while (trainingsReader.Read())
            {
                training = new PDATraining();
                training.Id = trainingsReader.GetInt64(0);
                training.SupplyType = trainingsReader.GetInt32(2);
                trainings.Add(training);
            }
            training = null;
            trainingsReader.Dispose();
            trainingsReader.Close();
            return trainings.ToArray();
        }

        /// <summary>
        /// Inserts one TRAINING row per element, each with the given staffId as employeeId. Each
        /// failed row sets the result to false, but the loop keeps inserting the remaining rows. An
        /// empty array returns true.
        /// </summary>
        private bool InsertTrainings(PDATraining[] trainings, long staffId)
        {
            bool result = true;
            if (trainings.Length > 0)
            {
                SqlCeCommand sqlcmd = m_dbConnection.CreateCommand();
                sqlcmd.CommandText = "INSERT INTO TRAINING (trainingId, employeeId, supplyKindId) VALUES (@trainingid, @employeeid, @supplykindid)";
                SqlCeParameter sqlparam = null;
                sqlparam = new SqlCeParameter("@trainingid", SqlDbType.BigInt);
                sqlcmd.Parameters.Add(sqlparam);
                sqlparam = new SqlCeParameter("@employeeid", SqlDbType.BigInt);
                sqlcmd.Parameters.Add(sqlparam);
                sqlparam = new SqlCeParameter("@supplykindid", SqlDbType.Int);
                sqlcmd.Parameters.Add(sqlparam);
                sqlcmd.Prepare();

                for (int i = 0; i < trainings.Length; ++i)
                {
                    sqlcmd.Parameters[0].Value = trainings[i].Id;
                    sqlcmd.Parameters[1].Value = staffId;
                    sqlcmd.Parameters[2].Value = trainings[i].SupplyType;

                    if (!m_dbConnection.ExecuteNonQuery(ref sqlcmd))
                    {
                        result = false;
                    }
                }

                sqlcmd.Dispose();
            }
            return result;
        }

        /// <summary>
        /// Builds the plant access list for one staff member. SECTIONSWITCHVIEWSPDA is stored as an
        /// integer, and only the value 1 maps to true.
        /// </summary>
        public PDAStaffAccess[] GetAllAccessByStaffId(long staffId)
        {
            List<PDAStaffAccess> access = new List<PDAStaffAccess>();
            PDAStaffAccess staffAccess;
            SqlCeDataReader staffDataReader = m_dbConnection.consultar("SELECT USERID, PLANTID, USERTYPEID, SECTIONSWITCHVIEWSPDA FROM STAFFACCESS WHERE USERID = " + staffId);
            while (staffDataReader.Read())
            {
                staffAccess = new PDAStaffAccess();
                staffAccess.PlantId = staffDataReader.GetInt32(1);
                staffAccess.UserTypeId = staffDataReader.GetInt32(2);
                staffAccess.SectionSwitchViewsPDA = (staffDataReader.GetInt32(3) == 1 ? true : false);
                access.Add(staffAccess);
            }
            staffAccess = null;
            staffDataReader.Dispose();
            staffDataReader.Close();
            return access.ToArray();
        }

        /// <summary>
        /// Writes one STAFFACCESS row per element for the given staffId, storing the
        /// SectionSwitchViewsPDA flag as 1 or 0 so GetAllAccessByStaffId reads it back unchanged. A
        /// failed row sets the result to false but does not stop the loop.
        /// </summary>
        private bool InsertStaffAccess(PDAStaffAccess[] access, long staffId)
        {
            bool result = true;
            if (access.Length > 0)
            {
                SqlCeCommand sqlcmd = m_dbConnection.CreateCommand();
                sqlcmd.CommandText = "INSERT INTO STAFFACCESS (userId, plantId, userTypeId, sectionSwitchViewsPDA) VALUES (@userid, @plantid, @usertypeid, @sectionswitchviewspda)";
                SqlCeParameter sqlparam = null;
                sqlparam = new SqlCeParameter("@userid", SqlDbType.BigInt);
                sqlcmd.Parameters.Add(sqlparam);
                sqlparam = new SqlCeParameter("@plantid", SqlDbType.Int);
                sqlcmd.Parameters.Add(sqlparam);
                sqlparam = new SqlCeParameter("@usertypeid", SqlDbType.Int);
                sqlcmd.Parameters.Add(sqlparam);
                sqlparam = new SqlCeParameter("@sectionswitchviewspda", SqlDbType.Int);
                sqlcmd.Parameters.Add(sqlparam);
                sqlcmd.Prepare();

                for (int i = 0; i < access.Length; ++i)
                {
                    sqlcmd.Parameters[0].Value = staffId;
                    sqlcmd.Parameters[1].Value = access[i].PlantId;
                    sqlcmd.Parameters[2].Value = access[i].UserTypeId;
                    sqlcmd.Parameters[3].Value = (access[i].SectionSwitchViewsPDA ? 1 : 0);

                    if (!m_dbConnection.ExecuteNonQuery(ref sqlcmd))
                    {
                        result = false;
                    }
                }

                sqlcmd.Dispose();
            }
            return result;
        }

        /// <summary>
        /// Makes SUPPLYTYPE match newSupplies by id: matching rows get the new name, rows whose id
        /// is absent are deleted, and unmatched new entries are inserted. Afterwards NotifySync is
        /// raised for the SUPPLYTYPE master table. A null or empty list returns false and leaves
        /// the table unchanged, so an empty list never wipes it.
        /// </summary>
        public bool SaveSupplyTypes(PDASupplyType[] newSupplies)
        {
            if (newSupplies == null || newSupplies.Length == 0)
            {
                return false;
            }
            bool result = true;

            SqlCeCommand insertCommand = m_dbConnection.CreateCommand();
            insertCommand.CommandText = "INSERT INTO SUPPLYTYPE (name, supplyTypeId) VALUES (@name, @supplytypeid)";
            SqlCeParameter sqlparam = null;
            sqlparam = new SqlCeParameter("@supplytypeid", SqlDbType.Int);
            insertCommand.Parameters.Add(sqlparam);
            sqlparam = new SqlCeParameter("@name", SqlDbType.NVarChar, 50);
            insertCommand.Parameters.Add(sqlparam);
            insertCommand.Prepare();

            SqlCeCommand updateCommand = m_dbConnection.CreateCommand();
            updateCommand.CommandText = @"UPDATE SUPPLYTYPE SET name = @name where supplyTypeId = @supplytypeid";
            sqlparam = new SqlCeParameter("@supplytypeid", SqlDbType.Int);
            updateCommand.Parameters.Add(sqlparam);
            sqlparam = new SqlCeParameter("@name", SqlDbType.NVarChar, 50);
            updateCommand.Parameters.Add(sqlparam);
            updateCommand.Prepare();

            // In the event that some supply types have been removed
            List<int> updatedSupplies = new List<int>();
            PDASupplyType[] currSupplies = GetAllSupplyTypes();
            bool updated;
            // Example: the table has ids 1 and 2 and newSupplies is [2, 3]. Id 1 has no match and
            // is deleted. Id 2 matches index 0 and is renamed, so 0 is recorded. In the insert
            // loop, only index 1, id 3, is inserted.
            for (int i = 0; i < currSupplies.Length; i++)
            {
                updated = false;
                for (int j = 0; j < newSupplies.Length; j++)
                {
                    //same supplyType, change the name
                    if (currSupplies[i].Id == newSupplies[j].Id)
                    {
                        updateCommand.Parameters[0].Value = newSupplies[j].Id;
                        updateCommand.Parameters[1].Value = newSupplies[j].Name;

                        if (!m_dbConnection.ExecuteNonQuery(ref updateCommand))
                        {
                            result = false;
                        }
                        // This stores the index in newSupplies, not the id, so the insert loop
                        // below can skip exactly the entries already applied as updates.
                        updatedSupplies.Add(j);
                        updated = true;
                        // Stops at the first new entry with the same id, so each current row is
                        // updated at most once.
                        break;
                    }
                }

                // Not in the new supplies, delete it
                if (!updated)
                {
                    // The result of this delete does not affect the returned value. Only failed
                    // updates and inserts make the method return false.
                    m_dbConnection.borrar("DELETE FROM SUPPLYTYPE WHERE supplyTypeId = " + currSupplies[i].Id);
                }
            }

            // Inserting new supply types
            for (int i = 0; i < newSupplies.Length; i++)
            {
                if (!updatedSupplies.Contains(i))
                {
                    insertCommand.Parameters[0].Value = newSupplies[i].Id;
                    insertCommand.Parameters[1].Value = newSupplies[i].Name;

                    if (!m_dbConnection.ExecuteNonQuery(ref insertCommand))
                    {
                        result = false;
                    }
                }
            }

            insertCommand.Dispose();
            updateCommand.Dispose();

            // Raised after every write path has run, including when some rows failed, so the
            // SUPPLYTYPE master table is flagged as changed even on a partial update.
            NotifySync(MasterTableType.SUPPLYTYPE);

            Control.ShowDebugMessage("Se ha actualizado el listado de tipos de suministro");

            return result;
        }
    }
}
