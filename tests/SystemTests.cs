/*
 * Drives the system layer's business (BLL) and interface classes against a database. Each test
 * writes through one class and reads the result back through the same class or a sibling, and
 * sometimes reads the raw tables with DataAccessor. Outcomes come back in MsResult through
 * resultNum, inum, resultBool and resultMsg. Many checks treat a resultNum of "-990" as failure
 * and pass resultMsg as the assertion message, so a failing case shows the layer's own error text.
 * Several tests rely on seeded rows and on the login user from Common.MsLoginUser. The one test
 * that moves the working directory and overwrites the database file puts both back in a finally
 * block.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Callemex.Common;
using Callemex.CommonCrypt;
using Callemex.Interface;
using Callemex.Message;
using Callemex.SysPlate;
using Callemex.SysRight;
using Callemex.Utils;
using Xunit;

namespace Callemex.Tests
{
    using Common = Callemex.Utils.Common;

    /// <summary>The system parts (Callemex.Interface, Common, CommonCode, CommonCrypt, SysDictionary, SysOrgan, SysPlate, SysRight) on a scratch copy of bin/Architecture.mdb, behind the licence check.</summary>
    public class SystemTests : ScratchDatabase
    {
        [Fact]
        public void LicenceCheckRefusesWithoutDongleOrLicenceFile()
        {
            // The check passes only if ReadCryptKeyFile returns neither "1" nor "2", so both
            // accepting codes are ruled out whatever other code comes back.
            MsResult result = new CryptLockBLL().ReadCryptKeyFile();
            Assert.NotEqual("1", result.resultNum);
            Assert.NotEqual("2", result.resultNum);
            // The common-edition validation must also answer false when no key is present.
            Assert.False(new CommonCryptInterface().ValidateIsCommon().resultBool);
        }

        [Fact]
        public void DictionaryLooksUpAndBindsComboBox()
        {
            DictionaryInterface dict = new DictionaryInterface();
            // Lookup by a full entry code returns the entry object, and the name can also be read
            // directly with GetNameByCode.
            Assert.Equal("在库", dict.GetDictObject("001001").dicName);
            Assert.Equal("在用", dict.GetNameByCode("001002"));
            // A ComboBox that is not on a form has no BindingContext, and data binding does not
            // fill Items without one. Setting it here lets the count below see the bound entries.
            ComboBox cmb = new ComboBox { BindingContext = new BindingContext() };
            dict.BindComboBox(ref cmb, "001");
            // Six is the number of seeded entries under type "001".
            Assert.Equal(6, cmb.Items.Count);
        }

        [Fact]
        public void DictionaryDefaultEntryKeepsTheDefaultsOfOtherTypes()
        {
            Callemex.SysDictionary.DictionaryBLL dicts = new Callemex.SysDictionary.DictionaryBLL();
            // This entry of type "015" is added as a default (selectedFlag "y"). The next entry is
            // a default of another type, "003".
            MsDict unit = dicts.AddDict(new MsDict { dicTypeCode = "015", dicName = "套", selectedFlag = "y" });
            Assert.NotNull(dicts.AddDict(new MsDict { dicTypeCode = "003", dicName = "运输设备", selectedFlag = "y" }));
            // The first entry is read back by its id: adding a default of type "003" must not
            // clear the default flag of type "015".
            Assert.Equal("y", dicts.GetDicObject(unit.dicId).selectedFlag);
        }

        [Fact]
        public void OperationLogIsWrittenAndListed()
        {
            MsLog log = new MsLog { logOperaType = "907001", loginName = "admin", detail = "system test" };
            MsResult added = new SysLogInterface().AddOperateLog(log);
            // A resultNum of "1" means the row was written. resultMsg carries the reason
            // otherwise.
            Assert.True(added.resultNum == "1", added.resultMsg);
            List<MsLog> logs = new SysLogBLL().GetMsLogs(new MsLog { logOperaType = "907001" });
            // The list is filtered only by operation type, so other logs of that type may appear.
            // The match is on the detail text instead of on a count.
            Assert.Contains(logs, l => l.detail == "system test");
        }

        [Fact]
        public void MenuListOfTheAdministrator()
        {
            LoginUser user = Common.MsLoginUser;
            string menus = new MenuBLL().GetUserMenusByUserId(user.UserId, user.UserType, user.OrganId);
            // The menu list is XML with names in CDATA sections, so the test looks for the literal
            // element text.
            Assert.Contains("<NAME><![CDATA[资产登记]]></NAME>", menus);
            Assert.NotEqual("", new Callemex.Interface.SysRightInterface().GetOperMenuIdsByUserId(user.UserId, user.UserType, user.OrganId));
        }

        [Fact]
        public void DatabaseIsBackedUpAndRestoredFromTheBackupFolder()
        {
            // DbbackupASE copies the program's database, bin/Architecture.mdb, into the seeded folder Backup/ (which the
            // build makes) and back: the test works on them as the program does, started from the root (the runner starts
            // in bin/), and puts the database's bytes back afterwards.
            string live = Common.GetBinFolderPath() + "Architecture.mdb", start = Environment.CurrentDirectory;
            // The file's bytes are read before anything runs, so the finally block can undo the
            // restore whatever fails.
            byte[] shipped = File.ReadAllBytes(live);
            Environment.CurrentDirectory = Common.SysRootPath();
            // The connection string's Data Source is relative (bin\Architecture.mdb), so it is
            // rebuilt after the directory changes to the root.
            DataAccessor.ConnectionString = new ConnectionInfo().GetConnectionString();
            // This stays null until a backup record is read. The finally block deletes the backup
            // file only when it is set.
            MsBackup made = null;
            try
            {
                DbbackupBLL backup = new DbbackupBLL();
                MsResult result = backup.BackupDb();
                Assert.True(result.inum == 1, result.resultMsg);
                // The newest backup is taken as the first record returned.
                made = backup.GetDbBackupInfo()[0];
                Assert.Equal("Backup/", made.bkPaths);
                Assert.True(File.Exists(made.bkPaths + made.bkfname));
                // Restoring from a folder other than Backup/ is refused with -1, even though the
                // file name is genuine.
                Assert.Equal(-1, backup.RestoreDb(new MsBackup { bkPaths = Path.GetTempPath(), bkfname = made.bkfname }).inum);
                Assert.Equal(-1, backup.RestoreDb(new MsBackup { bkPaths = made.bkPaths, bkfname = "gone_" + made.bkfname }).inum); // its file is no longer on disk
                // A valid record restores with 1 and overwrites the live database with the backup
                // copy.
                Assert.Equal(1, backup.RestoreDb(made).inum);
                Assert.Empty(backup.GetDbBackupInfo()); // the copy predates its own record
            }
            finally
            {
                // The live file is written back from the saved bytes, so later tests see the
                // database as it was.
                File.WriteAllBytes(live, shipped);
                if (made != null) File.Delete(made.bkPaths + made.bkfname);
                Environment.CurrentDirectory = start;
            }
        }

        [Fact]
        public void CodeNumberingCountsOnFromTheLastCode()
        {
            CommonCodeInterface codes = new CommonCodeInterface();
            // CreateCode followed by ParseCode gives the readable code. Repeated calls for one
            // rule count on, so 0001 is followed by 0002.
            Assert.Equal("LY0001", codes.ParseCode(codes.CreateCode("052009")));
            Assert.Equal("LY0002", codes.ParseCode(codes.CreateCode("052009")));
            // A different rule keeps its own counter and prefix, so it starts again at 0001.
            Assert.Equal("TK0001", codes.ParseCode(codes.CreateCode("052010")));
        }

        [Fact]
        public void CodeRulesSavedWithoutAnOrderCanStillBeReordered()
        {
            Callemex.CommonCode.CommonCodeBLL codes = new Callemex.CommonCode.CommonCodeBLL();
            // Both rules for codeId "2" are saved with no sequence value.
            Assert.Equal("1", codes.SaveCodeRule(new MsCodeRule { codeId = "2", ruleType = "054001", ruleUnit = "055003", value = "A" }).resultNum);
            Assert.Equal("1", codes.SaveCodeRule(new MsCodeRule { codeId = "2", ruleType = "054001", ruleUnit = "055003", value = "B" }).resultNum);
            // SetSequence must still report "1" on rules that were saved without an order.
            MsResult moved = codes.SetSequence("2", "2", "1");
            Assert.True(moved.resultNum == "1", moved.resultMsg);
        }

        [Fact]
        public void AttachmentIsSavedListedAndDeleted()
        {
            // Only the record is saved. The test writes no file to Attach/a.txt.
            MsAttach attach = new MsAttach { attachType = "ASM_A1", actRecId = "7", folderPath = "Attach/", fileName = "a.txt", keyWord = "k", attachDesc = "d" };
            Assert.Equal("1", new AttachBLL().SaveAttachData(attach).resultNum);
            List<MsAttach> list = new AttachInterface().GetAttaches(new MsAttach { attachType = "ASM_A1", actRecId = "7" });
            // Attachments are listed by attachType together with actRecId, and exactly one matches
            // here.
            Assert.Single(list);
            Assert.Equal("a.txt", new AttachInterface().GetAttachObject(list[0].recId).fileName);
            Assert.Equal("1", new AttachBLL().DeleteAttach(list[0].recId).resultNum);
            // After deletion, the lookup by recId returns null rather than an empty object.
            Assert.Null(new AttachInterface().GetAttachObject(list[0].recId));
        }

        [Fact]
        public void QueryTemplateAndItsSavedConditions()
        {
            TemplatesBLL templates = new TemplatesBLL();
            MsResult added = templates.Add(new MsTemplate { tempName = "mine", tempType = "asset" });
            // Only the failure code "-990" is ruled out, because other resultNum values may carry
            // the new id.
            Assert.True(added.resultNum != "-990", added.resultMsg);
            MsTemplate made = templates.GetTemplateByType("asset")[0];
            Assert.Equal("mine", made.tempName);
            QueryBLL queries = new QueryBLL();
            // resultBool is false when the name is already taken for that template type.
            Assert.False(queries.ValidateRepeatName(new MsTemplate { tempName = "mine", tempType = "asset" }).resultBool);
            queries.Add(new List<MsCommonQuery> { new MsCommonQuery { templateId = made.tempId, controlName = "txtAssetCode", controlValue = "A001" } });
            // Saved query conditions are tied to the template through templateId.
            Assert.Single(queries.GetQueryByTemplateId(made.tempId));
        }

        [Fact]
        public void OrganisationDepartmentIsAddedAndLookedUp()
        {
            // relUser is an empty MsUser, which lets a department be added without a responsible
            // person.
            MsResult added = new Callemex.SysOrgan.DeptBLL().AddNew(new MsDept { deptName = "财务部", upDeptId = "0", relOrgan = new MsOrgan { organId = "1" }, relUser = new MsUser() });
            Assert.True(added.resultNum != "-990", added.resultMsg);
            SysCommonInterface sci = new SysCommonInterface();
            MsDept dept = sci.GetDeptInfoByDeptName("财务部")[0];
            Assert.Equal("财务部", sci.GetDeptInfoById(dept.deptId).deptName);
            // The new user is placed under the department found by name.
            Assert.True(sci.AddNew(new MsUser { userLgName = "zhang", userName = "张三", relDeptId = dept.deptId, relOrganId = "1" }).resultNum != "-990");
            Assert.Equal("张三", Assert.Single(sci.GetAllUserInfoByParentDeptId(dept.deptId)).userName);
            // The seeded positions come back in this exact order.
            Assert.Equal(new[] { "资产管理员", "职员" }, sci.GetAllPositionInfo().ConvertAll(p => p.posName));
            // No class records are seeded, so the list is empty rather than null.
            Assert.Empty(sci.GetAllClassInfo());
        }

        [Fact]
        public void DepartmentEditedWithoutOrderStoresTheOrderItReports()
        {
            Callemex.SysOrgan.DeptBLL depts = new Callemex.SysOrgan.DeptBLL();
            // On success, AddNew returns the new department id in resultNum.
            string deptId = depts.AddNew(new MsDept { deptName = "财务部", upDeptId = "0", relOrgan = new MsOrgan { organId = "1" }, relUser = new MsUser() }).resultNum;
            // The update carries no deptOrder.
            MsResult edited = depts.Update(new MsDept { deptId = deptId, deptName = "财务处", upDeptId = "0", relOrgan = new MsOrgan { organId = "1" }, relUser = new MsUser() });
            Assert.Equal(deptId, edited.resultNum);
            // The Update result reports an order in baseMeno1.
            Assert.NotEqual("", edited.baseMeno1);
            // The stored deptOrder must equal the order the update reported.
            Assert.Equal(edited.baseMeno1, depts.GetDeptInfoById(deptId).deptOrder);
        }

        [Fact]
        public void DepartmentHeldOnlyByADeletedAssetIsDeleted()
        {
            new Callemex.SysOrgan.DeptBLL().AddNew(new MsDept { deptName = "后勤部", upDeptId = "0", relOrgan = new MsOrgan { organId = "1" }, relUser = new MsUser() });
            string deptId = new SysCommonInterface().GetDeptInfoByDeptName("后勤部")[0].deptId;
            // The asset row is written with raw SQL and refers to the department through
            // ASM_A1_160, which holds the department id.
            DataAccessor.ExecuteNonQuery("INSERT INTO ASM_A1 (ASM_A1_10, ASM_A1_20, ASM_A1_70, ASM_A1_160) VALUES (1, 'ZC0001', '1', " + deptId + ")");
            // Delete succeeds only if the returned resultNum equals the department id.
            Assert.Equal(deptId, new Callemex.SysOrgan.DeptBLL().Delete(deptId).resultNum);   // the asset is deleted: it holds nothing back
        }

        [Fact]
        public void RoleIsAddedWithItsRightsAndListed()
        {
            LoginUser user = Common.MsLoginUser;
            RoleBLL roles = new RoleBLL();
            // An empty ROLEID marks a new role. SessionExt.GetSysFieldXML supplies the system
            // fields between EFFECT and PURVIEW.
            MsResult added = roles.AddNew(new MsRole("<ROLE><ROLEID></ROLEID><ROLENAME>仓管</ROLENAME><ROLEDESC></ROLEDESC><USERSIGN>9</USERSIGN><USERRANGEID></USERRANGEID>"
                + "<ROLETYPE>" + user.UserType + "</ROLETYPE><EFFECT></EFFECT>" + SessionExt.GetSysFieldXML() + "<PURVIEW><MOD>1</MOD><OPER></OPER></PURVIEW></ROLE>"));
            Assert.True(added.resultNum != "-990", added.resultMsg);
            // GetRoles returns text, and the test checks only that the new name appears in it.
            Assert.Contains("仓管", roles.GetRoles(user.OrganId, user.UserType, user.UserId));
            // The second argument is empty, so no existing role is excluded from the name check.
            Assert.True(roles.CheckRoleNameExist("仓管", "", user.OrganId));

            // This role omits ROLEID, ROLEDESC and the other optional elements, so AddNew must
            // accept the shorter XML.
            MsResult custom = roles.AddNew(new MsRole("<ROLE><ROLENAME>盘点</ROLENAME><ROLETYPE>" + user.UserType + "</ROLETYPE>" + SessionExt.GetSysFieldXML()
                + "<PURVIEW><MOD></MOD><OPER><MENU><MENUID>101</MENUID><DATARANGESIGN>1</DATARANGESIGN><DATARANGETYPE>5</DATARANGETYPE>"
                + "<CUSTOM><TYPE>1</TYPE><RANGEID>2</RANGEID></CUSTOM></MENU></OPER></PURVIEW></ROLE>"));   // a menu with a custom data range
            // On success, custom.resultNum holds the new role's id, which keys its rows in PUR_R2.
            string where = " FROM PUR_R2 WHERE PUR_R2_20=101 AND PUR_R2_10=" + custom.resultNum;
            // The values 5, 1 and 2 given in the MENU element must land in PUR_R2_30, PUR_R2_40
            // and PUR_R2_50 for menu 101.
            Assert.Equal("5", Convert.ToString(DataAccessor.ExecuteScalar("SELECT PUR_R2_30" + where)));
            Assert.Equal("1", Convert.ToString(DataAccessor.ExecuteScalar("SELECT PUR_R2_40" + where)));
            Assert.Equal("2", Convert.ToString(DataAccessor.ExecuteScalar("SELECT PUR_R2_50" + where)));
        }

        [Fact]
        public void HomePagePlateOfTheOrganisationLayoutIsCopiedToTheUser()
        {
            LoginUser user = Common.MsLoginUser;
            PlateBLL plates = new PlateBLL();
            // SavePlate returns the new plate's id, which GetPlateObject resolves below.
            string plateId = plates.SavePlate(new MsPlate { plateTitle = "待办", organId = user.OrganId });
            SysPlateInterface sys = new SysPlateInterface();
            // The user has no layout of their own yet, so the result is null.
            Assert.Null(sys.GetUserLayOut(user.UserId));
            // sysSign and defSign "1" make this the organisation's default layout. SaveLayOut
            // returns the id, or "-1", at index 0 and a message at index 1.
            List<string> saved = plates.SaveLayOut(new MsLayOut { sysSign = "1", defSign = "1", oneCellWidth = "100", oneSelPlate = new List<MsPlate> { plates.GetPlateObject(plateId) } });
            Assert.True(saved[0] != "-1", saved[1]);
            // Copying gives the user the organisation layout with its single plate.
            Assert.Equal("待办", Assert.Single(sys.CopySysLayOutToUser(user.OrganId, user).oneSelPlate).plateTitle);
            // The copy is stored, so the user's own layout now returns it.
            Assert.Equal("待办", Assert.Single(sys.GetUserLayOut(user.UserId).oneSelPlate).plateTitle);
        }

        [Fact]
        public void EditedOrganisationLayoutKeepsItsPlatesInTheirOrder()
        {
            LoginUser user = Common.MsLoginUser;
            PlateBLL plates = new PlateBLL();
            MsPlate first = plates.GetPlateObject(plates.SavePlate(new MsPlate { plateTitle = "待办", organId = user.OrganId }));
            MsPlate second = plates.GetPlateObject(plates.SavePlate(new MsPlate { plateTitle = "公告", organId = user.OrganId }));
            // Index 0 of the result is the layout id, used below to edit the same layout.
            string layoutId = plates.SaveLayOut(new MsLayOut { sysSign = "1", defSign = "1", oneCellWidth = "100", oneSelPlate = new List<MsPlate> { first } })[0];
            // the layout has no user range: its old range resolves to no users
            List<string> edited = plates.SaveLayOut(new MsLayOut { layoutRecId = layoutId, sysSign = "1", defSign = "1", oneCellWidth = "100", oneSelPlate = new List<MsPlate> { second, first } });
            // Editing returns the same id rather than creating a new layout.
            Assert.Equal(layoutId, edited[0]);
            // The plates come back in the order given by the edit, with the second plate first.
            Assert.Equal(new[] { "公告", "待办" }, new SysPlateInterface().GetLayOutFromSys(user.OrganId, user.UserId).oneSelPlate.ConvertAll(p => p.plateTitle));
        }

        [Fact]
        public void DeviceIsRegisteredAndRecognised()
        {
            RegisterBLL register = new RegisterBLL();
            // An unregistered address is not recognised before the save.
            Assert.False(new AppRegister().ValidateIsRegister("00-11-22-33-44-55").resultBool);
            // str20 holds the device address and str40 holds the device kind.
            MsResult saved = register.SaveRegister(new MsRegister { str20 = "00-11-22-33-44-55", str40 = "PDA" });
            Assert.True(saved.resultBool, saved.resultMsg);
            Assert.True(new AppRegister().ValidateIsRegister("00-11-22-33-44-55").resultBool);
        }
    }
}
