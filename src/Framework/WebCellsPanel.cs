/*
 * Builds a grid from a stored query and writes it as HTML. Process asks a ZZSQLStatement for the
 * query of USQL_CODE, applies the where clauses queued earlier, reads up to PageSize rows into a
 * Wxf table and tags each row with a key built from its primary-key columns. Render then writes
 * only what Process stored, so Process must run first, and OnInit does nothing. Rows are clickable
 * only when the current view status is in STATUS_CODE, and the row whose key equals Pointer_Value
 * is marked current.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Web;
using System.Web.UI;
using Dot.StreamObject;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.UI
{
	/// <summary>
	/// The grid of a query (USQL_CODE): at most PageSize rows with the where clauses added,
	/// the row whose key is Pointer_Value marked, each row picked by a click.
	/// </summary>
	public class WebCellsPanel
	{
		/// <summary>
		/// Clauses are kept as deferred actions because the ZZQLite they change exists only inside
		/// Process; they are applied in the order they were added.
		/// </summary>
		private List<Action<ZZQLite>> _Clauses = new List<Action<ZZQLite>>();
		private Wxf _Wxf = new Wxf();

		public string ZZMUKI_EDITION { get; set; } = "";
		public string Name { get; set; } = "";
		public string UID_CODE { get; set; } = "";
		public string USQL_CODE { get; set; } = "";
		public string STATUS_CODE { get; set; } = "";
		public bool IsRender { get; set; }
		public string DbName { get; set; } = "";
		public int PageSize { get; set; }
		public bool WxfLook_Up { get; set; }
		public VContexts VIEW_STATUS { get; set; } = new VContexts();
		public StreamContext Trans { get; set; }
		public string VIEW_STATUS_CODE { get; set; } = "";
		public string VIEW_STAGEU_CODE { get; set; } = "";
		public string ZZEventArgs { get; set; } = "";
		public string Pointer_Value { get; set; } = "";

		/// <summary>
		/// The grid keeps no posted state of its own.
		/// </summary>
		public void OnInit(HttpContext objHttpContext)
		{
		}
		public void AddSimpleWhereClause(string cTable, string cColumn, string cValue)
		{
			_Clauses.Add(q => q.AddSimpleWhereClause(cTable, cColumn, cValue));
		}
		public void AddXWhereClause(string cMode, string cColumns, string cText)
		{
			_Clauses.Add(q => q.AddXWhereClause(cMode, cColumns, cText));
		}
		/// <summary>
		/// Runs the query into the grid's rows, each with its key (PK_DATA).
		/// </summary>
		public void Process()
		{
			ZZSQLStatement oStatement = new ZZSQLStatement();
			oStatement.Trans = Trans;
			oStatement.UID_CODE = UID_CODE;
			oStatement.Restrict = PageSize;
			oStatement.Process(USQL_CODE);
			ZZQLite oZZQLite = oStatement.oZZQLite;
			foreach (Action<ZZQLite> oClause in _Clauses)
				oClause(oZZQLite);
			// Make runs only after every queued clause has been applied, so SQLStatement includes
			// all of them.
			oZZQLite.Make();
			QueryRows oQuery = new QueryRows(Trans);
			oQuery.CommandText = oZZQLite.SQLStatement;
			oQuery.Top = PageSize;
			oQuery.Open();
			ZZCOLUMN oColumn = new ZZCOLUMN();
			oColumn.Trans = Trans;
			// XDeclareStart replaces both Columns and Rows, so a second Process call drops the
			// first call's rows instead of appending to them.
			_Wxf.XDeclareStart();
			oZZQLite.AttributeMappings.ForEach(_Wxf.XDeclare);
			_Wxf.XDeclareFinal();
			for (; !oQuery.EOF; oQuery.MoveNext())
			{
				_Wxf.AddNew();
				List<string> oKeys = new List<string>();
				for (int i = 0; i < _Wxf.Columns.Count; i++)
				{
					AttributeMapping oMapping = _Wxf.Columns[i];
					// Each cell is read by position i and stored under the mapping's Name, so the
					// AttributeMappings must be in the same order as the query's columns.
					_Wxf[oMapping.Name] = oQuery[i];
					// getDefault reloads oColumn for every cell of every row, and PK_COLUMN_BIT
					// then tells whether that column is part of the key.
					oColumn.getDefault(oMapping.TableName, oMapping.ColumnName);
					if (oColumn.PK_COLUMN_BIT)
						oKeys.Add(ZZGeneral.Base64Encoder(oMapping.ColumnName + "=" + oQuery[i]));
				}
				// With WO_DT as the only key column and the value WO20261200010003, PK_DATA is the
				// Base64 of "WO_DT=WO20261200010003". Several key pairs are joined by "|", which
				// cannot occur in Base64, so Spliter with DecodeBase64 can split them back.
				_Wxf.PK_DATA = string.Join("|", oKeys);
				_Wxf.Update();
			}
			oQuery.Close();
		}

		internal void Render(HtmlTextWriter w, ZZCaptions oCaptions)
		{
			if (!IsRender)
				return;
			// An empty VIEW_STATUS_CODE counts as VIEW. With STATUS_CODE "VIEW,EDIT", rows are
			// clickable in VIEW and EDIT and nowhere else.
			bool isPickable = STATUS_CODE.Split(',').Contains(VIEW_STATUS_CODE == "" ? "VIEW" : VIEW_STATUS_CODE);
			w.Write("<table class=\"grid\" id=\"{0}\"><tr><th></th>", AComponent.Encode(Name));
			foreach (AttributeMapping oMapping in _Wxf.Columns)
				w.Write("<th>{0}</th>", AComponent.Encode(oCaptions.Caption(UID_CODE, "lbl_" + oMapping.Name)));
			w.Write("</tr>");
			foreach (Dictionary<string, object> oRow in _Wxf.Rows)
			{
				string cPK_DATA = (string)oRow["PK_DATA"];
				bool isCurrent = cPK_DATA == Pointer_Value;
				w.Write("<tr{0}{1}><td>{2}</td>", isCurrent ? " class=\"current\"" : "",
					isPickable ? " onclick=\"ZZPost('RETRIEVE:PICKUP','VIEW','" + AComponent.Encode(cPK_DATA) + "')\"" : "", isCurrent ? "&#9654;" : "");
				foreach (AttributeMapping oMapping in _Wxf.Columns)
				{
					object oValue = oRow[oMapping.Name];
					// Dates use the grid's fixed yyyy/MM/dd form, other values use the invariant
					// culture, and a null value becomes "".
					w.Write("<td>{0}</td>", AComponent.Encode(oValue is DateTime ? ((DateTime)oValue).ToString("yyyy/MM/dd") : Convert.ToString(oValue, CultureInfo.InvariantCulture)));
				}
				w.Write("</tr>");
			}
			w.Write("</table>");
		}
	}
}
