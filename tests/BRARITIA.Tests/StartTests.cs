using System;
using System.Reflection;
using BRARITIA.MyForm;
using BRARITIA.Properties;
using Xunit;

namespace BRARITIA.Tests
{
    public class StartTests
    {
        [Fact]
        public void LicenceSignIn_WithNoServerAnswering_IsARefusal()
        {
            Settings.Default.Reset();
            Settings.Default.ServerPath = "http://127.0.0.1:9/";
            using (var login = new LoginFormNew())
            {
                typeof(LoginFormNew).GetMethod("LoginButton_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(login, new object[] { null, EventArgs.Empty });

                Assert.False(Settings.Default.IsLogin);
                Assert.False(login.IsDisposed);
            }
            Settings.Default.Reset();
        }
    }
}
