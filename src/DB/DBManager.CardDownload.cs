/*
 * Keeps the device's local SQL Server Compact card tables in step with data downloaded from, and
 * sent to, the web service. A download replaces cards by id: InsertCutPointCardDownload deletes
 * matching card rows in batches, saves cut points, companies and boxes, then inserts each card and
 * its cut and replenishment dependency rows through prepared commands. Reads go through ReadCards,
 * which maps columns by position, so every SELECT passed to it must list the Card columns in one
 * fixed order. The check methods turn those reads into small integer codes, and box-card status
 * changes are sent upstream under a lock and cleared only after the service accepts them.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlServerCe;
using System.Data.SqlTypes;
using SICRET_PDA.Logic;
using System.Text;
using System.Collections.Generic;
using SICRET_PDA.SicretPDAWS;

namespace SICRET_PDA.DB
{
    public partial class DBManager
    {
        #region Sync

        ///<summary> Syncs changes in local db and web service.
        ///Returns true if database and web service are synced or if
        ///there are no changes to sync.
        ///Also, returns false if sync failed.
        ///</summary>
        public bool SyncBoxCardChanges()
        {
            // Starts as true so that having no pending changes counts as a successful sync without
            // calling the service.
            bool result = true;
            try
            {
                // The lock is held across the check, the upload and the delete, so other code that
                // takes LOCK_BOXCARDCHANGES cannot add or remove changes between sending them and
                // deleting them.
                lock (LOCK_BOXCARDCHANGES)
                {
                    if (HasBoxCardChangesPendingToSync())
                    {
                        // The whole pending set goes in one call, together with the device info
                        // and the current staff. Local changes are deleted only when the service
                        // returns true, so a refusal leaves them queued for the next sync.
                        result = NetHelper.WebService.RegisterBoxCardStatusChanges(GetAllBoxCardChanges(), DeviceInfo.GetInstance(), Validador.CurrentStaff);
                        if (result)
                            DeleteAllBoxCardChanges();
                        else
                            result = false;
                    }
                }

            }
            catch (Exception ex)
            {
                // An exception from the query, the service call or the delete is logged and
                // becomes false. Changes stay stored if the delete was not reached.
                Logger.GetInstance().WriteErrorLog(ex, "DBManager-->SyncBoxCardChanges");
                result = false;
            }

            return result;
        }

        #endregion        

        /// <summary>
        /// Removes the CARDSINBOX rows for the given box ids in one statement. An empty array sends
        /// no statement, and errors are logged rather than thrown.
        /// </summary>
        private void DeleteCardsInBoxInBoxes(Int32[] boxIds)
        {
            try
            {
                if (boxIds.Length > 0)
                {
                    string query = "DELETE CARDSINBOX WHERE BOXID IN (";
                    int i;
                    foreach (int boxId in boxIds)
                    {
                        i = boxId;
                        query += i + ", ";
                    }

                    // Example: ids {4, 9} build "DELETE CARDSINBOX WHERE BOXID IN (4, 9, ".
                    // Removing the last two characters drops the trailing ", " and the ")" closes
                    // the list. The Length > 0 check stops this from cutting into the prefix.
                    query = query.Remove(query.Length - 2, 2) + ")";
                    m_dbConnection.borrar(query);
                }
            }
            catch (Exception ex)
            {
                Logger.GetInstance().WriteErrorLog(ex);
            }
        }

        /// <summary>
        /// Clears every CARDSINBOX row. Failures are only logged.
        /// </summary>
        private void DeleteAllCardsInBox()
        {
            try
            {
                m_dbConnection.borrar("DELETE CARDSINBOX");
            }
            catch (Exception ex)
            {
                Logger.GetInstance().WriteErrorLog(ex);
            }
        }

        /// <summary>
        /// Sets the cut operator to the current staff's plate number, and the cut requester to the
        /// current petitioner. It matches on code, so every row with that code is updated.
        /// </summary>
        public void UpdateCutPetitionerAndOperator(string cardCode)
        {
            // A null or empty PetitionerId writes SQL NULL instead of a quoted empty string.
            string whoWhoCut = (CodesManager.PetitionerId != null && CodesManager.PetitionerId.Length > 0) ? ("'" + EscapeSqlLiteral(CodesManager.PetitionerId) + "'") : "NULL";
            GetInstance().Update("UPDATE card SET cutRequester=" + whoWhoCut + ", cutOperator='" + Validador.CurrentStaff.PlateNumber +
                "' WHERE code='" + EscapeSqlLiteral(cardCode) + "'");
        }       

        /// <summary>
        /// Doubles single quotes so that a value can sit inside a '...' SQL literal. For example,
        /// it's becomes it''s. Null stays null, and string concatenation then adds it as nothing.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Returns false when any card insert fails or an exception is thrown. The outcome of the
        /// dependency inserts does not change the result.
        /// </summary>
        public bool InsertCutPointCardDownload(PDACutPointCardDownload downloadedInfo)
        {
            try
            {

                bool result = true;

                // With no cards, every delete and save below is skipped, including cut points,
                // companies and boxes, but the card count event is still sent.
                if (downloadedInfo.Cards.Length > 0)
                {

                    // Cortesias:
                    string q = "DELETE FROM CARD WHERE cardId IN (";
                    // Cards already stored under a downloaded id are deleted first, so the inserts
                    // below replace them instead of duplicating them.
                    int cardsToDeleteCount = 0;
                    for (int j = 0; j < downloadedInfo.Cards.Length; j++)
                    {
                        cardsToDeleteCount++;
                        q += downloadedInfo.Cards[j].Id + ", ";
                        // The counter is incremented before this test, so a batch is sent when it
                        // holds 201 ids. Example: 450 cards give batches of 201 and 201, and the
                        // leftover block below sends the last 48.
                        if (cardsToDeleteCount > 200) // Voy borrando de a 200
                        {
                            cardsToDeleteCount = 0;
                            // Drops the trailing ", " before closing the IN list.
                            q = q.Substring(0, q.Length - 2) + ")";
                            m_dbConnection.borrar(q);
                            q = "DELETE FROM CARD WHERE cardId IN (";
                        }
                    }
                    // si sobro algo
                    if (cardsToDeleteCount != 0)
                    {
                        // Sends the last partial batch. When the card count is an exact multiple
                        // of 201, the counter is zero here and nothing is sent.
                        q = q.Substring(0, q.Length - 2) + ")";
                        m_dbConnection.borrar(q);
                    }

                    // FIN Cortesias

                    SaveCutPoints(downloadedInfo.CutPoints);

                    // Companies and boxes, like the cut points above, are saved before any card
                    // row is inserted.
                    SaveCompanies(downloadedInfo.Companies);

                    SaveBoxes(downloadedInfo.Boxes);

                    // One command is reused for every card. Parameters are added in the same order
                    // as the VALUES list and set by index in the loop, so the Add order, the
                    // column list and indexes 0 to 27 must stay aligned.
                    SqlCeCommand cmd = m_dbConnection.CreateCommand();

                    cmd.CommandText = "INSERT INTO CARD (cardId, code, status, functionalLocation, \r\n" +
                        "requesterPlant, locationPlant, printed, authorized, cutOrder, replenishmentOrder, realStartDate, realEndDate,\r\n" +
                        "cutRequester, cutOperator, replenishmentOperator, requestedStartDate, company, cutPointId, \r\n" +
                        "requester, functionalLocationDescription, justReplenished, isGroupedIsolation, boxId, groundCard, sharedCards, alternativeCutPoint, " +
                        "isSubordinateGeneration, hasCutPointWithGrounds)\r\n" +
                        "VALUES (@cardid, @code, @status, @functionallocation, @requesterplant, @locationplant,\r\n" +
                        "@printed, @authorized, @cutorder, @replenishmentorder, @realstartdate, @realenddate, @cutrequester,\r\n" +
                        "@cutoperator, @replenishmentoperator, @requestedstartdate, @company, @cutpointid, @requester, \r\n" +
                        "@functionallocationdescription, @justreplenished, @isgroupedisolation, @boxid, @groundCard, @sharedCards, " +
                        "@alternativeCutPoint, @isSubordinateGeneration, @hasCutPointWithGrounds)";

                    SqlCeParameter param = null;

                    // @cardid is index 0. Each Add appends, so the position of each Add below is
                    // the index the loop uses.
                    param = new SqlCeParameter("@cardid", SqlDbType.BigInt);
                    cmd.Parameters.Add(param);
                    // NChar is fixed-length and pads shorter codes with spaces, which is why
                    // ReadCards trims Code.
                    param = new SqlCeParameter("@code", SqlDbType.NChar, 50);
                    cmd.Parameters.Add(param);
                    param = new SqlCeParameter("@status", SqlDbType.Int);
                    cmd.Parameters.Add(param);
                    param = new SqlCeParameter("@functionallocation", SqlDbType.NVarChar, 600);
                    cmd.Parameters.Add(param);
                    param = new SqlCeParameter("@requesterplant", SqlDbType.Int);
                    cmd.Parameters.Add(param);
                    param = new SqlCeParameter("@locationplant", SqlDbType.Int);
                    cmd.Parameters.Add(param);
                    param = new SqlCeParameter("@printed", SqlDbType.Bit);
                    cmd.Parameters.Add(param);
                    param = new SqlCeParameter("@authorized", SqlDbType.Bit);
                    cmd.Parameters.Add(param);
                    param = new SqlCeParameter("@cutorder", SqlDbType.Int);
                    cmd.Parameters.Add(param);
                    param = new SqlCeParameter("@replenishmentorder", SqlDbType.Int);
                    cmd.Parameters.Add(param);
                    // Both real dates accept NULL. The loop stores DateTime.MinValue as NULL.
                    param = new SqlCeParameter("@realstartdate", SqlDbType.DateTime);
                    cmd.Parameters.Add(param);
                    param = new SqlCeParameter("@realenddate", SqlDbType.DateTime);
                    cmd.Parameters.Add(param);
                    param = new SqlCeParameter("@cutrequester", SqlDbType.NVarChar, 15);
                    cmd.Parameters.Add(param);
                    param = new SqlCeParameter("@cutoperator", SqlDbType.NVarChar, 15);
                    cmd.Parameters.Add(param);
                    param = new SqlCeParameter("@replenishmentoperator", SqlDbType.NVarChar, 15);
                    cmd.Parameters.Add(param);
                    param = new SqlCeParameter("@requestedstartdate", SqlDbType.DateTime);
                    cmd.Parameters.Add(param);
                    param = new SqlCeParameter("@company", SqlDbType.NVarChar, 40);
                    cmd.Parameters.Add(param);
                    param = new SqlCeParameter("@cutpointid", SqlDbType.BigInt);
                    cmd.Parameters.Add(param);
                    param = new SqlCeParameter("@requester", SqlDbType.NVarChar, 15);
                    cmd.Parameters.Add(param);
                    param = new SqlCeParameter("@functionallocationdescription", SqlDbType.NVarChar, 200);
                    cmd.Parameters.Add(param);
                    param = new SqlCeParameter("@justreplenished", SqlDbType.Bit);
                    cmd.Parameters.Add(param);
                    param = new SqlCeParameter("@isgroupedisolation", SqlDbType.Bit);
                    cmd.Parameters.Add(param);
                    param = new SqlCeParameter("@boxid", SqlDbType.Int);
                    cmd.Parameters.Add(param);
                    param = new SqlCeParameter("@groundCard", SqlDbType.Bit);
                    cmd.Parameters.Add(param);
                    // Holds the shared card ids as one semicolon-separated string, the form that
                    // AreAllSharedCardsCutOrPendingGroundsInDB splits.
                    param = new SqlCeParameter("@sharedCards", SqlDbType.NVarChar, 2000);
                    cmd.Parameters.Add(param);
                    param = new SqlCeParameter("@alternativeCutPoint", SqlDbType.NVarChar, 100);
                    cmd.Parameters.Add(param);
                    param = new SqlCeParameter("@isSubordinateGeneration", SqlDbType.Bit);
                    cmd.Parameters.Add(param);
                    param = new SqlCeParameter("@hasCutPointWithGrounds", SqlDbType.Bit);
                    cmd.Parameters.Add(param);

                    // Preparing once lets each loop pass change only the parameter values.
                    cmd.Prepare();

                    // Inicializo las cmd de de dependencias
                    SqlCeCommand cmdCutDependency = CreateDependenciesInsertCommand(true);
                    // Cut and replenishment dependencies use two separate commands because they go
                    // into different tables. Both are prepared once and reused for every card.
                    cmdCutDependency.Prepare();

                    SqlCeCommand cmdReplenishmentDependency = CreateDependenciesInsertCommand(false);
                    cmdReplenishmentDependency.Prepare();

                    for (int i = 0; i < downloadedInfo.Cards.Length; i++)
                    {
                        // Values are set by index, in the same order as the parameter list above.
                        cmd.Parameters[0].Value = downloadedInfo.Cards[i].Id;
                        cmd.Parameters[1].Value = downloadedInfo.Cards[i].Code;
                        cmd.Parameters[2].Value = downloadedInfo.Cards[i].Status;
                        cmd.Parameters[3].Value = downloadedInfo.Cards[i].FunctionalLocation;
                        cmd.Parameters[4].Value = downloadedInfo.Cards[i].RequesterPlant;
                        cmd.Parameters[5].Value = downloadedInfo.Cards[i].LocationPlant;
                        // Booleans are written as 1 or 0 for the Bit columns.
                        cmd.Parameters[6].Value = downloadedInfo.Cards[i].Printed ? 1 : 0;
                        cmd.Parameters[7].Value = downloadedInfo.Cards[i].Authorized ? 1 : 0;
                        cmd.Parameters[8].Value = downloadedInfo.Cards[i].CutOrder;
                        cmd.Parameters[9].Value = downloadedInfo.Cards[i].ReplenishmentOrder;
                        // DateTime.MinValue means no date and is stored as SQL NULL. It is also
                        // outside SqlDateTime's range, so it cannot be cast. ReadCards maps NULL
                        // back to MinValue, so the value survives a round trip.
                        cmd.Parameters[10].Value = downloadedInfo.Cards[i].RealStartDate.Equals(DateTime.MinValue) ? SqlDateTime.Null : (SqlDateTime)downloadedInfo.Cards[i].RealStartDate;
                        cmd.Parameters[11].Value = downloadedInfo.Cards[i].RealEndDate.Equals(DateTime.MinValue) ? SqlDateTime.Null : (SqlDateTime)downloadedInfo.Cards[i].RealEndDate;
                        // Null strings become DBNull. ReadCards reads these columns back as ""
                        // rather than null.
                        cmd.Parameters[12].Value = downloadedInfo.Cards[i].CutRequester != null ? downloadedInfo.Cards[i].CutRequester : (object)DBNull.Value;
                        cmd.Parameters[13].Value = downloadedInfo.Cards[i].CutOperator != null ? downloadedInfo.Cards[i].CutOperator : (object)DBNull.Value;
                        cmd.Parameters[14].Value = downloadedInfo.Cards[i].ReplenishmentOperator != null ? downloadedInfo.Cards[i].ReplenishmentOperator : (object)DBNull.Value;
                        // The requested start date has no NULL mapping, and ReadCards reads it
                        // with GetDateTime.
                        cmd.Parameters[15].Value = downloadedInfo.Cards[i].GenerationRequestedStartDate;
                        cmd.Parameters[16].Value = downloadedInfo.Cards[i].Company;

                        // A missing id, or one of zero or less, is stored as NULL. ReadCards turns
                        // NULL back into 0.
                        if (downloadedInfo.Cards[i].CutPointId.HasValue && downloadedInfo.Cards[i].CutPointId.Value > 0)
                        {
                            cmd.Parameters[17].Value = downloadedInfo.Cards[i].CutPointId.Value;
                        }
                        else
                        {
                            cmd.Parameters[17].Value = DBNull.Value;
                        }

                        // ResponsibleTeamPerformer is stored in the requester column, which
                        // GetAllCardsBy filters on.
                        cmd.Parameters[18].Value = downloadedInfo.Cards[i].ResponsibleTeamPerformer;
                        cmd.Parameters[19].Value = downloadedInfo.Cards[i].FunctionalLocationDescription;
                        cmd.Parameters[20].Value = downloadedInfo.Cards[i].JustReplenished ? 1 : 0;
                        cmd.Parameters[21].Value = downloadedInfo.Cards[i].IsGroupedIsolation ? 1 : 0;

                        // A card without a box keeps a NULL boxId, and ReadCards returns it as a
                        // null int.
                        if (downloadedInfo.Cards[i].BoxId.HasValue)
                        {
                            cmd.Parameters[22].Value = downloadedInfo.Cards[i].BoxId.Value;
                        }
                        else
                        {
                            cmd.Parameters[22].Value = DBNull.Value;
                        }

                        cmd.Parameters[23].Value = downloadedInfo.Cards[i].GroundCard ? 1 : 0;
                        cmd.Parameters[24].Value = downloadedInfo.Cards[i].SharedCards;
                        cmd.Parameters[25].Value = downloadedInfo.Cards[i].AlternativeCutPoint != null ? downloadedInfo.Cards[i].AlternativeCutPoint : (object)DBNull.Value;
                        cmd.Parameters[26].Value = downloadedInfo.Cards[i].IsSubordinateGeneration ? 1 : 0;
                        cmd.Parameters[27].Value = downloadedInfo.Cards[i].HasCutPointWithGrounds ? 1 : 0;

                        // A failed insert sets the result to false, and the loop goes on to the
                        // remaining cards. The failed card's dependency rows are skipped.
                        if (!m_dbConnection.ExecuteNonQuery(ref cmd))
                            result = false;
                        else
                        {
                            // Insertamos las dependencias
                            // Cortes
                            foreach (PDADependency pdad in downloadedInfo.Cards[i].CutDependencies)
                            {
                                // Seteamos los valores a las variables

                                cmdCutDependency.Parameters[0].Value = pdad.CardId;
                                // The dependency row takes its cardId from the dependency object,
                                // not from the card just inserted.
                                cmdCutDependency.Parameters[1].Value = pdad.DependantCard;
                                cmdCutDependency.Parameters[2].Value = pdad.CanBe;
                                // Ejecutamos las queries
                                m_dbConnection.ExecuteNonQuery(ref cmdCutDependency);
                            }


                            // Reposiciones
                            foreach (PDADependency pdad in downloadedInfo.Cards[i].ReplenishmentDependencies)
                            {
                                // Seteamos los valores a las variables 
                                cmdReplenishmentDependency.Parameters[0].Value = pdad.CardId;
                                // Same three-parameter layout as the cut dependency command,
                                // written to the replenishment table.
                                cmdReplenishmentDependency.Parameters[1].Value = pdad.DependantCard;
                                cmdReplenishmentDependency.Parameters[2].Value = pdad.CanBe;

                                // Ejecutamos nuevamente
                                m_dbConnection.ExecuteNonQuery(ref cmdReplenishmentDependency);
                            }
                        }
                    }

                    cmd.Dispose();
                }
                // Reports the total number of stored cards after the download, not the number of
                // cards received.
                SendEventCount(NumberOfCards());
                return result;
            }
            catch (Exception ex)
            {
                // Deletes and inserts already executed stay in the database when an exception ends
                // the method part way through.
                Logger.GetInstance().WriteErrorLog(ex);
                return false;
            }
        }    
    
        /// <summary>
        /// Builds an insert into CutDependency when cut is true, otherwise into
        /// ReplenishmentDependency. The parameters are added as cardid, dependantcard, canbe, which
        /// are indexes 0, 1 and 2 for callers.
        /// </summary>
        private SqlCeCommand CreateDependenciesInsertCommand(bool cut)
        {
            SqlCeCommand cmd = m_dbConnection.CreateCommand();
            cmd.CommandText = "INSERT INTO " + (cut ? "CutDependency" : "ReplenishmentDependency") + " (cardId, dependantCard, canBe) " +
                "VALUES (@cardid, @dependantcard, @canbe)";
            SqlCeParameter param = null;

            param = new SqlCeParameter("@cardid", SqlDbType.BigInt);
            cmd.Parameters.Add(param);
            param = new SqlCeParameter("@dependantcard", SqlDbType.BigInt);
            cmd.Parameters.Add(param);
            param = new SqlCeParameter("@canbe", SqlDbType.Bit);
            cmd.Parameters.Add(param);

            return cmd;
        }

        /*
         * Lee la información de las tarjetas 
         * de la base Local y genera una lista de
         * Cards(PDACards) con la información a manera
         * de reporte que es luego devuelta
         * */
        private List<PDACard> ReadCards(string selectQuery)
        {
            // Returns null when consultar gives no reader. Otherwise it returns a list, which is
            // empty when no row matches.
            SqlCeDataReader read = m_dbConnection.consultar(selectQuery);
            if (read != null)
            {
                // Columns are read by position, so the SELECT must list them in the Card column
                // order used in this class: cardId, code, status, and so on up to
                // hasCutPointWithGrounds.
                int i = 0;
                List<PDACard> cardsList = new List<PDACard>();
                while (read.Read())
                {
                    PDACard pdac = new PDACard();
                    // The read order here differs from the insert order, for example realStartDate
                    // comes before printed, so it follows the SELECT lists and not the INSERT.
                    pdac.Id = read.GetInt64(i); i++;
                    // Trim removes the padding that the NChar code column adds.
                    pdac.Code = read.GetString(i).Trim(); i++;
                    pdac.Status = read.GetInt32(i); i++;
                    pdac.FunctionalLocation = read.GetString(i); i++;
                    pdac.RequesterPlant = read.GetInt32(i); i++;
                    pdac.LocationPlant = read.GetInt32(i); i++;
                    // NULL dates become DateTime.MinValue, which matches what
                    // InsertCutPointCardDownload stores as NULL.
                    pdac.RealStartDate = read.IsDBNull(i) ? DateTime.MinValue : read.GetDateTime(i); i++;
                    pdac.RealEndDate = read.IsDBNull(i) ? DateTime.MinValue : read.GetDateTime(i); i++;
                    pdac.Printed = read.GetBoolean(i); i++;
                    pdac.Authorized = read.GetBoolean(i); i++;
                    pdac.CutOrder = read.GetInt32(i); i++;
                    pdac.ReplenishmentOrder = read.GetInt32(i); i++;
                    // NULL text columns become "" instead of null.
                    pdac.CutRequester = read.IsDBNull(i) ? "" : read.GetString(i); i++;
                    pdac.CutOperator = read.IsDBNull(i) ? "" : read.GetString(i); i++;
                    pdac.ReplenishmentOperator = read.IsDBNull(i) ? "" : read.GetString(i); i++;
                    pdac.GenerationRequestedStartDate = read.GetDateTime(i); i++;
                    pdac.Company = read.GetInt64(i); i++;
                    // A NULL cut point becomes 0. The insert also stores ids of 0 or less as NULL.
                    pdac.CutPointId = read.IsDBNull(i) ? 0 : read.GetInt64(i); i++;
                    pdac.ResponsibleTeamPerformer = read.GetString(i); i++;
                    pdac.FunctionalLocationDescription = read.GetString(i); i++;
                    pdac.JustReplenished = read.GetBoolean(i); i++;
                    pdac.IsGroupedIsolation = read.GetBoolean(i); i++;
                    pdac.BoxId = read.IsDBNull(i) ? null : (int?)read.GetInt32(i); i++;
                    pdac.GroundCard = read.GetBoolean(i); i++;
                    pdac.SharedCards = read.GetString(i); i++;
                    pdac.AlternativeCutPoint = read.IsDBNull(i) ? "" : read.GetString(i); i++;
                    pdac.IsSubordinateGeneration = read.GetBoolean(i); i++;
                    pdac.HasCutPointWithGrounds = read.GetBoolean(i); i++;

                    cardsList.Add(pdac);
                    // Resets the column index so the next row is read from column 0.
                    i = 0;
                }
                read.Close();
                read.Dispose();
                return cardsList;
            }
            else return null;
        }

        /*
         * Gets the cardId of all requests with authorized = 0
         */
        public List<long> GetAllRequestIdsToUpdateAuthorized()
        {
            // Returns an empty list when the query gives no reader or no row has authorized = 0.
            List<long> cards = new List<long>();
            string query = "SELECT cardId FROM Card WHERE authorized = 0";
            SqlCeDataReader read = m_dbConnection.consultar(query);
            if (read != null)
            {
                while (read.Read())
                {                    
                    cards.Add(read.GetInt64(0));
                }
            }
            return cards;
        }

        /// <summary>
        /// Wraps each code in a PDACard that has only Code set and passes them to the PDACard[]
        /// overload. A null or empty array, or any exception, returns false without registering
        /// anything.
        /// </summary>
        public bool RegisterCardChanges(string[] requestCodes, bool toReturn)
        {
            try
            {
                if (requestCodes != null && requestCodes.Length > 0)
                {
                    PDACard[] cards = new PDACard[requestCodes.Length];
                    for (int i = 0; i < requestCodes.Length; i++)
                    {
                        cards[i] = new PDACard();
                        cards[i].Code = requestCodes[i];
                    }
                    return RegisterCardChanges(cards, toReturn);
                }
                return false;
            }
            catch (Exception)
            {                
                return false;
            }
        }

        /*
         * Devuelve las tarjetas de la planta actual filtradas por
         * descripciones de ubicaciones funcionales, compañias y requesters,
         * y opcionalmente solo las cortadas, las autorizadas o las impresas
         */        
        public List<PDACard> GetAllCardsBy(string[] functionalLocationDescriptions, long[] companyNames, string[] requesterNames, bool cuted, bool authorized, bool printed)
        {
            // The column order must match the positional reads in ReadCards.
            string select = "SELECT cardId, code, status, functionalLocation,\r\n" +
            "requesterPlant, locationPlant, realStartDate, realEndDate, printed, authorized, cutOrder, replenishmentOrder,\r\n" +
            "cutRequester, cutOperator, replenishmentOperator, requestedStartDate, company, cutPointId, requester, functionalLocationDescription, justReplenished, isGroupedIsolation, boxId, groundCard,sharedCards, alternativeCutPoint, isSubordinateGeneration, hasCutPointWithGrounds from Card ";
            
            // Every result is limited to the current plant, and each filter below is ANDed onto
            // this condition.
            string where = " locationPlant = " + Validador.CurrentPlant.Id;

            // Each non-empty filter array becomes an OR group. Cutting three characters removes
            // the trailing "OR" and leaves a space. Example: {"A", "B"} adds " AND
            // (functionalLocationDescription = 'A' OR functionalLocationDescription = 'B' )".
            if (functionalLocationDescriptions != null && functionalLocationDescriptions.Length > 0)
            {
                where += " AND (";
                for (int i = 0; i < functionalLocationDescriptions.Length; i++)
                {
                    where += "functionalLocationDescription = '" + EscapeSqlLiteral(functionalLocationDescriptions[i]) + "' OR ";
                }
                where = where.Substring(0, where.Length - 3);
                where += ")";
            }

            // Company values are numeric, so they are added without quotes or escaping.
            if (companyNames != null && companyNames.Length > 0)
            {
                where += " AND (";
                for (int i = 0; i < companyNames.Length; i++)
                {
                    where += "company = " + companyNames[i] + " OR ";
                }
                where = where.Substring(0, where.Length - 3);
                where += ")";
            }

            if (requesterNames != null && requesterNames.Length > 0)
            {
                where += " AND (";
                for (int i = 0; i < requesterNames.Length; i++)
                {
                    where += "requester = '" + EscapeSqlLiteral(requesterNames[i]) + "' OR ";
                }
                where = where.Substring(0, where.Length - 3);
                where += ")";
            }

            // The cut filter accepts both the Cut and the CutAndReplenished states.
            if (cuted)
            {
                where += " AND (" + "status = " + (int)CardState.Cut + " OR " + "status = " + (int)CardState.CutAndReplenished + ")";
            }

            // Each true flag only narrows the result. A false flag adds no condition, so it does
            // not select the opposite value.
            if (authorized)
            {
                where += " AND (authorized = 1)";
            }

            if (printed)
            {
                where += " AND (printed = 1)";
            }

            if (where.Length == 0)
            {
                return ReadCards(select);
            }
            else
            {
                return ReadCards(select + " WHERE " + where);
            }
        }

        /// <summary>
        /// The cut point cleanup runs only if the card delete succeeds. With the Card table empty,
        /// the subquery returns nothing, so every cut point is removed.
        /// </summary>
        public bool DeleteAllCards()
        {
            return m_dbConnection.borrar("DELETE FROM CARD") && m_dbConnection.borrar("DELETE FROM CUTPOINT WHERE cutPointId not in (SELECT DISTINCT CUTPOINTID FROM Card)");
        }

        /// <summary>
        /// Deletes each listed card one by one, then removes cut points that no remaining card
        /// references. The return value is the cleanup's result alone, because it overwrites each
        /// per-card result.
        /// </summary>
        public bool DeleteStolenCards(long[] stolenCards)
        {
            bool response = false;
            for (int i = 0; i <= stolenCards.Length - 1; i++)
            {
                // The numeric id is written as a quoted literal.
                response = m_dbConnection.borrar("DELETE FROM CARD WHERE CARDID = '" + stolenCards[i] + "'");
            }
            response = m_dbConnection.borrar("DELETE FROM CUTPOINT WHERE cutPointId not in (SELECT DISTINCT CUTPOINTID FROM Card)");
            return response;
        }
        
        /// <summary>
        /// True only when exactly one card in the current plant has this code. Zero matches, or two
        /// or more, give false.
        /// </summary>
        public bool ExistsCardCodeForCurrentPlant(string requestCode)
        {
            return GetInstance().ExecuteScalar("SELECT count(*) " +
                                           "FROM Card " +
                                           "WHERE code='" + EscapeSqlLiteral(requestCode) + "' AND LOCATIONPLANT = " + Validador.CurrentPlant.Id) == 1
                                             ? true : false;
        }

        /// <summary>
        /// Returns 0 when the card is null or any found shared card is in a state not accepted for
        /// its kind. It returns 1 when every found card is accepted but some ids are not stored
        /// locally, and 2 when all are stored and accepted. Example: SharedCards "10;11;12", with
        /// non-ground cards 10 and 11 both in the Cut state and 12 absent, gives 1.
        /// </summary>
        public int AreAllSharedCardsCutOrPendingGroundsInDB(PDACard card)
        {
            if (card != null)
            {
                // Every semicolon-separated entry becomes one id in the OR list below.
                string[] sharedCards = card.SharedCards.Split(';');

                //Genero el where del select de las cortesias
                string selectSharedCards = "SELECT cardId, code, status, functionalLocation,\r\n" +
                    "requesterPlant, locationPlant, realStartDate, realEndDate, printed, authorized, cutOrder, replenishmentOrder,\r\n" +
                    "cutRequester, cutOperator, replenishmentOperator, requestedStartDate, company, cutPointId, requester, functionalLocationDescription, \r\n" +
                    "justReplenished, isGroupedIsolation, boxId, groundCard, sharedCards, alternativeCutPoint, isSubordinateGeneration, hasCutPointWithGrounds from Card ";
                string whereSharedCards = " WHERE (";
                for (int i = 0; i < sharedCards.Length; i++)
                {
                    // Ids are compared as quoted literals and escaped, because they come straight
                    // from the stored string.
                    whereSharedCards += "cardId = '" + EscapeSqlLiteral(sharedCards[i]) + "' OR ";
                }
                // Removes the trailing "OR" before closing the group.
                whereSharedCards = whereSharedCards.Substring(0, whereSharedCards.Length - 3);
                whereSharedCards += ")";
                //Obtengo las cortesias compartidas
                List<PDACard> queriedCards = ReadCards(selectSharedCards + whereSharedCards);

                //Chequeo cada una                
                foreach (PDACard ca in queriedCards)
                {
                    // Ground connection cards pass only in the Authorized,
                    // CutContainingVisibleGrounds or Grounded states.
                    if (ca.GroundCard) // Si es una conexion a tierra
                    {
                        if (ca.Status != (int)CardState.Authorized
                                && ca.Status != (int)CardState.CutContainingVisibleGrounds
                                && ca.Status != (int)CardState.Grounded)
                            return 0;
                    }
                    else // Si es una cortesía cortesía normal sin conexiones a tierra
                    {
                        // Cards without grounds pass only in the cut states, including the
                        // replenished, replenishment-requested and visible-grounds variants.
                        if (ca.Status != (int)CardState.Cut
                                && ca.Status != (int)CardState.CutAndReplenished
                                && ca.Status != (int)CardState.ReplenishmentRequested
                                && ca.Status != (int)CardState.CutContainingVisibleGrounds
                                && ca.Status != (int)CardState.CutContainingVisibleGroundsAndReplenished)
                            return 0;
                    }
                }

                //Si alguna cortesia todavia no esta en la base devuelvo 1
                if (queriedCards.Count != sharedCards.Length)
                {
                    // Reached only after every found card has passed. A repeated id in SharedCards
                    // also lowers the row count compared with the array length and leads here.
                    return 1;
                }

            }
            else
            {
                return 0;
            }
            return 2;
        }

        /// <summary>
        /// Returns -1 when any dependency id is not stored locally, 0 when a found card is neither
        /// Generated nor Authorized, and 1 otherwise. An empty array also gives 1 without querying.
        /// </summary>
        public int AreAllDependenciesCutCardsGenerated(long[] dependencies)
        {
            if (dependencies.Length > 0)
            {
                string selectDependencies = "SELECT cardId, code, status, functionalLocation,\r\n" +
                "requesterPlant, locationPlant, realStartDate, realEndDate, printed, authorized, cutOrder, replenishmentOrder,\r\n" +
                "cutRequester, cutOperator, replenishmentOperator, requestedStartDate, company, cutPointId, requester, functionalLocationDescription, \r\n" +
                "justReplenished, isGroupedIsolation, boxId, groundCard, sharedCards, alternativeCutPoint, isSubordinateGeneration, hasCutPointWithGrounds from Card ";

                string whereDependencies = " WHERE (";
                for (int i = 0; i < dependencies.Length; i++)
                {
                    whereDependencies += "cardId = '" + dependencies[i] + "' OR ";
                }
                whereDependencies = whereDependencies.Substring(0, whereDependencies.Length - 3);
                whereDependencies += ")";

                List<PDACard> queryResult = ReadCards(selectDependencies + whereDependencies);

                // The count check runs before the state check, so a missing card gives -1 even
                // when another card is in a wrong state. A duplicated id in the array also gives
                // -1, because the query returns each row once.
                if (queryResult.Count != dependencies.Length)
                {
                    return -1;
                }

                foreach (PDACard card in queryResult)
                {
                    // Only the Generated and Authorized states count as generated, so a card that
                    // has already moved to a later state returns 0.
                    if (card.Status != (int)CardState.Generated && card.Status != (int)CardState.Authorized)
                    {
                        return 0;
                    }
                }
            }
            return 1;
        }
    }
}
