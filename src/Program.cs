/*
 * Starts the WinForms program and prepares what it needs before the main window opens. Main keeps
 * the last command-line argument; when it holds the local address, Main fetches a user name over
 * HTTP and skips the login form. It then reads a remote version and update log through GetPage,
 * which retries through GetPage2 on any error, offers UpdateForm when the versions differ, shows
 * the login dialog, checks the SQLite schema and runs MainForm. Each text comes from a one-line
 * accessor, and Settings.Default carries state between these steps.
 */
using System;
using System.Web.Security;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Data.SQLite;
using BRARITIA.Properties;
using BRARITIA.bll;
using System.IO;
using System.Threading;
using System.Security.AccessControl;
using System.Security;
using System.Security.Principal;
using System.Diagnostics;
using BRARITIA.webtool;
using System.Net.Security;
using System.Net;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using BRARITIA.MyForm;
using ThoughtWorks.QRCode.Codec;
using System.Web;
using BRARITIA;

namespace BRARITIA
{
    /// <summary>
    /// Everything is static, so the only state shared between Main, the handlers and the helpers
    /// lives in Settings.Default and UpdateForm.ProName.
    /// </summary>
    internal static class Program
	{
        /// <summary>
        /// Each accessor from here on returns whatever StringDecrypter yields for its literal, and
        /// computes it again on every call rather than caching it.
        /// </summary>
        internal static string ThreadLogDefault() => J_BackIntegralSettingForm.StringDecrypter(@"");

        internal static string ThreadLogHeader() => J_BackIntegralSettingForm.StringDecrypter(@"");

        internal static string ThreadLogNewLine() => J_BackIntegralSettingForm.StringDecrypter(@"DQo=");

        internal static string ThreadLogFormat() => J_BackIntegralSettingForm.StringDecrypter(@"");

        internal static string ThreadLogFallbackFormat() => J_BackIntegralSettingForm.StringDecrypter(@"");

        internal static string ThreadErrorMessage() => J_BackIntegralSettingForm.StringDecrypter(@"");

        internal static string ThreadErrorCaption() => J_BackIntegralSettingForm.StringDecrypter(@"");

        internal static string DomainLogDefault() => J_BackIntegralSettingForm.StringDecrypter(@"");

        internal static string DomainLogHeader() => J_BackIntegralSettingForm.StringDecrypter(@"");

        internal static string DomainLogNewLine() => J_BackIntegralSettingForm.StringDecrypter(@"DQo=");

        internal static string DomainLogFormat() => J_BackIntegralSettingForm.StringDecrypter(@"");

        internal static string DomainLogFallbackFormat() => J_BackIntegralSettingForm.StringDecrypter(@"");

        internal static string DomainErrorMessage() => J_BackIntegralSettingForm.StringDecrypter(@"");

        internal static string DomainErrorCaption() => J_BackIntegralSettingForm.StringDecrypter(@"");

        /// <summary>
        /// Applied per byte in GetMD5HashFromFile; the x2 format gives two lowercase hex digits, so
        /// a 16-byte MD5 becomes a 32-character string.
        /// </summary>
        internal static string HexByteFormat() => J_BackIntegralSettingForm.StringDecrypter(@"eDI="); //x2

        internal static string EmptyHash() => J_BackIntegralSettingForm.StringDecrypter(@"");

        internal static string GetMethod() => J_BackIntegralSettingForm.StringDecrypter(@"R0VU"); //GET

        internal static string UserAgentText() => J_BackIntegralSettingForm.StringDecrypter(@"");

        internal static string ContentTypeText() => J_BackIntegralSettingForm.StringDecrypter(@"");

        internal static string NotOkBody() => J_BackIntegralSettingForm.StringDecrypter(@"");

        internal static string FirstItem() => J_BackIntegralSettingForm.StringDecrypter(@"MQ=="); //1

        internal static string SecondItem() => J_BackIntegralSettingForm.StringDecrypter(@"Mg=="); //2

        /// <summary>
        /// Main looks for this text in the last argument to choose the path that fetches a nickname
        /// and skips the login dialog.
        /// </summary>
        internal static string LocalHostAddress() => J_BackIntegralSettingForm.StringDecrypter(@"MTI3LjAuMC4x"); //127.0.0.1

