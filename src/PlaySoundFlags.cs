/*
 * Flag values meant to be combined with |; SND_SYNC, being 0, adds nothing to a combination.
 */
namespace SICRET_PDA
{
    public enum PlaySoundFlags
    {
        SND_SYNC = 0,
        SND_ASYNC = 1,
        SND_NODEFAULT = 2,
        SND_MEMORY = 4,
        SND_LOOP = 8,
        SND_NOSTOP = 16,
        SND_NOWAIT = 8192,
        SND_ALIAS = 65536,
        /// <summary>
        /// Shares the 65536 bit with SND_ALIAS, so a test such as (f &amp; SND_ALIAS) != 0 also
        /// matches this value.
        /// </summary>
        SND_ALIAS_ID = 1114112,
        SND_FILENAME = 131072,
        SND_RESOURCE = 262148
    }
}
