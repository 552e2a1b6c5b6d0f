/*
 * Operation codes from 1 to 30, each with its own value, so every member can be told apart by
 * number.
 */
namespace SICRET_PDA
{
    public enum Operation
    {
        CUT = 1,
        REPLENISHMENT = 2,
        /// <summary>
        /// Numbering jumps from 2 to 4 here, so Enum.IsDefined returns false for 3.
        /// </summary>
        OPEN_BOX = 4,
        CLOSE_BOX = 5,
        LOCK_BOXCARD = 6,
        UNLOCK_BOXCARD_A = 7,
        UNLOCK_BOXCARD_B = 8,
        TEMPORAL_REPLENISHMENT = 9,
        RECOVER_CARD = 10,
        ENDLOCK_BOXCARD_A = 11,
        ENDLOCK_BOXCARD_B = 12,
        CUT_GROUND_CARD = 13,
        LOCK_GROUND_CARD = 14,
        TEMPORAL_REPLENIHSMENT_GROUND_CARD = 15,
        REVERT_CUT = 16,
        ALTERNATIVE_CUTPOINT = 17,
        REMOVE_GROUND = 18,
        REMOVE_LOCK_GROUND = 19,
        ALTERNATIVE_CUTPOINT_REPLENISHMENT = 20,
        /// <summary>
        /// The online variants get their own codes, 21 and 22, apart from REMOVE_LOCK_GROUND (19)
        /// and LOCK_GROUND_CARD (14).
        /// </summary>
        REMOVE_LOCK_GROUND_ONLINE = 21,
        LOCK_GROUND_CARD_ONLINE = 22,
        CHECK_GENERATION = 23,
        FINISH_SUBORDINATE_PARENT_GENERATION = 24,
        CUT_SUBORDINATE_BOXCARD = 25,
        FINISH_SUBORDINATE_BOXCARD_A = 26,
        FINISH_SUBORDINATE_BOXCARD_B = 27,
        TEMPORAL_REPLENISHMENT_SUBORDINATE = 28,
        CHECK_TEAMBOX_STATUS = 29,
        GENERATION_CHECKS = 30
    }
}
