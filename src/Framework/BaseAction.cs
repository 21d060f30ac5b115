using System.Text;
using System.Web;
using System.Web.UI;
using Dot.StreamObject;

namespace Ixlelin.Framework.UI
{
	/// <summary>
	/// The page of a program, served as the handler of its .aspx path: OnInit reads the
	/// request, Process dispatches the event (ZZEventArgs) and Render writes the page.
	/// </summary>
	public abstract class BaseAction : IHttpHandler
	{
		public StreamContext Trans { get; set; }
		public string DbName { get; set; } = "";
		public string ZZEventArgs { get; set; } = "";
		public string ZZVIEW_STATUS_CODE { get; set; } = "";

		#region Events
		public virtual void OnRetrieve(string cDefined_Code)
		{
		}
		public virtual void OnDefault()
		{
		}
		public virtual void OnUpdate()
		{
		}
		public virtual void OnAddNew()
		{
		}
		public virtual void OnDelete()
		{
		}
		public virtual void OnUserDef(string cAction_Code, string cDefined_Code)
		{
		}
		/// <summary>
		/// "RETRIEVE:code" or an empty event retrieves; DEFAULT, ADDNEW, UPDATE and DELETE go to
		/// their handlers; any other "action:code" is a user-defined event.
		/// </summary>
		public virtual void Process()
		{
			string[] oArgs = (ZZEventArgs ?? "").Split(new char[] { ':' }, 2);
			string cCode = oArgs.Length > 1 ? oArgs[1] : "";
			switch (oArgs[0])
			{
				case "":
				case "RETRIEVE": OnRetrieve(cCode); break;
				case "DEFAULT": OnDefault(); break;
				case "ADDNEW": OnAddNew(); break;
				case "UPDATE": OnUpdate(); break;
				case "DELETE": OnDelete(); break;
				default: OnUserDef(oArgs[0], cCode); break;
			}
		}
		#endregion

		#region Page
		public virtual void OnInit(HttpContext objHttpContext)
		{
		}
		public virtual void Render(HtmlTextWriter objTextWriter)
		{
		}
		public bool IsReusable
		{
			get { return false; }
		}
		public void ProcessRequest(HttpContext objHttpContext)
		{
			objHttpContext.Response.ContentType = "text/html";
			objHttpContext.Response.ContentEncoding = Encoding.UTF8;
			OnInit(objHttpContext);
			Process();
			HtmlTextWriter oWriter = new HtmlTextWriter(objHttpContext.Response.Output);
			Render(oWriter);
			oWriter.Flush();
		}
		#endregion
	}
}
