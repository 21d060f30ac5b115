/*
 * Maps one HANDTBM row to an entity whose only mapped column is HAND_CODE.
 */
using System;
using Dot.StreamObject;

namespace Ixlelin.Entity
{
	/// <summary>
	/// Handler; key HAND_CODE.
	/// </summary>
	public class HANDTBMEntity : EntityObject
	{
		[AttributeMapping(TableName = "HANDTBM", ColumnName = "HAND_CODE")]
		public string HAND_CODE { get; set; } = "";
	}
}
