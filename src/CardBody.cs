/*
 * Card body kinds numbered 1 to 4, and zero matches no member.
 */
namespace SICRET_PDA
{
    public enum CardBody
    {
        CUT = 1,
        REPLENISHMENT = 2,
        GROUND1 = 3,
        GROUND2 = 4
    }
}
