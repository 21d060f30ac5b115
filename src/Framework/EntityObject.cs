using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Dot.StreamObject
{
	/// <summary>
	/// Maps a property to a table column; also used as a plain value of a query's select list.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class AttributeMapping : Attribute
	{
		public string TableName { get; set; } = "";
		public string ColumnName { get; set; } = "";
		/// <summary>
		/// The name a query row's value is kept under.
		/// </summary>
		public string Name { get; set; } = "";
	}

	/// <summary>
	/// Base of every entity; Verified is true once it was loaded from a row.
	/// </summary>
	public class EntityObject
	{
		public bool Verified { get; internal set; }

		#region Mapping
		/// <summary>
		/// The table of the entity: the one its mappings name.
		/// </summary>
		internal static string TableOf(Type oType)
		{
			return Columns(oType).Select(p => p.GetCustomAttribute<AttributeMapping>().TableName).First();
		}

		/// <summary>
		/// The mapped properties of the entity type.
		/// </summary>
		internal static List<PropertyInfo> Columns(Type oType)
		{
			return oType.GetProperties().Where(p => p.GetCustomAttribute<AttributeMapping>() != null).ToList();
		}

		/// <summary>
		/// The column a property is mapped to.
		/// </summary>
		internal static string ColumnOf(PropertyInfo oProperty)
		{
			return oProperty.GetCustomAttribute<AttributeMapping>().ColumnName;
		}

		/// <summary>
		/// Sets a property from a column value; a null leaves the property as it is.
		/// </summary>
		internal static void SetColumn(EntityObject oEntity, PropertyInfo oProperty, object oValue)
		{
			if (oValue != null)
				oProperty.SetValue(oEntity, Convert.ChangeType(oValue, oProperty.PropertyType));
		}

		/// <summary>
		/// A property's value as a parameter; an unset date is NULL.
		/// </summary>
		internal static object GetColumn(EntityObject oEntity, PropertyInfo oProperty)
		{
			object oValue = oProperty.GetValue(oEntity);
			return oValue is DateTime && (DateTime)oValue == DateTime.MinValue ? null : oValue;
		}
		#endregion
	}
}
