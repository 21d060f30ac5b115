/*
 * Writes a program's page as one self-posting HTML form and reads its posted values back. The
 * caller attaches the parts with the Add methods, then OnInit copies request values into them,
 * then Render writes the state and panel hidden inputs, tabs, toolbar, lookup, exceptions, form
 * fields and grid, in that order. Every click calls the embedded ZZPost script, which fills
 * ZZEventArgs, ZZEventStatus and optionally ZZEventOpts before submitting, and XStatus reads these
 * names on the next request. OnInit fills only the parts already added, so the Add calls must come
 * before it.
 */
using System;
using System.Collections.Generic;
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
		/// <summary>
		/// Unlike Values, these row sets are keyed "PANEL.KEY" but are neither rendered nor read
		/// from the request, so they do not survive a post.
		/// </summary>
		private Dictionary<string, VContexts> _Contexts = new Dictionary<string, VContexts>();

		/// <summary>
		/// The panels' codes and captions, in tab order.
		/// </summary>
		internal List<KeyValuePair<string, string>> Tabs { get; private set; } = new List<KeyValuePair<string, string>>();
		internal VContexts Values { get; private set; } = new VContexts();

		/// <summary>
		/// For example, this["P1","ID"] reads and writes Values["P1.ID"], the same name Render
		/// posts as a hidden input and OnInit reads back.
		/// </summary>
		public string this[string cPanel, string cKey]
		{
			get { return Values[cPanel + "." + cKey]; }
			set { Values[cPanel + "." + cKey] = value; }
		}
		public VContexts getVContexts(string cPanel, string cKey)
		{
			VContexts oContexts;
			// An unknown key yields a new empty VContexts that is not stored, so changes to it are
			// lost unless it is passed to setValue.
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
		/// <summary>
		/// The lookup's text box is always posted under this one fixed name.
		/// </summary>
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
		/// <summary>
		/// These names are the ones ZZPost fills and Render writes back as hidden inputs. OnInit
		/// reads only these, so any other name set in Values is rendered but not reloaded.
		/// </summary>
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
	/// The page: one form posting back to itself with the state, tabs, toolbar, quick lookup,
	/// messages, the form's fields and the grid.
	/// </summary>
	public class Window
	{
		/// <summary>
		/// Because form.submit() does not raise the submit event, onsubmit="return false" blocks
		/// only ordinary submission, and every post goes through ZZPost. RefreshData posts DEFAULT
		/// with the current view status only when the field's value differs from the value it was
		/// rendered with.
		/// </summary>
		private const string SCRIPT = @"<script>
function ZZPost(args, status, opts) {
	var f = document.forms[0];
	f.ZZEventArgs.value = args;
	f.ZZEventStatus.value = status;
	if (opts !== undefined) f.ZZEventOpts.value = opts;
	f.submit();
}
function RefreshData(code, mode, field) {
	var e = document.forms[0].elements[field];
	if (e.value != e.defaultValue) ZZPost('DEFAULT', document.forms[0].ZZVIEW_STATUS_CODE.value);
}
</script><style>
body { font-family: sans-serif; font-size: 14px; } th { text-align: left; font-weight: normal; color: #444; }
.tabs span { padding: 4px 12px; border: 1px solid #999; } .tabs .active { background: #def; }
.exceptions { color: #b00; } .must { color: #b00; } .xauth { color: #666; }
.grid { border-collapse: collapse; } .grid td, .grid th { border: 1px solid #ccc; padding: 2px 6px; }
.grid tr[onclick] { cursor: pointer; } .grid .current { background: #ffd; }
</style>";
		/// <summary>
		/// _Panels and _BTNS start empty, so OnInit and Render work without AddPanels or
		/// AddToolBar. The lookup, form and grid stay null and are skipped.
		/// </summary>
		private WebPanels _Panels = new WebPanels();
		private WebLookup _Lookup;
		private XForm _XForm;
		private WebCellsPanel _WxfPanel;
		private WebBTNS _BTNS = new WebBTNS();

		public StreamContext Trans { get; set; }
		public string ZZLiveBlock { get; set; } = "";
		public string LOGON_LANG { get; set; } = "";
		public string DbName { get; set; } = "";
		public string UID_CODE { get; set; } = "";
		public string Template { get; set; } = "";
		public string VIEW_STATUS_CODE { get; set; } = "";
		public string VIEW_STAGEU_CODE { get; set; } = "";
		public XStatus WindowsStatus { get; set; } = new XStatus();
		public List<LogisticException> Exceptions { get; set; } = new List<LogisticException>();

		#region Parts
		public void AddPanels(WebPanels oPanels)
		{
			_Panels = oPanels;
		}
		public void AddLookUp(WebLookup oLookup)
		{
			_Lookup = oLookup;
		}
		public void AddWebForm(XForm oXForm)
		{
			_XForm = oXForm;
		}
		public void AddWxfPanel(WebCellsPanel oPanel)
		{
			_WxfPanel = oPanel;
		}
		public void AddToolBar(WebBTNS oBTNS)
		{
			_BTNS = oBTNS;
		}
		/// <summary>
		/// Loads the posted values of the panels, the quick lookup and the form's fields.
		/// </summary>
		public void OnInit(HttpContext objHttpContext)
		{
			HttpRequest oRequest = objHttpContext.Request;
			// A name is kept only when it starts with a tab code and a dot. With tab "P1", "P1.ID"
			// is kept and "P2.ID" is dropped. Null keys are filtered out before StartsWith is
			// called.
			foreach (string cName in oRequest.QueryString.AllKeys.Concat(oRequest.Form.AllKeys).Where(n => n != null))
				if (_Panels.Tabs.Any(t => cName.StartsWith(t.Key + ".")))
					_Panels.Values[cName] = oRequest[cName];
			if (_Lookup != null)
			{
				// The ?? keeps the caller's value when the request does not carry the field, for
				// example on the first visit.
				_Lookup.Text = oRequest[WebLookup.NAME] ?? _Lookup.Text;
				_Lookup.XWebOption.Text = oRequest[_Lookup.XWebOption.Name] ?? _Lookup.XWebOption.Text;
			}
			if (_XForm != null)
				foreach (AComponent oComponent in _XForm.Components)
					oComponent.Text = oRequest[oComponent.Name] ?? oComponent.Text;
		}
		#endregion

		#region Render
		public void Render(HtmlTextWriter w)
		{
			// An empty status is treated as VIEW for the buttons, the lookup and the form.
			string cVIEW_STATUS_CODE = VIEW_STATUS_CODE == "" ? "VIEW" : VIEW_STATUS_CODE;
			ZZCaptions oCaptions = new ZZCaptions();
			oCaptions.DbName = DbName;
			// Captions are reloaded from the database on every Render and shared by the toolbar,
			// lookup, exceptions and grid.
			oCaptions.LoadCaption();
			w.Write("<!DOCTYPE html><html><head><meta charset=\"utf-8\"><title>{0}</title>{1}</head><body>", AComponent.Encode(UID_CODE), SCRIPT);
			w.Write("<form method=\"post\" action=\"{0}.aspx\" onsubmit=\"return false\">", AComponent.Encode(UID_CODE));
			// IsPostBack is set before the hidden inputs are written, so the next request posts
			// "1".
			WindowsStatus["IsPostBack"] = "1";
			// State values are written before panel values, and the same key in both would be
			// written twice.
			foreach (KeyValuePair<string, string> oValue in WindowsStatus.Values.Concat(_Panels.Values))
				w.Write("<input type=\"hidden\" name=\"{0}\" value=\"{1}\">", AComponent.Encode(oValue.Key), AComponent.Encode(oValue.Value));
			w.Write("<div class=\"tabs\">");
			foreach (KeyValuePair<string, string> oTab in _Panels.Tabs)
				w.Write(oTab.Key == UID_CODE ? "<span class=\"active\" onclick=\"ZZPost('RETRIEVE:ACTIVETAB','VIEW')\">{0}</span>" : "<span>{0}</span>", AComponent.Encode(oTab.Value));
			w.Write("</div><p class=\"toolbar\">");
			// A button is shown only when its comma-separated VIEW_STATUS_CODE contains the
			// current status. For example, "VIEW,EDIT" shows the button in both.
			foreach (VContexts oButton in _BTNS.Buttons.Where(b => b["VIEW_STATUS_CODE"].Split(',').Contains(cVIEW_STATUS_CODE)))
				w.Write("<button type=\"button\" id=\"btn_{0}\" onclick=\"ZZPost('{1}','{2}')\">{3}</button> ", AComponent.Encode(oButton["BTN_CODE"]),
					AComponent.Encode(oButton["EVENT_ARGS"]), AComponent.Encode(oButton["EVENT_STATUS"]), AComponent.Encode(oCaptions.Caption(UID_CODE, oButton["LABEL_ID"])));
			w.Write("</p>");
			// The quick lookup is offered only in VIEW status.
			if (_Lookup != null && cVIEW_STATUS_CODE == "VIEW")
			{
				w.Write("<p class=\"lookup\">");
				_Lookup.XWebOption.Render(w);
				w.Write(" <input type=\"text\" name=\"{0}\" value=\"{1}\"> <button type=\"button\" onclick=\"ZZPost('RETRIEVE:LOOKUP','VIEW')\">{2}</button></p>",
					WebLookup.NAME, AComponent.Encode(_Lookup.Text), AComponent.Encode(oCaptions.Caption(UID_CODE, "btn_FIND")));
			}
			w.Write("<ul class=\"exceptions\">");
			foreach (LogisticException oException in Exceptions)
			{
				string cCaption = oCaptions.Caption(UID_CODE, oException.Logistic);
				w.Write("<li>{0} {1}{2} {3}</li>", AComponent.Encode(oException.Name), AComponent.Encode(oException.Logistic),
					cCaption == oException.Logistic ? "" : ": " + AComponent.Encode(cCaption), AComponent.Encode(oException.Refx));
			}
			w.Write("</ul>");
			if (_XForm != null)
				_XForm.Render(w, cVIEW_STATUS_CODE);
			if (_WxfPanel != null)
				_WxfPanel.Render(w, oCaptions);
			w.Write("</form></body></html>");
		}
		#endregion
	}
}
