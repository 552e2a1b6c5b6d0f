/*
 * Stores and queries the device's local card data in SQL Server CE, driven by the current plant
 * and view held in Validador. Cards are read from Card and copied into CARDCHANGES in batches by
 * SaveToCardChanges, which delegates to RegisterCardChanges; the bringBack flag splits those rows
 * into status updates and cards to bring back. GetAllCardsToUpdateStatus and
 * GetAllCardsToBringBack read the two groups, and DeleteChangedCard and
 * DeleteChangedCardToBringBack remove them by id, each touching only its own bringBack value.
 * GetSemaphoreStatus, NumberOfCards and the other counters derive header and status values from
 * the same tables, and several of them write Validador.cardsPendingToReturn. SaveCutPoints upserts
 * cut points that card queries join against, and RegisterCardChanges raises CardsCountChangedEvent
 * after removing brought-back cards.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlServerCe;
using SICRET_PDA.SicretPDAWS;
using System.Data;
using System.Data.SqlTypes;
namespace SICRET_PDA.DB
{
    public partial class DBManager
    {
        /// <summary>
        /// Obtiene las tarjetas de todas los box(salidas)
        /// </summary>
        /// <param name="boxIds">array de tarjetass</param>
        /// <returns></returns>
        public List<PDACard> GetAllCardsByBox(List<int> boxIds)
        {
            // The column list is fixed and shared with ReadCards, which receives this text
            // followed by " WHERE " and the filter built below.
            string query = @"SELECT cardId, code, status, functionalLocation,
            requesterPlant, locationPlant, realStartDate, realEndDate, printed, authorized, cutOrder, replenishmentOrder,
            cutRequester, cutOperator, replenishmentOperator, requestedStartDate, company, cutPointId, requester, 
            functionalLocationDescription, justReplenished, isGroupedIsolation, boxId, groundCard,sharedCards, alternativeCutPoint, isSubordinateGeneration, hasCutPointWithGrounds from Card ";
            // The plant filter is always applied, so Validador.CurrentPlant must be set before
            // calling; with no box ids the result is every card of that plant.
            string where = " locationPlant = " + Validador.CurrentPlant.Id;
            // A null or empty list skips the box filter entirely rather than returning nothing.
            if (boxIds != null&& boxIds.Count > 0)
            {
                where += " AND (";
                // Each id becomes "boxId = 'n' OR "; the Substring then drops the last "OR ", so
                // for boxIds {5, 7} the filter reads " locationPlant = P AND (boxId = '5' OR boxId
                // = '7' )".
                for(int i = 0; i < boxIds.Count; i++)
                {
                    where += "boxId = '" + boxIds[i] + "' OR ";
                }
                where = where.Substring(0, where.Length - 3);
                where += ")";
            }
            
            return ReadCards(query + " WHERE " + where);
        }
        /// <summary>
        /// Obtiene el estado de la Tarjeta en base a unas reglas, ya que define en que punto del circuito se encuentra la
        /// tarjeta
        /// </summary>
        /// <returns></returns>
        public SemaphoreStatus GetSemaphoreStatus()
        {
            // Only the BOXES and CUTS views are checked; any other view falls through to GREEN.
            // Within a view, pending returns (RED) win over pending edits (YELLOW).
            if (Validador.CurrentView == ApplicationViews.BOXES)
            {
                // Storing the count here updates the shared pending-return counter as a side
                // effect of asking for the colour.
                Validador.cardsPendingToReturn = ExecuteScalar( "SELECT COUNT(*) FROM BOX WHERE BRINGBACK = 1");
                if (Validador.cardsPendingToReturn >= 1)
                {
                    return SemaphoreStatus.RED;
                }
                else
                {
                    // With nothing to bring back, any row in BOXCHANGES or BOXCARDCHANGES means
                    // local changes are still waiting, which yields YELLOW.
                    if (ExecuteScalar("SELECT COUNT(*) FROM BOXCHANGES") >= 1
                        || ExecuteScalar("SELECT COUNT(*) FROM BOXCARDCHANGES") >= 1)
                    {
                        Validador.cardsPendingToReturn = 0;
                        return SemaphoreStatus.YELLOW;
                    }
                }
            }
            else if (Validador.CurrentView == ApplicationViews.CUTS)
            {
                // The cuts view reads returns and edits from the single CARDCHANGES table, so RED
                // is any row with BRINGBACK = 1 and YELLOW is any other row.
                Validador.cardsPendingToReturn = ExecuteScalar("SELECT COUNT(*) FROM CARDCHANGES WHERE BRINGBACK = 1");
                if (Validador.cardsPendingToReturn >= 1)
                {
                    return SemaphoreStatus.RED;
                }
                else
                {
                    if (ExecuteScalar("SELECT COUNT(*) FROM CARDCHANGES") >= 1)
                    {
                        Validador.cardsPendingToReturn = 0;
                        return SemaphoreStatus.YELLOW;
                    }
                }
            }
            // Reached when neither view has pending rows or the view is neither BOXES nor CUTS;
            // the shared counter is cleared so it never shows a stale value.
            Validador.cardsPendingToReturn = 0;
            return SemaphoreStatus.GREEN;
        }
        /// <summary>
        /// Obtiene todas las tarjetas a actulizar status
        /// </summary>
        /// <returns>Devuelve un array con las tarjetas a actualizar status</returns>
        public PDACardChange[] GetAllCardsToUpdateStatus()
        {
            // Returns an empty array, not null, when the reader cannot be obtained.
            List<PDACardChange> cardChanges = new List<PDACardChange>();

            // Actualizar las tarjetas registradas en CardChanges a excepción de las tarjetas que se deben
            // devolver (campo cardBringsBack en true)
            PDACardChange cardChange;
            // Only rows with bringBack = 0 are read; the brought-back group is read separately by
            // GetAllCardsToBringBack.
            SqlCeDataReader reader = m_dbConnection.consultar("SELECT cardId, status, realStartDate, realEndDate, cutRequester,  cutOperator, replenishmentOperator, alternativeCutPoint FROM CARDCHANGES WHERE bringBack = 0");
            if (reader != null)
            {
                while (reader.Read())
                {
                    cardChange = new PDACardChange();
                    cardChange.CardId = reader.GetInt64(0);
                    cardChange.Status = reader.GetInt32(1);
                    // Null dates become DateTime.MinValue and null text fields become null, so
                    // callers test those values instead of DBNull.
                    cardChange.RealStartDate = reader.IsDBNull(2) ? DateTime.MinValue : reader.GetDateTime(2);
                    cardChange.RealEndDate = reader.IsDBNull(3) ? DateTime.MinValue : reader.GetDateTime(3);
                    cardChange.CutRequester = reader.IsDBNull(4) ? null : reader.GetString(4); ;
                    cardChange.CutOperator = reader.IsDBNull(5) ? null : reader.GetString(5); ;
                    cardChange.ReplenishmentOperator = reader.IsDBNull(6) ? null : reader.GetString(6); ;
                    // Set explicitly to false because the query filter guarantees every row read
                    // here has bringBack = 0.
                    cardChange.BringBack = false;
                    cardChange.AlternativeCutPoint = reader.IsDBNull(7) ? null : reader.GetString(7);
                    cardChanges.Add(cardChange);
                }
                cardChange = null;
                reader.Dispose();
                reader.Close();
            }

            return cardChanges.ToArray();
        }

        /// <summary>
        /// Obtiene todas las tarjetas en función de un tipo de suministro
        /// </summary>
        /// <returns>Devuelve un array con el código de las tarjetas</returns>
        public string[] GetAllCardsOfSupplyTypes(int[] supplyTypeIds, bool withOrWithout)
        {
            List<string> cardCodes = new List<string>();
            string idscards = "";

            // With no supply types, withOrWithout decides between nothing (IN an empty set) and
            // every card (NOT IN an empty set).
            if (supplyTypeIds == null || supplyTypeIds.Length == 0){
                if (withOrWithout)
                {
                    // Matching an empty set of supply types gives no cards.
                    return cardCodes.ToArray();
                }else
                {
                    // Excluding an empty set keeps all cards, so every Code in Card is returned
                    // unfiltered.
                    SqlCeDataReader reader = m_dbConnection.consultar("SELECT Code FROM Card");
                    if (reader != null)
                    {
                        while (reader.Read())
                        {
                            cardCodes.Add(reader.GetString(0).Trim());
                        }
                        reader.Dispose();
                        reader.Close();
                    }
                    
                }
            }
            else
            {
                for (int i = 0; i < supplyTypeIds.Length; i++)
                {
                    // Builds a comma list without a trailing comma; for {3, 5} the result is
                    // "3,5".
                    idscards += supplyTypeIds[i] + (i < supplyTypeIds.Length - 1 ? "," : "");
                }

                
                // The inner JOIN means a card whose cutPointId has no row in Cutpoint is left out
                // in both the IN and the NOT IN form.
                SqlCeDataReader reader = m_dbConnection.consultar("SELECT Code FROM Card r JOIN Cutpoint cp ON r.cutPointId = cp.cutPointId WHERE cp.supplyKindId " + (withOrWithout ? "IN" : "NOT IN") + " (" + idscards + ") ");
                if (reader != null)
                {
                    while (reader.Read())
                    {
                        // Codes are trimmed of surrounding white space before being returned.
                        cardCodes.Add(reader.GetString(0).Trim());
                    }

                    reader.Dispose();
                    reader.Close();
                }
            }

            return cardCodes.ToArray();
        }
        /// <summary>
        /// Obtiene todas las tarjetas
        /// </summary>
        /// <returns>Devuelve un array con el código de las tarjetas</returns>
        public string[] GetAllCards()
        {
           // Passing an empty array with false takes the "exclude nothing" path, so this returns
           // the code of every card.
           return GetAllCardsOfSupplyTypes(new int[0], false);
        }
        /// <summary>
        /// Obtiene todas las tarjetas a devolver
        /// </summary>
        /// <returns>Devuelve un array con las tarjetas pendientes de devolver</returns>
        public PDACardChange[] GetAllCardsToBringBack()
        {
            List<PDACardChange> cardChanges = new List<PDACardChange>();
            // Any exception is logged and the cards read before it are still returned.
            try
            {
                // Obtener las tarjetas que vuelven y devolverlas como tarjetas a actualizar
                PDACardChange cardChange;
                // Reads the same columns as GetAllCardsToUpdateStatus but only rows with bringBack
                // = 1.
                SqlCeDataReader reader = m_dbConnection.consultar("SELECT cardId, status, realStartDate, realEndDate, cutRequester,cutOperator, replenishmentOperator, alternativeCutPoint FROM CARDCHANGES WHERE bringBack = 1");
                if (reader != null)
                {
                    while (reader.Read())
                    {
                        cardChange = new PDACardChange();
                        cardChange.CardId = reader.GetInt64(0);
                        cardChange.Status = reader.GetInt32(1);
                        cardChange.RealStartDate = reader.IsDBNull(2) ? DateTime.MinValue : reader.GetDateTime(2);
                        cardChange.RealEndDate = reader.IsDBNull(3) ? DateTime.MinValue : reader.GetDateTime(3);
                        cardChange.CutRequester = reader.IsDBNull(4) ? null : reader.GetString(4); ;
                        cardChange.CutOperator = reader.IsDBNull(5) ? null : reader.GetString(5); ;
                        cardChange.ReplenishmentOperator = reader.IsDBNull(6) ? null : reader.GetString(6); ;
                        // Marked true so the caller can tell these entries apart from plain status
                        // updates.
                        cardChange.BringBack = true;
                        cardChange.AlternativeCutPoint = reader.IsDBNull(7) ? null : reader.GetString(7);
                        cardChanges.Add(cardChange);
                    }
                    cardChange = null;
                    reader.Dispose();
                    reader.Close();
                    reader = null;
                }
            }
            catch(Exception ex)
            {
                // Only the exception message is logged; the method never throws to its caller.
                Logger.GetInstance().WriteErrorLog("Error in GetAllCardsToBringBack: --> " + ex.Message);
            }

            return cardChanges.ToArray();
        }

        /// <summary>
        /// Engancha las tarjetas devueltas por WS
        /// </summary>
        /// <param name="requests">Array de Request a guardar(validación)</param>
        /// <returns>Devuelve true si ha ido bien y false en caso de error</returns>
        public bool SaveToCardChanges(PDACard[] requests, bool toReturn)
        {
            // Sends requests to RegisterCardChanges in batches and returns false if any batch
            // fails, while still processing every later batch.
            bool toret = true;
            int count = 0;
            List<PDACard> currentRequests = new List<PDACard>();
            // requests must not be null, since its Length is read without a check.
            for (int i = 0; i < requests.Length; i++)
            {
                count++;
                currentRequests.Add(requests[i]);
                // The check runs after adding, so each batch holds 401 cards; for 1000 requests
                // the batches are 401, 401 and 198.
                if (count > 400) //maximo de parametros del insert
                {
                    count = 0;
                    // A failing batch only clears the result flag; the loop keeps going so the
                    // remaining cards are still registered.
                    if (!RegisterCardChanges(currentRequests.ToArray(), toReturn))
                    {
                        toret = false;
                    }
                    currentRequests = new List<PDACard>();
                }
            }
            // Sends whatever is left after the last full batch; when the count is an exact
            // multiple of 401 nothing remains to send.
            if (count != 0)
            {
                if (!RegisterCardChanges(currentRequests.ToArray(), toReturn))
                    toret = false;
            }

            return toret;
        }


        /// <summary>
        /// Copies the given cards from Card into CARDCHANGES with the requested bringBack value,
        /// updating rows that already exist for the same card and status.
        /// </summary>
        private bool RegisterCardChanges(PDACard[] changedCard, bool toReturn)
        {
            bool toret = true;

            try
            {
                string where = " ";
                int bringBack = toReturn ? 1 : 0;
                // An empty or null batch is reported as a failure instead of running an IN clause
                // with no values.
                if (changedCard == null || changedCard.Length == 0)
                {
                    return false;
                }
                // The column is chosen from the first card only: a nonzero Id selects cardId,
                // otherwise the card code is used.
                if (changedCard[0].Id != 0)
                {
                    where += "cardId in(";
                }
                else
                {
                    where += "code in(";
                }
                // Each card contributes its Id when nonzero or its escaped Code in quotes; for ids
                // 10 and 12 the filter becomes " cardId in(10,12)".
                foreach (PDACard sc in changedCard)
                {
                    if (sc.Id != 0)
                    {
                        where += sc.Id + ",";
                    }
                    else
                    {
                        where += "'" + EscapeSqlLiteral(sc.Code) + "',";
                    }
                }
                where = where.Substring(0, where.Length - 1);
                where += ")";

                // Preparar los statements
                SqlCeCommand insertCardChangeStatement = m_dbConnection.CreateCommand();
                // Parameters are added in the same order as the indexes used below, 0 to 8, with
                // bringBack at 7 and alternativeCutPoint at 8.
                insertCardChangeStatement.CommandText = "INSERT INTO CARDCHANGES (cardId, status, realStartDate, realEndDate, cutRequester, cutOperator, replenishmentOperator, bringBack, alternativeCutPoint) VALUES (@cardid, @status, @realstartdate, @realenddate, @cutrequester, @cutoperator, @replenishmentoperator, @bringback, @alternativeCutPoint)";
                SqlCeParameter parameter;
                parameter = null;
                parameter = new SqlCeParameter("@cardid", SqlDbType.BigInt);
                insertCardChangeStatement.Parameters.Add(parameter);
                parameter = new SqlCeParameter("@status", SqlDbType.Int);
                insertCardChangeStatement.Parameters.Add(parameter);
                parameter = new SqlCeParameter("@realstartdate", SqlDbType.DateTime);
                insertCardChangeStatement.Parameters.Add(parameter);
                parameter = new SqlCeParameter("@realenddate", SqlDbType.DateTime);
                insertCardChangeStatement.Parameters.Add(parameter);
                parameter = new SqlCeParameter("@cutrequester", SqlDbType.NChar, 15);
                insertCardChangeStatement.Parameters.Add(parameter);
                parameter = new SqlCeParameter("@cutoperator", SqlDbType.NChar, 15);
                insertCardChangeStatement.Parameters.Add(parameter);
                parameter = new SqlCeParameter("@replenishmentoperator", SqlDbType.NChar, 15);
                insertCardChangeStatement.Parameters.Add(parameter);
                parameter = new SqlCeParameter("@bringback", SqlDbType.Bit);
                insertCardChangeStatement.Parameters.Add(parameter);
                parameter = new SqlCeParameter("@alternativeCutPoint", SqlDbType.NChar, 100);
                insertCardChangeStatement.Parameters.Add(parameter);
                insertCardChangeStatement.Prepare();

                SqlCeCommand updateCardChangeStatement = m_dbConnection.CreateCommand();
                // An existing change keeps its stored dates and operators; only its bringBack flag
                // is rewritten.
                updateCardChangeStatement.CommandText = "UPDATE CARDCHANGES SET bringback = @bringback WHERE cardId=@cardid AND status = @status";
                parameter = new SqlCeParameter("@cardid", SqlDbType.BigInt);
                updateCardChangeStatement.Parameters.Add(parameter);
                parameter = new SqlCeParameter("@status", SqlDbType.Int);
                updateCardChangeStatement.Parameters.Add(parameter);
                parameter = new SqlCeParameter("@bringback", SqlDbType.Bit);
                updateCardChangeStatement.Parameters.Add(parameter);
                updateCardChangeStatement.Prepare();

                // Loads every existing card/status pair so each card read below is classed as an
                // update or an insert without querying row by row.
                SqlCeDataReader bringBackReader = m_dbConnection.consultar("SELECT cardId, status FROM CARDCHANGES");
                SortedList<string, bool> cardsToBringBack = new SortedList<string, bool>();
                if (bringBackReader != null)
                {
                    while (bringBackReader.Read())
                    {
                        // Keys look like "42-3" for card 42 in status 3; SortedList.Add throws on
                        // a repeated key, which the catch below turns into a false result.
                        cardsToBringBack.Add(bringBackReader.GetInt64(0) + "-" + bringBackReader.GetInt32(1), false);
                    }
                    bringBackReader.Dispose();
                    bringBackReader.Close();
                    bringBackReader = null;
                }
                // Consultar las tarjetas de la tabla card
                SqlCeDataReader cardReader = m_dbConnection.consultar("SELECT cardId, status, realStartDate, realEndDate, cutRequester, cutOperator, replenishmentOperator, alternativeCutPoint, isSubordinateGeneration FROM Card WHERE " + where);
                //Coger las tarjetas de la tabla Card e insertar en la tabla cardChanges, y actualizar los cambios de bringback
                while (cardReader.Read())
                {
                    //Si tiene en la tabla de cardChanges el mismo id y otro estado, solo actualiza los bring back (la fecha le da igual)
                    if (cardsToBringBack.ContainsKey(cardReader.GetInt64(0) + "-" + cardReader.GetInt32(1)))
                    {
                        // The same card in the same status already exists, so only the bringBack
                        // value is applied.
                        updateCardChangeStatement.Parameters[0].Value = cardReader.GetInt64(0);
                        updateCardChangeStatement.Parameters[1].Value = cardReader.GetInt32(1);
                        updateCardChangeStatement.Parameters[2].Value = bringBack;
                        if (!m_dbConnection.ExecuteNonQuery(ref updateCardChangeStatement))
                        {
                            toret = false;
                        }
                    }
                    else //En caso contrario inserta el registro en la tabla de cardchanges
                    {
                        // A new card/status pair copies its dates, operators and alternative cut
                        // point from Card, using reader columns 0 to 7.
                        insertCardChangeStatement.Parameters[0].Value = cardReader.GetInt64(0);
                        insertCardChangeStatement.Parameters[1].Value = cardReader.GetInt32(1);
                        // Null dates are written as SqlDateTime.Null and null strings as
                        // DBNull.Value so the stored columns stay null.
                        insertCardChangeStatement.Parameters[2].Value = cardReader.IsDBNull(2) ? System.Data.SqlTypes.SqlDateTime.Null : cardReader.GetDateTime(2);
                        insertCardChangeStatement.Parameters[3].Value = cardReader.IsDBNull(3) ? System.Data.SqlTypes.SqlDateTime.Null : cardReader.GetDateTime(3);
                        insertCardChangeStatement.Parameters[4].Value = !cardReader.IsDBNull(4) ? (object)cardReader.GetString(4) : System.DBNull.Value;
                        insertCardChangeStatement.Parameters[5].Value = !cardReader.IsDBNull(5) ? (object)cardReader.GetString(5) : System.DBNull.Value;
                        insertCardChangeStatement.Parameters[6].Value = !cardReader.IsDBNull(6) ? (object)cardReader.GetString(6) : System.DBNull.Value;
                        insertCardChangeStatement.Parameters[7].Value = bringBack;
                        insertCardChangeStatement.Parameters[8].Value = !cardReader.IsDBNull(7) ? (object)cardReader.GetString(7) : System.DBNull.Value;
                        if (!m_dbConnection.ExecuteNonQuery(ref insertCardChangeStatement))
                        {
                            toret = false;
                        }
                        // Recording the key stops a second Card row with the same id and status in
                        // this batch from being inserted again.
                        cardsToBringBack.Add(cardReader.GetInt64(0) + "-" + cardReader.GetInt32(1), false); //Para que no vuelva a introducir mas de una tarjeta con el mismo id y el mismo estado
                    }
                }
                cardReader.Close();
                cardReader.Dispose();

                // Eliminar los statements
                insertCardChangeStatement.Dispose();
                updateCardChangeStatement.Dispose();

                // Borrar las tarjetas que hay que traer de la tabla de tarjetas para que no molesten
                if (bringBack == 1)
                {
                    // Brought-back cards are removed from Card, then any cut point no longer used
                    // by a remaining card is removed; the second delete runs only if the first
                    // succeeds.
                    toret = m_dbConnection.borrar("DELETE FROM Card WHERE cardId IN (SELECT cardId from CARDCHANGES WHERE bringBack = 1)")
                        && m_dbConnection.borrar("DELETE FROM CUTPOINT WHERE cutPointId not in (SELECT DISTINCT CUTPOINTID FROM Card)");

                    // The header count changes after the deletions, so subscribers are told the
                    // new NumberOfCards value.
                    SendEventCount(NumberOfCards());
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one from the key list above, is logged and the batch is
                // reported as failed.
                Logger.GetInstance().WriteErrorLog("Error in RegisterCardChanges: --> " + ex.Message);
                return false;
            }

            return toret;
        }

        /// <summary>
        /// Borra todas las tarjetas
        /// </summary>
        /// <returns></returns>
        public bool DeleteAllChangedCards()
        {
            // Empties CARDCHANGES for both groups, status updates and returns alike.
            return m_dbConnection.borrar("DELETE FROM CARDCHANGES");
        }

        /// <summary>
        /// Borra los registros de las tarjetas
        /// </summary>
        /// <param name="cardChanges">Array de tarjetas a borrar</param>
        /// <returns>Devuelve true o false si ha ido bien o no</returns>
        public bool DeleteChangedCard(PDACardChange[] cardChanges)
        {
            // A null or empty array returns false without touching the table.
            if (cardChanges != null && cardChanges.Length > 0)
            {
                bool toret = true;
                // Only status-update rows (bringBack = 0) are deleted, so a card also queued to be
                // brought back keeps that row.
                string where = "DELETE FROM CARDCHANGES WHERE bringBack = 0 and cardId IN (";
                int count = 0;
                for(int i = 0; i < cardChanges.Length; i++)
                {
                    count++;
                    where += cardChanges[i].CardId + ",";
                    // As in SaveToCardChanges, a statement runs every 401 ids; for 401 changes the
                    // batch runs inside the loop and count returns to 0, so no final statement is
                    // sent.
                    if (count > 400)
                    {
                        count = 0;
                        where = where.Substring(0, where.Length - 1) + ")";
                        if (!m_dbConnection.borrar(where))
                        {
                            toret = false;
                        }
                        where = "DELETE FROM CARDCHANGES WHERE bringBack = 0 and cardId IN (";
                    }
                }
                // Closes the list by replacing the trailing comma with ")" and runs the last
                // partial batch.
                if (count != 0)
                {
                    where =  where.Substring(0, where.Length - 1) + ")";
                    if (!m_dbConnection.borrar(where))
                        toret = false;
                }

                return toret;
            }
            else
                return false;
        }

        /// <summary>
        /// Borra los registros de las tarjetas por id
        /// </summary>
        /// <param name="cardChanges">Array de tarjetas a borrar</param>
        /// <returns>Devuelve true o false si ha ido bien o no</returns>
        public bool DeleteChangedCardToBringBack(PDACardChange[] cardChanges)
        {
            if (cardChanges != null && cardChanges.Length > 0)
            {
                bool toret = true;
                // Mirrors DeleteChangedCard but removes only rows with bringBack = 1.
                string where = "DELETE FROM CARDCHANGES WHERE bringBack = 1 and cardId IN (";
                int count = 0;
                for(int i = 0; i < cardChanges.Length; i++)
                {
                    count++;
                    where += cardChanges[i].CardId + ",";
                    if (count > 400)
                    {
                        count = 0;
                        where = where.Substring(0, where.Length - 1) + ")";
                        if (!m_dbConnection.borrar(where))
                        {
                            toret = false;
                        }
                        where = "DELETE FROM CARDCHANGES WHERE bringBack = 1 and cardId IN (";
                    }
                }
                if (count != 0)
                {
                    where = where.Substring(0, where.Length - 1) + ")";

                    if (!m_dbConnection.borrar(where))
                        toret = false;
                }

                return toret;
            }
            else
                return false;
        }

        /// <summary>
        /// Evento que se lanza cuando cambia el contador de la cabecera
        /// </summary>
        public delegate void CardsCountChanged(int cardsCount);

        /// <summary>
        /// Subscriptions are added and removed under a lock on this instance, so concurrent callers
        /// do not interleave the changes.
        /// </summary>
        public event CardsCountChanged CardsCountChangedEvent
        {
            add
            {
                lock (this)
                {
                    ce += value;
                }
            }
            remove
            {
                lock (this)
                {
                    ce -= value;
                }
            }
        }

        /// <summary>
        /// Pasamos el conteo de la cabecera
        /// </summary>
        public void SendEventCount(int count)
        {
            // No notification is raised while CardsCountChangedEventDisabled is true.
            if (!CardsCountChangedEventDisabled)
            {
                if (ce != null)
                {
                    ce(count);
                }
            }
        }

        /// <summary>
        /// Devuelve el conteo de las cards
        /// </summary>
        /// <returns></returns>
        public int NumberOfCards()
        {
            try
            {
                int count = 0;
                // Without a current plant, or in any view other than BOXES or CUTS, the count is
                // 0.
                if (Validador.CurrentPlant != null)
                {
                    if (Validador.CurrentView == ApplicationViews.BOXES)
                    {
                        // Like GetSemaphoreStatus, this also refreshes the shared pending-return
                        // counter as a side effect.
                        Validador.cardsPendingToReturn = ExecuteScalar("SELECT COUNT(*) FROM BOX WHERE BRINGBACK = 1");
                        // In the boxes view the header shows boxes of the current plant that are
                        // not being brought back.
                        count = GetInstance().ExecuteScalar("SELECT count(1) from Box where plantId = " + Validador.CurrentPlant.Id + " and bringBack = 0");
                    }
                    else if (Validador.CurrentView == ApplicationViews.CUTS)
                    {
                        Validador.cardsPendingToReturn = ExecuteScalar("SELECT COUNT(*) FROM CARDCHANGES WHERE BRINGBACK = 1");
                        // In the cuts view the header shows every card of the current plant,
                        // without a status filter.
                        count = GetInstance().ExecuteScalar("SELECT count(1) from Card where LOCATIONPLANT = " + Validador.CurrentPlant.Id);
                    }
                }
                return count;
            }
            catch (Exception)
            {
                // Any failure yields 0 instead of throwing, so the header shows zero when the
                // query fails.
                return 0;
            }
        }

        /// <summary>
        /// Devuelve el conteo de las cards
        /// </summary>
        /// <returns></returns>
        public int NumberOfCardsPendingToReturn()
        {
            try
            {
                int count = 0;
                if (Validador.CurrentPlant != null)
                {
                    if (Validador.CurrentView == ApplicationViews.BOXES)
                    {
                        // The boxes view counts BoxCardChanges rows to bring back for the current
                        // plant only.
                        count = GetInstance().ExecuteScalar("SELECT count(1) from BoxCardChanges where plantId = " + Validador.CurrentPlant.Id + " and bringBack = 1");
                    }
                    else if (Validador.CurrentView == ApplicationViews.CUTS)
                    {
                        // The cuts view counts every CARDCHANGES row to bring back, without a
                        // plant filter.
                        count = GetInstance().ExecuteScalar("SELECT count(1) from CardChanges where bringBack = 1");
                    }
                }
                return count;
            }
            catch (Exception)
            {
                return 0;
            }
        }
        /// <summary>
        /// Obtiene el número de tarjetas de corte cortadas de la BD.
        /// Esto se usa para calcular el número de tarjetas que aún faltan por enviar en la confirmaciónd e corte.
        /// </summary>
        /// <returns>Número de tarjetas de corte</returns>
        public int NumberOfCutCards()
        {
            // Counts cards of the current plant in any of five statuses: CUT, CUTTED, CLOSED,
            // PENDING_GROUNDS_C or PENDING_GROUNDS_F. Validador.CurrentPlant must be set, as there
            // is no null check or catch here.
            int count = GetInstance().ExecuteScalar("SELECT count(1) from Card where LOCATIONPLANT = " + Validador.CurrentPlant.Id
                + " and (status = " + (int)CardStatus.CUT + " or status = " + (int)CardStatus.CUTTED + " or status = " + (int)CardStatus.CLOSED + 
                " or status = " + (int)CardStatus.PENDING_GROUNDS_C + " or status = " + (int)CardStatus.PENDING_GROUNDS_F + ")");
            return count;
        }
        /// <summary>
        /// Metodo que indica si hay tarjetas Cuttable o Replenishment
        /// </summary>
        /// <returns></returns>
        public bool AreAnyCardForCut()
        {
            // A card counts as ready to cut when its status is NOT_CUTTED or AUTHORIZED.
            int count = GetInstance().ExecuteScalar("SELECT count(1) from Card where LOCATIONPLANT = " + Validador.CurrentPlant.Id
                + " and (status = " + (int)CardStatus.NOT_CUTTED + " or status = " + (int)CardStatus.AUTHORIZED + ")" );
            return count > 0;
        }
        public bool AreAnyCardForReplenishment()
        {
            // Ready for replenishment means CUT, CUTTED or PENDING_GROUNDS_F; unlike
            // NumberOfCutCards, CLOSED and PENDING_GROUNDS_C are not included.
            int count = GetInstance().ExecuteScalar("SELECT count(1) from Card where LOCATIONPLANT = " + Validador.CurrentPlant.Id
                + " and (status = " + (int)CardStatus.CUT + " or status = " + (int)CardStatus.CUTTED + " or status = " + (int)CardStatus.PENDING_GROUNDS_F + ")");
            return count > 0;
        }
        /// <summary>
        /// Metodo para saber si un punto de corte tiene codigo de control, para no escanear en confirmacion de corte.
        /// </summary>
        /// <param name="cutPointCode">Codigo del punto de corte</param>
        /// <returns>Si el punto de corte tiene codigo de control o no</returns>
        public bool HasControlCode(string cutPointCode)
        {
            // TrimEnd with an empty char array strips trailing white space; the result is true
            // only when exactly one cut point matches, so zero or several matches give false. A
            // null code throws.
            return (ExecuteScalar("SELECT COUNT(*) FROM CUTPOINT WHERE cutPointCode='" + 
                EscapeSqlLiteral(cutPointCode.TrimEnd(new char[] { })) + "' and hasControlCode = 1") == 1);
        }

        /// <summary>
        /// Guardar los puntos de corte
        /// </summary>
        /// <param name="cutPoints">Array de puntos de corte</param>
        /// <returns>Devuelve true o false si ha ido bien o no</returns>
        public bool SaveCutPoints(PDACutPoint[] cutPoints)
        {
            bool toret = true;
            
            // An empty array returns true without reading or writing the table.
            if (cutPoints.Length > 0)
            {
                SortedList<long, PDACutPoint> cutpointsAVar = new SortedList<long, PDACutPoint>();
                // Duplicate ids are dropped, keeping the first occurrence, and ids of zero or less
                // are skipped altogether.
                foreach (PDACutPoint cp in cutPoints)
                {
                    if (!cutpointsAVar.ContainsKey(cp.Id) && cp.Id > 0)
                        cutpointsAVar.Add(cp.Id, cp);
                }

                // Preparar los statements
                SqlCeCommand insertCutPointStatement = m_dbConnection.CreateCommand();
                insertCutPointStatement.CommandText = "INSERT INTO CUTPOINT (supplyKindId, plant, cutPointId, cutPointCode, hasControlCode) VALUES (@supplykindid, @plant, @cutpointid, @cutpointcode, @hascontrolcode)";
                SqlCeParameter parameter;
                parameter = null;
                parameter = new SqlCeParameter("@supplykindid", SqlDbType.Int);
                insertCutPointStatement.Parameters.Add(parameter);
                parameter = new SqlCeParameter("@plant", SqlDbType.Int);
                insertCutPointStatement.Parameters.Add(parameter);
                parameter = new SqlCeParameter("@cutpointid", SqlDbType.BigInt);
                insertCutPointStatement.Parameters.Add(parameter);
                parameter = new SqlCeParameter("@cutpointcode", SqlDbType.NChar, 26);
                insertCutPointStatement.Parameters.Add(parameter);
                parameter = new SqlCeParameter("@hascontrolcode", SqlDbType.Bit);
                insertCutPointStatement.Parameters.Add(parameter);
                insertCutPointStatement.Prepare();

                SqlCeCommand updateCutPointStatement = m_dbConnection.CreateCommand();
                updateCutPointStatement.CommandText = @"UPDATE CUTPOINT SET supplyKindId = @supplykindid, plant = @plant, cutPointCode = @cutpointcode, 
                    hasControlCode = @hascontrolcode WHERE cutPointId = @cutpointid";
                parameter = null;
                parameter = new SqlCeParameter("@supplykindid", SqlDbType.Int);
                updateCutPointStatement.Parameters.Add(parameter);
                parameter = new SqlCeParameter("@plant", SqlDbType.Int);
                updateCutPointStatement.Parameters.Add(parameter);
                parameter = new SqlCeParameter("@cutpointid", SqlDbType.BigInt);
                updateCutPointStatement.Parameters.Add(parameter);
                parameter = new SqlCeParameter("@cutpointcode", SqlDbType.NChar, 26);
                updateCutPointStatement.Parameters.Add(parameter);
                parameter = new SqlCeParameter("@hascontrolcode", SqlDbType.Bit);
                updateCutPointStatement.Parameters.Add(parameter);
                updateCutPointStatement.Prepare();

                // Loads every stored cut point id so each incoming cut point can be classed as an
                // update or an insert.
                SortedList<long, bool> cutPointsBD = new SortedList<long, bool>();
                SqlCeDataReader reader = m_dbConnection.consultar("SELECT cutPointId from cutpoint");
                if (reader != null)
                {
                    while (reader.Read())
                    {
                        cutPointsBD.Add(reader.GetInt64(0), false);
                    }
                }
                reader.Close();
                reader.Dispose();

                // SortedList orders by key, so cut points are written in ascending Id order rather
                // than in input order.
                for (int i = 0; i < cutpointsAVar.Values.Count; i++)
                {
                    // An existing id overwrites supply kind, plant, code and control-code flag;
                    // only cutPointId stays unchanged.
                    if (cutPointsBD.ContainsKey(cutpointsAVar.Values[i].Id))
                    {
                        updateCutPointStatement.Parameters[0].Value = cutpointsAVar.Values[i].SupplyTypeId;
                        updateCutPointStatement.Parameters[1].Value = cutpointsAVar.Values[i].PlantId;
                        updateCutPointStatement.Parameters[2].Value = cutpointsAVar.Values[i].Id;
                        updateCutPointStatement.Parameters[3].Value = cutpointsAVar.Values[i].Code;
                        updateCutPointStatement.Parameters[4].Value = cutpointsAVar.Values[i].HasControlCode ? 1 : 0;
                        if (!m_dbConnection.ExecuteNonQuery(ref updateCutPointStatement))
                        {
                            toret = false;
                        } 
                    }
                    else
                    {
                        insertCutPointStatement.Parameters[0].Value = cutpointsAVar.Values[i].SupplyTypeId;
                        insertCutPointStatement.Parameters[1].Value = cutpointsAVar.Values[i].PlantId;
                        if (cutpointsAVar.Values[i].Id > 0)
                        {
                            insertCutPointStatement.Parameters[2].Value = cutpointsAVar.Values[i].Id;
                        }else
                        {
                            insertCutPointStatement.Parameters[2].Value = 0;
                        }
                        // On insert a null or empty code is stored as an empty string.
                        if(!String.IsNullOrEmpty(cutpointsAVar.Values[i].Code)){
                            insertCutPointStatement.Parameters[3].Value = cutpointsAVar.Values[i].Code;
                        }else{
                            insertCutPointStatement.Parameters[3].Value = string.Empty;
                        }
                        insertCutPointStatement.Parameters[4].Value = cutpointsAVar.Values[i].HasControlCode ? 1 : 0;
                        if (!m_dbConnection.ExecuteNonQuery(ref insertCutPointStatement))
                        {
                            toret = false;
                        }
                    }
                }

                // Eliminar los statements
                insertCutPointStatement.Dispose();
                updateCutPointStatement.Dispose();
            }

            return toret;
        }


        /// <summary>
        /// Obtiene el id de un punto de la BD a través de su código.
        /// </summary>
        /// <param name="code">Código </param>
        /// <returns></returns>
        public long GetCutPointIdByCode(string code)
        {
            // Returns the id of the first row read for the code; the code is escaped before being
            // placed in the quoted literal.
            SqlCeDataReader reader = m_dbConnection.consultar("SELECT cutPointId from CUTPOINT WHERE cutPointCode = '" + EscapeSqlLiteral(code) + "'");
            if (reader != null && reader.Read())
            {
                long cpId = reader.GetInt64(0);
                reader.Dispose();
                reader.Close();
                return cpId;
            }
            else
            {
                // A missing code is logged with the code between bars and reported as -1, which
                // callers must check before using the id.
                Logger.GetInstance().WriteErrorLog("Cutpoint with code |" + code + "| not found.");
                return -1;
            }

        }
    }
}
