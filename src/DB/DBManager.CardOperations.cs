using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlServerCe;
using System.Data;
using System.Data.Common;
using OpenNETCF.Net;
using Intermec.DataCollection;
using SICRET_PDA.SicretPDAWS;

namespace SICRET_PDA.DB
{
	/// <summary>
	/// Se encarga del manejo de la persistencia de datos en la PDA
	/// </summary>
	public partial class DBManager
	{
        /// <summary>
        /// Método que retorna 0 si hay alguna tarjeta que no ha sido repuesta o tiene como estado un 
        /// estado diferente a 3 o 2, 1 si el número de tarjetas de consignación de un grupo es diferente
        /// a las que hay en la base de datos, y 2 si las tarjetas de consignación de un grupo se han 
        /// repuesto y tienen estado 3 o 2
        /// </summary>
        /// <param name="card">Tarjeta que contiene este grupo</param>
        /// <returns></returns>
        public int AreAllSharedCardsReplenishOrReadyForReplenishInDB(PDACard card)
        {
            // A null card counts as not ready (0), the same result as a card in a status that
            // blocks restoring.
            if (card != null)
            {
                // SharedCards is a ';'-separated list of card ids. A trailing ';' or an empty
                // entry becomes an id of '', which matches no row, so innerCards.Count falls short
                // and the method returns 1.
                string[] subCards = card.SharedCards.Split(';');
                string query = @"SELECT cardId, code, status, functionalLocation,
            requesterPlant, locationPlant, realStartDate, realEndDate, printed, authorized, cutOrder, replenishmentOrder,
            cutRequester, cutOperator, replenishmentOperator, requestedStartDate, company, cutPointId, requester, functionalLocationDescription, 
            justReplenished, isGroupedIsolation, boxId, groundCard, sharedCards, alternativeCutPoint, isSubordinateGeneration, hasCutPointWithGrounds from Card ";
                string where = " WHERE (";

                for (int i = 0; i < subCards.Length; i++)
                {
                    where += "cardId = '" + EscapeSqlLiteral(subCards[i]) + "' OR ";
                }

                where = where.Substring(0, where.Length - 3);
                where += ")";

                List<PDACard> innerCards = ReadCards(query + where);

                foreach (PDACard innerCard in innerCards)
                {
                    if (innerCard != null)
                    {
                        List<PDACard> dependencies = new List<PDACard>();
                        // Matches each card's SharedCardDependency against the id of innerCard,
                        // so every card in the group checks its own dependency list.
                        dependencies = innerCards.FindAll(delegate(PDACard item) { return innerCard.CardId == item.SharedCardDependency; });
                        // Cards with no ground and no cut point with grounds are judged by their
                        // own status. Cards that have a cut point with grounds are judged by the
                        // statuses of their dependencies. A ground card with no such cut point is
                        // judged by its own status, which must be GROUNDLOCKED or a restore state.
                        if (!innerCard.GroundCard && !innerCard.HasCutPointWithGrounds)
                        {
                            if (innerCard.Status != PDACard.CardStatus.CUTREQUESTED && innerCard.Status
                            != PDACard.CardStatus.PRINTED && innerCard.Status != PDACard.CardStatus.CUT_CONFIRMED
                            && innerCard.Status != PDACard.CardStatus.REPLENISHED
                            && innerCard.Status != PDACard.CardStatus.TEMPORALLY_REPLENISHED
                            && innerCard.Status != PDACard.CardStatus.REPLENISHMENT_REQUESTED)
                            {
                                return 0;
                            }
                        }
                        else if (!innerCard.GroundCard && innerCard.HasCutPointWithGrounds)
                        {
                            // With no dependencies the loop does nothing, so the card does not
                            // block the group.
                            foreach (PDACard dependencie in dependencies)
                            {
                                if (dependencie.Status != PDACard.CardStatus.GROUNDLOCKED &&
                                dependencie.Status != PDACard.CardStatus.REPLENISHED
                                && dependencie.Status != PDACard.CardStatus.TEMPORALLY_REPLENISHED
                                && dependencie.Status != PDACard.CardStatus.REPLENISHMENT_REQUESTED)
                                {
                                    return 0;
                                }
                            }
                        }
                        else if (innerCard.GroundCard && !innerCard.HasCutPointWithGrounds)
                        {
                            if (innerCard.Status != PDACard.CardStatus.GROUNDLOCKED &&
                                innerCard.Status != PDACard.CardStatus.REPLENISHED
                                && innerCard.Status != PDACard.CardStatus.TEMPORALLY_REPLENISHED
                                && innerCard.Status != PDACard.CardStatus.REPLENISHMENT_REQUESTED)
                            {
                                return 0;
                            }
                        }
                        else if (innerCard.GroundCard && innerCard.HasCutPointWithGrounds)
                        {
                            foreach (PDACard dependencie in dependencies)
                            {
                                if (dependencie.Status != PDACard.CardStatus.GROUNDLOCKED &&
                                dependencie.Status != PDACard.CardStatus.REPLENISHED
                                && dependencie.Status != PDACard.CardStatus.TEMPORALLY_REPLENISHED
                                && dependencie.Status != PDACard.CardStatus.REPLENISHMENT_REQUESTED)
                                {
                                    return 0;
                                }
                            }
                        }
                    }
                }

                // Runs only after every loaded card has passed the status checks. A group with a
                // bad status returns 0 even when some cards are also missing locally. Example:
                // SharedCards "10;11;12" with only 10 and 11 in the Card table, both in good
                // states, gives 1.
                if (innerCards.Count != subCards.Length)
                {
                    return 1;
                }
            }
            else
            {
                return 0;
            }

            // Also reached when SharedCards lists ids that all exist and every card passed its
            // checks.
            return 2;
        }

