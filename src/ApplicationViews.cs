/*
 * Three views numbered from 1, so a default zero value names none.
 */
namespace SICRET_PDA
{
    public enum ApplicationViews
    {
        CUTS = 1,
        BOXES = 2,
        ENERGIES = 3
    }
}
