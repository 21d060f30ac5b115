/*
 * Resets and queries the shared test database. Reset runs schema.sql and then seed.sql from the
 * build output's db folder as one batch. Run executes a statement and Value reads one cell, each
 * on a new StreamContext. Parallel test runs are off because every test uses this one database.
 */
using System.IO;
using Dot.StreamObject;
using Ixlelin.Framework.Util;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Ixlelin.UserPanel.Tests
{
	/// <summary>
	/// The test database: reloads schema and seed data, and reads single values.
	/// </summary>
	static class Db
	{
		public static void Reset()
		{
			string cDir = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "db");
			Run(File.ReadAllText(Path.Combine(cDir, "schema.sql")) + File.ReadAllText(Path.Combine(cDir, "seed.sql")));
		}
		public static void Run(string cSQL, params object[] oValues)
		{
			new StreamContext(ZZGeneral.DbName()).Execute(cSQL, oValues);
		}
		public static object Value(string cSQL, params object[] oValues)
		{
			var oRows = new StreamContext(ZZGeneral.DbName()).Query(cSQL, oValues);
			// No rows gives null, so a test can assert that a row is gone.
			return oRows.Count == 0 ? null : oRows[0][0];
		}
	}
}
