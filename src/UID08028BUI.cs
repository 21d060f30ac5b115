using System;
using System.Web;
using System.Web.UI;
using Ixlelin.Framework;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.UI;
using Ixlelin.Framework.Util;
using Dot.StreamObject;

namespace Ixlelin.UserPanel
{
	/*============================================================
	 * Purpose : 
	 *           View/Browse(B) for Work Order.
	==============================================================*/
	public class UID08028BUI : BaseAction
	{
		private const string ZFILE_NAME = "UID08028BC";
		private const string IXLELIN_EDITION = "MIN";
		private XEventArgs _XEventArgs = new XEventArgs();
		private UID08028BM _UID08028BM = new UID08028BM();
		//-- 註冊表格相關物件 --
		private WebLookup objWebLookup = new WebLookup();
		private WebOption objWebOption = new WebOption();
		//-- 註冊表格相關物件 --
		private WebCellsPanel oWebWxfPanel = new WebCellsPanel();
		private ZZCaptions _Captions = new ZZCaptions();
		private UID08028BV _UID08028BV = new UID08028BV();
		public UID08028BUI()
		{
		}
		
		public override void OnRetrieve(string cDefined_Code)
		{
			//--TRACE--
			_XEventArgs.UDEF_CODE = cDefined_Code;
			//--TRACE--
			//--DEFAULT & CALL BACK LOOKUP & PICK UP & NEXTxx & WxePage--
			UID08028BE objEntity = _UID08028BV.Entity;
			//--LOOKUP--
			if (cDefined_Code == "LOOKUP")
			{
				if (_UID08028BV.ZZWebOption != "")
				{
					if (_UID08028BV.ZZWebOption != "ZZLOOKUP_ANY_COLUMN")
					{
						_XEventArgs.Data["LOOKUP_DATA"] = _UID08028BV.ZZLookup;
						_XEventArgs.Data["LOOKUP_COLUMN_NAME"] = _UID08028BV.ZZWebOption;
						// Lookup text and column are saved in the panel state so ACTIVETAB can
						// restore them when the user returns to this tab.
						_UID08028BV.ZZPanels["UID08028B", "lookup"] = _UID08028BV.ZZLookup;
						_UID08028BV.ZZPanels["UID08028B", "column"] = _UID08028BV.ZZWebOption;
					}
					else
					{
						// Each name is prefixed with ';', so the list starts with a separator:
						// ";WORDTLM.WO_NO;WORDTLM.WO_DT;...;WORDTLM.WO_DT_RMKS".
						string lookupcolstr = "";
						{
							lookupcolstr += ";" + "WORDTLM.WO_NO";
							lookupcolstr += ";" + "WORDTLM.WO_DT";
							lookupcolstr += ";" + "WORDTLM.ITEM_NO";
							lookupcolstr += ";" + "WORDTLM.HAND_CODE";
							lookupcolstr += ";" + "WORDTLM.WO_DT_RMKS";
						}
						_XEventArgs.Data["LOOKUP_DATA"] = _UID08028BV.ZZLookup;
						_XEventArgs.Data["LOOKUP_COLUMN_NAME"] = lookupcolstr;
						_UID08028BV.ZZPanels["UID08028B", "lookup"] = _UID08028BV.ZZLookup;
						// The marker rather than the column list is stored, so ACTIVETAB restores
						// the "any column" option and the list is rebuilt on the next lookup.
						_UID08028BV.ZZPanels["UID08028B", "column"] = "ZZLOOKUP_ANY_COLUMN";
					}
				}
				else
				{
					_XEventArgs.Data["LOOKUP_DATA"] = _UID08028BV.ZZLookup;
					_XEventArgs.Data["LOOKUP_COLUMN_NAME"] = "WO_DT";
					_UID08028BV.ZZPanels["UID08028B", "lookup"] = _UID08028BV.ZZLookup;
					// Without a chosen column the stored "column" entry is "WO_DT", the column
					// searched, so a later ACTIVETAB restores it as the web option.
					_UID08028BV.ZZPanels["UID08028B", "column"] = "WO_DT";
				}
			}
			//--WEB PICK UP--
			else if (cDefined_Code == "PICKUP")
			{
				// ZZEventOpts holds '|'-separated name=value pairs with Base64 values, the form
				// PK_DATA produces, so a picked row's WO_DT can be read back here.
				Spliter objSpliter = new Spliter(_UID08028BV.ZZEventOpts);
				objSpliter.Separator = '|';
				objSpliter.Separatorb = '=';
				objSpliter.DecodeBase64 = true;
				objSpliter.Split();
				//---
				objEntity.WO_DT = objSpliter["WO_DT"];
			}
			//--ACTIVE TAB--
			else if (cDefined_Code == "ACTIVETAB")
			{
				_UID08028BV.ZZLookup = _UID08028BV.ZZPanels["UID08028B", "lookup"];
				_UID08028BV.ZZWebOption = _UID08028BV.ZZPanels["UID08028B", "column"];
				_UID08028BV.ZZEventStage = _UID08028BV.ZZPanels["UID08028B", "stage"];
				oWebWxfPanel.VIEW_STATUS = _UID08028BV.ZZPanels.getVContexts("UID08028B", "view_status");
				//-- Apply the previous Key after active a new tab page... --
				objEntity.WO_NO = _UID08028BV.ZZPanels["UID08028A", "XWO_NO"];
			}
			// WO_NO is always taken from the UID08028A panel state after the branches, so a key
			// set by any branch above (including ACTIVETAB) is overwritten; the header panel's key
			// rules every retrieve.
			objEntity.WO_NO = _UID08028BV.ZZPanels["UID08028A", "XWO_NO"];
			//---RETRIEVE---
			ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE1 ");
			UID08028BE objEntityB = _UID08028BM.Retrieves(_XEventArgs, objEntity);
			ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE2 " + objEntityB.DATA_STATUS_CODE);
			foreach (LogisticException obje in objEntityB.Exceptions)
			{
				ZZTrace.Debug(ZFILE_NAME, "...123456...Exceptions " + obje.Name + " - " + obje.Logistic + " - " + obje.Refx);
			}
			ZZTrace.Debug(ZFILE_NAME, "...123456...Count " + objEntityB.Exceptions.Count);
			ZZTrace.Debug(ZFILE_NAME, objEntityB.WO_DT);
			//---ONLY LOOKUP---
			if (cDefined_Code == "LOOKUP")
			{
				// The view entity and status change only when the retrieve is "Verified";
				// otherwise the previous record stays on screen and only the exceptions are shown.
				if (objEntityB.DATA_STATUS_CODE == "Verified")
				{
					_UID08028BV.Entity = objEntityB;
					_UID08028BV.ZZVIEW_STATUS_CODE = _UID08028BV.ZZEventStatus; //used by askPageActiveMode()
					_UID08028BV.ZZVIEW_STAGEU_CODE = _UID08028BV.ZZEventStage; //WxfPage Used in WxfPageFixedMode()
				}//--LOOKUP VERIFIED--
			}
			else
			{
				//---OTHER FETCH VERIFIED---
				if (objEntityB.DATA_STATUS_CODE == "Verified")
				{
					_UID08028BV.Entity = objEntityB;
					_UID08028BV.ZZVIEW_STATUS_CODE = _UID08028BV.ZZEventStatus; //used by askPageActiveMode()
					_UID08028BV.ZZVIEW_STAGEU_CODE = _UID08028BV.ZZEventStage; //WxfPage Used in WxfPageFixedMode()
				}
			} //--END-- if (cDefined_Code == "LOOKUP")
			// Exceptions are handed to the view whatever the outcome, so an empty list also clears
			// messages from an earlier event.
			_UID08028BV.Exceptions = objEntityB.Exceptions;
			//--DEFAULT & CALL BACK & PICK UP & NEXTxx & WxePage--
		}
		
