namespace CodigoControl
{
    /// <summary>
    /// Control characters of a cut point code: the code read as a base-36 number, reduced modulo
    /// a prime and written back in base 36.
    /// </summary>
    public class DigControl
    {
        /// <summary>
        /// Largest prime below 36 * 36, so every remainder fits in two characters.
        /// </summary>
        public const int PRIMO_PRINCIPAL_CHAR2 = 1291;

        private const string DIGITS = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ";
        private int m_prime;

        public DigControl(int prime)
        {
            m_prime = prime;
        }

        /// <summary>
        /// Letters count without regard to case; any other character, such as "/", counts by its
        /// character code. The result has as many characters as the prime needs, padded with "0".
        /// </summary>
        public string StrControl(string code)
        {
            int rest = 0;
            foreach (char c in code.ToUpper())
            {
                int value = DIGITS.IndexOf(c);
                rest = (rest * 36 + (value < 0 ? c : value)) % m_prime;
            }
            string result = "";
            for (int n = m_prime - 1; n > 0; n /= 36)
            {
                result = DIGITS[rest % 36] + result;
                rest /= 36;
            }
            return result;
        }
    }
}
