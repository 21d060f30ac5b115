/*
 * Holds the business logic for one screen that keeps detail rows of the WORDTLM table. Each row is
 * keyed by WO_DT, belongs to a WO_NO header in WORHDTM, and refers to part numbers in PARTBLM and
 * a code in HANDTBM. The caller sets the base ZZLiveBlock, Trans and ZZLOGON_ID and then calls
 * Initialize, which hands them to the helper objects. After that the caller uses Verify, Default,
 * Search, Retrieves, AddNew, Update or Delete, and most of these take a UID08028BE entity, change
 * it in place and return it. Errors go into the entity's Exceptions list instead of being thrown.
 * AddNew and Update run Verify before they write anything, and every lookup reuses the shared
 * query fields and switches _DataPermission.TABLE_NAME to the table it is about to read.
 */
using Dot.StreamObject;
using Ixlelin.Entity;
using Ixlelin.Framework;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.Util;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Ixlelin.UserPanel
{
    /// <summary>.
    /// <para>Display Name: 維修工單輸入維護作業</para>
    /// <para>Program ID: UID08028BM.cs</para>
    /// <para>Description:</para>
    /// </summary>
    public class UID08028BM : BLogic
    {
        /// <summary>.
        /// <para>Zend File: UID08028BM.cs</para>
        /// </summary>
        private const String ZFILE_NAME = "UID08028BM";

        private const string IXLELIN_EDITION = "MIN";

        /// <summary>.
        /// <para>WORDTLM: 維修工單對象</para>
        /// </summary>
        private CriteriaRetrieve objRetrieveEntity;
        /// <summary>
        /// Scratch fields shared by every lookup in this class. Each lookup block assigns all three
        /// again before it reads them, so a value left over from an earlier call or block carries
        /// no meaning.
        /// </summary>
        private List<EntityObject> objEntityContainer;
        private Condition objCondition;
        #region " -- Defaulting Helpers -- "

        /// <summary>.
        /// <para>Defaulting Helper.</para>
        /// </summary>
        private ZZDefault objDefault = new ZZDefault();

        #endregion

        #region " -- Permission Helpers -- "

        /// <summary>.
        /// <para>Data Permission.</para>
        /// </summary>
        private ZZDataPermission _DataPermission = new ZZDataPermission();
        /// <summary>.
        /// <para>Data Permission.</para>
        /// </summary>
        private ZZDocsPermission _DocsPermission = new ZZDocsPermission();

        #endregion
        #region "-- Variables --"

        /// <summary>
        /// Settings helper; Retrieves reads the ZZOrderByAsc flag from it to choose whether
        /// navigation runs by ascending or descending WO_DT.
        /// </summary>
        private ZZSetting _Setting = new ZZSetting ();

        /// <summary>.
        /// <para>Program Converter.</para>
        /// </summary>
        private XConvert _Convert = new XConvert();

        #endregion

        /// <summary>.
        /// <para>Constructor.</para>
        /// </summary>
        public UID08028BM()
        {
            // Tags the defaulting helper with the screen code "UID08028B". The same code is used
            // for the document-permission checks, the SQL statement in Search and the key prefix
            // in AddNew.
            objDefault.UID_CODE = "UID08028B";
        }

        /// <summary>.
        /// <para>Program Initialize</para>
        /// </summary>
        public void Initialize()
        {
            // This copying must happen after the base class holds its live block, transaction and
            // logon id, which field initialisers cannot see. If a business method is called before
            // Initialize, its helpers have no transaction to work with.
            objDefault.ZZLiveBlock = base.ZZLiveBlock;
            objDefault.Trans = base.Trans;
            objDefault.ZZLOGON_ID = base.ZZLOGON_ID;

            _Convert.ZZLiveBlock = base.ZZLiveBlock;
            _Convert.Trans = base.Trans;
            _DataPermission.ZZLiveBlock = base.ZZLiveBlock;
            _DataPermission.Trans = base.Trans;

            // TABLE_NAME is set to WORDTLM before DataAccessRight, so the rights loaded here
            // belong to the detail table. Later lookups point TABLE_NAME at other tables before
            // each AccessCondition call, which is why AddNew sets it back before it stamps
            // security codes.
            _DataPermission.TABLE_NAME = "WORDTLM";
            _DataPermission.ZZLOGON_ID = base.ZZLOGON_ID;
            _DataPermission.DataAccessRight();

            _DocsPermission.ZZLiveBlock = base.ZZLiveBlock;
            _DocsPermission.Trans = base.Trans;

        // _Setting gets the logon id and transaction used by the getBoolean call in Retrieves.
        _Setting.ZZLOGON_ID = base.ZZLOGON_ID;
        _Setting.Trans = base.Trans;

        }

        #region " -- .. Verify - Business Logic -- "

        /// <summary>.
        /// <para>Verify Logic of the Program.</para>
        /// </summary>
        public UID08028BE Verify(UID08028BE _Entity)
        {
            // WO_DT is trimmed before any check, so a key made only of spaces becomes empty.
            _Entity.WO_DT = _Entity.WO_DT.Trim ();
            // The required-field checks do not stop at the first failure. Each empty field adds
            // its own DataMiss exception, so the caller sees every missing field at once and
            // decides by Exceptions.Count.
            if (Util.IsNullOrEmpty(_Entity.WO_NO)){
                _Entity.Exceptions.Add(new LogisticException("WO_NO", "DataMiss", ""));
            }
            if (Util.IsNullOrEmpty(_Entity.ITEM_NO)){
                _Entity.Exceptions.Add(new LogisticException("ITEM_NO", "DataMiss", ""));
            }
            if (Util.IsNullOrEmpty(_Entity.WO_REQ_QTY)){
                _Entity.Exceptions.Add(new LogisticException("WO_REQ_QTY", "DataMiss", ""));
            }
            if (Util.IsNullOrEmpty(_Entity.WO_REQ_DATE)){
                _Entity.Exceptions.Add(new LogisticException("WO_REQ_DATE", "DataMiss", ""));
            }
            // ASSM_NO is optional and is checked only when given. The code looks it up as an
            // ITEM_NO in PARTBLM under the user's data permission. When no row comes back, or the
            // row is not Verified, it adds DataNotFd with the entered value. When the row is
            // found, ASSM_NO is replaced with the key as stored.
            if (!Util.IsNullOrEmpty(_Entity.ASSM_NO)){
                //==[Criteria].
                objRetrieveEntity = new CriteriaRetrieve(typeof(PARTBLMEntity));
                // Only one row is needed, because the lookup tests existence and reads back the
                // key.
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("ITEM_NO", _Entity.ASSM_NO);
                // TABLE_NAME is switched to PARTBLM before AccessCondition, so the permission
                // filter added to objCondition is the part table's and not the detail table's.
                _DataPermission.TABLE_NAME = "PARTBLM";
                _DataPermission.AccessCondition(objCondition);
                //==[Execution].
                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                // An empty result covers both a missing part and a part hidden by the permission
                // filter, and both are reported the same way.
                if (objEntityContainer.Count==0){
                    _Entity.Exceptions.Add(new LogisticException("ASSM_NO", "DataNotFd", _Entity.ASSM_NO));
                } else {
                    PARTBLMEntity objPARTBLMEntity = (PARTBLMEntity)objEntityContainer[0];
                    // A returned row that is not Verified is treated like no row: the entered
                    // value is kept and DataNotFd is added.
                    if (objPARTBLMEntity.Verified) {
                        _Entity.ASSM_NO = objPARTBLMEntity.ITEM_NO;
                    } else {
                        _Entity.Exceptions.Add(new LogisticException("ASSM_NO", "DataNotFd", _Entity.ASSM_NO));
                    }
                }
            }
            if (!Util.IsNullOrEmpty(_Entity.ASSM_NO)){
                //==[Criteria].
                objRetrieveEntity = new CriteriaRetrieve(typeof(PARTBLMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("ITEM_NO", _Entity.ASSM_NO);
                _DataPermission.TABLE_NAME = "PARTBLM";
                _DataPermission.AccessCondition(objCondition);
                //==[Execution].
                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                if (objEntityContainer.Count==0){
                    _Entity.Exceptions.Add(new LogisticException("ASSM_NO", "DataNotFd", _Entity.ASSM_NO));
                } else {
                    PARTBLMEntity objPARTBLMEntity = (PARTBLMEntity)objEntityContainer[0];
                    if (objPARTBLMEntity.Verified) {
                        _Entity.ASSM_NO = objPARTBLMEntity.ITEM_NO;
                    } else {
                        _Entity.Exceptions.Add(new LogisticException("ASSM_NO", "DataNotFd", _Entity.ASSM_NO));
                    }
                }
            }
            // ITEM_NO must also exist in PARTBLM. When it is empty it has already received
            // DataMiss above, and this lookup is skipped, so an empty item gets one exception and
            // not two.
            if (!Util.IsNullOrEmpty(_Entity.ITEM_NO)){
                //==[Criteria].
                objRetrieveEntity = new CriteriaRetrieve(typeof(PARTBLMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("ITEM_NO", _Entity.ITEM_NO);
                _DataPermission.TABLE_NAME = "PARTBLM";
                _DataPermission.AccessCondition(objCondition);
                //==[Execution].
                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                if (objEntityContainer.Count==0){
                    _Entity.Exceptions.Add(new LogisticException("ITEM_NO", "DataNotFd", _Entity.ITEM_NO));
                } else {
                    PARTBLMEntity objPARTBLMEntity = (PARTBLMEntity)objEntityContainer[0];
                    if (objPARTBLMEntity.Verified) {
                        _Entity.ITEM_NO = objPARTBLMEntity.ITEM_NO;
                    } else {
                        _Entity.Exceptions.Add(new LogisticException("ITEM_NO", "DataNotFd", _Entity.ITEM_NO));
                    }
                }
            }
            if (!Util.IsNullOrEmpty(_Entity.ITEM_NO)){
                //==[Criteria].
                objRetrieveEntity = new CriteriaRetrieve(typeof(PARTBLMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("ITEM_NO", _Entity.ITEM_NO);
                _DataPermission.TABLE_NAME = "PARTBLM";
                _DataPermission.AccessCondition(objCondition);
                //==[Execution].
                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                if (objEntityContainer.Count==0){
                    _Entity.Exceptions.Add(new LogisticException("ITEM_NO", "DataNotFd", _Entity.ITEM_NO));
                } else {
                    PARTBLMEntity objPARTBLMEntity = (PARTBLMEntity)objEntityContainer[0];
                    if (objPARTBLMEntity.Verified) {
                        _Entity.ITEM_NO = objPARTBLMEntity.ITEM_NO;
                    } else {
                        _Entity.Exceptions.Add(new LogisticException("ITEM_NO", "DataNotFd", _Entity.ITEM_NO));
                    }
                }
            }
            // HAND_CODE is optional and is checked against HANDTBM under that table's data
            // permission, with the same found, not-found and not-Verified handling as the part
            // lookups.
            if (!Util.IsNullOrEmpty(_Entity.HAND_CODE)){
                //==[Criteria].
                objRetrieveEntity = new CriteriaRetrieve(typeof(HANDTBMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("HAND_CODE", _Entity.HAND_CODE);
                _DataPermission.TABLE_NAME = "HANDTBM";
                _DataPermission.AccessCondition(objCondition);
                //==[Execution].
                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                if (objEntityContainer.Count==0){
                    _Entity.Exceptions.Add(new LogisticException("HAND_CODE", "DataNotFd", _Entity.HAND_CODE));
                } else {
                    HANDTBMEntity objHANDTBMEntity = (HANDTBMEntity)objEntityContainer[0];
                    if (objHANDTBMEntity.Verified) {
                        _Entity.HAND_CODE = objHANDTBMEntity.HAND_CODE;
                    } else {
                        _Entity.Exceptions.Add(new LogisticException("HAND_CODE", "DataNotFd", _Entity.HAND_CODE));
                    }
                }
            }

            // The same instance that came in is returned, now changed, so a caller may use either
            // reference.
            return _Entity;
        }

        /// <summary>.
        /// <para>Retrieve multiple entites - the enhancement method for multiple verify.</para>
        /// </summary>
        public List<UID08028BE> Verify(List<UID08028BE> _Entitys)
        {
            // Builds a new list in input order and verifies each entity on its own. Exceptions
            // stay on each entity and do not stop the loop, and an empty input gives an empty
            // list.
            List<UID08028BE> oEntities = new List<UID08028BE>();
            foreach (UID08028BE entity in _Entitys)
            {
                oEntities.Add(this.Verify(entity));
            }
            return oEntities;
        }

        #endregion

        #region " -- .. Default - Business Logic -- "

        /// <summary>.
        /// <para>Default Logic of the Program.</para>
        /// </summary>
        public UID08028BE Default(UID08028BE _Entity)
        {
            // Each field is passed to objDefault.getDefault with its column name and current
            // value, and the result replaces the field. These defaults are applied before the
            // header and part lookups below, so values found there override them.
            _Entity.WO_DT = objDefault.getDefault("WO_DT",_Entity.WO_DT );
            _Entity.SERIAL_NO = objDefault.getDefault("SERIAL_NO",_Entity.SERIAL_NO );
            _Entity.ASSM_NO = objDefault.getDefault("ASSM_NO",_Entity.ASSM_NO ); 
            _Entity.ASSM_NAME01 = objDefault.getDefault("ASSM_NAME01",_Entity.ASSM_NAME01 );
            _Entity.ASSM_UOM = objDefault.getDefault("ASSM_UOM",_Entity.ASSM_UOM ); 
            _Entity.ASSM_NAME02 = objDefault.getDefault("ASSM_NAME02",_Entity.ASSM_NAME02 );
            _Entity.ASSM_REQ_QTY = objDefault.getDefault("ASSM_REQ_QTY",_Entity.ASSM_REQ_QTY );
            _Entity.ASSM_REQ_DATE = objDefault.getDefault("ASSM_REQ_DATE",_Entity.ASSM_REQ_DATE );
            _Entity.ITEM_NO = objDefault.getDefault("ITEM_NO",_Entity.ITEM_NO ); 
            _Entity.ITEM_NAME01 = objDefault.getDefault("ITEM_NAME01",_Entity.ITEM_NAME01 );
            _Entity.UOM_CODE = objDefault.getDefault("UOM_CODE",_Entity.UOM_CODE ); 
            _Entity.ITEM_NAME02 = objDefault.getDefault("ITEM_NAME02",_Entity.ITEM_NAME02 );
            _Entity.WO_REQ_QTY = objDefault.getDefault("WO_REQ_QTY",_Entity.WO_REQ_QTY );
            _Entity.WO_REQ_DATE = objDefault.getDefault("WO_REQ_DATE",_Entity.WO_REQ_DATE );
            _Entity.HAND_CODE = objDefault.getDefault("HAND_CODE",_Entity.HAND_CODE );
            _Entity.WO_DT_RMKS = objDefault.getDefault("WO_DT_RMKS",_Entity.WO_DT_RMKS );
            ZZTrace.Debug(ZFILE_NAME, "_Entity.WO_NO=" + _Entity.WO_NO); 
            // When a work order number is present, the WORHDTM header is read. A found and
            // Verified header overwrites ASSM_REQ_DATE and ASSM_REQ_QTY and sets ASSM_NO from the
            // header's ITEM_NO. A missing header leaves the fields as they are and adds no
            // exception, unlike Verify.
            if (!Util.IsNullOrEmpty(_Entity.WO_NO)){
                //==[Criteria].
                objRetrieveEntity = new CriteriaRetrieve(typeof(WORHDTMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("WO_NO", _Entity.WO_NO);
                _DataPermission.TABLE_NAME = "WORHDTM";
                _DataPermission.AccessCondition(objCondition);
                //==[Execution].
                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                ZZTrace.Debug(ZFILE_NAME,"WORHDTM"+objEntityContainer.Count );
                if (objEntityContainer.Count>0){
                    WORHDTMEntity objWORHDTMEntity = (WORHDTMEntity)objEntityContainer[0];
                    if (objWORHDTMEntity.Verified) {
                        _Entity.WO_NO = objWORHDTMEntity.WO_NO;
                        _Entity.ASSM_REQ_DATE = objWORHDTMEntity.ASSM_REQ_DATE;
                        _Entity.ASSM_REQ_QTY = objWORHDTMEntity.ASSM_REQ_QTY;
                        _Entity.ASSM_NO = objWORHDTMEntity.ITEM_NO;
                    } else {
                    }
                } else {
                }
            }
            ZZTrace.Debug(ZFILE_NAME, "_Entity.ASSM_NO=" + _Entity.ASSM_NO); 
            // This must run after the header lookup, because ASSM_NO may just have come from the
            // header. For example, WO_NO "A" whose header has ITEM_NO "P1" sets ASSM_NO to "P1",
            // and this block then fills ASSM_NAME01, ASSM_NAME02 and ASSM_UOM from PARTBLM row
            // "P1".
            if (!Util.IsNullOrEmpty(_Entity.ASSM_NO)){
                //==[Criteria].
                objRetrieveEntity = new CriteriaRetrieve(typeof(PARTBLMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("ITEM_NO", _Entity.ASSM_NO);
                _DataPermission.TABLE_NAME = "PARTBLM";
                _DataPermission.AccessCondition(objCondition);
                //==[Execution].
                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                ZZTrace.Debug(ZFILE_NAME,"PARTBLM"+objEntityContainer.Count );
                if (objEntityContainer.Count>0){
                    PARTBLMEntity objPARTBLMEntity = (PARTBLMEntity)objEntityContainer[0];
                    if (objPARTBLMEntity.Verified) {
                        _Entity.ASSM_NO = objPARTBLMEntity.ITEM_NO;
                        _Entity.ASSM_NAME01 = objPARTBLMEntity.ITEM_NAME01;
                        _Entity.ASSM_NAME02 = objPARTBLMEntity.ITEM_NAME02;
                        _Entity.ASSM_UOM = objPARTBLMEntity.UOM_CODE;
                    } else {
                    }
                } else {
                }
            }
            return _Entity;
        }

        /// <summary>.
        /// <para>Retrieve multiple entites - the enhancement method for multiple verify.</para>
        /// </summary>
        public List<UID08028BE> Default(List<UID08028BE> _Entitys)
        {
            // Same pattern as the list form of Verify: a new list in input order, with each entity
            // defaulted on its own.
            List<UID08028BE> oEntities = new List<UID08028BE>();
            foreach (UID08028BE entity in _Entitys)
            {
                oEntities.Add(this.Default(entity));
            }
            return oEntities;
        }

        #endregion

        #region " -- .. - Business Logic -- "

        /// <summary>.
        /// <para>Search Event.</para>
        /// </summary>
        public UID08028BE Search(XEventArgs objEventArgs, UID08028BE _Entity)
        {
            // Without ACCESS right on the screen, the method adds NotAccessRight and returns
            // before any query runs, so the entity's Wxf is left untouched.
            if (!_DocsPermission.AccessRight("UID08028B", ZZLOGON_ID, "ACCESS"))
            {
                _Entity.Exceptions.Add( new LogisticException ("UID08028B","NotAccessRight",""));
                return _Entity;
            }
            ZZSQLStatement ZZStatement = new ZZSQLStatement();
            ZZStatement.Trans = this.Trans;
            ZZStatement.UID_CODE = "UID08028B";
            ZZStatement.ZZLiveBlock = ZZLiveBlock;

            // The row limit is one more than the requested Top, so a Top of 50 allows at most 51
            // rows. The same limit is passed on to QueryRows below.
            ZZStatement.Restrict = objEventArgs.Top + 1;
            ZZStatement.Process("QID08028B");

            ZZQLite ZZQLite = ZZStatement.oZZQLite;
            // The three type/value pairs T1/V1, T2/V2 and T3/V3 from the event data become extra
            // where clauses. They must be added before Make, which builds SQLStatement from them.
            ZZQLite.AddXWhereClause("",objEventArgs.Data["T1"],objEventArgs.Data["V1"]);
            ZZQLite.AddXWhereClause("",objEventArgs.Data["T2"],objEventArgs.Data["V2"]);
            ZZQLite.AddXWhereClause("",objEventArgs.Data["T3"],objEventArgs.Data["V3"]);
            ZZQLite.Make();

            // Runs the generated SQL text with the same row limit as the statement.
            QueryRows Query = new QueryRows(this.Trans);
            Query.CommandText = ZZQLite.SQLStatement;
            Query.Top = ZZStatement.Restrict;
            Query.Open();

            Wxf oWxf = new Wxf();

            // The column declarations come from the query's attribute mappings. XDeclareStart, the
            // XDeclare calls and XDeclareFinal run in that order before any AddNew adds a row.
            oWxf.XDeclareStart();
            foreach (AttributeMapping objAttributeMapping in ZZQLite.AttributeMappings)
            {
                oWxf.XDeclare(objAttributeMapping);
            }
			oWxf.XDeclareFinal();

            //=== Get Default Values
            ZZCOLUMN objColumn = new ZZCOLUMN();
            objColumn.Trans = this.Trans;

            String sPK_DATA;
            // The loop's iterator part does the closing work for each row: it stores PK_DATA,
            // calls Update and moves to the next row. Each row therefore goes AddNew, fill cells,
            // set PK_DATA, Update. With no rows the body never runs and Wxf holds only the
            // declarations.
            for (; !Query.EOF; oWxf.PK_DATA = sPK_DATA,oWxf.Update(), Query.MoveNext())
            {
                // The key string is reset for each row, so keys never leak from one row into the
                // next.
                sPK_DATA = "";
                oWxf.AddNew();
                int iColumn = 0;
                foreach (AttributeMapping objAttributeMapping in ZZQLite.AttributeMappings)
                {
                     // Cells are read by position, which relies on the mapping order matching the
                     // column order of the generated SELECT.
                     object oRowData = Query[iColumn];
                     oWxf[objAttributeMapping.Name] = oRowData;

                    // getDefault is called for every cell of every row, and its PK_COLUMN_BIT
                    // result decides whether this column joins the row key.
                    objColumn.getDefault(objAttributeMapping.TableName, objAttributeMapping.ColumnName);
                    if (objColumn.PK_COLUMN_BIT)
                    {
                        // Each key column adds Base64 of "COLUMN=value", and "|" goes only between
                        // parts. For example, key columns WO_NO "W1" and WO_DT "D1" give
                        // Base64("WO_NO=W1") + "|" + Base64("WO_DT=D1"). A null cell adds nothing
                        // after the "=".
                        if (sPK_DATA!="")  sPK_DATA = sPK_DATA + "|"; 
                        sPK_DATA = sPK_DATA + ZZGeneral.Base64Encoder(objAttributeMapping.ColumnName + "=" + oRowData);
                    }
                    iColumn++;
                }
            }
            // The reader is closed after the last row, and the filled grid is handed back on the
            // entity.
            Query.Close();
            _Entity.Wxf = oWxf;
            return _Entity;
        }

        /// <summary>.
        /// <para>Retrieve Event.</para>
        /// </summary>
        public UID08028BE Retrieves(XEventArgs objEventArgs, UID08028BE _Entity)
        {
            // Without ACCESS right the method adds NotAccessRight and returns before any query
            // runs.
            if (!_DocsPermission.AccessRight("UID08028B", ZZLOGON_ID, "ACCESS"))
            {
                _Entity.Exceptions.Add( new LogisticException ("UID08028B","NotAccessRight",""));
                return _Entity;
            }
            List<UID08028BE> oEntities = new List<UID08028BE>();
            //==[Criteria].
            CriteriaRetrieve objRetrieveDetail = new CriteriaRetrieve(typeof(WORDTLMEntity));
            objRetrieveDetail.Top = objEventArgs.Top;
            objCondition = objRetrieveDetail.NewCondition();
            // When this flag is true, WO_DT ascending is the natural order, so FIRST means the
            // lowest key. When it is false, every direction below is mirrored.
            bool isOrderByAsc = _Setting.getBoolean("ZZOrderByAsc","YES");
            switch (objEventArgs.UDEF_CODE)
            {
                // FIRST sorts in the natural order and LAST in the reverse, so the first row
                // returned is the first or the last record.
                case "FIRST" :
                     objRetrieveDetail.OrderBy("WO_DT", isOrderByAsc);
                     break;
                case "LAST" :
                      objRetrieveDetail.OrderBy("WO_DT", !isOrderByAsc);
                      break;
                // NEXT asks for keys strictly after the current one in the natural order, taking
                // P_DATA as the starting key when it is set. For example, ascending with WO_DT
                // "D5" and an empty P_DATA filters WO_DT > "D5" sorted ascending, so the first row
                // is the next key.
                case "NEXT" :
                     if (_Entity.P_DATA==""){
                          if (isOrderByAsc)
                               objCondition.GreaterThan("WO_DT",_Entity.WO_DT);
                          else
                              objCondition.LessThan("WO_DT",_Entity.WO_DT);
                    } else {
                          if (isOrderByAsc)
                               objCondition.GreaterThan("WO_DT",_Entity.P_DATA);
                          else
                               objCondition.LessThan("WO_DT",_Entity.P_DATA);
                    }
                    objRetrieveDetail.OrderBy("WO_DT", isOrderByAsc);
                    break;
                // PREV uses the opposite comparison and the reversed sort, so the nearest earlier
                // key comes first.
                case "PREV" :
                    if (isOrderByAsc) {
                       objCondition.LessThan("WO_DT",_Entity.WO_DT);
                       objRetrieveDetail.OrderBy("WO_DT", !isOrderByAsc);
                    } else {
                       objCondition.GreaterThan("WO_DT",_Entity.WO_DT);
                       objRetrieveDetail.OrderBy("WO_DT", !isOrderByAsc);
                    }
                    break;
                // CANCEL applies no filter and sorts in the natural order.
                case "CANCEL":
                    objRetrieveDetail.OrderBy("WO_DT", isOrderByAsc);
                    break;
                // LOOKUP_COLUMN_NAME is a ';'-separated list of columns that are all matched
                // against LOOKUP_DATA. A ';' is appended before Split, so "A;B" becomes
                // ["A","B",""]. Each item gets an Expression, placed in a nested condition when
                // the event data holds more than one entry and directly on objCondition otherwise.
                case "LOOKUP":
                    ZZTrace.Debug(ZFILE_NAME, "...LOOKUP_COLUMN_NAME...["+objEventArgs.Data["LOOKUP_COLUMN_NAME"]);
                    ZZTrace.Debug(ZFILE_NAME, "...LOOKUP_DATA...["+objEventArgs.Data["LOOKUP_DATA"]);
                    string sLOOKUP_COLUMN_NAME = objEventArgs.Data["LOOKUP_COLUMN_NAME"];
                    string sLOOKUP_DATA = objEventArgs.Data["LOOKUP_DATA"];
                    sLOOKUP_COLUMN_NAME = sLOOKUP_COLUMN_NAME + ";";
                    string [] items = sLOOKUP_COLUMN_NAME.Split(';');
                    for (int i = 0; i < items.Length; i++)
                    {
                        string  sLOOKUP_COLUMN ;
                        sLOOKUP_COLUMN = items[i];
                        if (objEventArgs.Data.Count > 1) 
                            {
                            Condition objCondition2 = objCondition.NewCondition();
                            objCondition2.Expression(sLOOKUP_COLUMN,sLOOKUP_DATA); }
                       else
                            objCondition.Expression(sLOOKUP_COLUMN,sLOOKUP_DATA);
                    }
                    objRetrieveDetail.OrderBy("WO_DT", isOrderByAsc);
                    break;
                // ACTIVETAB and unknown codes ask for an exact WO_DT match when one is given. With
                // an empty key they run unfiltered in the natural order.
                case "ACTIVETAB":
                    if (_Entity.WO_DT  != "") 
                        objCondition.Equals("WO_DT",_Entity.WO_DT);
                    objRetrieveDetail.OrderBy("WO_DT", isOrderByAsc);
                    break;
                default :
                    if (_Entity.WO_DT  != "") 
                        objCondition.Equals("WO_DT",_Entity.WO_DT);
                     objRetrieveDetail.OrderBy("WO_DT", isOrderByAsc);
                     break;
            }
            // The permission filter and the WO_NO restriction are added after the switch, so with
            // a work order number present every navigation code stays inside that work order.
            _DataPermission.AccessCondition(objCondition);
             if (!Util.IsNullOrEmpty(_Entity.WO_NO)){
                     objCondition.Equals("WO_NO",_Entity.WO_NO );
            }
            List<WORDTLMEntity> _Entitys = Trans.RetrieveEntitys<WORDTLMEntity>(objRetrieveDetail);
            ZZTrace.Debug(ZFILE_NAME, "...123456...[" + _Entitys.Count);

            // When no rows are found, NEXT returns DataEOF, PREV returns DataBOF, and FIRST or
            // LAST return DataBlank, each returning at once. LOOKUP and ACTIVETAB leave the entity
            // as it was with no exception. CANCEL with no rows only sets DATA_STATUS_CODE to
            // Verified.
            if (_Entitys.Count == 0 && objEventArgs.UDEF_CODE == "NEXT")
            {
                _Entity.Exceptions.Add(new LogisticException("WO_DT", "DataEOF", "DataEOF"));
                return _Entity;
            }
            else if (_Entitys.Count == 0 && objEventArgs.UDEF_CODE == "PREV")
            {
                _Entity.Exceptions.Add(new LogisticException("WO_DT", "DataBOF", "DataBOF"));
                return _Entity;
            }
            else if (_Entitys.Count == 0 && (objEventArgs.UDEF_CODE == "FIRST" || objEventArgs.UDEF_CODE == "LAST"))
            {
                _Entity.Exceptions.Add(new LogisticException("WO_DT", "DataBlank", "DataBlank"));
                return _Entity;
            } else if (_Entitys.Count == 0 && objEventArgs.UDEF_CODE == "LOOKUP") {
            } else if (_Entitys.Count == 0 && objEventArgs.UDEF_CODE == "ACTIVETAB") {
            } else if (_Entitys.Count == 0){
                if (objEventArgs.UDEF_CODE == "CANCEL"){
                   _Entity.DATA_STATUS_CODE = "Verified"; }
            } else {
                // Only the first row is copied into the entity, and the audit dates are turned
                // into strings through the converter.
                WORDTLMEntity objEntity = _Entitys[0];
                ZZTrace.IXLELIN_DEBUG_LOG = true;
                        _Entity.WO_NO = objEntity.WO_NO;
                        _Entity.WO_DT = objEntity.WO_DT;
                        _Entity.SERIAL_NO = objEntity.SERIAL_NO;
                        _Entity.ITEM_NO = objEntity.ITEM_NO;
                        _Entity.WO_REQ_QTY = objEntity.WO_REQ_QTY;
                        _Entity.WO_REQ_DATE = objEntity.WO_REQ_DATE;
                        _Entity.HAND_CODE = objEntity.HAND_CODE;
                        _Entity.WO_DT_RMKS = objEntity.WO_DT_RMKS;
                _Entity.UZADD_DATE = _Convert.ToDateTimeString(objEntity.ZADD_DATE);
                _Entity.UZADD_USER = objEntity.ZADD_USER;
                _Entity.UZCHG_DATE = _Convert.ToDateTimeString(objEntity.ZCHG_DATE);
                _Entity.UZCHG_USER = objEntity.ZCHG_USER;
                _Entity.USECURITY_CODE1 = objEntity.ZSECURITY_CODE1;
                _Entity.USECURITY_CODE2 = objEntity.ZSECURITY_CODE2;
                _Entity.USECURITY_CODE3 = objEntity.ZSECURITY_CODE3;
                _Entity.USECURITY_CODE4 = objEntity.ZSECURITY_CODE4;
                _Entity.USECURITY_CODE5 = objEntity.ZSECURITY_CODE5;
                _Entity.USECURITY_CODE6 = objEntity.ZSECURITY_CODE6;
            ZZTrace.Debug(ZFILE_NAME, "_Entity.WO_NO=" + _Entity.WO_NO); 
            // After the copy, the same header and part lookups as in Default fill the assembly
            // fields. The next lookup also fills ITEM_NAME01, ITEM_NAME02 and UOM_CODE from the
            // item's part row. A missing header or part leaves the fields unchanged and adds no
            // exception.
            if (!Util.IsNullOrEmpty(_Entity.WO_NO)){
                //==[Criteria].
                objRetrieveEntity = new CriteriaRetrieve(typeof(WORHDTMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("WO_NO", _Entity.WO_NO);
                _DataPermission.TABLE_NAME = "WORHDTM";
                _DataPermission.AccessCondition(objCondition);
                //==[Execution].
                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                ZZTrace.Debug(ZFILE_NAME,"WORHDTM"+objEntityContainer.Count );
                if (objEntityContainer.Count>0){
                    WORHDTMEntity objWORHDTMEntity = (WORHDTMEntity)objEntityContainer[0];
                    if (objWORHDTMEntity.Verified) {
                        _Entity.WO_NO = objWORHDTMEntity.WO_NO;
                        _Entity.ASSM_REQ_DATE = objWORHDTMEntity.ASSM_REQ_DATE;
                        _Entity.ASSM_REQ_QTY = objWORHDTMEntity.ASSM_REQ_QTY;
                        _Entity.ASSM_NO = objWORHDTMEntity.ITEM_NO;
                    } else {
                    }
                } else {
                }
            }
            ZZTrace.Debug(ZFILE_NAME, "_Entity.ASSM_NO=" + _Entity.ASSM_NO); 
            if (!Util.IsNullOrEmpty(_Entity.ASSM_NO)){
                //==[Criteria].
                objRetrieveEntity = new CriteriaRetrieve(typeof(PARTBLMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("ITEM_NO", _Entity.ASSM_NO);
                _DataPermission.TABLE_NAME = "PARTBLM";
                _DataPermission.AccessCondition(objCondition);
                //==[Execution].
                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                ZZTrace.Debug(ZFILE_NAME,"PARTBLM"+objEntityContainer.Count );
                if (objEntityContainer.Count>0){
                    PARTBLMEntity objPARTBLMEntity = (PARTBLMEntity)objEntityContainer[0];
                    if (objPARTBLMEntity.Verified) {
                        _Entity.ASSM_NO = objPARTBLMEntity.ITEM_NO;
                        _Entity.ASSM_NAME01 = objPARTBLMEntity.ITEM_NAME01;
                        _Entity.ASSM_NAME02 = objPARTBLMEntity.ITEM_NAME02;
                        _Entity.ASSM_UOM = objPARTBLMEntity.UOM_CODE;
                    } else {
                    }
                } else {
                }
            }
            ZZTrace.Debug(ZFILE_NAME, "_Entity.ITEM_NO=" + _Entity.ITEM_NO); 
            if (!Util.IsNullOrEmpty(_Entity.ITEM_NO)){
                //==[Criteria].
                objRetrieveEntity = new CriteriaRetrieve(typeof(PARTBLMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("ITEM_NO", _Entity.ITEM_NO);
                _DataPermission.TABLE_NAME = "PARTBLM";
                _DataPermission.AccessCondition(objCondition);
                //==[Execution].
                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                ZZTrace.Debug(ZFILE_NAME,"PARTBLM"+objEntityContainer.Count );
                if (objEntityContainer.Count>0){
                    PARTBLMEntity objPARTBLMEntity = (PARTBLMEntity)objEntityContainer[0];
                    if (objPARTBLMEntity.Verified) {
                        _Entity.ITEM_NO = objPARTBLMEntity.ITEM_NO;
                        _Entity.ITEM_NAME01 = objPARTBLMEntity.ITEM_NAME01;
                        _Entity.ITEM_NAME02 = objPARTBLMEntity.ITEM_NAME02;
                        _Entity.UOM_CODE = objPARTBLMEntity.UOM_CODE;
                    } else {
                    }
                } else {
                }
            }
                        // The status is set to Verified only on this branch, that is, only when a
                        // detail row was found and copied.
                        _Entity.DATA_STATUS_CODE = "Verified"; 
            }
            return _Entity;
        }

        #endregion

        #region " -- .. - Business Logic -- "

        /// <summary>.
        /// <para>AddNew Logic of the Program.</para>
        /// </summary>
        public UID08028BE AddNew(UID08028BE _Entity)
        {
            // Without ADDNEW right the method adds NotAddnewRight and returns before anything is
            // verified or written.
            if (!_DocsPermission.AccessRight("UID08028B", ZZLOGON_ID, "ADDNEW"))
            {
                _Entity.Exceptions.Add( new LogisticException ("UID08028B","NotAddnewRight",""));
                return _Entity;
            }
            // The activity code is set before Verify. Any Verify error ends the call before a key
            // is allocated or any row is written.
            _Entity.ATVT_CODE = "ADDNEW";
            _Entity = Verify(_Entity);
            if (_Entity.Exceptions.Count > 0)
                return _Entity;
            //==[Criteria].
            WORDTLMEntity objEntity = new WORDTLMEntity();
            // The key helper is linked to the work order number and uses the screen code as
            // prefix. getSerial on WORDTLM then yields DT_NO, which becomes the new WO_DT, and
            // LAST_NO, which becomes SERIAL_NO. Both must be read after getSerial, and any WO_DT
            // the caller sent is overwritten.
            ZZHDKeyLib objHDKeyLib = new ZZHDKeyLib();
            objHDKeyLib.Trans = this.Trans;
            objHDKeyLib.LNK_COLUMN("WO_NO",_Entity.WO_NO);
            objHDKeyLib.LNK_COLUMN_VALUE = _Entity.WO_NO;
            objHDKeyLib.PREFIX_CODE = "UID08028B";
            objHDKeyLib.getSerial("WORDTLM");
            int iSERIAL_NO = objHDKeyLib.LAST_NO;
            _Entity.WO_DT = objHDKeyLib.DT_NO; //工單號碼
            objEntity.WO_DT = _Entity.WO_DT; 
            // Loads by the new key. If a Verified row already holds it, the method adds DataExist
            // with that key and returns without saving.
            Trans.RetrieveEntity(objEntity);
            if (objEntity.Verified) {
               _Entity.Exceptions.Add( new LogisticException ("WO_DT","DataExist",_Entity.WO_DT));
               return _Entity; 
            }
            // The creation time and the logon user are stamped on the new row.
            objEntity.ZADD_DATE = System.DateTime.Now;
            objEntity.ZADD_USER = ZZLOGON_ID;
            // Rights are reloaded for WORDTLM because Verify leaves TABLE_NAME on PARTBLM or
            // HANDTBM. The six security codes and the security right from those rights are stamped
            // on the new row.
            _DataPermission.TABLE_NAME = "WORDTLM";
            _DataPermission.DataAccessRight();
            objEntity.ZSECURITY_CODE1 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE1");
            objEntity.ZSECURITY_CODE2 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE2");
            objEntity.ZSECURITY_CODE3 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE3");
            objEntity.ZSECURITY_CODE4 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE4");
            objEntity.ZSECURITY_CODE5 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE5");
            objEntity.ZSECURITY_CODE6 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE6");
            objEntity.ZSECURITY_RIGHT = _DataPermission.ACCESS_AUTH.getInteger("SECURITY_RIGHT");
            // The audit and security values are echoed back to the caller. The change date and
            // user are copied from the new row without being set first.
            _Entity.UZADD_DATE = _Convert.ToDateTimeString(objEntity.ZADD_DATE);
            _Entity.UZADD_USER = objEntity.ZADD_USER;
            _Entity.UZCHG_DATE = _Convert.ToDateTimeString(objEntity.ZCHG_DATE);
            _Entity.UZCHG_USER = objEntity.ZCHG_USER;
            _Entity.USECURITY_CODE1 = objEntity.ZSECURITY_CODE1;
            _Entity.USECURITY_CODE2 = objEntity.ZSECURITY_CODE2;
            _Entity.USECURITY_CODE3 = objEntity.ZSECURITY_CODE3;
            _Entity.USECURITY_CODE4 = objEntity.ZSECURITY_CODE4;
            _Entity.USECURITY_CODE5 = objEntity.ZSECURITY_CODE5;
            _Entity.USECURITY_CODE6 = objEntity.ZSECURITY_CODE6;
            // The caller's fields are copied onto the row, and the allocated SERIAL_NO goes on
            // both the row and the returned entity.
            objEntity.WO_NO = _Entity.WO_NO;
            objEntity.WO_DT = _Entity.WO_DT;
            objEntity.ITEM_NO = _Entity.ITEM_NO;
            objEntity.WO_REQ_QTY = _Entity.WO_REQ_QTY;
            objEntity.WO_REQ_DATE = _Entity.WO_REQ_DATE;
            objEntity.HAND_CODE = _Entity.HAND_CODE;
            objEntity.WO_DT_RMKS = _Entity.WO_DT_RMKS;
            objEntity.SERIAL_NO = iSERIAL_NO; // 項次
            _Entity.SERIAL_NO = iSERIAL_NO;
            // The row is saved before the display lookups. Those lookups change only the returned
            // entity and never the saved row.
            Trans.SaveChanges(objEntity);
            ZZTrace.Debug(ZFILE_NAME, "_Entity.WO_NO=" + _Entity.WO_NO); 
            // The same header and part lookups as in Retrieves refresh the assembly and item
            // display fields. A missing header or part adds no exception.
            if (!Util.IsNullOrEmpty(_Entity.WO_NO)){
                //==[Criteria].
                objRetrieveEntity = new CriteriaRetrieve(typeof(WORHDTMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("WO_NO", _Entity.WO_NO);
                _DataPermission.TABLE_NAME = "WORHDTM";
                _DataPermission.AccessCondition(objCondition);
                //==[Execution].
                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                ZZTrace.Debug(ZFILE_NAME,"WORHDTM"+objEntityContainer.Count );
                if (objEntityContainer.Count>0){
                    WORHDTMEntity objWORHDTMEntity = (WORHDTMEntity)objEntityContainer[0];
                    if (objWORHDTMEntity.Verified) {
                        _Entity.WO_NO = objWORHDTMEntity.WO_NO;
                        _Entity.ASSM_REQ_DATE = objWORHDTMEntity.ASSM_REQ_DATE;
                        _Entity.ASSM_REQ_QTY = objWORHDTMEntity.ASSM_REQ_QTY;
                        _Entity.ASSM_NO = objWORHDTMEntity.ITEM_NO;
                    } else {
                    }
                } else {
                }
            }
            ZZTrace.Debug(ZFILE_NAME, "_Entity.ASSM_NO=" + _Entity.ASSM_NO); 
            if (!Util.IsNullOrEmpty(_Entity.ASSM_NO)){
                //==[Criteria].
                objRetrieveEntity = new CriteriaRetrieve(typeof(PARTBLMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("ITEM_NO", _Entity.ASSM_NO);
                _DataPermission.TABLE_NAME = "PARTBLM";
                _DataPermission.AccessCondition(objCondition);
                //==[Execution].
                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                ZZTrace.Debug(ZFILE_NAME,"PARTBLM"+objEntityContainer.Count );
                if (objEntityContainer.Count>0){
                    PARTBLMEntity objPARTBLMEntity = (PARTBLMEntity)objEntityContainer[0];
                    if (objPARTBLMEntity.Verified) {
                        _Entity.ASSM_NO = objPARTBLMEntity.ITEM_NO;
                        _Entity.ASSM_NAME01 = objPARTBLMEntity.ITEM_NAME01;
                        _Entity.ASSM_NAME02 = objPARTBLMEntity.ITEM_NAME02;
                        _Entity.ASSM_UOM = objPARTBLMEntity.UOM_CODE;
                    } else {
                    }
                } else {
                }
            }
            ZZTrace.Debug(ZFILE_NAME, "_Entity.ITEM_NO=" + _Entity.ITEM_NO); 
            if (!Util.IsNullOrEmpty(_Entity.ITEM_NO)){
                //==[Criteria].
                objRetrieveEntity = new CriteriaRetrieve(typeof(PARTBLMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("ITEM_NO", _Entity.ITEM_NO);
                _DataPermission.TABLE_NAME = "PARTBLM";
                _DataPermission.AccessCondition(objCondition);
                //==[Execution].
                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                ZZTrace.Debug(ZFILE_NAME,"PARTBLM"+objEntityContainer.Count );
                if (objEntityContainer.Count>0){
                    PARTBLMEntity objPARTBLMEntity = (PARTBLMEntity)objEntityContainer[0];
                    if (objPARTBLMEntity.Verified) {
                        _Entity.ITEM_NO = objPARTBLMEntity.ITEM_NO;
                        _Entity.ITEM_NAME01 = objPARTBLMEntity.ITEM_NAME01;
                        _Entity.ITEM_NAME02 = objPARTBLMEntity.ITEM_NAME02;
                        _Entity.UOM_CODE = objPARTBLMEntity.UOM_CODE;
                    } else {
                    }
                } else {
                }
            }
            // Marks the returned entity Verified once the save and lookups have completed.
            _Entity.DATA_STATUS_CODE = "Verified";
            return _Entity;
        }

        #endregion

        #region " -- .. - Business Logic -- "

        /// <summary>.
        /// <para>Update Logic of the Program.</para>
        /// </summary>
        public UID08028BE Update(UID08028BE _Entity)
        {
            // Without UPDATE right the method adds NotUpdateRight and returns before anything is
            // verified or written.
            if (!_DocsPermission.AccessRight("UID08028B", ZZLOGON_ID, "UPDATE"))
            {
                _Entity.Exceptions.Add( new LogisticException ("UID08028B","NotUpdateRight",""));
                return _Entity;
            }
            _Entity.ATVT_CODE = "UPDATE";
            // A missing key adds DataMiss but does not return. Verify still runs and adds its own
            // errors, so the caller gets them all together before the Count check below returns.
            if (_Entity.WO_DT == "") 
               _Entity.Exceptions.Add(new LogisticException("WO_DT", "DataMiss", ""));
            _Entity = Verify(_Entity);
            if (_Entity.Exceptions.Count > 0)
                return _Entity;
            //==[Criteria].
            objRetrieveEntity = new CriteriaRetrieve(typeof(WORDTLMEntity));
            objCondition = objRetrieveEntity.NewCondition();
            objCondition.Equals("WO_DT", _Entity.WO_DT );
            _DataPermission.TABLE_NAME = "WORDTLM";
            _DataPermission.UpdateCondition(objCondition);
            EntityObject objEntityObject = Trans.RetrieveEntity(objRetrieveEntity);
            if (objEntityObject != null)
            {
                WORDTLMEntity objEntity = (WORDTLMEntity)objEntityObject;
                // A returned row that is not Verified is also reported as DataNotFd and nothing is
                // saved.
                if (objEntity.Verified) {
                    // Only the change date and user and the editable fields are written.
                    // SERIAL_NO, the creation stamps and the security codes keep the values given
                    // in AddNew.
                    objEntity.ZCHG_DATE = DateTime.Now;
                    objEntity.ZCHG_USER = ZZLOGON_ID;
                    objEntity.WO_NO = _Entity.WO_NO;
                    objEntity.WO_DT = _Entity.WO_DT;
                    objEntity.ITEM_NO = _Entity.ITEM_NO;
                    objEntity.WO_REQ_QTY = _Entity.WO_REQ_QTY;
                    objEntity.WO_REQ_DATE = _Entity.WO_REQ_DATE;
                    objEntity.HAND_CODE = _Entity.HAND_CODE;
                    objEntity.WO_DT_RMKS = _Entity.WO_DT_RMKS;
                    // The row is saved before the display lookups, which refresh only the returned
                    // entity.
                    Trans.SaveChanges(objEntity);
    ZZTrace.Debug(ZFILE_NAME, "_Entity.WO_NO=" + _Entity.WO_NO); 
            if (!Util.IsNullOrEmpty(_Entity.WO_NO)){
                //==[Criteria].
                objRetrieveEntity = new CriteriaRetrieve(typeof(WORHDTMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("WO_NO", _Entity.WO_NO);
                _DataPermission.TABLE_NAME = "WORHDTM";
                _DataPermission.AccessCondition(objCondition);
                //==[Execution].
                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                ZZTrace.Debug(ZFILE_NAME,"WORHDTM"+objEntityContainer.Count );
                if (objEntityContainer.Count>0){
                    WORHDTMEntity objWORHDTMEntity = (WORHDTMEntity)objEntityContainer[0];
                    if (objWORHDTMEntity.Verified) {
                        _Entity.WO_NO = objWORHDTMEntity.WO_NO;
                        _Entity.ASSM_REQ_DATE = objWORHDTMEntity.ASSM_REQ_DATE;
                        _Entity.ASSM_REQ_QTY = objWORHDTMEntity.ASSM_REQ_QTY;
                        _Entity.ASSM_NO = objWORHDTMEntity.ITEM_NO;
                    } else {
                    }
                } else {
                }
            }
            ZZTrace.Debug(ZFILE_NAME, "_Entity.ASSM_NO=" + _Entity.ASSM_NO); 
            if (!Util.IsNullOrEmpty(_Entity.ASSM_NO)){
                //==[Criteria].
                objRetrieveEntity = new CriteriaRetrieve(typeof(PARTBLMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("ITEM_NO", _Entity.ASSM_NO);
                _DataPermission.TABLE_NAME = "PARTBLM";
                _DataPermission.AccessCondition(objCondition);
                //==[Execution].
                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                ZZTrace.Debug(ZFILE_NAME,"PARTBLM"+objEntityContainer.Count );
                if (objEntityContainer.Count>0){
                    PARTBLMEntity objPARTBLMEntity = (PARTBLMEntity)objEntityContainer[0];
                    if (objPARTBLMEntity.Verified) {
                        _Entity.ASSM_NO = objPARTBLMEntity.ITEM_NO;
                        _Entity.ASSM_NAME01 = objPARTBLMEntity.ITEM_NAME01;
                        _Entity.ASSM_NAME02 = objPARTBLMEntity.ITEM_NAME02;
                        _Entity.ASSM_UOM = objPARTBLMEntity.UOM_CODE;
                    } else {
                    }
                } else {
                }
            }
            ZZTrace.Debug(ZFILE_NAME, "_Entity.ITEM_NO=" + _Entity.ITEM_NO); 
            if (!Util.IsNullOrEmpty(_Entity.ITEM_NO)){
                //==[Criteria].
                objRetrieveEntity = new CriteriaRetrieve(typeof(PARTBLMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("ITEM_NO", _Entity.ITEM_NO);
                _DataPermission.TABLE_NAME = "PARTBLM";
                _DataPermission.AccessCondition(objCondition);
                //==[Execution].
                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                ZZTrace.Debug(ZFILE_NAME,"PARTBLM"+objEntityContainer.Count );
                if (objEntityContainer.Count>0){
                    PARTBLMEntity objPARTBLMEntity = (PARTBLMEntity)objEntityContainer[0];
                    if (objPARTBLMEntity.Verified) {
                        _Entity.ITEM_NO = objPARTBLMEntity.ITEM_NO;
                        _Entity.ITEM_NAME01 = objPARTBLMEntity.ITEM_NAME01;
                        _Entity.ITEM_NAME02 = objPARTBLMEntity.ITEM_NAME02;
                        _Entity.UOM_CODE = objPARTBLMEntity.UOM_CODE;
                    } else {
                    }
                } else {
                }
            }
                    // The audit and security values are echoed from the stored row, so the caller
                    // sees the preserved creation stamps next to the new change stamps.
                    _Entity.UZADD_DATE = _Convert.ToDateTimeString(objEntity.ZADD_DATE);
                    _Entity.UZADD_USER = objEntity.ZADD_USER;
                    _Entity.UZCHG_DATE = _Convert.ToDateTimeString(objEntity.ZCHG_DATE);
                    _Entity.UZCHG_USER = objEntity.ZCHG_USER;
                    _Entity.USECURITY_CODE1 = objEntity.ZSECURITY_CODE1;
                    _Entity.USECURITY_CODE2 = objEntity.ZSECURITY_CODE2;
                    _Entity.USECURITY_CODE3 = objEntity.ZSECURITY_CODE3;
                    _Entity.USECURITY_CODE4 = objEntity.ZSECURITY_CODE4;
                    _Entity.USECURITY_CODE5 = objEntity.ZSECURITY_CODE5;
                    _Entity.USECURITY_CODE6 = objEntity.ZSECURITY_CODE6;
                    _Entity.DATA_STATUS_CODE = "Verified";
                }
                else
                    _Entity.Exceptions.Add(new LogisticException("WO_DT", "DataNotFd", ""));
            }
            else
                _Entity.Exceptions.Add(new LogisticException("WO_DT", "DataNotFd", ""));
            return _Entity;
        }

        #endregion

        #region " -- .. - Business Logic -- "

        /// <summary>.
        /// <para>Delete Event.</para>
        /// </summary>
        public UID08028BE Delete(UID08028BE _Entity)
        {
            // Without DELETE right the method adds NotDeleteRight and returns before any lookup
            // runs.
            if (!_DocsPermission.AccessRight("UID08028B", ZZLOGON_ID, "DELETE"))
            {
                _Entity.Exceptions.Add( new LogisticException ("UID08028B","NotDeleteRight",""));
                return _Entity;
            }
            _Entity.ATVT_CODE = "DELETE";
            // Unlike Update, an empty key returns at once. Delete does not run Verify, so
            // references to parts or codes are not checked.
            if (_Entity.WO_DT == "") {
               _Entity.Exceptions.Add(new LogisticException("WO_DT", "DataMiss", ""));
               return _Entity;
            }
            //==[Criteria].
            objRetrieveEntity = new CriteriaRetrieve(typeof(WORDTLMEntity));
            objCondition = objRetrieveEntity.NewCondition();
            objCondition.Equals("WO_DT", _Entity.WO_DT );

            // DeleteCondition narrows the lookup to rows the user may delete. A row outside that
            // scope comes back null and yields DataNotFd.
            _DataPermission.DeleteCondition(objCondition);
            EntityObject objEntityObject = Trans.RetrieveEntity(objRetrieveEntity);
            if (objEntityObject != null)
            {
                // Only a Verified row is removed; otherwise DataNotFd is added. In both cases the
                // method returns at the next return statement, and DATA_STATUS_CODE is left
                // unchanged.
                if (objEntityObject.Verified)
                   Trans.DeleteEntity(objEntityObject);
                else 
                    _Entity.Exceptions.Add(new LogisticException("WO_DT", "DataNotFd", ""));
                    return _Entity;
            }
            else
            _Entity.Exceptions.Add(new LogisticException("WO_DT", "DataNotFd", ""));
            return _Entity;
        }

        #endregion

        #region " -- .. UserDefine Procedure - Business Logic  -- "

        /// <summary>.
        /// <para>User-Define - Business Logic </para>
        /// </summary>
        public UID08028BE UserDefine(XEventArgs cMethod, UID08028BE _Entity)
        {
            // Returns the entity as given, without reading cMethod.
            return _Entity;
        }

        #endregion
    }
}
