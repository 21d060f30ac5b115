/*
 * Drives the UID08028BUI handler end to end with no web server: each request is built from a query
 * string, rendered into a StringWriter and returned as HTML. Post scrapes the last page's fields,
 * sets the event and its status, applies the changes and sends everything back, so each test
 * chains page to page like a browser. The constructor reloads the seed before every test, and the
 * asserted line keys, row counts and messages depend on that seed.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using Ixlelin.Framework.Util;
using Xunit;

namespace Ixlelin.UserPanel.Tests
{
	/// <summary>
	/// The jobs of the page, each a request to UID08028BUI as the web host makes it, with the
	/// values the rendered form posts back.
	/// </summary>
	public class WebTests
	{
		/// <summary>
		/// Opens work order WO2026120001 as the LB-ADMIN live block; its seeded lines are
		/// WO20261200010001 to WO20261200010003.
		/// </summary>
		private const string OPEN = "ZZLiveBlock=LB-ADMIN&UID08028A.XWO_NO=WO2026120001";

		/// <summary>
		/// xUnit builds a new instance for each test, so a line added or deleted in one test is
		/// gone before the next.
		/// </summary>
		public WebTests()
		{
			Db.Reset();
		}

		private static string Request(string cQuery)
		{
			StringWriter oWriter = new StringWriter();
			// The response writes into oWriter, so the returned string is the whole rendered page.
			HttpContext oContext = new HttpContext(new HttpRequest("", "http://127.0.0.1/UID08028B.aspx", cQuery), new HttpResponse(oWriter));
			new UID08028BUI().ProcessRequest(oContext);
			return oWriter.ToString();
		}
		/// <summary>
		/// Posts the page's form back as a button would: the event, its status and the fields
		/// changed.
		/// </summary>
		private static string Post(string cPage, string cEventArgs, string cEventStatus, params string[] oChanges)
		{
			Dictionary<string, string> oForm = new Dictionary<string, string>();
			// Only one branch of the alternation matches, filling groups 1-2 for an input or
			// groups 3-4 for a textarea, so joining each pair yields whichever matched. Inputs
			// must list name before value, and checkboxes and selects are not carried back.
			foreach (Match m in Regex.Matches(cPage, "<input type=\"(?:hidden|text)\" name=\"([^\"]*)\" value=\"([^\"]*)\"|<textarea name=\"([^\"]*)\"[^>]*>([^<]*)<"))
				oForm[HttpUtility.HtmlDecode(m.Groups[1].Value + m.Groups[3].Value)] = HttpUtility.HtmlDecode(m.Groups[2].Value + m.Groups[4].Value);
			// These are set after scraping so they win over any same-named field on the page.
			oForm["ZZEventArgs"] = cEventArgs;
			oForm["ZZEventStatus"] = cEventStatus;
			// oChanges is read as name, value pairs, so its length must be even;
			// ("Txt_Quick_Data", "test run") sets one field.
			for (int i = 0; i < oChanges.Length; i += 2)
				oForm[oChanges[i]] = oChanges[i + 1];
			// Only values are URL-encoded; field names go in as they stand.
			return Request(string.Join("&", oForm.Select(f => f.Key + "=" + HttpUtility.UrlEncode(f.Value))));
		}
		private static string Field(string cPage, string cName)
		{
			// cName goes into the pattern as it stands. Null means no field with that name and
			// value pair was rendered.
			Match m = Regex.Match(cPage, "name=\"" + cName + "\" value=\"([^\"]*)\"");
			return m.Success ? HttpUtility.HtmlDecode(m.Groups[1].Value) : null;
		}
		private static string Line(string cPage)
		{
			return Field(cPage, "Txt_WORDTLM_WO_DT");
		}
		private static int Rows(string cPage)
		{
			// Each grid row's onclick posts RETRIEVE:PICKUP, so this counts the rows shown.
			return Regex.Matches(cPage, "RETRIEVE:PICKUP").Count;
		}

		[Fact]
		public void Open_ShowsTheFormToolbarLookupGridAndFirstLine()
		{
			string cPage = Request(OPEN);
			Assert.Equal("WO20261200010001", Line(cPage));
			Assert.Contains("Work order no.", cPage);
			Assert.Contains("id=\"btn_NEXT\"", cPage);
			Assert.DoesNotContain("id=\"btn_SAVE_A\"", cPage);
			Assert.Contains("name=\"Txt_Quick_Data\"", cPage);
			Assert.Equal(3, Rows(cPage));
			// The current row's click sends its key Base64-encoded, the same form
			// Pickup_ShowsTheRowClicked posts in ZZEventOpts.
			Assert.Contains("class=\"current\" onclick=\"ZZPost('RETRIEVE:PICKUP','VIEW','" + ZZGeneral.Base64Encoder("WO_DT=WO20261200010001"), cPage);
			Assert.Contains("Water pump", cPage);
		}

		[Fact]
		public void Browse_MovesThroughTheLinesAndStopsAtTheEnds()
		{
			string cPage = Post(Request(OPEN), "RETRIEVE:NEXT", "VIEW");
			Assert.Equal("WO20261200010002", Line(cPage));
			cPage = Post(cPage, "RETRIEVE:LAST", "VIEW");
			Assert.Equal("WO20261200010003", Line(cPage));
			// NEXT from the last line reports DataEOF and stays on that line.
			cPage = Post(cPage, "RETRIEVE:NEXT", "VIEW");
			Assert.Contains("DataEOF", cPage);
			Assert.Equal("WO20261200010003", Line(cPage));
			cPage = Post(cPage, "RETRIEVE:FIRST", "VIEW");
			// PREV from the first line reports that it is the first line.
			cPage = Post(cPage, "RETRIEVE:PREV", "VIEW");
			Assert.Contains("This is the first line", cPage);
			Assert.Equal("WO20261200010001", Line(cPage));
			// PREV moves from the posted line key, not from the one shown: with 0003 posted it
			// lands on 0002.
			Assert.Equal("WO20261200010002", Line(Post(cPage, "RETRIEVE:PREV", "VIEW", "Txt_WORDTLM_WO_DT", "WO20261200010003")));
			// A work order with no lines reports it, even when the event comes straight in the
			// query.
			Assert.Contains("There are no lines", Request("ZZLiveBlock=LB-ADMIN&UID08028A.XWO_NO=WO2026129999&ZZEventArgs=RETRIEVE:FIRST"));
		}

		[Fact]
		public void Lookup_ByAnyColumnOrOneColumn_AndBackAfterActiveTab()
		{
			string cPage = Post(Request(OPEN), "RETRIEVE:LOOKUP", "VIEW", "Txt_Quick_Data", "test run");
			Assert.Equal("WO20261200010003", Line(cPage));
			Assert.Equal(1, Rows(cPage));
			// ACTIVETAB posts an empty lookup box, yet the page shows the last lookup text again.
			cPage = Post(cPage, "RETRIEVE:ACTIVETAB", "VIEW", "Txt_Quick_Data", "");
			Assert.Equal("test run", Field(cPage, "Txt_Quick_Data"));
			// Without a chosen column the lookup searches the line key, and so does the next one.
			cPage = Post(cPage, "RETRIEVE:LOOKUP", "VIEW", "Txt_Quick_Field", "", "Txt_Quick_Data", "WO20261200010002");
			cPage = Post(cPage, "RETRIEVE:ACTIVETAB", "VIEW", "Txt_Quick_Data", "");
			Assert.Equal("WO20261200010003", Line(Post(cPage, "RETRIEVE:LOOKUP", "VIEW", "Txt_Quick_Data", "0003")));
			Db.Run("UPDATE ZZSETTING SET SETTING_VALUE = 'NO' WHERE SETTING_NAME = 'ZZLOOKUP_ANY_COLUMN'");
			cPage = Request(OPEN);
			Assert.Contains("<select name=\"Txt_Quick_Field\">", cPage);
			cPage = Post(cPage, "RETRIEVE:LOOKUP", "VIEW", "Txt_Quick_Data", "SEAL", "Txt_Quick_Field", "WORDTLM.ITEM_NO");
			Assert.Equal("WO20261200010002", Line(cPage));
			Assert.Equal(1, Rows(cPage));
		}

		[Fact]
		public void Pickup_ShowsTheRowClicked()
		{
			// ZZEventOpts carries the row's Base64 key, as the grid's onclick does.
			string cPage = Post(Request(OPEN), "RETRIEVE:PICKUP", "VIEW", "ZZEventOpts", ZZGeneral.Base64Encoder("WO_DT=WO20261200010003"));
			Assert.Equal("WO20261200010003", Line(cPage));
			Assert.Equal("OIL-15W", Field(cPage, "Txt_WORDTLM_ITEM_NO"));
		}

		[Fact]
		public void Add_DefaultsThenSavesOrReportsMissingValues()
		{
			// DEFAULT in ADDNEW with both fields blanked fills in PUMP-100 and 1.
			string cPage = Post(Request(OPEN), "DEFAULT", "ADDNEW", "Txt_VARIABLE_ASSM_NO", "", "Txt_WORDTLM_WO_REQ_QTY", "");
			Assert.Equal(new[] { "ADDNEW", "PUMP-100", "1" }, new[] { Field(cPage, "ZZVIEW_STATUS_CODE"), Field(cPage, "Txt_VARIABLE_ASSM_NO"), Field(cPage, "Txt_WORDTLM_WO_REQ_QTY") });
			Assert.Contains("onblur=\"RefreshData(", cPage);
			Assert.Contains("id=\"btn_SAVE_A\"", cPage);
			// A field's blur posts DEFAULT with the view status it is in.
			cPage = Post(cPage, "DEFAULT", "ADDNEW", "Txt_WORDTLM_ITEM_NO", "", "Txt_WORDTLM_WO_DT_RMKS", "typed");
			// Saving without ITEM_NO fails with DataMiss, stays in ADDNEW and keeps the typed
			// remark in its textarea.
			cPage = Post(cPage, "ADDNEW", "VIEW");
			Assert.Contains("ITEM_NO DataMiss", cPage);
			Assert.Equal(new[] { "ADDNEW", "typed" }, new[] { Field(cPage, "ZZVIEW_STATUS_CODE"), Regex.Match(cPage, "Txt_WORDTLM_WO_DT_RMKS\"[^>]*>([^<]*)<").Groups[1].Value });
			cPage = Post(cPage, "ADDNEW", "VIEW", "Txt_WORDTLM_ITEM_NO", "FLT-AIR");
			Assert.Equal(new[] { "VIEW", "WO20261200010004", "4", "Air filter" },
				new[] { Field(cPage, "ZZVIEW_STATUS_CODE"), Line(cPage), Field(cPage, "Txt_WORDTLM_SERIAL_NO"), Field(cPage, "Txt_VARIABLE_ITEM_NAME01") });
			Assert.Equal("typed", Db.Value("SELECT WO_DT_RMKS FROM WORDTLM WHERE WO_DT = 'WO20261200010004'"));
		}

		[Fact]
		public void Edit_SavesTheChange()
		{
			// RETRIEVE: with no action and UPDATE status puts the form into edit mode.
			string cPage = Post(Request(OPEN), "RETRIEVE:", "UPDATE");
			Assert.Equal("UPDATE", Field(cPage, "ZZVIEW_STATUS_CODE"));
			Assert.Contains("id=\"btn_SAVE_U\"", cPage);
			cPage = Post(cPage, "UPDATE", "VIEW", "Txt_WORDTLM_WO_REQ_QTY", "6.5");
			Assert.Equal(new[] { "VIEW", "6.5" }, new[] { Field(cPage, "ZZVIEW_STATUS_CODE"), Field(cPage, "Txt_WORDTLM_WO_REQ_QTY") });
			// The stored quantity comes back as a decimal, so it is compared with 6.5M.
			Assert.Equal(6.5M, Db.Value("SELECT WO_REQ_QTY FROM WORDTLM WHERE WO_DT = 'WO20261200010001'"));
		}

		[Fact]
		public void Delete_RemovesTheLineAndShowsTheNext()
		{
			string cPage = Post(Post(Request(OPEN), "RETRIEVE:NEXT", "VIEW"), "DELETE", "VIEW");
			Assert.Equal("WO20261200010003", Line(cPage));
			Assert.Equal(2, Rows(cPage));
			Assert.Null(Db.Value("SELECT 1 FROM WORDTLM WHERE WO_DT = 'WO20261200010002'"));
		}

		[Fact]
		public void UserDefinedEvent_KeepsTheLine()
		{
			// An event outside the standard set leaves the line shown and renders no list items.
			string cPage = Post(Request(OPEN), "PRINT:LABEL", "VIEW");
			Assert.Equal("WO20261200010001", Line(cPage));
			Assert.Empty(Regex.Matches(cPage, "<li>"));
		}

		[Fact]
		public void Rights_LimitWhatTheUserSeesAndDoes()
		{
			// An unknown live block is refused outright. LB-GUEST sees the form without the
			// security-code field and is refused ADDNEW.
			Assert.Contains("NotAccessRight", Request("ZZLiveBlock=NONE&UID08028A.XWO_NO=WO2026120001"));
			Assert.Contains("Txt_WORDTLM_USECURITY_CODE1", Request(OPEN));
			string cPage = Request("ZZLiveBlock=LB-GUEST&UID08028A.XWO_NO=WO2026120001");
			Assert.DoesNotContain("Txt_WORDTLM_USECURITY_CODE1", cPage);
			Assert.Contains("NotAddnewRight", Post(cPage, "ADDNEW", "VIEW"));
		}

		[Fact]
		public void CustomFieldsAndPickLists_AreOnTheForm()
		{
			// A ZZCDF row for UID08028B shows as Txt_CDF_ plus its code, labelled with CDF_NAME01.
			Db.Run("INSERT INTO ZZCDF (UID_CODE, CDF_CODE, CDF_NAME01, ORDINAL) VALUES ('UID08028B', 'COLOR', 'Colour', 118500)");
			string cPage = Post(Request(OPEN), "DEFAULT", "ADDNEW");
			Assert.Contains("name=\"Txt_CDF_COLOR\"", cPage);
			Assert.Contains("Colour", cPage);
			// CDF_TP_CODE L renders the custom field as a checkbox.
			Db.Run("INSERT INTO ZZCDF (UID_CODE, CDF_CODE, CDF_TP_CODE, ORDINAL) VALUES ('UID08028B', 'DONE', 'L', 118600)");
			Assert.Contains("<input type=\"checkbox\" name=\"Txt_CDF_DONE\"", Post(Request(OPEN), "DEFAULT", "ADDNEW"));
			// The item pick list is a datalist named after its field; in this seed its first
			// option is BRG-6205 and its last is H03.
			Assert.Contains("<datalist id=\"Txt_WORDTLM_ITEM_NO_List\"><option value=\"BRG-6205\">", cPage);
			Assert.Contains("<option value=\"H03\"></datalist>", cPage);
		}
	}
}