		/// <summary>
		/// Verifica que exista una tarjeta con el código dado (sin incluir el secuencial de impresión)
		/// </summary>
		/// <param name="requestCode"></param>
		/// <returns></returns>
		public bool ExistsCardCode(string requestCode)
		{
            // Compares the count to exactly 1, so two rows with the same code also return false.
            return GetInstance().ExecuteScalar("SELECT count(*) FROM Card WHERE code='" + EscapeSqlLiteral(requestCode) + "'") == 1;
		}

		/// <summary>
		/// Indica si existe tarjeta con el código dado sin el secuencial de impresión, en caso que exista
		/// retorna el código que tiene en la BD.
		/// <param name="requestCode">Código sin secuencial</param>
		/// </summary>
		public string ExistsCardCodeWithoutPrintSequence(string requestCode, int plantId)
		{
			string realCode = "";
			// The '_' after '-' matches exactly one character. Only codes whose print sequence has
			// one character are found. Example: "ABC" matches "ABC-1" but not "ABC-12". A '%' or
			// '_' inside requestCode also acts as a wildcard.
			string query = "SELECT code FROM Card WHERE RTRIM(code) LIKE '" + EscapeSqlLiteral(requestCode) + "-_'";
            // A plantId of -1 or less searches all plants.
            if (plantId > -1)
            {
                query += " AND LOCATIONPLANT = " + plantId;
            }
			SqlCeDataReader dbDataReader = m_dbConnection.consultar(query);
			if (dbDataReader != null)
			{
				// The reader is closed only when a row is read. With no rows it is left open and
				// "" is returned.
				if (dbDataReader.Read())
				{
					// Trim is needed because the code column is padded NChar. The same padding is
					// why the LIKE uses RTRIM.
					realCode = dbDataReader.GetString(0).Trim();
					dbDataReader.Close();
					dbDataReader.Dispose();
				}
			}
			return realCode;
		}
		/// <summary>
		/// Obtiene la información de una tarjeta a partir del código 
		/// </summary>
		/// <param name="cardCode">Código de la tarjeta</param>
		/// <returns>Tarjeta encontrada o null</returns>
		public PDACard GetCardByCode(string cardCode)
		{
			List<PDACard> cards = ReadCards("SELECT cardId, code, status, functionalLocation,\r\n            requesterPlant, locationPlant, realStartDate, realEndDate, printed, authorized, cutOrder, replenishmentOrder,\r\n            cutRequester, cutOperator, replenishmentOperator, requestedStartDate, company, cutPointId, requester, functionalLocationDescription, justReplenished, isGroupedIsolation, boxId, groundCard, sharedCards, alternativeCutPoint, isSubordinateGeneration, hasCutPointWithGrounds FROM Card WHERE code = '"+ EscapeSqlLiteral(cardCode) +"'");

			if (cards != null && cards.Count > 0) return cards[0];

			return null;
		}

