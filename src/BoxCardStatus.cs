/*
 * Box card states start at 0, so a default value reads INITIAL.
 */
namespace SICRET_PDA
{
    public enum BoxCardStatus
    {
        INITIAL = 0,
        UNLOCKED = 1,
        LOCKED = 2,
        FINISHED = 3
    }
}
