-- Seed data a person can try: two work orders, their lines, parts, handlers and two users.
INSERT INTO PARTBLM (ITEM_NO, ITEM_NAME01, ITEM_NAME02, UOM_CODE) VALUES
	('PUMP-100', 'Water pump', 'Water pump 100 L/min', 'SET'),
	('GEN-200', 'Generator', 'Diesel generator 200 kVA', 'SET'),
	('BRG-6205', 'Bearing', 'Ball bearing 6205', 'PCS'),
	('SEAL-35', 'Seal', 'Shaft seal 35 mm', 'PCS'),
	('OIL-15W', 'Engine oil', 'Engine oil 15W-40', 'L'),
	('FLT-AIR', 'Air filter', 'Air filter element', 'PCS');
INSERT INTO HANDTBM (HAND_CODE, HAND_NAME01) VALUES
	('H01', 'Chen'), ('H02', 'Lin'), ('H03', 'Wang');
INSERT INTO WORHDTM (WO_NO, ITEM_NO, ASSM_REQ_QTY, ASSM_REQ_DATE) VALUES
	('WO2026120001', 'PUMP-100', 1, '2026-12-20'),
	('WO2026120002', 'GEN-200', 2, '2026-12-28');
INSERT INTO WORDTLM (WO_DT, WO_NO, SERIAL_NO, ITEM_NO, WO_REQ_QTY, WO_REQ_DATE, HAND_CODE, WO_DT_RMKS,
	ZADD_DATE, ZADD_USER, ZSECURITY_CODE1, ZSECURITY_RIGHT) VALUES
	('WO20261200010001', 'WO2026120001', 1, 'BRG-6205', 2, '2026-12-15', 'H01', 'Replace both bearings', '2026-12-01 09:00', 'ADMIN', 'HQ', 50),
	('WO20261200010002', 'WO2026120001', 2, 'SEAL-35', 1, '2026-12-16', 'H02', '', '2026-12-01 09:05', 'ADMIN', 'HQ', 50),
	('WO20261200010003', 'WO2026120001', 3, 'OIL-15W', 4.5, '2026-12-16', 'H01', 'Refill after test run', '2026-12-01 09:10', 'ADMIN', 'HQ', 80),
	('WO20261200020001', 'WO2026120002', 1, 'FLT-AIR', 2, '2026-12-22', 'H03', '', '2026-12-02 10:00', 'ADMIN', 'HQ', 50),
	('WO20261200020002', 'WO2026120002', 2, 'OIL-15W', 20, '2026-12-22', 'H03', 'Oil change', '2026-12-02 10:05', 'ADMIN', 'HQ', 50);

-- ADMIN has every right; GUEST may only look.
INSERT INTO ZZLIVEBLOCK (LIVE_BLOCK, LOGON_ID, LOGON_LANG) VALUES
	('LB-ADMIN', 'ADMIN', 'EN'), ('LB-GUEST', 'GUEST', 'EN');
INSERT INTO ZZDOCS_RIGHT (UID_CODE, LOGON_ID, ACTION_CODE) VALUES
	('UID08028B', 'ADMIN', 'ACCESS'), ('UID08028B', 'ADMIN', 'ADDNEW'), ('UID08028B', 'ADMIN', 'UPDATE'),
	('UID08028B', 'ADMIN', 'DELETE'), ('UID08028B', 'ADMIN', 'SECURITY_CODE'), ('UID08028B', 'GUEST', 'ACCESS');
INSERT INTO ZZDATA_RIGHT (LOGON_ID, TABLE_NAME, SECURITY_CODE1, SECURITY_RIGHT) VALUES
	('ADMIN', 'WORDTLM', 'HQ', 90), ('GUEST', 'WORDTLM', 'HQ', 50);

INSERT INTO ZZSETTING (SETTING_NAME, SETTING_VALUE) VALUES
	('ZZOrderByAsc', 'YES'), ('ZZLOOKUP_ANY_COLUMN', 'YES');
INSERT INTO ZZDEFAULT (UID_CODE, COLUMN_NAME, DEFAULT_VALUE) VALUES
	('UID08028B', 'WO_REQ_QTY', '1'), ('UID08028B', 'HAND_CODE', 'H01');
INSERT INTO ZZSQL (USQL_CODE, SQL_TEXT) VALUES
	('QID08028B', 'SELECT WORDTLM.WO_DT, WORDTLM.SERIAL_NO, WORDTLM.ITEM_NO, PARTBLM.ITEM_NAME01, WORDTLM.WO_REQ_QTY, WORDTLM.WO_REQ_DATE, WORDTLM.HAND_CODE, WORDTLM.WO_DT_RMKS FROM WORDTLM LEFT JOIN PARTBLM ON PARTBLM.ITEM_NO = WORDTLM.ITEM_NO ORDER BY WORDTLM.WO_DT');
INSERT INTO ZZPANEL (UID_CODE, PANEL_CODE, CAPTION, ORDINAL) VALUES
	('UID08028B', 'UID08028A', 'Work order', 1), ('UID08028B', 'UID08028B', 'Lines', 2);
