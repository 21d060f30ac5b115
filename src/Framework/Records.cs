using System;
using System.Collections.Generic;
using System.Globalization;

namespace Ixlelin.Framework
{
	/// <summary>
	/// A business exception: the field (Name), the code of what went wrong (Logistic) and the
	/// value it concerns (Refx).
	/// </summary>
	public class LogisticException : Exception
	{
		public LogisticException(string cName, string cLogistic, string cRefx) : base(cName + " " + cLogistic + " " + cRefx)
		{
			Name = cName;
			Logistic = cLogistic;
			Refx = cRefx;
		}
		public string Name { get; private set; }
		public string Logistic { get; private set; }
		public string Refx { get; private set; }
	}

	/// <summary>
	/// A record of names and values; a missing name reads "".
	/// </summary>
	public class VContexts : Dictionary<string, string>
	{
		public VContexts() : base(StringComparer.OrdinalIgnoreCase)
		{
		}
		public new string this[string cName]
		{
			get { return getValue(cName); }
			set { base[cName] = value ?? ""; }
		}
		public string getValue(string cName)
		{
			string cValue;
			return TryGetValue(cName, out cValue) ? cValue : "";
		}
		public int getInteger(string cName)
		{
			int iValue;
			return int.TryParse(getValue(cName), NumberStyles.Integer, CultureInfo.InvariantCulture, out iValue) ? iValue : 0;
		}
		/// <summary>
		/// True for "YES" or "TRUE".
		/// </summary>
		public bool getBoolean(string cName)
		{
			string cValue = getValue(cName).ToUpperInvariant();
			return cValue == "YES" || cValue == "TRUE";
		}
	}

	/// <summary>
	/// What an event hands to the business logic.
	/// </summary>
	public class XEventArgs
	{
		/// <summary>
		/// The most rows to read.
		/// </summary>
		public int Top { get; set; } = 1;
		public string UDEF_CODE { get; set; } = "";
		public string Events { get; set; } = "";
		public string STATUS_CODE { get; set; } = "";
		public string Sender { get; set; } = "";
		public VContexts Data { get; set; } = new VContexts();
	}
}