		public override void OnDefault()
		{
			UID08028BE objEntity = _UID08028BM.Default(_UID08028BV.Entity);
			// Commit and view refresh happen only when the model reported no exceptions; otherwise
			// the transaction is left open for Process to close.
			if (objEntity.Exceptions.Count == 0)
			{
				//---DEFAULT THEN COMMIT ---
				Trans.Commit();
				_UID08028BV.Entity = objEntity;
				_UID08028BV.ZZVIEW_STATUS_CODE = _UID08028BV.ZZEventStatus; //used by askPageActiveMode()
				_UID08028BV.ZZVIEW_STAGEU_CODE = _UID08028BV.ZZEventStage; //WxfPage Used in WxfPageFixedMode()
			}
			_UID08028BV.Exceptions = objEntity.Exceptions;
		}
		
		public override void OnUpdate()
		{
			UID08028BE objEntity = _UID08028BM.Update(_UID08028BV.Entity);
			ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE2 " + objEntity.DATA_STATUS_CODE);
			foreach (LogisticException obje in objEntity.Exceptions)
			{
				ZZTrace.Debug(ZFILE_NAME, "...123456...Exceptions " + obje.Name + " - " + obje.Logistic + " - " + obje.Refx);
			}
			ZZTrace.Debug(ZFILE_NAME, "...123456...Count " + objEntity.Exceptions.Count);
			if (objEntity.Exceptions.Count == 0)
			{
				//---UPDATE THEN COMMIT ---
				Trans.Commit();
				_UID08028BV.Entity = objEntity;
				_UID08028BV.ZZVIEW_STATUS_CODE = _UID08028BV.ZZEventStatus; //used by askPageActiveMode()
				_UID08028BV.ZZVIEW_STAGEU_CODE = _UID08028BV.ZZEventStage; //WxfPage Used in WxfPageFixedMode()
			}
			_UID08028BV.Exceptions = objEntity.Exceptions;
		}
		
