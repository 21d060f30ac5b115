using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using Dot.StreamObject;

namespace Ixlelin.Framework.UI
{
	/// <summary>
	/// A field of a form. It is editable when the view status is listed in STATUS_CODE
	/// ("ADDNEW,UPDATE"), a hidden input for "HIDDEN" and read-only otherwise.
	/// </summary>
	public class AComponent
	{
		public string Name { get; set; } = "";
		public string Text { get; set; } = "";
		public int Length { get; set; }
		public int Height { get; set; }
		public int Decimal_Point { get; set; }
		public string STATUS_CODE { get; set; } = "";
		public bool Compulsory { get; set; }
		public string Caption { get; set; } = "";
		public int COLSPAN { get; set; } = 1;
		public int ROWSPAN { get; set; } = 1;
		public int Index { get; set; }
		public bool NEW_LINE { get; set; }
		public bool NEW_CELL { get; set; }
		public bool LINE_REVEAL { get; set; }

		internal bool IsHidden
		{
			get { return STATUS_CODE == "HIDDEN"; }
		}
		internal bool IsEditable(string cVIEW_STATUS_CODE)
		{
			return STATUS_CODE.Split(',').Contains(cVIEW_STATUS_CODE);
		}
		/// <summary>
		/// Writes the input of the field.
		/// </summary>
		internal virtual void RenderInput(HtmlTextWriter w, bool isEditable, StreamContext oTrans)
		{
			string cAttributes = Attributes(w, isEditable, oTrans);
			w.Write("<input type=\"text\" name=\"{0}\" value=\"{1}\" size=\"{2}\"{3}{4}{5}>", Encode(Name), Encode(Text),
				Length < 10 ? 10 : Length > 50 ? 50 : Length, Length > 0 ? " maxlength=\"" + Length + "\"" : "", isEditable ? "" : " readonly", cAttributes);
		}
		/// <summary>
		/// More attributes of the input; what they refer to is written first.
		/// </summary>
		internal virtual string Attributes(HtmlTextWriter w, bool isEditable, StreamContext oTrans)
		{
			return "";
		}
		internal static string Encode(string cText)
		{
			return HttpUtility.HtmlEncode(cText ?? "");
		}
	}

	/// <summary>
	/// A text box, with a script run when it loses focus and a pick list (Browser).
	/// </summary>
	public class WebTextBox : AComponent
	{
		public string OnBlurEvents { get; set; } = "";
		public WebBrowser Browser { get; set; }
		public string UGET_CODE { get; set; } = "";

		internal override string Attributes(HtmlTextWriter w, bool isEditable, StreamContext oTrans)
		{
			string cList = isEditable && Browser != null ? Browser.Render(w, Name, oTrans) : "";
			return (isEditable && OnBlurEvents != "" ? " onblur=\"" + Encode(OnBlurEvents) + "\"" : "")
				+ (cList != "" ? " list=\"" + cList + "\"" : "");
		}
	}

	public class WebDigitBox : WebTextBox
	{
	}

	public class WebFloatBox : WebTextBox
	{
	}

	/// <summary>
	/// A date box; Title tells the date format.
	/// </summary>
	public class WebDateBox : WebTextBox
	{
		public string Title { get; set; } = "";

		internal override string Attributes(HtmlTextWriter w, bool isEditable, StreamContext oTrans)
		{
			return base.Attributes(w, isEditable, oTrans) + " placeholder=\"" + Encode(Title) + "\"";
		}
	}

	public class WebMemoBox : WebTextBox
	{
		internal override void RenderInput(HtmlTextWriter w, bool isEditable, StreamContext oTrans)
		{
			w.Write("<textarea name=\"{0}\" cols=\"60\" rows=\"2\"{1}>{2}</textarea>", Encode(Name), isEditable ? "" : " readonly", Encode(Text));
		}
	}

	/// <summary>
	/// A check box; checked is "YES".
	/// </summary>
	public class WebCheckBox : AComponent
	{
		internal override void RenderInput(HtmlTextWriter w, bool isEditable, StreamContext oTrans)
		{
			w.Write("<input type=\"checkbox\" name=\"{0}\" value=\"YES\"{1}{2}>", Encode(Name), Text == "YES" ? " checked" : "", isEditable ? "" : " onclick=\"return false\"");
		}
	}

