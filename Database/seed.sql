-- Callemex seed data (SQLite), run after schema.sql.
-- Holds: one organisation, the administrator, the administrator role and its menu rights, the menus that name
-- each screen, the functions (pages) behind them, and the dictionary rows the screens read by fixed code.
-- No licence rows: nothing here names a licence medium (904002), system key (944002/944003) or licence content.

-- Organisation 1.
INSERT INTO SYS_A4 (SYS_A4_10, SYS_A4_20, SYS_A4_30, SYS_A4_40, SYS_A4_60, SYS_A4_70) VALUES (1, '本单位', '0001', '0001', 1, '0');

-- Administrator. Login name "admin" is user type 1 and is checked against SYS_A6 (UserASE.VerifyUserLoginInfo):
-- SYS_A6_30 = EncryptLib.MD5Encrypt("admin", EncryptLib.KeyMD5), i.e. DES-CBC with key = IV = "CHANGEME",
-- upper-case hex. SYS_A6_40 = organisation, SYS_A6_60 = '0' (enabled).
INSERT INTO SYS_A6 (SYS_A6_10, SYS_A6_20, SYS_A6_30, SYS_A6_40, SYS_A6_60) VALUES (1, 'admin', 'B6EDC97DAC4B318A', 1, '0');

-- Administrator role: UserASE.GetAdminRoleId reads PUR_A1_60 = '2' (role type) and PUR_A1_70 = '0' (in effect).
INSERT INTO PUR_A1 (PUR_A1_10, PUR_A1_20, PUR_A1_30, PUR_A1_40, PUR_A1_50, PUR_A1_60, PUR_A1_70, PUR_A1_9990, PUR_A1_9994, PUR_A1_9995)
  VALUES (1, '系统管理员', '系统管理员角色', '', '', '2', '0', 1, 1, '2024-01-01 00:00:00');

-- Menus (PUR_B1): _20 caption, _30 layer code (6 characters a level), _40 order, _50 effect '0', _60 show '0',
-- _80 system sign: '0' the role screen (MenuSQL.getAdminManageMenuXML) offers the module as one tick, managed whole
-- through PUR_R3, other values offer its menus one by one (PUR_R2 rights): '1' on the business modules, '0' on the
-- system module; _90 LEAF ('1' opens a screen), _100 purview sign, _110 MENUPATH: for a leaf the full class name of
-- the WinForms form it opens (the assembly is bin/<namespace>.dll), _130 icon, _140 '0', _150 the ORG_D1 function id.
-- ORG_D1 (functions): _20 layer code, _30 page path = the same form class name, _40 name, _70 '051001' shown,
-- _80 order, _90 '0' not deleted.