		public override void OnAddNew()
		{
			UID08028BE objEntity = _UID08028BM.AddNew(_UID08028BV.Entity);
			ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE2 " + objEntity.DATA_STATUS_CODE);
			foreach (LogisticException obje in objEntity.Exceptions)
			{
				ZZTrace.Debug(ZFILE_NAME, "...123456...Exceptions " + obje.Name + " - " + obje.Logistic + " - " + obje.Refx);
			}
			ZZTrace.Debug(ZFILE_NAME, "...123456...Count " + objEntity.Exceptions.Count);
			if (objEntity.Exceptions.Count == 0)
			{
				//---ADD NEW THEN COMMIT ---
				Trans.Commit();
				_UID08028BV.Entity = objEntity;
				_UID08028BV.ZZVIEW_STATUS_CODE = _UID08028BV.ZZEventStatus; //used by askPageActiveMode()
				_UID08028BV.ZZVIEW_STAGEU_CODE = _UID08028BV.ZZEventStage; //WxfPage Used in WxfPageFixedMode()
			}
			_UID08028BV.Exceptions = objEntity.Exceptions;
		}
		
		public override void OnDelete()
		{
			UID08028BE objEntity = _UID08028BM.Delete(_UID08028BV.Entity);
			if (objEntity.Exceptions.Count == 0)
			{
				//---DELETE THEN COMMIT FETCH NEXT --- 
				Trans.Commit();
				// After a committed delete the view is reloaded through OnRetrieve with "NEXT",
				// which matches no branch, so the record shown follows the UID08028A key.
				OnRetrieve("NEXT");
				_UID08028BV.ZZVIEW_STATUS_CODE = _UID08028BV.ZZEventStatus; //used by askPageActiveMode()
				_UID08028BV.ZZVIEW_STAGEU_CODE = _UID08028BV.ZZEventStage; //WxfPage Used in WxfPageFixedMode()
			}
			// These are the delete's exceptions, so they replace any set by the follow-up
			// retrieve.
			_UID08028BV.Exceptions = objEntity.Exceptions;
		}