        /// <summary>
        /// Obtiene la información de una tarjeta a partir del código 
        /// </summary>
        /// <param name="cardCode">Código de la tarjeta</param>
        /// <returns>Tarjeta encontrada o null</returns>
        public PDACard GetCardByCodeAndPlant(string cardCode)
        {
            List<PDACard> cards = ReadCards("SELECT cardId, code, status, functionalLocation," +

                @"requesterPlant, locationPlant, realStartDate, realEndDate, printed, authorized, cutOrder, replenishmentOrder,
            cutRequester, cutOperator, replenishmentOperator, requestedStartDate, company, cutPointId, requester, functionalLocationDescription, justReplenished, isGroupedIsolation, boxId, groundCard,sharedCards, alternativeCutPoint, isSubordinateGeneration, hasCutPointWithGrounds FROM Card WHERE code = '" + EscapeSqlLiteral(cardCode) + "' AND LOCATIONPLANT = " + Validador.CurrentPlant.Id + "");

            if (cards != null && cards.Count > 0) return cards[0];

            return null;
        }

        /// <summary>
        /// Obtiene la información de una tarjeta a partir del secuencial 
        /// </summary>
        /// <param name="Sequence">Secuencial de la tarjeta</param>
        /// <returns>Tarjeta encontrada o null</returns>
        public PDACard GetCardBySequence(string Sequence)
        {
            List<PDACard> cards = ReadCards("SELECT cardId, code, status, functionalLocation," +

                @"requesterPlant, locationPlant, realStartDate, realEndDate, printed, authorized, cutOrder, replenishmentOrder,
            cutRequester, cutOperator, replenishmentOperator, requestedStartDate, company, cutPointId, requester, functionalLocationDescription, justReplenished, isGroupedIsolation, boxId, groundCard,sharedCards, alternativeCutPoint, isSubordinateGeneration, hasCutPointWithGrounds FROM Card WHERE rtrim(code) like '________" + EscapeSqlLiteral(Sequence) + "%'");

            if (cards != null && cards.Count > 0) return cards[0];

            return null;
        }

        /// <summary>
		/// Obtiene la información de una tarjeta a partir de su identificador 
		/// </summary>
		/// <param name="cardId">Identificador de la tarjeta</param>
		/// <returns>Tarjeta encontrada o null</returns>
		public PDACard GetCardById(long cardId)
		{
			List<PDACard> cards = ReadCards("SELECT cardId, code, status, functionalLocation,\r\n            requesterPlant, locationPlant, realStartDate, realEndDate, printed, authorized, cutOrder, replenishmentOrder,\r\n            cutRequester, cutOperator, replenishmentOperator, requestedStartDate, company, cutPointId, requester, functionalLocationDescription, justReplenished, isGroupedIsolation, boxId, groundCard, sharedCards, alternativeCutPoint, isSubordinateGeneration, hasCutPointWithGrounds FROM Card WHERE cardId = "+ cardId +"");

			if (cards != null && cards.Count > 0) return cards[0];

			return null;
		}

		/// <summary>
		/// Obtiene el identificador de una tarjeta dado su código
		/// </summary>
		/// <param name="cardCode">Código de la tarjeta</param>
		/// <returns>Identificador de la tarjeta, o -1 si no fue encontrada</returns>
		public long GetCardIdByCode(string cardCode)
		{
			SqlCeDataReader dbReader = m_dbConnection.consultar("SELECT cardId from CARD WHERE Code = '" + EscapeSqlLiteral(cardCode) + "'");
			if (dbReader != null && dbReader.Read())
			{
				long cardId = dbReader.GetInt64(0);
				dbReader.Dispose();
				dbReader.Close();
				return cardId;
			}

			// Logs the code between '|' so that padding spaces stay visible.
			Logger.GetInstance().WriteErrorLog("Card with code |"+ cardCode +"| not found.");
			return -1;
		}

        public int? GetCardBoxByCode(string cardCode)
        {
            SqlCeDataReader dbReader = m_dbConnection.consultar("SELECT boxId from CARD WHERE Code = '" + EscapeSqlLiteral(cardCode) + "'");
            if (dbReader != null && dbReader.Read())
            {
                // boxId may be NULL in the table. Null is returned both for a NULL box and for a
                // code that is not found.
                int? boxId = dbReader.IsDBNull(0) ? (int?)null : (int?)dbReader.GetInt32(0);
                dbReader.Dispose();
                dbReader.Close();
                return boxId;
            }

            return null;
        }

		public bool CardIsGroupedIsolation(string cardCode)
        {
            SqlCeDataReader dbReader = m_dbConnection.consultar("SELECT isGroupedIsolation from CARD WHERE Code = '" + EscapeSqlLiteral(cardCode) + "'");
            if (dbReader != null && dbReader.Read())
            {
                // Returns false both when the card is not found and when it is not grouped.
                // GetBoolean throws if the column is NULL.
                bool isGroupedIsolation = dbReader.GetBoolean(0);
                dbReader.Dispose();
                dbReader.Close();
                return isGroupedIsolation;
            }

            return false;
        }

		/// <summary>
		/// Registra en la BD un corte
		/// </summary>
		public bool RegisterCut()
		{
            SqlCeCommand dbCommand = GetInstance().CreateCommand("UPDATE Card SET status=@status, realStartDate = @realstartdate WHERE code=@code");
			dbCommand.Parameters.Add("@status", SqlDbType.Int);
			dbCommand.Parameters.Add("@realstartdate", SqlDbType.DateTime);
			dbCommand.Parameters.Add("@code", SqlDbType.NChar, 50);
			dbCommand.Parameters[0].Value = (int)PDACard.CardStatus.CUTREQUESTED;
			dbCommand.Parameters[1].Value = DateTime.Now;
			dbCommand.Parameters[2].Value = CodesManager.RequestCode_Cut;

            // Only Code is set, because RegisterCardChanges is given just this card to identify
            // the changed row.
            PDACard card = new PDACard();
            card.Code = CodesManager.RequestCode_Cut;

            // Short-circuit: the change is queued with RegisterCardChanges only when the UPDATE
            // succeeds. The dependency flags, the forced send and the event count below run even
            // when the update fails.
            bool cutRegistered = GetInstance().Update(dbCommand) && RegisterCardChanges(new PDACard[] {card}, false);
			// DisableCutDependencies sets CutDependency.canBe=1 for rows where this card is the
			// dependantCard. EnableReplenishmentDependencies sets ReplenishmentDependency.canBe=0.
			// So after a cut, the flags now mark the cut side as done and the replenishment side
			// as pending.
			DisableCutDependencies(CodesManager.RequestCode_Cut);
			EnableReplenishmentDependencies(CodesManager.RequestCode_Cut);
			SemaphoreThread.GetInstance().ForzeCardChangesASync();
			SendEventCount(NumberOfCards());
			return cutRegistered;
		}
		/// <summary>
		/// Registra en la BD un corte
		/// </summary>
		public bool RegisterLockGroundCut()
		{
            SqlCeCommand dbCommand = GetInstance().CreateCommand("UPDATE Card SET status=@status WHERE code=@code");
			dbCommand.Parameters.Add("@status", SqlDbType.Int);
			dbCommand.Parameters.Add("@code", SqlDbType.NChar, 50);
			// Uses CUTTED rather than CUTREQUESTED, and does not set realStartDate.
			dbCommand.Parameters[0].Value = (int)PDACard.CardStatus.CUTTED;
			dbCommand.Parameters[1].Value = CodesManager.RequestCode_Cut;

            PDACard card = new PDACard();
            card.Code = CodesManager.RequestCode_Cut;

            bool cutRegistered = GetInstance().Update(dbCommand) && RegisterCardChanges(new PDACard[] { card }, false);
			DisableCutDependencies(CodesManager.RequestCode_Cut);
			EnableReplenishmentDependencies(CodesManager.RequestCode_Cut);
			Logger.GetInstance().WriteGroundLog("Tierra Cortada por " + Validador.CurrentStaff.PlateNumber);
			SemaphoreThread.GetInstance().ForzeCardChangesASync();
			SendEventCount(NumberOfCards());
			return cutRegistered;
		}


		/// <summary>
		/// Registra una tarjeta como tarjeta seccionada, es decir, que se realizó el bloqueo de las
		/// tarjetas que contenía esa tarjeta
		/// </summary>
		/// <returns></returns>
		public bool RegisterRemoveGround()
		{
            SqlCeCommand dbCommand = GetInstance().CreateCommand("UPDATE Card SET status=@status WHERE code=@code");
			dbCommand.Parameters.Add("@status", SqlDbType.Int);
			dbCommand.Parameters.Add("@code", SqlDbType.NChar, 50);
			// Sets the card to TEMPLOCKED, using the cut request code and not the ground code.
			dbCommand.Parameters[0].Value = (int)PDACard.CardStatus.TEMPLOCKED;
			dbCommand.Parameters[1].Value = CodesManager.RequestCode_Cut;

            PDACard card = new PDACard();
            card.Code = CodesManager.RequestCode_Cut;

            bool cutRegistered = GetInstance().Update(dbCommand) && RegisterCardChanges(new PDACard[] { card }, false);
			DisableCutDependencies(CodesManager.RequestCode_Cut);
			EnableReplenishmentDependencies(CodesManager.RequestCode_Cut);
			SemaphoreThread.GetInstance().ForzeCardChangesASync();
			SendEventCount(NumberOfCards());
			return cutRegistered;
		}

		/// <summary>
		/// Registra el bloqueo de puesta a tierra de la tarjeta con el código dado
		/// </summary>
		/// <returns></returns>
		public bool RegisterGroundLockRemove()
		{
            SqlCeCommand dbCommand = GetInstance().CreateCommand("UPDATE Card SET status=@status, realEndDate=@realenddate WHERE code=@code");
			dbCommand.Parameters.Add("@status", SqlDbType.Int);
			dbCommand.Parameters.Add("@realenddate", SqlDbType.DateTime);
			dbCommand.Parameters.Add("@code", SqlDbType.NChar, 50);
			// Moves the card to GROUNDLOCKED and stamps realEndDate. GROUNDLOCKED is one of the
			// states that AreAllSharedCardsReplenishOrReadyForReplenishInDB accepts for ground
			// cards.
			dbCommand.Parameters[0].Value = (int)PDACard.CardStatus.GROUNDLOCKED;
			dbCommand.Parameters[1].Value = DateTime.Now;
			dbCommand.Parameters[2].Value = CodesManager.RequestCode_Ground_D;

            PDACard card = new PDACard();
            card.Code = CodesManager.RequestCode_Ground_D;

            bool groundLockRemoved = GetInstance().Update(dbCommand) && RegisterCardChanges(new PDACard[] { card }, false);
			DisableCutDependencies(CodesManager.RequestCode_Ground_D);
			EnableReplenishmentDependencies(CodesManager.RequestCode_Ground_D);
			SemaphoreThread.GetInstance().ForzeCardChangesASync();
			SendEventCount(NumberOfCards());
			return groundLockRemoved;
		}

		/// <summary>
		/// Registra un corte de tierra
		/// </summary>
		public bool RegisterGround()
		{
            SqlCeCommand dbCommand = GetInstance().CreateCommand("UPDATE Card SET status=@status, realStartDate=@realstartdate WHERE code=@code");
			dbCommand.Parameters.Add("@status", SqlDbType.Int);
			dbCommand.Parameters.Add("@realstartdate", SqlDbType.DateTime);
			dbCommand.Parameters.Add("@code", SqlDbType.NChar, 50);
			dbCommand.Parameters[0].Value = (int)PDACard.CardStatus.GROUNDLOCK_REQUESTED;
			dbCommand.Parameters[1].Value = DateTime.Now;
			dbCommand.Parameters[2].Value = CodesManager.RequestCode_Ground_D;

            PDACard card = new PDACard();
            card.Code = CodesManager.RequestCode_Ground_D;

            bool groundRegistered = GetInstance().Update(dbCommand) && RegisterCardChanges(new PDACard[] { card }, false);
			// Unlike the other register methods, it leaves the replenishment dependencies
			// unchanged and does not send the event count.
			DisableCutDependencies(CodesManager.RequestCode_Ground_D);
			SemaphoreThread.GetInstance().ForzeCardChangesASync();
			return groundRegistered;
		}

		//Inhabilita las dependencias de replanteo para la tarjeta dada en el código
		public void DisableReplenishmentDependencies(string cardCode)
		{
			// In both tables canBe=1 is the value written after an action is done, and canBe=0 is
			// the value written when it is undone. The Disable and Enable names follow that
			// meaning, not the literal values.
			SqlCeCommand dbCommand = GetInstance().CreateCommand("UPDATE ReplenishmentDependency SET canBe=1 WHERE dependantCard in (SELECT CARDID FROM CARD WHERE CODE = @cardcode)");
			dbCommand.Parameters.Add("@cardcode", SqlDbType.NChar, 50);
			dbCommand.Parameters[0].Value = cardCode;
			GetInstance().Update(dbCommand);
		}

		//Inhabilita las dependencias de corte para la tarjeta dada en el código
		public void DisableCutDependencies(string cardCode)
		{
			SqlCeCommand dbCommand = GetInstance().CreateCommand("UPDATE CutDependency SET canBe=1 WHERE dependantCard IN(SELECT CARDID FROM CARD WHERE CODE = @cardcode)");
			dbCommand.Parameters.Add("@cardcode", SqlDbType.NChar, 50);
			dbCommand.Parameters[0].Value = cardCode;
			GetInstance().Update(dbCommand);
		}
		//Habilita las dependencias de replanteo para la tarjeta dada en el código
		public void EnableReplenishmentDependencies(string cardCode)
		{
			SqlCeCommand dbCommand = GetInstance().CreateCommand("UPDATE ReplenishmentDependency SET canBe=0 WHERE dependantCard in (SELECT CARDID FROM CARD WHERE CODE = @cardcode)");
			dbCommand.Parameters.Add("@cardcode", SqlDbType.NChar, 50);
			dbCommand.Parameters[0].Value = cardCode;
			GetInstance().Update(dbCommand);
		}
		//Habilita las dependencias de corte para la tarjeta dada en el código
		public void EnableCutDependencies(string cardCode)
		{
			SqlCeCommand dbCommand = GetInstance().CreateCommand("UPDATE CutDependency SET canBe=0 WHERE dependantCard IN(SELECT CARDID FROM CARD WHERE CODE = @cardcode)");
			dbCommand.Parameters.Add("@cardcode", SqlDbType.NChar, 50);
			dbCommand.Parameters[0].Value = cardCode;
			GetInstance().Update(dbCommand);
		}

		/// <summary>
		/// Registra en la BD un replanteo
		/// </summary>
		public bool RegisterReplenishment()
		{
            // justReplenished=1 marks the card as restored on this device. The operator plate
            // number is cut to 15 characters by the parameter size.
            SqlCeCommand dbCommand = GetInstance().CreateCommand("UPDATE Card SET status=@status, realEndDate = @realenddate, replenishmentOperator = @operator, justReplenished = 1 WHERE Code=@code");
			dbCommand.Parameters.Add("@status", SqlDbType.Int);
			dbCommand.Parameters.Add("@realenddate", SqlDbType.DateTime);
			dbCommand.Parameters.Add("@operator", SqlDbType.NVarChar, 15);
			dbCommand.Parameters.Add("@code", SqlDbType.NChar, 50);
			dbCommand.Parameters[0].Value = (int)PDACard.CardStatus.REPLENISHED;
			dbCommand.Parameters[1].Value = DateTime.Now;
			dbCommand.Parameters[2].Value = Validador.CurrentStaff.PlateNumber;
			dbCommand.Parameters[3].Value = CodesManager.RequestCode_Replenishment;

            PDACard card = new PDACard();
            card.Code = CodesManager.RequestCode_Replenishment;

            bool replenishRegistered = GetInstance().Update(dbCommand) && RegisterCardChanges(new PDACard[] { card }, false);
			// After a restore, this marks the replenishment as done and reopens the cut
			// dependencies. This is the reverse of RegisterCut.
			DisableReplenishmentDependencies(CodesManager.RequestCode_Replenishment);
			EnableCutDependencies(CodesManager.RequestCode_Replenishment);
			// Only writes to the ground log when the card being restored has a ground.
			if (CodesManager.HasGround){ Logger.GetInstance().WriteGroundLog("Tierra Repuesta por " + Validador.CurrentStaff.PlateNumber); }
			SemaphoreThread.GetInstance().ForzeCardChangesASync();
			SendEventCount(NumberOfCards());

			return replenishRegistered;
		}

		/// <summary>
		/// Registra en la BD un revert o reversión de un replanteo (cuando el replanteo aún no ha sido enviado
		/// por el WS al servidor)
		/// </summary>
		public bool RegisterRevert()
		{
            SqlCeCommand dbCommand = GetInstance().CreateCommand("UPDATE Card SET status=@status WHERE code=@code");
			dbCommand.Parameters.Add("@status", SqlDbType.Int);
			dbCommand.Parameters.Add("@code", SqlDbType.NChar, 50);
			// Returns the card to PRINTED and uses the cut request code. Its dependency calls are
			// the same as those of RegisterReplenishment.
			dbCommand.Parameters[0].Value = (int)PDACard.CardStatus.PRINTED;
			dbCommand.Parameters[1].Value = CodesManager.RequestCode_Cut;

            PDACard card = new PDACard();
            card.Code = CodesManager.RequestCode_Cut;

            bool replenishRegistered = GetInstance().Update(dbCommand) && RegisterCardChanges(new PDACard[] {card}, false);
			DisableReplenishmentDependencies(CodesManager.RequestCode_Cut);
			EnableCutDependencies(CodesManager.RequestCode_Cut);
			SemaphoreThread.GetInstance().ForzeCardChangesASync();
			SendEventCount(NumberOfCards());
			return replenishRegistered;
		}

		/// <summary>
		/// Registra un punto alternativo de corte
		/// </summary>
		public bool RegisterAlternativeCutPoint()
		{
			// Reads the card first so that ground cards are set straight to CUTTED, not
			// CUTREQUESTED. When the code is not found, a card carrying only the code is queued
			// anyway.
			PDACard card = GetInstance().GetCardByCode(CodesManager.RequestCode_Cut);

			bool groundCard = false;
			if (card == null)
			{
				card = new PDACard();
				card.Code = CodesManager.RequestCode_Cut;
			}
			else
			{
				groundCard = card.GroundCard;
			}

			SqlCeCommand dbCommand = GetInstance().CreateCommand("UPDATE Card SET status=@status, cutOperator=@operator, alternativeCutPoint=@alternativeCutPoint, realStartDate = @realstartdate WHERE code=@code");
			dbCommand.Parameters.Add("@status", SqlDbType.Int);
			dbCommand.Parameters.Add("@operator", SqlDbType.NVarChar, 15);
			dbCommand.Parameters.Add("@alternativeCutPoint", SqlDbType.NVarChar, 100);
			dbCommand.Parameters.Add("@realstartdate", SqlDbType.DateTime);
			dbCommand.Parameters.Add("@code", SqlDbType.NChar, 50);

            if (groundCard)
            {
                dbCommand.Parameters[0].Value = (int)PDACard.CardStatus.CUTTED;
            }
            else
            {
                dbCommand.Parameters[0].Value = (int)PDACard.CardStatus.CUTREQUESTED;
            }
			dbCommand.Parameters[1].Value = Validador.CurrentStaff.PlateNumber;
			dbCommand.Parameters[2].Value = CodesManager.CutPointCode_Cut;
			dbCommand.Parameters[3].Value = DateTime.Now;
			dbCommand.Parameters[4].Value = CodesManager.RequestCode_Cut;

            // Dependency flags are not changed here, unlike in RegisterCut.
            bool alternativeCutPointRegistered = GetInstance().Update(dbCommand) && RegisterCardChanges(new PDACard[] {card}, false); 
			SemaphoreThread.GetInstance().ForzeCardChangesASync();
			SendEventCount(NumberOfCards());
			return alternativeCutPointRegistered;
		}

		/// <summary>
		/// Registra un replanteo temporal
		/// </summary>
		/// <returns></returns>
		public bool RegisterTemporalReplenishment()
		{
            SqlCeCommand dbCommand = GetInstance().CreateCommand("UPDATE Card SET status=@status, replenishmentOperator = @operator WHERE Code=@code");
			dbCommand.Parameters.Add("@status", SqlDbType.Int);
			// Parameters are added in the order status, code, operator, and the values are set by
			// that index. Adding them in the order they appear in the SQL would shift the values
			// onto the wrong parameters.
			dbCommand.Parameters.Add("@code", SqlDbType.NChar, 50);
			dbCommand.Parameters.Add("@operator", SqlDbType.NVarChar, 15);
			dbCommand.Parameters[0].Value = (int)PDACard.CardStatus.TEMPORALLY_REPLENISHED;
			dbCommand.Parameters[1].Value = CodesManager.TempRepActualCardCode;
			dbCommand.Parameters[2].Value = Validador.CurrentStaff.PlateNumber;

            PDACard card = new PDACard();
            card.Code = CodesManager.TempRepActualCardCode;

            bool replenishRegistered = GetInstance().Update(dbCommand) && RegisterCardChanges(new PDACard[] { card }, false);
			DisableReplenishmentDependencies(CodesManager.TempRepActualCardCode);
			EnableCutDependencies(CodesManager.TempRepActualCardCode);
			// Uses DelegateInvoke(null) instead of ForzeCardChangesASync, which the other register
			// methods call.
			SemaphoreThread.GetInstance().DelegateInvoke(null);
			SendEventCount(NumberOfCards());

			return replenishRegistered;
		}


        /// <summary>
		/// Obtiene los identificador de las tarjetas en la base de datos que se estan referenciando como dependencias
		/// en una tarjeta.
		/// </summary>
		/// <returns>Arreglo con los identificadores - null si no hay tarjetas</returns>
		public long[] GetAllCardsIdsToCheckCutDependencies(long cardId)
        {
            // Reads CutDependency.cardid for rows where the given card is the dependantCard. This
            // is the opposite direction from GetAllCardsIdsToCheckReplenishmentDependencies.
            SqlCeDataReader dbReader = m_dbConnection.consultar(
            "select cr.cardid dependency from CutDependency cr " + 
            "where cr.dependantCard = " + cardId);
            // An empty result gives an empty array, not null. Null comes only when consultar
            // returns no reader.
            if (dbReader != null)
            {
                List<long> cardIds = new List<long>();
                while (dbReader.Read())
                {
                    cardIds.Add(dbReader.GetInt64(0));
                }
                dbReader.Close();
                dbReader.Dispose();
                return cardIds.ToArray();
            }

            return null;
        }

		/// <summary>
		/// Obtiene los identificadores de las tarjetas en la base de datos que se estan referenciando como dependencias
		/// </summary>
		/// <returns>Arreglo con los identificadores - null si no hay tarjetas</returns>
		public long[] GetAllCardsIdsToCheckDependencies()
		{
			// Collects the dependantCard ids in either dependency table that have no row in Card,
			// with duplicates removed by the union and distinct.
			SqlCeDataReader dbReader = m_dbConnection.consultar(
            "select distinct dependency from (\r\n" + 
            "select cd.dependantCard dependency from CutDependency cd where cd.dependantCard not in (select cardId from Card)\r\n" + 
            "union\r\n" + 
            "select cr.dependantCard dependency from ReplenishmentDependency cr where cr.dependantCard not in (select cardId from Card)) as cardsToCheck");
			if (dbReader != null)
			{
				List<long> cardIds = new List<long>();
				while (dbReader.Read())
				{
					cardIds.Add(dbReader.GetInt64(0));
				}
				dbReader.Close();
				dbReader.Dispose();
				return cardIds.ToArray();
			}

			return null;
		}

		/// <summary>
		/// Obtiene los identificador de las tarjetas en la base de datos que se estan referenciando como dependencias
         /// en una tarjeta.
		/// </summary>
		/// <returns>Arreglo con los identificadores - null si no hay tarjetas</returns>
		public long[] GetAllCardsIdsToCheckReplenishmentDependencies(long cardId)
		{
			SqlCeDataReader dbReader = m_dbConnection.consultar(
            "select cr.dependantCard dependency from ReplenishmentDependency cr \r\n" +
            "where cr.cardId = " + cardId);
			if (dbReader != null)
			{
				List<long> cardIds = new List<long>();
				while (dbReader.Read())
				{
					cardIds.Add(dbReader.GetInt64(0));
				}
				dbReader.Close();
				dbReader.Dispose();
				return cardIds.ToArray();
			}

			return null;
		}

		/// <summary>
		/// Actualiza en la BD la información de las tarjetas a las que se tiene acceso
		/// </summary>
		/// <param name="dependencies">Dependencias de tarjetas en formato Array</param>
		public void UpdateCardDependenciesWithActions(PDACardDependenciesUpdate dependencies)
		{
			// A dependencies object whose Cut or Replenishment array is null throws here. Both
			// arrays are read afterwards, so both must be non-null.
			if (dependencies != null && (dependencies.Cut.Length > 0 || dependencies.Replenishment.Length > 0))
			{
				SqlCeCommand cutDependencyUpdateCommand = GetInstance().CreateCommand("UPDATE CutDependency SET canBe=1 WHERE dependantCard=@dependantcard");
				cutDependencyUpdateCommand.Parameters.Add("@dependantcard", SqlDbType.BigInt);
				cutDependencyUpdateCommand.Prepare();

				SqlCeCommand replenishmentDependencyUpdateCommand = GetInstance().CreateCommand("UPDATE ReplenishmentDependency SET canBe=0 WHERE dependantCard=@dependantcard");
				replenishmentDependencyUpdateCommand.Parameters.Add("@dependantcard", SqlDbType.BigInt);
				replenishmentDependencyUpdateCommand.Prepare();

				// For each id in Cut: canBe=1 in CutDependency and canBe=0 in
				// ReplenishmentDependency, the same as a local cut. Ids in Replenishment get the
				// opposite, and they are applied second. So an id listed in both ends up in the
				// replenished state.
				long[] cardIdsToUpdate = dependencies.Cut;
				for (int index = 0; index < cardIdsToUpdate.Length; index++)
				{
					long cardId = cardIdsToUpdate[index];
					cutDependencyUpdateCommand.Parameters[0].Value = cardId;
					m_dbConnection.ExecuteNonQuery(ref cutDependencyUpdateCommand);

					replenishmentDependencyUpdateCommand.Parameters[0].Value = cardId;
					m_dbConnection.ExecuteNonQuery(ref replenishmentDependencyUpdateCommand);

				}
				cutDependencyUpdateCommand.Dispose();
				replenishmentDependencyUpdateCommand.Dispose();

                SqlCeCommand replenishmentDependencyCanBeUpdateCommand = GetInstance().CreateCommand("UPDATE ReplenishmentDependency SET canBe=1 WHERE dependantCard=@dependantcard");
                replenishmentDependencyCanBeUpdateCommand.Parameters.Add("@dependantcard", SqlDbType.BigInt);
                replenishmentDependencyCanBeUpdateCommand.Prepare();

				SqlCeCommand cutDependencyNotUpdateCommand = GetInstance().CreateCommand("UPDATE CutDependency SET canBe=0 WHERE dependantCard=@dependantcard");
				cutDependencyNotUpdateCommand.Parameters.Add("@dependantcard", SqlDbType.BigInt);
				cutDependencyNotUpdateCommand.Prepare();

				cardIdsToUpdate = dependencies.Replenishment;
				for (int index = 0; index < cardIdsToUpdate.Length; index++)
				{
					long cardId = cardIdsToUpdate[index];
                    replenishmentDependencyCanBeUpdateCommand.Parameters[0].Value = cardId;
                    m_dbConnection.ExecuteNonQuery(ref replenishmentDependencyCanBeUpdateCommand);

					cutDependencyNotUpdateCommand.Parameters[0].Value = cardId;
					m_dbConnection.ExecuteNonQuery(ref cutDependencyNotUpdateCommand);
				}
                replenishmentDependencyCanBeUpdateCommand.Dispose();
				cutDependencyNotUpdateCommand.Dispose();
			}
		}

		/// <summary>
		/// Actualiza la marca de autorizacion de la tarjeta.
		/// </summary>
		/// <param name="cardsIds">Identificadores de las tarjetas</param>
		public void UpdateCardsAuthorizedFlag(long[] cardsIds, bool authorized)
		{
			// A null cardsIds throws here, before the null check further down is reached.
			if (cardsIds.Length > 0)
			{
				int authorizedCode = (authorized) ? 1 : 0;
				string cardsString = "";
				foreach (long id in cardsIds)
				{
					cardsString += id + ",";
				}
				//Se quita la última coma
				cardsString = cardsString.Substring(0, cardsString.Length - 1);
				if (cardsIds != null && cardsIds.Length > 0)
				{
					string updateCardAuthorized = "UPDATE Card SET authorized=" + authorizedCode + " WHERE cardId IN (" + cardsString + ")";
					GetInstance().Update(updateCardAuthorized);
				}
			}
		}
		/// <summary>
		/// Obtiene la id del cutpoint de la tarjeta según su código
		/// </summary>
		/// <param name="cardCode">Código de la tarjeta</param>
		/// <returns>Punto de corte de la tarjeta, o -1 si no fue encontrado</returns>
		public long GetCardCutPoint(string cardCode)
		{
			SqlCeDataReader dbReader = m_dbConnection.consultar("SELECT cutpointid from CARD WHERE Code = '" + EscapeSqlLiteral(cardCode) + "'");
			if (dbReader != null && dbReader.Read())
			{
				// GetInt64 throws if cutpointid is NULL. -1 is returned only when the code is not
				// found.
				long cutpointid = dbReader.GetInt64(0);
				dbReader.Dispose();
				dbReader.Close();
				return cutpointid;
			}
			Logger.GetInstance().WriteErrorLog("Card with code |" + cardCode + "| not found.");
			return -1;
		}

		/// <summary>
		/// Obtiene las tarjetas que no han sido seccionadas de la caja actual
		/// </summary>
		/// <param name="boxCode"></param>
		/// <returns></returns>
		public PDACardInfo[] GetNotCuttedCardsInBox(string boxCode)
		{
			PDACardInfo[] cards = new PDACardInfo[0];
			try
			{
				// Without enough signal or an internet connection, this returns an empty array
				// without calling the service. A failing call is logged and also returns the empty
				// array, so callers cannot tell "no cards" apart from "not checked".
				if (NetHelper.GetAndCheckSignalStrength() && NetHelper.CheckForInternetConnection())
				{
					cards = NetHelper.WebService.GetNotCuttedCardsInBox(boxCode, Validador.CurrentPlant.Id);
				}
			}
			catch (Exception e)
			{				
				Logger.GetInstance().WriteErrorLog(e, "DBManger-->GetNotCuttedCardsInBox");
			}

			return cards;
		}
    }
}
