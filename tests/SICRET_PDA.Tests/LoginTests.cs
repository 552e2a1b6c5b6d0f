/*
 * Checks both ways a password is judged: the local comparison of a saved MD5 value with typed
 * text, and the web service's login answer for a right and a wrong password.
 */
using SICRET_PDA.Constants;
using Xunit;

namespace SICRET_PDA.Tests
{
    public class LoginTests
    {
        [Fact]
        public void OfflinePasswordCheckMatchesOnlyTheSamePassword()
        {
            string saved = PassControl.EncryptMd5("1111");
            Assert.True(PassControl.Match(saved, "1111"));
            Assert.False(PassControl.Match(saved, "1112"));
        }

        [Fact]
        public void ServerLoginTellsRightFromWrongPassword()
        {
            TestEnv.UI(delegate { });
            Assert.Equal(LoginResult.LOGIN_OK, NetHelper.WebService.Login("1001", "1111"));
            Assert.Equal(LoginResult.WRONG_PASSWORD, NetHelper.WebService.Login("1001", "bad"));
        }
    }
}
