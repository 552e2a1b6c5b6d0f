/*
 * Read kinds are int constants from 0 and can be used directly as switch case labels.
 */
namespace SICRET_PDA.Constants
{
    public class ReadType
    {
        public const int CUTPOINT = 0;
        public const int CARD = 1;
        public const int BOXCARD = 2;
        public const int BOX = 3;
    }
}