		/// <summary>
		/// Like the other actions this commits the writes of UserDefine when it reports no
		/// exceptions; otherwise Process closes the transaction without them.
		/// </summary>
		public override void OnUserDef(string cAction_Code, string cDefined_Code)
		{
			//--TRACE--
			_XEventArgs.UDEF_CODE = cDefined_Code;
			//--TRACE--
			_XEventArgs.Events = cAction_Code;
			// The current view status is passed before the call so the model can tell which mode
			// the action was raised in.
			_XEventArgs.STATUS_CODE = _UID08028BV.ZZVIEW_STATUS_CODE;
			_XEventArgs.Sender = "UID08028B";
			UID08028BE objEntity = _UID08028BM.UserDefine(_XEventArgs, _UID08028BV.Entity);
			if (objEntity.Exceptions.Count == 0)
			{
				Trans.Commit();
				_UID08028BV.Entity = objEntity;
				_UID08028BV.ZZVIEW_STATUS_CODE = _UID08028BV.ZZEventStatus; //used by askPageActiveMode()
				_UID08028BV.ZZVIEW_STAGEU_CODE = _UID08028BV.ZZEventStage; //WxfPage Used in WxfPageFixedMode()
				ZZTrace.Debug(ZFILE_NAME, cAction_Code + "," + cDefined_Code);
			}
			_UID08028BV.Exceptions = objEntity.Exceptions;
		}

		//= 啟動企業資產管理系統 =
		public override void Process()
		{
			// The transaction is opened before base.Process dispatches the event handlers, since
			// they commit through Trans.
			try
			{
				//--Set StreamContext--
				Trans = new StreamContext(DbName);
				Trans.Writeable = true;
				_UID08028BM.Trans = Trans;
				_UID08028BM.ZZLiveBlock = _UID08028BV.ZZLiveBlock;
				_UID08028BM.Initialize();
				base.Process();
				ZZTrace.Debug(ZFILE_NAME, "Process");
			}
			catch (LogisticException ex)
			{
				// A business exception is added to the view so the user sees it; other exceptions
				// are only traced.
				_UID08028BV.Exceptions.Add(ex);
				ZZTrace.Error(ZFILE_NAME, ex);
				try
				{
					//--- QUALITY ASSURANCE ON ERROR & SQL are being rollback. ---
					Trans.RollBack();
				}
				catch (Exception _ex)
				{
					ZZTrace.Error(ZFILE_NAME, _ex);
				}
			}
			catch (Exception ex)
			{
				ZZTrace.Error(ZFILE_NAME, ex);
				//---Quality Assurance---
				try
				{	//--AutoRollBack--
					// RollBack can throw when a handler has already committed; that failure is
					// ignored.
					Trans.RollBack();
				}
				catch (Exception)
				{	//--Trans was Commited--

				}//-
			}//--Error Handling conditions Ex/Sql Exceptions--
			finally
			{
				// Trans is closed on every path; a change not committed by a handler is not kept.
				Trans.Close();
				ZZTrace.Debug(ZFILE_NAME, "Finally");
			}
		}//--Process

		public override void OnInit(System.Web.HttpContext objHttpContext)
		{
			// The view must read the request first, since DbName, event args and view status are
			// copied from it below.
			_UID08028BV.OnInit(objHttpContext);
			base.DbName = _UID08028BV.DbName;
			base.ZZEventArgs = _UID08028BV.ZZEventArgs;
			base.ZZVIEW_STATUS_CODE = _UID08028BV.ZZVIEW_STATUS_CODE;
			_UID08028BM.ZZLOGON_ID = _UID08028BV.ZZLOGON_ID;

			//---設定_UID08028BV.VALUE---
			_UID08028BV.setValue();
		}
		
		public override void Render(HtmlTextWriter objTextWriter)
		{
			// Values are pulled back into the view before rendering so changes made by the event
			// handlers appear in the output.
			_UID08028BV.getValue();
			_UID08028BV.Render(objTextWriter);
		}
	}//-- End of Class UID08028BUI --
}//-- End of NameSpace Ixlelin.UserPanel --
