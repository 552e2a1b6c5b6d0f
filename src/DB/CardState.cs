namespace SICRET_PDA.DB
{
    /// <summary>
    /// Card.status values by the names DBManager checks them with, in the numbering of
    /// SICRET_PDA.CardStatus.
    /// </summary>
    public enum CardState
    {
        Generated = 1,
        Authorized = 2,
        Cut = 3,
        CutAndReplenished = 4,
        ReplenishmentRequested = 6,
        CutContainingVisibleGrounds = 8,
        Grounded = 9,
        CutContainingVisibleGroundsAndReplenished = 11
    }
}
