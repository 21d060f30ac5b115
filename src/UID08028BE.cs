using System;
using System.Collections.Generic;
using Ixlelin.Framework;
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.UserPanel
{
	/*============================================================
	 * Purpose : 
	 *           View/Browse(B) for Work Order.
	==============================================================*/
	public class UID08028BE : EntityObject //WORDTLM
	{
		private string _WO_NO = "";
		private string _WO_DT = "";
		/// <summary>
		/// SERIAL_NO starts at 0 until loaded; the column is NOT NULL.
		/// </summary>
		private int _SERIAL_NO = 0;
		private string _ASSM_NO = "";
		private string _ASSM_NAME01 = "";
		private string _ASSM_UOM = "";
		private string _ASSM_NAME02 = "";
		private decimal _ASSM_REQ_QTY = 0M;
		/// <summary>
		/// DateTime is a value type, so unset dates hold DateTime.MinValue rather than null.
		/// </summary>
		private DateTime _ASSM_REQ_DATE;
		private string _ITEM_NO = "";
		private string _ITEM_NAME01 = "";
		private string _UOM_CODE = "";
		private string _ITEM_NAME02 = "";
		private decimal _WO_REQ_QTY = 0M;
		private DateTime _WO_REQ_DATE;
		private string _HAND_CODE = "";
		private string _WO_DT_RMKS = "";
		/// <summary>
		/// Public and never null, so callers may test Count without a null check; empty means the
		/// action succeeded.
		/// </summary>
		public List<LogisticException> Exceptions = new List<LogisticException>();
		private string _DATA_ATVT_CODE = "";
		/// <summary>
		/// Starts as "Unproven"; the panel only shows a retrieved entity once this reads
		/// "Verified".
		/// </summary>
		private string _DATA_STATUS_CODE = "Unproven";
		private string _ATVT_CODE = "";
		private string _P_DATA = "";
		private Wxf _Wxf = new Wxf();
		private string _USECURITY_CODE1 = "";
		private string _USECURITY_CODE2 = "";
		private string _USECURITY_CODE3 = "";
		private string _USECURITY_CODE4 = "";
		private string _USECURITY_CODE5 = "";
		private string _USECURITY_CODE6 = "";
		/// <summary>
		/// Defaults to 50 until the model sets it.
		/// </summary>
		private int _USECURITY_RIGHT = 50;
		private string _UZADD_DATE = "";
		private string _UZADD_USER = "";
		private string _UZCHG_DATE = "";
		private string _UZCHG_USER = "";
		//--ATTRIBUTE MAPPING PROPERTIES--
		/// <summary>
		/// 工令號碼  S0 NOT NULL
		/// 
		/// </summary>
		[AttributeMapping(TableName = "WORDTLM", ColumnName = "WO_NO")]
		public string WO_NO
		{
			get { return _WO_NO; }
			set { _WO_NO = value; }
		}
		/// <summary>
		/// 工令日期  D0
		/// 
		/// </summary>
		[AttributeMapping(TableName = "WORDTLM", ColumnName = "WO_DT")]
		public string WO_DT
		{
			get { return _WO_DT; }
			set { _WO_DT = value; }
		}
		/// <summary>
		/// 序號  N0 NOT NULL
		/// 
		/// </summary>
		[AttributeMapping(TableName = "WORDTLM", ColumnName = "SERIAL_NO")]
		public int SERIAL_NO
		{
			get { return _SERIAL_NO; }
			set { _SERIAL_NO = value; }
		}
		/// <summary>
		/// 資產編號  S0 Ixlelin.UserPanel.VASM_NO --參考 VASM_NO
		/// 
		/// </summary>
		[AttributeMapping(TableName = "VARIABLE", ColumnName = "ASSM_NO")]
		public string ASSM_NO
		{
			get { return _ASSM_NO; }
			set { _ASSM_NO = value; }
		}
		/// <summary>
		/// 資產簡稱 S0
		/// 
		/// </summary>
		[AttributeMapping(TableName = "VARIABLE", ColumnName = "ASSM_NAME01")]
		public string ASSM_NAME01
		{
			get { return _ASSM_NAME01; }
			set { _ASSM_NAME01 = value; }
		}
		/// <summary>
		/// 資產單位 S0 存取時已參照單位轉換
		/// 
		/// </summary>
		[AttributeMapping(TableName = "VARIABLE", ColumnName = "ASSM_UOM")]
		public string ASSM_UOM
		{
			get { return _ASSM_UOM; }
			set { _ASSM_UOM = value; }
		}
		/// <summary>
		/// 資產名稱 S0
		/// 
		/// </summary>
		[AttributeMapping(TableName = "VARIABLE", ColumnName = "ASSM_NAME02")]
		public string ASSM_NAME02
		{
			get { return _ASSM_NAME02; }
			set { _ASSM_NAME02 = value; }
		}
		/// <summary>
		/// 資產需求數量  Q DEC(13,2)
		/// 存取時已參照單位轉換
		/// 
		/// </summary>
		[AttributeMapping(TableName = "VARIABLE", ColumnName = "ASSM_REQ_QTY")]
		public decimal ASSM_REQ_QTY
		{
			get { return _ASSM_REQ_QTY; }
			set { _ASSM_REQ_QTY = value; }
		}
		/// <summary>
		/// 資產需求日期  D0
		/// 
		/// </summary>
		[AttributeMapping(TableName = "VARIABLE", ColumnName = "ASSM_REQ_DATE")]
		public DateTime ASSM_REQ_DATE
		{
			get { return _ASSM_REQ_DATE; }
			set { _ASSM_REQ_DATE = value; }
		}
		/// <summary>
		/// 客戶編號  S0 NOT NULL Ixlelin.UserPanel.VITEM_NO --参考 VITEM_NO
		/// 
		/// </summary>
		[AttributeMapping(TableName = "WORDTLM", ColumnName = "ITEM_NO")]
		public string ITEM_NO
		{
			get { return _ITEM_NO; }
			set { _ITEM_NO = value; }
		}
		/// <summary>
		/// 客戶簡稱 S0
		/// 
		/// </summary>
		[AttributeMapping(TableName = "VARIABLE", ColumnName = "ITEM_NAME01")]
		public string ITEM_NAME01
		{
			get { return _ITEM_NAME01; }
			set { _ITEM_NAME01 = value; }
		}
		/// <summary>
		/// 客戶單位 S0 存取時已參照單位轉換
		/// 
		/// </summary>
		[AttributeMapping(TableName = "VARIABLE", ColumnName = "UOM_CODE")]
		public string UOM_CODE
		{
			get { return _UOM_CODE; }
			set { _UOM_CODE = value; }
		}
		/// <summary>
		/// 客戶名稱 S0
		/// 
		/// </summary>
		[AttributeMapping(TableName = "VARIABLE", ColumnName = "ITEM_NAME02")]
		public string ITEM_NAME02
		{
			get { return _ITEM_NAME02; }
			set { _ITEM_NAME02 = value; }
		}
		/// <summary>
		/// 工令需求數量  Q NOT NULL DEC(13,2)
		/// 存取時已參照單位轉換
		/// 
		/// </summary>
		[AttributeMapping(TableName = "WORDTLM", ColumnName = "WO_REQ_QTY")]
		public decimal WO_REQ_QTY
		{
			get { return _WO_REQ_QTY; }
			set { _WO_REQ_QTY = value; }
		}
		/// <summary>
		/// 工令需求日期  D0
		/// 
		/// </summary>
		[AttributeMapping(TableName = "WORDTLM", ColumnName = "WO_REQ_DATE")]
		public DateTime WO_REQ_DATE
		{
			// WO_REQ_DATE holds DateTime.MinValue until it is loaded or set.
			get { return _WO_REQ_DATE; }
			set { _WO_REQ_DATE = value; }
		}
		/// <summary>
		/// 承辦人  S0 Ixlelin.UserPanel.VHAND_CODE --參考 VHAND_CODE
		/// 承辦人
		/// </summary>
		[AttributeMapping(TableName = "WORDTLM", ColumnName = "HAND_CODE")]
		public string HAND_CODE
		{
			get { return _HAND_CODE; }
			set { _HAND_CODE = value; }
		}
		/// <summary>
		/// 備註 S0
		/// 
		/// </summary>
		[AttributeMapping(TableName = "WORDTLM", ColumnName = "WO_DT_RMKS")]
		public string WO_DT_RMKS
		{
			get { return _WO_DT_RMKS; }
			set { _WO_DT_RMKS = value; }
		}
		//--SYMBOLS PROPERTIES--
		public string DATA_STATUS_CODE
		{
			get { return _DATA_STATUS_CODE; }
			set { _DATA_STATUS_CODE = value; }
		}
		public string DATA_ATVT_CODE
		{
			get { return _DATA_ATVT_CODE; }
			set { _DATA_ATVT_CODE = value; }
		}
		public string ATVT_CODE
		{
			get { return _ATVT_CODE; }
			set { _ATVT_CODE = value; }
		}
		//--SYMBOLS PROPERTIES--
		//--PARAMETER PROPERTIES--
		/// <summary>
		/// P_DATA  S0
		/// Property AKA:資料參數        
		/// </summary>
		public string P_DATA
		{
			get { return _P_DATA; }
			set { _P_DATA = value; }
		}
		//--PARAMETER PROPERTIES--

		//--TAG PROPERTIES--
		//WXF PROPERTIES
		public Wxf Wxf
		{
			get { return _Wxf; }
			set { _Wxf = value; }
		}

		//--EntityObject PROPERTIES--
		public string PK_DATA
		{
			// The key is encoded as Base64 of "WO_DT=" plus the date, the same name=value form the
			// PICKUP branch of the panel decodes; WO_NO is not included.
			get
			{
				return ZZGeneral.Base64Encoder(
		"WO_DT=" + WO_DT);
			}//--GET--
		}//--EntityObject PROPERTIES--

		/// <summary>
		/// Security Code Part.1
		/// </summary>
		public string USECURITY_CODE1
		{
			get { return _USECURITY_CODE1; }
			set { _USECURITY_CODE1 = value; }
		}
		/// <summary>
		/// Security Code Part.2
		/// </summary>
		public string USECURITY_CODE2
		{
			get { return _USECURITY_CODE2; }
			set { _USECURITY_CODE2 = value; }
		}
		/// <summary>
		/// Security Code Part.3
		/// </summary>
		public string USECURITY_CODE3
		{
			get { return _USECURITY_CODE3; }
			set { _USECURITY_CODE3 = value; }
		}
		/// <summary>
		/// Security Code Part.4
		/// </summary>
		public string USECURITY_CODE4
		{
			get { return _USECURITY_CODE4; }
			set { _USECURITY_CODE4 = value; }
		}
		/// <summary>
		/// Security Code Part.5
		/// </summary>
		public string USECURITY_CODE5
		{
			get { return _USECURITY_CODE5; }
			set { _USECURITY_CODE5 = value; }
		}
		/// <summary>
		/// Security Code Part.6
		/// </summary>
		public string USECURITY_CODE6
		{
			get { return _USECURITY_CODE6; }
			set { _USECURITY_CODE6 = value; }
		}
		/// <summary>
		/// Security UserGroup Right At
		/// </summary>
		public int USECURITY_RIGHT
		{
			get { return _USECURITY_RIGHT; }
			set { _USECURITY_RIGHT = value; }
		}
		/// <summary>
		/// 建立日期時間
		/// </summary>
		public string UZADD_DATE
		{
			get { return _UZADD_DATE; }
			set { _UZADD_DATE = value; }
		}
		/// <summary>
		/// 建立人員
		/// </summary>
		public string UZADD_USER
		{
			get { return _UZADD_USER; }
			set { _UZADD_USER = value; }
		}
		/// <summary>
		/// 修改日期時間
		/// </summary>
		public string UZCHG_DATE
		{
			get { return _UZCHG_DATE; }
			set { _UZCHG_DATE = value; }
		}
		/// <summary>
		/// 修改人員
		/// </summary>
		public string UZCHG_USER
		{
			get { return _UZCHG_USER; }
			set { _UZCHG_USER = value; }
		}
		//--TAG PROPERTIES--
	}//--End of DataEntity
}//--The End of File--
