/*
 * Two device models numbered 1 and 2, and zero names neither.
 */
namespace SICRET_PDA
{
    public enum PDAModels
    {
        FIRST_MODEL = 1,
        SECOND_MODEL = 2
    }
}
