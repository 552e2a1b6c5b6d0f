using System;
using System.Text;
using System.Security.Cryptography;



namespace SICRET_PDA
{
    /// <summary>
    /// Passwords are kept and compared as lowercase hex MD5 digests of the plain text.
    /// </summary>
    class PassControl
    {
        public const string DEFAULT_PASSWORD = "<DEFAULT_PASSWORD>";

        /// <summary>
        /// Devuelve el password por defecto del sistema encriptado con 'Encrypt'.
        /// </summary>
        /// <returns></returns>
        public static string GetDefaultPassword()
        {
            return Encrypt(DEFAULT_PASSWORD);
        }

        /// <summary>
        /// Devuelve el password por defecto del sistema.
        /// </summary>
        /// <returns></returns>
        public static string GetUncryptedDefaultPassword()
        {
            return DEFAULT_PASSWORD;
        }

        /// <summary>
        /// Comprueba si una cadena coincide con el password por defecto.
        /// </summary>
        /// <param name="encryptedPass"></param>
        /// <returns></returns>
        public static bool IsDefaultPassword(String encryptedPass)
        {
            // Ordinal, case-sensitive comparison, so a stored digest must be lowercase like
            // EncryptMd5 output. A null argument throws.
            return encryptedPass.Equals(GetDefaultPassword());
        }

        /// <summary>
        /// Comprueba si un password encriptado con sus datos sin encriptar coinciden.
        /// </summary>
        /// <param name="encryptedPass"></param>
        /// <param name="unencryptedPass"></param>
        /// <returns></returns>
        public static bool Match(String encryptedPass, String unencryptedPass)
        {
            return (encryptedPass.Equals(PassControl.Encrypt(unencryptedPass)));
        }

        /// <summary>
        /// Encripta una cadena con el algoritmo MD5.
        /// </summary>
        /// <param name="clear"></param>
        /// <returns></returns>
        public static string Encrypt(String clear)
        {
            String md5 = null;
            try
            {
                md5 = EncryptMd5(clear);
            }
            catch (Exception e)
            {
                // The new exception's message is the original stack trace; the original exception
                // is not attached.
                throw (new Exception(e.StackTrace));
            }

            return (md5);
        }
        /// <summary>
        /// Encripta un password mediante el algoritmo MD5.
        /// </summary>
        /// <param name="clear"></param>
        /// <returns></returns>
        public static string EncryptMd5(string clear)
        {
            MD5 md5 = MD5.Create();

            // Encoding.Default is the device's ANSI code page, so non-ASCII passwords can hash
            // differently on devices with other code pages.
            byte[] hashData = md5.ComputeHash(System.Text.Encoding.Default.GetBytes(clear));

            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            for (int i = 0; i < hashData.Length; i++)
            {
                // "x2" gives two lowercase hex digits per byte, for example 10 becomes "0a", so a
                // 16-byte digest gives 32 characters.
                builder.AppendFormat(Control.MyCultureInfo, "{0:x2}", hashData[i]);
            }

            return builder.ToString();
        }

    }
}