        /// <summary>
        /// This marker and UrlEndMarker are passed to MyConvertClass.SubString with the argument,
        /// and the result is used as the request URL.
        /// </summary>
        internal static string UrlStartMarker() => J_BackIntegralSettingForm.StringDecrypter(@"InVybCI6Ig=="); //"url":"

        internal static string UrlEndMarker() => J_BackIntegralSettingForm.StringDecrypter(@"Ig=="); //"

        internal static string AppIdName() => J_BackIntegralSettingForm.StringDecrypter(@"YXBwaWQ="); //appid

        internal static string AppIdValue() => J_BackIntegralSettingForm.StringDecrypter(@"");

        internal static string KeyName() => J_BackIntegralSettingForm.StringDecrypter(@"a2V5"); //key

        internal static string KeyValue() => J_BackIntegralSettingForm.StringDecrypter(@"");

        internal static string NickNameKey() => J_BackIntegralSettingForm.StringDecrypter(@"bmlja25hbWU="); //nickname

        internal static string NickNameStartMarker() => J_BackIntegralSettingForm.StringDecrypter(@"Im5pY2tuYW1lIjoi"); //"nickname":"

        internal static string NickNameEndMarker() => J_BackIntegralSettingForm.StringDecrypter(@"Ig=="); //"

        /// <summary>
        /// ImageDirPath feeds the Exists check and ImageDirCreatePath feeds CreateDirectory, so
        /// both must stay equal or the folder is looked for in one place and made in another.
        /// </summary>
        internal static string ImageDirPath() => J_BackIntegralSettingForm.StringDecrypter(@"XEltYWdlRGly"); //\ImageDir

        internal static string ImageDirCreatePath() => J_BackIntegralSettingForm.StringDecrypter(@"XEltYWdlRGly"); //\ImageDir

        internal static string ShowLogFileName() => J_BackIntegralSettingForm.StringDecrypter(@"");

        internal static string VersionFileName() => J_BackIntegralSettingForm.StringDecrypter(@"");

        /// <summary>
        /// Joined after ServerPath and ProName to build the update log URL that Main passes to
        /// UpdateForm.
        /// </summary>
        internal static string LogFileName() => J_BackIntegralSettingForm.StringDecrypter(@"L2xvZy50eHQ="); // /log.txt

        internal static string ConnectErrorMessage() => J_BackIntegralSettingForm.StringDecrypter(@"");

        internal static string PathSeparator() => J_BackIntegralSettingForm.StringDecrypter(@"Lw=="); // /

        internal static string ExeExtension() => J_BackIntegralSettingForm.StringDecrypter(@"LmV4ZQ=="); //.exe

        internal static string DataDirPath() => J_BackIntegralSettingForm.StringDecrypter(@"XERhdGE="); //\Data

        internal static string DataDirCreatePath() => J_BackIntegralSettingForm.StringDecrypter(@"XERhdGE="); //\Data

        internal static string GuidFormat() => J_BackIntegralSettingForm.StringDecrypter(@"Tg=="); //N

        internal static string CheckUserTableSql() => J_BackIntegralSettingForm.StringDecrypter(@"");

        /// <summary>
        /// Compared as a string with the first value Sql_Column returns, so the query must yield
        /// that count as text for the match to work.
        /// </summary>
        internal static string MissingTableCount() => J_BackIntegralSettingForm.StringDecrypter(@"MA=="); //0

        internal static string DatabaseBrokenMessage() => J_BackIntegralSettingForm.StringDecrypter(@"");

        internal static string CheckUserColumnSql() => J_BackIntegralSettingForm.StringDecrypter(@"");

        internal static string MissingColumnCount() => J_BackIntegralSettingForm.StringDecrypter(@"MA=="); //0

        internal static string UpgradeSql1() => J_BackIntegralSettingForm.StringDecrypter(@"");

        internal static string UpgradeSql2() => J_BackIntegralSettingForm.StringDecrypter(@"");

        internal static string UpgradeSql3() => J_BackIntegralSettingForm.StringDecrypter(@"");

