/*
 * Builds and renders a web form that edits one detail record, showing its fields, custom-defined
 * fields, a grid of matching rows, toolbars and a quick lookup. OnInit must run first: it reads
 * request status, creates the shared StreamContext (Trans), loads panels and captions, configures
 * every field control, adds them to an XForm and wires the form, lookup and grid panel into a
 * Window. setValue copies control text into the entity, and getValue copies the entity back into
 * the controls and into panel slots. Render builds the toolbar, filters the grid by work-order
 * number and lookup text, writes view codes back to the status data, and renders the Window.
 */
using System;
using System.IO;
using System.Web;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using Dot.StreamObject;
using Ixlelin.Framework;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.Util;
using Ixlelin.Framework.UI;
using Ixlelin.Sys;
using Ixlelin.Entity;

namespace Ixlelin.UserPanel
{
	public class UID08028BV
	{
		/// <summary>
		/// Passed as the source tag to ZZTrace in OnInit and Render.
		/// </summary>
		private const string ZFILE_NAME = "UID08028BV";
		/// <summary>
		/// Handed to the grid panel as its ZZMUKI_EDITION in OnInit.
		/// </summary>
		private const string IXLELIN_EDITION = "MIN";

		#region Declare XForm
		/// <summary>
		/// Stays null until OnInit creates it, so the form exists only after OnInit.
		/// </summary>
		private XForm oXForm = null;
		/// <summary>
		/// Created in OnInit from DbName and shared with the converter, permission checker, panels,
		/// window, lookup, form helpers and toolbar builders; methods that use it must run after
		/// OnInit.
		/// </summary>
		private StreamContext Trans;
		#endregion
		#region To Render
		/// <summary>
		/// This initial instance is replaced in OnInit by the panels from dbTab, so values written
		/// to it before OnInit are lost.
		/// </summary>
		private WebPanels objWebPanels = new WebPanels();
		private XEventArgs objXEventArgs = new XEventArgs();
		/// <summary>
		/// Decides in OnInit whether the security and audit captions are added to the form.
		/// </summary>
		private ZZDocsPermission _DocsPermission = new ZZDocsPermission();
		#endregion
		#region To Document Information
		/// <summary>
		/// Keyed status values loaded from the HTTP context in OnInit; setValue reads "IsPostBack"
		/// from it, and Render writes the view codes back and hands the whole set to the Window.
		/// </summary>
		private XStatus _STATUS_DATA = new XStatus();
		/// <summary>
		/// Its Text is the lookup value exposed through ZZLookup; Render filters the grid with it
		/// only when an option is also chosen.
		/// </summary>
		private WebLookup _WebLookup = new WebLookup();
		/// <summary>
		/// Holds the searchable column choices built in OnInit; its Text, exposed through
		/// ZZWebOption, names the chosen column or column list.
		/// </summary>
		private WebOption _WebOption = new WebOption();
		#endregion
		#region To Rendering ToolBar
		private Window oWindow = new Window();
		private WebBTNS objWebBTNS = new WebBTNS();
		#endregion
		#region To Setting XForm
		private WebCellsPanel _WebCellsPanel = new WebCellsPanel();
		#endregion
		/// <summary>
		/// These captions are added to the form only when the user has the SECURITY_CODE access
		/// right, but getValue sets their text in every case.
		/// </summary>
		private WebCaption objWORDTLM_USECURITY_CODE1 = new WebCaption();
		private WebCaption objWORDTLM_USECURITY_CODE2 = new WebCaption();
		private WebCaption objWORDTLM_USECURITY_CODE3 = new WebCaption();
		private WebCaption objWORDTLM_USECURITY_CODE4 = new WebCaption();
		private WebCaption objWORDTLM_USECURITY_CODE5 = new WebCaption();
		private WebCaption objWORDTLM_USECURITY_CODE6 = new WebCaption();
		private WebCaption objWORDTLM_UZADD_DATE = new WebCaption();
		private WebCaption objWORDTLM_UZADD_USER = new WebCaption();
		private WebCaption objWORDTLM_UZCHG_DATE = new WebCaption();
		private WebCaption objWORDTLM_UZCHG_USER = new WebCaption();
		private WebCaption objWORDTLM_USECURITY_RIGHT = new WebCaption();
		/// <summary>
		/// Its text comes from ZZVIEW_STAGEU_CODE in Render, not from the entity.
		/// </summary>
		private WebCaption objWORDTLM_USTAGE_CODE = new WebCaption();
		/// <summary>
		/// Hidden box added to the form whatever the user's rights are, with Index 102002 so it
		/// lies between WO_NO (102000) and WO_DT (103000).
		/// </summary>
		private WebHideBox objDATA_VFS_UXDIR_CODE = new WebHideBox();
		/// <summary>
		/// Always added, outside the permission check, and its text is set to UID_CODE.
		/// </summary>
		private WebCaption objWORDTLM_XUID_CODE = new WebCaption();
		/// <summary>
		/// Passed to the Window in Render just before it renders.
		/// </summary>
		public System.Collections.Generic.List<LogisticException> Exceptions = new System.Collections.Generic.List<LogisticException>() ;
		/// <summary>
		/// Gathers the controls made for custom-defined fields, in the order ZZCDF returns them.
		/// </summary>
		private List<AComponent> _ZZCDFElect = new List<AComponent>();
		private string _ATVT_CODE = "";
		/// <summary>
		/// OnInit sets this again to the same value before using it.
		/// </summary>
		private string UID_CODE = "UID08028B";
		#region Member Varible
		private string _DbName = "";
		/// <summary>
		/// Exposed through DATA_STATUS_CODE; the toolbar builders in Render read the entity's
		/// DATA_STATUS_CODE instead.
		/// </summary>
		private string _DATA_STATUS_CODE = "NONE";
		private string _LOGON_LANG = "";
		private string _ZZLiveBlock = "";
		private string _ZZEventOpts = "";
		private string _ZZVIEW_STATUS_CODE = "";
		private string _ZZVIEW_STAGEU_CODE = "";
		private string _ZZEventStatus = "";
		private string _ZZEventStage = "";
		private string _ZZEventArgs = "";
		private string _ZZLOGON_ID = "";
		/// <summary>
		/// Given ZZLiveBlock and Trans in OnInit; every conversion in setValue and getValue goes
		/// through it.
		/// </summary>
		private XConvert _Convert = new XConvert();
		/// <summary>
		/// Replaced in OnInit by a new instance bound to DbName before captions are loaded.
		/// </summary>
		private ZZCaptions _Captions = new ZZCaptions();
		/// <summary>
		/// The record that setValue fills and getValue reads; the Entity property can swap it.
		/// </summary>
		private UID08028BE _UID08028BEntity = new UID08028BE();
		#endregion

