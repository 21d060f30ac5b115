/*
 * Maps a WORDTLM row to an entity; the context selects, inserts and updates its mapped columns in
 * property order, and matches rows on whichever columns PostgreSQL declares as the table's primary
 * key.
 */
using System;
using Dot.StreamObject;

namespace Ixlelin.Entity
{
	/// <summary>
	/// Work order detail line; key WO_DT.
	/// </summary>
	public class WORDTLMEntity : EntityObject
	{
		[AttributeMapping(TableName = "WORDTLM", ColumnName = "WO_NO")]
		public string WO_NO { get; set; } = "";
		[AttributeMapping(TableName = "WORDTLM", ColumnName = "WO_DT")]
		public string WO_DT { get; set; } = "";
		/// <summary>
		/// A NULL leaves 0, and a read value must convert to int through Convert.ChangeType.
		/// </summary>
		[AttributeMapping(TableName = "WORDTLM", ColumnName = "SERIAL_NO")]
		public int SERIAL_NO { get; set; }
		[AttributeMapping(TableName = "WORDTLM", ColumnName = "ITEM_NO")]
		public string ITEM_NO { get; set; } = "";
		/// <summary>
		/// Read values are converted to decimal; a NULL leaves 0.
		/// </summary>
		[AttributeMapping(TableName = "WORDTLM", ColumnName = "WO_REQ_QTY")]
		public decimal WO_REQ_QTY { get; set; }
		/// <summary>
		/// Left at DateTime.MinValue, the date is written as NULL on insert or update.
		/// </summary>
		[AttributeMapping(TableName = "WORDTLM", ColumnName = "WO_REQ_DATE")]
		public DateTime WO_REQ_DATE { get; set; }
		[AttributeMapping(TableName = "WORDTLM", ColumnName = "HAND_CODE")]
		public string HAND_CODE { get; set; } = "";
		[AttributeMapping(TableName = "WORDTLM", ColumnName = "WO_DT_RMKS")]
		public string WO_DT_RMKS { get; set; } = "";
		[AttributeMapping(TableName = "WORDTLM", ColumnName = "ZADD_DATE")]
		public DateTime ZADD_DATE { get; set; }
		[AttributeMapping(TableName = "WORDTLM", ColumnName = "ZADD_USER")]
		public string ZADD_USER { get; set; } = "";
		[AttributeMapping(TableName = "WORDTLM", ColumnName = "ZCHG_DATE")]
		public DateTime ZCHG_DATE { get; set; }
		[AttributeMapping(TableName = "WORDTLM", ColumnName = "ZCHG_USER")]
		public string ZCHG_USER { get; set; } = "";
		[AttributeMapping(TableName = "WORDTLM", ColumnName = "ZSECURITY_CODE1")]
		public string ZSECURITY_CODE1 { get; set; } = "";
		[AttributeMapping(TableName = "WORDTLM", ColumnName = "ZSECURITY_CODE2")]
		public string ZSECURITY_CODE2 { get; set; } = "";
		[AttributeMapping(TableName = "WORDTLM", ColumnName = "ZSECURITY_CODE3")]
		public string ZSECURITY_CODE3 { get; set; } = "";
		[AttributeMapping(TableName = "WORDTLM", ColumnName = "ZSECURITY_CODE4")]
		public string ZSECURITY_CODE4 { get; set; } = "";
		[AttributeMapping(TableName = "WORDTLM", ColumnName = "ZSECURITY_CODE5")]
		public string ZSECURITY_CODE5 { get; set; } = "";
		[AttributeMapping(TableName = "WORDTLM", ColumnName = "ZSECURITY_CODE6")]
		public string ZSECURITY_CODE6 { get; set; } = "";
		/// <summary>
		/// Data rights filter on this column: AccessCondition keeps rows whose value is at most the
		/// user's SECURITY_RIGHT, so a right of 3 admits rows of 3 or less.
		/// </summary>
		[AttributeMapping(TableName = "WORDTLM", ColumnName = "ZSECURITY_RIGHT")]
		public int ZSECURITY_RIGHT { get; set; }
	}
}
