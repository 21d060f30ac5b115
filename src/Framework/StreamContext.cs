using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Ixlelin.Framework;
using Npgsql;

namespace Dot.StreamObject
{
	/// <summary>
	/// The database of one configured connection string. A Writeable context keeps one
	/// connection and transaction until Commit, RollBack or Close, and goes on after Commit;
	/// otherwise each command opens a connection of its own and closes it after.
	/// </summary>
	public class StreamContext
	{
		/// <summary>
		/// The connection strings as configured when the process first asked for one.
		/// </summary>
		private static ConnectionStringSettingsCollection _ConnectionStrings = ConfigurationManager.ConnectionStrings;
		private static Dictionary<string, List<string>> _Keys = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);
		private string _ConnectionString;
		private NpgsqlConnection _Connection;
		private NpgsqlTransaction _Transaction;

		public StreamContext(string cDbName)
		{
			_ConnectionString = _ConnectionStrings[cDbName].ConnectionString;
		}
		public bool Writeable { get; set; }
		/// <summary>
		/// Values of the statement that the next QueryRows opens.
		/// </summary>
		internal List<object> Parameters { get; set; } = new List<object>();

		#region Entities
		public List<EntityObject> RetrieveEntitys(CriteriaRetrieve oCriteria)
		{
			List<object> oValues = new List<object>();
			string cSQL = oCriteria.Sql(oValues);
			List<PropertyInfo> oColumns = EntityObject.Columns(oCriteria.EntityType);
			List<EntityObject> oEntities = new List<EntityObject>();
			foreach (object[] oRow in Query(cSQL, oValues))
			{
				EntityObject oEntity = (EntityObject)Activator.CreateInstance(oCriteria.EntityType);
				for (int i = 0; i < oColumns.Count; i++)
					EntityObject.SetColumn(oEntity, oColumns[i], oRow[i]);
				oEntity.Verified = true;
				oEntities.Add(oEntity);
			}
			return oEntities;
		}
		public List<T> RetrieveEntitys<T>(CriteriaRetrieve oCriteria) where T : EntityObject
		{
			return RetrieveEntitys(oCriteria).Cast<T>().ToList();
		}
		/// <summary>
		/// The first entity the criteria finds, or null.
		/// </summary>
		public EntityObject RetrieveEntity(CriteriaRetrieve oCriteria)
		{
			oCriteria.Top = 1;
			return RetrieveEntitys(oCriteria).FirstOrDefault();
		}
		/// <summary>
		/// Loads the row with the entity's key values; Verified tells whether it was found.
		/// </summary>
		public void RetrieveEntity(EntityObject oEntity)
		{
			CriteriaRetrieve oCriteria = KeyCriteria(oEntity);
			EntityObject oFound = RetrieveEntity(oCriteria);
			oEntity.Verified = oFound != null;
			if (oFound != null)
				foreach (PropertyInfo oProperty in EntityObject.Columns(oEntity.GetType()))
					oProperty.SetValue(oEntity, oProperty.GetValue(oFound));
		}
		/// <summary>
		/// Inserts a new entity, or updates a loaded one by its key.
		/// </summary>
		public void SaveChanges(EntityObject oEntity)
		{
			Type oType = oEntity.GetType();
			List<PropertyInfo> oColumns = EntityObject.Columns(oType);
			List<object> oValues = oColumns.Select(p => EntityObject.GetColumn(oEntity, p)).ToList();
			List<string> oNames = oColumns.Select(EntityObject.ColumnOf).ToList();
			string cSQL;
			if (oEntity.Verified)
			{
				List<object> oKeyValues = new List<object>(oValues);
				cSQL = "UPDATE " + EntityObject.TableOf(oType) + " SET "
					+ string.Join(", ", oNames.Select((n, i) => n + " = @p" + i))
					+ " WHERE " + KeyCriteria(oEntity).Condition.Sql(oKeyValues);
				oValues = oKeyValues;
			}
			else
			{
				cSQL = "INSERT INTO " + EntityObject.TableOf(oType) + " (" + string.Join(", ", oNames)
					+ ") VALUES (" + string.Join(", ", oNames.Select((n, i) => "@p" + i)) + ")";
			}
			Execute(cSQL, oValues);
			oEntity.Verified = true;
		}
		/// <summary>
		/// Deletes the entity's row by its key.
		/// </summary>
		public void DeleteEntity(EntityObject oEntity)
		{
			List<object> oValues = new List<object>();
			Execute("DELETE FROM " + EntityObject.TableOf(oEntity.GetType()) + " WHERE " + KeyCriteria(oEntity).Condition.Sql(oValues), oValues);
		}
		/// <summary>
		/// A criteria on the entity's key column values.
		/// </summary>
		private CriteriaRetrieve KeyCriteria(EntityObject oEntity)
		{
			CriteriaRetrieve oCriteria = new CriteriaRetrieve(oEntity.GetType());
			Condition oCondition = oCriteria.NewCondition();
			List<string> oKeys = KeyColumns(EntityObject.TableOf(oEntity.GetType()));
			foreach (PropertyInfo oProperty in EntityObject.Columns(oEntity.GetType()))
				if (oKeys.Contains(EntityObject.ColumnOf(oProperty), StringComparer.OrdinalIgnoreCase))
					oCondition.Equals(EntityObject.ColumnOf(oProperty), EntityObject.GetColumn(oEntity, oProperty));
			return oCriteria;
		}
		#endregion