        internal static string UpgradeSql4() => J_BackIntegralSettingForm.StringDecrypter(@"");

        internal static string UpgradeSql5() => J_BackIntegralSettingForm.StringDecrypter(@"");

        internal static string UpgradeSql6() => J_BackIntegralSettingForm.StringDecrypter(@"");

        /// <summary>
        /// Main runs UpgradeSql1 to UpgradeSql16 strictly in numeric order, and only when the
        /// column check returns MissingColumnCount.
        /// </summary>
        internal static string UpgradeSql7() => J_BackIntegralSettingForm.StringDecrypter(@"QUxURVIgVEFCTEUgd3hfdXNlcl90YiBBREQgQ09MVU1OIHd1X29yZGVyZW5kbnVtNCB2YXJjaGFyKDEwMDApOw=="); //ALTER TABLE wx_user_tb ADD COLUMN wu_orderendnum4 varchar(1000);

        internal static string UpgradeSql8() => J_BackIntegralSettingForm.StringDecrypter(@"QUxURVIgVEFCTEUgd3hfdXNlcl90YiBBREQgQ09MVU1OIHd1X3d4aCB2YXJjaGFyKDUwMCk7"); //ALTER TABLE wx_user_tb ADD COLUMN wu_wxh varchar(500);

        internal static string UpgradeSql9() => J_BackIntegralSettingForm.StringDecrypter(@"");

        internal static string UpgradeSql10() => J_BackIntegralSettingForm.StringDecrypter(@"");

        internal static string UpgradeSql11() => J_BackIntegralSettingForm.StringDecrypter(@"");

        internal static string UpgradeSql12() => J_BackIntegralSettingForm.StringDecrypter(@"");

        internal static string UpgradeSql13() => J_BackIntegralSettingForm.StringDecrypter(@"");

        internal static string UpgradeSql14() => J_BackIntegralSettingForm.StringDecrypter(@"");

        internal static string UpgradeSql15() => J_BackIntegralSettingForm.StringDecrypter(@"");

        internal static string UpgradeSql16() => J_BackIntegralSettingForm.StringDecrypter(@"");

        internal static string Md5Name16() => J_BackIntegralSettingForm.StringDecrypter(@"TUQ1"); //MD5

        internal static string Md5Name() => J_BackIntegralSettingForm.StringDecrypter(@"TUQ1"); //MD5

        /// <summary>
        /// UNIX_TIMESTAMP subtracts this moment, so a local time of 1970-01-01 08:01:00 gives 60.
        /// </summary>
        internal static string UnixEpochText() => J_BackIntegralSettingForm.StringDecrypter(@"MTk3MC0wMS0wMSAwODowMDowMA=="); //1970-01-01 08:00:00

        internal static string ErrorLogFileName() => J_BackIntegralSettingForm.StringDecrypter(@"");

        internal static string LogSeparator() => J_BackIntegralSettingForm.StringDecrypter(@"");

