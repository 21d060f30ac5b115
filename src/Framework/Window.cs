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
	/// The tabs (panels) of a program and the values they share, posted as hidden inputs named
	/// "PANEL.KEY" so that a link can carry them too.
	/// </summary>
	public class WebPanels
	{
		private Dictionary<string, VContexts> _Contexts = new Dictionary<string, VContexts>();

		/// <summary>
		/// The panels' codes and captions, in tab order.
		/// </summary>
		internal List<KeyValuePair<string, string>> Tabs { get; private set; } = new List<KeyValuePair<string, string>>();
		internal VContexts Values { get; private set; } = new VContexts();

		public string this[string cPanel, string cKey]
		{
			get { return Values[cPanel + "." + cKey]; }
			set { Values[cPanel + "." + cKey] = value; }
		}
		public VContexts getVContexts(string cPanel, string cKey)
		{
			VContexts oContexts;
			return _Contexts.TryGetValue(cPanel + "." + cKey, out oContexts) ? oContexts : new VContexts();
		}
		public void setValue(string cPanel, string cKey, VContexts oContexts)
		{
			_Contexts[cPanel + "." + cKey] = oContexts;
		}
	}

	/// <summary>
	/// A choice of values: a select, or for STATUS_CODE "HIDDEN" a hidden input holding Text,
	/// else the first value.
	/// </summary>
	public class WebOption
	{
		internal List<KeyValuePair<string, string>> Options { get; private set; } = new List<KeyValuePair<string, string>>();

		public string Name { get; set; } = "";
		public string Text { get; set; } = "";
		public string STATUS_CODE { get; set; } = "";
		public string VIEW_STATUS_CODE { get; set; } = "";
		public string VIEW_STAGEU_CODE { get; set; } = "";

		public void Add(string cValue, string cCaption)
		{
			Options.Add(new KeyValuePair<string, string>(cValue, cCaption));
		}
		internal void Render(HtmlTextWriter w)
		{
			if (STATUS_CODE == "HIDDEN")
			{
				w.Write("<input type=\"hidden\" name=\"{0}\" value=\"{1}\">", AComponent.Encode(Name),
					AComponent.Encode(Text != "" || Options.Count == 0 ? Text : Options[0].Key));
				return;
			}
			w.Write("<select name=\"{0}\">", AComponent.Encode(Name));
			foreach (KeyValuePair<string, string> oOption in Options)
				w.Write("<option value=\"{0}\"{1}>{2}</option>", AComponent.Encode(oOption.Key), oOption.Key == Text ? " selected" : "", AComponent.Encode(oOption.Value));
			w.Write("</select>");
		}
	}

	/// <summary>
	/// The quick lookup: a choice of column (XWebOption) and the text to look up.
	/// </summary>
	public class WebLookup
	{
		internal const string NAME = "Txt_Quick_Data";

		public string Text { get; set; } = "";
		public string UGET_CODE { get; set; } = "";
		public StreamContext Trans { get; set; }
		public string DbName { get; set; } = "";
		public WebOption XWebOption { get; set; } = new WebOption();
	}

	/// <summary>
	/// The toolbar's buttons: ZZBTNS rows, each shown in the view statuses it lists.
	/// </summary>
	public class WebBTNS
	{
		internal List<VContexts> Buttons { get; set; } = new List<VContexts>();
	}

	/// <summary>
	/// The values of the page's state, read from the request and written back as hidden inputs.
	/// </summary>
	public class XStatus
	{
		private static readonly string[] NAMES = { "ZZEventArgs", "ZZEventStatus", "ZZEventStage", "ZZEventOpts", "ZZLiveBlock",
			"LOGON_LANG", "ZZVIEW_STATUS_CODE", "ZZVIEW_STAGEU_CODE", "IsPostBack" };

		internal VContexts Values { get; private set; } = new VContexts();

		public void OnInit(HttpContext objHttpContext)
		{
			foreach (string cName in NAMES)
				Values[cName] = objHttpContext.Request[cName];
		}
		public string this[string cName]
		{
			get { return Values[cName]; }
			set { Values[cName] = value; }
		}
	}

	/// <summary>
	/// The grid of a query (USQL_CODE): at most PageSize rows with the where clauses added,
	/// the row whose key is Pointer_Value marked, each row picked by a click.
	/// </summary>
	public class WebCellsPanel
	{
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
			oZZQLite.Make();
			QueryRows oQuery = new QueryRows(Trans);
			oQuery.CommandText = oZZQLite.SQLStatement;
			oQuery.Top = PageSize;
			oQuery.Open();
			ZZCOLUMN oColumn = new ZZCOLUMN();
			oColumn.Trans = Trans;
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
					_Wxf[oMapping.Name] = oQuery[i];
					oColumn.getDefault(oMapping.TableName, oMapping.ColumnName);
					if (oColumn.PK_COLUMN_BIT)
						oKeys.Add(ZZGeneral.Base64Encoder(oMapping.ColumnName + "=" + oQuery[i]));
				}
				_Wxf.PK_DATA = string.Join("|", oKeys);
				_Wxf.Update();
			}
			oQuery.Close();
		}

		internal void Render(HtmlTextWriter w, ZZCaptions oCaptions)
		{
			if (!IsRender)
				return;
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
					w.Write("<td>{0}</td>", AComponent.Encode(oValue is DateTime ? ((DateTime)oValue).ToString("yyyy/MM/dd") : Convert.ToString(oValue, CultureInfo.InvariantCulture)));
				}
				w.Write("</tr>");
			}
			w.Write("</table>");
		}
	}
}