		#region Transaction
		public void Commit()
		{
			if (_Transaction != null)
				_Transaction.Commit();
			_Transaction = null;
		}
		public void RollBack()
		{
			if (_Transaction != null)
				_Transaction.Rollback();
			_Transaction = null;
		}
		public void Close()
		{
			RollBack();
			if (_Connection != null)
				_Connection.Dispose();
			_Connection = null;
		}
		#endregion

		#region Commands
		/// <summary>
		/// The primary key columns of a table, as PostgreSQL declares them.
		/// </summary>
		internal List<string> KeyColumns(string cTable)
		{
			lock (_Keys)
			{
				if (!_Keys.ContainsKey(cTable))
					_Keys[cTable] = Query("SELECT a.attname FROM pg_index i JOIN pg_attribute a ON a.attrelid = i.indrelid AND a.attnum = ANY(i.indkey) WHERE i.indisprimary AND i.indrelid = to_regclass(@p0)",
						new List<object> { Column(cTable) }).Select(r => (string)r[0]).ToList();
				return _Keys[cTable];
			}
		}
		/// <summary>
		/// The rows of a query whose values are @p0, @p1 ...; a NULL reads null. oNames, when
		/// given, gets the column names.
		/// </summary>
		internal List<object[]> Query(string cSQL, IList<object> oValues, List<string> oNames = null)
		{
			List<object[]> oRows = new List<object[]>();
			Run(cSQL, oValues, oCommand =>
			{
				using (NpgsqlDataReader oReader = oCommand.ExecuteReader())
				{
					for (int i = 0; oNames != null && i < oReader.FieldCount; i++)
						oNames.Add(oReader.GetName(i));
					while (oReader.Read())
					{
						object[] oRow = new object[oReader.FieldCount];
						oReader.GetValues(oRow);
						oRows.Add(oRow.Select(v => v is DBNull ? null : v).ToArray());
					}
				}
			});
			return oRows;
		}
		/// <summary>
		/// The rows of a query, each as a record of its column names.
		/// </summary>
		internal List<VContexts> Rows(string cSQL, params object[] oValues)
		{
			List<string> oNames = new List<string>();
			List<object[]> oRows = Query(cSQL, oValues, oNames);
			return oRows.Select(r =>
			{
				VContexts oContexts = new VContexts();
				for (int i = 0; i < oNames.Count; i++)
					oContexts[oNames[i]] = Convert.ToString(r[i], System.Globalization.CultureInfo.InvariantCulture);
				return oContexts;
			}).ToList();
		}
		internal void Execute(string cSQL, IList<object> oValues)
		{
			Run(cSQL, oValues, oCommand => oCommand.ExecuteNonQuery());
		}
		private void Run(string cSQL, IList<object> oValues, Action<NpgsqlCommand> oAction)
		{
			NpgsqlConnection oConnection = Writeable ? _Connection : null;
			if (oConnection == null)
			{
				oConnection = new NpgsqlConnection(_ConnectionString);
				oConnection.Open();
			}
			try
			{
				if (Writeable)
				{
					_Connection = oConnection;
					if (_Transaction == null)
						_Transaction = oConnection.BeginTransaction();
				}
				using (NpgsqlCommand oCommand = new NpgsqlCommand(cSQL, oConnection, _Transaction))
				{
					for (int i = 0; i < oValues.Count; i++)
						oCommand.Parameters.AddWithValue("p" + i, oValues[i] ?? DBNull.Value);
					oAction(oCommand);
				}
			}
			finally
			{
				if (!Writeable)
					oConnection.Dispose();
			}
		}
		/// <summary>
		/// A column or table name as it may stand in SQL: a name, or table.name.
		/// </summary>
		internal static string Column(string cName)
		{
			if (!Regex.IsMatch(cName, @"^[A-Za-z_][A-Za-z0-9_]*(\.[A-Za-z_][A-Za-z0-9_]*)?$"))
				throw new ArgumentException("Not a column name: " + cName);
			return cName;
		}
		#endregion
	}
}
