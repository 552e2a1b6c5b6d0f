namespace SICRET_PDA.DB
{
    /// <summary>
    /// One row of the CONFIGURATION table: a key and its value.
    /// </summary>
    public class Configuration
    {
        public string Key;
        public string Value;
    }
}
