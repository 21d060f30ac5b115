using System;
using System.Collections.Generic;
using System.Linq;

namespace Dot.StreamObject
{
	/// <summary>
	/// A where clause: its own terms are ANDed; the conditions made by NewCondition are ORed with
	/// each other and that group is ANDed with the terms.
	/// </summary>
	public class Condition
	{
		private List<KeyValuePair<string, object>> _Terms = new List<KeyValuePair<string, object>>();
		private List<Condition> _Conditions = new List<Condition>();

		#region Terms
		public void Equals(string cColumn, object oValue)
		{
			Term(cColumn, "{0} = {1}", oValue);
		}
		public void GreaterThan(string cColumn, object oValue)
		{
			Term(cColumn, "{0} > {1}", oValue);
		}
		public void LessThan(string cColumn, object oValue)
		{
			Term(cColumn, "{0} < {1}", oValue);
		}
		/// <summary>
		/// The text is contained in the column; an empty column adds nothing.
		/// </summary>
		public void Expression(string cColumn, string cText)
		{
			if (cColumn != "")
				Term(cColumn, "strpos(lower(CAST({0} AS TEXT)), lower({1})) > 0", cText);
		}
		/// <summary>
		/// A child condition, ORed with the other children.
		/// </summary>
		public Condition NewCondition()
		{
			Condition oCondition = new Condition();
			_Conditions.Add(oCondition);
			return oCondition;
		}
		/// <summary>
		/// Adds a term from a format of the column {0} and the parameter {1}.
		/// </summary>
		internal void Term(string cColumn, string cFormat, object oValue)
		{
			_Terms.Add(new KeyValuePair<string, object>(string.Format(cFormat, StreamContext.Column(cColumn), "{0}"), oValue));
		}
		#endregion

		#region SQL
		/// <summary>
		/// The SQL of the condition with its values added to oValues; "" when it has no terms.
		/// </summary>
		internal string Sql(List<object> oValues)
		{
			List<string> oParts = new List<string>();
			foreach (KeyValuePair<string, object> oTerm in _Terms)
			{
				oParts.Add(string.Format(oTerm.Key, "@p" + oValues.Count));
				oValues.Add(oTerm.Value);
			}
			List<string> oGroup = _Conditions.Select(c => c.Sql(oValues)).Where(s => s != "").ToList();
			if (oGroup.Count > 0)
				oParts.Add("(" + string.Join(" OR ", oGroup.Select(s => "(" + s + ")")) + ")");
			return string.Join(" AND ", oParts);
		}
		#endregion
	}

	/// <summary>
	/// What to load of an entity type: its condition, order and the most rows (Top, 0 for all).
	/// </summary>
	public class CriteriaRetrieve
	{
		private Condition _Condition = new Condition();
		private List<string> _OrderBy = new List<string>();

		public CriteriaRetrieve(Type oType)
		{
			EntityType = oType;
		}
		internal Type EntityType { get; private set; }
		public int Top { get; set; }
		internal Condition Condition
		{
			get { return _Condition; }
		}

		public Condition NewCondition()
		{
			_Condition = new Condition();
			return _Condition;
		}
		public void OrderBy(string cColumn, bool isAscending)
		{
			_OrderBy.Add(StreamContext.Column(cColumn) + (isAscending ? " ASC" : " DESC"));
		}

		/// <summary>
		/// The SELECT statement of the criteria with its values added to oValues.
		/// </summary>
		internal string Sql(List<object> oValues)
		{
			string cWhere = _Condition.Sql(oValues);
			return "SELECT " + string.Join(", ", EntityObject.Columns(EntityType).Select(p => EntityObject.ColumnOf(p)))
				+ " FROM " + EntityObject.TableOf(EntityType)
				+ (cWhere == "" ? "" : " WHERE " + cWhere)
				+ (_OrderBy.Count == 0 ? "" : " ORDER BY " + string.Join(", ", _OrderBy))
				+ (Top > 0 ? " LIMIT " + Top : "");
		}
	}
}