INSERT INTO ZZBTNS (BTNS_CODE, BTN_CODE, LABEL_ID, EVENT_ARGS, EVENT_STATUS, VIEW_STATUS_CODE, DATA_STATUS_CODE, ORDINAL) VALUES
	('BASIC', 'FIRST', 'btn_FIRST', 'RETRIEVE:FIRST', 'VIEW', 'VIEW', '', 1),
	('BASIC', 'PREV', 'btn_PREV', 'RETRIEVE:PREV', 'VIEW', 'VIEW', '', 2),
	('BASIC', 'NEXT', 'btn_NEXT', 'RETRIEVE:NEXT', 'VIEW', 'VIEW', '', 3),
	('BASIC', 'LAST', 'btn_LAST', 'RETRIEVE:LAST', 'VIEW', 'VIEW', '', 4),
	('BASIC', 'ADD', 'btn_ADD', 'DEFAULT', 'ADDNEW', 'VIEW', '', 5),
	('BASIC', 'EDIT', 'btn_EDIT', 'RETRIEVE:', 'UPDATE', 'VIEW', 'Verified', 6),
	('BASIC', 'DELETE', 'btn_DELETE', 'DELETE', 'VIEW', 'VIEW', 'Verified', 7),
	('BASIC', 'SAVE_A', 'btn_SAVE', 'ADDNEW', 'VIEW', 'ADDNEW', '', 8),
	('BASIC', 'SAVE_U', 'btn_SAVE', 'UPDATE', 'VIEW', 'UPDATE', '', 9),
	('BASIC', 'CANCEL', 'btn_CANCEL', 'RETRIEVE:CANCEL', 'VIEW', 'ADDNEW,UPDATE', '', 10);
INSERT INTO ZZCAPTION (UID_CODE, LABEL_ID, CAPTION) VALUES
	('UID08028B', 'lbl_WO_NO', 'Work order no.'), ('UID08028B', 'lbl_WO_DT', 'Line key'),
	('UID08028B', 'lbl_SERIAL_NO', 'Line'), ('UID08028B', 'lbl_ASSM_NO', 'Asset'),
	('UID08028B', 'lbl_ASSM_NAME01', 'Asset name'), ('UID08028B', 'lbl_ASSM_UOM', 'Asset unit'),
	('UID08028B', 'lbl_ASSM_NAME02', 'Asset description'), ('UID08028B', 'lbl_ASSM_REQ_QTY', 'Asset quantity'),
	('UID08028B', 'lbl_ASSM_REQ_DATE', 'Asset date'), ('UID08028B', 'lbl_ITEM_NO', 'Item'),
	('UID08028B', 'lbl_ITEM_NAME01', 'Item name'), ('UID08028B', 'lbl_UOM_CODE', 'Unit'),
	('UID08028B', 'lbl_ITEM_NAME02', 'Item description'), ('UID08028B', 'lbl_WO_REQ_QTY', 'Quantity'),
	('UID08028B', 'lbl_WO_REQ_DATE', 'Required date'), ('UID08028B', 'lbl_HAND_CODE', 'Handler'),
	('UID08028B', 'lbl_WO_DT_RMKS', 'Remarks'), ('UID08028B', 'lbl_ZZLOOKUP_ANY_COLUMN', 'Any column'),
	('UID08028B', 'lbl_USECURITY_CODE1', 'Security code 1'), ('UID08028B', 'lbl_USECURITY_CODE2', 'Security code 2'),
	('UID08028B', 'lbl_USECURITY_CODE3', 'Security code 3'), ('UID08028B', 'lbl_USECURITY_CODE4', 'Security code 4'),
	('UID08028B', 'lbl_USECURITY_CODE5', 'Security code 5'), ('UID08028B', 'lbl_USECURITY_CODE6', 'Security code 6'),
	('UID08028B', 'lbl_USECURITY_RIGHT', 'Security right'),
	('UID08028B', 'lbl_UZADD_DATE', 'Added at'), ('UID08028B', 'lbl_UZADD_USER', 'Added by'),
	('UID08028B', 'lbl_UZCHG_DATE', 'Changed at'), ('UID08028B', 'lbl_UZCHG_USER', 'Changed by'),
	('UID08028B', 'lbl_XUID_CODE', 'Program'), ('UID08028B', 'lbl_USTAGE_CODE', 'Stage'),
	('', 'lbl_Date_Column_Title', 'yyyy/MM/dd'), ('', 'lbl_ITEM_NAME01', 'Item name'),
	('', 'btn_FIRST', 'First'), ('', 'btn_PREV', 'Prev'), ('', 'btn_NEXT', 'Next'), ('', 'btn_LAST', 'Last'),
	('', 'btn_ADD', 'Add'), ('', 'btn_EDIT', 'Edit'), ('', 'btn_DELETE', 'Delete'), ('', 'btn_SAVE', 'Save'),
	('', 'btn_CANCEL', 'Cancel'), ('', 'btn_FIND', 'Find'),
	('', 'DataMiss', 'is required'), ('', 'DataNotFd', 'was not found'), ('', 'DataExist', 'exists already'),
	('', 'DataEOF', 'This is the last line'), ('', 'DataBOF', 'This is the first line'),
	('', 'DataBlank', 'There are no lines'), ('', 'NotAccessRight', 'You have no right to use this program'),
	('', 'NotAddnewRight', 'You have no right to add'), ('', 'NotUpdateRight', 'You have no right to change'),
	('', 'NotDeleteRight', 'You have no right to delete');
