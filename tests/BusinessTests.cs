/*
 * Exercises the UID08028B business model (browsing, lookup, rights, defaults, add, update, delete
 * and search) and the criteria builder against a database reset before each test. Each call builds
 * a model for a given user on a new writable connection through Model and Trans. The connections
 * are collected in a static list and closed in Dispose. Results are checked through the returned
 * entity's fields and its exceptions, flattened by Codes into "Name:Logistic" pairs. Tests that
 * check stored rows commit their own connection before reading through Db.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dot.StreamObject;
using Ixlelin.Entity;
using Ixlelin.Framework;
using Ixlelin.Framework.Util;
using Xunit;

namespace Ixlelin.UserPanel.Tests
{
	/// <summary>
	/// The jobs of UID08028BM called as the action calls them, against the seeded database.
	/// </summary>
	public class BusinessTests : IDisposable
	{
		/// <summary>
		/// The seeded lines of this work order have keys made of this number plus a four-digit
		/// serial, 0001 to 0003, as the browsing test expects.
		/// </summary>
		private const string WO1 = "WO2026120001";
		/// <summary>
		/// xUnit creates a new instance for each test, so the constructor resets the database and
		/// Dispose closes every connection the test opened. The list is static so that the static
		/// helpers can register connections in it.
		/// </summary>
		private static List<StreamContext> _Trans = new List<StreamContext>();

		public BusinessTests()
		{
			Db.Reset();
		}
		public void Dispose()
		{
			_Trans.ForEach(t => t.Close());
			_Trans.Clear();
		}

		/// <summary>
		/// The live block is derived from the user, for example LB-GUEST for GUEST. Trans, the live
		/// block and the logon id are all set before Initialize runs.
		/// </summary>
		private static UID08028BM Model(StreamContext oTrans, string cUser = "ADMIN")
		{
			UID08028BM oModel = new UID08028BM();
			oModel.Trans = oTrans;
			oModel.ZZLiveBlock = "LB-" + cUser;
			oModel.ZZLOGON_ID = cUser;
			oModel.Initialize();
			return oModel;
		}
		private static StreamContext Trans()
		{
			StreamContext oTrans = new StreamContext(ZZGeneral.DbName());
			oTrans.Writeable = true;
			_Trans.Add(oTrans);
			return oTrans;
		}
		/// <summary>
		/// With no line key, the entity names only the work order, which is the form used for
		/// FIRST, LAST and lookups.
		/// </summary>
		private static UID08028BE Line(string cWO_DT = "", string cWO_NO = WO1)
		{
			return new UID08028BE { WO_NO = cWO_NO, WO_DT = cWO_DT };
		}
		private static UID08028BE Retrieve(string cCode, UID08028BE oEntity, string cUser = "ADMIN", XEventArgs oArgs = null)
		{
			oArgs = oArgs ?? new XEventArgs();
			oArgs.UDEF_CODE = cCode;
			// Each retrieve uses a new model on a new connection, so one retrieve cannot see
			// another's uncommitted work.
			return Model(Trans(), cUser).Retrieves(oArgs, oEntity);
		}
		private static string Codes(UID08028BE oEntity)
		{
			// For example, two exceptions give "ITEM_NO:DataMiss,WO_REQ_QTY:DataMiss", and none
			// gives "".
			return string.Join(",", oEntity.Exceptions.Select(e => e.Name + ":" + e.Logistic));
		}

		[Fact]
		public void Retrieves_BrowsesTheLinesOfOneWorkOrder()
		{
			UID08028BE oFirst = Retrieve("FIRST", Line());
			Assert.Equal("Verified", oFirst.DATA_STATUS_CODE);
			Assert.Equal(new object[] { "WO20261200010001", 1, "PUMP-100", "Water pump", "SET", 1.00M, "Bearing", "HQ" },
				new object[] { oFirst.WO_DT, oFirst.SERIAL_NO, oFirst.ASSM_NO, oFirst.ASSM_NAME01, oFirst.ASSM_UOM, oFirst.ASSM_REQ_QTY, oFirst.ITEM_NAME01, oFirst.USECURITY_CODE1 });
			Assert.Equal("WO20261200010002", Retrieve("NEXT", Line("WO20261200010001")).WO_DT);
			Assert.Equal("WO20261200010001", Retrieve("PREV", Line("WO20261200010002")).WO_DT);
			Assert.Equal("WO20261200010003", Retrieve("LAST", Line()).WO_DT);
			// An empty code retrieves the given line itself, and CANCEL without a key falls back
			// to the first line.
			Assert.Equal("WO20261200010002", Retrieve("", Line("WO20261200010002")).WO_DT);
			Assert.Equal("WO20261200010001", Retrieve("CANCEL", Line()).WO_DT);
			Assert.Equal("WO20261200010003", Retrieve("ACTIVETAB", Line("WO20261200010003")).WO_DT);
			// Moving past the last line gives DataEOF and moving before the first gives DataBOF,
			// both on WO_DT. A work order with no lines gives DataBlank.
			Assert.Equal("WO_DT:DataEOF", Codes(Retrieve("NEXT", Line("WO20261200010003"))));
			Assert.Equal("WO_DT:DataBOF", Codes(Retrieve("PREV", Line("WO20261200010001"))));
			Assert.Equal("WO_DT:DataBlank", Codes(Retrieve("FIRST", Line("", "WO2026129999"))));
		}

		[Fact]
		public void Retrieves_LooksUpByOneColumnOrAnyColumn()
		{
			XEventArgs oArgs = new XEventArgs();
			oArgs.Data["LOOKUP_COLUMN_NAME"] = "WORDTLM.ITEM_NO";
			oArgs.Data["LOOKUP_DATA"] = "seal";
			Assert.Equal("WO20261200010002", Retrieve("LOOKUP", Line(), oArgs: oArgs).WO_DT);
			oArgs.Data["LOOKUP_COLUMN_NAME"] = ";WORDTLM.WO_NO;WORDTLM.WO_DT;WORDTLM.ITEM_NO;WORDTLM.HAND_CODE;WORDTLM.WO_DT_RMKS";
			oArgs.Data["LOOKUP_DATA"] = "TEST RUN";
			Assert.Equal("WO20261200010003", Retrieve("LOOKUP", Line(), oArgs: oArgs).WO_DT);
			oArgs.Data["LOOKUP_DATA"] = "nothing like this";
			UID08028BE oNone = Retrieve("LOOKUP", Line(), oArgs: oArgs);
			// A lookup that finds nothing leaves the entity Unproven and reports no exception.
			Assert.Equal(new object[] { "Unproven", 0 }, new object[] { oNone.DATA_STATUS_CODE, oNone.Exceptions.Count });
		}

		[Fact]
		public void Rights_ProgramAndDataRightsLimitTheUser()
		{
			// A user without access to the program gets NotAccessRight on the program code rather
			// than on a field.
			Assert.Equal("UID08028B:NotAccessRight", Codes(Retrieve("FIRST", Line(), "NOBODY")));
			// GUEST's data right (50) does not reach the third line (80).
			Assert.Equal("WO20261200010002", Retrieve("LAST", Line(), "GUEST").WO_DT);
			UID08028BM oGuest = Model(Trans(), "GUEST");
			UID08028BE oLine = Retrieve("FIRST", Line());
			Assert.Equal("UID08028B:NotAddnewRight", Codes(oGuest.AddNew(oLine)));
			Assert.Equal("UID08028B:NotUpdateRight", Codes(oGuest.Update(Retrieve("FIRST", Line()))));
			Assert.Equal("UID08028B:NotDeleteRight", Codes(oGuest.Delete(Retrieve("FIRST", Line()))));
			// With the UPDATE right, the data right still keeps the third line out of reach.
			Db.Run("INSERT INTO ZZDOCS_RIGHT VALUES ('UID08028B', 'GUEST', 'UPDATE')");
			Assert.Equal("WO_DT:DataNotFd", Codes(Model(Trans(), "GUEST").Update(Retrieve("LAST", Line()))));
		}

		[Fact]
		public void Default_FillsTheHeaderAndTheProgramDefaults()
		{
			UID08028BE oEntity = Model(Trans()).Default(Line());
			Assert.Equal(new object[] { "PUMP-100", 1.00M, new DateTime(2026, 12, 20), "Water pump", "Water pump 100 L/min", "SET", 1M, "H01" },
				new object[] { oEntity.ASSM_NO, oEntity.ASSM_REQ_QTY, oEntity.ASSM_REQ_DATE, oEntity.ASSM_NAME01, oEntity.ASSM_NAME02, oEntity.ASSM_UOM, oEntity.WO_REQ_QTY, oEntity.HAND_CODE });
			UID08028BE oTyped = Line();
			oTyped.HAND_CODE = "H02";
			oTyped.WO_REQ_QTY = 5;
			// The list form keeps values already typed (H02 and 5) and fills each line from its
			// own work order, so WO2026120002 gets GEN-200.
			List<UID08028BE> oList = Model(Trans()).Default(new List<UID08028BE> { oTyped, Line("", "WO2026120002") });
			Assert.Equal(new object[] { "H02", 5M, "GEN-200" }, new object[] { oList[0].HAND_CODE, oList[0].WO_REQ_QTY, oList[1].ASSM_NO });
		}

		[Fact]
		public void AddNew_NumbersTheLineAndStoresIt()
		{
			StreamContext oTrans = Trans();
			UID08028BE oEntity = Line();
			oEntity.ITEM_NO = "FLT-AIR";
			oEntity.WO_REQ_QTY = 3;
			oEntity.WO_REQ_DATE = new DateTime(2026, 12, 24);
			oEntity = Model(oTrans).AddNew(oEntity);
			oTrans.Commit();
			oTrans.Close();
			Assert.Equal("", Codes(oEntity));
			Assert.Equal(new object[] { "WO20261200010004", 4, "Air filter", "ADMIN", "HQ", "Verified" },
				new object[] { oEntity.WO_DT, oEntity.SERIAL_NO, oEntity.ITEM_NAME01, oEntity.UZADD_USER, oEntity.USECURITY_CODE1, oEntity.DATA_STATUS_CODE });
			// The stored line carries data right 90 and the adding user and date.
			Assert.Equal(90, Db.Value("SELECT ZSECURITY_RIGHT FROM WORDTLM WHERE WO_DT = @p0 AND ZADD_USER = 'ADMIN' AND ZADD_DATE IS NOT NULL", oEntity.WO_DT));
			Assert.Equal("FLT-AIR", Retrieve("", Line("WO20261200010004")).ITEM_NO);
			// The next work order numbers its own lines.
			oEntity.WO_NO = "WO2026120002";
			// Only WO_NO changes, so the same values are added again under the second work order,
			// where the expected serial is 0003.
			Assert.Equal("WO20261200020003", Model(Trans()).AddNew(oEntity).WO_DT);
		}

		[Fact]
		public void AddNew_RefusesMissingAndUnknownValues()
		{
			// An empty line reports its three missing values in this order.
			Assert.Equal("ITEM_NO:DataMiss,WO_REQ_QTY:DataMiss,WO_REQ_DATE:DataMiss", Codes(Model(Trans()).AddNew(Line())));
			UID08028BE oEntity = Line();
			oEntity.ITEM_NO = "NO-SUCH";
			oEntity.ASSM_NO = "NO-ASSET";
			oEntity.HAND_CODE = "HX";
			oEntity.WO_REQ_QTY = 1;
			oEntity.WO_REQ_DATE = DateTime.Today;
			string cCodes = Codes(Model(Trans()).AddNew(oEntity));
			Assert.Contains("ITEM_NO:DataNotFd", cCodes);
			Assert.Contains("ASSM_NO:DataNotFd", cCodes);
			Assert.Contains("HAND_CODE:DataNotFd", cCodes);
			// The count stays at the seeded five lines, three in WO1 and two in WO2026120002, so a
			// refused add stores nothing.
			Assert.Equal(5L, Db.Value("SELECT COUNT(*) FROM WORDTLM"));
			// Verify checks each entity of the list separately, so both empty lines get all three
			// exceptions.
			Assert.Equal(2, Model(Trans()).Verify(new List<UID08028BE> { Line(), Line() }).Count(e => e.Exceptions.Count == 3));
		}

		[Fact]
		public void Update_SavesAndStampsTheChange()
		{
			StreamContext oTrans = Trans();
			UID08028BE oEntity = Retrieve("FIRST", Line());
			oEntity.WO_REQ_QTY = 7;
			oEntity.WO_DT_RMKS = "Changed";
			oEntity = Model(oTrans).Update(oEntity);
			oTrans.Commit();
			oTrans.Close();
			Assert.Equal("", Codes(oEntity));
			Assert.Equal(1L, Db.Value("SELECT COUNT(*) FROM WORDTLM WHERE WO_DT = 'WO20261200010001' AND WO_REQ_QTY = 7 AND WO_DT_RMKS = 'Changed' AND ZCHG_USER = 'ADMIN' AND ZCHG_DATE IS NOT NULL"));
			oEntity.WO_DT = "WO20261200019999";
			// Updating a key that is not stored gives DataNotFd on WO_DT.
			Assert.Equal("WO_DT:DataNotFd", Codes(Model(Trans()).Update(oEntity)));
		}

		[Fact]
		public void Delete_RemovesTheLine()
		{
			StreamContext oTrans = Trans();
			UID08028BE oEntity = Model(oTrans).Delete(Line("WO20261200010002"));
			oTrans.Commit();
			oTrans.Close();
			Assert.Equal("", Codes(oEntity));
			Assert.Null(Db.Value("SELECT 1 FROM WORDTLM WHERE WO_DT = 'WO20261200010002'"));
			// Deleting the same key a second time finds nothing.
			Assert.Equal("WO_DT:DataNotFd", Codes(Model(Trans()).Delete(Line("WO20261200010002"))));
		}

		[Fact]
		public void Search_ReturnsTheFilteredRowsWithTheirKeys()
		{
			// Filters come in pairs: Tn names a table.column and Vn gives its value. Here WO1 and
			// "oil" together are expected to match a single line.
			XEventArgs oArgs = new XEventArgs { Top = 9 };
			oArgs.Data["T1"] = "WORDTLM.WO_NO";
			oArgs.Data["V1"] = WO1;
			oArgs.Data["T2"] = "WORDTLM.ITEM_NO";
			oArgs.Data["V2"] = "oil";
			Wxf oWxf = Model(Trans()).Search(oArgs, Line()).Wxf;
			Assert.Single(oWxf.Rows);
			// The key is the Base64 of "WO_DT=…", the same PK_DATA form that WebCellsPanel builds.
			Assert.Equal(ZZGeneral.Base64Encoder("WO_DT=WO20261200010003"), oWxf.Rows[0]["PK_DATA"]);
			Assert.Equal("Engine oil", oWxf.Rows[0]["ITEM_NAME01"]);
			// Search gives more than ten rows when more are asked for.
			Db.Run("INSERT INTO WORDTLM (WO_DT, WO_NO, SERIAL_NO, ITEM_NO, WO_REQ_QTY) SELECT @p0 || LPAD(n::text, 4, '0'), @p0, n, 'OIL-15W', 1 FROM generate_series(4, 12) n", WO1);
			oArgs = new XEventArgs { Top = 11 };
			oArgs.Data["T1"] = "WORDTLM.WO_NO";
			oArgs.Data["V1"] = WO1;
			Assert.Equal(12, Model(Trans()).Search(oArgs, Line()).Wxf.Rows.Count);
		}

		[Fact]
		public void UserDefine_ReturnsTheLineAsItIs()
		{
			UID08028BE oEntity = Line("WO20261200010001");
			// The very same instance comes back, with no copy made.
			Assert.Same(oEntity, Model(Trans()).UserDefine(new XEventArgs(), oEntity));
		}

		[Fact]
		public void Condition_ChildrenAreOredAndAndedWithTheTerms()
		{
			CriteriaRetrieve oCriteria = new CriteriaRetrieve(typeof(WORDTLMEntity));
			Condition oCondition = oCriteria.NewCondition();
			oCondition.Equals("WO_NO", WO1);
			oCondition.NewCondition().Equals("ITEM_NO", "SEAL-35");
			oCondition.NewCondition().Equals("ITEM_NO", "OIL-15W");
			// The expression with an empty column is expected to add nothing, so the result is
			// WO_NO AND (SEAL-35 OR OIL-15W), ordered by WO_DT.
			oCondition.NewCondition().Expression("", "ignored");
			oCriteria.OrderBy("WO_DT", true);
			List<WORDTLMEntity> oLines = new StreamContext(ZZGeneral.DbName()).RetrieveEntitys<WORDTLMEntity>(oCriteria);
			Assert.Equal(new[] { "WO20261200010002", "WO20261200010003" }, oLines.Select(l => l.WO_DT));
			// A column name that is not a plain column makes Expression throw ArgumentException.
			Assert.Throws<ArgumentException>(() => oCondition.Expression("WO_NO; DROP TABLE WORDTLM", "x"));
		}
	}
}
