/*
 * Generation states are numbered 1 to 13 with no gaps; UNDEFINED is 1, so zero names none.
 */
namespace SICRET_PDA
{
    public enum GenerationStatus
    {
        UNDEFINED = 1,
        WITH_PROCEDURES = 2,
        STARTED = 3,
        REJECTED = 4,
        FINISHED = 5,
        PARTIAL_CUT = 6,
        BOX_LOCK_PENDING = 7,
        CUT = 8,
        CAN_REPLENISH = 9,
        PARTIAL_REPLENISH = 10,
        CUT_WITHOUT_GROUNDS = 11,
        REMOVING_GROUNDS = 12,
        GROUNDS_REMOVED = 13
    }
}