INSERT INTO PUR_B1 (PUR_B1_10, PUR_B1_20, PUR_B1_30, PUR_B1_40, PUR_B1_50, PUR_B1_60, PUR_B1_70, PUR_B1_80, PUR_B1_90, PUR_B1_100, PUR_B1_110, PUR_B1_120, PUR_B1_130, PUR_B1_140, PUR_B1_150) VALUES (1, '资产登记', '000010', 1, '0', '0', '资产登记', '1', '0', '1', '', '0', '', '0', NULL);
INSERT INTO ORG_D1 (ORG_D1_10, ORG_D1_20, ORG_D1_30, ORG_D1_40, ORG_D1_50, ORG_D1_60, ORG_D1_70, ORG_D1_80, ORG_D1_90) VALUES (101, '000010000010', 'Callemex.Asm.WinForm.eam_mgt_list', '资产信息维护', '资产信息维护', '', '051001', '101', '0');
INSERT INTO PUR_B1 (PUR_B1_10, PUR_B1_20, PUR_B1_30, PUR_B1_40, PUR_B1_50, PUR_B1_60, PUR_B1_70, PUR_B1_80, PUR_B1_90, PUR_B1_100, PUR_B1_110, PUR_B1_120, PUR_B1_130, PUR_B1_140, PUR_B1_150) VALUES (101, '资产信息维护', '000010000010', 1, '0', '0', '资产信息维护', '0', '1', '1', 'Callemex.Asm.WinForm.eam_mgt_list', '0', '', '0', 101);
INSERT INTO ORG_D1 (ORG_D1_10, ORG_D1_20, ORG_D1_30, ORG_D1_40, ORG_D1_50, ORG_D1_60, ORG_D1_70, ORG_D1_80, ORG_D1_90) VALUES (102, '000010000020', 'Callemex.Asm.WinForm.asm_assetCategory_edit', '资产分类维护', '资产分类维护', '', '051001', '102', '0');
INSERT INTO PUR_B1 (PUR_B1_10, PUR_B1_20, PUR_B1_30, PUR_B1_40, PUR_B1_50, PUR_B1_60, PUR_B1_70, PUR_B1_80, PUR_B1_90, PUR_B1_100, PUR_B1_110, PUR_B1_120, PUR_B1_130, PUR_B1_140, PUR_B1_150) VALUES (102, '资产分类维护', '000010000020', 2, '0', '0', '资产分类维护', '0', '1', '1', 'Callemex.Asm.WinForm.asm_assetCategory_edit', '0', '', '0', 102);
INSERT INTO ORG_D1 (ORG_D1_10, ORG_D1_20, ORG_D1_30, ORG_D1_40, ORG_D1_50, ORG_D1_60, ORG_D1_70, ORG_D1_80, ORG_D1_90) VALUES (103, '000010000030', 'Callemex.Asm.WinForm.asm_assetFiled_list', '元数据管理', '元数据管理', '', '051001', '103', '0');
INSERT INTO PUR_B1 (PUR_B1_10, PUR_B1_20, PUR_B1_30, PUR_B1_40, PUR_B1_50, PUR_B1_60, PUR_B1_70, PUR_B1_80, PUR_B1_90, PUR_B1_100, PUR_B1_110, PUR_B1_120, PUR_B1_130, PUR_B1_140, PUR_B1_150) VALUES (103, '元数据管理', '000010000030', 3, '0', '0', '元数据管理', '0', '1', '1', 'Callemex.Asm.WinForm.asm_assetFiled_list', '0', '', '0', 103);
INSERT INTO ORG_D1 (ORG_D1_10, ORG_D1_20, ORG_D1_30, ORG_D1_40, ORG_D1_50, ORG_D1_60, ORG_D1_70, ORG_D1_80, ORG_D1_90) VALUES (104, '000010000040', 'Callemex.Asm.WinForm.asm_backup_list', '备用字段管理', '备用字段管理', '', '051001', '104', '0');
INSERT INTO PUR_B1 (PUR_B1_10, PUR_B1_20, PUR_B1_30, PUR_B1_40, PUR_B1_50, PUR_B1_60, PUR_B1_70, PUR_B1_80, PUR_B1_90, PUR_B1_100, PUR_B1_110, PUR_B1_120, PUR_B1_130, PUR_B1_140, PUR_B1_150) VALUES (104, '备用字段管理', '000010000040', 4, '0', '0', '备用字段管理', '0', '1', '1', 'Callemex.Asm.WinForm.asm_backup_list', '0', '', '0', 104);
INSERT INTO PUR_B1 (PUR_B1_10, PUR_B1_20, PUR_B1_30, PUR_B1_40, PUR_B1_50, PUR_B1_60, PUR_B1_70, PUR_B1_80, PUR_B1_90, PUR_B1_100, PUR_B1_110, PUR_B1_120, PUR_B1_130, PUR_B1_140, PUR_B1_150) VALUES (2, '资产领用', '000020', 2, '0', '0', '资产领用', '1', '0', '1', '', '0', '', '0', NULL);
INSERT INTO ORG_D1 (ORG_D1_10, ORG_D1_20, ORG_D1_30, ORG_D1_40, ORG_D1_50, ORG_D1_60, ORG_D1_70, ORG_D1_80, ORG_D1_90) VALUES (201, '000020000010', 'Callemex.Asm.WinForm.eam_apply_list', '领用资产登记', '领用资产登记', '', '051001', '201', '0');
INSERT INTO PUR_B1 (PUR_B1_10, PUR_B1_20, PUR_B1_30, PUR_B1_40, PUR_B1_50, PUR_B1_60, PUR_B1_70, PUR_B1_80, PUR_B1_90, PUR_B1_100, PUR_B1_110, PUR_B1_120, PUR_B1_130, PUR_B1_140, PUR_B1_150) VALUES (201, '领用资产登记', '000020000010', 1, '0', '0', '领用资产登记', '0', '1', '1', 'Callemex.Asm.WinForm.eam_apply_list', '0', '', '0', 201);
INSERT INTO ORG_D1 (ORG_D1_10, ORG_D1_20, ORG_D1_30, ORG_D1_40, ORG_D1_50, ORG_D1_60, ORG_D1_70, ORG_D1_80, ORG_D1_90) VALUES (202, '000020000020', 'Callemex.Asm.WinForm.eam_apply_deal', '领用处理', '领用处理', '', '051001', '202', '0');
INSERT INTO PUR_B1 (PUR_B1_10, PUR_B1_20, PUR_B1_30, PUR_B1_40, PUR_B1_50, PUR_B1_60, PUR_B1_70, PUR_B1_80, PUR_B1_90, PUR_B1_100, PUR_B1_110, PUR_B1_120, PUR_B1_130, PUR_B1_140, PUR_B1_150) VALUES (202, '领用处理', '000020000020', 2, '0', '0', '领用处理', '0', '1', '1', 'Callemex.Asm.WinForm.eam_apply_deal', '0', '', '0', 202);
INSERT INTO ORG_D1 (ORG_D1_10, ORG_D1_20, ORG_D1_30, ORG_D1_40, ORG_D1_50, ORG_D1_60, ORG_D1_70, ORG_D1_80, ORG_D1_90) VALUES (203, '000020000030', 'Callemex.Asm.WinForm.eam_apply_detail', '资产领用明细查询', '资产领用明细查询', '', '051001', '203', '0');
INSERT INTO PUR_B1 (PUR_B1_10, PUR_B1_20, PUR_B1_30, PUR_B1_40, PUR_B1_50, PUR_B1_60, PUR_B1_70, PUR_B1_80, PUR_B1_90, PUR_B1_100, PUR_B1_110, PUR_B1_120, PUR_B1_130, PUR_B1_140, PUR_B1_150) VALUES (203, '资产领用明细查询', '000020000030', 3, '0', '0', '资产领用明细查询', '0', '1', '1', 'Callemex.Asm.WinForm.eam_apply_detail', '0', '', '0', 203);
INSERT INTO PUR_B1 (PUR_B1_10, PUR_B1_20, PUR_B1_30, PUR_B1_40, PUR_B1_50, PUR_B1_60, PUR_B1_70, PUR_B1_80, PUR_B1_90, PUR_B1_100, PUR_B1_110, PUR_B1_120, PUR_B1_130, PUR_B1_140, PUR_B1_150) VALUES (3, '资产退库', '000030', 3, '0', '0', '资产退库', '1', '0', '1', '', '0', '', '0', NULL);
INSERT INTO ORG_D1 (ORG_D1_10, ORG_D1_20, ORG_D1_30, ORG_D1_40, ORG_D1_50, ORG_D1_60, ORG_D1_70, ORG_D1_80, ORG_D1_90) VALUES (301, '000030000010', 'Callemex.Asm.WinForm.eam_revert_list', '退库资产登记', '退库资产登记', '', '051001', '301', '0');
INSERT INTO PUR_B1 (PUR_B1_10, PUR_B1_20, PUR_B1_30, PUR_B1_40, PUR_B1_50, PUR_B1_60, PUR_B1_70, PUR_B1_80, PUR_B1_90, PUR_B1_100, PUR_B1_110, PUR_B1_120, PUR_B1_130, PUR_B1_140, PUR_B1_150) VALUES (301, '退库资产登记', '000030000010', 1, '0', '0', '退库资产登记', '0', '1', '1', 'Callemex.Asm.WinForm.eam_revert_list', '0', '', '0', 301);
INSERT INTO ORG_D1 (ORG_D1_10, ORG_D1_20, ORG_D1_30, ORG_D1_40, ORG_D1_50, ORG_D1_60, ORG_D1_70, ORG_D1_80, ORG_D1_90) VALUES (302, '000030000020', 'Callemex.Asm.WinForm.eam_revert_deal', '退库处理', '退库处理', '', '051001', '302', '0');
INSERT INTO PUR_B1 (PUR_B1_10, PUR_B1_20, PUR_B1_30, PUR_B1_40, PUR_B1_50, PUR_B1_60, PUR_B1_70, PUR_B1_80, PUR_B1_90, PUR_B1_100, PUR_B1_110, PUR_B1_120, PUR_B1_130, PUR_B1_140, PUR_B1_150) VALUES (302, '退库处理', '000030000020', 2, '0', '0', '退库处理', '0', '1', '1', 'Callemex.Asm.WinForm.eam_revert_deal', '0', '', '0', 302);
INSERT INTO ORG_D1 (ORG_D1_10, ORG_D1_20, ORG_D1_30, ORG_D1_40, ORG_D1_50, ORG_D1_60, ORG_D1_70, ORG_D1_80, ORG_D1_90) VALUES (303, '000030000030', 'Callemex.Asm.WinForm.eam_revert_detail', '资产退库明细查询', '资产退库明细查询', '', '051001', '303', '0');
INSERT INTO PUR_B1 (PUR_B1_10, PUR_B1_20, PUR_B1_30, PUR_B1_40, PUR_B1_50, PUR_B1_60, PUR_B1_70, PUR_B1_80, PUR_B1_90, PUR_B1_100, PUR_B1_110, PUR_B1_120, PUR_B1_130, PUR_B1_140, PUR_B1_150) VALUES (303, '资产退库明细查询', '000030000030', 3, '0', '0', '资产退库明细查询', '0', '1', '1', 'Callemex.Asm.WinForm.eam_revert_detail', '0', '', '0', 303);
INSERT INTO PUR_B1 (PUR_B1_10, PUR_B1_20, PUR_B1_30, PUR_B1_40, PUR_B1_50, PUR_B1_60, PUR_B1_70, PUR_B1_80, PUR_B1_90, PUR_B1_100, PUR_B1_110, PUR_B1_120, PUR_B1_130, PUR_B1_140, PUR_B1_150) VALUES (4, '资产借用', '000040', 4, '0', '0', '资产借用', '1', '0', '1', '', '0', '', '0', NULL);
INSERT INTO ORG_D1 (ORG_D1_10, ORG_D1_20, ORG_D1_30, ORG_D1_40, ORG_D1_50, ORG_D1_60, ORG_D1_70, ORG_D1_80, ORG_D1_90) VALUES (401, '000040000010', 'Callemex.Asm.WinForm.eam_borrow_list', '日常管理登记', '日常管理登记', '', '051001', '401', '0');
INSERT INTO PUR_B1 (PUR_B1_10, PUR_B1_20, PUR_B1_30, PUR_B1_40, PUR_B1_50, PUR_B1_60, PUR_B1_70, PUR_B1_80, PUR_B1_90, PUR_B1_100, PUR_B1_110, PUR_B1_120, PUR_B1_130, PUR_B1_140, PUR_B1_150) VALUES (401, '日常管理登记', '000040000010', 1, '0', '0', '日常管理登记', '0', '1', '1', 'Callemex.Asm.WinForm.eam_borrow_list', '0', '', '0', 401);
INSERT INTO ORG_D1 (ORG_D1_10, ORG_D1_20, ORG_D1_30, ORG_D1_40, ORG_D1_50, ORG_D1_60, ORG_D1_70, ORG_D1_80, ORG_D1_90) VALUES (402, '000040000020', 'Callemex.Asm.WinForm.eam_borrowret_list', '借用归还登记', '借用归还登记', '', '051001', '402', '0');
INSERT INTO PUR_B1 (PUR_B1_10, PUR_B1_20, PUR_B1_30, PUR_B1_40, PUR_B1_50, PUR_B1_60, PUR_B1_70, PUR_B1_80, PUR_B1_90, PUR_B1_100, PUR_B1_110, PUR_B1_120, PUR_B1_130, PUR_B1_140, PUR_B1_150) VALUES (402, '借用归还登记', '000040000020', 2, '0', '0', '借用归还登记', '0', '1', '1', 'Callemex.Asm.WinForm.eam_borrowret_list', '0', '', '0', 402);
INSERT INTO ORG_D1 (ORG_D1_10, ORG_D1_20, ORG_D1_30, ORG_D1_40, ORG_D1_50, ORG_D1_60, ORG_D1_70, ORG_D1_80, ORG_D1_90) VALUES (403, '000040000030', 'Callemex.Asm.WinForm.eam_borrow_detail', '单据明细查询', '单据明细查询', '', '051001', '403', '0');
INSERT INTO PUR_B1 (PUR_B1_10, PUR_B1_20, PUR_B1_30, PUR_B1_40, PUR_B1_50, PUR_B1_60, PUR_B1_70, PUR_B1_80, PUR_B1_90, PUR_B1_100, PUR_B1_110, PUR_B1_120, PUR_B1_130, PUR_B1_140, PUR_B1_150) VALUES (403, '单据明细查询', '000040000030', 3, '0', '0', '单据明细查询', '0', '1', '1', 'Callemex.Asm.WinForm.eam_borrow_detail', '0', '', '0', 403);
INSERT INTO PUR_B1 (PUR_B1_10, PUR_B1_20, PUR_B1_30, PUR_B1_40, PUR_B1_50, PUR_B1_60, PUR_B1_70, PUR_B1_80, PUR_B1_90, PUR_B1_100, PUR_B1_110, PUR_B1_120, PUR_B1_130, PUR_B1_140, PUR_B1_150) VALUES (5, '资产调拨', '000050', 5, '0', '0', '资产调拨', '1', '0', '1', '', '0', '', '0', NULL);
INSERT INTO ORG_D1 (ORG_D1_10, ORG_D1_20, ORG_D1_30, ORG_D1_40, ORG_D1_50, ORG_D1_60, ORG_D1_70, ORG_D1_80, ORG_D1_90) VALUES (501, '000050000010', 'Callemex.Asm.WinForm.eam_move_list', '调拔资产登记', '调拔资产登记', '', '051001', '501', '0');
INSERT INTO PUR_B1 (PUR_B1_10, PUR_B1_20, PUR_B1_30, PUR_B1_40, PUR_B1_50, PUR_B1_60, PUR_B1_70, PUR_B1_80, PUR_B1_90, PUR_B1_100, PUR_B1_110, PUR_B1_120, PUR_B1_130, PUR_B1_140, PUR_B1_150) VALUES (501, '调拔资产登记', '000050000010', 1, '0', '0', '调拔资产登记', '0', '1', '1', 'Callemex.Asm.WinForm.eam_move_list', '0', '', '0', 501);
INSERT INTO ORG_D1 (ORG_D1_10, ORG_D1_20, ORG_D1_30, ORG_D1_40, ORG_D1_50, ORG_D1_60, ORG_D1_70, ORG_D1_80, ORG_D1_90) VALUES (502, '000050000020', 'Callemex.Asm.WinForm.eam_move_deal', '调拔处理', '调拔处理', '', '051001', '502', '0');
INSERT INTO PUR_B1 (PUR_B1_10, PUR_B1_20, PUR_B1_30, PUR_B1_40, PUR_B1_50, PUR_B1_60, PUR_B1_70, PUR_B1_80, PUR_B1_90, PUR_B1_100, PUR_B1_110, PUR_B1_120, PUR_B1_130, PUR_B1_140, PUR_B1_150) VALUES (502, '调拔处理', '000050000020', 2, '0', '0', '调拔处理', '0', '1', '1', 'Callemex.Asm.WinForm.eam_move_deal', '0', '', '0', 502);
INSERT INTO ORG_D1 (ORG_D1_10, ORG_D1_20, ORG_D1_30, ORG_D1_40, ORG_D1_50, ORG_D1_60, ORG_D1_70, ORG_D1_80, ORG_D1_90) VALUES (503, '000050000030', 'Callemex.Asm.WinForm.eam_move_detail', '资产调拔明细查询', '资产调拔明细查询', '', '051001', '503', '0');
INSERT INTO PUR_B1 (PUR_B1_10, PUR_B1_20, PUR_B1_30, PUR_B1_40, PUR_B1_50, PUR_B1_60, PUR_B1_70, PUR_B1_80, PUR_B1_90, PUR_B1_100, PUR_B1_110, PUR_B1_120, PUR_B1_130, PUR_B1_140, PUR_B1_150) VALUES (503, '资产调拔明细查询', '000050000030', 3, '0', '0', '资产调拔明细查询', '0', '1', '1', 'Callemex.Asm.WinForm.eam_move_detail', '0', '', '0', 503);
INSERT INTO PUR_B1 (PUR_B1_10, PUR_B1_20, PUR_B1_30, PUR_B1_40, PUR_B1_50, PUR_B1_60, PUR_B1_70, PUR_B1_80, PUR_B1_90, PUR_B1_100, PUR_B1_110, PUR_B1_120, PUR_B1_130, PUR_B1_140, PUR_B1_150) VALUES (6, '资产维修', '000060', 6, '0', '0', '资产维修', '1', '0', '1', '', '0', '', '0', NULL);
INSERT INTO ORG_D1 (ORG_D1_10, ORG_D1_20, ORG_D1_30, ORG_D1_40, ORG_D1_50, ORG_D1_60, ORG_D1_70, ORG_D1_80, ORG_D1_90) VALUES (601, '000060000010', 'Callemex.Asm.WinForm.eam_repair_list', '维修资产登记', '维修资产登记', '', '051001', '601', '0');
INSERT INTO PUR_B1 (PUR_B1_10, PUR_B1_20, PUR_B1_30, PUR_B1_40, PUR_B1_50, PUR_B1_60, PUR_B1_70, PUR_B1_80, PUR_B1_90, PUR_B1_100, PUR_B1_110, PUR_B1_120, PUR_B1_130, PUR_B1_140, PUR_B1_150) VALUES (601, '维修资产登记', '000060000010', 1, '0', '0', '维修资产登记', '0', '1', '1', 'Callemex.Asm.WinForm.eam_repair_list', '0', '', '0', 601);
INSERT INTO ORG_D1 (ORG_D1_10, ORG_D1_20, ORG_D1_30, ORG_D1_40, ORG_D1_50, ORG_D1_60, ORG_D1_70, ORG_D1_80, ORG_D1_90) VALUES (602, '000060000020', 'Callemex.Asm.WinForm.eam_repair_deal', '维修完成登记', '维修完成登记', '', '051001', '602', '0');
INSERT INTO PUR_B1 (PUR_B1_10, PUR_B1_20, PUR_B1_30, PUR_B1_40, PUR_B1_50, PUR_B1_60, PUR_B1_70, PUR_B1_80, PUR_B1_90, PUR_B1_100, PUR_B1_110, PUR_B1_120, PUR_B1_130, PUR_B1_140, PUR_B1_150) VALUES (602, '维修完成登记', '000060000020', 2, '0', '0', '维修完成登记', '0', '1', '1', 'Callemex.Asm.WinForm.eam_repair_deal', '0', '', '0', 602);
INSERT INTO ORG_D1 (ORG_D1_10, ORG_D1_20, ORG_D1_30, ORG_D1_40, ORG_D1_50, ORG_D1_60, ORG_D1_70, ORG_D1_80, ORG_D1_90) VALUES (603, '000060000030', 'Callemex.Asm.WinForm.eam_repair_detail', '资产维修明细查询', '资产维修明细查询', '', '051001', '603', '0');
INSERT INTO PUR_B1 (PUR_B1_10, PUR_B1_20, PUR_B1_30, PUR_B1_40, PUR_B1_50, PUR_B1_60, PUR_B1_70, PUR_B1_80, PUR_B1_90, PUR_B1_100, PUR_B1_110, PUR_B1_120, PUR_B1_130, PUR_B1_140, PUR_B1_150) VALUES (603, '资产维修明细查询', '000060000030', 3, '0', '0', '资产维修明细查询', '0', '1', '1', 'Callemex.Asm.WinForm.eam_repair_detail', '0', '', '0', 603);
INSERT INTO PUR_B1 (PUR_B1_10, PUR_B1_20, PUR_B1_30, PUR_B1_40, PUR_B1_50, PUR_B1_60, PUR_B1_70, PUR_B1_80, PUR_B1_90, PUR_B1_100, PUR_B1_110, PUR_B1_120, PUR_B1_130, PUR_B1_140, PUR_B1_150) VALUES (7, '资产处置', '000070', 7, '0', '0', '资产处置', '1', '0', '1', '', '0', '', '0', NULL);
INSERT INTO ORG_D1 (ORG_D1_10, ORG_D1_20, ORG_D1_30, ORG_D1_40, ORG_D1_50, ORG_D1_60, ORG_D1_70, ORG_D1_80, ORG_D1_90) VALUES (701, '000070000010', 'Callemex.Asm.WinForm.eam_scrap_list', '处置资产登记', '处置资产登记', '', '051001', '701', '0');
INSERT INTO PUR_B1 (PUR_B1_10, PUR_B1_20, PUR_B1_30, PUR_B1_40, PUR_B1_50, PUR_B1_60, PUR_B1_70, PUR_B1_80, PUR_B1_90, PUR_B1_100, PUR_B1_110, PUR_B1_120, PUR_B1_130, PUR_B1_140, PUR_B1_150) VALUES (701, '处置资产登记', '000070000010', 1, '0', '0', '处置资产登记', '0', '1', '1', 'Callemex.Asm.WinForm.eam_scrap_list', '0', '', '0', 701);
INSERT INTO ORG_D1 (ORG_D1_10, ORG_D1_20, ORG_D1_30, ORG_D1_40, ORG_D1_50, ORG_D1_60, ORG_D1_70, ORG_D1_80, ORG_D1_90) VALUES (702, '000070000020', 'Callemex.Asm.WinForm.eam_scrap_deal', '处置处理', '处置处理', '', '051001', '702', '0');
INSERT INTO PUR_B1 (PUR_B1_10, PUR_B1_20, PUR_B1_30, PUR_B1_40, PUR_B1_50, PUR_B1_60, PUR_B1_70, PUR_B1_80, PUR_B1_90, PUR_B1_100, PUR_B1_110, PUR_B1_120, PUR_B1_130, PUR_B1_140, PUR_B1_150) VALUES (702, '处置处理', '000070000020', 2, '0', '0', '处置处理', '0', '1', '1', 'Callemex.Asm.WinForm.eam_scrap_deal', '0', '', '0', 702);
INSERT INTO ORG_D1 (ORG_D1_10, ORG_D1_20, ORG_D1_30, ORG_D1_40, ORG_D1_50, ORG_D1_60, ORG_D1_70, ORG_D1_80, ORG_D1_90) VALUES (703, '000070000030', 'Callemex.Asm.WinForm.eam_scrap_detail', '资产处置明细查询', '资产处置明细查询', '', '051001', '703', '0');
INSERT INTO PUR_B1 (PUR_B1_10, PUR_B1_20, PUR_B1_30, PUR_B1_40, PUR_B1_50, PUR_B1_60, PUR_B1_70, PUR_B1_80, PUR_B1_90, PUR_B1_100, PUR_B1_110, PUR_B1_120, PUR_B1_130, PUR_B1_140, PUR_B1_150) VALUES (703, '资产处置明细查询', '000070000030', 3, '0', '0', '资产处置明细查询', '0', '1', '1', 'Callemex.Asm.WinForm.eam_scrap_detail', '0', '', '0', 703);
INSERT INTO ORG_D1 (ORG_D1_10, ORG_D1_20, ORG_D1_30, ORG_D1_40, ORG_D1_50, ORG_D1_60, ORG_D1_70, ORG_D1_80, ORG_D1_90) VALUES (704, '000070000040', 'Callemex.Asm.WinForm.eam_mgtscrap_list', '处置资产查询', '处置资产查询', '', '051001', '704', '0');
INSERT INTO PUR_B1 (PUR_B1_10, PUR_B1_20, PUR_B1_30, PUR_B1_40, PUR_B1_50, PUR_B1_60, PUR_B1_70, PUR_B1_80, PUR_B1_90, PUR_B1_100, PUR_B1_110, PUR_B1_120, PUR_B1_130, PUR_B1_140, PUR_B1_150) VALUES (704, '处置资产查询', '000070000040', 4, '0', '0', '处置资产查询', '0', '1', '1', 'Callemex.Asm.WinForm.eam_mgtscrap_list', '0', '', '0', 704);
INSERT INTO PUR_B1 (PUR_B1_10, PUR_B1_20, PUR_B1_30, PUR_B1_40, PUR_B1_50, PUR_B1_60, PUR_B1_70, PUR_B1_80, PUR_B1_90, PUR_B1_100, PUR_B1_110, PUR_B1_120, PUR_B1_130, PUR_B1_140, PUR_B1_150) VALUES (8, '资产盘点', '000080', 8, '0', '0', '资产盘点', '1', '0', '1', '', '0', '', '0', NULL);
INSERT INTO ORG_D1 (ORG_D1_10, ORG_D1_20, ORG_D1_30, ORG_D1_40, ORG_D1_50, ORG_D1_60, ORG_D1_70, ORG_D1_80, ORG_D1_90) VALUES (801, '000080000010', 'Callemex.Asm.WinForm.eam_stock_list', '盘点资产登记', '盘点资产登记', '', '051001', '801', '0');
INSERT INTO PUR_B1 (PUR_B1_10, PUR_B1_20, PUR_B1_30, PUR_B1_40, PUR_B1_50, PUR_B1_60, PUR_B1_70, PUR_B1_80, PUR_B1_90, PUR_B1_100, PUR_B1_110, PUR_B1_120, PUR_B1_130, PUR_B1_140, PUR_B1_150) VALUES (801, '盘点资产登记', '000080000010', 1, '0', '0', '盘点资产登记', '0', '1', '1', 'Callemex.Asm.WinForm.eam_stock_list', '0', '', '0', 801);
INSERT INTO PUR_B1 (PUR_B1_10, PUR_B1_20, PUR_B1_30, PUR_B1_40, PUR_B1_50, PUR_B1_60, PUR_B1_70, PUR_B1_80, PUR_B1_90, PUR_B1_100, PUR_B1_110, PUR_B1_120, PUR_B1_130, PUR_B1_140, PUR_B1_150) VALUES (9, '数据导入', '000090', 9, '0', '0', '数据导入', '1', '0', '1', '', '0', '', '0', NULL);
INSERT INTO ORG_D1 (ORG_D1_10, ORG_D1_20, ORG_D1_30, ORG_D1_40, ORG_D1_50, ORG_D1_60, ORG_D1_70, ORG_D1_80, ORG_D1_90) VALUES (901, '000090000010', 'Callemex.Asm.WinForm.asm_transindex_list', '资产数据导入', '资产数据导入', '', '051001', '901', '0');
INSERT INTO PUR_B1 (PUR_B1_10, PUR_B1_20, PUR_B1_30, PUR_B1_40, PUR_B1_50, PUR_B1_60, PUR_B1_70, PUR_B1_80, PUR_B1_90, PUR_B1_100, PUR_B1_110, PUR_B1_120, PUR_B1_130, PUR_B1_140, PUR_B1_150) VALUES (901, '资产数据导入', '000090000010', 1, '0', '0', '资产数据导入', '0', '1', '1', 'Callemex.Asm.WinForm.asm_transindex_list', '0', '', '0', 901);
INSERT INTO PUR_B1 (PUR_B1_10, PUR_B1_20, PUR_B1_30, PUR_B1_40, PUR_B1_50, PUR_B1_60, PUR_B1_70, PUR_B1_80, PUR_B1_90, PUR_B1_100, PUR_B1_110, PUR_B1_120, PUR_B1_130, PUR_B1_140, PUR_B1_150) VALUES (10, '低值易耗品', '000100', 10, '0', '0', '低值易耗品', '1', '0', '1', '', '0', '', '0', NULL);
INSERT INTO ORG_D1 (ORG_D1_10, ORG_D1_20, ORG_D1_30, ORG_D1_40, ORG_D1_50, ORG_D1_60, ORG_D1_70, ORG_D1_80, ORG_D1_90) VALUES (1001, '000100000010', 'Callemex.Lvc.WinForm.lowvaluesin_edit', '物品入库登记', '物品入库登记', '', '051001', '1001', '0');
INSERT INTO PUR_B1 (PUR_B1_10, PUR_B1_20, PUR_B1_30, PUR_B1_40, PUR_B1_50, PUR_B1_60, PUR_B1_70, PUR_B1_80, PUR_B1_90, PUR_B1_100, PUR_B1_110, PUR_B1_120, PUR_B1_130, PUR_B1_140, PUR_B1_150) VALUES (1001, '物品入库登记', '000100000010', 1, '0', '0', '物品入库登记', '0', '1', '1', 'Callemex.Lvc.WinForm.lowvaluesin_edit', '0', '', '0', 1001);
INSERT INTO ORG_D1 (ORG_D1_10, ORG_D1_20, ORG_D1_30, ORG_D1_40, ORG_D1_50, ORG_D1_60, ORG_D1_70, ORG_D1_80, ORG_D1_90) VALUES (1002, '000100000020', 'Callemex.Lvc.WinForm.lvc_transindex_list', '物品数据导入', '物品数据导入', '', '051001', '1002', '0');
INSERT INTO PUR_B1 (PUR_B1_10, PUR_B1_20, PUR_B1_30, PUR_B1_40, PUR_B1_50, PUR_B1_60, PUR_B1_70, PUR_B1_80, PUR_B1_90, PUR_B1_100, PUR_B1_110, PUR_B1_120, PUR_B1_130, PUR_B1_140, PUR_B1_150) VALUES (1002, '物品数据导入', '000100000020', 2, '0', '0', '物品数据导入', '0', '1', '1', 'Callemex.Lvc.WinForm.lvc_transindex_list', '0', '', '0', 1002);
INSERT INTO PUR_B1 (PUR_B1_10, PUR_B1_20, PUR_B1_30, PUR_B1_40, PUR_B1_50, PUR_B1_60, PUR_B1_70, PUR_B1_80, PUR_B1_90, PUR_B1_100, PUR_B1_110, PUR_B1_120, PUR_B1_130, PUR_B1_140, PUR_B1_150) VALUES (11, '系统管理', '000110', 11, '0', '0', '系统管理', '0', '0', '1', '', '0', '', '0', NULL);
INSERT INTO ORG_D1 (ORG_D1_10, ORG_D1_20, ORG_D1_30, ORG_D1_40, ORG_D1_50, ORG_D1_60, ORG_D1_70, ORG_D1_80, ORG_D1_90) VALUES (1101, '000110000010', 'Callemex.SysRight.WinForm.sys_role_list', '角色权限管理', '角色权限管理', '', '051001', '1101', '0');
INSERT INTO PUR_B1 (PUR_B1_10, PUR_B1_20, PUR_B1_30, PUR_B1_40, PUR_B1_50, PUR_B1_60, PUR_B1_70, PUR_B1_80, PUR_B1_90, PUR_B1_100, PUR_B1_110, PUR_B1_120, PUR_B1_130, PUR_B1_140, PUR_B1_150) VALUES (1101, '角色权限管理', '000110000010', 1, '0', '0', '角色权限管理', '0', '1', '1', 'Callemex.SysRight.WinForm.sys_role_list', '0', '', '0', 1101);
INSERT INTO ORG_D1 (ORG_D1_10, ORG_D1_20, ORG_D1_30, ORG_D1_40, ORG_D1_50, ORG_D1_60, ORG_D1_70, ORG_D1_80, ORG_D1_90) VALUES (1102, '000110000020', 'Callemex.SysRight.WinForm.sys_function_list', '功能定义', '功能定义', '', '051001', '1102', '0');
INSERT INTO PUR_B1 (PUR_B1_10, PUR_B1_20, PUR_B1_30, PUR_B1_40, PUR_B1_50, PUR_B1_60, PUR_B1_70, PUR_B1_80, PUR_B1_90, PUR_B1_100, PUR_B1_110, PUR_B1_120, PUR_B1_130, PUR_B1_140, PUR_B1_150) VALUES (1102, '功能定义', '000110000020', 2, '0', '0', '功能定义', '0', '1', '1', 'Callemex.SysRight.WinForm.sys_function_list', '0', '', '0', 1102);
INSERT INTO ORG_D1 (ORG_D1_10, ORG_D1_20, ORG_D1_30, ORG_D1_40, ORG_D1_50, ORG_D1_60, ORG_D1_70, ORG_D1_80, ORG_D1_90) VALUES (1104, '000110000040', 'Callemex.Asm.WinForm.clear_ASM', '资产管理数据初始化', '资产管理数据初始化', '', '051001', '1104', '0');
INSERT INTO PUR_B1 (PUR_B1_10, PUR_B1_20, PUR_B1_30, PUR_B1_40, PUR_B1_50, PUR_B1_60, PUR_B1_70, PUR_B1_80, PUR_B1_90, PUR_B1_100, PUR_B1_110, PUR_B1_120, PUR_B1_130, PUR_B1_140, PUR_B1_150) VALUES (1104, '资产管理数据初始化', '000110000040', 4, '0', '0', '资产管理数据初始化', '0', '1', '1', 'Callemex.Asm.WinForm.clear_ASM', '0', '', '0', 1104);
INSERT INTO ORG_D1 (ORG_D1_10, ORG_D1_20, ORG_D1_30, ORG_D1_40, ORG_D1_50, ORG_D1_60, ORG_D1_70, ORG_D1_80, ORG_D1_90) VALUES (1105, '000110000050', 'Callemex.Asm.WinForm.ReportSign', '报表设计', '报表设计', '', '051001', '1105', '0');
INSERT INTO PUR_B1 (PUR_B1_10, PUR_B1_20, PUR_B1_30, PUR_B1_40, PUR_B1_50, PUR_B1_60, PUR_B1_70, PUR_B1_80, PUR_B1_90, PUR_B1_100, PUR_B1_110, PUR_B1_120, PUR_B1_130, PUR_B1_140, PUR_B1_150) VALUES (1105, '报表设计', '000110000050', 5, '0', '0', '报表设计', '0', '1', '1', 'Callemex.Asm.WinForm.ReportSign', '0', '', '0', 1105);

