 
/*
 * Kinds of master table, numbered 1 to 4, with no zero member.
 */
namespace SICRET_PDA.Constants
{
    public enum MasterTableType
    {
        PLANT = 1,
        USERTYPE = 2,
        SUPPLYTYPE = 3,
        SPECIALITY = 4
    }
}
