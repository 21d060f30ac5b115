/*
 * Maps a WORHDTM row to an entity of four columns; SaveChanges inserts it until it is loaded or
 * saved once, then updates it by key.
 */
using System;
using Dot.StreamObject;

namespace Ixlelin.Entity
{
	/// <summary>
	/// Work order header; key WO_NO.
	/// </summary>
	public class WORHDTMEntity : EntityObject
	{
		[AttributeMapping(TableName = "WORHDTM", ColumnName = "WO_NO")]
		public string WO_NO { get; set; } = "";
		[AttributeMapping(TableName = "WORHDTM", ColumnName = "ITEM_NO")]
		public string ITEM_NO { get; set; } = "";
		[AttributeMapping(TableName = "WORHDTM", ColumnName = "ASSM_REQ_QTY")]
		public decimal ASSM_REQ_QTY { get; set; }
		/// <summary>
		/// An unset date is saved as NULL.
		/// </summary>
		[AttributeMapping(TableName = "WORHDTM", ColumnName = "ASSM_REQ_DATE")]
		public DateTime ASSM_REQ_DATE { get; set; }
	}
}