-- Menu parameters (PUR_B2): _20 the menu, _30 name, _40 value; the main window hands a leaf's parameters to the screen
-- it opens as HomeForm.pageParams "name=value&...". operType picks the status clause of the list screens (1 all but
-- disposed, 2 in store, 3 in use, 4 in use or in store, 6 the order's statuses, 7 not in repair or disposed); on
-- eam_mgtscrap_list 6 is the disposed assets. clearquery=1: a menu opening clears the last query.
INSERT INTO PUR_B2 (PUR_B2_10, PUR_B2_20, PUR_B2_30, PUR_B2_40, PUR_B2_50) VALUES
  (1, 101, 'operType', '1', '状态条件'), (2, 101, 'clearquery', '1', '清除查询条件'),
  (3, 201, 'operType', '2', '状态条件'), (4, 201, 'clearquery', '1', '清除查询条件'),
  (5, 301, 'operType', '3', '状态条件'), (6, 301, 'clearquery', '1', '清除查询条件'),
  (7, 401, 'operType', '1', '状态条件'), (8, 401, 'clearquery', '1', '清除查询条件'),
  (9, 501, 'operType', '4', '状态条件'), (10, 501, 'clearquery', '1', '清除查询条件'),
  (11, 601, 'operType', '6', '状态条件'), (12, 601, 'clearquery', '1', '清除查询条件'),
  (13, 701, 'operType', '7', '状态条件'), (14, 701, 'clearquery', '1', '清除查询条件'),
  (15, 704, 'operType', '6', '状态条件'), (16, 704, 'clearquery', '1', '清除查询条件'),
  (17, 801, 'operType', '6', '状态条件'), (18, 801, 'clearquery', '1', '清除查询条件');

-- Function modules (ORG_D1): the 6-character roots the function tree (sys_function_list) starts from, one a menu module;
-- no page (_30 ''), shown ('051001'), ordered (_80) as the menus.
INSERT INTO ORG_D1 (ORG_D1_10, ORG_D1_20, ORG_D1_30, ORG_D1_40, ORG_D1_50, ORG_D1_60, ORG_D1_70, ORG_D1_80, ORG_D1_90) VALUES
  (1, '000010', '', '资产登记', '资产登记', '', '051001', '1', '0'),
  (2, '000020', '', '资产领用', '资产领用', '', '051001', '2', '0'),
  (3, '000030', '', '资产退库', '资产退库', '', '051001', '3', '0'),
  (4, '000040', '', '资产借用', '资产借用', '', '051001', '4', '0'),
  (5, '000050', '', '资产调拨', '资产调拨', '', '051001', '5', '0'),
  (6, '000060', '', '资产维修', '资产维修', '', '051001', '6', '0'),
  (7, '000070', '', '资产处置', '资产处置', '', '051001', '7', '0'),
  (8, '000080', '', '资产盘点', '资产盘点', '', '051001', '8', '0'),
  (9, '000090', '', '数据导入', '数据导入', '', '051001', '9', '0'),
  (10, '000100', '', '低值易耗品', '低值易耗品', '', '051001', '10', '0'),
  (11, '000110', '', '系统管理', '系统管理', '', '051001', '11', '0');

-- Rights: the administrator role (PUR_R2_10) on every menu (PUR_R2_20); '0' = no data-range limit.
INSERT INTO PUR_R2 (PUR_R2_10, PUR_R2_20, PUR_R2_30, PUR_R2_40, PUR_R2_50, PUR_R2_9990, PUR_R2_9994, PUR_R2_9995) VALUES (1, 1, '', '', '', 1, 1, '2024-01-01 00:00:00');
INSERT INTO PUR_R2 (PUR_R2_10, PUR_R2_20, PUR_R2_30, PUR_R2_40, PUR_R2_50, PUR_R2_9990, PUR_R2_9994, PUR_R2_9995) VALUES (1, 101, '', '', '', 1, 1, '2024-01-01 00:00:00');
INSERT INTO PUR_R2 (PUR_R2_10, PUR_R2_20, PUR_R2_30, PUR_R2_40, PUR_R2_50, PUR_R2_9990, PUR_R2_9994, PUR_R2_9995) VALUES (1, 102, '', '', '', 1, 1, '2024-01-01 00:00:00');
INSERT INTO PUR_R2 (PUR_R2_10, PUR_R2_20, PUR_R2_30, PUR_R2_40, PUR_R2_50, PUR_R2_9990, PUR_R2_9994, PUR_R2_9995) VALUES (1, 103, '', '', '', 1, 1, '2024-01-01 00:00:00');
INSERT INTO PUR_R2 (PUR_R2_10, PUR_R2_20, PUR_R2_30, PUR_R2_40, PUR_R2_50, PUR_R2_9990, PUR_R2_9994, PUR_R2_9995) VALUES (1, 104, '', '', '', 1, 1, '2024-01-01 00:00:00');
INSERT INTO PUR_R2 (PUR_R2_10, PUR_R2_20, PUR_R2_30, PUR_R2_40, PUR_R2_50, PUR_R2_9990, PUR_R2_9994, PUR_R2_9995) VALUES (1, 2, '', '', '', 1, 1, '2024-01-01 00:00:00');
INSERT INTO PUR_R2 (PUR_R2_10, PUR_R2_20, PUR_R2_30, PUR_R2_40, PUR_R2_50, PUR_R2_9990, PUR_R2_9994, PUR_R2_9995) VALUES (1, 201, '', '', '', 1, 1, '2024-01-01 00:00:00');
INSERT INTO PUR_R2 (PUR_R2_10, PUR_R2_20, PUR_R2_30, PUR_R2_40, PUR_R2_50, PUR_R2_9990, PUR_R2_9994, PUR_R2_9995) VALUES (1, 202, '', '', '', 1, 1, '2024-01-01 00:00:00');
INSERT INTO PUR_R2 (PUR_R2_10, PUR_R2_20, PUR_R2_30, PUR_R2_40, PUR_R2_50, PUR_R2_9990, PUR_R2_9994, PUR_R2_9995) VALUES (1, 203, '', '', '', 1, 1, '2024-01-01 00:00:00');
INSERT INTO PUR_R2 (PUR_R2_10, PUR_R2_20, PUR_R2_30, PUR_R2_40, PUR_R2_50, PUR_R2_9990, PUR_R2_9994, PUR_R2_9995) VALUES (1, 3, '', '', '', 1, 1, '2024-01-01 00:00:00');
INSERT INTO PUR_R2 (PUR_R2_10, PUR_R2_20, PUR_R2_30, PUR_R2_40, PUR_R2_50, PUR_R2_9990, PUR_R2_9994, PUR_R2_9995) VALUES (1, 301, '', '', '', 1, 1, '2024-01-01 00:00:00');
INSERT INTO PUR_R2 (PUR_R2_10, PUR_R2_20, PUR_R2_30, PUR_R2_40, PUR_R2_50, PUR_R2_9990, PUR_R2_9994, PUR_R2_9995) VALUES (1, 302, '', '', '', 1, 1, '2024-01-01 00:00:00');
INSERT INTO PUR_R2 (PUR_R2_10, PUR_R2_20, PUR_R2_30, PUR_R2_40, PUR_R2_50, PUR_R2_9990, PUR_R2_9994, PUR_R2_9995) VALUES (1, 303, '', '', '', 1, 1, '2024-01-01 00:00:00');
INSERT INTO PUR_R2 (PUR_R2_10, PUR_R2_20, PUR_R2_30, PUR_R2_40, PUR_R2_50, PUR_R2_9990, PUR_R2_9994, PUR_R2_9995) VALUES (1, 4, '', '', '', 1, 1, '2024-01-01 00:00:00');
INSERT INTO PUR_R2 (PUR_R2_10, PUR_R2_20, PUR_R2_30, PUR_R2_40, PUR_R2_50, PUR_R2_9990, PUR_R2_9994, PUR_R2_9995) VALUES (1, 401, '', '', '', 1, 1, '2024-01-01 00:00:00');
INSERT INTO PUR_R2 (PUR_R2_10, PUR_R2_20, PUR_R2_30, PUR_R2_40, PUR_R2_50, PUR_R2_9990, PUR_R2_9994, PUR_R2_9995) VALUES (1, 402, '', '', '', 1, 1, '2024-01-01 00:00:00');
INSERT INTO PUR_R2 (PUR_R2_10, PUR_R2_20, PUR_R2_30, PUR_R2_40, PUR_R2_50, PUR_R2_9990, PUR_R2_9994, PUR_R2_9995) VALUES (1, 403, '', '', '', 1, 1, '2024-01-01 00:00:00');
INSERT INTO PUR_R2 (PUR_R2_10, PUR_R2_20, PUR_R2_30, PUR_R2_40, PUR_R2_50, PUR_R2_9990, PUR_R2_9994, PUR_R2_9995) VALUES (1, 5, '', '', '', 1, 1, '2024-01-01 00:00:00');
INSERT INTO PUR_R2 (PUR_R2_10, PUR_R2_20, PUR_R2_30, PUR_R2_40, PUR_R2_50, PUR_R2_9990, PUR_R2_9994, PUR_R2_9995) VALUES (1, 501, '', '', '', 1, 1, '2024-01-01 00:00:00');
INSERT INTO PUR_R2 (PUR_R2_10, PUR_R2_20, PUR_R2_30, PUR_R2_40, PUR_R2_50, PUR_R2_9990, PUR_R2_9994, PUR_R2_9995) VALUES (1, 502, '', '', '', 1, 1, '2024-01-01 00:00:00');
INSERT INTO PUR_R2 (PUR_R2_10, PUR_R2_20, PUR_R2_30, PUR_R2_40, PUR_R2_50, PUR_R2_9990, PUR_R2_9994, PUR_R2_9995) VALUES (1, 503, '', '', '', 1, 1, '2024-01-01 00:00:00');
INSERT INTO PUR_R2 (PUR_R2_10, PUR_R2_20, PUR_R2_30, PUR_R2_40, PUR_R2_50, PUR_R2_9990, PUR_R2_9994, PUR_R2_9995) VALUES (1, 6, '', '', '', 1, 1, '2024-01-01 00:00:00');
INSERT INTO PUR_R2 (PUR_R2_10, PUR_R2_20, PUR_R2_30, PUR_R2_40, PUR_R2_50, PUR_R2_9990, PUR_R2_9994, PUR_R2_9995) VALUES (1, 601, '', '', '', 1, 1, '2024-01-01 00:00:00');
INSERT INTO PUR_R2 (PUR_R2_10, PUR_R2_20, PUR_R2_30, PUR_R2_40, PUR_R2_50, PUR_R2_9990, PUR_R2_9994, PUR_R2_9995) VALUES (1, 602, '', '', '', 1, 1, '2024-01-01 00:00:00');
INSERT INTO PUR_R2 (PUR_R2_10, PUR_R2_20, PUR_R2_30, PUR_R2_40, PUR_R2_50, PUR_R2_9990, PUR_R2_9994, PUR_R2_9995) VALUES (1, 603, '', '', '', 1, 1, '2024-01-01 00:00:00');
INSERT INTO PUR_R2 (PUR_R2_10, PUR_R2_20, PUR_R2_30, PUR_R2_40, PUR_R2_50, PUR_R2_9990, PUR_R2_9994, PUR_R2_9995) VALUES (1, 7, '', '', '', 1, 1, '2024-01-01 00:00:00');
INSERT INTO PUR_R2 (PUR_R2_10, PUR_R2_20, PUR_R2_30, PUR_R2_40, PUR_R2_50, PUR_R2_9990, PUR_R2_9994, PUR_R2_9995) VALUES (1, 701, '', '', '', 1, 1, '2024-01-01 00:00:00');
INSERT INTO PUR_R2 (PUR_R2_10, PUR_R2_20, PUR_R2_30, PUR_R2_40, PUR_R2_50, PUR_R2_9990, PUR_R2_9994, PUR_R2_9995) VALUES (1, 702, '', '', '', 1, 1, '2024-01-01 00:00:00');
INSERT INTO PUR_R2 (PUR_R2_10, PUR_R2_20, PUR_R2_30, PUR_R2_40, PUR_R2_50, PUR_R2_9990, PUR_R2_9994, PUR_R2_9995) VALUES (1, 703, '', '', '', 1, 1, '2024-01-01 00:00:00');
INSERT INTO PUR_R2 (PUR_R2_10, PUR_R2_20, PUR_R2_30, PUR_R2_40, PUR_R2_50, PUR_R2_9990, PUR_R2_9994, PUR_R2_9995) VALUES (1, 704, '', '', '', 1, 1, '2024-01-01 00:00:00');
INSERT INTO PUR_R2 (PUR_R2_10, PUR_R2_20, PUR_R2_30, PUR_R2_40, PUR_R2_50, PUR_R2_9990, PUR_R2_9994, PUR_R2_9995) VALUES (1, 8, '', '', '', 1, 1, '2024-01-01 00:00:00');
INSERT INTO PUR_R2 (PUR_R2_10, PUR_R2_20, PUR_R2_30, PUR_R2_40, PUR_R2_50, PUR_R2_9990, PUR_R2_9994, PUR_R2_9995) VALUES (1, 801, '', '', '', 1, 1, '2024-01-01 00:00:00');
INSERT INTO PUR_R2 (PUR_R2_10, PUR_R2_20, PUR_R2_30, PUR_R2_40, PUR_R2_50, PUR_R2_9990, PUR_R2_9994, PUR_R2_9995) VALUES (1, 9, '', '', '', 1, 1, '2024-01-01 00:00:00');
INSERT INTO PUR_R2 (PUR_R2_10, PUR_R2_20, PUR_R2_30, PUR_R2_40, PUR_R2_50, PUR_R2_9990, PUR_R2_9994, PUR_R2_9995) VALUES (1, 901, '', '', '', 1, 1, '2024-01-01 00:00:00');
INSERT INTO PUR_R2 (PUR_R2_10, PUR_R2_20, PUR_R2_30, PUR_R2_40, PUR_R2_50, PUR_R2_9990, PUR_R2_9994, PUR_R2_9995) VALUES (1, 10, '', '', '', 1, 1, '2024-01-01 00:00:00');
INSERT INTO PUR_R2 (PUR_R2_10, PUR_R2_20, PUR_R2_30, PUR_R2_40, PUR_R2_50, PUR_R2_9990, PUR_R2_9994, PUR_R2_9995) VALUES (1, 1001, '', '', '', 1, 1, '2024-01-01 00:00:00');
INSERT INTO PUR_R2 (PUR_R2_10, PUR_R2_20, PUR_R2_30, PUR_R2_40, PUR_R2_50, PUR_R2_9990, PUR_R2_9994, PUR_R2_9995) VALUES (1, 1002, '', '', '', 1, 1, '2024-01-01 00:00:00');
INSERT INTO PUR_R2 (PUR_R2_10, PUR_R2_20, PUR_R2_30, PUR_R2_40, PUR_R2_50, PUR_R2_9990, PUR_R2_9994, PUR_R2_9995) VALUES (1, 11, '', '', '', 1, 1, '2024-01-01 00:00:00');
INSERT INTO PUR_R2 (PUR_R2_10, PUR_R2_20, PUR_R2_30, PUR_R2_40, PUR_R2_50, PUR_R2_9990, PUR_R2_9994, PUR_R2_9995) VALUES (1, 1101, '', '', '', 1, 1, '2024-01-01 00:00:00');
INSERT INTO PUR_R2 (PUR_R2_10, PUR_R2_20, PUR_R2_30, PUR_R2_40, PUR_R2_50, PUR_R2_9990, PUR_R2_9994, PUR_R2_9995) VALUES (1, 1102, '', '', '', 1, 1, '2024-01-01 00:00:00');
INSERT INTO PUR_R2 (PUR_R2_10, PUR_R2_20, PUR_R2_30, PUR_R2_40, PUR_R2_50, PUR_R2_9990, PUR_R2_9994, PUR_R2_9995) VALUES (1, 1104, '', '', '', 1, 1, '2024-01-01 00:00:00');
INSERT INTO PUR_R2 (PUR_R2_10, PUR_R2_20, PUR_R2_30, PUR_R2_40, PUR_R2_50, PUR_R2_9990, PUR_R2_9994, PUR_R2_9995) VALUES (1, 1105, '', '', '', 1, 1, '2024-01-01 00:00:00');

-- Dictionary items (BAS_A1) the code reads by fixed code: _20 class code, _30 item code, _40 name, _50 value,
-- _60 status ('0' in use; lists skip '1'), _70 order, _160 string1 (assembly file), _170 string2 (class).
INSERT INTO BAS_A1 (BAS_A1_10, BAS_A1_20, BAS_A1_30, BAS_A1_40, BAS_A1_50, BAS_A1_60, BAS_A1_70, BAS_A1_160, BAS_A1_170) VALUES
  (1, '040', '040099', '资产Excel导入组件', '', '0', '99', 'Callemex.Asm.dll', 'Callemex.Asm.ExcelStandard'),
  (2, '040', '040107', '物品Excel导入组件程序集', 'Callemex.Lvc.dll', '0', '107', '', ''),
  (3, '040', '040108', '物品Excel导入组件类', 'Callemex.Lvc.ExcelStandard', '0', '108', '', ''),
  (4, '040', '040011', '删除部门前检查资产', '1', '0', '11', 'Callemex.Asm.dll', 'Callemex.Asm.CheckDept'),
  (5, '040', '040012', '删除人员前检查资产', '1', '0', '12', 'Callemex.Asm.dll', 'Callemex.Asm.CheckUser'),
  (6, '040', '040101', '数据库名称', 'Architecture', '0', '101', '', ''),
  (7, '040', '040102', '数据库备份路径', 'Backup/', '0', '102', '', ''),
  (8, '040', '040103', '增量备份', '0', '0', '103', '', ''),
  (9, '906', '906003', '密码有效天数', '0', '0', '3', '', ''),
  (10, '906', '906005', '新用户初始密码', 'kkkkkk', '0', '5', '', ''),
  (11, '001', '001001', '在库', '', '0', '1', '', ''),
  (12, '001', '001002', '在用', '', '0', '2', '', ''),
  (13, '001', '001003', '借用', '', '0', '3', '', ''),
  (14, '001', '001004', '维修', '', '0', '4', '', ''),
  (15, '001', '001005', '已处置', '', '0', '5', '', ''),
  (16, '001', '001006', '待处置', '', '0', '6', '', ''),
  (17, '012', '012001', '未完成', '', '0', '1', '', ''),
  (18, '012', '012002', '已清除', '', '0', '2', '', ''),
  (19, '012', '012003', '已完成', '', '0', '3', '', ''),
  (20, '051', '051001', '是', '', '0', '1', '', ''),
  (21, '051', '051000', '否', '', '0', '2', '', '');

-- Dictionary classes the asset screens bind to combo boxes (DictionaryInterface.BindComboBox) and the import looks
-- names up in (ExcelStandard: 001 status, 003 type, 020 add mode, 015 unit), with the codes the code sets and tests.
-- 003 资产类别 (asset card, lists, import by name)
-- 004 处置方式 (disposal edit; 004001 report loss leaves the asset 001006, 004003 disposal)
-- 009 盘点状态 (stock-take detail: 009001 missing, 009002 matched, 009003 surplus)
-- 015 计量单位
-- 020 增加方式
-- 035 折旧方法 (asset category edit)
-- 089 维修状态 (089003 registered, 089001 awaiting confirmation, 089002 repaired, 089004 forced complete)
-- 102 分类选择方式 (category picker: compound, single, other)
-- 104 领用状态 (104001 saved, 104002 issued, 104003 refused)
-- 105 退库状态 (105001 saved, 105002 returned to store, 105003 refused)
-- 106 调拨状态 (106001 registered, 106002 confirmed, 106003 awaiting review)
-- 107 借用状态 (107003 saved, 107002 confirmed, 107001 sent back by the flow)
-- 109 处置状态 (109001 in progress, 109002 disposed, 109003 under review)
INSERT INTO BAS_A1 (BAS_A1_10, BAS_A1_20, BAS_A1_30, BAS_A1_40, BAS_A1_50, BAS_A1_60, BAS_A1_70, BAS_A1_160, BAS_A1_170) VALUES
  (22, '003', '003001', '通用设备', '', '0', '1', '', ''),
  (23, '003', '003002', '专用设备', '', '0', '2', '', ''),
  (24, '003', '003003', '办公家具', '', '0', '3', '', ''),
  (25, '004', '004001', '报损', '', '0', '1', '', ''),
  (26, '004', '004002', '报废', '', '0', '2', '', ''),
  (27, '004', '004003', '处置', '', '0', '3', '', ''),
  (28, '009', '009001', '盘亏', '', '0', '1', '', ''),
  (29, '009', '009002', '盘平', '', '0', '2', '', ''),
  (30, '009', '009003', '盘盈', '', '0', '3', '', ''),
  (31, '015', '015001', '台', '', '0', '1', '', ''),
  (32, '015', '015002', '件', '', '0', '2', '', ''),
  (33, '015', '015003', '套', '', '0', '3', '', ''),
  (34, '020', '020001', '购置', '', '0', '1', '', ''),
  (35, '020', '020002', '调入', '', '0', '2', '', ''),
  (36, '020', '020003', '捐赠', '', '0', '3', '', ''),
  (37, '035', '035001', '平均年限法', '', '0', '1', '', ''),
  (38, '035', '035002', '不计提折旧', '', '0', '2', '', ''),
  (39, '089', '089001', '待确认', '', '0', '1', '', ''),
  (40, '089', '089002', '已修复', '', '0', '2', '', ''),
  (41, '089', '089003', '已登记', '', '0', '3', '', ''),
  (42, '089', '089004', '强制完成', '', '0', '4', '', ''),
  (43, '102', '102001', '复合', '', '0', '1', '', ''),
  (44, '102', '102002', '单一', '', '0', '2', '', ''),
  (45, '102', '102003', '其它', '', '0', '3', '', ''),
  (46, '104', '104001', '待领用', '', '0', '1', '', ''),
  (47, '104', '104002', '已领用', '', '0', '2', '', ''),
  (48, '104', '104003', '已拒绝', '', '0', '3', '', ''),
  (49, '105', '105001', '待退库', '', '0', '1', '', ''),
  (50, '105', '105002', '已退库', '', '0', '2', '', ''),
  (51, '105', '105003', '已拒绝', '', '0', '3', '', ''),
  (52, '106', '106001', '已登记', '', '0', '1', '', ''),
  (53, '106', '106002', '已确认', '', '0', '2', '', ''),
  (54, '106', '106003', '待复核', '', '0', '3', '', ''),
  (55, '107', '107001', '已退回', '', '0', '1', '', ''),
  (56, '107', '107002', '已借用', '', '0', '2', '', ''),
  (57, '107', '107003', '已登记', '', '0', '3', '', ''),
  (58, '109', '109001', '处置中', '', '0', '1', '', ''),
  (59, '109', '109002', '已处置', '', '0', '2', '', ''),
  (60, '109', '109003', '审核中', '', '0', '3', '', '');

-- One department and one user besides the administrator, for the pickers and lists: SYS_A2 (_20 name, _30 layer code,
-- 4 characters a level, _50 '-1' top level, _60 order, _70 '0' in effect, _100 full name the import matches), SYS_R5 ties it
-- to organisation 1; SYS_A1 (_20 login name, _30 the password code UserASE gives new users and ResumeDefaultPwd restores,
-- of dictionary 906005's 'kkkkkk'; _40 name, _80 order, _90 '0' in effect), SYS_R1 (user, department, '0') and SYS_R3
-- (user, organisation) as V_UDP and the user picker join them.
INSERT INTO SYS_A2 (SYS_A2_10, SYS_A2_20, SYS_A2_30, SYS_A2_50, SYS_A2_60, SYS_A2_70, SYS_A2_100) VALUES (1, '办公室', '0001', '-1', 1, '0', '办公室');
INSERT INTO SYS_R5 (SYS_R5_10, SYS_R5_20) VALUES (1, 1);
INSERT INTO SYS_A1 (SYS_A1_10, SYS_A1_20, SYS_A1_30, SYS_A1_40, SYS_A1_80, SYS_A1_90) VALUES (2, 'liming', '708E64578B5E9327', '李明', 1, '0');
INSERT INTO SYS_R1 (SYS_R1_10, SYS_R1_20, SYS_R1_30) VALUES (2, 1, '0');
INSERT INTO SYS_R3 (SYS_R3_10, SYS_R3_20) VALUES (2, 1);
-- Two positions for the role range picker (按职位): SYS_A3 (_20 name, _30 code, _50 order, _60 '0' in effect), SYS_R6 ties
-- each to organisation 1; SYS_R2 (user, position, '0') puts liming in 资产管理员, which the login reads as his POSID.
INSERT INTO SYS_A3 (SYS_A3_10, SYS_A3_20, SYS_A3_30, SYS_A3_50, SYS_A3_60) VALUES (1, '资产管理员', '01', 1, '0'), (2, '职员', '02', 2, '0');
INSERT INTO SYS_R6 (SYS_R6_10, SYS_R6_20) VALUES (1, 1), (1, 2);
INSERT INTO SYS_R2 (SYS_R2_10, SYS_R2_20, SYS_R2_30) VALUES (2, 1, '0');

-- Asset field metadata (DIC_B1) that AssetASE builds the asset lists, card, export and import from: _20 table, _30 column,
-- _40/_50 first/current Chinese title, _60 the name the column is selected AS (the grids' DataPropertyName, the $$name$$
-- of query text), _70 type (string/number/date) of the imported cell, _80 the AS name of the joined name column; flags '1': _90 add/edit page,
-- _100 view page, _110 Excel export, _120 list, _150 import, _260 label, _270 stock-take export, _280 printed card,
-- _330 edit page caption; _130 order, _140 import column title, _160 import order, _170/_180 the TMP_A2 column the import
-- fills (a name column TMP_A2_20xx for a looked-up value); _190 '1' joins _200 (alias _230) on _210 = the column for _220.
INSERT INTO DIC_B1 (DIC_B1_10, DIC_B1_20, DIC_B1_30, DIC_B1_40, DIC_B1_50, DIC_B1_60, DIC_B1_70, DIC_B1_80, DIC_B1_90, DIC_B1_100,
  DIC_B1_110, DIC_B1_120, DIC_B1_130, DIC_B1_140, DIC_B1_150, DIC_B1_160, DIC_B1_170, DIC_B1_180, DIC_B1_190, DIC_B1_200, DIC_B1_210,
  DIC_B1_220, DIC_B1_230, DIC_B1_240, DIC_B1_250, DIC_B1_260, DIC_B1_270, DIC_B1_280, DIC_B1_330) VALUES
  (1, 'ASM_A1', 'ASM_A1_10', '资产ID', '资产ID', 'assetId', 'number', '', '0', '0', '0', '1', '11', '', '0', '0', '', '', '0', '', '', '', '', '1', '', '0', '0', '0', '0'),
  (2, 'ASM_A1', 'ASM_A1_20', '资产编号', '资产编号', 'assetCode', 'string', '', '1', '1', '1', '1', '12', '资产编号', '1', '11', 'TMP_A2', 'TMP_A2_20', '0', '', '', '', '', '1', '100', '1', '1', '1', '1'),
  (3, 'ASM_A1', 'ASM_A1_30', '原资产编号', '原资产编号', 'assetOriCode', 'string', '', '1', '1', '1', '0', '13', '', '0', '0', '', '', '0', '', '', '', '', '0', '100', '0', '1', '0', '1'),
  (4, 'ASM_A1', 'ASM_A1_50', '资产名称', '资产名称', 'assetName', 'string', '', '1', '1', '1', '1', '14', '资产名称', '1', '12', 'TMP_A2', 'TMP_A2_50', '0', '', '', '', '', '1', '120', '1', '1', '1', '1'),
  (5, 'ASM_A1', 'ASM_A1_60', '资产类别', '资产类别', 'assetType', 'string', 'assetTypeName', '1', '1', '1', '1', '15', '资产类别', '1', '13', 'TMP_A2', 'TMP_A2_2006', '1', 'BAS_A1', 'BAS_A1_30', 'BAS_A1_40', 'A60', '1', '80', '1', '1', '1', '1'),
  (6, 'ASM_A1', 'ASM_A1_80', '资产分类', '资产分类', 'category', 'string', 'categoryName', '1', '1', '1', '1', '16', '资产分类', '1', '14', 'TMP_A2', 'TMP_A2_2000', '1', 'DIC_A4', 'DIC_A4_10', 'DIC_A4_40', 'A80', '1', '100', '1', '1', '1', '1'),
  (7, 'ASM_A1', 'ASM_A1_90', '数量', '数量', 'quantity', 'number', '', '1', '1', '1', '1', '17', '数量', '1', '15', 'TMP_A2', 'TMP_A2_90', '0', '', '', '', '', '1', '60', '1', '1', '1', '1'),
  (8, 'ASM_A1', 'ASM_A1_100', '使用部门', '使用部门', 'useDeptId', 'string', 'useDeptName', '1', '1', '1', '1', '18', '使用部门', '1', '16', 'TMP_A2', 'TMP_A2_2001', '1', 'V_DEPT', 'DEPTID', 'DEPTNAME', 'A100', '1', '100', '1', '1', '1', '1'),
  (9, 'ASM_A1', 'ASM_A1_110', '使用人', '使用人', 'useUserId', 'string', 'useUserName', '1', '1', '1', '1', '19', '使用人', '1', '17', 'TMP_A2', 'TMP_A2_2002', '1', 'V_USER', 'USERID', 'USERNAME', 'A110', '1', '80', '1', '1', '1', '1'),
  (10, 'ASM_A1', 'ASM_A1_120', '资产状态', '资产状态', 'status', 'string', 'statusName', '1', '1', '1', '1', '20', '资产状态', '1', '18', 'TMP_A2', 'TMP_A2_2007', '1', 'BAS_A1', 'BAS_A1_30', 'BAS_A1_40', 'A120', '1', '60', '1', '1', '1', '1'),
  (11, 'ASM_A1', 'ASM_A1_160', '管理部门', '管理部门', 'adminDeptId', 'string', 'adminDeptName', '1', '1', '1', '0', '21', '管理部门', '1', '19', 'TMP_A2', 'TMP_A2_2003', '1', 'V_DEPT', 'DEPTID', 'DEPTNAME', 'A160', '0', '100', '0', '1', '0', '1'),
  (12, 'ASM_A1', 'ASM_A1_170', '增加方式', '增加方式', 'addMode', 'string', 'addModeName', '1', '1', '1', '1', '22', '增加方式', '1', '20', 'TMP_A2', 'TMP_A2_2008', '1', 'BAS_A1', 'BAS_A1_30', 'BAS_A1_40', 'A170', '1', '80', '0', '1', '0', '1'),
  (13, 'ASM_A1', 'ASM_A1_210', '规格型号', '规格型号', 'standard', 'string', '', '1', '1', '1', '1', '23', '规格型号', '1', '21', 'TMP_A2', 'TMP_A2_210', '0', '', '', '', '', '1', '100', '1', '1', '1', '1'),
  (14, 'ASM_A1', 'ASM_A1_250', '计量单位', '计量单位', 'measureUnit', 'string', 'measureUnitName', '1', '1', '1', '1', '24', '计量单位', '1', '22', 'TMP_A2', 'TMP_A2_2010', '1', 'BAS_A1', 'BAS_A1_30', 'BAS_A1_40', 'A250', '1', '60', '0', '1', '0', '1'),
  (15, 'ASM_A1', 'ASM_A1_270', '原值', '原值', 'assetOriWorth', 'number', '', '1', '1', '1', '1', '25', '原值', '1', '23', 'TMP_A2', 'TMP_A2_270', '0', '', '', '', '', '1', '80', '1', '1', '1', '1'),
  (16, 'ASM_A1', 'ASM_A1_290', '购置日期', '购置日期', 'insDt', 'date', '', '1', '1', '1', '1', '26', '购置日期', '1', '24', 'TMP_A2', 'TMP_A2_290', '0', '', '', '', '', '1', '90', '1', '1', '1', '1'),
  (17, 'ASM_A1', 'ASM_A1_330', '是否冻结', '是否冻结', 'dic3', 'string', 'dic3Name', '0', '0', '0', '1', '27', '', '0', '0', '', '', '1', 'BAS_A1', 'BAS_A1_30', 'BAS_A1_40', 'A330', '1', '60', '0', '0', '0', '0'),
  (18, 'ASM_A1', 'ASM_A1_370', '是否占用', '是否占用', 'dic7', 'string', 'dic7Name', '0', '0', '0', '1', '28', '', '0', '0', '', '', '1', 'BAS_A1', 'BAS_A1_30', 'BAS_A1_40', 'A370', '1', '60', '0', '0', '0', '0'),
  (19, 'ASM_A1', 'ASM_A1_500', '使用月限', '使用月限', 'purchaseDt', 'number', '', '1', '1', '1', '1', '29', '', '0', '0', '', '', '0', '', '', '', '', '1', '60', '0', '1', '0', '1'),
  (20, 'ASM_A1', 'ASM_A1_510', '资产用途', '资产用途', 'assetPurpose', 'string', '', '1', '1', '1', '1', '30', '', '0', '0', '', '', '0', '', '', '', '', '1', '100', '0', '1', '0', '1'),
  (21, 'ASM_A1', 'ASM_A1_520', '品牌', '品牌', 'brand', 'string', '', '1', '1', '1', '1', '31', '品牌', '1', '25', 'TMP_A2', 'TMP_A2_520', '0', '', '', '', '', '1', '80', '0', '1', '0', '1'),
  (22, 'ASM_A1', 'ASM_A1_530', '生产厂家', '生产厂家', 'factoryName', 'string', '', '1', '1', '1', '1', '32', '', '0', '0', '', '', '0', '', '', '', '', '1', '100', '0', '1', '0', '1'),
  (23, 'ASM_A1', 'ASM_A1_540', '供应商', '供应商', 'providerName', 'string', '', '1', '1', '1', '1', '33', '', '0', '0', '', '', '0', '', '', '', '', '1', '100', '0', '1', '0', '1'),
  (24, 'ASM_A1', 'ASM_A1_560', '备注', '备注', 'pmemo', 'string', '', '1', '1', '1', '1', '34', '备注', '1', '26', 'TMP_A2', 'TMP_A2_560', '0', '', '', '', '', '1', '120', '0', '1', '0', '1'),
  (25, 'ASM_A1', 'ASM_A1_580', '存放地点', '存放地点', 'str8', 'string', '', '1', '1', '1', '1', '35', '存放地点', '1', '27', 'TMP_A2', 'TMP_A2_580', '0', '', '', '', '', '1', '100', '1', '1', '1', '1'),
  (26, 'ASM_A1', 'ASM_A1_590', '序列号', '序列号', 'str9', 'string', '', '1', '1', '1', '1', '36', '', '0', '0', '', '', '0', '', '', '', '', '1', '100', '0', '1', '0', '1'),
  (27, 'ASM_A1', 'ASM_A1_600', '备用1', '备用1', 'str10', 'string', '', '1', '1', '1', '1', '37', '', '0', '0', '', '', '0', '', '', '', '', '1', '80', '0', '1', '0', '1'),
  (28, 'ASM_A1', 'ASM_A1_610', '备用2', '备用2', 'str11', 'string', '', '1', '1', '1', '1', '38', '', '0', '0', '', '', '0', '', '', '', '', '1', '80', '0', '1', '0', '1'),
  (29, 'ASM_A1', 'ASM_A1_620', '备用3', '备用3', 'str12', 'string', '', '1', '1', '1', '1', '39', '', '0', '0', '', '', '0', '', '', '', '', '1', '80', '0', '1', '0', '1'),
  (30, 'ASM_A1', 'ASM_A1_630', '备用4', '备用4', 'str13', 'string', '', '1', '1', '1', '1', '40', '', '0', '0', '', '', '0', '', '', '', '', '1', '80', '0', '1', '0', '1'),
  (31, 'ASM_A1', 'ASM_A1_640', '备用5', '备用5', 'str14', 'string', '', '1', '1', '1', '1', '41', '', '0', '0', '', '', '0', '', '', '', '', '1', '80', '0', '1', '0', '1'),
  (32, 'ASM_A1', 'ASM_A1_650', '备用6', '备用6', 'str15', 'string', '', '1', '1', '1', '1', '42', '', '0', '0', '', '', '0', '', '', '', '', '1', '80', '0', '1', '0', '1'),
  (33, 'ASM_A1', 'ASM_A1_660', '备用7', '备用7', 'str16', 'string', '', '1', '1', '1', '1', '43', '', '0', '0', '', '', '0', '', '', '', '', '1', '80', '0', '1', '0', '1'),
  (34, 'ASM_A1', 'ASM_A1_670', '备用8', '备用8', 'str17', 'string', '', '1', '1', '1', '1', '44', '', '0', '0', '', '', '0', '', '', '', '', '1', '80', '0', '1', '0', '1'),
  (35, 'ASM_A1', 'ASM_A1_680', '备用9', '备用9', 'str18', 'string', '', '1', '1', '1', '1', '45', '', '0', '0', '', '', '0', '', '', '', '', '1', '80', '0', '1', '0', '1'),
  (36, 'ASM_A1', 'ASM_A1_690', '备用10', '备用10', 'str19', 'string', '', '1', '1', '1', '1', '46', '', '0', '0', '', '', '0', '', '', '', '', '1', '80', '0', '1', '0', '1'),
  (37, 'ASM_A1', 'ASM_A1_780', '备注1', '备注1', 'str28', 'string', '', '1', '1', '1', '1', '47', '', '0', '0', '', '', '0', '', '', '', '', '1', '100', '0', '1', '0', '1'),
  (38, 'ASM_A1', 'ASM_A1_790', '备注2', '备注2', 'str29', 'string', '', '1', '1', '1', '1', '48', '', '0', '0', '', '', '0', '', '', '', '', '1', '100', '0', '1', '0', '1');

-- Code numbering (CommonCodeASE.CreateCode): DIC_D1 defines a code by type (_20, read when _100 = '051001'), DIC_D2
-- holds its parts in order (_130): _30 '054001' plain part, _40 '055003' the constant _230 or '055002' a running
-- number (_50 '056030' never reset) of _60 digits filled (_80 '059001' on the left) with _90; _220 keeps the last code.
-- The bill numbers of the orders: 052009 requisition (ApplyASE), LY0001, LY0002, ...; 052010 return to store (ApplyASE),
-- 052011 borrow and 052012 give-back (BorrowASE), 052013 transfer (MoveASE), 052014 repair (RepairASE), 052016 disposal
-- (ScrapASE), each a prefix and a four-digit running number.
INSERT INTO DIC_D1 (DIC_D1_10, DIC_D1_20, DIC_D1_30, DIC_D1_100) VALUES (2, '052009', '领用单号', '051001');
INSERT INTO DIC_D2 (DIC_D2_10, DIC_D2_20, DIC_D2_30, DIC_D2_40, DIC_D2_50, DIC_D2_60, DIC_D2_80, DIC_D2_90, DIC_D2_130, DIC_D2_230) VALUES
  (1, 2, '054001', '055003', '', '', '', '', '1', 'LY'),
  (2, 2, '054001', '055002', '056030', '4', '059001', '0', '2', '');
-- The asset code (052005, AssetASE for a card saved without a code and for split cards): a four-digit running number.
-- Its id is 1: AssetASE.UpdateMaxID keeps the last asset code in the rows of code 1.
INSERT INTO DIC_D1 (DIC_D1_10, DIC_D1_20, DIC_D1_30, DIC_D1_100) VALUES (1, '052005', '资产编号', '051001');
INSERT INTO DIC_D2 (DIC_D2_10, DIC_D2_20, DIC_D2_30, DIC_D2_40, DIC_D2_50, DIC_D2_60, DIC_D2_80, DIC_D2_90, DIC_D2_130, DIC_D2_230) VALUES
  (3, 1, '054001', '055002', '056030', '4', '059001', '0', '1', '');
INSERT INTO DIC_D1 (DIC_D1_10, DIC_D1_20, DIC_D1_30, DIC_D1_100) VALUES
  (3, '052010', '退库单号', '051001'),
  (4, '052011', '借用单号', '051001'),
  (5, '052012', '归还单号', '051001'),
  (6, '052013', '调拨单号', '051001'),
  (7, '052014', '维修单号', '051001'),
  (8, '052016', '处置单号', '051001');
INSERT INTO DIC_D2 (DIC_D2_10, DIC_D2_20, DIC_D2_30, DIC_D2_40, DIC_D2_50, DIC_D2_60, DIC_D2_80, DIC_D2_90, DIC_D2_130, DIC_D2_230) VALUES
  (4, 3, '054001', '055003', '', '', '', '', '1', 'TK'),
  (5, 3, '054001', '055002', '056030', '4', '059001', '0', '2', ''),
  (6, 4, '054001', '055003', '', '', '', '', '1', 'JY'),
  (7, 4, '054001', '055002', '056030', '4', '059001', '0', '2', ''),
  (8, 5, '054001', '055003', '', '', '', '', '1', 'GH'),
  (9, 5, '054001', '055002', '056030', '4', '059001', '0', '2', ''),
  (10, 6, '054001', '055003', '', '', '', '', '1', 'DB'),
  (11, 6, '054001', '055002', '056030', '4', '059001', '0', '2', ''),
  (12, 7, '054001', '055003', '', '', '', '', '1', 'WX'),
  (13, 7, '054001', '055002', '056030', '4', '059001', '0', '2', ''),
  (14, 8, '054001', '055003', '', '', '', '', '1', 'CZ'),
  (15, 8, '054001', '055002', '056030', '4', '059001', '0', '2', '');

-- Low-value consumables: the receipt type (411, the receipt form's type list), the item import's states (405: 405001
-- imported, 405002 cleared, 405003 finished, as TransASE writes them) and kinds (026, read by the asset import list too:
-- 026001 全新导入, 026002 增量导入), one item category (LVC_A4: _20 layer code, 4 characters a level, _40 name, _60 order,
-- _110 '0' in effect), one warehouse (LVC_A5: _20 code, _40 name, _60 '0' in effect, _170 order), two suppliers for the
-- supplier picker (LVC_A2: _20 name, _110 '0' in effect), the receipt number (code rule 052108, LowValuesInASE: RK0001,
-- RK0002, ..., built as the 052009 rule; SQLite gives its ids, after the code rules above), and the item fields the item
-- import offers (DIC_B1 for LVC_A1, as above: _70 type, _140 import column title, _160 import order, _180 the TMP_A2
-- column that the import copies into LVC_A1, a name column TMP_A2_20xx for a looked-up value: 2000 category, 2002 unit).
INSERT INTO BAS_A1 (BAS_A1_10, BAS_A1_20, BAS_A1_30, BAS_A1_40, BAS_A1_50, BAS_A1_60, BAS_A1_70, BAS_A1_160, BAS_A1_170) VALUES
  (61, '411', '411001', '采购入库', '', '0', '1', '', ''),
  (62, '405', '405001', '未完成', '', '0', '1', '', ''),
  (63, '405', '405002', '已清除', '', '0', '2', '', ''),
  (64, '405', '405003', '已完成', '', '0', '3', '', ''),
  (65, '026', '026001', '全新导入', '', '0', '1', '', ''),
  (66, '026', '026002', '增量导入', '', '0', '2', '', '');
INSERT INTO LVC_A4 (LVC_A4_10, LVC_A4_20, LVC_A4_40, LVC_A4_60, LVC_A4_110) VALUES (1, '0001', '办公用品', '1', '0');
INSERT INTO LVC_A5 (LVC_A5_10, LVC_A5_20, LVC_A5_40, LVC_A5_60, LVC_A5_170) VALUES (1, '0001', '一号库', '0', '1');
INSERT INTO LVC_A2 (LVC_A2_10, LVC_A2_20, LVC_A2_110) VALUES (1, '文具批发部', '0'), (2, '办公用品商行', '0');
INSERT INTO DIC_D1 (DIC_D1_20, DIC_D1_30, DIC_D1_100) VALUES ('052108', '物品入库单号', '051001');
INSERT INTO DIC_D2 (DIC_D2_20, DIC_D2_30, DIC_D2_40, DIC_D2_50, DIC_D2_60, DIC_D2_80, DIC_D2_90, DIC_D2_130, DIC_D2_230)
  SELECT DIC_D1_10, '054001', '055003', '', '', '', '', '1', 'RK' FROM DIC_D1 WHERE DIC_D1_20 = '052108' UNION ALL
  SELECT DIC_D1_10, '054001', '055002', '056030', '4', '059001', '0', '2', '' FROM DIC_D1 WHERE DIC_D1_20 = '052108';
INSERT INTO DIC_B1 (DIC_B1_10, DIC_B1_20, DIC_B1_30, DIC_B1_40, DIC_B1_50, DIC_B1_70, DIC_B1_140, DIC_B1_150, DIC_B1_160, DIC_B1_170, DIC_B1_180) VALUES
  (39, 'LVC_A1', 'LVC_A1_30', '物品名称', '物品名称', 'string', '物品名称', '1', '1', 'TMP_A2', 'TMP_A2_50'),
  (40, 'LVC_A1', 'LVC_A1_70', '物品分类', '物品分类', 'string', '物品分类', '1', '2', 'TMP_A2', 'TMP_A2_2000'),
  (41, 'LVC_A1', 'LVC_A1_80', '条码', '条码', 'string', '条码', '1', '3', 'TMP_A2', 'TMP_A2_590'),
  (42, 'LVC_A1', 'LVC_A1_60', '规格型号', '规格型号', 'string', '规格型号', '1', '4', 'TMP_A2', 'TMP_A2_210'),
  (43, 'LVC_A1', 'LVC_A1_50', '品牌', '品牌', 'string', '品牌', '1', '5', 'TMP_A2', 'TMP_A2_520'),
  (44, 'LVC_A1', 'LVC_A1_90', '库存下限', '库存下限', 'number', '库存下限', '1', '6', 'TMP_A2', 'TMP_A2_570'),
  (45, 'LVC_A1', 'LVC_A1_100', '库存上限', '库存上限', 'number', '库存上限', '1', '7', 'TMP_A2', 'TMP_A2_580'),
  (46, 'LVC_A1', 'LVC_A1_300', '单位', '单位', 'string', '单位', '1', '8', 'TMP_A2', 'TMP_A2_2002'),
  (47, 'LVC_A1', 'LVC_A1_140', '备注', '备注', 'string', '备注', '1', '9', 'TMP_A2', 'TMP_A2_560');

-- The stock-take lines' Excel export (module 090002, which excel_export_edit looks up in BAS_A1_50 as its table ASM_C4) and
-- the ASM_C4 fields it offers (DIC_B1 as above: _110 '1' export, _130 order; 盘点状态 joins BAS_A1 on its code).
INSERT INTO BAS_A1 (BAS_A1_10, BAS_A1_20, BAS_A1_30, BAS_A1_40, BAS_A1_50, BAS_A1_60, BAS_A1_70, BAS_A1_160, BAS_A1_170) VALUES
  (67, '090', '090002', '盘点资产导出', 'ASM_C4', '0', '2', '', '');
INSERT INTO DIC_B1 (DIC_B1_10, DIC_B1_20, DIC_B1_30, DIC_B1_40, DIC_B1_50, DIC_B1_70, DIC_B1_110, DIC_B1_120, DIC_B1_130, DIC_B1_190,
  DIC_B1_200, DIC_B1_210, DIC_B1_220, DIC_B1_230) VALUES
  (48, 'ASM_C4', 'ASM_C4_30', '资产编号', '资产编号', 'string', '1', '0', '1', '0', '', '', '', ''),
  (49, 'ASM_C4', 'ASM_C4_50', '资产名称', '资产名称', 'string', '1', '0', '2', '0', '', '', '', ''),
  (50, 'ASM_C4', 'ASM_C4_90', '资产分类', '资产分类', 'string', '1', '0', '3', '0', '', '', '', ''),
  (51, 'ASM_C4', 'ASM_C4_100', '应盘数量', '应盘数量', 'number', '1', '0', '4', '0', '', '', '', ''),
  (52, 'ASM_C4', 'ASM_C4_340', '实盘数量', '实盘数量', 'number', '1', '0', '5', '0', '', '', '', ''),
  (53, 'ASM_C4', 'ASM_C4_360', '盘点状态', '盘点状态', 'string', '1', '0', '6', '1', 'BAS_A1', 'BAS_A1_30', 'BAS_A1_40', 'C360');
