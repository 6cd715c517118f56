using System;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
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
                // A refused sign-in leaves the login window open rather than disposing it.
                Assert.False(login.IsDisposed);
            }
            Settings.Default.Reset();
        }

        [Fact]
        public void UpdateCheck_WithNoServerAnswering_FailsInsteadOfReadingAVersion()
        {
            Assert.Throws<WebException>(() => Program.GetPage("http://127.0.0.1:9/" + Settings.Default.ProName + Program.VersionFileName(), Encoding.Default));
        }

        [Fact]
        public void FileHash_LeavesTheFileFreeToWrite()
        {
            string path = Path.GetTempFileName();
            // If the hash left the file open, the write or the delete below would throw.
            Program.GetMD5HashFromFile(path);
            File.WriteAllText(path, "changed");
            File.Delete(path);
        }
    }
}
