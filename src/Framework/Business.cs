using System;
using System.Collections.Generic;
using System.Linq;
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.Business
{
	/// <summary>
	/// Base of the business logic and its helpers: the transaction, the live block and the
	/// signed-in user.
	/// </summary>
	public class BLogic
	{
		public StreamContext Trans { get; set; }
		public string ZZLiveBlock { get; set; } = "";
		public string ZZLOGON_ID { get; set; } = "";
		public string UID_CODE { get; set; } = "";
	}

	/// <summary>
	/// Program defaults: a non-empty value is kept, else the program's default of the column
	/// from ZZDEFAULT, else the value.
	/// </summary>
	public class ZZDefault : BLogic
	{
		private XConvert _Convert = new XConvert();

		public string getDefault(string cColumn, string cValue)
		{
			if (!Util.Util.IsNullOrEmpty(cValue))
				return cValue;
			VContexts oRow = Trans.Rows("SELECT DEFAULT_VALUE FROM ZZDEFAULT WHERE UID_CODE = @p0 AND COLUMN_NAME = @p1", UID_CODE, cColumn).FirstOrDefault();
			return oRow == null ? cValue : oRow["DEFAULT_VALUE"];
		}
		public int getDefault(string cColumn, int iValue)
		{
			return iValue != 0 ? iValue : _Convert.ToInt(getDefault(cColumn, ""));
		}
		public decimal getDefault(string cColumn, decimal dValue)
		{
			return dValue != 0M ? dValue : _Convert.ToDecimal(getDefault(cColumn, ""));
		}
		public DateTime getDefault(string cColumn, DateTime dtValue)
		{
			return dtValue != DateTime.MinValue ? dtValue : _Convert.ToDateTime(getDefault(cColumn, ""));
		}
	}

	/// <summary>
	/// Data rights of the user on TABLE_NAME (ZZDATA_RIGHT): the rows the user may reach are
	/// those whose ZSECURITY_RIGHT is at most the user's SECURITY_RIGHT, for a table the user
	/// has a data right on.
	/// </summary>
	public class ZZDataPermission : BLogic
	{
		public string TABLE_NAME { get; set; } = "";
		/// <summary>
		/// The user's data right on TABLE_NAME as DataAccessRight loaded it.
		/// </summary>
		public VContexts ACCESS_AUTH { get; private set; } = new VContexts();

		public void DataAccessRight()
		{
			ACCESS_AUTH = Right() ?? new VContexts();
		}
		public void AccessCondition(Condition oCondition)
		{
			VContexts oRight = Right();
			if (oRight != null)
				oCondition.Term("ZSECURITY_RIGHT", "{0} <= {1}", oRight.getInteger("SECURITY_RIGHT"));
		}
		public void UpdateCondition(Condition oCondition)
		{
			AccessCondition(oCondition);
		}
		public void DeleteCondition(Condition oCondition)
		{
			AccessCondition(oCondition);
		}
		private VContexts Right()
		{
			return Trans.Rows("SELECT * FROM ZZDATA_RIGHT WHERE LOGON_ID = @p0 AND TABLE_NAME = @p1", ZZLOGON_ID, TABLE_NAME).FirstOrDefault();
		}
	}

	/// <summary>
	/// Program rights (ZZDOCS_RIGHT).
	/// </summary>
	public class ZZDocsPermission : BLogic
	{
		/// <summary>
		/// True when the user holds the right of the action (ACCESS, ADDNEW, UPDATE, DELETE,
		/// SECURITY_CODE) on the program.
		/// </summary>
		public bool AccessRight(string cUID_CODE, string cLOGON_ID, string cAction)
		{
			return Trans.Rows("SELECT 1 FROM ZZDOCS_RIGHT WHERE UID_CODE = @p0 AND LOGON_ID = @p1 AND ACTION_CODE = @p2", cUID_CODE, cLOGON_ID, cAction).Count > 0;
		}
	}

	/// <summary>
	/// Settings (ZZSETTING); "YES" is true.
	/// </summary>
	public class ZZSetting : BLogic
	{
		public bool getBoolean(string cName, string cDefault)
		{
			VContexts oRow = Trans.Rows("SELECT SETTING_VALUE FROM ZZSETTING WHERE SETTING_NAME = @p0", cName).FirstOrDefault();
			return (oRow == null ? cDefault : oRow["SETTING_VALUE"]) == "YES";
		}
	}

	/// <summary>
	/// Loads the SQL text of a query code (ZZSQL) into oZZQLite.
	/// </summary>
	public class ZZSQLStatement : BLogic
	{
		/// <summary>
		/// The most rows the statement returns; 0 for all.
		/// </summary>
		public int Restrict { get; set; }
		public ZZQLite oZZQLite { get; private set; }

		public void Process(string cUSQL_CODE)
		{
			VContexts oRow = Trans.Rows("SELECT SQL_TEXT FROM ZZSQL WHERE USQL_CODE = @p0", cUSQL_CODE).FirstOrDefault();
			if (oRow == null)
				throw new LogisticException(cUSQL_CODE, "DataNotFd", cUSQL_CODE);
			oZZQLite = new ZZQLite(oRow["SQL_TEXT"], Trans, Restrict);
		}
	}

	/// <summary>
	/// A query text of the form SELECT table.column, ... FROM ... [ORDER BY ...] with where
	/// clauses added to it. Make hands the clauses' values to the context for QueryRows.
	/// </summary>
	public class ZZQLite
	{
		private string _SQL;
		private StreamContext _Trans;
		private int _Restrict;
		private List<Condition> _Conditions = new List<Condition>();

		internal ZZQLite(string cSQL, StreamContext oTrans, int iRestrict)
		{
			_SQL = cSQL.Trim();
			_Trans = oTrans;
			_Restrict = iRestrict;
			int iFrom = _SQL.IndexOf(" FROM ", StringComparison.OrdinalIgnoreCase);
			foreach (string cItem in _SQL.Substring(6, iFrom - 6).Split(','))
			{
				string[] oParts = cItem.Trim().Split('.');
				AttributeMappings.Add(new AttributeMapping { TableName = oParts[0], ColumnName = oParts[1], Name = oParts[1] });
			}
		}
		/// <summary>
		/// The columns of the select list.
		/// </summary>
		public List<AttributeMapping> AttributeMappings { get; private set; } = new List<AttributeMapping>();
		public string SQLStatement { get; private set; } = "";

		/// <summary>
		/// Rows whose columns (a ';' list; any of them) contain the text; an empty text adds
		/// nothing.
		/// </summary>
		public void AddXWhereClause(string cMode, string cColumns, string cText)
		{
			if (cText == "")
				return;
			Condition oCondition = new Condition();
			_Conditions.Add(oCondition);
			foreach (string cColumn in cColumns.Split(';'))
				oCondition.NewCondition().Expression(cColumn, cText);
		}
		/// <summary>
		/// Rows whose table.column equals the value.
		/// </summary>
		internal void AddSimpleWhereClause(string cTable, string cColumn, string cValue)
		{
			Condition oCondition = new Condition();
			oCondition.Equals(cTable + "." + cColumn, cValue);
			_Conditions.Add(oCondition);
		}
		/// <summary>
		/// Builds SQLStatement with the where clauses and the row limit.
		/// </summary>
		public void Make()
		{
			List<object> oValues = new List<object>();
			string cWhere = string.Join(" AND ", _Conditions.Select(c => c.Sql(oValues)).Where(w => w != ""));
			int iOrder = _SQL.IndexOf(" ORDER BY ", StringComparison.OrdinalIgnoreCase);
			string cHead = iOrder < 0 ? _SQL : _SQL.Substring(0, iOrder);
			SQLStatement = cHead + (cWhere == "" ? "" : " WHERE " + cWhere) + (iOrder < 0 ? "" : _SQL.Substring(iOrder))
				+ (_Restrict > 0 ? " LIMIT " + _Restrict : "");
			_Trans.Parameters = oValues;
		}
	}

	/// <summary>
	/// Facts of a column: whether it is in its table's primary key.
	/// </summary>
	public class ZZCOLUMN : BLogic
	{
		public bool PK_COLUMN_BIT { get; private set; }

		public void getDefault(string cTable, string cColumn)
		{
			PK_COLUMN_BIT = Trans.KeyColumns(cTable).Contains(cColumn, StringComparer.OrdinalIgnoreCase);
		}
	}

	/// <summary>
	/// Serial numbers of detail lines: LAST_NO is one past the highest SERIAL_NO of the rows
	/// linked to LNK_COLUMN_VALUE, and DT_NO is that value followed by LAST_NO in four digits.
	/// </summary>
	public class ZZHDKeyLib : BLogic
	{
		private string _LNK_COLUMN = "";

		public string LNK_COLUMN_VALUE { get; set; } = "";
		public string PREFIX_CODE { get; set; } = "";
		public int LAST_NO { get; private set; }
		public string DT_NO { get; private set; } = "";

		public void LNK_COLUMN(string cColumn, string cValue)
		{
			_LNK_COLUMN = cColumn;
			LNK_COLUMN_VALUE = cValue;
		}
		public void getSerial(string cTable)
		{
			VContexts oRow = Trans.Rows("SELECT COALESCE(MAX(SERIAL_NO), 0) + 1 AS LAST_NO FROM " + StreamContext.Column(cTable)
				+ " WHERE " + StreamContext.Column(_LNK_COLUMN) + " = @p0", LNK_COLUMN_VALUE)[0];
			LAST_NO = oRow.getInteger("LAST_NO");
			DT_NO = LNK_COLUMN_VALUE + LAST_NO.ToString("0000");
		}
	}

	/// <summary>
	/// The custom fields of a program (ZZCDF), in ORDINAL order.
	/// </summary>
	public class ZZCDF : BLogic
	{
		public List<VContexts> ZZCDFS { get; private set; } = new List<VContexts>();

		public void Process()
		{
			ZZCDFS = Trans.Rows("SELECT * FROM ZZCDF WHERE UID_CODE = @p0 ORDER BY ORDINAL", UID_CODE);
		}
	}

	/// <summary>
	/// The field dependencies of a program (ZZDEPEND).
	/// </summary>
	public class XDepend : BLogic
	{
		public List<VContexts> Depends { get; private set; } = new List<VContexts>();

		public void Process()
		{
			Depends = Trans.Rows("SELECT * FROM ZZDEPEND WHERE UID_CODE = @p0", UID_CODE);
		}
	}

	/// <summary>
	/// The options of a program.
	/// </summary>
	public class XOption : BLogic
	{
	}

	/// <summary>
	/// The buttons (ZZBTNS) of the ';' separated button sets BTNS_CODE, of the class
	/// BTN_CLASS_CODE, for an entity in DATA_STATUS_CODE.
	/// </summary>
	public class ZZBTNS : BLogic
	{
		public string BTNS_CODE { get; set; } = "";
		public string BTN_CLASS_CODE { get; set; } = "";
		public string VIEW_STAGEU_CODE { get; set; } = "";
		public string DATA_STATUS_CODE { get; set; } = "";
		public List<VContexts> BTNS { get; private set; }

		public void Process()
		{
			BTNS = Trans.Rows("SELECT * FROM ZZBTNS WHERE BTNS_CODE = ANY(@p0) AND BTN_CLASS_CODE = @p1 AND DATA_STATUS_CODE IN ('', @p2) ORDER BY ORDINAL",
				BTNS_CODE.Split(';'), BTN_CLASS_CODE, DATA_STATUS_CODE);
		}
	}
}
