/*
 * Card states run from 1 to 11, followed by alias names that reuse those values and by Wrong at
 * 12.
 */
namespace SICRET_PDA
{   
    public enum CardStatus
    {
        SAVED = 1,
        DOWNLOADED_FOR_CUT = 2,
        CUT_IN_PROGRESS = 3,
        DOWNLOADED_END_CUT = 4,
        CUT_END = 5,
        DOWNLOADED_TEMPORAL_REPLENISHMENT = 6,
        TEMPORAL_REPLENISHMENT = 7,
        GROUND_WITHOUT_LOCK = 8,
        GROUND_LOCKED = 9,
        REMOVED_GROUND_LOCKED = 10,
        REMOVED_GROUND_UNLOCKED = 11,
        // Names DBManager gives the same values in Card.status and CardsInBox.cardStatus.
        NOT_CUTTED = DOWNLOADED_FOR_CUT,
        AUTHORIZED = TEMPORAL_REPLENISHMENT,
        CUT = CUT_IN_PROGRESS,
        CUTTED = DOWNLOADED_END_CUT,
        CLOSED = CUT_END,
        PENDING_GROUNDS_C = GROUND_WITHOUT_LOCK,
        PENDING_GROUNDS_F = REMOVED_GROUND_UNLOCKED,
        /// <summary>
        /// Selected and NOT_CUTTED both equal DOWNLOADED_FOR_CUT, so they cannot be used as two
        /// case labels in one switch, and ToString may return any of the three names.
        /// </summary>
        Selected = DOWNLOADED_FOR_CUT,
        InTurn = CUT_IN_PROGRESS,
        Cut = DOWNLOADED_END_CUT,
        /// <summary>
        /// 12 is the first value after the highest distinct state, 11.
        /// </summary>
        Wrong = 12
    }
}
