/*
 * Holds the codes scanned during the current operation and decides whether a scanned card or box
 * may go on to cut, revert, replenishment, temporary replenishment, box open or close, or box-card
 * lock and unlock. Everything is static, so these values are shared by every caller. The
 * validators query the local SQL CE database through DBManager. When local data cannot decide,
 * some of them ask the web service through NetHelper. On refusal they show a translated message
 * through FMensaje and return false. Some validators store their result in the shared state, such
 * as BoxCode or RequestCode_Cut. Later checks read it back, so the box step must run before the
 * box-card steps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlServerCe;
using SICRET_PDA.DB;
using SICRET_PDA.Logic;
using System.Windows.Forms;
using SICRET_PDA.Properties;
using SICRET_PDA.SicretPDAWS;
using SICRET_PDA.Model;

namespace SICRET_PDA
{
    /// <summary>
    /// Every member is static, so one set of codes exists per process and any screen that writes a
    /// property changes what all later checks see.
    /// </summary>
    public class CodesManager
    {
        private static ManejadorBD manejador_BD = new ManejadorBD();

        /// <summary>
        /// Backing store for PetitionerCardCode; Inicializar clears it.
        /// </summary>
        private static String codTP = null;
        public static String PetitionerCardCode
        {
            get { return CodesManager.codTP; }
            set { CodesManager.codTP = value; }
        }

        /// <summary>
        /// Backing store for RequestCode_Cut. CanLockBoxCard and CanUnlockBoxCardRedBody also write
        /// it with the stripped box-card code, and CanUnlockBoxCardGreenBody compares against it.
        /// </summary>
        private static String m_requestCode = null;
        public static String RequestCode_Cut
        {
            get { return CodesManager.m_requestCode; }
            set { CodesManager.m_requestCode = value; }
        }

        /// <summary>
        /// Chooses the card code for the operation in Control.Operation: CUT returns
        /// RequestCode_Cut, REPLENISHMENT returns RequestCode_Replenishment, and
        /// TEMPORAL_REPLENISHMENT returns TempRepActualCardCode. Any other operation yields an
        /// empty string. The three chosen properties can still be null if nothing has stored a code
        /// yet.
        /// </summary>
        public static String CardCode
        {
            get
            {
                if (Control.Operation == (int)Operation.CUT)
                {
                    return RequestCode_Cut;
                }
                else if (Control.Operation == (int)Operation.REPLENISHMENT)
                {
                    return RequestCode_Replenishment;
                }
                else if (Control.Operation == (int)Operation.TEMPORAL_REPLENISHMENT)
                {
                    return TempRepActualCardCode;
                }
                else
                    return "";
            }

        }

        /// <summary>
        /// Backing store for CutPointCode_Cut; Inicializar clears it together with the other cut
        /// codes.
        /// </summary>
        private static String m_petitionerCard_CutPointCode = null;
        private static bool m_tempRepCutPointCodeOK = false;
        /// <summary>
        /// Backing store for CutPointBarcode, also cleared by Inicializar.
        /// </summary>
        private static String m_cutPointBarcode = null;
        public static String CutPointCode_Cut
        {
            get { return CodesManager.m_petitionerCard_CutPointCode; }
            set { CodesManager.m_petitionerCard_CutPointCode = value; }
        }
        public static String CutPointBarcode
        {
            // returns the cutpoint placed in the request card
            get { return CodesManager.m_cutPointBarcode; }
            set { CodesManager.m_cutPointBarcode = value; }
        }

        /// <summary>
        /// Backing store for ReprintCutCode; Inicializar does not clear it, so it survives between
        /// operations until a caller overwrites it.
        /// </summary>
        private static String m_reprintCode = null;

        public static String ReprintCutCode
        {
            get { return CodesManager.m_reprintCode; }
            set { CodesManager.m_reprintCode = value; }
        }

        /// <summary>
        /// The field names do not follow the property names: codTPRep backs CardCode_Replenishment
        /// and codTPRep_CC backs RequestCode_Replenishment. Both are cleared by Inicializar.
        /// </summary>
        private static String codTPRep = null;
        private static String codTPRep_CC = null;

        public static String RequestCode_Replenishment
        {
            get { return CodesManager.codTPRep_CC; }
            set { CodesManager.codTPRep_CC = value; }
        }

        /// <summary>
        /// The four ground fields back CutPointCode_Ground, CardCode_Ground, RequestCode_Ground_C
        /// and RequestCode_Ground_D, in that order of declaration. Inicializar leaves all four
        /// untouched.
        /// </summary>
        private static String codGRRep_PC = null;
        private static String codTPGroundCut = null;
        private static String codTPCutGround_CC = null;
        private static String codTPCutGround_DD = null;

        public static String RequestCode_Ground_C
        {
            get { return CodesManager.codTPCutGround_CC; }
            set { CodesManager.codTPCutGround_CC = value; }
        }

        public static String RequestCode_Ground_D
        {
            get { return CodesManager.codTPCutGround_DD; }
            set { CodesManager.codTPCutGround_DD = value; }
        }

        /// <summary>
        /// Backing store for CutPointCode_Replenishment; reset by Inicializar.
        /// </summary>
        private static String codTPRep_PC = null;
        public static String CutPointCode_Replenishment
        {
            get { return CodesManager.codTPRep_PC; }
            set { CodesManager.codTPRep_PC = value; }
        }

        /// <summary>
        /// Backing store for AlternativeCutPointCode_Replenishment; reset by Inicializar.
        /// chequearCodigos compares a third code only for the alternative cut-point replenishment
        /// operation.
        /// </summary>
        private static String codTPRep_AlternativePC = null;
        public static String AlternativeCutPointCode_Replenishment
        {
            get { return CodesManager.codTPRep_AlternativePC; }
            set { CodesManager.codTPRep_AlternativePC = value; }
        }

        public static String CardCode_Replenishment
        {
            get { return CodesManager.codTPRep; }
            set { CodesManager.codTPRep = value; }
        }

        public static String CutPointCode_Ground
        {
            get { return CodesManager.codGRRep_PC; }
            set { CodesManager.codGRRep_PC = value; }
        }
        public static String CardCode_Ground
        {
            get { return CodesManager.codTPGroundCut; }
            set { CodesManager.codTPGroundCut = value; }
        }

        /// <summary>
        /// Operator and petitioner ids are both cleared by Inicializar along with the card and
        /// cut-point codes.
        /// </summary>
        private static String id_operador = null;
        public static String OperatorId
        {
            get { return CodesManager.id_operador; }
            set { CodesManager.id_operador = value; }
        }

        private static String id_pet = null;
        public static String PetitionerId
        {
            get { return CodesManager.id_pet; }
            set { CodesManager.id_pet = value; }
        }

        /// <summary>
        /// Shared reader used only by CanCut. Each call replaces it, so it holds results from the
        /// latest CanCut query only.
        /// </summary>
        protected static SqlCeDataReader resultados;

        /// <summary>
        /// Set only after a successful CanOpenBox, CanCloseBox or CanLockUnlockBox. CanLockBoxCard
        /// and CanUnlockBoxCardRedBody return false without a message while it is null.
        /// </summary>
        private static string boxCode;

        public static string BoxCode
        {
            get { return CodesManager.boxCode; }
            set { CodesManager.boxCode = value; }
        }

        /// <summary>
        /// Backing store for BoxCardCode; no method of this class reads or writes it.
        /// </summary>
        private static string boxCardCode;

        public static string BoxCardCode
        {
            get { return CodesManager.boxCardCode; }
            set { CodesManager.boxCardCode = value; }
        }

        private static string m_GenerationIdentifier;
        public static string GenerationIdentifier
        {
            get { return CodesManager.m_GenerationIdentifier; }
            set { CodesManager.m_GenerationIdentifier = value; }
        }

        /// <summary>
        /// The temporary-replenishment codes below are not reset by Inicializar.
        /// TempRepActualCardCode is what CardCode returns during TEMPORAL_REPLENISHMENT.
        /// </summary>
        private static string m_tempRepCPCode;
        public static string TempRepCutPointCode
        {
            get { return CodesManager.m_tempRepCPCode; }
            set { CodesManager.m_tempRepCPCode = value; }
        }

        private static string m_tempRepActualCardCode;
        public static string TempRepActualCardCode
        {
            get { return CodesManager.m_tempRepActualCardCode; }
            set { CodesManager.m_tempRepActualCardCode = value; }
        }

        private static string m_tempRepRedCardCode;
        public static string TempRepRedCardCode
        {
            get { return CodesManager.m_tempRepRedCardCode; }
            set { CodesManager.m_tempRepRedCardCode = value; }
        }

        private static string m_tempRepGreenCardCode;
        public static string TempRepGreenCardCode
        {
            get { return CodesManager.m_tempRepGreenCardCode; }
            set { CodesManager.m_tempRepGreenCardCode = value; }
        }

        /// <summary>
        /// Resets the cut and replenishment codes and the operator and petitioner ids to null. It
        /// leaves other state as it was: the ground codes, box codes, reprint code, generation
        /// identifier, temporary-replenishment codes and every boolean flag. A new operation that
        /// relies on those must reset them itself.
        /// </summary>
        public static void Inicializar()
        {
            codTP = null;
            m_requestCode = null;
            m_petitionerCard_CutPointCode = null;
            m_cutPointBarcode = null;
            codTPRep = null;
            codTPRep_CC = null;            
            codTPRep_PC = null;
            codTPRep_AlternativePC = null;
            id_operador = null;
            id_pet = null;
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, for example
        /// O'Neil becomes O''Neil. Null is returned as null, which String.Format and string
        /// concatenation render as nothing.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Check if the card body colour fits with the selected operation
        /// </summary>
        /// <param name="cardCode"></param>
        /// <param name="body"></param>
        /// <returns></returns>
        public static bool CheckCardBody(String cardCode, CardBody body)
        {
            // Compares the first character of cardCode with the decimal text of the enum value.
            // For example, body 2 matches "2A001" but not "1A001". An enum value of 10 or more
            // never matches, because only one character is compared. An empty or null cardCode
            // throws.
            return ((int)body).ToString().Equals(cardCode.Substring(0, 1));
        }

        /// <summary>
        /// Return the cardCode modified appending the matching card body
        /// </summary>
        /// <param name="readCardCode"></param>
        /// <param name="body"></param>
        /// <returns></returns>
        public static string SetCardBody(String readCardCode, CardBody body)
        {
            // Replaces the first character of the read code with the body digit. For example, body
            // 1 and read code "3A001" give "1A001", since GetCardCodeFromReadCardCode drops the
            // leading character.
            return ((int)body).ToString() + CodesManager.GetCardCodeFromReadCardCode(readCardCode);
        }

        /// <summary>
        /// Applies three checks in a fixed order, each with its own refusal message. First the card
        /// must be authorized, then its status must be 2, 6 or 7, then no blocking cut dependency
        /// may exist. If the code matches no row, false comes back with no message.
        /// </summary>
        public static bool CanCut(String cardCode)
        {
            bool iCut = false;
            // Column order matters to the reads below: 0 is status, 1 is authorized, and 2 is
            // canBeCut. The DISTINCT subquery yields at most one DEP row per card, so canBeCut is
            // 1 only when the card has no CutDependency row with canBe = 0.
            string sql = String.Format(@"SELECT C.status, C.authorized, (CASE WHEN DEP.cardId IS NULL THEN 1 ELSE 0 END) canBeCut
                FROM Card C LEFT JOIN (
                SELECT DISTINCT cardId FROM CutDependency WHERE canBe = 0) DEP 
                ON C.cardId = DEP.cardId WHERE code= '{0}'", EscapeSqlValue(cardCode));
            resultados = DBManager.GetInstance().Query(sql);
            if (resultados.Read())
            {
                // Index 1 is the authorized column, not canBeCut; an unauthorized card skips the
                // status and dependency checks entirely.
                iCut = resultados.GetBoolean(1);
                if (iCut)
                {
                    int cardStatus = resultados.GetInt32(0);
                    // Statuses 6 and 7 are the ones IsTemporalReplenishment recognises, so a
                    // temporarily replenished card may be cut here, as may a status 2 card.
                    // Statuses 3, 4 and 8 get the "already cut" message; any other status gets the
                    // generic wrong-status message.
                    iCut = cardStatus == 2 || cardStatus == 6 || cardStatus == 7;
                    if (iCut)
                    {
                        // The dependency message is shown only when authorization and status both
                        // passed, so the user sees one reason per refusal.
                        iCut = resultados.GetInt32(2) == 1 ? true : false;
                        if(!iCut)
                            FMensaje.Mostrar(Validador.internationalization.TranslateString("Error"), Validador.internationalization.TranslateString("OrderCutWrong"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                    }
                    else if(cardStatus == 3 || cardStatus == 4 || cardStatus == 8)
                        FMensaje.Mostrar(Validador.internationalization.TranslateString("Error"), Validador.internationalization.TranslateString("CardAlreadyCut"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                    else
                        FMensaje.Mostrar(Validador.internationalization.TranslateString("Error"), Validador.internationalization.TranslateString("CardCutWrongStatus"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);

                }
                else
                {
                    FMensaje.Mostrar(Validador.internationalization.TranslateString("Error"), Validador.internationalization.TranslateString("CardCutNotAuthorized"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                }
                resultados.Close();
                resultados.Dispose();
            }
            return iCut;
        }

        /// <summary>
        /// Checks status first: a ground card needs status 8, and any other card needs 3 or 4. If
        /// the card has a box that is found locally, that box must be open. Then the cut
        /// dependencies are checked, using the local tri-state answer or, when that is undecided,
        /// the web service.
        /// </summary>
        public static bool CanRevert(String cardCode, PDACard cardToRevert)
        {
            bool revert = false;
            int cardStatus = cardToRevert.Status;
            if (cardToRevert.GroundCard)
                revert = cardStatus == 8;
            else
                revert = cardStatus == 3 || cardStatus == 4;

            // A card with no BoxId, or whose box is not in the local database, skips the open-box
            // check and keeps revert as decided by status.
            if (revert && cardToRevert.BoxId.HasValue)
            {
                PDABox box = DBManager.GetInstance().GetBoxById(Convert.ToInt32(cardToRevert.BoxId));
                if (box != null)
                {
                    // A card in the right status whose box is found locally may be reverted only
                    // while that box is open.
                    revert = box.Open;
                    if (!revert)
                    {
                        FMensaje.Mostrar(Validador.internationalization.TranslateString("Error"), Validador.internationalization.TranslateString("CardCantBeRevertedByBoxStatus " + box.Name + " CantReplishBoxNotOpen"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                    }
                }
            }
            if (revert)
            {
                // A null array means there are no dependencies to check, so the revert is accepted
                // immediately without any further query.
                long[] cardIds = DBManager.GetInstance().GetAllCardsIdsToCheckCutDependencies(cardToRevert.Id);
                if (cardIds == null)
                    return true;
                // Tri-state result: 1 means every dependency is settled locally and the revert is
                // accepted. 0 means some are not, and the revert is refused. Any other value means
                // local data cannot tell, so the server is asked.
                int allDependenciesCheck = DBManager.GetInstance().AreAllDependenciesCutCardsGenerated(cardIds);
                if (allDependenciesCheck == 1)
                {
                    return true;
                }
                else if (allDependenciesCheck == 0)
                {
                    FMensaje.Mostrar(Validador.internationalization.TranslateString("Error"), Validador.internationalization.TranslateString("OrderRevertWrong"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                    return false;
                }
                else
                {
                    //Verify in server if we can revert this card.
                    try
                    {
                        // Both the signal check and the connectivity check must pass before the
                        // web service is called. Otherwise an information message is shown and the
                        // revert is refused rather than guessed.
                        if (NetHelper.GetAndCheckSignalStrength() && NetHelper.CheckForInternetConnection())
                        {
                            if(NetHelper.WebService.AreAllCutDependenciesSaved(cardToRevert.Id, DeviceInfo.GetInstance()))
                            {
                                //All cut dependencies saved
                                revert = true;
                            }
                            else
                            {
                                revert = false;
                                FMensaje.Mostrar(Validador.internationalization.TranslateString("Error"), Validador.internationalization.TranslateString("OrderRevertWrong"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                            }
                        }
                        else
                        {
                            FMensaje.Mostrar(Validador.internationalization.TranslateString("MSG_Info"), Validador.internationalization.TranslateString("InternetConnectionRequiredToSync"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Information);
                            revert = false;
                        }
                    }
                    catch (Exception exc)
                    {
                        // Without the server's answer the revert is refused, as without a connection.
                        revert = false;
                        Logger.GetInstance().WriteErrorLog(exc, "CodesManager-->CanRevert");
                    }
                }
            }
            else
            {
                // Reached whenever revert is false after the status and box steps. That covers a
                // wrong status and also the closed-box case above. The message chosen depends only
                // on GroundCard.
                if (cardToRevert.GroundCard)
                    FMensaje.Mostrar(Validador.internationalization.TranslateString("Error"), Validador.internationalization.TranslateString("GroundCardRevertWrongStatus"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                else
                    FMensaje.Mostrar(Validador.internationalization.TranslateString("Error"), Validador.internationalization.TranslateString("CardRevertWrongStatus"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
            }

            return revert;
        }

        /// <summary>
        /// Check if exists a card on DB by the cardcode
        /// </summary>
        /// <param name="cardCode"></param>
        /// <returns></returns>
        public static bool CheckCardExists(String cardCode)
        {
            // Looks first for the code in the current plant. If it is absent, a count across all
            // plants separates two cases: a card that exists elsewhere, and one that does not
            // exist at all. Only a count of exactly 1 gives the "not in plant" message.
            bool iExists = DBManager.GetInstance().ExistsCardCodeForCurrentPlant(cardCode);
            if (!iExists)
            {
                if (DBManager.GetInstance().ExecuteScalar("SELECT count(1) FROM Card WHERE code='" + EscapeSqlValue(cardCode) + "'") == 1)
                {
                    FMensaje.Mostrar(Validador.internationalization.TranslateString("ERROR"), Validador.internationalization.TranslateString("Err_CardNotInPlant"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                }
                else
                {
                    // Any other count, including 0, falls to the error Mensajes reports for the
                    // number 1 instead of a translated key.
                    Mensajes.mostrarError(1);
                }
            }


            return iExists;
        }

        /// <summary>
        /// Status 3 or 4. CanRevert uses the same pair for non-ground cards, and
        /// CanBeTemporallyReplenished uses it for cards without ground.
        /// </summary>
        public static bool IsCut(int status)
        {
            return status == 3 || status == 4;
        }

        /// <summary>
        /// Status 5 alone; CanReplenish reports it as already replenished.
        /// </summary>
        public static bool IsCutEnd(int status)
        {
            return status == 5;
        }
        /// <summary>
        /// Status 6 or 7, the same pair checkOrderTemporalReplenish requires of every dependency.
        /// </summary>
        public static bool IsTemporalReplenishment(int status)
        {
            return status == 7 || status == 6;
        }

        public static bool IsSaved(int status)
        {
            return status == 1;
        }
        /// <summary>
        /// Status 11, the only plain status accepted for a ground card by
        /// CanBeTemporallyReplenished.
        /// </summary>
        public static bool IsGroundReadyForReplenishment(int status)
        {
            return status == 11;
        }

        /// <summary>
        /// Codes longer than 13 characters lose the first 13 and the last 2. For example, a
        /// 20-character read gives Substring(13, 5), which is characters 13 to 17. A code of 13
        /// characters or fewer comes back unchanged. A 14-character code makes the length -1, and
        /// Substring throws.
        /// </summary>
        public static String GetCutPointCodeFromReadCardCode(String readCardCode)
        {
            int hasta = 13;
            int hastaReptido = 2;

            String reeadcompleto;

            if (readCardCode.Length > hasta)
            {
                reeadcompleto = readCardCode.Substring(hasta, readCardCode.Length - (hasta + hastaReptido));
            }
            else
            {
                reeadcompleto = readCardCode;
            }
            return reeadcompleto;
        }

        public static String GetCardCodeFromReadCardCode(String readCode)
        {
            // Drops only the leading character, which SetCardBody and CheckCardBody treat as the
            // body digit. A one-character input gives "", and an empty input throws.
            return readCode.Substring(1);
        }
        public static String GetCardCodeFromReadCardCodeWithoutPrintSeq(String readTemporalCode)
        {
            // Drops the leading character and everything from the last '-' on. For example,
            // "1AB-CD-07" has its last '-' at index 6, so Substring(1, 5) gives "AB-CD". If there
            // is no '-', or it sits at index 0 or 1, the result is "".
            int lastDiagonal = readTemporalCode.LastIndexOf('-');
            if (lastDiagonal > 1)
            {
                return readTemporalCode.Substring(1, lastDiagonal - 1);
            }
            return "";
        }

        /// <summary>
        /// Returns -1 when no card has this code, so callers can tell a missing card from any real
        /// status.
        /// </summary>
        public static int getStatus(String cardCode)
        {
            int card_status = -1;
            string sql = String.Format(@"SELECT status FROM Card WHERE code= '{0}'", EscapeSqlValue(cardCode));
            SqlCeDataReader result = DBManager.GetInstance().Query(sql);
            if (result.Read())
            {
                card_status = result.GetInt32(0);
            }
            return card_status;
        }

        /// <summary>
        /// Only column 2, boxId, is used from this query. A missing card or a NULL boxId gives
        /// false. Otherwise the result is the Open flag of the local box with that id.
        /// </summary>
        public static bool isBoxOpen(String cardCode)
        {
            bool isOpen = false;
            string sql = String.Format(@"SELECT C.status, (CASE WHEN DEP.cardId IS NULL THEN 1 ELSE 0 END) canBeReplenished, boxId
                FROM Card C LEFT JOIN (
                SELECT DISTINCT cardId FROM ReplenishmentDependency WHERE canBe = 0) DEP 
                ON C.cardId = DEP.cardId WHERE code= '{0}'", EscapeSqlValue(cardCode));
            SqlCeDataReader result = DBManager.GetInstance().Query(sql);
            if (result.Read())
            {
                if (!result.IsDBNull(2))
                {
                    PDABox pdaBox = DBManager.GetInstance().GetBoxById(result.GetInt32(2));
                    isOpen = pdaBox.Open;
                }
            }
            result.Close();
            result.Dispose();
            return isOpen;
        }

        /// <summary>
        /// Every card that the replenishment dependencies return must exist locally and be in
        /// status 6 or 7. The first card that is missing or in another status ends the check with
        /// false. An empty list of ids gives true.
        /// </summary>
        public static bool checkOrderTemporalReplenish(String cardCode)
        {
            long cardId = DBManager.GetInstance().GetCardIdByCode(cardCode);
            long[] cardIds = DBManager.GetInstance().GetAllCardsIdsToCheckReplenishmentDependencies(cardId);
            foreach (long idToCheck in cardIds)
            {
                PDACard cardToCheck = DBManager.GetInstance().GetCardById(idToCheck);
                if (cardToCheck == null)
                    return false;
                if (cardToCheck.Status != 7 && cardToCheck.Status != 6)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Check Temporaly Replenished card to revert
        /// </summary>
        /// <param name="cardCode"></param>
        /// <returns></returns>
        public static bool checkOrderForRevert(String cardCode)
        {
            long cardId = DBManager.GetInstance().GetCardIdByCode(cardCode);
            long[] cardIds = DBManager.GetInstance().GetAllCardsIdsToCheckReplenishmentDependencies(cardId);
            foreach (long idToCheck in cardIds)
            {
                PDACard cardToCheck = DBManager.GetInstance().GetCardById(idToCheck);
                if (cardToCheck == null)
                    return false;
                if (cardToCheck.Status != 3 && cardToCheck.Status != 2)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Check if the shared cards are already replenished or ready by replenish (and not in PDA)
        /// </summary>
        /// <param name="card"></param>
        /// <returns></returns>
        public static bool AreAllSharedCardsReplenishOrReadyForReplenish(PDACard card)
        {
            // Holds the server's answer. It stays 0 only if the web call is never made or throws,
            // and in both of those cases the method returns before reading it.
            int allCardsReplenish = 0;
            const int ALL_CARDS_REPLENISHED_AND_NOT_IN_PDA = 0;
            const int ALL_CARDS_REPLENISHED_OR_READY_FOR_REPLENISH_AND_SOME_IN_PDA = 1;
            int allSharedCardsReplenishOrReadyForReplenish = DBManager.GetInstance().AreAllSharedCardsReplenishOrReadyForReplenishInDB(card);
            if (allSharedCardsReplenishOrReadyForReplenish == ALL_CARDS_REPLENISHED_AND_NOT_IN_PDA)
                return false;

            // The constant names do not match how their values are handled: a local 0 refuses,
            // while a server 0 leads to the confirmation dialog.
            if (allSharedCardsReplenishOrReadyForReplenish == ALL_CARDS_REPLENISHED_OR_READY_FOR_REPLENISH_AND_SOME_IN_PDA)
            {
                try
                {
                    if (NetHelper.GetAndCheckSignalStrength() && NetHelper.CheckForInternetConnection())
                    {
                        allCardsReplenish = NetHelper.WebService.AreAllSharedCardsReplenishOrReadyForReplenish(card.Id, DeviceInfo.GetInstance());
                        if (allCardsReplenish == ALL_CARDS_REPLENISHED_AND_NOT_IN_PDA)
                        {
                            return ConfirmSharedCardsForReplenish();
                        }
                        else if (allCardsReplenish == ALL_CARDS_REPLENISHED_OR_READY_FOR_REPLENISH_AND_SOME_IN_PDA)
                        {
                            return false;
                        }
                    }
                    else
                    {
                        // Without signal or connection the decision is left to the operator
                        // through the same confirmation dialog used for a server answer of 0.
                        return ConfirmSharedCardsForReplenish();

                    }
                }
                catch (Exception exc)
                {
                    // Without the server's answer the replenishment is refused.
                    Logger.GetInstance().WriteErrorLog(exc, "CodesManager-->AreAllSharedCardsReplenishOrReadyForReplenish");
                    return false;
                }
            }

            // Reached when the local answer is neither 0 nor 1, or when the server returns a value
            // other than 0 or 1.
            return true;
        }

        /// <summary>
        /// Shows the MessageBox to ask for confirmation if the shared grounds are replenished
        /// </summary>
        /// <returns></returns>
        public static bool ConfirmSharedCardsForReplenish()
        {
            // Only OK counts as consent; Cancel or any other dialog result returns false.
            DialogResult result = FMensaje.Mostrar(Validador.internationalization.TranslateString("MSG_Info"), Validador.internationalization.TranslateString("ConfirmSharedRepGrounds"), MessageBoxButtons.OKCancel, FMensaje.FMensajeIcon.Question);
            if (result == DialogResult.OK)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Check if the card can be replenished
        /// </summary>
        /// <param name="cardCode"></param>
        /// <returns></returns>
        public static bool CanReplenish(String cardCode, PDACard card)
        {
            bool canReplish = false;
            string sql = String.Format(@"SELECT C.status, (CASE WHEN DEP.cardId IS NULL THEN 1 ELSE 0 END) canBeReplenished, boxId
                FROM Card C LEFT JOIN (
                SELECT DISTINCT cardId FROM ReplenishmentDependency WHERE canBe = 0) DEP 
                ON C.cardId = DEP.cardId WHERE code= '{0}'", EscapeSqlValue(cardCode));
            SqlCeDataReader result = DBManager.GetInstance().Query(sql);
            if (result.Read())
            {
                int cardStatus = result.GetInt32(0);
                // Both branches accept the same four statuses. A card with shared cards must also
                // pass AreAllSharedCardsReplenishOrReadyForReplenish, which may call the server
                // and ask the user to confirm before the dependency check runs.
                if (!String.IsNullOrEmpty(card.SharedCards))
                {
                    if (cardStatus == 7 || cardStatus == 6 ||
                        cardStatus == 3 || cardStatus == 4)
                        canReplish = AreAllSharedCardsReplenishOrReadyForReplenish(card);//Check if all cards of this green grounds are in Replenish or Ready for replenish
                    else
                        canReplish = false;
                }
                else
                {
                    canReplish = cardStatus == 3 || cardStatus == 4 || cardStatus == 6 || cardStatus == 7;
                }
                if (canReplish)
                {
                    // Column 1 is canBeReplenished, which is 1 only when no
                    // ReplenishmentDependency row with canBe = 0 exists for this card.
                    canReplish = result.GetInt32(1) == 1 ? true : false;
                    if (canReplish)
                    {
                        // A NULL boxId skips the box check, and the card remains accepted.
                        if (!result.IsDBNull(2))
                        {
                            PDABox box = DBManager.GetInstance().GetBoxById(result.GetInt32(2));
                            canReplish = box.Open;
                            if (!canReplish)
                            {
                                FMensaje.Mostrar(Validador.internationalization.TranslateString("Error"), Validador.internationalization.TranslateString("CantReplishBox " + box.Name + " CantReplishBoxNotOpen"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                            }
                        }
                    }
                    else
                    {
                        FMensaje.Mostrar(Validador.internationalization.TranslateString("Error"), Validador.internationalization.TranslateString("OrderReplenishWrong"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                    }
                }
                else
                {
                    // This branch also runs when the status was valid but the shared-card check
                    // returned false, for example after Cancel. In that case the card has
                    // SharedCards, so the ground wrong-status message is shown.
                    if (cardStatus == 5)
                        FMensaje.Mostrar(Validador.internationalization.TranslateString("Error"), Validador.internationalization.TranslateString("CardAlreadyReplenish"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                    else
                        if (HasGround || !String.IsNullOrEmpty(card.SharedCards))
                            FMensaje.Mostrar(Validador.internationalization.TranslateString("Error"), Validador.internationalization.TranslateString("CardReplenishGroundWrongStatus"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                        else
                            FMensaje.Mostrar(Validador.internationalization.TranslateString("Error"), Validador.internationalization.TranslateString("CardReplenishWrongStatus"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                }

            }
            result.Close();
            result.Dispose();
            return canReplish;
        }

        /// <summary>
        /// Static flag read by CanReplenish only to choose its message. CanBeTemporallyReplenished
        /// takes its own hasGround parameter instead.
        /// </summary>
        private static bool m_hasGround = false;
        public static bool HasGround
        {
            get { return CodesManager.m_hasGround; }
            set { CodesManager.m_hasGround = value; }
        }


        /// <summary>
        /// The redirect and display flags below are plain static values. This class neither reads
        /// nor resets any of them, so whoever sets one must also clear it.
        /// </summary>
        private static bool m_mainGroundForm = false;
        public static bool RedirectToMainGroundForm
        {
            get { return CodesManager.m_mainGroundForm; }
            set { CodesManager.m_mainGroundForm = value; }
        }
        private static bool m_querysForm = false;
        public static bool RedirectToQuerysForm
        {
            get { return CodesManager.m_querysForm; }
            set { CodesManager.m_querysForm = value; }
        }
        private static bool m_subordinatedForm = false;
        public static bool RedirectToSubordinatedForm
        {
            get { return CodesManager.m_subordinatedForm; }
            set { CodesManager.m_subordinatedForm = value; }
        }

        private static bool m_showAlternativeCPOptions = false;
        public static bool ShowAlternativeCPOptions
        {
            get { return CodesManager.m_showAlternativeCPOptions; }
            set { CodesManager.m_showAlternativeCPOptions = value; }
        }

        /// <summary>
        /// Alternative Cutpoint, Cutpoint in shared greencardcode
        /// </summary>
        private static bool m_hasAlternativeCP = false;
        public static bool AlternativeCP
        {
            get { return CodesManager.m_hasAlternativeCP; }
            set { CodesManager.m_hasAlternativeCP = value; }
        }
        
        /// <summary>
        /// If this card has scanned before
        /// </summary>
        private static bool m_hasScannedPreviously = false;
        public static bool HasScannedPreviously
        {
            get { return CodesManager.m_hasScannedPreviously; }
            set { CodesManager.m_hasScannedPreviously = value; }
        }

        /// <summary>
        /// Used to redirect to formulario_validacion_temporal in case of 'Excedent Operator'
        /// </summary>
        private static bool m_redirectTemporalReplenishCardToFinish = false;
        public static bool RedirectTemporalReplenishCardToFinish
        {
            get { return CodesManager.m_redirectTemporalReplenishCardToFinish; }
            set { CodesManager.m_redirectTemporalReplenishCardToFinish = value; }
        }
       
        /// <summary>
        /// Check if the card can be temporally replenished
        /// </summary>
        /// <param name="cardCode"></param>
        /// <returns></returns>
        public static bool CanBeTemporallyReplenished(String cardCode, bool hasGround)
        {
            bool canReplish = false;
            // Column 3, justReplenished, is what lets a status 5 card through, per the inline note
            // that it can be replenished again the same day.
            string sql = String.Format(@"SELECT C.status, (CASE WHEN DEP.cardId IS NULL THEN 1 ELSE 0 END) canBeReplenished, boxId, justReplenished
                FROM Card C LEFT JOIN (
                SELECT DISTINCT cardId FROM ReplenishmentDependency WHERE canBe = 0) DEP 
                ON C.cardId = DEP.cardId WHERE code= '{0}'", EscapeSqlValue(cardCode));
            SqlCeDataReader result = DBManager.GetInstance().Query(sql);
            if (result.Read())
            {
                int cardStatus = result.GetInt32(0);
                bool canReplenishedStatus = result.GetBoolean(3); //Can be a Cutend Replenished the same day.
                if (hasGround)
                {
                    canReplish = IsGroundReadyForReplenishment(cardStatus) || (IsCutEnd(cardStatus) && canReplenishedStatus);
                }
                else
                {
                    canReplish = IsCut(cardStatus) || (IsCutEnd(cardStatus) && canReplenishedStatus);
                }
                if (canReplish)
                {
                    canReplish = result.GetInt32(1) == 1 ? true : false;
                    if (canReplish)
                    {
                        if (!result.IsDBNull(2))
                        {
                            PDABox box = DBManager.GetInstance().GetBoxById(result.GetInt32(2));
                            canReplish = box.Open;
                            if (!canReplish)
                            {
                                FMensaje.Mostrar(Validador.internationalization.TranslateString("Error"), Validador.internationalization.TranslateString("CantTempReplishBox " + box.Name + " CantReplishBoxNotOpen"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                            }
                        }
                    }
                    else
                    {
                        FMensaje.Mostrar(Validador.internationalization.TranslateString("Error"), Validador.internationalization.TranslateString("OrderTemporalReplenishWrong"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                    }
                }
                else
                {
                    // Status 6 or 7 means the card is already temporarily replenished and gets its
                    // own message; any other refused status gets the generic one.
                    if (IsTemporalReplenishment(cardStatus))
                        FMensaje.Mostrar(Validador.internationalization.TranslateString("Error"), Validador.internationalization.TranslateString("CardAlreadyTemporallyReplenished"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                    else
                        FMensaje.Mostrar(Validador.internationalization.TranslateString("Error"), Validador.internationalization.TranslateString("CardReplenishTempWrongStatus"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);

                }

            }
            result.Close();
            result.Dispose();
            return canReplish;
        }

        /// <summary>
        /// chequea dos codigos
        /// </summary>
        /// <param name="cod1">codigo leido con el boton 1 </param>
        /// <param name="cod2">codigo ingresado manualemente</param>
        /// <param name="tipo_op">tipo de operación que se esta realizando</param>
        /// <returns></returns>
        public static bool chequearCodigos(string cod1, string cod2, String cod3, int tipo_op)
        {
            switch (tipo_op)
            {
                case (int)Operation.CUT:
                    return cod1 == cod2;
                case (int)Operation.CUT_GROUND_CARD: //13
                    return cod1 == cod2;
                case (int)Operation.LOCK_GROUND_CARD: // 14
                    return cod1 == cod2;
                case (int)Operation.REVERT_CUT: //16
                    return cod1 == cod2;
                case (int)Operation.REPLENISHMENT:
                    return cod1 == cod2;
                case (int)Operation.ALTERNATIVE_CUTPOINT_REPLENISHMENT: //20
                    return cod1 == cod2 && cod1 == cod3;
                case (int)Operation.REMOVE_LOCK_GROUND: //19
                    return cod1 == cod2 ;
                case (int)Operation.TEMPORAL_REPLENIHSMENT_GROUND_CARD: //15
                    break;
                case (int)Operation.ALTERNATIVE_CUTPOINT: //17
                    break;
                case (int)Operation.REMOVE_GROUND: //18
                    break;
                default:
                    break;
            }

            return false;
        }

        /// <summary>
        /// Check if the boxCode is an open box
        /// </summary>
        /// <param name="boxCode"></param>
        /// <returns></returns>
        public static bool CanOpenBox(String boxCode)
        {
            bool canOpen = false;
            if (boxCode.StartsWith(Config.box_prefix))
            {
                if (boxCode.Length <= 10)
                {
                    bool existsBox = DBManager.GetInstance().ExistsBoxCode(boxCode);
                    if (!existsBox)
                    {
                        // On success the download has inserted the box and its box cards into the
                        // local database, so GetBoxByName below finds it.
                        existsBox = tryToDownloadBoxAndBoxCards(boxCode);
                    }
                    if (existsBox)
                    {
                        PDABox localBox = DBManager.GetInstance().GetBoxByName(boxCode);
                        if (localBox.Open)
                        {
                            canOpen = false;
                            FMensaje.Mostrar(Validador.internationalization.TranslateString("Error"), Validador.internationalization.TranslateString("BoxAlreadyOpen"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                        }
                        else
                        {
                            List<PDABoxCard> cardsLocked = DBManager.GetInstance().GetLockedBoxCards(boxCode);
                            // Counts CardsInBox rows for this box with HasGround = 1 and
                            // CardStatus 9. It is consulted only when the local locked box-card
                            // list is empty.
                            int cardsLockedInDB = DBManager.GetInstance().ExecuteScalar("SELECT count(1) from CardsInBox where boxid in (select id from box where name='" + EscapeSqlValue(boxCode) + "') and HasGround = 1 and (CardStatus = " + 9 + ")");

                            if (cardsLocked.Count > 0)
                            {
                                // The locked box cards are shown in a dialog instead of a message,
                                // and opening is refused after it closes.
                                FShowCardsFiltered filteredCards = new FShowCardsFiltered(cardsLocked, false);
                                filteredCards.ShowDialog();
                                canOpen = false;
                            }
                            else if (cardsLockedInDB > 0)
                            {
                                FMensaje.Mostrar(Validador.internationalization.TranslateString("Error"), Validador.internationalization.TranslateString("AnyBoxCardLocked"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                                canOpen = false;
                            }
                            else
                            {
                                CodesManager.BoxCode = boxCode;
                                canOpen = true;
                            }
                        }
                    }
                    else
                    {
                        // A box that is missing both locally and on the server is checked against
                        // other plants, so the message tells the user which case applies.
                        if (DBManager.GetInstance().ExistsBoxCodeForAnotherPlant(boxCode))
                        {
                            FMensaje.Mostrar(Validador.internationalization.TranslateString("Error"), Validador.internationalization.TranslateString("BoxExistsOtherPlant"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                        }
                        else
                        {
                            FMensaje.Mostrar(Validador.internationalization.TranslateString("Error"), Validador.internationalization.TranslateString("BoxNotExists"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                        }
                    }
                }
                else
                {
                    FMensaje.Mostrar(Validador.internationalization.TranslateString("Error"), Validador.internationalization.TranslateString("BoxNotExists"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                }
            }
            else
            {                
                FMensaje.Mostrar(Validador.internationalization.TranslateString("Error"), Validador.internationalization.TranslateString("IsNotABox"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
            }
            return canOpen;
        }

        /// <summary>
        /// Check if the boxCode can be closed
        /// </summary>
        /// <param name="boxCode"></param>
        /// <returns></returns>
        public static bool CanCloseBox(String boxCode)
        {
            bool canOpen = false;
            if (boxCode.StartsWith(Config.box_prefix))
            {
                if (boxCode.Length <= 10)
                {
                    bool existsBox = DBManager.GetInstance().ExistsBoxCode(boxCode);
                    if (!existsBox)
                    {
                        existsBox = tryToDownloadBoxAndBoxCards(boxCode);
                    }
                    if (existsBox)
                    {
                        PDABox localBox = DBManager.GetInstance().GetBoxByName(boxCode);
                        if (!localBox.Open)
                        {
                            canOpen = false;
                            FMensaje.Mostrar(Validador.internationalization.TranslateString("Error"), Validador.internationalization.TranslateString("BoxAlreadyClose"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                        }
                        else
                        {
                            int cardsInBox = DBManager.GetInstance().ExecuteScalar("SELECT count(1) from CardsInBox where boxid in (select id from box where name='" + EscapeSqlValue(boxCode) + "')");
                            if (cardsInBox > 0)
                            {
                                CodesManager.BoxCode = boxCode;
                                canOpen = true;
                            }
                            else
                            {
                                // An empty box is never closed. With a connection, any not-cut
                                // cards are listed in a dialog, or BoxNotPrepared is shown if
                                // there are none. Without a connection only BoxNotPrepared is
                                // shown.
                                if (NetHelper.GetAndCheckSignalStrength() && NetHelper.CheckForInternetConnection())
                                {
                                    PDACardInfo[] cards = DBManager.GetInstance().GetNotCuttedCardsInBox(boxCode);
                                    if (cards.Length > 0)
                                    {
                                        FShowCardsFiltered filteredCards = new FShowCardsFiltered(cards, false);
                                        filteredCards.ShowDialog();
                                    }
                                    else
                                    {
                                        FMensaje.Mostrar(Validador.internationalization.TranslateString("Error"), Validador.internationalization.TranslateString("BoxNotPrepared"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                                    }
                                    canOpen = false;
                                }
                                else
                                {
                                    FMensaje.Mostrar(Validador.internationalization.TranslateString("Error"), Validador.internationalization.TranslateString("BoxNotPrepared"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                                    canOpen = false;
                                }

                            }
                        }
                    }
                    else
                    {
                        if (DBManager.GetInstance().ExistsBoxCodeForAnotherPlant(boxCode))
                        {
                            FMensaje.Mostrar(Validador.internationalization.TranslateString("Error"), Validador.internationalization.TranslateString("BoxExistsOtherPlant"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                        }
                        else
                        {
                            FMensaje.Mostrar(Validador.internationalization.TranslateString("Error"), Validador.internationalization.TranslateString("BoxNotExists"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                        }
                    }
                }
                else
                {
                    FMensaje.Mostrar(Validador.internationalization.TranslateString("Error"), Validador.internationalization.TranslateString("BoxNotExists"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                }
            }
            else
            {
                FMensaje.Mostrar(Validador.internationalization.TranslateString("Error"), Validador.internationalization.TranslateString("IsNotABox"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
            }
            return canOpen;
        }

        /// <summary>
        /// Shares the prefix, length and download checks with the other box validators.
        /// ENDLOCK_BOXCARD_A accepts any existing box whether open or not. Every other operation
        /// needs a closed box, and its error text depends on whether the operation is LOCK_BOXCARD.
        /// </summary>
        public static bool CanLockUnlockBox(String boxCode)
        {
            bool canChange = false;
            if (boxCode.StartsWith(Config.box_prefix))
            {
                if (boxCode.Length <= 10)
                {

                    bool existsBox = DBManager.GetInstance().ExistsBoxCode(boxCode);
                    if (!existsBox)
                    {
                        existsBox = tryToDownloadBoxAndBoxCards(boxCode);
                    }
                    if (existsBox)
                    {
                        // Returns at once after storing BoxCode, skipping the open-state lookup
                        // entirely.
                        if (Control.Operation == (int)Operation.ENDLOCK_BOXCARD_A)
                        {
                            CodesManager.BoxCode = boxCode;
                            return true;
                        }
                        else
                        {
                            PDABox pdabox = DBManager.GetInstance().GetBoxByName(boxCode);
                            if (!pdabox.Open)
                            {
                                CodesManager.BoxCode = boxCode;
                                canChange = true;
                            }
                            else
                            {
                                FMensaje.Mostrar(Validador.internationalization.TranslateString("Error"), Control.Operation == (int)Operation.LOCK_BOXCARD ? Validador.internationalization.TranslateString("BoxMustBeCloseToLock") : Validador.internationalization.TranslateString("BoxMustBeCloseToUnlock"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                                canChange = false;
                            }
                        }
                    }
                    else
                    {
                        if (DBManager.GetInstance().ExistsBoxCodeForAnotherPlant(boxCode))
                        {
                            FMensaje.Mostrar(Validador.internationalization.TranslateString("Error"), Validador.internationalization.TranslateString("BoxExistsOtherPlant"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                        }
                        else
                        {
                            FMensaje.Mostrar(Validador.internationalization.TranslateString("Error"), Validador.internationalization.TranslateString("BoxNotExists"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                        }
                    }
                }
                else
                {
                    FMensaje.Mostrar(Validador.internationalization.TranslateString("Error"), Validador.internationalization.TranslateString("BoxNotExists"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                }
            }
            else
            {
                FMensaje.Mostrar(Validador.internationalization.TranslateString("Error"), Validador.internationalization.TranslateString("IsNotABox"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
            }

            return canChange;
        }

        /// <summary>
        /// Looks up the zone name of a local box. A null name or one longer than 10 characters
        /// shows BoxNotExists and returns "". A valid-length name unknown locally returns ""
        /// silently. Unlike the other box methods, it applies no prefix check.
        /// </summary>
        public static string GetZoneByBoxCode(string box)
        {
            string zone = "";
            if (box != null && box.Length <= 10)
            {
                if (DBManager.GetInstance().ExistsBoxCode(box))
                {
                    SqlCeDataReader result = DBManager.GetInstance().Query("SELECT zonename from Box where name='" + EscapeSqlValue(box) + "'");
                    if (result.Read())
                    {
                        zone = result.GetString(0);
                    }
                    result.Close();
                    result.Dispose();
                }

            }
            else
            {
                FMensaje.Mostrar(Validador.internationalization.TranslateString("Error"), Validador.internationalization.TranslateString("BoxNotExists"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
            }
            return zone;
        }

        /// <summary>
        /// Chequea si la caja de cartolajes se puede cerrar
        /// </summary>
        /// <param name="boxCard"></param>
        /// <returns></returns>
        public static bool CanLockBoxCard(String boxCard)
        {
            bool canLockOrUnlock = false;
            String readingCode = GetCardCodeFromReadCardCode(boxCard);
            if (BoxCode != null)
            {

                int cardsInBox = DBManager.GetInstance().ExecuteScalar("SELECT count(1) from BoxCard where code='" + EscapeSqlValue(readingCode) + "' and (status=" + (int)BoxCardStatus.UNLOCKED + " or status=" + (int)BoxCardStatus.INITIAL + ") and boxid in (select id from box where name='" + EscapeSqlValue(BoxCode) + "')");
                if (cardsInBox > 0)
                {
                    CodesManager.RequestCode_Cut = readingCode;
                    canLockOrUnlock = true;
                }
                else
                {
                    canLockOrUnlock = false;
                    DBManager man = DBManager.GetInstance();
                    // The sequence is the 4 characters that end 2 before the end of the code. For
                    // example, "ABCDEF1234ZZ" has length 12, so Substring(6, 4) gives "1234".
                    // Codes shorter than 6 characters throw here.
                    string seq = readingCode.Substring(readingCode.Length - 6, 4);
                    PDABoxCard card = man.GetBoxCardBySequence(seq);
                    if (card != null && card.Code != null)
                    {
                        // Reasons are tested in order: locked, finished, then belonging to another
                        // box. If none applies, the sequence matched but the full code did not, so
                        // a wrong print code is reported.
                        if (card.Status.Equals((int)BoxCardStatus.LOCKED))
                            FMensaje.Mostrar(Validador.internationalization.TranslateString("Error"), Validador.internationalization.TranslateString("BoxCardCantLock"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                        else if (card.Status.Equals((int)BoxCardStatus.FINISHED))
                            FMensaje.Mostrar(Validador.internationalization.TranslateString("Error"), Validador.internationalization.TranslateString("BoxCardEndLocked"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                        else if (card.BoxId != DBManager.GetInstance().GetBoxByName(BoxCode).Id)
                        {
                            FMensaje.Mostrar(Validador.internationalization.TranslateString("Error"), Validador.internationalization.TranslateString("ReadedCardNotInBox"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                        }
                        else
                            FMensaje.Mostrar(Validador.internationalization.TranslateString("Error"), Validador.internationalization.TranslateString("WrongPrintCode"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                    }
                    else
                    {
                        FMensaje.Mostrar(Validador.internationalization.TranslateString("Error"), Validador.internationalization.TranslateString("BoxCardGeneralError"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                    }
                }

            }
            return canLockOrUnlock;
        }
        /// <summary>
        /// Chequea si la caja de cartolajes se puede abrir (Caso que la badbody esta roja)
        /// </summary>
        /// <param name="boxCard"></param>
        /// <returns></returns>
        public static bool CanUnlockBoxCardRedBody(String boxCard)
        {
            bool canLockOrUnlock = false;
            int cardsInBox = 0;
            String readingCode = GetCardCodeFromReadCardCode(boxCard);
            if (BoxCode != null)
            {
                if (Control.Operation == (int)Operation.UNLOCK_BOXCARD_A)
                {
                    cardsInBox = DBManager.GetInstance().ExecuteScalar("SELECT count(1) from BoxCard where code='" + EscapeSqlValue(readingCode) + "' and (status=" + (int)BoxCardStatus.LOCKED + " or status=" + (int)BoxCardStatus.FINISHED + ") and boxid in (select id from box where name='" + EscapeSqlValue(BoxCode) + "')");
                }
                else
                {
                    cardsInBox = DBManager.GetInstance().ExecuteScalar("SELECT count(1) from BoxCard where code='" + EscapeSqlValue(readingCode) + "' and (status=" + (int)BoxCardStatus.LOCKED + " or status=" + (int)BoxCardStatus.UNLOCKED + ") and boxid in (select id from box where name='" + EscapeSqlValue(BoxCode) + "')");
                }

                if (cardsInBox > 0)
                {
                    CodesManager.RequestCode_Cut = readingCode;
                    canLockOrUnlock = true;
                }
                else
                {
                    canLockOrUnlock = false;
                    DBManager man = DBManager.GetInstance();
                    // Same 4-character sequence as CanLockBoxCard, so the same length limit
                    // applies.
                    string seq = readingCode.Substring(readingCode.Length - 6, 4);
                    PDABoxCard card = man.GetBoxCardBySequence(seq);
                    if (card != null && card.Code != null)
                    {
                        if (card.Status.Equals((int)BoxCardStatus.INITIAL))
                        {
                            FMensaje.Mostrar(Validador.internationalization.TranslateString("Error"), Validador.internationalization.TranslateString("BoxCardGenCantUnlock"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                        }
                        else
                        {
                            // For ENDLOCK_BOXCARD_A every non-initial card gets this single
                            // message; the other-box and print-code cases are not distinguished.
                            if (Control.Operation == (int)Operation.ENDLOCK_BOXCARD_A) //Fin de bloqueo colateral
                                FMensaje.Mostrar(Validador.internationalization.TranslateString("Error"), Validador.internationalization.TranslateString("BoxCardCantEndLock"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                            else
                            {
                                if (card.Status.Equals((int)BoxCardStatus.UNLOCKED))
                                    FMensaje.Mostrar(Validador.internationalization.TranslateString("Error"), Validador.internationalization.TranslateString("BoxCardCantUnlock"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                                else if (card.BoxId != DBManager.GetInstance().GetBoxByName(BoxCode).Id)
                                {
                                    FMensaje.Mostrar(Validador.internationalization.TranslateString("Error"), Validador.internationalization.TranslateString("ReadedCardNotInBox"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                                }
                                else
                                    FMensaje.Mostrar(Validador.internationalization.TranslateString("Error"), Validador.internationalization.TranslateString("WrongPrintCode"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                            

                            }
                        }
                    }
                    else
                    {
                        FMensaje.Mostrar(Validador.internationalization.TranslateString("Error"), Validador.internationalization.TranslateString("BoxCardGeneralError"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                    }
                }

            }
            return canLockOrUnlock;
        }

        /// <summary>
        /// Chequea si la caja de cartolajes se puede abrir (Caso que la badbody esta verde, debe estar la cartolaje rechazada)
        /// </summary>
        /// <param name="boxCard"></param>
        /// <returns></returns>
        public static bool CanUnlockBoxCardGreenBody(String boxCard)
        {
            bool canUnlock = false;
            String readingCode = GetCardCodeFromReadCardCode(boxCard);
            if (readingCode.Equals(RequestCode_Cut))
                return true;
            else
            {
                DBManager man = DBManager.GetInstance();
                string seq = readingCode.Substring(readingCode.Length - 6, 4);
                PDABoxCard card = man.GetBoxCardBySequence(seq);
                if (card != null)
                {
                    FMensaje.Mostrar(Validador.internationalization.TranslateString("Error"), Validador.internationalization.TranslateString("WrongPrintCode"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                }
                else
                {
                    FMensaje.Mostrar(Validador.internationalization.TranslateString("Error"), Validador.internationalization.TranslateString("BoxCardDifferent"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                }
                return canUnlock;
            }
        }
        
        /// <summary>
        /// A card whose status is not 6 or 7 may be cut at once. A temporarily replenished card
        /// needs every cut dependency present locally, or else the server's confirmation. A code
        /// with no local card throws inside the try and ends as false with only a log entry.
        /// </summary>
        public static bool TemporalReplenishedCardCanBeCut(string code)
        {
            bool canCut = false;
            PDACard card = DBManager.GetInstance().GetCardByCode(code);
            try
            {
                if (IsTemporalReplenishment(card.Status))
                {
                    if (AreAllCutDependenciesInPDA(card.Id))
                    {
                        canCut = true;
                    }
                    else
                    {
                        if (NetHelper.GetAndCheckSignalStrength() && NetHelper.CheckForInternetConnection())
                        {
                            PDACardCutDependenciesAreCutResult result = NetHelper.WebService.PDACardCutDependenciesAreCut(card.Id, DeviceInfo.GetInstance());
                            if (result.Ok)
                            {
                                canCut = true;
                            }
                            else
                            {
                                // When dependencies sit on another PDA, the message lists each
                                // code the server returned on its own line. When the server
                                // returns not-cut dependencies instead, the order message is
                                // shown. If both lists are null, the refusal has no message.
                                if (result.CutDependenciesInAnotherPDA != null)
                                {
                                    string message = Validador.internationalization.TranslateString("CutDependenciesInAnotherPDAStatusUnknown");
                                    foreach (string s in result.CutDependenciesInAnotherPDA)
                                        message += "\r\n " + s;
                                    FMensaje.Mostrar(Validador.internationalization.TranslateString("Error"), message, MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                                }
                                else if (result.CutDependenciesNotCut != null)
                                {
                                    FMensaje.Mostrar(Validador.internationalization.TranslateString("Error"), Validador.internationalization.TranslateString("OrderCutWrong"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Hand);
                                }
                            }

                        }
                        else
                        {
                            FMensaje.Mostrar(Validador.internationalization.TranslateString("MSG_Info"), Validador.internationalization.TranslateString("InternetConnectionRequiredForCutTemporalReplenishment"), MessageBoxButtons.OK, FMensaje.FMensajeIcon.Information);
                        }
                    }
                }
                else
                {
                    canCut = true;
                }
            }
            catch (Exception exc)
            {
                Logger.GetInstance().WriteErrorLog(exc, "CodesManager-->TemporalReplenishedCardCanBeCut");
            }
            return canCut;
        }

        public static bool AreAllCutDependenciesInPDA(Int64 cardId)
        {
            // The RIGHT JOIN keeps every CutDependency row for the card. Rows where C.CARDID is
            // NULL are dependant cards absent from the local Card table. For example, three
            // dependencies with one missing give a count of 1.
            string sql = String.Format(@"SELECT COUNT(1) FROM CARD AS C RIGHT JOIN CUTDEPENDENCY CD ON C.CARDID = CD.DEPENDANTCARD
                WHERE CD.CARDID = {0} AND C.CARDID IS NULL;", cardId);
            // Turns count 0 into 1 and any other count into 0, and the next line maps 1 back to
            // true. The result is true exactly when the count is 0, which includes a card with no
            // dependency rows.
            int allDependenciesInPDA = (DBManager.GetInstance().ExecuteScalar(sql) ==0) ? 1 : 0; //Reverse the response of the method.
            return allDependenciesInPDA == 0 ? false : true;
        }

        /// <summary>
        /// Needs signal and connection. Requests the named box for the current plant and staff
        /// member. If at least one box comes back, confirms the first box id to the server, stores
        /// the whole download locally and returns true. No box, no connection or an exception gives
        /// false, with exceptions logged.
        /// </summary>
        private static bool tryToDownloadBoxAndBoxCards(string boxCode) {
            try
            {
                if (NetHelper.GetAndCheckSignalStrength() && NetHelper.CheckForInternetConnection())
                {
                    PDABoxCardDownload download = new PDABoxCardDownload();
                    string[] boxCodes = { boxCode };
                    download = NetHelper.WebService.DownloadBoxCardsToPDAByBoxNames(Validador.CurrentPlant.Id, Validador.CurrentStaff.Id, DeviceInfo.GetInstance(), boxCodes);
                    // An empty Boxes array means the server returned nothing for this name, so the
                    // callers fall through to the other-plant check.
                    if (download.Boxes.Length > 0)
                    {
                        // Only the first returned box id is sent in the confirmation, matching the
                        // single name that was requested.
                        int[] boxIds = { download.Boxes[0].Id };
                        Control.ShowDebugMessage("Enviando confirmación de descarga al servidor");
                        bool ok = NetHelper.WebService.ConfirmBoxes(boxIds);

                        DBManager.GetInstance().InsertBoxCardDownload(download);                        
                        Control.WaitCursor(false);
                        return true;
                    }
                }
                
            }
            catch (Exception e)
            {
                Logger.GetInstance().WriteErrorLog("Error CodesManager--> tryToDownloadBoxAndBoxCards ", e.Message);
            }
            return false;
        }

    }
}