		#region Declare WebComponents
		/// <summary>
		/// Each control below maps to the entity property of the same suffix; the Brw browsers are
		/// attached in OnInit to the text boxes that offer a pick list.
		/// </summary>
		private WebTextBox	objWORDTLM_WO_NO = new WebTextBox();
		private WebBrowser	objWORDTLM_WO_NOBrw = new WebBrowser();
		private WebTextBox	objWORDTLM_WO_DT = new WebTextBox();
		private WebDigitBox	objWORDTLM_SERIAL_NO = new WebDigitBox();
		private WebTextBox	objVARIABLE_ASSM_NO = new WebTextBox();
		private WebBrowser	objVARIABLE_ASSM_NOBrw = new WebBrowser();
		private WebTextBox	objVARIABLE_ASSM_NAME01 = new WebTextBox();
		private WebTextBox	objVARIABLE_ASSM_UOM = new WebTextBox();
		private WebTextBox	objVARIABLE_ASSM_NAME02 = new WebTextBox();
		private WebFloatBox	objVARIABLE_ASSM_REQ_QTY = new WebFloatBox();
		private WebDateBox	objVARIABLE_ASSM_REQ_DATE = new WebDateBox();
		private WebTextBox	objWORDTLM_ITEM_NO = new WebTextBox();
		private WebBrowser	objWORDTLM_ITEM_NOBrw = new WebBrowser();
		private WebTextBox	objVARIABLE_ITEM_NAME01 = new WebTextBox();
		private WebTextBox	objVARIABLE_UOM_CODE = new WebTextBox();
		private WebTextBox	objVARIABLE_ITEM_NAME02 = new WebTextBox();
		private WebFloatBox	objWORDTLM_WO_REQ_QTY = new WebFloatBox();
		private WebDateBox	objWORDTLM_WO_REQ_DATE = new WebDateBox();
		private WebTextBox	objWORDTLM_HAND_CODE = new WebTextBox();
		private WebBrowser	objWORDTLM_HAND_CODEBrw = new WebBrowser();
		private WebMemoBox	objWORDTLM_WO_DT_RMKS = new WebMemoBox();
		#endregion
		#region Procedure
		/// <summary>
		/// Does no setup; all wiring happens in OnInit, which needs the HTTP context.
		/// </summary>
		public UID08028BV()
		{
		}
		#region setValue
		/// <summary>
		/// Copies each control's text into the entity, using the XConvert method that matches the
		/// field's type (int, decimal, DateTime or string), so it should run after the controls
		/// hold the posted values.
		/// </summary>
		public void setValue()
		{
			_UID08028BEntity.WO_NO = _Convert.ToString(objWORDTLM_WO_NO.Text);
			_UID08028BEntity.WO_DT = _Convert.ToString(objWORDTLM_WO_DT.Text);
			// On a request whose IsPostBack status is empty, a non-empty "lnk_WORDTLM_WO_DT"
			// request value overrides the hidden WO_DT box; for example, with that parameter set
			// to X, the entity's WO_DT becomes X whatever the box held.
			if (_STATUS_DATA["IsPostBack"] == "")
			{
				if (ZZGeneral.XRequest("lnk_WORDTLM_WO_DT") != "")
				{
					_UID08028BEntity.WO_DT = ZZGeneral.XRequest("lnk_WORDTLM_WO_DT");
				}
			}
			// SERIAL_NO goes through ToInt to match its digit box, and the quantities go through
			// ToDecimal to match their float boxes.
			_UID08028BEntity.SERIAL_NO = _Convert.ToInt(objWORDTLM_SERIAL_NO.Text);
			_UID08028BEntity.ASSM_NO = _Convert.ToString(objVARIABLE_ASSM_NO.Text);
			_UID08028BEntity.ASSM_NAME01 = _Convert.ToString(objVARIABLE_ASSM_NAME01.Text);
			_UID08028BEntity.ASSM_UOM = _Convert.ToString(objVARIABLE_ASSM_UOM.Text);
			_UID08028BEntity.ASSM_NAME02 = _Convert.ToString(objVARIABLE_ASSM_NAME02.Text);
			_UID08028BEntity.ASSM_REQ_QTY = _Convert.ToDecimal(objVARIABLE_ASSM_REQ_QTY.Text);
			// The date boxes go through ToDateTime, and getValue turns them back into text with
			// ToString.
			_UID08028BEntity.ASSM_REQ_DATE = _Convert.ToDateTime(objVARIABLE_ASSM_REQ_DATE.Text);
			_UID08028BEntity.ITEM_NO = _Convert.ToString(objWORDTLM_ITEM_NO.Text);
			_UID08028BEntity.ITEM_NAME01 = _Convert.ToString(objVARIABLE_ITEM_NAME01.Text);
			_UID08028BEntity.UOM_CODE = _Convert.ToString(objVARIABLE_UOM_CODE.Text);
			_UID08028BEntity.ITEM_NAME02 = _Convert.ToString(objVARIABLE_ITEM_NAME02.Text);
			_UID08028BEntity.WO_REQ_QTY = _Convert.ToDecimal(objWORDTLM_WO_REQ_QTY.Text);
			_UID08028BEntity.WO_REQ_DATE = _Convert.ToDateTime(objWORDTLM_WO_REQ_DATE.Text);
			_UID08028BEntity.HAND_CODE = _Convert.ToString(objWORDTLM_HAND_CODE.Text);
			_UID08028BEntity.WO_DT_RMKS = _Convert.ToString(objWORDTLM_WO_DT_RMKS.Text);
		}
		#endregion
		#region getValue
		/// <summary>
		/// Reverse of setValue: turns each entity value into text for its control, and also
		/// publishes WO_NO and WO_DT into panel slots; call it after OnInit so the slots land in
		/// the panels the Window renders.
		/// </summary>
		public void getValue()
		{
			// These go to the "UID08028B" panel under the keys XWO_NO and XWO_DT.
			objWebPanels["UID08028B", "XWO_NO"] = _Convert.ToString(_UID08028BEntity.WO_NO);
			objWebPanels["UID08028B", "XWO_DT"] = _Convert.ToString(_UID08028BEntity.WO_DT);
			objWORDTLM_WO_NO.Text = _Convert.ToString(_UID08028BEntity.WO_NO);
			objWORDTLM_WO_DT.Text = _Convert.ToString(_UID08028BEntity.WO_DT);
			objWORDTLM_SERIAL_NO.Text = _Convert.ToString(_UID08028BEntity.SERIAL_NO);
			objVARIABLE_ASSM_NO.Text = _Convert.ToString(_UID08028BEntity.ASSM_NO);
			objVARIABLE_ASSM_NAME01.Text = _Convert.ToString(_UID08028BEntity.ASSM_NAME01);
			objVARIABLE_ASSM_UOM.Text = _Convert.ToString(_UID08028BEntity.ASSM_UOM);
			objVARIABLE_ASSM_NAME02.Text = _Convert.ToString(_UID08028BEntity.ASSM_NAME02);
			objVARIABLE_ASSM_REQ_QTY.Text = _Convert.ToString(_UID08028BEntity.ASSM_REQ_QTY);
			objVARIABLE_ASSM_REQ_DATE.Text = _Convert.ToString(_UID08028BEntity.ASSM_REQ_DATE);
			objWORDTLM_ITEM_NO.Text = _Convert.ToString(_UID08028BEntity.ITEM_NO);
			objVARIABLE_ITEM_NAME01.Text = _Convert.ToString(_UID08028BEntity.ITEM_NAME01);
			objVARIABLE_UOM_CODE.Text = _Convert.ToString(_UID08028BEntity.UOM_CODE);
			objVARIABLE_ITEM_NAME02.Text = _Convert.ToString(_UID08028BEntity.ITEM_NAME02);
			objWORDTLM_WO_REQ_QTY.Text = _Convert.ToString(_UID08028BEntity.WO_REQ_QTY);
			objWORDTLM_WO_REQ_DATE.Text = _Convert.ToString(_UID08028BEntity.WO_REQ_DATE);
			objWORDTLM_HAND_CODE.Text = _Convert.ToString(_UID08028BEntity.HAND_CODE);
			objWORDTLM_WO_DT_RMKS.Text = _Convert.ToString(_UID08028BEntity.WO_DT_RMKS);
			// The security and audit values are assigned without the converter; only
			// USECURITY_RIGHT is turned into a string with ToString.
			objWORDTLM_USECURITY_CODE1.Text = _UID08028BEntity.USECURITY_CODE1;
			objWORDTLM_USECURITY_CODE2.Text = _UID08028BEntity.USECURITY_CODE2;
			objWORDTLM_USECURITY_CODE3.Text = _UID08028BEntity.USECURITY_CODE3;
			objWORDTLM_USECURITY_CODE4.Text = _UID08028BEntity.USECURITY_CODE4;
			objWORDTLM_USECURITY_CODE5.Text = _UID08028BEntity.USECURITY_CODE5;
			objWORDTLM_USECURITY_CODE6.Text = _UID08028BEntity.USECURITY_CODE6;
			objWORDTLM_USECURITY_RIGHT.Text = _UID08028BEntity.USECURITY_RIGHT.ToString();
			objWORDTLM_UZADD_DATE.Text = _UID08028BEntity.UZADD_DATE;
			objWORDTLM_UZADD_USER.Text = _UID08028BEntity.UZADD_USER;
			objWORDTLM_UZCHG_DATE.Text = _UID08028BEntity.UZCHG_DATE;
			objWORDTLM_UZCHG_USER.Text = _UID08028BEntity.UZCHG_USER;
		}
		#endregion
		#region OnInit
		/// <summary>
		/// Sets up everything the page needs, in dependency order: status values, Trans, logon
		/// data, converter, panels and window, captions, lookup, fixed fields, custom fields,
		/// permission-gated captions, dependencies and grid panel, and the window's own OnInit
		/// last.
		/// </summary>
		public void OnInit(HttpContext objHttpContext)
		{
			UID_CODE = "UID08028B";
			DbName = ZZGeneral.DbName();
			// Status must load from the HTTP context before the reads below take values from it.
			_STATUS_DATA.OnInit(objHttpContext);
			#region Event Status Data
			// Stores the screen and query codes in the status data that the Window later receives.
			_STATUS_DATA["ZZXUID_CODE"] = UID_CODE;
			_STATUS_DATA["ZZUSQL_CODE"] = "QID08028B";
			ZZEventOpts = _STATUS_DATA["ZZEventOpts"];
			ZZLiveBlock = _STATUS_DATA["ZZLiveBlock"];
			LOGON_LANG = _STATUS_DATA["LOGON_LANG"];
			ZZEventStatus = _STATUS_DATA["ZZEventStatus"];
			ZZEventStage = _STATUS_DATA["ZZEventStage"];
			ZZEventArgs = _STATUS_DATA["ZZEventArgs"];
			ZZVIEW_STATUS_CODE = _STATUS_DATA["ZZVIEW_STATUS_CODE"];
			ZZVIEW_STAGEU_CODE = _STATUS_DATA["ZZVIEW_STAGEU_CODE"];
			#endregion
			// Every helper that is given Trans below depends on this, so it must come before them.
			Trans = new StreamContext(DbName);
			ZZTrace.Debug(ZFILE_NAME,"...123456...---" + ZZLiveBlock);
			XLiveManagement cLoginStatus = XLiveManagement.getInstance();
			cLoginStatus.DbName = DbName;
			// The logon ID is used later for the SECURITY_CODE access check.
			ZZLOGON_ID = cLoginStatus[ZZLiveBlock].getValue("LOGON_ID");
			// Language comes from the status data first and falls back to the live-block session
			// value only when the status holds an empty string.
			if  (LOGON_LANG == "")
			{
				LOGON_LANG =  cLoginStatus[ZZLiveBlock].getValue("LOGON_LANG");
			}
			// The converter needs the live block and Trans before setValue or getValue can use it.
			_Convert.ZZLiveBlock = ZZLiveBlock;
			_Convert.Trans = Trans;
			_Captions = new ZZCaptions();
			_Captions.DbName = DbName;
			_DocsPermission.Trans = Trans;
			#region To Setting Web Panels
			// dbTab builds the panels for this screen code, and they replace the field's initial
			// WebPanels instance.
			dbTab cObjPanel = new dbTab();
			cObjPanel.UID_CODE = UID_CODE;
			cObjPanel.Trans = Trans;
			cObjPanel.Create();
			objWebPanels = cObjPanel.Panels;
			oWindow.AddPanels(objWebPanels);
			oWindow.Trans = Trans;
			oWindow.ZZLiveBlock = ZZLiveBlock;
			oWindow.LOGON_LANG = LOGON_LANG;
			#endregion
			#region Loading Caption
			// Reads the boolean ZZLOOKUP_ANY_COLUMN setting through Trans, passing "YES" as the
			// second argument.
			ZZSetting cZZSetting = new ZZSetting();
			cZZSetting.Trans = Trans;
			_Captions.LoadCaption();
			#endregion
			#region _WebOption
			_WebOption.Name		= "Txt_Quick_Field";
			_WebOption.STATUS_CODE		= "VIEW";
			_WebOption.VIEW_STATUS_CODE	= "VIEW";
			bool ZZLOOKUP_ANY_COLUMN = cZZSetting.getBoolean("ZZLOOKUP_ANY_COLUMN","YES");
			// When the setting is true, an all-columns choice is added first and the option's
			// STATUS_CODE and VIEW_STAGEU_CODE switch to HIDDEN.
			if (ZZLOOKUP_ANY_COLUMN)
			{
			_WebOption.Add("ZZLOOKUP_ANY_COLUMN",_Captions.Caption(UID_CODE,"lbl_ZZLOOKUP_ANY_COLUMN"));
			_WebOption.STATUS_CODE = "HIDDEN";
			_WebOption.VIEW_STAGEU_CODE = "HIDDEN";
			}
			// Option keys are table.column names, and Render passes the chosen key straight to the
			// grid's where clause, so these keys must match the grid query's columns.
			_WebOption.Add("WORDTLM.WO_NO",_Captions.Caption(UID_CODE,"lbl_WO_NO"));
			_WebOption.Add("WORDTLM.WO_DT",_Captions.Caption(UID_CODE,"lbl_WO_DT"));
			_WebOption.Add("WORDTLM.ITEM_NO",_Captions.Caption(UID_CODE,"lbl_ITEM_NO"));
			_WebOption.Add("WORDTLM.HAND_CODE",_Captions.Caption(UID_CODE,"lbl_HAND_CODE"));
			_WebOption.Add("WORDTLM.WO_DT_RMKS",_Captions.Caption(UID_CODE,"lbl_WO_DT_RMKS"));
			// The lookup gets the option list, Trans and DbName, then is added to the Window.
			_WebLookup.UGET_CODE = "QDD08028B";
			_WebLookup.Trans = Trans;
			_WebLookup.DbName = DbName;
			_WebLookup.XWebOption = _WebOption;
			oWindow.AddLookUp(_WebLookup);
			#endregion
			#region Load all ZZDocsPermission
			XOption cObjXOption = new XOption();
			cObjXOption.UID_CODE = UID_CODE;
			cObjXOption.Trans = Trans;
			#endregion
			#region To Create Object
			// Processed only after all form objects are added, with its Depends passed to the
			// form.
			XDepend cXDepend = new XDepend();
			cXDepend.UID_CODE = UID_CODE;
			cXDepend.Trans = Trans;
			ZZCDF cObjZZCDF = new ZZCDF();
			cObjZZCDF.UID_CODE = UID_CODE;
			cObjZZCDF.Trans	= Trans;
			// Each fixed field below is configured, then added with AddObject; Index grows in
			// steps of 1000 from 102000 to 118000.
			oXForm = new XForm();
			oXForm.UID_CODE = UID_CODE;
			oXForm.DbName		= DbName;
//	Column : WO_NO
			objWORDTLM_WO_NO.Name		= "Txt_WORDTLM_WO_NO";
			// Later assignments replace this empty value.
			objWORDTLM_WO_NO.OnBlurEvents		= "" ;
			objWORDTLM_WO_NO.Length		= 12	;
			objWORDTLM_WO_NO.Height		= 0;
			objWORDTLM_WO_NO.Decimal_Point		= 0;
			objWORDTLM_WO_NO.STATUS_CODE		= "";
			// WO_NO and ITEM_NO are the only text boxes marked compulsory; the required quantity
			// and date follow them.
			objWORDTLM_WO_NO.Compulsory	= true;
			objWORDTLM_WO_NO.Caption	= _Captions.Caption(UID_CODE,"lbl_WO_NO");
			objWORDTLM_WO_NO.COLSPAN	= 1;
			objWORDTLM_WO_NO.ROWSPAN	= 1;
			objWORDTLM_WO_NO.Index		= 102000;
			objWORDTLM_WO_NO.NEW_LINE	= true;
			objWORDTLM_WO_NO.NEW_CELL	= true;
			objWORDTLM_WO_NO.LINE_REVEAL	= false;
			oXForm.AddObject(objWORDTLM_WO_NO);
			// The browser is attached after AddObject, and the browser and the field share the
			// UGET_CODE BXD20130A.
			objWORDTLM_WO_NO.Browser = objWORDTLM_WO_NOBrw;
			objWORDTLM_WO_NOBrw.UGET_CODE = "BXD20130A";
			objWORDTLM_WO_NOBrw.Data_Viewer = "";
			objWORDTLM_WO_NOBrw.ACTIVE_FIELD = ".";
			objWORDTLM_WO_NO.OnBlurEvents = "RefreshData('BXD20130A','XREF','Txt_WORDTLM_WO_NO');";
			// This second assignment replaces the XREF call above, so on blur the field runs only
			// the VIEW refresh.
			objWORDTLM_WO_NO.OnBlurEvents = "RefreshData('BXD20130A','VIEW','Txt_WORDTLM_WO_NO');";
			objWORDTLM_WO_NO.UGET_CODE = "BXD20130A";

//	Column : WO_DT
			objWORDTLM_WO_DT.Name		= "Txt_WORDTLM_WO_DT";
			objWORDTLM_WO_DT.OnBlurEvents		= "" ;
			objWORDTLM_WO_DT.Length		= 16	;
			objWORDTLM_WO_DT.Height		= 0;
			objWORDTLM_WO_DT.Decimal_Point		= 0;
			// The only fixed field hidden this way; its value can come from the request link in
			// setValue.
			objWORDTLM_WO_DT.STATUS_CODE		= "HIDDEN";
			objWORDTLM_WO_DT.Compulsory	= false;
			objWORDTLM_WO_DT.Caption	= _Captions.Caption(UID_CODE,"lbl_WO_DT");
			objWORDTLM_WO_DT.COLSPAN	= 1;
			objWORDTLM_WO_DT.ROWSPAN	= 1;
			objWORDTLM_WO_DT.Index		= 103000;
			objWORDTLM_WO_DT.NEW_LINE	= true;
			objWORDTLM_WO_DT.NEW_CELL	= true;
			objWORDTLM_WO_DT.LINE_REVEAL	= false;
			oXForm.AddObject(objWORDTLM_WO_DT);

//	Column : SERIAL_NO
			objWORDTLM_SERIAL_NO.Name		= "Txt_WORDTLM_SERIAL_NO";
			objWORDTLM_SERIAL_NO.OnBlurEvents		= "" ;
			// A digit box five characters long, and NEW_LINE is false, unlike WO_NO and WO_DT
			// above.
			objWORDTLM_SERIAL_NO.Length		= 5	;
			objWORDTLM_SERIAL_NO.Height		= 0;
			objWORDTLM_SERIAL_NO.Decimal_Point		= 0;
			objWORDTLM_SERIAL_NO.STATUS_CODE		= "";
			objWORDTLM_SERIAL_NO.Compulsory	= false;
			objWORDTLM_SERIAL_NO.Caption	= _Captions.Caption(UID_CODE,"lbl_SERIAL_NO");
			objWORDTLM_SERIAL_NO.COLSPAN	= 1;
			objWORDTLM_SERIAL_NO.ROWSPAN	= 1;
			objWORDTLM_SERIAL_NO.Index		= 104000;
			objWORDTLM_SERIAL_NO.NEW_LINE	= false;
			objWORDTLM_SERIAL_NO.NEW_CELL	= true;
			objWORDTLM_SERIAL_NO.LINE_REVEAL	= false;
			oXForm.AddObject(objWORDTLM_SERIAL_NO);

//	Column : ASSM_NO
			objVARIABLE_ASSM_NO.Name		= "Txt_VARIABLE_ASSM_NO";
			objVARIABLE_ASSM_NO.OnBlurEvents		= "" ;
			objVARIABLE_ASSM_NO.Length		= 18	;
			objVARIABLE_ASSM_NO.Height		= 0;
			objVARIABLE_ASSM_NO.Decimal_Point		= 0;
			objVARIABLE_ASSM_NO.STATUS_CODE		= "";
			objVARIABLE_ASSM_NO.Compulsory	= false;
			objVARIABLE_ASSM_NO.Caption	= _Captions.Caption(UID_CODE,"lbl_ASSM_NO");
			objVARIABLE_ASSM_NO.COLSPAN	= 1;
			objVARIABLE_ASSM_NO.ROWSPAN	= 1;
			objVARIABLE_ASSM_NO.Index		= 105000;
			objVARIABLE_ASSM_NO.NEW_LINE	= true;
			objVARIABLE_ASSM_NO.NEW_CELL	= true;
			objVARIABLE_ASSM_NO.LINE_REVEAL	= false;
			oXForm.AddObject(objVARIABLE_ASSM_NO);
			objVARIABLE_ASSM_NO.Browser = objVARIABLE_ASSM_NOBrw;
			objVARIABLE_ASSM_NOBrw.UGET_CODE = "BXD20131A";
			objVARIABLE_ASSM_NOBrw.Data_Viewer = "";
			// Unlike WO_NO's "." browser, this one names PARTBLM.ITEM_NO as its active field.
			objVARIABLE_ASSM_NOBrw.ACTIVE_FIELD = "PARTBLM.ITEM_NO";
			objVARIABLE_ASSM_NO.OnBlurEvents = "RefreshData('BXD20131A','XREF','Txt_VARIABLE_ASSM_NO');";
			// As with WO_NO, the VIEW refresh replaces the XREF one.
			objVARIABLE_ASSM_NO.OnBlurEvents = "RefreshData('BXD20131A','VIEW','Txt_VARIABLE_ASSM_NO');";
			objVARIABLE_ASSM_NO.UGET_CODE = "BXD20131A";

//	Column : ASSM_NAME01
			objVARIABLE_ASSM_NAME01.Name		= "Txt_VARIABLE_ASSM_NAME01";
			objVARIABLE_ASSM_NAME01.OnBlurEvents		= "" ;
			objVARIABLE_ASSM_NAME01.Length		= 40	;
			objVARIABLE_ASSM_NAME01.Height		= 0;
			objVARIABLE_ASSM_NAME01.Decimal_Point		= 0;
			objVARIABLE_ASSM_NAME01.STATUS_CODE		= "";
			objVARIABLE_ASSM_NAME01.Compulsory	= false;
			objVARIABLE_ASSM_NAME01.Caption	= _Captions.Caption(UID_CODE,"lbl_ASSM_NAME01");
			// Name fields span four columns, while codes and quantities span one.
			objVARIABLE_ASSM_NAME01.COLSPAN	= 4;
			objVARIABLE_ASSM_NAME01.ROWSPAN	= 1;
			objVARIABLE_ASSM_NAME01.Index		= 106000;
			objVARIABLE_ASSM_NAME01.NEW_LINE	= false;
			objVARIABLE_ASSM_NAME01.NEW_CELL	= true;
			objVARIABLE_ASSM_NAME01.LINE_REVEAL	= false;
			oXForm.AddObject(objVARIABLE_ASSM_NAME01);

//	Column : ASSM_UOM
			objVARIABLE_ASSM_UOM.Name		= "Txt_VARIABLE_ASSM_UOM";
			objVARIABLE_ASSM_UOM.OnBlurEvents		= "" ;
			objVARIABLE_ASSM_UOM.Length		= 8	;
			objVARIABLE_ASSM_UOM.Height		= 0;
			objVARIABLE_ASSM_UOM.Decimal_Point		= 0;
			objVARIABLE_ASSM_UOM.STATUS_CODE		= "";
			objVARIABLE_ASSM_UOM.Compulsory	= false;
			objVARIABLE_ASSM_UOM.Caption	= _Captions.Caption(UID_CODE,"lbl_ASSM_UOM");
			objVARIABLE_ASSM_UOM.COLSPAN	= 1;
			objVARIABLE_ASSM_UOM.ROWSPAN	= 1;
			objVARIABLE_ASSM_UOM.Index		= 107000;
			objVARIABLE_ASSM_UOM.NEW_LINE	= true;
			objVARIABLE_ASSM_UOM.NEW_CELL	= true;
			objVARIABLE_ASSM_UOM.LINE_REVEAL	= false;
			oXForm.AddObject(objVARIABLE_ASSM_UOM);

//	Column : ASSM_NAME02
			objVARIABLE_ASSM_NAME02.Name		= "Txt_VARIABLE_ASSM_NAME02";
			objVARIABLE_ASSM_NAME02.OnBlurEvents		= "" ;
			objVARIABLE_ASSM_NAME02.Length		= 40	;
			objVARIABLE_ASSM_NAME02.Height		= 0;
			objVARIABLE_ASSM_NAME02.Decimal_Point		= 0;
			objVARIABLE_ASSM_NAME02.STATUS_CODE		= "";
			objVARIABLE_ASSM_NAME02.Compulsory	= false;
			objVARIABLE_ASSM_NAME02.Caption	= _Captions.Caption(UID_CODE,"lbl_ASSM_NAME02");
			objVARIABLE_ASSM_NAME02.COLSPAN	= 4;
			objVARIABLE_ASSM_NAME02.ROWSPAN	= 1;
			objVARIABLE_ASSM_NAME02.Index		= 108000;
			objVARIABLE_ASSM_NAME02.NEW_LINE	= false;
			objVARIABLE_ASSM_NAME02.NEW_CELL	= true;
			objVARIABLE_ASSM_NAME02.LINE_REVEAL	= false;
			oXForm.AddObject(objVARIABLE_ASSM_NAME02);

//	Column : ASSM_REQ_QTY
			objVARIABLE_ASSM_REQ_QTY.Name		= "Txt_VARIABLE_ASSM_REQ_QTY";
			objVARIABLE_ASSM_REQ_QTY.OnBlurEvents		= "" ;
			objVARIABLE_ASSM_REQ_QTY.Length		= 10	;
			objVARIABLE_ASSM_REQ_QTY.Height		= 0;
			// Both quantity fields use two decimal places.
			objVARIABLE_ASSM_REQ_QTY.Decimal_Point		= 2;
			objVARIABLE_ASSM_REQ_QTY.STATUS_CODE		= "";
			objVARIABLE_ASSM_REQ_QTY.Compulsory	= false;
			objVARIABLE_ASSM_REQ_QTY.Caption	= _Captions.Caption(UID_CODE,"lbl_ASSM_REQ_QTY");
			objVARIABLE_ASSM_REQ_QTY.COLSPAN	= 1;
			objVARIABLE_ASSM_REQ_QTY.ROWSPAN	= 1;
			objVARIABLE_ASSM_REQ_QTY.Index		= 109000;
			objVARIABLE_ASSM_REQ_QTY.NEW_LINE	= true;
			objVARIABLE_ASSM_REQ_QTY.NEW_CELL	= true;
			objVARIABLE_ASSM_REQ_QTY.LINE_REVEAL	= false;
			oXForm.AddObject(objVARIABLE_ASSM_REQ_QTY);

//	Column : ASSM_REQ_DATE
			objVARIABLE_ASSM_REQ_DATE.Name		= "Txt_VARIABLE_ASSM_REQ_DATE";
			objVARIABLE_ASSM_REQ_DATE.OnBlurEvents		= "" ;
			objVARIABLE_ASSM_REQ_DATE.Length		= 10	;
			objVARIABLE_ASSM_REQ_DATE.Height		= 0;
			objVARIABLE_ASSM_REQ_DATE.Decimal_Point		= 0;
			objVARIABLE_ASSM_REQ_DATE.STATUS_CODE		= "";
			objVARIABLE_ASSM_REQ_DATE.Compulsory	= false;
			objVARIABLE_ASSM_REQ_DATE.Caption	= _Captions.Caption(UID_CODE,"lbl_ASSM_REQ_DATE");
			objVARIABLE_ASSM_REQ_DATE.COLSPAN	= 1;
			objVARIABLE_ASSM_REQ_DATE.ROWSPAN	= 1;
			objVARIABLE_ASSM_REQ_DATE.Index		= 110000;
			objVARIABLE_ASSM_REQ_DATE.NEW_LINE	= false;
			objVARIABLE_ASSM_REQ_DATE.NEW_CELL	= true;
			objVARIABLE_ASSM_REQ_DATE.LINE_REVEAL	= false;
			// Uses the one-argument Caption overload, so both date fields share the same title
			// label rather than a screen-specific one.
			objVARIABLE_ASSM_REQ_DATE.Title		= _Captions.Caption("lbl_Date_Column_Title");
			oXForm.AddObject(objVARIABLE_ASSM_REQ_DATE);
//	Column : ITEM_NO
			objWORDTLM_ITEM_NO.Name		= "Txt_WORDTLM_ITEM_NO";
			objWORDTLM_ITEM_NO.OnBlurEvents		= "" ;
			objWORDTLM_ITEM_NO.Length		= 18	;
			objWORDTLM_ITEM_NO.Height		= 0;
			objWORDTLM_ITEM_NO.Decimal_Point		= 0;
			// From ITEM_NO down, the fields carry "ADDNEW,UPDATE", while those above carry an
			// empty STATUS_CODE, except WO_DT, which is HIDDEN.
			objWORDTLM_ITEM_NO.STATUS_CODE		= "ADDNEW,UPDATE";
			objWORDTLM_ITEM_NO.Compulsory	= true;
			objWORDTLM_ITEM_NO.Caption	= _Captions.Caption(UID_CODE,"lbl_ITEM_NO");
			objWORDTLM_ITEM_NO.COLSPAN	= 1;
			objWORDTLM_ITEM_NO.ROWSPAN	= 1;
			objWORDTLM_ITEM_NO.Index		= 111000;
			objWORDTLM_ITEM_NO.NEW_LINE	= true;
			objWORDTLM_ITEM_NO.NEW_CELL	= true;
			// The only fixed field with LINE_REVEAL set to true.
			objWORDTLM_ITEM_NO.LINE_REVEAL	= true;
			oXForm.AddObject(objWORDTLM_ITEM_NO);
			objWORDTLM_ITEM_NO.Browser = objWORDTLM_ITEM_NOBrw;
			objWORDTLM_ITEM_NOBrw.UGET_CODE = "ITEM_NO";
			objWORDTLM_ITEM_NOBrw.Data_Viewer = "";
			objWORDTLM_ITEM_NOBrw.ACTIVE_FIELD = "PARTBLM.ITEM_NO";
			objWORDTLM_ITEM_NO.OnBlurEvents = "RefreshData('ITEM_NO','XREF','Txt_WORDTLM_ITEM_NO');";
			// This VIEW refresh with BXD20129A replaces the XREF call on ITEM_NO, so the blur code
			// differs from the browser's UGET_CODE.
			objWORDTLM_ITEM_NO.OnBlurEvents = "RefreshData('BXD20129A','VIEW','Txt_WORDTLM_ITEM_NO');";
			objWORDTLM_ITEM_NO.UGET_CODE = "ITEM_NO";

//	Column : ITEM_NAME01
			objVARIABLE_ITEM_NAME01.Name		= "Txt_VARIABLE_ITEM_NAME01";
			objVARIABLE_ITEM_NAME01.OnBlurEvents		= "" ;
			objVARIABLE_ITEM_NAME01.Length		= 40	;
			objVARIABLE_ITEM_NAME01.Height		= 0;
			objVARIABLE_ITEM_NAME01.Decimal_Point		= 0;
			objVARIABLE_ITEM_NAME01.STATUS_CODE		= "";
			objVARIABLE_ITEM_NAME01.Compulsory	= false;
			objVARIABLE_ITEM_NAME01.Caption	= _Captions.Caption(UID_CODE,"lbl_ITEM_NAME01");
			objVARIABLE_ITEM_NAME01.COLSPAN	= 4;
			objVARIABLE_ITEM_NAME01.ROWSPAN	= 1;
			objVARIABLE_ITEM_NAME01.Index		= 112000;
			objVARIABLE_ITEM_NAME01.NEW_LINE	= false;
			objVARIABLE_ITEM_NAME01.NEW_CELL	= true;
			objVARIABLE_ITEM_NAME01.LINE_REVEAL	= false;
			oXForm.AddObject(objVARIABLE_ITEM_NAME01);

//	Column : UOM_CODE
			objVARIABLE_UOM_CODE.Name		= "Txt_VARIABLE_UOM_CODE";
			objVARIABLE_UOM_CODE.OnBlurEvents		= "" ;
			objVARIABLE_UOM_CODE.Length		= 8	;
			objVARIABLE_UOM_CODE.Height		= 0;
			objVARIABLE_UOM_CODE.Decimal_Point		= 0;
			objVARIABLE_UOM_CODE.STATUS_CODE		= "";
			objVARIABLE_UOM_CODE.Compulsory	= false;
			objVARIABLE_UOM_CODE.Caption	= _Captions.Caption(UID_CODE,"lbl_UOM_CODE");
			objVARIABLE_UOM_CODE.COLSPAN	= 1;
			objVARIABLE_UOM_CODE.ROWSPAN	= 1;
			objVARIABLE_UOM_CODE.Index		= 113000;
			objVARIABLE_UOM_CODE.NEW_LINE	= true;
			objVARIABLE_UOM_CODE.NEW_CELL	= true;
			objVARIABLE_UOM_CODE.LINE_REVEAL	= false;
			oXForm.AddObject(objVARIABLE_UOM_CODE);

//	Column : ITEM_NAME02
			objVARIABLE_ITEM_NAME02.Name		= "Txt_VARIABLE_ITEM_NAME02";
			objVARIABLE_ITEM_NAME02.OnBlurEvents		= "" ;
			objVARIABLE_ITEM_NAME02.Length		= 40	;
			objVARIABLE_ITEM_NAME02.Height		= 0;
			objVARIABLE_ITEM_NAME02.Decimal_Point		= 0;
			objVARIABLE_ITEM_NAME02.STATUS_CODE		= "";
			objVARIABLE_ITEM_NAME02.Compulsory	= false;
			objVARIABLE_ITEM_NAME02.Caption	= _Captions.Caption(UID_CODE,"lbl_ITEM_NAME02");
			objVARIABLE_ITEM_NAME02.COLSPAN	= 4;
			objVARIABLE_ITEM_NAME02.ROWSPAN	= 1;
			objVARIABLE_ITEM_NAME02.Index		= 114000;
			objVARIABLE_ITEM_NAME02.NEW_LINE	= false;
			objVARIABLE_ITEM_NAME02.NEW_CELL	= true;
			objVARIABLE_ITEM_NAME02.LINE_REVEAL	= false;
			oXForm.AddObject(objVARIABLE_ITEM_NAME02);

//	Column : WO_REQ_QTY
			objWORDTLM_WO_REQ_QTY.Name		= "Txt_WORDTLM_WO_REQ_QTY";
			objWORDTLM_WO_REQ_QTY.OnBlurEvents		= "" ;
			objWORDTLM_WO_REQ_QTY.Length		= 18	;
			objWORDTLM_WO_REQ_QTY.Height		= 0;
			objWORDTLM_WO_REQ_QTY.Decimal_Point		= 2;
			objWORDTLM_WO_REQ_QTY.STATUS_CODE		= "ADDNEW,UPDATE";
			objWORDTLM_WO_REQ_QTY.Compulsory	= true;
			objWORDTLM_WO_REQ_QTY.Caption	= _Captions.Caption(UID_CODE,"lbl_WO_REQ_QTY");
			objWORDTLM_WO_REQ_QTY.COLSPAN	= 1;
			objWORDTLM_WO_REQ_QTY.ROWSPAN	= 1;
			objWORDTLM_WO_REQ_QTY.Index		= 115000;
			objWORDTLM_WO_REQ_QTY.NEW_LINE	= true;
			objWORDTLM_WO_REQ_QTY.NEW_CELL	= true;
			objWORDTLM_WO_REQ_QTY.LINE_REVEAL	= false;
			oXForm.AddObject(objWORDTLM_WO_REQ_QTY);

//	Column : WO_REQ_DATE
			objWORDTLM_WO_REQ_DATE.Name		= "Txt_WORDTLM_WO_REQ_DATE";
			objWORDTLM_WO_REQ_DATE.OnBlurEvents		= "" ;
			// Length is 0 here, whereas ASSM_REQ_DATE uses 10.
			objWORDTLM_WO_REQ_DATE.Length		= 0	;
			objWORDTLM_WO_REQ_DATE.Height		= 0;
			objWORDTLM_WO_REQ_DATE.Decimal_Point		= 0;
			objWORDTLM_WO_REQ_DATE.STATUS_CODE		= "ADDNEW,UPDATE";
			objWORDTLM_WO_REQ_DATE.Compulsory	= true;
			objWORDTLM_WO_REQ_DATE.Caption	= _Captions.Caption(UID_CODE,"lbl_WO_REQ_DATE");
			objWORDTLM_WO_REQ_DATE.COLSPAN	= 1;
			objWORDTLM_WO_REQ_DATE.ROWSPAN	= 1;
			objWORDTLM_WO_REQ_DATE.Index		= 116000;
			objWORDTLM_WO_REQ_DATE.NEW_LINE	= false;
			objWORDTLM_WO_REQ_DATE.NEW_CELL	= true;
			objWORDTLM_WO_REQ_DATE.LINE_REVEAL	= false;
			objWORDTLM_WO_REQ_DATE.Title		= _Captions.Caption("lbl_Date_Column_Title");
			oXForm.AddObject(objWORDTLM_WO_REQ_DATE);

//	Column : HAND_CODE
			objWORDTLM_HAND_CODE.Name		= "Txt_WORDTLM_HAND_CODE";
			objWORDTLM_HAND_CODE.OnBlurEvents		= "" ;
			objWORDTLM_HAND_CODE.Length		= 8	;
			objWORDTLM_HAND_CODE.Height		= 0;
			objWORDTLM_HAND_CODE.Decimal_Point		= 0;
			objWORDTLM_HAND_CODE.STATUS_CODE		= "ADDNEW,UPDATE";
			objWORDTLM_HAND_CODE.Compulsory	= false;
			objWORDTLM_HAND_CODE.Caption	= _Captions.Caption(UID_CODE,"lbl_HAND_CODE");
			objWORDTLM_HAND_CODE.COLSPAN	= 1;
			objWORDTLM_HAND_CODE.ROWSPAN	= 1;
			objWORDTLM_HAND_CODE.Index		= 117000;
			objWORDTLM_HAND_CODE.NEW_LINE	= false;
			objWORDTLM_HAND_CODE.NEW_CELL	= true;
			objWORDTLM_HAND_CODE.LINE_REVEAL	= false;
			oXForm.AddObject(objWORDTLM_HAND_CODE);
			objWORDTLM_HAND_CODE.Browser = objWORDTLM_HAND_CODEBrw;
			objWORDTLM_HAND_CODEBrw.UGET_CODE = "HAND_CODE";
			objWORDTLM_HAND_CODEBrw.Data_Viewer = "";
			objWORDTLM_HAND_CODEBrw.ACTIVE_FIELD = "HANDTBM.HAND_CODE";
			// Set once, so HAND_CODE keeps its XREF refresh on blur.
			objWORDTLM_HAND_CODE.OnBlurEvents = "RefreshData('HAND_CODE','XREF','Txt_WORDTLM_HAND_CODE');";
			objWORDTLM_HAND_CODE.UGET_CODE = "HAND_CODE";

//	Column : WO_DT_RMKS
			objWORDTLM_WO_DT_RMKS.Name		= "Txt_WORDTLM_WO_DT_RMKS";
			objWORDTLM_WO_DT_RMKS.OnBlurEvents		= "" ;
			objWORDTLM_WO_DT_RMKS.Length		= 80	;
			objWORDTLM_WO_DT_RMKS.Height		= 0;
			objWORDTLM_WO_DT_RMKS.Decimal_Point		= 0;
			objWORDTLM_WO_DT_RMKS.STATUS_CODE		= "ADDNEW,UPDATE";
			objWORDTLM_WO_DT_RMKS.Compulsory	= false;
			objWORDTLM_WO_DT_RMKS.Caption	= _Captions.Caption(UID_CODE,"lbl_WO_DT_RMKS");
			objWORDTLM_WO_DT_RMKS.COLSPAN	= 4;
			objWORDTLM_WO_DT_RMKS.ROWSPAN	= 1;
			objWORDTLM_WO_DT_RMKS.Index		= 118000;
			objWORDTLM_WO_DT_RMKS.NEW_LINE	= true;
			objWORDTLM_WO_DT_RMKS.NEW_CELL	= true;
			objWORDTLM_WO_DT_RMKS.LINE_REVEAL	= false;
			oXForm.AddObject(objWORDTLM_WO_DT_RMKS);
			// Loads the custom field definitions for this screen; each one becomes a control added
			// after the fixed fields.
			cObjZZCDF.Process();
			foreach (VContexts cElect in cObjZZCDF.ZZCDFS)
			{
				AComponent oWebT2 ;
			// The control follows the field's type, CDF_TP_CODE: "D" a date box, "L" a checkbox,
			// "N" a float box, any other a text box.
			if (cElect.getValue("CDF_TP_CODE") == "D") 
			{
				oWebT2 = new WebDateBox();
			} 
			else if (cElect.getValue("CDF_TP_CODE") == "L") 
			{
				oWebT2 = new WebCheckBox();	
			} 
			else if (cElect.getValue("CDF_TP_CODE") == "N") 
			{
				oWebT2 = new WebFloatBox();
			} 
			else 
			{
				oWebT2 = new WebTextBox();
			} 
			// The control name is "Txt_CDF_" plus CDF_CODE; for example, CDF_CODE "C01" gives
			// "Txt_CDF_C01".
			oWebT2.Name = "Txt_CDF_" + cElect.getValue("CDF_CODE");
			oWebT2.Length = cElect.getInteger("CDF_LENGTH");
			// Custom controls get Height 1, whereas the fixed fields use 0.
			oWebT2.Height = 1;
			oWebT2.Decimal_Point = cElect.getInteger("DECIMAL_POINT");
			oWebT2.STATUS_CODE = cElect.getValue("STATUS_CODE");
			// The field is compulsory exactly when its column is not nullable: COLUMN_NULLABLE
			// false gives Compulsory true.
			oWebT2.Compulsory = !cElect.getBoolean("COLUMN_NULLABLE");
			// A non-empty LABEL_ID is looked up as a screen caption; otherwise the raw CDF_NAME01
			// text is shown.
			if (cElect.getValue("LABEL_ID") != "") 
			{
				oWebT2.Caption = _Captions.Caption(UID_CODE,cElect.getValue("LABEL_ID"));
			}
			else
			{
				oWebT2.Caption = cElect.getValue("CDF_NAME01");
			}
			oWebT2.COLSPAN = 1;
			oWebT2.ROWSPAN = 1;
			// ORDINAL becomes the Index, which places custom fields relative to the fixed
			// 102000–118000 range.
			oWebT2.Index = cElect.getInteger("ORDINAL");
			oWebT2.NEW_LINE = true;
			oWebT2.NEW_CELL = true;
			oWebT2.LINE_REVEAL = false;
			// Each control goes both into _ZZCDFElect and onto the form.
			_ZZCDFElect.Add(oWebT2);
			oXForm.AddObject(oWebT2);
			}
//	Column : USECURITY_CODE1
			if(_DocsPermission.AccessRight(UID_CODE,ZZLOGON_ID,"SECURITY_CODE"))
			{
			objWORDTLM_USECURITY_CODE1.NEW_LINE		= true;
			objWORDTLM_USECURITY_CODE1.Name		= "Txt_WORDTLM_USECURITY_CODE1";
			objWORDTLM_USECURITY_CODE1.Caption	= _Captions.Caption(UID_CODE,"lbl_USECURITY_CODE1");
			// These captions go through AuthObject, not AddObject like the editable fields.
			oXForm.AuthObject(objWORDTLM_USECURITY_CODE1);
			objWORDTLM_USECURITY_CODE2.Name		= "Txt_WORDTLM_USECURITY_CODE2";
			objWORDTLM_USECURITY_CODE2.Caption	= _Captions.Caption(UID_CODE,"lbl_USECURITY_CODE2");
			oXForm.AuthObject(objWORDTLM_USECURITY_CODE2);
			objWORDTLM_USECURITY_CODE3.NEW_LINE		= true;
			objWORDTLM_USECURITY_CODE3.Name		= "Txt_WORDTLM_USECURITY_CODE3";
			objWORDTLM_USECURITY_CODE3.Caption	= _Captions.Caption(UID_CODE,"lbl_USECURITY_CODE3");
			oXForm.AuthObject(objWORDTLM_USECURITY_CODE3);
			objWORDTLM_USECURITY_CODE4.Name		= "Txt_WORDTLM_USECURITY_CODE4";
			objWORDTLM_USECURITY_CODE4.Caption	= _Captions.Caption(UID_CODE,"lbl_USECURITY_CODE4");
			oXForm.AuthObject(objWORDTLM_USECURITY_CODE4);
			objWORDTLM_USECURITY_CODE5.NEW_LINE		= true;
			objWORDTLM_USECURITY_CODE5.Name		= "Txt_WORDTLM_USECURITY_CODE5";
			objWORDTLM_USECURITY_CODE5.Caption	= _Captions.Caption(UID_CODE,"lbl_USECURITY_CODE5");
			oXForm.AuthObject(objWORDTLM_USECURITY_CODE5);
			objWORDTLM_USECURITY_CODE6.Name		= "Txt_WORDTLM_USECURITY_CODE6";
			objWORDTLM_USECURITY_CODE6.Caption	= _Captions.Caption(UID_CODE,"lbl_USECURITY_CODE6");
			oXForm.AuthObject(objWORDTLM_USECURITY_CODE6);
			objWORDTLM_USECURITY_RIGHT.NEW_LINE		= true;
			objWORDTLM_USECURITY_RIGHT.Name		= "Txt_WORDTLM_USECURITY_RIGHT";
			objWORDTLM_USECURITY_RIGHT.Caption	= _Captions.Caption(UID_CODE,"lbl_USECURITY_RIGHT");
			oXForm.AuthObject(objWORDTLM_USECURITY_RIGHT);
			objWORDTLM_USTAGE_CODE.NEW_LINE		= false;
			objWORDTLM_USTAGE_CODE.Name		= "Txt_WORDTLM_USTAGE_CODE";
			objWORDTLM_USTAGE_CODE.Caption	= _Captions.Caption(UID_CODE,"lbl_USTAGE_CODE");
			oXForm.AuthObject(objWORDTLM_USTAGE_CODE);
			objWORDTLM_UZADD_DATE.NEW_LINE		= true;
			objWORDTLM_UZADD_DATE.Name		= "Txt_WORDTLM_UZADD_DATE";
			objWORDTLM_UZADD_DATE.Caption	= _Captions.Caption(UID_CODE,"lbl_UZADD_DATE");
			oXForm.AuthObject(objWORDTLM_UZADD_DATE);
			objWORDTLM_UZADD_USER.Name		= "Txt_WORDTLM_UZADD_USER";
			objWORDTLM_UZADD_USER.Caption	= _Captions.Caption(UID_CODE,"lbl_UZADD_USER");
			oXForm.AuthObject(objWORDTLM_UZADD_USER);
			objWORDTLM_UZCHG_DATE.NEW_LINE		= true;
			objWORDTLM_UZCHG_DATE.Name		= "Txt_WORDTLM_UZCHG_DATE";
			objWORDTLM_UZCHG_DATE.Caption	= _Captions.Caption(UID_CODE,"lbl_UZCHG_DATE");
			oXForm.AuthObject(objWORDTLM_UZCHG_DATE);
			objWORDTLM_UZCHG_USER.Name		= "Txt_WORDTLM_UZCHG_USER";
			objWORDTLM_UZCHG_USER.Caption	= _Captions.Caption(UID_CODE,"lbl_UZCHG_USER");
			oXForm.AuthObject(objWORDTLM_UZCHG_USER);
			}
			// Added whatever the user's rights are, hidden, next to WO_NO by its Index.
			objDATA_VFS_UXDIR_CODE.Name		= "Txt_DATA_VFS_UXDIR_CODE";
			objDATA_VFS_UXDIR_CODE.Caption	= _Captions.Caption(UID_CODE,"lbl_UXDIR_CODE");
			objDATA_VFS_UXDIR_CODE.NEW_CELL	= true;
			objDATA_VFS_UXDIR_CODE.NEW_LINE	= true;
			objDATA_VFS_UXDIR_CODE.Index		= 102002;
			objDATA_VFS_UXDIR_CODE.STATUS_CODE		= "HIDDEN";
			oXForm.AddObject(objDATA_VFS_UXDIR_CODE);
			objWORDTLM_XUID_CODE.NEW_LINE		= true;
			objWORDTLM_XUID_CODE.Name		= "Txt_WORDTLM_XUID_CODE";
			objWORDTLM_XUID_CODE.Caption	= _Captions.Caption(UID_CODE,"lbl_XUID_CODE");
			objWORDTLM_XUID_CODE.Text = UID_CODE;
			oXForm.AuthObject(objWORDTLM_XUID_CODE);
			_Captions.Caption(UID_CODE,"lbl_XUID_CODE");

			// Runs after every object, custom fields included, is on the form, then the finished
			// form goes to the Window.
			cXDepend.Process();
			oXForm.AddXDepend(cXDepend.Depends);
			oWindow.AddWebForm(oXForm);
			#endregion
			#region To Rendering WxfPanels

			// The grid panel lists query QID08028B in VIEW status, 15 rows per page.
			_WebCellsPanel.ZZMUKI_EDITION = IXLELIN_EDITION ;
			_WebCellsPanel.Name			= "Wxf";
			_WebCellsPanel.UID_CODE		= UID_CODE;
			_WebCellsPanel.USQL_CODE		= "QID08028B";
			_WebCellsPanel.STATUS_CODE	= "VIEW";
			_WebCellsPanel.IsRender		= true;
			_WebCellsPanel.DbName		= DbName;
			_WebCellsPanel.PageSize		= 15;
			_WebCellsPanel.OnInit(objHttpContext);
			// WxfLook_Up is set after the panel's own OnInit has run.
			_WebCellsPanel.WxfLook_Up		= true;
			// The grid is added to the Window only when it has a query code.
			if (_WebCellsPanel.USQL_CODE != "")
			{
				oWindow.AddWxfPanel(_WebCellsPanel);
			}
			#endregion
			oWindow.DbName = DbName;
			// Runs last, once the panels, lookup, form and grid have all been added to the Window.
			oWindow.OnInit(objHttpContext);
		}
		#endregion
		#region Render