	public class WebHideBox : AComponent
	{
	}

	/// <summary>
	/// A value shown, never edited.
	/// </summary>
	public class WebCaption : AComponent
	{
	}

	/// <summary>
	/// The pick list of a text box: the values of the ACTIVE_FIELD column ("TABLE.COLUMN").
	/// </summary>
	public class WebBrowser
	{
		public string UGET_CODE { get; set; } = "";
		public string Data_Viewer { get; set; } = "";
		public string ACTIVE_FIELD { get; set; } = "";

		/// <summary>
		/// Writes the pick list and returns its id; "" when ACTIVE_FIELD names no column.
		/// </summary>
		internal string Render(HtmlTextWriter w, string cName, StreamContext oTrans)
		{
			string[] oParts = ACTIVE_FIELD.Split('.');
			if (oParts.Length != 2 || oParts[0] == "" || oParts[1] == "")
				return "";
			string cColumn = StreamContext.Column(oParts[1]);
			w.Write("<datalist id=\"{0}_List\">", AComponent.Encode(cName));
			foreach (object[] oRow in oTrans.Query("SELECT DISTINCT " + cColumn + " FROM " + StreamContext.Column(oParts[0]) + " ORDER BY 1", new List<object>()))
				w.Write("<option value=\"{0}\">", AComponent.Encode(System.Convert.ToString(oRow[0])));
			w.Write("</datalist>");
			return AComponent.Encode(cName) + "_List";
		}
	}

	/// <summary>
	/// A form: its fields laid out by Index, a row starting at NEW_LINE, and the fields given
	/// through AuthObject in a read-only section of their own.
	/// </summary>
	public class XForm
	{
		private List<AComponent> _Objects = new List<AComponent>();
		private List<AComponent> _AuthObjects = new List<AComponent>();
		private List<VContexts> _Depends = new List<VContexts>();

		public string UID_CODE { get; set; } = "";
		public string DbName { get; set; } = "";

		public void AddObject(AComponent oComponent)
		{
			_Objects.Add(oComponent);
		}
		public void AuthObject(AComponent oComponent)
		{
			_AuthObjects.Add(oComponent);
		}
		public void AddXDepend(List<VContexts> oDepends)
		{
			_Depends.AddRange(oDepends);
		}
		internal IEnumerable<AComponent> Components
		{
			get { return _Objects.Concat(_AuthObjects); }
		}

		internal void Render(HtmlTextWriter w, string cVIEW_STATUS_CODE)
		{
			StreamContext oTrans = new StreamContext(DbName);
			foreach (AComponent oComponent in _Objects.Where(c => c.IsHidden || c is WebHideBox))
				w.Write("<input type=\"hidden\" name=\"{0}\" value=\"{1}\">", AComponent.Encode(oComponent.Name), AComponent.Encode(oComponent.Text));
			RenderTable(w, "xform", _Objects.Where(c => !c.IsHidden && !(c is WebHideBox)).OrderBy(c => c.Index), cVIEW_STATUS_CODE, oTrans);
			RenderTable(w, "xauth", _AuthObjects, "", oTrans);
		}
		private void RenderTable(HtmlTextWriter w, string cClass, IEnumerable<AComponent> oComponents, string cVIEW_STATUS_CODE, StreamContext oTrans)
		{
			if (!oComponents.Any())
				return;
			w.Write("<table class=\"{0}\"><tr>", cClass);
			bool isFirst = true;
			foreach (AComponent oComponent in oComponents)
			{
				if (oComponent.NEW_LINE && !isFirst)
					w.Write("</tr><tr>");
				isFirst = false;
				w.Write("<th>{0}{1}</th><td colspan=\"{2}\">", AComponent.Encode(oComponent.Caption), oComponent.Compulsory ? "<span class=\"must\">*</span>" : "", oComponent.COLSPAN);
				oComponent.RenderInput(w, oComponent.IsEditable(cVIEW_STATUS_CODE), oTrans);
				w.Write("</td>");
			}
			w.Write("</tr></table>");
		}
	}
}
