/*
 * Keeps the device's local SQL Server Compact tables for boxes and their cards in step with the
 * server, and answers the scan and burn screens' questions about which cards a box holds. Status
 * changes go into local queues first. LockBoxCard, UnLockBoxCard and FinishBoxCard update BOXCARD,
 * add a row to BOXCARDCHANGES and then try to sync only when the signal and internet checks pass.
 * SyncBoxChanges sends the pending box changes to the web service and clears them only after the
 * call returns. SaveCardsInBox and SaveBoxCards merge server data into CARDSINBOX and BOXCARD, and
 * most queries filter by box name and Validador.CurrentPlant. LOCK_BOXCHANGES and
 * LOCK_BOXCARDCHANGES serialize work on the two change queues.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web.Services.Protocols;
using System.Data.SqlServerCe;
using System.Collections;
using SICRET_PDA.SicretPDAWS;
using SICRET_PDA.Logic;

namespace SICRET_PDA.DB
{
    public partial class DBManager
    {
        #region BoxChanges

        // Change's methods

        /// <summary>
        /// Tries to synchronize all the box changes pending in the data base.
        /// </summary>
        /// <returns>False if the changes could not be sent</returns>
        public Boolean SyncBoxChanges()
        {
            // The outer try covers the lock, the pending check and the delete, so any failure
            // outside the web call is logged and reported as false instead of reaching the caller.
            try
            {
                // The lock is held from the pending check through the send and the delete. Other
                // code taking LOCK_BOXCHANGES therefore cannot run between reading the changes and
                // clearing them.
                lock (LOCK_BOXCHANGES)
                {
                    // When nothing is pending, no web call is made and the method falls through to
                    // return true, so true means "nothing left to send", not "something was sent".
                    if (HasBoxChangesPendingToSync())
                    {
                        // The flag keeps the delete outside the inner catch. Only a web call that
                        // did not throw leads to clearing the local changes.
                        bool err = false;
                        try
                        {
                            // GetAllBoxChanges is evaluated before the call goes out, so the set
                            // that is sent is the set that exists at this moment while the lock is
                            // held.
                            NetHelper.WebService.RegisterBoxStatusChanges(
                                GetAllBoxChanges(),
                                DeviceInfo.GetInstance());
                        }
                        catch (Exception ex)
                        {
                            // A failed call leaves every change in the table, so the next
                            // SyncBoxChanges sends the same rows again.
                            Logger.GetInstance().WriteErrorLog(ex, "DBManger-->SyncBoxChanges");
                            //The web method can be called
                            //but the connection has been cutted off.
                            err = true;
                        }
                        // The delete runs only on success. If the delete itself throws, the outer
                        // catch returns false even though the server already received the changes.
                        if (!err)
                        {
                            //The web method was correctly called.
                            DeleteAllBoxChanges();
                        }
                        else
                        {
                            // Returning inside the lock releases it on exit.
                            return false;
                        }
                    }
                }
                // Reached both when the changes were sent and deleted and when there was nothing
                // pending.
                return true;
            }
            catch (Exception ex)
            {
                // The error text differs from the inner catch, so the log shows whether the web
                // call failed or another step did.
                Logger.GetInstance().WriteErrorLog(ex, "Error in DBManager. SyncBoxChanges");
                // Callers see the same false for a failed send and a failed local step.
                return false;
            }
        }

        /// <summary>
        /// Gets all codes of ptz cards of a box that must be read to close it.
        /// </summary>
        /// <param name="boxName">The box's name to validate the cards</param>
        /// <returns>A list of ptz card's codes.</returns>
        public String[] GetAllCutPointCardsToReadToCloseBox(String boxName)
        {
            // Stays empty, and is returned as a zero-length array, when the box is not found in
            // the current plant or has no matching cards.
            List<String> result = new List<string>();

            SqlCeCommand cmd = m_dbConnection.CreateCommand();
            // Only cards in InTurn or Cut status are listed. The enum values are written straight
            // into the SQL text as integers, while the box name and plant go in as parameters.
            cmd.CommandText = "SELECT CB.cardCode FROM CARDSINBOX CB "
                + "INNER JOIN BOX B ON B.ID = CB.BOXID "
                + "WHERE B.NAME = @boxname AND B.PLANTID = @plantid "
                + "AND (CB.CardStatus = " + (int)CardStatus.InTurn
                + " OR CB.CardStatus = " + (int)CardStatus.Cut + ")";
            // The box name parameter is sized at 10 characters.
            SqlCeParameter param = new SqlCeParameter("@boxname", System.Data.SqlDbType.NVarChar, 10);
            cmd.Parameters.Add(param);
            param = new SqlCeParameter("@plantid", System.Data.SqlDbType.Int);
            cmd.Parameters.Add(param);
            // Values are set by index, so their order must follow the order the parameters were
            // added: box name first, then plant id.
            cmd.Parameters[0].Value = boxName;
            // Limiting to the current plant keeps boxes with the same name in other plants out of
            // the result.
            cmd.Parameters[1].Value = Validador.CurrentPlant.Id;

            // Each row holds just the card code in column 0.
            SqlCeDataReader reader = cmd.ExecuteReader();
            // A null reader is treated as an empty result.
            if (reader != null)
            {
                while (reader.Read())
                {
                    result.Add(reader.GetString(0));
                }
            }
            // Codes come back in whatever order the database returns them; nothing in the SQL
            // sorts them.
            return result.ToArray();
        }

        /// <summary>
        /// Gets all codes of ground cards of a box that must be read to close it.
        /// </summary>
        /// <param name="boxName">The box's name to validate the cards</param>
        /// <returns>A list of ground card's codes.</returns>
        public String[] GetAllGroundCardsToReadToCloseBox(String boxName)
        {
            // The list is returned empty when no cards match.
            List<String> result = new List<string>();

            SqlCeCommand cmd = m_dbConnection.CreateCommand();
            // Selects cards flagged HasGround = 1 in any status except Wrong. This differs from
            // the cut point query, which keeps only InTurn and Cut.
            cmd.CommandText = "SELECT CB.cardCode FROM CARDSINBOX CB "
                + "INNER JOIN BOX B ON B.ID = CB.BOXID "
                + "WHERE B.NAME = @boxname AND B.PLANTID = @plantid "
                + "AND CB.HasGround = 1 and CB.CardStatus <> " + (int)CardStatus.Wrong;
            // Set up the same way as the cut point query: box name first, then plant id, with
            // values assigned by index below.
            SqlCeParameter param = new SqlCeParameter("@boxname", System.Data.SqlDbType.NVarChar, 10);
            cmd.Parameters.Add(param);
            param = new SqlCeParameter("@plantid", System.Data.SqlDbType.Int);
            cmd.Parameters.Add(param);
            cmd.Parameters[0].Value = boxName;
            // The current plant comes from Validador, so it must be set before this is called.
            cmd.Parameters[1].Value = Validador.CurrentPlant.Id;

            // Reads the single cardCode column.
            SqlCeDataReader reader = cmd.ExecuteReader();
            if (reader != null)
            {
                // Each row adds one code, and duplicate codes are kept if the table holds them.
                while (reader.Read())
                {
                    result.Add(reader.GetString(0));
                }
            }
            // Returns an empty array when the box has no ground cards.
            return result.ToArray();
        }

        /// <summary>
        /// Lists the codes of a box's cards in Selected status, looking the box up by name within
        /// the current plant, for the open-box reading.
        /// </summary>
        public String[] GetAllCutPointCardsToReadToOpenBox(String boxName)
        {
            // Filled from the reader below and returned as an array.
            List<String> result = new List<string>();

            SqlCeCommand cmd = m_dbConnection.CreateCommand();
            // Only the Selected status is matched, and it is written into the SQL text as an
            // integer.
            cmd.CommandText = "SELECT CB.cardCode FROM CARDSINBOX CB "
                + "INNER JOIN BOX B ON B.ID = CB.BOXID "
                + "WHERE B.NAME = @boxname AND B.PLANTID = @plantid "
                + "AND CB.CardStatus = " + (int)CardStatus.Selected;
            // The parameter order is box name and then plant id, matching the index-based
            // assignments.
            SqlCeParameter param = new SqlCeParameter("@boxname", System.Data.SqlDbType.NVarChar, 10);
            cmd.Parameters.Add(param);
            param = new SqlCeParameter("@plantid", System.Data.SqlDbType.Int);
            cmd.Parameters.Add(param);
            cmd.Parameters[0].Value = boxName;
            // Ties the box name lookup to the current plant.
            cmd.Parameters[1].Value = Validador.CurrentPlant.Id;

            // One code per row.
            SqlCeDataReader reader = cmd.ExecuteReader();
            if (reader != null)
            {
                // Appends each cardCode in database order.
                while (reader.Read())
                {
                    result.Add(reader.GetString(0));
                }
            }
            // An empty array means no card of that box is in Selected status.
            return result.ToArray();
        }

        /// <summary>
        /// Returns true when the box, found by id rather than by name and plant, has at least one
        /// card in Selected status. This is the same status GetAllCutPointCardsToReadToOpenBox
        /// lists.
        /// </summary>
        public bool HasToReadGroundCardsForOpenBox(int boxId)
        {
            SqlCeCommand cmd = m_dbConnection.CreateCommand();
            // COUNT(1) always yields one row, so ExecuteScalar returns a number even when no cards
            // match.
            cmd.CommandText = "SELECT COUNT(1) FROM CARDSINBOX WHERE BoxId = @boxid "
                + "AND CardStatus = " + (int)CardStatus.Selected;

            // The single parameter carries the box id.
            SqlCeParameter param = new SqlCeParameter("@boxid", System.Data.SqlDbType.Int);
            cmd.Parameters.Add(param);

            cmd.Parameters[0].Value = boxId;
            // The scalar is cast to int; SQL Server Compact returns COUNT as an int.
            int countPtzCards = (int)cmd.ExecuteScalar();
            cmd.Dispose();
            // For example, two Selected cards give a count of 2, which returns true; none gives 0,
            // which returns false.
            return countPtzCards > 0;
        }

        /// <summary>
        /// Checks if the specified box is prepared.
        /// </summary>
        /// <param name="boxId">The box's id</param>
        /// <returns>True if the box contains cards</returns>
        public Boolean IsPrepared(Int32 boxId)
        {
            // Counts every CARDSINBOX row for the box id, whatever its status.
            SqlCeCommand cmd = m_dbConnection.CreateCommand();
            // A box with cards only in Wrong status still counts as prepared here.
            cmd.CommandText = "SELECT COUNT(1) FROM CARDSINBOX WHERE BoxId = @boxid";

            SqlCeParameter param = new SqlCeParameter("@boxid", System.Data.SqlDbType.Int);
            cmd.Parameters.Add(param);

            cmd.Parameters[0].Value = boxId;
            // COUNT always returns one row, so the cast does not see a null.
            int count = (int)cmd.ExecuteScalar();
            cmd.Dispose();
            // Any count above zero means prepared.
            return count > 0;
        }

        /// <summary>
        /// Saves the ptz cards codes that is asoociated to a box in the phone's
        /// data base.
        /// </summary>
        /// <param name="pdaCardCodes">The ptz card's codes that belong to a box</param>
        public void SaveCardsInBox(PDACardsCode_Box[] pdaCardCodes)
        {
            // Failures are logged and swallowed, so callers get no sign that the merge stopped
            // partway. A null array also ends up here, through the Length check.
            try
            {
                // An empty download clears the whole table rather than running the diff below.
                if (pdaCardCodes.Length == 0)
                {
                    DeleteAllCardsInBox();
                }
                else
                {
                    //Delete cards
                    SqlCeDataReader rdr = m_dbConnection.consultar("SELECT DISTINCT CARDCODE,CARDSTATUS FROM CARDSINBOX");
                    // Current rows are keyed as trimmed code, "~", status. For example, code "AB12
                    // " with status 3 becomes "AB12~3", so one code in two statuses gives two
                    // keys.
                    SortedList<string, bool> currentCards = new SortedList<string, bool>();
                    // DISTINCT in the query means the same key is never added twice here.
                    if (rdr != null)
                    {
                        // The bool values are unused; only the keys matter.
                        while (rdr.Read())
                        {
                            currentCards.Add(
                                rdr.GetString(0).Trim() + "~" + rdr.GetInt32(1).ToString(), false);
                        }
                        // The reader is closed before the DELETE and INSERT run on the same
                        // connection.
                        rdr.Close();
                        rdr.Dispose();
                    }

                    // The WHERE clause is built up as OR-joined groups, each matching one code and
                    // status pair.
                    string codesToDelete = "DELETE CARDSINBOX WHERE (";

                    // Holds the incoming code and status keys. Two incoming items with the same
                    // pair make Add throw, and the catch below then stops the merge before
                    // anything is deleted or inserted.
                    SortedList<string, bool> codesDeleteTable = new SortedList<string, bool>();
                    foreach (PDACardsCode_Box item in pdaCardCodes)
                    {
                        // Keys use the same "code~status" shape as currentCards, so the lookups
                        // compare like with like.
                        codesDeleteTable.Add(item.Code + "~" + item.CardStatus, true);
                    }

                    // Counts the groups appended. The DELETE is only run when this is above zero.
                    int delete = 0;

                    // Walks the stored pairs and marks for deletion each pair the server no longer
                    // sends.
                    foreach (string card in currentCards.Keys)
                    {
                        // A stored pair the server still sends is left untouched, so its row is
                        // neither deleted nor inserted again.
                        if (!codesDeleteTable.ContainsKey(card))
                        {
                            delete++;
                            // Rows are deleted by code and status, so other rows with that code
                            // stay. A card whose status changed loses its old row here and gets a
                            // new row in the insert loop below. Single quotes are doubled because
                            // the code is placed straight into the SQL text.
                            codesToDelete += "(CARDCODE = '" + card.Split('~')[0].Replace("'", "''")
                                + "' AND CARDSTATUS = " + card.Substring(card.LastIndexOf('~') + 1) + ") OR ";
                        }
                    }
                    
                    //Removes the last " OR ".
                    codesToDelete = codesToDelete.Remove(codesToDelete.Length - 4, 4);
                    // With no groups, the trimmed text is not valid SQL, which is why the delete >
                    // 0 check guards its use.
                    codesToDelete += ")";

                    if (delete > 0)
                    {
                        // Runs a single statement for all removals rather than one per card.
                        m_dbConnection.borrar(codesToDelete);
                    }


                    //Insert new cards
                    SqlCeCommand cmd = m_dbConnection.CreateCommand();
                    // HASGROUND is only written when a row is inserted. A pair that stays keeps
                    // its stored flag even if the server's flag changed.
                    cmd.CommandText = "INSERT INTO CARDSINBOX (CARDCODE, BOXID,CARDSTATUS,HASGROUND) VALUES (@cardcode, @boxid,@cardstatus,@hasground)";

                    // The code parameter allows 50 characters here, wider than the 10 used for box
                    // names above.
                    SqlCeParameter param = new SqlCeParameter("@cardcode", System.Data.SqlDbType.NVarChar, 50);
                    cmd.Parameters.Add(param);
                    param = new SqlCeParameter("@boxid", System.Data.SqlDbType.Int);
                    cmd.Parameters.Add(param);
                    param = new SqlCeParameter("@cardstatus", System.Data.SqlDbType.Int);
                    cmd.Parameters.Add(param);
                    param = new SqlCeParameter("@hasground", System.Data.SqlDbType.Bit);
                    cmd.Parameters.Add(param);

                    // Prepared once and reused for every insert in the loop.
                    cmd.Prepare();

                    // Inserts only the pairs not already stored. For example, stored {"A~1","B~2"}
                    // and incoming {"B~2","C~1"} delete A~1, keep B~2 and insert C~1.
                    for (int i = 0; i < pdaCardCodes.Length; i++)
                    {
                        // The char '~' joins into the string the same way as the "~" used in the
                        // other keys.
                        if (!currentCards.ContainsKey(pdaCardCodes[i].Code + '~' + pdaCardCodes[i].CardStatus))
                        {
                            // Values are set by index, in the order the parameters were added:
                            // code, box id, status, ground flag.
                            cmd.Parameters[0].Value = pdaCardCodes[i].Code;
                            cmd.Parameters[1].Value = pdaCardCodes[i].BoxId;
                            cmd.Parameters[2].Value = pdaCardCodes[i].CardStatus;
                            cmd.Parameters[3].Value = pdaCardCodes[i].HasGround;
                            // Each insert runs on its own. If one fails, the catch skips the rest,
                            // while the deletions already done stay.
                            cmd.ExecuteNonQuery();
                        }
                    }
                    // Disposed only on the success path; an exception leaves the command to the
                    // catch.
                    cmd.Dispose();
                }
            }
            catch (Exception ex)
            {
                // Only the message is logged, without the stack trace the other handlers pass.
                Logger.GetInstance().WriteErrorLog("Error in DBManager. SaveCardsInBox: " + ex.Message);
            }

        }

        /// <summary>
        /// Checks if there are ptz cards associated to box in the phone's data base.
        /// </summary>
        /// <returns>True if there are cards in boxes</returns>
        public Boolean ExistsCardsInBox()
        {
            // Checks the whole table, across all boxes and plants.
            SqlCeCommand cmd = m_dbConnection.CreateCommand();
            cmd.CommandText = "SELECT COUNT(1) FROM CARDSINBOX";

            // COUNT returns one row, cast to int.
            int count = (int)cmd.ExecuteScalar();
            cmd.Dispose();
            // True as soon as one row exists.
            return count > 0;
        }

        #endregion

        #region BoxCards Region

        #region Public BoxCards for ScanForm

        // BoxCards's method (For ScanForm)

        /// <summary>
        /// Locks the boxcard with the speficied code
        /// </summary>
        /// <param name="boxCardCode">The boxcard's code</param>
        public void LockBoxCard(string boxCardCode)
        {
            // The box card is looked up by code in the current plant. If none matches, an unfilled
            // PDABoxCard comes back and its Id is used as it is.
            PDABoxCard boxCard = GetBoxCardByName(boxCardCode);
            // The local status is changed first, so the device shows the new state even when no
            // sync happens.
            SetBoxCardStatusTo(boxCard.Id, (int)BoxCardStatus.LOCKED);
            // The change is queued with the user and time, so it can be sent to the server later.
            RegisterBoxCardChange(boxCard.Id, (int)BoxCardStatus.LOCKED);
            // Sync is tried last, after both local writes, so the queued row exists before any
            // sending starts.
            TryToSyncBoxCard();
        }

        /// <summary>
        /// UnLocks the boxcard with the speficied code
        /// </summary>
        /// <param name="boxCardCode">The boxcard's code</param>
        public void UnLockBoxCard(string boxCardCode)
        {
            // Same sequence as LockBoxCard, with UNLOCKED as the status.
            PDABoxCard boxCard = GetBoxCardByName(boxCardCode);
            // Updates BOXCARD.STATUS for the card's id.
            SetBoxCardStatusTo(boxCard.Id, (int)BoxCardStatus.UNLOCKED);
            // Queues the unlock for the server.
            RegisterBoxCardChange(boxCard.Id, (int)BoxCardStatus.UNLOCKED);
            // The sync attempt never throws to the caller.
            TryToSyncBoxCard();
        }

        /// <summary>
        /// Finishes (or completes) the boxcard with the speficied code.
        /// </summary>
        /// <param name="boxCardCode">The boxcard's code</param>
        public void FinishBoxCard(string boxCardCode)
        {
            // Same sequence as LockBoxCard, with FINISHED as the status.
            PDABoxCard boxCard = GetBoxCardByName(boxCardCode);
            // Marks the card finished locally.
            SetBoxCardStatusTo(boxCard.Id, (int)BoxCardStatus.FINISHED);
            // Queues the finish for the server.
            RegisterBoxCardChange(boxCard.Id, (int)BoxCardStatus.FINISHED);
            // If offline, the queued row stays in BOXCARDCHANGES until a later sync.
            TryToSyncBoxCard();
        }

        /// <summary>
        /// Avoids block of execution, trying to connect the phone to WebService.
        /// </summary>
        private void TryToSyncBoxCard()
        {
            // Every exception from the checks or the sync is swallowed, so locking, unlocking or
            // finishing a card never fails because of the network.
            try
            {
                // The signal check runs first, so the internet check is skipped when there is no
                // signal.
                if (NetHelper.GetAndCheckSignalStrength())
                {
                    if (NetHelper.CheckForInternetConnection())
                    {
                        // Reached only when both checks return true.
                        SyncBoxCardChanges();
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Gets a boxcard with its code.
        /// </summary>
        /// <param name="boxCardCode">The boxcard's code</param>
        /// <returns>A PDABoxCard</returns>
        public PDABoxCard GetBoxCardByName(string boxCardCode)
        {
            // Matches the exact code within the current plant.
            SqlCeCommand cmd = m_dbConnection.CreateCommand();
            cmd.CommandText = "SELECT ID, CODE, PLANTID, STATUS, BOXID FROM BOXCARD WHERE CODE = @code AND PLANTID = @plantid";

            // The code parameter is sized at 45 characters, and the same size is used for box card
            // codes elsewhere in this class.
            SqlCeParameter param = new SqlCeParameter("@code", System.Data.SqlDbType.NVarChar, 45);
            cmd.Parameters.Add(param);
            param = new SqlCeParameter("@plantid", System.Data.SqlDbType.Int);
            cmd.Parameters.Add(param);
            cmd.Parameters[0].Value = boxCardCode;
            // Scopes the search to Validador.CurrentPlant.
            cmd.Parameters[1].Value = Validador.CurrentPlant.Id;

            // Columns are read by position, in the order of the SELECT list: ID, CODE, PLANTID,
            // STATUS, BOXID.
            SqlCeDataReader reader = cmd.ExecuteReader();
            // Created before reading, so the method never returns null; with no matching row the
            // caller gets this unfilled object.
            PDABoxCard boxCard = new PDABoxCard();
            if (reader != null)
            {
                // When several rows match, each overwrites the same object, so the last row read
                // is returned.
                while (reader.Read())
                {
                    // ID is read as a 64-bit value, while PLANTID, STATUS and BOXID are read as
                    // 32-bit values.
                    boxCard.Id = reader.GetInt64(0);
                    boxCard.Code = reader.GetString(1);
                    boxCard.PlantId = reader.GetInt32(2);
                    boxCard.Status = reader.GetInt32(3);
                    boxCard.BoxId = reader.GetInt32(4);
                }
            }
            // The reader and command are released before returning.
            reader.Close();
            reader.Dispose();
            cmd.Dispose();
            // Callers cannot tell a found card from a missing one except by the fields left unset.
            return boxCard;

        }

        /// <summary>
        /// Gets a boxcard by a sequence of 4 characters near the end of its code.
        /// </summary>
        /// <param name="sequence">The 4 characters of the boxcard's code</param>
        /// <returns>A PDABoxCard</returns>
        public PDABoxCard GetBoxCardBySequence(string sequence)
        {
            // Compares a 4-character slice of each stored code with the given sequence.
            SqlCeCommand cmd = m_dbConnection.CreateCommand();
            // SUBSTRING is 1-based. For a 12-character code, LEN-5 is 7, so characters 7 to 10 are
            // compared and the last two are not part of the match.
            cmd.CommandText = "SELECT ID, CODE, PLANTID, STATUS, BOXID FROM BOXCARD WHERE SUBSTRING(code, LEN(code)-5,4) = @code AND PLANTID = @plantid";

            // The sequence is bound as an NVarChar(45) parameter.
            SqlCeParameter param = new SqlCeParameter("@code", System.Data.SqlDbType.NVarChar, 45);
            cmd.Parameters.Add(param);
            param = new SqlCeParameter("@plantid", System.Data.SqlDbType.Int);
            cmd.Parameters.Add(param);
            cmd.Parameters[0].Value = sequence;
            // Only box cards of the current plant are considered.
            cmd.Parameters[1].Value = Validador.CurrentPlant.Id;

            // Column order matches GetBoxCardByName.
            SqlCeDataReader reader = cmd.ExecuteReader();
            // Returned unfilled when no code has that sequence.
            PDABoxCard boxCard = new PDABoxCard();
            if (reader != null)
            {
                // If several codes share the sequence, the last row read wins.
                while (reader.Read())
                {
                    // The fields are filled the same way as in GetBoxCardByName.
                    boxCard.Id = reader.GetInt64(0);
                    boxCard.Code = reader.GetString(1);
                    boxCard.PlantId = reader.GetInt32(2);
                    boxCard.Status = reader.GetInt32(3);
                    boxCard.BoxId = reader.GetInt32(4);
                }
            }
            // Closed without a null check, unlike the reads above, which test for null.
            reader.Close();
            reader.Dispose();
            cmd.Dispose();
            // The result is never null.
            return boxCard;
        }
        #endregion

        #region Public BoxCard for BurnForm

        /// <summary>
        /// Returns the LOCKED box cards of the box with the given name in the current plant, for
        /// the burn screen.
        /// </summary>
        public List<PDABoxCard> GetLockedBoxCards(string boxCode)
        {
            // One entry is added per row, subject to the Contains check below.
            List<PDABoxCard> localBoxCard = new List<PDABoxCard>();
            SqlCeCommand cmd = m_dbConnection.CreateCommand();
            // The LOCKED value is placed in the SQL text, while the box name and plant are
            // parameters. The subquery resolves the name to box ids in the current plant.
            cmd.CommandText = "SELECT ID, CODE, PLANTID, STATUS, BOXID from BoxCard where status=" + ((int)BoxCardStatus.LOCKED).ToString()
                + " and boxid in (select id from box where name=@code and plantid=@plantid)";

            // Parameter order is name then plant, matching the index-based assignments.
            SqlCeParameter param = new SqlCeParameter("@code", System.Data.SqlDbType.NVarChar, 45);
            cmd.Parameters.Add(param);
            param = new SqlCeParameter("@plantid", System.Data.SqlDbType.Int);
            cmd.Parameters.Add(param);
            cmd.Parameters[0].Value = boxCode;
            // Without the plant filter, boxes with the same name in other plants would be
            // included.
            cmd.Parameters[1].Value = Validador.CurrentPlant.Id;

            // Columns are read by position.
            SqlCeDataReader reader = cmd.ExecuteReader();
            if (reader != null)
            {
                while (reader.Read())
                {
                    // cargar en la lista <localBoxCard>
                    // verificando que si el registro que se cargara es nuevo, que solo se cargue una vez
                    PDABoxCard boxCard = new PDABoxCard();
                    // Each row builds a new PDABoxCard.
                    boxCard.Id = reader.GetInt64(0);
                    boxCard.Code = reader.GetString(1);
                    boxCard.PlantId = reader.GetInt32(2);
                    boxCard.Status = reader.GetInt32(3);
                    boxCard.BoxId = reader.GetInt32(4);

                    // Contains uses PDABoxCard's equality to skip entries already in the list.
                    if (!localBoxCard.Contains(boxCard)) localBoxCard.Add(boxCard);
                }
            }
            // Released before the list is returned.
            reader.Close();
            reader.Dispose();
            cmd.Dispose();
            // An empty list means no locked cards, or no box by that name in the plant.
            return localBoxCard;
        }

        /// <summary>
        /// Returns the CARDSINBOX rows of the named box in the current plant as PDABoxCard objects.
        /// Only code, box id and status are copied from each row.
        /// </summary>
        public List<PDABoxCard> GetCardsInCardsInBox(string boxCode)
        {
            // The list is empty when the box has no cards.
            List<PDABoxCard> localCardsInBox = new List<PDABoxCard>();
            SqlCeCommand cmd = m_dbConnection.CreateCommand();
            // SELECT * makes the reads below depend on the table's column order.
            cmd.CommandText = "SELECT * from CardsInBox where boxid in (select id from box where name=@code and plantid=@plantid)";

            SqlCeParameter param = new SqlCeParameter("@code", System.Data.SqlDbType.NVarChar, 45);
            cmd.Parameters.Add(param);
            param = new SqlCeParameter("@plantid", System.Data.SqlDbType.Int);
            cmd.Parameters.Add(param);
            // Box name, then current plant.
            cmd.Parameters[0].Value = boxCode;
            cmd.Parameters[1].Value = Validador.CurrentPlant.Id;

            // One PDABoxCard per CARDSINBOX row.
            SqlCeDataReader reader = cmd.ExecuteReader();
            if (reader != null)
            {
                // Read() returning false ends the loop.
                while (reader.Read() && reader.HasRows)
                {
                    // CardsInBox holds cardCode, boxId, cardStatus and hasGround, in that order.
                    PDABoxCard boxCard = new PDABoxCard();
                    // Id is not set, because CARDSINBOX rows have no box card id. hasGround,
                    // column 3, is not copied.
                    boxCard.Code = reader.GetString(0);
                    // PlantId is taken from the current plant, not from the row.
                    boxCard.PlantId = Validador.CurrentPlant.Id;
                    boxCard.Status = reader.GetInt32(2);
                    boxCard.BoxId = reader.GetInt32(1);
                    // No duplicate check, so each row becomes one entry.
                    localCardsInBox.Add(boxCard);
                }
            }
            reader.Close();
            reader.Dispose();
            cmd.Dispose();
            // Rows come back in database order.
            return localCardsInBox;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Saves a PDABoxCard's list in the database.
        /// </summary>
        /// <param name="boxCards">The PDABoxCard's list</param>
        private Boolean SaveBoxCards(PDABoxCard[] boxCards)
        {
            // Starts true and is set false by any failed write, while the loop goes on with the
            // remaining cards.
            Boolean success = true;
            try
            {
                // A null or empty array leaves BOXCARD untouched and returns true.
                if (boxCards != null && boxCards.Length > 0)
                {
                    // First of all get a data reader with current box cards in the db.
                    SqlCeDataReader rdr = m_dbConnection.consultar("SELECT id FROM BOXCARD");
                    // Only the ids are loaded, to decide update versus insert per card. No stored
                    // row is ever deleted here.
                    SortedList<Int64, Boolean> currentBoxCards = new SortedList<long, bool>();
                    if (rdr != null)
                    {
                        while (rdr.Read())
                        {
                            // Ids come from a primary key read, so Add does not see duplicates.
                            currentBoxCards.Add(rdr.GetInt64(0), false);
                        }
                        // Closed before the prepared commands run on the connection.
                        rdr.Close();
                        rdr.Dispose();
                    }

                    SqlCeCommand cmd = m_dbConnection.CreateCommand();
                    // Insert command, prepared once for the loop.
                    cmd.CommandText = "INSERT INTO BOXCARD (id, code, plantId, status, boxId) VALUES (@id, @code, @plantid, @status, @boxid)";

                    SqlCeParameter param = null;
                    // Parameter indexes follow this order: id, code, plantid, status, boxid.
                    param = new SqlCeParameter("@id", System.Data.SqlDbType.BigInt);
                    cmd.Parameters.Add(param);
                    param = new SqlCeParameter("@code", System.Data.SqlDbType.NVarChar, 45);
                    cmd.Parameters.Add(param);
                    param = new SqlCeParameter("@plantid", System.Data.SqlDbType.Int);
                    cmd.Parameters.Add(param);
                    param = new SqlCeParameter("@status", System.Data.SqlDbType.Int);
                    cmd.Parameters.Add(param);
                    param = new SqlCeParameter("@boxid", System.Data.SqlDbType.Int);
                    cmd.Parameters.Add(param);
                    // Prepared so the loop reuses it.
                    cmd.Prepare();

                    SqlCeCommand cmdUpdate = m_dbConnection.CreateCommand();
                    // Update command, keyed by id, with the same parameter order as the insert.
                    cmdUpdate.CommandText = "UPDATE BOXCARD SET code = @code, plantId = @plantid, status = @status, boxId = @boxid WHERE id = @id";

                    // Index 0 is @id here too, even though @id comes last in the SQL text; values
                    // are bound by name, while the assignments below use index.
                    param = new SqlCeParameter("@id", System.Data.SqlDbType.BigInt);
                    cmdUpdate.Parameters.Add(param);
                    param = new SqlCeParameter("@code", System.Data.SqlDbType.NVarChar, 45);
                    cmdUpdate.Parameters.Add(param);
                    param = new SqlCeParameter("@plantid", System.Data.SqlDbType.Int);
                    cmdUpdate.Parameters.Add(param);
                    param = new SqlCeParameter("@status", System.Data.SqlDbType.Int);
                    cmdUpdate.Parameters.Add(param);
                    param = new SqlCeParameter("@boxid", System.Data.SqlDbType.Int);
                    cmdUpdate.Parameters.Add(param);
                    // Prepared once before the loop.
                    cmdUpdate.Prepare();

                    // For example, stored ids {1,2} and input {2,3}: 2 is updated, 3 is inserted
                    // and 1 is kept.
                    for (int i = 0; i < boxCards.Length; i++)
                    {
                        // An id already stored goes to the update branch.
                        if (currentBoxCards.ContainsKey(boxCards[i].Id))
                        {
                            cmdUpdate.Parameters[0].Value = boxCards[i].Id;
                            cmdUpdate.Parameters[1].Value = boxCards[i].Code;
                            cmdUpdate.Parameters[2].Value = boxCards[i].PlantId;
                            cmdUpdate.Parameters[3].Value = boxCards[i].Status;
                            cmdUpdate.Parameters[4].Value = boxCards[i].BoxId;
                            // ExecuteNonQuery on m_dbConnection reports failure as false rather
                            // than throwing, so the loop continues.
                            if (!m_dbConnection.ExecuteNonQuery(ref cmdUpdate))
                            {
                                success = false;
                            }
                        }
                        else
                        {
                            // A new id is inserted with the values from the server.
                            cmd.Parameters[0].Value = boxCards[i].Id;
                            cmd.Parameters[1].Value = boxCards[i].Code;
                            cmd.Parameters[2].Value = boxCards[i].PlantId;
                            cmd.Parameters[3].Value = boxCards[i].Status;
                            cmd.Parameters[4].Value = boxCards[i].BoxId;
                            // Two cards in the input with the same new id would both reach this
                            // branch, because currentBoxCards is not updated after an insert.
                            if (!m_dbConnection.ExecuteNonQuery(ref cmd))
                            {
                                success = false;
                            }
                        }
                    }
                    // Disposed on the normal path only.
                    cmd.Dispose();
                    cmdUpdate.Dispose();
                }
            }
            catch (Exception)
            {
                // An exception also turns the result to false, though writes already done stay.
                success = false;
            }
            // True only if every update and insert reported success.
            return success;
        }

        /// <summary>
        /// Checks if exists a speficied boxcard's code in the database.
        /// </summary>
        /// <param name="boxCardCode">The boxcard's code</param>
        /// <returns>True if exists a boxacard with the specified code</returns>
        public Boolean ExistsBoxCardCode(string boxCardCode)
        {
            // Unlike GetBoxCardByName, this check is not limited to the current plant.
            SqlCeCommand cmd = m_dbConnection.CreateCommand();
            cmd.CommandText = "SELECT COUNT(1) FROM BOXCARD WHERE CODE = @code";

            // Code is bound as NVarChar(45).
            SqlCeParameter param = new SqlCeParameter("@code", System.Data.SqlDbType.NVarChar, 45);
            cmd.Parameters.Add(param);
            cmd.Parameters[0].Value = boxCardCode;

            // COUNT returns one row.
            int count = (int)cmd.ExecuteScalar();
            cmd.Dispose();
            // True when a card with that code exists in any plant.
            return count > 0;
        }

        #endregion

        #region Procedures for BoxCardChanges

        /// <summary>
        /// Registers the changes of a boxcard in the phone.
        /// </summary>
        /// <param name="boxCardId">The boxcard's id</param>
        /// <param name="status">The boxcard's status that will be established</param>
        public void RegisterBoxCardChange(long boxCardId, int status)
        {
            // Errors are logged and swallowed, so LockBoxCard and the like go on to the sync
            // attempt even when no change row was written.
            try
            {
                // Inserts are serialized with any other code holding LOCK_BOXCARDCHANGES.
                lock (LOCK_BOXCARDCHANGES)
                {
                    SqlCeCommand cmd = m_dbConnection.CreateCommand();
                    // Every call adds a new row, so repeated actions on a card queue several
                    // changes in order.
                    cmd.CommandText = "INSERT INTO BOXCARDCHANGES (BOXCARDID, ACTIONDATE, STAFFID, STATUS) VALUES (@boxcardid, @actiondate, @staffid, @status)";

                    SqlCeParameter param = null;
                    param = new SqlCeParameter("@boxcardid", System.Data.SqlDbType.BigInt);
                    cmd.Parameters.Add(param);
                    // The action time is taken on the device when the row is written.
                    param = new SqlCeParameter("@actiondate", System.Data.SqlDbType.DateTime);
                    cmd.Parameters.Add(param);
                    // Staff id is stored as a 64-bit value.
                    param = new SqlCeParameter("@staffid", System.Data.SqlDbType.BigInt);
                    cmd.Parameters.Add(param);
                    param = new SqlCeParameter("@status", System.Data.SqlDbType.Int);
                    cmd.Parameters.Add(param);

                    // Values are set by index, in the parameter order: box card id, date, staff,
                    // status.
                    cmd.Parameters[0].Value = boxCardId;
                    cmd.Parameters[1].Value = DateTime.Now;
                    // Needs Validador.CurrentStaff to be set; if it is not, the exception is
                    // logged and no row is written.
                    cmd.Parameters[2].Value = Validador.CurrentStaff.Id;
                    cmd.Parameters[3].Value = status;
                    // Only one row is written, so no transaction is needed.
                    cmd.ExecuteNonQuery();

                    cmd.Dispose();
                }
            }
            catch (Exception ex)
            {
                Logger.GetInstance().WriteErrorLog(ex, "DBManager-->RegisterBoxCardChange");
            }
        }

        /// <summary>
        /// Sets the speficied status for the specified boxcard
        /// </summary>
        /// <param name="boxCardId">The boxcard's id</param>
        /// <param name="status">The boxcard's status</param>
        private void SetBoxCardStatusTo(long boxCardId, int status)
        {
            // Changes only the STATUS column of one box card, found by id.
            SqlCeCommand cmd = m_dbConnection.CreateCommand();
            cmd.CommandText = "UPDATE BOXCARD SET STATUS = @status WHERE ID = @id";

            // Status is added first and id second. The index assignments below follow that order,
            // not the order in the SQL text.
            SqlCeParameter param = new SqlCeParameter("@status", System.Data.SqlDbType.Int);
            cmd.Parameters.Add(param);
            param = new SqlCeParameter("@id", System.Data.SqlDbType.BigInt);
            cmd.Parameters.Add(param);

            cmd.Parameters[0].Value = status;
            cmd.Parameters[1].Value = boxCardId;

            // If no row has that id, the update touches nothing and raises no error.
            cmd.ExecuteNonQuery();
            cmd.Dispose();
        }

        /// <summary>
        /// Checks if there are boxcard's changes in the data base that wait to be sent to server.
        /// </summary>
        /// <returns>True if there are boxcard's changes in the data base</returns>
        public Boolean HasBoxCardChangesPendingToSync()
        {
            // ExecuteScalar is DBManager's helper; any row in the queue counts as pending.
            return ExecuteScalar("SELECT COUNT(1) FROM BOXCARDCHANGES") > 0;
        }

        /// <summary>
        /// Gets all the boxcards's changes that are currently in the phone's database.
        /// </summary>
        /// <returns>The boxcard's changes</returns>
        private PDABoxCardChanges[] GetAllBoxCardChanges()
        {
            // Returned as an array. If reading fails partway, the rows read so far are still
            // returned.
            List<PDABoxCardChanges> changes = new List<PDABoxCardChanges>();

            try
            {
                // A new instance is made for each row, so the list entries are independent.
                PDABoxCardChanges change;
                //Get the changes
                SqlCeDataReader rdr = m_dbConnection.consultar("SELECT BOXCARDID, ACTIONDATE, STAFFID, STATUS FROM BOXCARDCHANGES");
                if (rdr != null)
                {
                    while (rdr.Read())
                    {
                        change = new PDABoxCardChanges();
                        // BOXCARDID and STAFFID are read as 64-bit values, matching the BigInt
                        // parameters used when inserting.
                        change.BoxCardId = rdr.GetInt64(0);
                        change.ActionDate = rdr.GetDateTime(1);
                        change.StaffId = rdr.GetInt64(2);
                        change.Status = rdr.GetInt32(3);
                        changes.Add(change);
                    }

                    // Closed only when the read finishes without error.
                    rdr.Close();
                    rdr.Dispose();
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so a sender may get a partial or empty set.
                Logger.GetInstance().WriteErrorLog("Error in GetAllBoxCardChanges. --> " + ex.Message);
            }

            // An empty array means no pending changes or a failed read.
            return changes.ToArray();
        }

        /// <summary>
        /// Deletes all boxcard's changes in the data base.
        /// </summary>
        private void DeleteAllBoxCardChanges()
        {
            // Removes every row, not just those read by GetAllBoxCardChanges. Holding
            // LOCK_BOXCARDCHANGES between that read and this delete keeps rows inserted in between
            // from being removed unsent.
            m_dbConnection.borrar("DELETE FROM BOXCARDCHANGES");
        }

        #endregion

        #endregion



    }
}