		/// <summary>
		/// Needs OnInit to have run first; it fills the panel status, builds the toolbar, writes
		/// view codes back, filters and processes the grid, and then renders the Window.
		/// </summary>
		public void Render(System.Web.UI.HtmlTextWriter objTextWriter)
		{
			// Publishes the grid's view status and the current stage into the "UID08028B" panel.
			objWebPanels.setValue("UID08028B","view_status",_WebCellsPanel.VIEW_STATUS);
			objWebPanels["UID08028B","stage"] = ZZVIEW_STAGEU_CODE;
			#region Render Document ToolBar
			// Builds the BASIC toolbar from the entity's DATA_STATUS_CODE; its buttons go to the
			// Window at the AddToolBar call below.
			dbToolbar cObjToolbar = new dbToolbar();
			cObjToolbar.BTNS_CODE = "BASIC;";
			cObjToolbar.UID_CODE = UID_CODE;
			cObjToolbar.Trans = Trans;
			cObjToolbar.DATA_STATUS_CODE = _UID08028BEntity.DATA_STATUS_CODE;
			cObjToolbar.Process();
			objWebBTNS = cObjToolbar.XWebBTNS;

			ZZBTNS cObjBTNS = new ZZBTNS();
			cObjBTNS.BTNS_CODE = "UID08028B_FUNS;Basic_VFS";
			cObjBTNS.UID_CODE  = UID_CODE;
			cObjBTNS.BTN_CLASS_CODE = "FUNS";
			cObjBTNS.Trans			= Trans;
			cObjBTNS.DATA_STATUS_CODE = _UID08028BEntity.DATA_STATUS_CODE;
			cObjBTNS.Process();
			if (cObjBTNS.BTNS != null)
			{
			}

			ZZBTNS cZZREPORTS = new ZZBTNS();
			cZZREPORTS.BTNS_CODE = "ADVANCE;UID08028B";
			cZZREPORTS.UID_CODE  = UID_CODE;
			cZZREPORTS.BTN_CLASS_CODE = "PRINT";
			cZZREPORTS.VIEW_STAGEU_CODE = ZZVIEW_STAGEU_CODE;
			cZZREPORTS.Trans			= Trans;
			cZZREPORTS.DATA_STATUS_CODE = _UID08028BEntity.DATA_STATUS_CODE;
			cZZREPORTS.Process();
			if (cZZREPORTS.BTNS != null)
			{
			}
			#endregion
			oWindow.AddToolBar(objWebBTNS);
			// The stage caption shows the current view stage, replacing any earlier text.
			objWORDTLM_USTAGE_CODE.Text = ZZVIEW_STAGEU_CODE;
			// Writes the view codes back to the status data so the Window, which receives it
			// below, carries them into the next request.
			_STATUS_DATA["ZZVIEW_STATUS_CODE"] = ZZVIEW_STATUS_CODE;
			_STATUS_DATA["ZZVIEW_STAGEU_CODE"] = ZZVIEW_STAGEU_CODE;
			oWindow.VIEW_STATUS_CODE = ZZVIEW_STATUS_CODE;
			oWindow.VIEW_STAGEU_CODE = ZZVIEW_STAGEU_CODE;

			#region _WebCellsPanel
			_WebCellsPanel.Trans = Trans;
			_WebCellsPanel.VIEW_STATUS_CODE = ZZVIEW_STATUS_CODE;
			_WebCellsPanel.VIEW_STAGEU_CODE = ZZVIEW_STAGEU_CODE;
			_WebCellsPanel.ZZEventArgs = ZZEventArgs;
			// The grid pointer takes the entity's PK_DATA.
			_WebCellsPanel.Pointer_Value = _UID08028BEntity.PK_DATA;
			#region Add Where Clause
			if (_WebCellsPanel.USQL_CODE != "")
			{
			#region Simple Data
			// Filters the grid by WORDTLM.WO_NO using the XWO_NO value under "UID08028A", not the
			// "UID08028B" slot that getValue fills.
			_WebCellsPanel.AddSimpleWhereClause("WORDTLM","WO_NO",objWebPanels["UID08028A","XWO_NO"]);
			#endregion
			#region Look Up
			// The lookup filter applies only when both a column choice and lookup text are
			// present.
			if (_WebOption.Text != "" && _WebLookup.Text != "")
			{
				// Builds the all-columns list with a leading separator:
				// ";WORDTLM.WO_NO;WORDTLM.WO_DT;WORDTLM.ITEM_NO;WORDTLM.HAND_CODE;WORDTLM.WO_DT_RMKS".
				string  cFieldList = "";
				cFieldList += ";WORDTLM.WO_NO";
				cFieldList += ";WORDTLM.WO_DT";
				cFieldList += ";WORDTLM.ITEM_NO";
				cFieldList += ";WORDTLM.HAND_CODE";
				cFieldList += ";WORDTLM.WO_DT_RMKS";
				// Logs the chosen option text at error level under ZFILE_NAME.
				ZZTrace.Error(ZFILE_NAME,"lookup_xxxxxx" + _WebOption.Text);
				// An option containing ";" is already a column list, so it is searched in
				// ZZLOOKUP_ANY_COLUMN mode as given.
				if (_WebOption.Text.IndexOf(";") >= 0)
				{
					_WebCellsPanel.AddXWhereClause("ZZLOOKUP_ANY_COLUMN",_WebOption.Text,_WebLookup.Text);
				}
				else
				{
				// The all-columns key expands to the five-column list; any other key is one
				// column, so option "WORDTLM.ITEM_NO" with lookup "A1" gives AddXWhereClause("",
				// "WORDTLM.ITEM_NO", "A1").
				if (_WebOption.Text == "ZZLOOKUP_ANY_COLUMN")  //All Columns
				{
					_WebCellsPanel.AddXWhereClause("ZZLOOKUP_ANY_COLUMN",cFieldList,_WebLookup.Text);
				}
				else
				{
					_WebCellsPanel.AddXWhereClause("",_WebOption.Text,_WebLookup.Text);
				}
				}
			}
			#endregion
			}
			// Runs after all where clauses are added, so it uses the filtered query.
			_WebCellsPanel.Process();
			#endregion

			#endregion
			
			#region RenderingWindow
			
			// The Window gets the status data, screen code, an empty template, Trans and
			// Exceptions before it renders.
			oWindow.WindowsStatus = _STATUS_DATA;
			oWindow.UID_CODE = "UID08028B";
			oWindow.Template = "";
			oWindow.Trans = Trans;
			oWindow.Exceptions = Exceptions;
			oWindow.Render(objTextWriter);
			#endregion
		}
		#endregion
		#endregion
		#region Member variable
		/// <summary>
		/// Replacing the entity changes what setValue fills and what getValue shows.
		/// </summary>
		public UID08028BE Entity
		{
			get { return _UID08028BEntity; }
			set { _UID08028BEntity = value;}
		}
		/// <summary>
		/// Setting this before Render supplies the lookup text for the grid filter.
		/// </summary>
		public string ZZLookup
		{
			get { return _WebLookup.Text; }
			set { _WebLookup.Text = value; }
		}
		/// <summary>
		/// Setting this before Render picks the column or column list the lookup searches.
		/// </summary>
		public string ZZWebOption
		{
			get { return _WebOption.Text; }
			set { _WebOption.Text = value; }
		}
		/// <summary>
		/// OnInit overwrites this with dbTab's panels, so a value set before OnInit does not last.
		/// </summary>
		public WebPanels ZZPanels
		{
			get { return objWebPanels; }
			set { objWebPanels = value; }
		}
		#region Dependence Properties
		/// <summary>
		/// Assign the DbName. 
		/// </summary>
		public string DbName
		{
			get { return _DbName; }
			set {_DbName = value;}
		}
		/// <summary>
		/// Assign the LiveBlock. 
		/// </summary>
		public string ZZLiveBlock
		{
			// Read from the status data in OnInit and used for the session lookup, the converter
			// and the Window.
			get { return _ZZLiveBlock; }
			set {_ZZLiveBlock = value;}
		}
		public string ZZLOGON_ID
		{
			// Filled in OnInit from the live-block session and used for the SECURITY_CODE access
			// check.
			get { return _ZZLOGON_ID; }
			set {_ZZLOGON_ID = value;}
		}
		public string ZZEventOpts
		{
			get { return _ZZEventOpts; }
			set {_ZZEventOpts = value;}
		}
		public string ZZVIEW_STATUS_CODE
		{
			get { return _ZZVIEW_STATUS_CODE; }
			set {_ZZVIEW_STATUS_CODE = value;}
		}
		public string ZZVIEW_STAGEU_CODE
		{
			// Read from the status data in OnInit and written back to it in Render.
			get { return _ZZVIEW_STAGEU_CODE; }
			set {_ZZVIEW_STAGEU_CODE = value;}
		}
		public string ZZEventStatus
		{
			get { return _ZZEventStatus; }
			set {_ZZEventStatus = value;}
		}
		public string ZZEventStage
		{
			get { return _ZZEventStage; }
			set {_ZZEventStage = value;}
		}
		public string ZZEventArgs
		{
			get { return _ZZEventArgs; }
			set {_ZZEventArgs = value;}
		}
		public string LOGON_LANG
		{
			get { return _LOGON_LANG; }
			set {_LOGON_LANG = value;}
		}
		public string ATVT_CODE
		{
			get { return _ATVT_CODE; }
			set {_ATVT_CODE = value;}
		}
		public string DATA_STATUS_CODE
		{
			// Only this property reads or writes the field; the toolbars use the entity's
			// DATA_STATUS_CODE.
			get { return _DATA_STATUS_CODE; }
			set {_DATA_STATUS_CODE = value;}
		}
		#endregion
		#endregion
	}
}
