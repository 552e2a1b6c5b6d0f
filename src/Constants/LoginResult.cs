/*
 * Integer codes naming each outcome of a login attempt, from success to super user.
 */
namespace SICRET_PDA.Constants
{
	public class LoginResult
	{
		public const int LOGIN_OK = 0;
		public const int NO_ACCESS = 1;
		public const int WRONG_USER = 2;
		public const int WRONG_PASSWORD = 3;
		public const int CONNECTION_NEEDED = 4;
        public const int SUPER_USER = 5;
    }
}
