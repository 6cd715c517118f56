/*
 * Provides static conversion helpers: base64 text to images, Unix timestamps to and from local
 * DateTime, bracketed emoji codes to UTF-16 characters, marker-based substring cuts, MD5 hashing,
 * URL shortening and multipart upload bodies built from a file's bytes. GetEmoji drives the emoji
 * path: it finds each "[e]" tag and hands the code after it to ChangUnicodeToUTF16, which gathers
 * up to six characters and has EmojiCodeToUTF16String parse them as hexadecimal, keeping the raw
 * text when parsing fails. Every regex pattern, format string, field name, separator and ellipsis
 * comes from a small internal helper that returns J_BackIntegralSettingForm.StringDecrypter's
 * result for a fixed argument, so the regex and multipart methods behave according to those
 * returns. The class has no fields, so calls share no state, but GetShortUrl blocks its thread
 * between retries.
 */
using BRARITIA.MyForm;
using BRARITIA.webtool;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Security;

namespace BRARITIA.bll
{
	public class MyConvertClass
	{
		/// <summary>
		/// Returns null for null or empty input and for any failure to decode the base64 or load
		/// the image, because the bare catch swallows every exception.
		/// </summary>
		public static System.Drawing.Image Base64ToImage(string Base64Str)
		{
			if (string.IsNullOrEmpty(Base64Str))
			{
				return null;
			}
			System.Drawing.Image result;
			byte[] array = null;
			try
			{
				array = Convert.FromBase64String(Base64Str);
				// The image reads from its stream for as long as it lives, so the stream stays open.
				result = System.Drawing.Image.FromStream(new System.IO.MemoryStream(array));
			}
			catch
			{
				result = null;
			}
			finally
			{
				if (array != null)
				{
					array = null;
				}
			}
			return result;
		}
		/// <summary>
		/// Gathers one emoji code starting at index i into the caller's scratch buffer tmps,
		/// appends its converted form to sb and returns the index just past the code. The first
		/// four characters are taken as far as the string reaches, with no check of what they are;
		/// a fifth and sixth are taken only if they are not '-' or '['. Example: at "1F600[/e]" it
		/// takes "1F600", stops at '[', and returns the index of that '['. tmps is cleared before
		/// returning so the next call starts empty.
		/// </summary>
		private static int ChangUnicodeToUTF16(string paramContent, StringBuilder sb, StringBuilder tmps, int i)
		{
			if (i < paramContent.Length)
			{
				tmps.Append(paramContent[i]);
				i++;
			}
			if (i < paramContent.Length)
			{
				tmps.Append(paramContent[i]);
				i++;
			}
			if (i < paramContent.Length)
			{
				tmps.Append(paramContent[i]);
				i++;
			}
			if (i < paramContent.Length)
			{
				tmps.Append(paramContent[i]);
				i++;
			}
			if (i < paramContent.Length && paramContent[i] != '-' && paramContent[i] != '[')
			{
				tmps.Append(paramContent[i]);
				i++;
			}
			if (i < paramContent.Length && paramContent[i] != '-' && paramContent[i] != '[')
			{
				tmps.Append(paramContent[i]);
				i++;
			}
			try
			{
				// A code that is not valid hexadecimal makes EmojiCodeToUTF16String throw
				// KeyNotFoundException, and the gathered text is then copied through unchanged.
				sb.Append(MyConvertClass.EmojiCodeToUTF16String(tmps.ToString()));
			}
			catch (KeyNotFoundException)
			{
				sb.Append(tmps.ToString());
			}
			tmps.Clear();
			return i;
		}
		/// <summary>
		/// Makes a deep copy by serializing the object graph to memory with BinaryFormatter and
		/// reading it back; every type in the graph must be serializable or Serialize throws, and
		/// that exception reaches the caller.
		/// </summary>
		public static T Clone<T>(T RealObject)
		{
			T result;
			using (System.IO.Stream stream = new System.IO.MemoryStream())
			{
				System.Runtime.Serialization.IFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
				formatter.Serialize(stream, RealObject);
				// Serialize leaves the position at the end of the stream, so it must be rewound
				// before Deserialize can read anything.
				stream.Seek(0L, System.IO.SeekOrigin.Begin);
				result = (T)formatter.Deserialize(stream);
			}
			return result;
		}
		/// <summary>
		/// Treats d as seconds since 1970-01-01 UTC: the epoch, of unspecified kind, is converted
		/// to local time first and then d seconds are added, so the offset applied is the one in
		/// effect at the epoch. Example: d = 60 gives the local epoch plus one minute.
		/// </summary>
		public static DateTime ConvertLongDateTime10(long d)
		{
			return TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1)).AddSeconds(d);
		}
		/// <summary>
		/// Same as ConvertLongDateTime10, but d counts milliseconds, the usual 13-digit form.
		/// </summary>
		public static DateTime ConvertLongDateTime13(long d)
		{
			return TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1)).AddMilliseconds(d);
		}
		/// <summary>
		/// Expands emoji tags with GetEmoji, then cuts the text to dislength characters and appends
		/// the CorrectEmojiEllipsis text. dislength must not be negative when the text is longer,
		/// or Substring throws.
		/// </summary>
		public static string CorrectEmoji(string html, int dislength, int length = 0)
		{
			string emoji = MyConvertClass.GetEmoji(html);
			if (emoji.Length > dislength)
			{
				// Stops a surrogate pair from being split. Example: "ab" followed by one emoji (a
				// pair) has 4 characters; with dislength 3 the last kept character at index 2 is a
				// high surrogate, so dislength drops to 2 and the result is "ab" plus the
				// ellipsis.
				if (dislength > 0 && char.IsHighSurrogate(emoji[dislength - 1]))
				{
					dislength--;
				}
				emoji = emoji.Substring(0, dislength) + MyConvertClass.CorrectEmojiEllipsis();
			}
			return emoji;
		}
		/// <summary>
		/// Turns one hexadecimal code point into a string. A trailing end tag is first cut off at
		/// its last occurrence. Values below 65536 become a single char; larger ones are split into
		/// a surrogate pair by EmojiToUTF16. Text that does not parse, including values too large
		/// for int, is reported as KeyNotFoundException so ChangUnicodeToUTF16 can fall back to the
		/// raw text.
		/// </summary>
		private static string EmojiCodeToUTF16String(string EmojiCode)
		{
			int v = 0;
			if (EmojiCode.EndsWith(MyConvertClass.EmojiCodeEndTag()))
			{
				EmojiCode = EmojiCode.Substring(0, EmojiCode.LastIndexOf(MyConvertClass.EmojiCodeEndTagSearch()));
			}
			try
			{
				v = int.Parse(EmojiCode, System.Globalization.NumberStyles.HexNumber);
			}
			catch
			{
				// Not a code: the caller keeps the tag's text as it is.
				throw new KeyNotFoundException(EmojiCode);
			}
			if (v < 65536)
			{
				return ((char)v).ToString();
			}
			// With LowHeight true the low surrogate sits in the upper 16 bits, and BitConverter
			// writes the lower half first on little-endian machines, so decoding the four bytes as
			// UTF-16LE yields the high surrogate then the low one. Example: 0x1F600 gives the
			// bytes 3D D8 00 DE and the pair D83D DE00.
			byte[] bytes = BitConverter.GetBytes(MyConvertClass.EmojiToUTF16(v, true));
			return Encoding.Unicode.GetString(bytes);
		}
		/// <summary>
		/// Splits a code point above 0xFFFF into UTF-16 surrogates: subtract 0x10000, OR the top 10
		/// bits into 0xD800 (55296) and the low 10 bits into 0xDC00 (56320). Example: 0x1F600 minus
		/// 0x10000 is 0xF600; 0xF600 &gt;&gt; 10 is 0x3D and 0xF600 &amp; 1023 is 0x200, giving
		/// 0xD83D and 0xDE00. LowHeight chooses which surrogate goes into the upper half of the
		/// returned int.
		/// </summary>
		private static int EmojiToUTF16(int V, bool LowHeight = true)
		{
			int num = V - 65536;
			int num2 = num >> 10;
			int num3 = num & 1023;
			int num4 = 55296;
			int num5 = 56320;
			num4 |= num2;
			num5 |= num3;
			if (LowHeight)
			{
				return num5 << 16 | num4;
			}
			return num4 << 16 | num5;
		}
		/// <summary>
		/// Returns an empty string for null or empty input. Otherwise it applies the
		/// EmojiTagPattern regex replacement, then copies the text character by character,
		/// replacing each "[e]code[/e]" or "[e]code-code[/e]" with the characters the codes stand
		/// for. Example: "[e]1F600[/e]x" becomes the emoji's surrogate pair followed by "x".
		/// </summary>
		public static string GetEmoji(string paramContent)
		{
			if (string.IsNullOrEmpty(paramContent))
			{
				return string.Empty;
			}
			paramContent = Regex.Replace(paramContent, MyConvertClass.EmojiTagPattern(), MyConvertClass.EmojiTagReplacement());
			StringBuilder stringBuilder = new StringBuilder(2000);
			StringBuilder tmps = new StringBuilder(5);
			int length = paramContent.Length;
			int i = 0;
			while (i < length)
			{
				bool closed = false;
				// The check on i + 2 keeps the three-character tag test inside the string.
				if (i + 2 < paramContent.Length && paramContent[i] == '[' && paramContent[i + 1] == 'e' && paramContent[i + 2] == ']')
				{
					i += 3;
					i = MyConvertClass.ChangUnicodeToUTF16(paramContent, stringBuilder, tmps, i);
					// A '-' right after the first code introduces a second code, which is
					// converted the same way and appended after the first.
					if (i < paramContent.Length && paramContent[i] == '-')
					{
						i++;
						i = MyConvertClass.ChangUnicodeToUTF16(paramContent, stringBuilder, tmps, i);
					}
					// On a closing tag, i moves to its final ']', which the shared i++ below then
					// skips; closed stops that ']' from being copied. Without a closing tag, the
					// character at i (whatever follows the code) is copied as ordinary text.
					if (i + 3 < paramContent.Length && paramContent[i] == '[' && paramContent[i + 1] == '/' && paramContent[i + 2] == 'e' && paramContent[i + 3] == ']')
					{
						i += 3;
						closed = true;
					}
				}
				if (!closed && i < paramContent.Length)
				{
					stringBuilder.Append(paramContent[i]);
				}
				i++;
			}
			return stringBuilder.ToString();
		}
		/// <summary>
		/// Saves the image in its own RawFormat to memory, hashes those bytes with MD5 and writes
		/// each byte using the HexByteFormat format. The hash covers the re-encoded bytes, not the
		/// original file. Any exception, including a null image, yields an empty string.
		/// </summary>
		public static string GetMD5HashFromImage(System.Drawing.Image img)
		{
			string result = string.Empty;
			try
			{
				MemoryStream memoryStream = new MemoryStream();
				img.Save(memoryStream, img.RawFormat);
				byte[] array = new byte[memoryStream.Length];
				memoryStream.Seek(0L, SeekOrigin.Begin);
				memoryStream.Read(array, 0, Convert.ToInt32(memoryStream.Length));
				memoryStream.Dispose();
				MD5CryptoServiceProvider mD5CryptoServiceProvider = new MD5CryptoServiceProvider();
				byte[] array2 = mD5CryptoServiceProvider.ComputeHash(array);
				StringBuilder stringBuilder = new StringBuilder();
				for (int i = 0; i < array2.Length; i++)
				{
					stringBuilder.Append(array2[i].ToString(MyConvertClass.HexByteFormat()));
				}
				result = stringBuilder.ToString();
			}
			catch
			{
			}
			return result;
		}
		/// <summary>
		/// Returns null when the file is missing or cannot be read. Otherwise it builds a multipart
		/// body as text: each part is a boundary line, a header line from a format helper, a blank
		/// line and the value. The file size is written both in its own part and twice inside the
		/// upload-request value, and the file's bytes form the final part before the closing
		/// boundary.
		/// </summary>
		public static byte[] getMultipartContent(string picpath, string picname, string uin, string sid, string skey, string DeviceID, string ClientMediaId, string boundary, string ticket)
		{
			if (!File.Exists(picpath))
			{
				return null;
			}
			byte[] array = MyConvertClass.ReadFileBytes(picpath);
			if (array == null)
			{
				return null;
			}
			string encodingName = MyConvertClass.MultipartEncodingName();
			string a = string.Format(MyConvertClass.MultipartBoundaryFormat(), boundary);
			string a2 = string.Format(MyConvertClass.MultipartEndBoundaryFormat(), boundary);
			// The extension is the text after the last ExtensionSeparator occurrence; a path
			// without one yields the whole path, because SubString_Last then returns its input
			// unchanged.
			string extension = MyConvertClass.SubString_Last(picpath, MyConvertClass.ExtensionSeparator(), string.Empty);
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.AppendLine(a);
			stringBuilder.AppendLine(string.Format(MyConvertClass.IdFieldHeaderFormat(), MyConvertClass.IdFieldName()));
			stringBuilder.AppendLine();
			stringBuilder.AppendLine(MyConvertClass.IdFieldValue());
			stringBuilder.AppendLine(a);
			stringBuilder.AppendLine(string.Format(MyConvertClass.NameFieldHeaderFormat(), MyConvertClass.NameFieldName()));
			stringBuilder.AppendLine();
			stringBuilder.AppendLine(picname);
			stringBuilder.AppendLine(a);
			stringBuilder.AppendLine(string.Format(MyConvertClass.TypeFieldHeaderFormat(), MyConvertClass.TypeFieldName()));
			stringBuilder.AppendLine();
			stringBuilder.AppendLine(MyConvertClass.ImageTypePrefix() + extension);
			stringBuilder.AppendLine(a);
			stringBuilder.AppendLine(string.Format(MyConvertClass.DateFieldHeaderFormat(), MyConvertClass.DateFieldName()));
			stringBuilder.AppendLine();
			stringBuilder.AppendLine(DateTime.Now.ToUniversalTime().ToString(MyConvertClass.DateFormat()));
			stringBuilder.AppendLine(a);
			stringBuilder.AppendLine(string.Format(MyConvertClass.SizeFieldHeaderFormat(), MyConvertClass.SizeFieldName()));
			stringBuilder.AppendLine();
			stringBuilder.AppendLine(array.Length.ToString());
			stringBuilder.AppendLine(a);
			stringBuilder.AppendLine(string.Format(MyConvertClass.MediaTypeFieldHeaderFormat(), MyConvertClass.MediaTypeFieldName()));
			stringBuilder.AppendLine();
			stringBuilder.AppendLine(MyConvertClass.MediaTypePicture());
			stringBuilder.AppendLine(a);
			stringBuilder.AppendLine(string.Format(MyConvertClass.UploadRequestFieldHeaderFormat(), MyConvertClass.UploadRequestFieldName()));
			stringBuilder.AppendLine();
			// The upload-request value joins uin, sid, skey, DeviceID and ClientMediaId with the
			// byte count, each behind its own prefix helper, so a value containing characters that
			// the prefixes treat as delimiters is inserted as it stands.
			stringBuilder.AppendLine(MyConvertClass.UploadRequestUinPrefix() + uin + MyConvertClass.UploadRequestSidPrefix() + sid + MyConvertClass.UploadRequestSkeyPrefix() + skey + MyConvertClass.UploadRequestDeviceIdPrefix() + DeviceID + MyConvertClass.UploadRequestClientMediaIdPrefix() + ClientMediaId + MyConvertClass.UploadRequestTotalLenPrefix() + array.Length.ToString() + MyConvertClass.UploadRequestDataLenPrefix() + array.Length.ToString() + MyConvertClass.UploadRequestSuffix());
			stringBuilder.AppendLine(a);
			stringBuilder.AppendLine(string.Format(MyConvertClass.TicketFieldHeaderFormat(), MyConvertClass.TicketFieldName()));
			stringBuilder.AppendLine();
			stringBuilder.AppendLine(ticket);
			stringBuilder.AppendLine(a);
			stringBuilder.AppendLine(string.Format(MyConvertClass.ExtraFieldHeaderFormat(), MyConvertClass.ExtraFieldName()));
			stringBuilder.AppendLine();
			stringBuilder.AppendLine(MyConvertClass.ExtraFieldValue());
			stringBuilder.AppendLine(a);
			stringBuilder.AppendLine(string.Format(MyConvertClass.FileFieldHeaderFormat(), MyConvertClass.FileFieldName(), picname));
			stringBuilder.AppendLine(MyConvertClass.FileContentTypePrefix() + extension);
			stringBuilder.AppendLine();
			// The file's bytes pass through GetString and back through GetBytes with the same
			// encoding, so they survive only if that encoding maps every byte value to a character
			// and back one to one.
			string @string = System.Text.Encoding.GetEncoding(encodingName).GetString(array);
			stringBuilder.AppendLine(@string);
			stringBuilder.AppendLine(a2);
			return System.Text.Encoding.GetEncoding(encodingName).GetBytes(stringBuilder.ToString());
		}
		/// <summary>
		/// Builds the same part layout as getMultipartContent, but takes every string from its own
		/// Gif-prefixed helper and writes MediaTypeDocument's value in the media-type part.
		/// </summary>
		public static byte[] getMultipartContentGif(string picpath, string picname, string uin, string sid, string skey, string DeviceID, string ClientMediaId, string boundary, string ticket)
		{
			if (!File.Exists(picpath))
			{
				return null;
			}
			byte[] array = MyConvertClass.ReadFileBytes(picpath);
			if (array == null)
			{
				return null;
			}
			string encodingName = MyConvertClass.GifMultipartEncodingName();
			string a = string.Format(MyConvertClass.GifMultipartBoundaryFormat(), boundary);
			string a2 = string.Format(MyConvertClass.GifMultipartEndBoundaryFormat(), boundary);
			string extension = MyConvertClass.SubString_Last(picpath, MyConvertClass.GifExtensionSeparator(), string.Empty);
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.AppendLine(a);
			stringBuilder.AppendLine(string.Format(MyConvertClass.GifIdFieldHeaderFormat(), MyConvertClass.GifIdFieldName()));
			stringBuilder.AppendLine();
			stringBuilder.AppendLine(MyConvertClass.GifIdFieldValue());
			stringBuilder.AppendLine(a);
			stringBuilder.AppendLine(string.Format(MyConvertClass.GifNameFieldHeaderFormat(), MyConvertClass.GifNameFieldName()));
			stringBuilder.AppendLine();
			stringBuilder.AppendLine(picname);
			stringBuilder.AppendLine(a);
			stringBuilder.AppendLine(string.Format(MyConvertClass.GifTypeFieldHeaderFormat(), MyConvertClass.GifTypeFieldName()));
			stringBuilder.AppendLine();
			stringBuilder.AppendLine(MyConvertClass.GifImageTypePrefix() + extension);
			stringBuilder.AppendLine(a);
			stringBuilder.AppendLine(string.Format(MyConvertClass.GifDateFieldHeaderFormat(), MyConvertClass.GifDateFieldName()));
			stringBuilder.AppendLine();
			stringBuilder.AppendLine(DateTime.Now.ToUniversalTime().ToString(MyConvertClass.GifDateFormat()));
			stringBuilder.AppendLine(a);
			stringBuilder.AppendLine(string.Format(MyConvertClass.GifSizeFieldHeaderFormat(), MyConvertClass.GifSizeFieldName()));
			stringBuilder.AppendLine();
			stringBuilder.AppendLine(array.Length.ToString());
			stringBuilder.AppendLine(a);
			stringBuilder.AppendLine(string.Format(MyConvertClass.GifMediaTypeFieldHeaderFormat(), MyConvertClass.GifMediaTypeFieldName()));
			stringBuilder.AppendLine();
			stringBuilder.AppendLine(MyConvertClass.MediaTypeDocument());
			stringBuilder.AppendLine(a);
			stringBuilder.AppendLine(string.Format(MyConvertClass.GifUploadRequestFieldHeaderFormat(), MyConvertClass.GifUploadRequestFieldName()));
			stringBuilder.AppendLine();
			stringBuilder.AppendLine(MyConvertClass.GifUploadRequestUinPrefix() + uin + MyConvertClass.GifUploadRequestSidPrefix() + sid + MyConvertClass.GifUploadRequestSkeyPrefix() + skey + MyConvertClass.GifUploadRequestDeviceIdPrefix() + DeviceID + MyConvertClass.GifUploadRequestClientMediaIdPrefix() + ClientMediaId + MyConvertClass.GifUploadRequestTotalLenPrefix() + array.Length.ToString() + MyConvertClass.GifUploadRequestDataLenPrefix() + array.Length.ToString() + MyConvertClass.GifUploadRequestSuffix());
			stringBuilder.AppendLine(a);
			stringBuilder.AppendLine(string.Format(MyConvertClass.GifTicketFieldHeaderFormat(), MyConvertClass.GifTicketFieldName()));
			stringBuilder.AppendLine();
			stringBuilder.AppendLine(ticket);
			stringBuilder.AppendLine(a);
			stringBuilder.AppendLine(string.Format(MyConvertClass.GifExtraFieldHeaderFormat(), MyConvertClass.GifExtraFieldName()));
			stringBuilder.AppendLine();
			stringBuilder.AppendLine(MyConvertClass.GifExtraFieldValue());
			stringBuilder.AppendLine(a);
			stringBuilder.AppendLine(string.Format(MyConvertClass.GifFileFieldHeaderFormat(), MyConvertClass.GifFileFieldName(), picname));
			stringBuilder.AppendLine(MyConvertClass.GifFileContentTypePrefix() + extension);
			stringBuilder.AppendLine();
			string @string = System.Text.Encoding.GetEncoding(encodingName).GetString(array);
			stringBuilder.AppendLine(@string);
			stringBuilder.AppendLine(a2);
			return System.Text.Encoding.GetEncoding(encodingName).GetBytes(stringBuilder.ToString());
		}
		/// <summary>
		/// Makes up to four attempts (i from 3 down to 0). Each attempt posts the UTF-8 URL-encoded
		/// url behind ShortUrlPostPrefix to ShortUrlServiceAddress and parses the JSON reply into
		/// ShortInfo. A non-empty Url is returned at once. After a failure the thread sleeps 3
		/// seconds in six 500 ms steps and tries again, so three failures wait 9 seconds in all
		/// before the fourth failure returns the original url.
		/// </summary>
		public static string GetShortUrl(string url)
		{
			for (int i = 3; i >= 0; i--)
			{
				bool flag = false;
				string result = url;
				MyHttpRequest myHttpRequest = new MyHttpRequest();
				myHttpRequest.Method = MyConvertClass.ShortUrlMethod();
				myHttpRequest.PostData = System.Text.Encoding.UTF8.GetBytes(MyConvertClass.ShortUrlPostPrefix() + HttpUtility.UrlEncode(url, System.Text.Encoding.UTF8));
				string postresult = myHttpRequest.HttpRequest(MyConvertClass.ShortUrlServiceAddress(), null);
				ShortInfo shortInfo = JsonFormat.Str_To_Class<ShortInfo>(postresult, out bool flag2);
				if (flag2 && !string.IsNullOrEmpty(shortInfo.Url))
				{
					result = shortInfo.Url;
				}
				else
				{
					flag = true;
				}
				// Returns on success, or on failure once the last attempt (i = 0) is used, so no
				// sleep follows the final try.
				if (!flag || i <= 0)
				{
					return result;
				}
				int num = 3000;
				while (num > 0)
				{
					num -= 500;
					System.Threading.Thread.Sleep(500);
				}
			}
			return url;
		}
		/// <summary>
		/// Hashes str with FormsAuthentication using the algorithm name from a helper and
		/// lowercases the hex result. When code is 16 it keeps the 16 characters starting at index
		/// 8; every other value returns the full digest. Both helpers pass the same argument, so
		/// the two branches differ only in that cut.
		/// </summary>
		public static string md5(string str, int code)
		{
			if (code == 16)
			{
				return FormsAuthentication.HashPasswordForStoringInConfigFile(str, MyConvertClass.ShortHashAlgorithm()).ToLower().Substring(8, 16);
			}
			return FormsAuthentication.HashPasswordForStoringInConfigFile(str, MyConvertClass.FullHashAlgorithm()).ToLower();
		}
		/// <summary>
		/// Returns an empty array when the file is missing and null when opening or reading fails.
		/// It reads the whole file in one call, so the length must fit in an int. Closing the
		/// FileStream in finally frees the handle whether or not the read succeeded.
		/// </summary>
		private static byte[] ReadFileBytes(string fileName)
		{
			if (!File.Exists(fileName))
			{
				return new byte[0];
			}
			FileStream fileStream = null;
			byte[] result = new byte[0];
			byte[] result2;
			try
			{
				fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read);
				BinaryReader binaryReader = new BinaryReader(fileStream);
				binaryReader.BaseStream.Seek(0L, SeekOrigin.Begin);
				result = binaryReader.ReadBytes((int)binaryReader.BaseStream.Length);
				result2 = result;
			}
			catch
			{
				result2 = null;
			}
			finally
			{
				if (fileStream != null)
				{
					fileStream.Close();
				}
			}
			return result2;
		}
		/// <summary>
		/// Applies the EmojiBqPattern replacement, then cuts the result to dislength characters
		/// plus the RemoveEmojiEllipsis text. Unlike CorrectEmoji it does not check for surrogate
		/// pairs at the cut, and a null html makes Regex.Replace throw.
		/// </summary>
		public static string RemoveEmojiBq(string html, int dislength, int length = 0)
		{
			string text = Regex.Replace(html, MyConvertClass.EmojiBqPattern(), MyConvertClass.EmojiBqReplacement());
			if (text.Length > dislength)
			{
				text = text.Substring(0, dislength) + MyConvertClass.RemoveEmojiEllipsis();
			}
			return text;
		}
		/// <summary>
		/// Follows the same steps as CorrectEmoji, including the surrogate check at the cut, but
		/// appends the ReplaceEmojiEllipsis text.
		/// </summary>
		public static string ReplaceEmojiBq(string html, int dislength, int length = 0)
		{
			string text = MyConvertClass.GetEmoji(html);
			if (text.Length > dislength)
			{
				if (dislength > 0 && char.IsHighSurrogate(text[dislength - 1]))
				{
					dislength--;
				}
				text = text.Substring(0, dislength) + MyConvertClass.ReplaceEmojiEllipsis();
			}
			return text;
		}
		/// <summary>
		/// Removes tags with one regex, then entities with a second, and truncates only when length
		/// is positive; 0 means no limit.
		/// </summary>
		public static string ReplaceHtmlTag(string html, int length = 0)
		{
			html = Regex.Replace(html, MyConvertClass.HtmlTagPattern(), MyConvertClass.HtmlTagReplacement());
			string text = Regex.Replace(html, MyConvertClass.HtmlEntityPattern(), MyConvertClass.HtmlEntityReplacement());
			if (length > 0 && text.Length > length)
			{
				return text.Substring(0, length);
			}
			return text;
		}
		/// <summary>
		/// Keeps the text after the first startstr and before the first endstr that follows it. A
		/// missing or empty marker leaves that side uncut. Example: "a&lt;b&gt;c" with "&lt;" and
		/// "&gt;" gives "b". Contains is called before the empty check, so a null marker throws
		/// ArgumentNullException.
		/// </summary>
		public static string SubString(string res, string startstr, string endstr)
		{
			if (string.IsNullOrEmpty(res))
			{
				return string.Empty;
			}
			string text = res;
			if (text.Contains(startstr) && !string.IsNullOrEmpty(startstr))
			{
				text = text.Substring(text.IndexOf(startstr) + startstr.Length);
			}
			if (text.Contains(endstr) && !string.IsNullOrEmpty(endstr))
			{
				try
				{
					text = text.Substring(0, text.IndexOf(endstr));
				}
				catch
				{
					// Falls back to replacing endstr with SubStringSeparator's text and keeping
					// everything before the first '|'.
					string[] array = text.Replace(endstr, MyConvertClass.SubStringSeparator()).Split(new char[]
					{
						'|'
					});
					if (array.Length > 0)
					{
						text = array[0];
					}
				}
			}
			return text;
		}
		/// <summary>
		/// Keeps the text after the last startstr, then before the first endstr. Example: "x.y.png"
		/// with "." and an empty endstr gives "png".
		/// </summary>
		public static string SubString_Last(string res, string startstr, string endstr)
		{
			if (string.IsNullOrEmpty(res))
			{
				return string.Empty;
			}
			string text = res;
			if (text.Contains(startstr) && !string.IsNullOrEmpty(startstr))
			{
				text = text.Substring(text.LastIndexOf(startstr) + startstr.Length);
			}
			if (text.Contains(endstr) && !string.IsNullOrEmpty(endstr))
			{
				text = text.Substring(0, text.IndexOf(endstr));
			}
			return text;
		}
		/// <summary>
		/// Keeps the text after the last startstr, then before the last endstr. Example: "a[b]c]d"
		/// with "[" and "]" gives "b]c", where SubString_Last would give "b".
		/// </summary>
		public static string SubString_Last_Last(string res, string startstr, string endstr)
		{
			if (string.IsNullOrEmpty(res))
			{
				return string.Empty;
			}
			string text = res;
			if (text.Contains(startstr) && !string.IsNullOrEmpty(startstr))
			{
				text = text.Substring(text.LastIndexOf(startstr) + startstr.Length);
			}
			if (text.Contains(endstr) && !string.IsNullOrEmpty(endstr))
			{
				text = text.Substring(0, text.LastIndexOf(endstr));
			}
			return text;
		}
		/// <summary>
		/// Subtracts the local-time epoch's ticks from time's ticks and divides by 10,000,000 ticks
		/// per second. time's Kind is ignored, so it must already be local, and the division
		/// truncates toward zero.
		/// </summary>
		public static long UNIX_TIMESTAMP_10(DateTime time)
		{
			DateTime d = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1, 0, 0, 0, 0));
			return (time.Ticks - d.Ticks) / 10000000L;
		}
		/// <summary>
		/// Same as UNIX_TIMESTAMP_10, but divides by 10,000 ticks per millisecond, giving 13-digit
		/// values.
		/// </summary>
		public static long UNIX_TIMESTAMP_13(DateTime time)
		{
			DateTime d = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1, 0, 0, 0, 0));
			return (time.Ticks - d.Ticks) / 10000L;
		}
		public static string UrlDeCode(string str, Encoding encoding)
		{
			return HttpUtility.UrlDecode(str, encoding);
		}
		public static string UrlEncoding(string str, Encoding encoding)
		{
			return HttpUtility.UrlEncode(str, encoding);
		}
		/// <summary>
		/// Like every internal helper below, this returns
		/// J_BackIntegralSettingForm.StringDecrypter's result for a fixed argument. Changing an
		/// argument changes the regex patterns, format strings, field names or separators that the
		/// public methods above depend on.
		/// </summary>
		internal static string CorrectEmojiEllipsis()
		{
			return J_BackIntegralSettingForm.StringDecrypter("Li4=");
		}
		internal static string EmojiCodeEndTag()
		{
			return J_BackIntegralSettingForm.StringDecrypter("Wy9lXQ==");
		}
		internal static string EmojiCodeEndTagSearch()
		{
			return J_BackIntegralSettingForm.StringDecrypter("Wy9lXQ==");
		}
		internal static string EmojiTagPattern()
		{
			return J_BackIntegralSettingForm.StringDecrypter("");
		}
		internal static string EmojiTagReplacement()
		{
			return J_BackIntegralSettingForm.StringDecrypter("");
		}
		internal static string HexByteFormat()
		{
			return J_BackIntegralSettingForm.StringDecrypter("eDI=");
		}
		internal static string MultipartEncodingName()
		{
			return J_BackIntegralSettingForm.StringDecrypter("");
		}
		internal static string MultipartBoundaryFormat()
		{
			return J_BackIntegralSettingForm.StringDecrypter("LS17MH0=");
		}
		internal static string MultipartEndBoundaryFormat()
		{
			return J_BackIntegralSettingForm.StringDecrypter("LS17MH0tLQ==");
		}
		internal static string ExtensionSeparator()
		{
			return J_BackIntegralSettingForm.StringDecrypter("Lg==");
		}
		internal static string IdFieldHeaderFormat()
		{
			return J_BackIntegralSettingForm.StringDecrypter("");
		}
		internal static string IdFieldName()
		{
			return J_BackIntegralSettingForm.StringDecrypter("aWQ=");
		}
		internal static string IdFieldValue()
		{
			return J_BackIntegralSettingForm.StringDecrypter("");
		}
		internal static string NameFieldHeaderFormat()
		{
			return J_BackIntegralSettingForm.StringDecrypter("");
		}
		internal static string NameFieldName()
		{
			return J_BackIntegralSettingForm.StringDecrypter("");
		}
		internal static string TypeFieldHeaderFormat()
		{
			return J_BackIntegralSettingForm.StringDecrypter("");
		}
		internal static string TypeFieldName()
		{
			return J_BackIntegralSettingForm.StringDecrypter("");
		}
		internal static string ImageTypePrefix()
		{
			return J_BackIntegralSettingForm.StringDecrypter("aW1hZ2Uv");
		}
		internal static string DateFieldHeaderFormat()
		{
			return J_BackIntegralSettingForm.StringDecrypter("");
		}
		internal static string DateFieldName()
		{
			return J_BackIntegralSettingForm.StringDecrypter("");
		}
		internal static string DateFormat()
		{
			return J_BackIntegralSettingForm.StringDecrypter("cg==");
		}
		internal static string SizeFieldHeaderFormat()
		{
			return J_BackIntegralSettingForm.StringDecrypter("");
		}
		internal static string SizeFieldName()
		{
			return J_BackIntegralSettingForm.StringDecrypter("c2l6ZQ==");
		}
		internal static string MediaTypeFieldHeaderFormat()
		{
			return J_BackIntegralSettingForm.StringDecrypter("");
		}
		internal static string MediaTypeFieldName()
		{
			return J_BackIntegralSettingForm.StringDecrypter("bWVkaWF0eXBl");
		}
		internal static string MediaTypePicture()
		{
			return J_BackIntegralSettingForm.StringDecrypter("cGlj");
		}
		internal static string UploadRequestFieldHeaderFormat()
		{
			return J_BackIntegralSettingForm.StringDecrypter("");
		}
		internal static string UploadRequestFieldName()
		{
			return J_BackIntegralSettingForm.StringDecrypter("");
		}
		internal static string UploadRequestUinPrefix()
		{
			return J_BackIntegralSettingForm.StringDecrypter("");
		}
		internal static string UploadRequestSidPrefix()
		{
			return J_BackIntegralSettingForm.StringDecrypter("LCJTaWQiOiI=");
		}
		internal static string UploadRequestSkeyPrefix()
		{
			return J_BackIntegralSettingForm.StringDecrypter("IiwiU2tleSI6Ig==");
		}
		internal static string UploadRequestDeviceIdPrefix()
		{
			return J_BackIntegralSettingForm.StringDecrypter("IiwiRGV2aWNlSUQiOiI=");
		}
		internal static string UploadRequestClientMediaIdPrefix()
		{
			return J_BackIntegralSettingForm.StringDecrypter("");
		}
		internal static string UploadRequestTotalLenPrefix()
		{
			return J_BackIntegralSettingForm.StringDecrypter("LCJUb3RhbExlbiI6");
		}
		internal static string UploadRequestDataLenPrefix()
		{
			return J_BackIntegralSettingForm.StringDecrypter("LCJTdGFydFBvcyI6MCwiRGF0YUxlbiI6");
		}
		internal static string UploadRequestSuffix()
		{
			return J_BackIntegralSettingForm.StringDecrypter("");
		}
		internal static string TicketFieldHeaderFormat()
		{
			return J_BackIntegralSettingForm.StringDecrypter("");
		}
		internal static string TicketFieldName()
		{
			return J_BackIntegralSettingForm.StringDecrypter("");
		}
		internal static string ExtraFieldHeaderFormat()
		{
			return J_BackIntegralSettingForm.StringDecrypter("");
		}
		internal static string ExtraFieldName()
		{
			return J_BackIntegralSettingForm.StringDecrypter("");
		}
		internal static string ExtraFieldValue()
		{
			return J_BackIntegralSettingForm.StringDecrypter("");
		}
		internal static string FileFieldHeaderFormat()
		{
			return J_BackIntegralSettingForm.StringDecrypter("");
		}
		internal static string FileFieldName()
		{
			return J_BackIntegralSettingForm.StringDecrypter("");
		}
		internal static string FileContentTypePrefix()
		{
			return J_BackIntegralSettingForm.StringDecrypter("");
		}
		internal static string GifMultipartEncodingName()
		{
			return J_BackIntegralSettingForm.StringDecrypter("");
		}
		internal static string GifMultipartBoundaryFormat()
		{
			return J_BackIntegralSettingForm.StringDecrypter("LS17MH0=");
		}
		internal static string GifMultipartEndBoundaryFormat()
		{
			return J_BackIntegralSettingForm.StringDecrypter("LS17MH0tLQ==");
		}
		internal static string GifExtensionSeparator()
		{
			return J_BackIntegralSettingForm.StringDecrypter("Lg==");
		}
		internal static string GifIdFieldHeaderFormat()
		{
			return J_BackIntegralSettingForm.StringDecrypter("");
		}
		internal static string GifIdFieldName()
		{
			return J_BackIntegralSettingForm.StringDecrypter("aWQ=");
		}
		internal static string GifIdFieldValue()
		{
			return J_BackIntegralSettingForm.StringDecrypter("");
		}
		internal static string GifNameFieldHeaderFormat()
		{
			return J_BackIntegralSettingForm.StringDecrypter("");
		}
		internal static string GifNameFieldName()
		{
			return J_BackIntegralSettingForm.StringDecrypter("");
		}
		internal static string GifTypeFieldHeaderFormat()
		{
			return J_BackIntegralSettingForm.StringDecrypter("");
		}
		internal static string GifTypeFieldName()
		{
			return J_BackIntegralSettingForm.StringDecrypter("");
		}
		internal static string GifImageTypePrefix()
		{
			return J_BackIntegralSettingForm.StringDecrypter("aW1hZ2Uv");
		}
		internal static string GifDateFieldHeaderFormat()
		{
			return J_BackIntegralSettingForm.StringDecrypter("");
		}
		internal static string GifDateFieldName()
		{
			return J_BackIntegralSettingForm.StringDecrypter("");
		}
		internal static string GifDateFormat()
		{
			return J_BackIntegralSettingForm.StringDecrypter("cg==");
		}
		internal static string GifSizeFieldHeaderFormat()
		{
			return J_BackIntegralSettingForm.StringDecrypter("");
		}
		internal static string GifSizeFieldName()
		{
			return J_BackIntegralSettingForm.StringDecrypter("c2l6ZQ==");
		}
		internal static string GifMediaTypeFieldHeaderFormat()
		{
			return J_BackIntegralSettingForm.StringDecrypter("");
		}
		internal static string GifMediaTypeFieldName()
		{
			return J_BackIntegralSettingForm.StringDecrypter("bWVkaWF0eXBl");
		}
		internal static string MediaTypeDocument()
		{
			return J_BackIntegralSettingForm.StringDecrypter("ZG9j");
		}
		internal static string GifUploadRequestFieldHeaderFormat()
		{
			return J_BackIntegralSettingForm.StringDecrypter("");
		}
		internal static string GifUploadRequestFieldName()
		{
			return J_BackIntegralSettingForm.StringDecrypter("");
		}
		internal static string GifUploadRequestUinPrefix()
		{
			return J_BackIntegralSettingForm.StringDecrypter("");
		}
		internal static string GifUploadRequestSidPrefix()
		{
			return J_BackIntegralSettingForm.StringDecrypter("LCJTaWQiOiI=");
		}
		internal static string GifUploadRequestSkeyPrefix()
		{
			return J_BackIntegralSettingForm.StringDecrypter("IiwiU2tleSI6Ig==");
		}
		internal static string GifUploadRequestDeviceIdPrefix()
		{
			return J_BackIntegralSettingForm.StringDecrypter("IiwiRGV2aWNlSUQiOiI=");
		}
		internal static string GifUploadRequestClientMediaIdPrefix()
		{
			return J_BackIntegralSettingForm.StringDecrypter("");
		}
		internal static string GifUploadRequestTotalLenPrefix()
		{
			return J_BackIntegralSettingForm.StringDecrypter("LCJUb3RhbExlbiI6");
		}
		internal static string GifUploadRequestDataLenPrefix()
		{
			return J_BackIntegralSettingForm.StringDecrypter("LCJTdGFydFBvcyI6MCwiRGF0YUxlbiI6");
		}
		internal static string GifUploadRequestSuffix()
		{
			return J_BackIntegralSettingForm.StringDecrypter("");
		}
		internal static string GifTicketFieldHeaderFormat()
		{
			return J_BackIntegralSettingForm.StringDecrypter("");
		}
		internal static string GifTicketFieldName()
		{
			return J_BackIntegralSettingForm.StringDecrypter("");
		}
		internal static string GifExtraFieldHeaderFormat()
		{
			return J_BackIntegralSettingForm.StringDecrypter("");
		}
		internal static string GifExtraFieldName()
		{
			return J_BackIntegralSettingForm.StringDecrypter("");
		}
		internal static string GifExtraFieldValue()
		{
			return J_BackIntegralSettingForm.StringDecrypter("");
		}
		internal static string GifFileFieldHeaderFormat()
		{
			return J_BackIntegralSettingForm.StringDecrypter("");
		}
		internal static string GifFileFieldName()
		{
			return J_BackIntegralSettingForm.StringDecrypter("");
		}
		internal static string GifFileContentTypePrefix()
		{
			return J_BackIntegralSettingForm.StringDecrypter("");
		}
		internal static string ShortUrlMethod()
		{
			return J_BackIntegralSettingForm.StringDecrypter("UE9TVA==");
		}
		internal static string ShortUrlPostPrefix()
		{
			return J_BackIntegralSettingForm.StringDecrypter("");
		}
		internal static string ShortUrlServiceAddress()
		{
			return J_BackIntegralSettingForm.StringDecrypter("");
		}
		internal static string ShortHashAlgorithm()
		{
			return J_BackIntegralSettingForm.StringDecrypter("TUQ1");
		}
		internal static string FullHashAlgorithm()
		{
			return J_BackIntegralSettingForm.StringDecrypter("TUQ1");
		}
		internal static string EmojiBqPattern()
		{
			return J_BackIntegralSettingForm.StringDecrypter("");
		}
		internal static string EmojiBqReplacement()
		{
			return J_BackIntegralSettingForm.StringDecrypter("");
		}
		internal static string RemoveEmojiEllipsis()
		{
			return J_BackIntegralSettingForm.StringDecrypter("Li4=");
		}
		internal static string ReplaceEmojiEllipsis()
		{
			return J_BackIntegralSettingForm.StringDecrypter("Li4=");
		}
		internal static string HtmlTagPattern()
		{
			return J_BackIntegralSettingForm.StringDecrypter("");
		}
		internal static string HtmlTagReplacement()
		{
			return J_BackIntegralSettingForm.StringDecrypter("");
		}
		internal static string HtmlEntityPattern()
		{
			return J_BackIntegralSettingForm.StringDecrypter("JlteO10rOw==");
		}
		internal static string HtmlEntityReplacement()
		{
			return J_BackIntegralSettingForm.StringDecrypter("");
		}
		/// <summary>
		/// SubString's fallback path splits on '|' after inserting this helper's text, so the two
		/// must agree for that path to cut at endstr.
		/// </summary>
		internal static string SubStringSeparator()
		{
			return J_BackIntegralSettingForm.StringDecrypter("fA==");
		}
	}
}
