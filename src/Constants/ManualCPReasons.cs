namespace SICRET_PDA.Constants
{
    /// <summary>
    /// Defines the Manual card print reasons category.
    /// </summary>
    class ManualCPReasons
    {
        /// <summary>
        /// Zero means no reason; these constants are inlined into callers at compile time.
        /// </summary>
        public const int NONE = 0;
        public const int WITHOUTPLAQUE = 1;
        public const int DETERIORATEDPLAQUE = 2;
    }
}
