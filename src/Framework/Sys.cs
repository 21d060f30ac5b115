using System.Linq;
using Dot.StreamObject;
using Ixlelin.Framework;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.UI;

namespace Ixlelin.Sys
{
	/// <summary>
	/// The signed-in users by live block (ZZLIVEBLOCK). Sign-in itself is another program: an
	/// unknown live block reads an empty LOGON_ID, which holds no rights.
	/// </summary>
	public class XLiveManagement
	{
		private static XLiveManagement _Instance = new XLiveManagement();

		public static XLiveManagement getInstance()
		{
			return _Instance;
		}
		public string DbName { get; set; } = "";

		/// <summary>
		/// LOGON_ID and LOGON_LANG of a live block.
		/// </summary>
		public VContexts this[string cLiveBlock]
		{
			get
			{
				return new StreamContext(DbName).Rows("SELECT LOGON_ID, LOGON_LANG FROM ZZLIVEBLOCK WHERE LIVE_BLOCK = @p0", cLiveBlock).FirstOrDefault() ?? new VContexts();
			}
		}
	}

	/// <summary>
	/// The tabs of a program (ZZPANEL).
	/// </summary>
	public class dbTab : BLogic
	{
		public WebPanels Panels { get; private set; } = new WebPanels();

		public void Create()
		{
			Panels = new WebPanels();
			foreach (VContexts oRow in Trans.Rows("SELECT PANEL_CODE, CAPTION FROM ZZPANEL WHERE UID_CODE = @p0 ORDER BY ORDINAL", UID_CODE))
				Panels.Tabs.Add(new System.Collections.Generic.KeyValuePair<string, string>(oRow["PANEL_CODE"], oRow["CAPTION"]));
		}
	}

	/// <summary>
	/// The toolbar of the button sets BTNS_CODE for an entity in DATA_STATUS_CODE.
	/// </summary>
	public class dbToolbar : BLogic
	{
		public string BTNS_CODE { get; set; } = "";
		public string DATA_STATUS_CODE { get; set; } = "";
		public WebBTNS XWebBTNS { get; private set; } = new WebBTNS();

		public void Process()
		{
			ZZBTNS oBTNS = new ZZBTNS();
			oBTNS.BTNS_CODE = BTNS_CODE;
			oBTNS.Trans = Trans;
			oBTNS.DATA_STATUS_CODE = DATA_STATUS_CODE;
			oBTNS.Process();
			XWebBTNS = new WebBTNS();
			XWebBTNS.Buttons = oBTNS.BTNS;
		}
	}
}
