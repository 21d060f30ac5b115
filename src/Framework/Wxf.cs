using System.Collections.Generic;
using Dot.StreamObject;

namespace Ixlelin.Framework
{
	/// <summary>
	/// A table of query rows: the columns are declared first, then each row is added, filled
	/// and kept with Update, with its key (PK_DATA).
	/// </summary>
	public class Wxf
	{
		private Dictionary<string, object> _Row;

		internal List<AttributeMapping> Columns { get; private set; } = new List<AttributeMapping>();
		public List<Dictionary<string, object>> Rows { get; private set; } = new List<Dictionary<string, object>>();

		#region Declare
		public void XDeclareStart()
		{
			Columns = new List<AttributeMapping>();
			Rows = new List<Dictionary<string, object>>();
		}
		public void XDeclare(AttributeMapping oMapping)
		{
			Columns.Add(oMapping);
		}
		public void XDeclareFinal()
		{
		}
		#endregion

		#region Rows
		/// <summary>
		/// Starts a new row.
		/// </summary>
		public void AddNew()
		{
			_Row = new Dictionary<string, object>();
		}
		/// <summary>
		/// A value of the row being filled.
		/// </summary>
		public object this[string cName]
		{
			set { _Row[cName] = value; }
		}
		/// <summary>
		/// The key of the row being filled.
		/// </summary>
		public string PK_DATA
		{
			set { _Row["PK_DATA"] = value; }
		}
		/// <summary>
		/// Keeps the row being filled.
		/// </summary>
		public void Update()
		{
			Rows.Add(_Row);
		}
		#endregion
	}
}
