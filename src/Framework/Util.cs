using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.Text;
using System.Web;
using Dot.StreamObject;
using Ixlelin.Framework.Business;

namespace Ixlelin.Framework.Util
{
	/// <summary>
	/// Emptiness tests of the business rules.
	/// </summary>
	public static class Util
	{
		public static bool IsNullOrEmpty(string cValue)
		{
			return string.IsNullOrEmpty(cValue);
		}
		public static bool IsNullOrEmpty(decimal dValue)
		{
			return dValue == 0M;
		}
		public static bool IsNullOrEmpty(DateTime dtValue)
		{
			return dtValue == DateTime.MinValue;
		}
	}

	/// <summary>
	/// Request, configuration and encoding helpers.
	/// </summary>
	public static class ZZGeneral
	{
		/// <summary>
		/// The settings as configured when the process first asked for one.
		/// </summary>
		private static System.Collections.Specialized.NameValueCollection _AppSettings = ConfigurationManager.AppSettings;

		public static string Base64Encoder(string cText)
		{
			return Convert.ToBase64String(Encoding.UTF8.GetBytes(cText));
		}
		/// <summary>
		/// A value of the current request, or "".
		/// </summary>
		public static string XRequest(string cName)
		{
			return (HttpContext.Current == null ? null : HttpContext.Current.Request[cName]) ?? "";
		}
		/// <summary>
		/// The name of the connection string (setting DbName).
		/// </summary>
		public static string DbName()
		{
			return _AppSettings["DbName"];
		}
	}

	/// <summary>
	/// Writes trace lines to the standard error stream: Debug lines only while
	/// IXLELIN_DEBUG_LOG is true, Error lines always.
	/// </summary>
	public static class ZZTrace
	{
		public static bool IXLELIN_DEBUG_LOG = false;

		public static void Debug(string cFile, string cText)
		{
			if (IXLELIN_DEBUG_LOG)
				Console.Error.WriteLine("DEBUG " + cFile + ": " + cText);
		}
		public static void Error(string cFile, string cText)
		{
			Console.Error.WriteLine("ERROR " + cFile + ": " + cText);
		}
		public static void Error(string cFile, Exception ex)
		{
			Error(cFile, ex.ToString());
		}
	}

	/// <summary>
	/// Converts between values and their text on the screen; empty or malformed text gives 0
	/// or DateTime.MinValue, and an unset date shows "".
	/// </summary>
	public class XConvert : BLogic
	{
		private const string DATE_FORMAT = "yyyy/MM/dd";

		public string ToString(string cValue)
		{
			return cValue ?? "";
		}
		public string ToString(int iValue)
		{
			return iValue.ToString(CultureInfo.InvariantCulture);
		}
		public string ToString(decimal dValue)
		{
			return dValue.ToString(CultureInfo.InvariantCulture);
		}
		public string ToString(DateTime dtValue)
		{
			return dtValue == DateTime.MinValue ? "" : dtValue.ToString(DATE_FORMAT, CultureInfo.InvariantCulture);
		}
		public string ToDateTimeString(DateTime dtValue)
		{
			return dtValue == DateTime.MinValue ? "" : dtValue.ToString(DATE_FORMAT + " HH:mm:ss", CultureInfo.InvariantCulture);
		}
		public int ToInt(string cText)
		{
			int iValue;
			return int.TryParse(cText, NumberStyles.Integer, CultureInfo.InvariantCulture, out iValue) ? iValue : 0;
		}
		public decimal ToDecimal(string cText)
		{
			decimal dValue;
			return decimal.TryParse(cText, NumberStyles.Number, CultureInfo.InvariantCulture, out dValue) ? dValue : 0M;
		}
		public DateTime ToDateTime(string cText)
		{
			DateTime dtValue;
			return DateTime.TryParse(cText, CultureInfo.InvariantCulture, DateTimeStyles.None, out dtValue) ? dtValue : DateTime.MinValue;
		}
	}

	/// <summary>
	/// Splits "name=value" pieces joined by Separator, each Base64 encoded when DecodeBase64.
	/// </summary>
	public class Spliter
	{
		private string _Text;
		private VContexts _Values = new VContexts();

		public Spliter(string cText)
		{
			_Text = cText ?? "";
		}
		public char Separator { get; set; } = '|';
		public char Separatorb { get; set; } = '=';
		public bool DecodeBase64 { get; set; }

		public void Split()
		{
			foreach (string cPiece in _Text.Split(new char[] { Separator }, StringSplitOptions.RemoveEmptyEntries))
			{
				string cPair = DecodeBase64 ? Encoding.UTF8.GetString(Convert.FromBase64String(cPiece)) : cPiece;
				int iAt = cPair.IndexOf(Separatorb);
				if (iAt > 0)
					_Values[cPair.Substring(0, iAt)] = cPair.Substring(iAt + 1);
			}
		}
		/// <summary>
		/// The value of a name, or "".
		/// </summary>
		public string this[string cName]
		{
			get { return _Values[cName]; }
		}
	}

	/// <summary>
	/// Captions of labels: a program's own, else the shared one, else the label id.
	/// </summary>
	public class ZZCaptions
	{
		private Dictionary<string, string> _Captions = new Dictionary<string, string>();

		public string DbName { get; set; } = "";

		public void LoadCaption()
		{
			foreach (VContexts oRow in new StreamContext(DbName).Rows("SELECT UID_CODE, LABEL_ID, CAPTION FROM ZZCAPTION"))
				_Captions[oRow["UID_CODE"] + "|" + oRow["LABEL_ID"]] = oRow["CAPTION"];
		}
		public string Caption(string cUID_CODE, string cLabel)
		{
			string cCaption;
			return _Captions.TryGetValue(cUID_CODE + "|" + cLabel, out cCaption) ? cCaption : Caption(cLabel);
		}
		public string Caption(string cLabel)
		{
			string cCaption;
			return _Captions.TryGetValue("|" + cLabel, out cCaption) ? cCaption : cLabel;
		}
	}
}
