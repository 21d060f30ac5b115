using System.Collections.Generic;

namespace Dot.StreamObject
{
	/// <summary>
	/// Reads the rows of a SQL text through a context, binding the values the context holds
	/// for it (see ZZQLite.Make).
	/// </summary>
	public class QueryRows
	{
		private StreamContext _Trans;
		private List<object[]> _Rows;
		private int _Row;

		public QueryRows(StreamContext oTrans)
		{
			_Trans = oTrans;
		}
		public string CommandText { get; set; } = "";
		/// <summary>
		/// The most rows read; 0 reads all.
		/// </summary>
		public int Top { get; set; }

		public void Open()
		{
			List<object> oValues = _Trans.Parameters;
			_Trans.Parameters = new List<object>();
			_Rows = _Trans.Query(CommandText, oValues);
			if (Top > 0 && _Rows.Count > Top)
				_Rows.RemoveRange(Top, _Rows.Count - Top);
			_Row = 0;
		}
		public bool EOF
		{
			get { return _Row >= _Rows.Count; }
		}
		public void MoveNext()
		{
			_Row++;
		}
		public object this[int iColumn]
		{
			get { return _Rows[_Row][iColumn]; }
		}
		public void Close()
		{
			_Rows = new List<object[]>();
		}
	}
}