		/// <summary>
		/// Handles exceptions raised on the UI thread; it is hooked only once the update check has
		/// passed, so errors thrown earlier in Main never reach it.
		/// </summary>
		private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
		{
			string logstr = ThreadLogDefault();
			string msg = ThreadLogHeader() + DateTime.Now.ToString() + ThreadLogNewLine();
			Exception ex = e.Exception;
			if (ex != null)
			{
				// The format gets three arguments: the exception type name, the message and the
				// stack trace, after a header line with the current time.
				logstr = string.Format(msg + ThreadLogFormat(), ex.GetType().Name, ex.Message, ex.StackTrace);
			}
            else
			{
				// This branch formats the event args alone, so the entry has no timestamp header.
				logstr = string.Format(ThreadLogFallbackFormat(), e);
			}
			writeLog(logstr);
			MessageBox.Show(ThreadErrorMessage(), ThreadErrorCaption(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}

		/// <summary>
		/// ExceptionObject is typed as object and may not be an Exception, which is why the as-cast
		/// and null test come first.
		/// </summary>
		private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
		{
			string logstr = DomainLogDefault();
			Exception ex = e.ExceptionObject as Exception;
			string msg = DomainLogHeader() + DateTime.Now.ToString() + DomainLogNewLine();
			if (ex != null)
			{
				// Unlike the UI-thread handler, this format gets only the message and stack trace,
				// not the type name.
				logstr = string.Format(msg + DomainLogFormat(), ex.Message, ex.StackTrace);
			}
            else
			{
				logstr = string.Format(DomainLogFallbackFormat(), e);
			}
			writeLog(logstr);
			// For exceptions on other threads the runtime still ends the process after this event
			// returns; the log and message are all that remain.
			MessageBox.Show(DomainErrorMessage(), DomainErrorCaption(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}

		/// <summary>
		/// Reads the whole file through MD5 and returns the digest as 32 lowercase hex digits; any
		/// failure, such as a missing or locked file, returns EmptyHash instead of throwing.
		/// </summary>
		public static string GetMD5HashFromFile(string fileName)
		{
			try
			{
				FileStream file = File.OpenRead(fileName);
				byte[] retVal = new MD5CryptoServiceProvider().ComputeHash(file);
				file.Close();
				StringBuilder sb2 = new StringBuilder();
				for (int i = 0; i < retVal.Length; i++)
				{
					sb2.Append(retVal[i].ToString(HexByteFormat()));
				}
				return sb2.ToString();
			}
            catch (Exception)
			{
				return EmptyHash();
			}
		}

		/// <summary>
		/// First attempt: a GET with a 5-second timeout and fixed user agent and content type.
		/// GetResponse throws on timeouts, DNS errors and non-success status codes, and each of
		/// these falls through to GetPage2 with the same URL, so an unreachable server can take
		/// about ten seconds to fail.
		/// </summary>
		public static string GetPage(string url, Encoding Ec)
		{
			try
			{
				HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(url.ToString());
				httpWebRequest.ServicePoint.Expect100Continue = true;
				httpWebRequest.Method = GetMethod();
				httpWebRequest.Timeout = 5000;
				httpWebRequest.KeepAlive = true;
				httpWebRequest.UserAgent = UserAgentText();
				httpWebRequest.ContentType = ContentTypeText();
				HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();
				StreamReader StreamReader = new StreamReader(httpWebResponse.GetResponseStream(), Ec);
				string Html = StreamReader.ReadToEnd();
				StreamReader.Close();
				return Html;
			}
            catch (Exception)
			{
				return GetPage2(url, Ec);
			}
		}

		/// <summary>
		/// Second attempt with redirects allowed; it returns the body only for a 200 reply under
		/// one megabyte, and NotOkBody for any other completed reply.
		/// </summary>
		private static string GetPage2(string url, Encoding Ec)
		{
			HttpWebRequest request = null;
			HttpWebResponse response = null;
			StreamReader reader = null;
			// A server that can't be reached gives no body: the error reaches the caller, whose
			// update check shows the connection error.
			try
			{
				request = (HttpWebRequest)WebRequest.Create(url);
				request.AllowAutoRedirect = true;
				request.AllowWriteStreamBuffering = true;
				request.Timeout = 5000;
				response = (HttpWebResponse)request.GetResponse();
				// The double negation means StatusCode equals OK. ContentLength is -1 when the
				// server sends no length, which passes; a 2 MB body does not.
				if (!(response.StatusCode != HttpStatusCode.OK) && response.ContentLength < 1048576)
				{
					reader = new StreamReader(response.GetResponseStream(), Ec);
					return reader.ReadToEnd();
				}
			}
            finally
			{
				// The response is closed before the reader, both in the finally block, so they are
				// released whether the read returns or throws.
				if (response != null)
				{
					response.Close();
					response = null;
				}
				if (reader != null)
				{
					reader.Close();
				}
				if (request != null)
				{
					request = null;
				}
			}
			return NotOkBody();
		}

		/// <summary>
		/// Windows Forms needs a single-threaded apartment on the main thread, which STAThread
		/// provides. Every return before MainForm ends the program with no window left open.
		/// </summary>
		[STAThread]
		private static void Main(string[] args)
		{
			List<string> myarray = new List<string>();
			myarray.AddRange(new List<string>
			{
				FirstItem(),
				SecondItem()
			}.ToArray());
			myarray.Clear();
			// Makes relative paths resolve under the program folder even when it is launched from
			// elsewhere.
			Directory.SetCurrentDirectory(Application.StartupPath);
			string mgs = string.Empty;
			if (args != null)
			{
                string[] array = args;
				// Only the last argument survives the loop: args of "a" and "b" leave mgs as "b",
				// and no arguments leave it empty, so the Contains test below is false.
				for (int i = 0; i < array.Length; i++)
				{
					string param = array[i];
					mgs = param;
				}
			}
			Settings.Default.args = mgs;
            
            // The assignment stores the test result in ISldtui and branches on it in one step;
            // that flag later stands in for a login.
            if ((Settings.Default.ISldtui = mgs.Contains(LocalHostAddress())))
			{
				// mgs is replaced by the cut-out URL, which is then requested with the appid and
				// key parameters added below.
				mgs = MyConvertClass.SubString(mgs, UrlStartMarker(), UrlEndMarker());
				MyHttpRequest MyHttpRequest = new MyHttpRequest();
				MyHttpRequest.SetDefault();
				MyParameInfo myParameInfo = new MyParameInfo
				{
					Name = AppIdName(),
					Value = AppIdValue()
				};
				MyHttpRequest.ParameInfoList.Add(myParameInfo);
				myParameInfo = new MyParameInfo
				{
					Name = KeyName(),
					Value = KeyValue()
				};
				MyHttpRequest.ParameInfoList.Add(myParameInfo);
				string result2 = MyHttpRequest.HttpRequest(mgs, null);
				// Only a reply containing the nickname key lets Main go on; any other reply ends
				// the program before the update check.
				if (result2.Contains(NickNameKey()))
				{
					Settings.Default.UserName = MyConvertClass.SubString(result2, NickNameStartMarker(), NickNameEndMarker());
				}
				else
				{
					return;
				}
			}
			UpdateForm.ProName = Settings.Default.ProName;
			if (!Directory.Exists(Application.StartupPath + ImageDirPath()))
			{
				Directory.CreateDirectory(Application.StartupPath + ImageDirCreatePath());
			}
			// The ShowLog flag depends only on whether that file exists in the startup folder.
			Settings.Default.ShowLog = File.Exists(Application.StartupPath + ShowLogFileName());
			bool updatepro = false;
			string upprolog = string.Empty;
			try
			{
				// The comparison trims and lowercases both sides, so " 1.2 " and "1.2" count as
				// equal. A completed non-200 reply yields NotOkBody, which is compared like any
				// version text; only an exception reaches the catch and ends the program.
				string webver = GetPage(Settings.Default.ServerPath + UpdateForm.ProName + VersionFileName(), Encoding.Default);
				upprolog = GetPage(Settings.Default.ServerPath + UpdateForm.ProName + LogFileName(), Encoding.Default);
				updatepro = (webver.Trim().ToLower() != Settings.Default.ver.Trim().ToLower());
			}
            catch
			{
				MessageBox.Show(ConnectErrorMessage());
				return;
			}
			// Registered after the update check, so the connection error path above shows its own
			// message without logging.
			Application.ThreadException += Application_ThreadException;
			AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
            
			// Both calls must come before the first form is created;
			// SetCompatibleTextRenderingDefault throws once a window exists.
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
            
            // The Test flag suppresses the update form even when versions differ.
            if (updatepro && !Settings.Default.Test)
			{
				// The download URL takes the form ServerPath, ProName, a slash, ProName and .exe,
				// so a ProName of App gives ServerPath followed by App/App.exe. After the form
				// closes, its updatepro field decides whether Main stops.
				UpdateForm updateForm = new UpdateForm(upprolog, Settings.Default.ServerPath + UpdateForm.ProName + PathSeparator() + UpdateForm.ProName + ExeExtension(), Settings.Default.ver);
				Application.Run(updateForm);
				if (updateForm.updatepro)
				{
					return;
				}
			}
			if (!Directory.Exists(Application.StartupPath + DataDirPath()))
			{
				Directory.CreateDirectory(Application.StartupPath + DataDirCreatePath());
			}
			// A new GUID is made on every start in the N form of 32 hex digits without hyphens, so
			// MacCode differs between runs.
			Settings.Default.MacCode = Guid.NewGuid().ToString(GuidFormat());
			// The login dialog runs only in normal mode; its outcome is read back through
			// Settings.Default.IsLogin below.
			if (!Settings.Default.Test && !Settings.Default.ISldtui)
			{
				new LoginFormNew
				{
					StartPosition = FormStartPosition.CenterScreen
				}.ShowDialog();
			}
            
			if (Settings.Default.IsLogin || Settings.Default.Test || Settings.Default.ISldtui)
			{
				Sqlite_helper Sqlite_Helper = new Sqlite_helper();
                List<string> list = Sqlite_Helper.Sql_Column(CheckUserTableSql());
				// A first value equal to MissingTableCount shows the message and opens ServerPath
				// through the shell; any failure to open it is swallowed, and MainForm is not run.
				if (list != null && list[0] == MissingTableCount())
				{
					MessageBox.Show(DatabaseBrokenMessage());
					try
					{
						Process.Start(Settings.Default.ServerPath);
					}
                    catch
					{
					}
				}
				else
				{
					list = Sqlite_Helper.Sql_Column(CheckUserColumnSql());
					// A zero column count triggers all sixteen statements in order; num is
					// overwritten each time, and MainForm runs whether or not any of them applied.
					if (list != null && list[0] == MissingColumnCount())
					{
						int num = Sqlite_Helper.Sql_Execute(UpgradeSql1());
						num = Sqlite_Helper.Sql_Execute(UpgradeSql2());
						num = Sqlite_Helper.Sql_Execute(UpgradeSql3());
						num = Sqlite_Helper.Sql_Execute(UpgradeSql4());
						num = Sqlite_Helper.Sql_Execute(UpgradeSql5());
						num = Sqlite_Helper.Sql_Execute(UpgradeSql6());
						num = Sqlite_Helper.Sql_Execute(UpgradeSql7());
						num = Sqlite_Helper.Sql_Execute(UpgradeSql8());
						num = Sqlite_Helper.Sql_Execute(UpgradeSql9());
						num = Sqlite_Helper.Sql_Execute(UpgradeSql10());
						num = Sqlite_Helper.Sql_Execute(UpgradeSql11());
						num = Sqlite_Helper.Sql_Execute(UpgradeSql12());
						num = Sqlite_Helper.Sql_Execute(UpgradeSql13());
						num = Sqlite_Helper.Sql_Execute(UpgradeSql14());
						num = Sqlite_Helper.Sql_Execute(UpgradeSql15());
						num = Sqlite_Helper.Sql_Execute(UpgradeSql16());
					}
					Application.Run(new MainForm());
				}
			}
		}

		/// <summary>
		/// HashPasswordForStoringInConfigFile returns 32 uppercase hex digits, which are
		/// lowercased. Code 16 keeps characters 8 to 23, the middle half, and any other code
		/// returns all 32.
		/// </summary>
		public static string md5(string str, int code)
		{
			if (code == 16)
			{
				return FormsAuthentication.HashPasswordForStoringInConfigFile(str, Md5Name16()).ToLower().Substring(8, 16);
			}
			return FormsAuthentication.HashPasswordForStoringInConfigFile(str, Md5Name()).ToLower();
		}

		private static long UNIX_TIMESTAMP(DateTime dateTime)
		{
			// A tick is 100 ns, so dividing by 10,000,000 gives whole seconds, truncated toward
			// zero. DateTime.Parse reads the epoch text with the current culture.
			return (dateTime.Ticks - DateTime.Parse(UnixEpochText()).Ticks) / 10000000L;
		}

		private static void writeLog(string str)
		{
			// Opens in append mode on each call, so entries pile up across runs, each followed by
			// the separator line; the using block releases the file even if a write throws.
			using (StreamWriter streamWtiter = new StreamWriter(ErrorLogFileName(), true))
			{
				streamWtiter.WriteLine(str);
				streamWtiter.WriteLine(LogSeparator());
				streamWtiter.Close();
			}
		}
	}
}
