/*
 * Serves the asset-change (异动) screens: listing, state changes, deletion, Excel import templates
 * and import checks. Most public methods pass their arguments to an ITrans object created once in
 * the constructor and return its result unchanged. Flag-based listing, deletion by operation type
 * and saving imported Excel data work differently: on each call they look up a dictionary entry
 * whose string1 and string2 give an assembly and class name, and build an IExcelImport from it. A
 * few helpers run locally: reading the connection string from Config.ini, checking numeric and
 * date cells of a row, and exporting rejected rows to an .xls file. Release clears the shared
 * processor.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Callemex.Utils;
using Callemex.Message;
using System.Collections;
using Callemex.SysLogin;
using Callemex.SysDictionary;
using Callemex.Common;
using System.Web.UI;

namespace Callemex.Asm
{
    /// <summary>
    /// 资产异动业务逻辑
    /// </summary>
    public class TransBLL : BaseBLL
    {
        /// <summary>
        /// Shared by all forwarding methods. After Release sets it to null, any of those methods
        /// throws NullReferenceException.
        /// </summary>
        private ITrans assetProcessor;

        public TransBLL()
        {
            string dllName = "Callemex.Asm.dll";
            string className = "Callemex.Asm.Trans";
            // An explicit interface cast: an object of another type throws InvalidCastException
            // here and construction fails.
            assetProcessor = (ITrans)Factory.CreateObject(dllName, className, ImportComponentType.DotNetDll);
        }

        public void Release()
        {
            // Only drops the reference. Methods that build their own IExcelImport or run locally
            // still work afterwards, e.g. GetAssetListByFlag, SaveExcelData, checkRecrod and
            // GetConnString.
            assetProcessor = null;
        }
        /// <summary>
        /// 从异动数据中加载一个异动列表
        /// </summary>
        /// <returns></returns>
        public List<Message.MsTrans> GetTransAstList()
        {
            return assetProcessor.GetTransAstList();
        }

        /// <summary>
        /// 从异动数据中根据系统参数查询一个异动列表
        /// </summary>
        /// <returns></returns>
        public List<Message.MsTrans> GetTransAstList(MsQuery msquery)
        {
            return assetProcessor.GetTransAstList(msquery);
        }

        /// <summary>
        /// 取得查询数据库的SQL
        /// </summary>
        /// <returns></returns>
        public string GetTransAstListSQL()
        {
            return assetProcessor.GetTransAstListSQL();
        }

        /// <summary>
        /// 根据系统参数查询取得一个查询数据库的SQL
        /// </summary>
        /// <returns></returns>
        public string GetTransAstListSQL(MsQuery msquery)
        {
            return assetProcessor.GetTransAstListSQL(msquery);
        }

        public DataSet GetAssetListByFlag(MsQuery msquery)
        {
            Callemex.Interface.DictionaryInterface di = new Callemex.Interface.DictionaryInterface();
            // msquery.baseMeno3 is the dictionary code that selects the importer, so msquery must
            // not be null or reading it throws NullReferenceException.
            MsDict dict = di.GetDictObject(msquery.baseMeno3);
            string dllName = string.Empty;
            string className = string.Empty;
            // When no entry is found, both names stay empty and are passed to the factory as they
            // are.
            if (null != dict)
            {
                dllName = dict.string1;
                className = dict.string2;
            }

            // Built per call, unlike assetProcessor, so each call can reach a different importer
            // class depending on the dictionary entry.
            IExcelImport excelImport = (IExcelImport)CallemexFactory.CreateObject(dllName, className, ImportComponentType.DotNetDll);
            DataSet ds = excelImport.GetAssetListByFlag(msquery);
            di = null;
            dict = null;
            return ds;
        }

        /// <summary>
        /// 改变异动状态
        /// </summary>
        /// <returns></returns>
        public MsResult UpdateTransState(Message.MsTrans msTrans)
        {
            MsResult result = new MsResult();
            // A null msTrans gets result code "-999" and a missing-parameter message without
            // reaching the processor. Otherwise the processor's MsResult replaces the one created
            // here.
            if (null == msTrans)
            {
                result.resultNum = "-999";
                result.resultMsg = "操作失败:缺少必要参数!";
                return result;
            }

            result = assetProcessor.UpdateTransState(msTrans);
            return result;
        }


        /// <summary>
        /// 删除异动信息
        /// </summary>
        /// <returns></returns>
        public MsResult DelTransInfo(Message.MsTrans msTrans)
        {
            // Same null guard as UpdateTransState, checked before the processor is called.
            MsResult result = new MsResult();
            if (null == msTrans)
            {
                result.resultNum = "-999";
                result.resultMsg = "操作失败:缺少必要参数!";
                return result;
            }

            result = assetProcessor.DelTransInfo(msTrans);
            return result;
        }



        /// <summary>
        /// 根据操作类型删除异动信息
        /// </summary>
        /// <returns></returns>
        public MsResult DelTransInfo(Message.MsTrans msTrans,String operatetype)
        {
            MsResult result = new MsResult();
            if (null == msTrans)
            {
                result.resultNum = "-999";
                result.resultMsg = "操作失败:缺少必要参数!";
                return result;
            }

            // operatetype is used twice: as the dictionary code that picks the importer's assembly
            // and class, and again as an argument to that importer's DelTransInfo.
            Callemex.Interface.DictionaryInterface di = new Callemex.Interface.DictionaryInterface();
            MsDict dict = di.GetDictObject(operatetype);
            string dllName = string.Empty;
            string className = string.Empty;
            if (null != dict)
            {
                dllName = dict.string1;
                className = dict.string2;
            }

            IExcelImport excelImport = (IExcelImport)CallemexFactory.CreateObject(dllName, className, ImportComponentType.DotNetDll);
            result = excelImport.DelTransInfo(msTrans, operatetype);
            di = null;
            dict = null;
            return result;
        }

        /// <summary>
        /// 获取资产异动导入数据字典
        /// </summary>
        /// <returns></returns>
        public DataSet GetAstDicList()
        {
            return assetProcessor.GetAstDicList();
        }


        /// <summary>
        /// 根据系统参数查询获取资产异动导入数据字典
        /// </summary>
        /// <returns></returns>
        public DataSet GetAstDicList(MsQuery msquery)
        {
            return assetProcessor.GetAstDicList(msquery);
        }

        /// <summary>
        /// 从Excel文件中获取一个DataSet
        /// </summary>
        /// <returns></returns>
        public DataSet GetExcelToDS(String sExcelPath, String sSheetName)
        {
            return assetProcessor.GetExcelToDS(sExcelPath, sSheetName);
        }

        /// <summary>
        /// 根据文件类型从Excel文件中获取一个DataSet
        /// </summary>
        /// <returns></returns>
        public DataSet GetExcelToDS(string sExcelPath, string sSheetName, string fileType)
        {
            return assetProcessor.GetExcelToDS(sExcelPath, sSheetName, fileType);
        }

        /// <summary>
        ///根据tempId获取Excel模板文件DataSet
        /// </summary>
        /// <param name="tempID"></param>
        /// <returns></returns>
        public DataSet GetTempToDS(string tempID)
        {
            return assetProcessor.GetTempToDS(tempID);
        }

        /// <summary>
        /// 检查"数据模板名称量"是否已经存在
        /// </summary>
        /// <param name="strCname"></param>
        /// <returns></returns>
        public string GetCheckTempName(string strCname,string strID)
        {
            return assetProcessor.GetCheckTempName(strCname, strID);
        }

        /// <summary>
        /// 取得数据库连接串
        /// </summary>
        /// <returns></returns>
        public string GetConnString()
        {
            // Reads Config.ini again on every call; nothing is cached.
            return getConnString();
        }

        /// <summary>
        /// 保存从Excel中导入的资产异动时须对资产进行检查
        /// </summary>
        /// <param name="objDT"></param>
        /// <param name="msDicList"></param>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public MsResult SaveExcelData(DataTable objDT, List<Message.MsAssetDict> msDicList, string fileName,MsQuery msquery)
        {
            // Goes to the private check that picks its importer from msquery.baseMeno3, so msquery
            // must not be null.
            return getExcelDataCheck(objDT, msDicList, fileName,msquery);
        }

        /// <summary>
        /// 导入资产时的资产时间判断方法
        /// 修改时间：2017-12-27
        /// </summary>
        /// <param name="mstrans">msTrans预留入参</param>
        /// <param name="objDT"></param>
        /// <param name="msDicList"></param>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public MsResult SaveExcelData(Message.MsTrans mstrans, DataTable objDT, List<Message.MsAssetDict> msDicList, string fileName, string increaseFlag)
        {
            // Goes to the overload that picks its importer from a fixed dictionary code instead of
            // a query field; mstrans is passed on to the write step.
            return getExcelDataCheck(mstrans, objDT, msDicList, fileName, increaseFlag);
        }



        /// <summary>
        /// 导入资产时的资产时间判断方法
        /// </summary>
        /// <param name="excelDT"></param>
        /// <param name="msDicList"></param>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private MsResult getExcelDataCheck(Message.MsTrans mstrans, DataTable excelDT, List<Message.MsAssetDict> msDicList, string fileName, string increaseFlag)
        {
            
            Callemex.Interface.DictionaryInterface di =
              new Callemex.Interface.DictionaryInterface();
            // The importer is chosen by the fixed code "040099" whatever the arguments are. That
            // entry's string1 and string2 name the assembly and class.
            MsDict dict = di.GetDictObject("040099");
            string dllName = string.Empty;
            string className = string.Empty;
            if (null != dict)
            {
                dllName = dict.string1;
                className = dict.string2;
            }

            IExcelImport excelImport =
               (IExcelImport)CallemexFactory.CreateObject(dllName, className, ImportComponentType.DotNetDll);

            // Checking runs first, and its returned table, not the raw excelDT, is what gets
            // written. increaseFlag reaches both steps unchanged.
            DataTable dt = excelImport.CheckExcelData(excelDT, msDicList, fileName, increaseFlag);

            return excelImport.WriteToServerTmp(mstrans,dt, msDicList, increaseFlag);
        }


        /// <summary>
        /// 更新Excel导入模板
        /// </summary>
        /// <param name="msTemp"></param>
        /// <param name="msTempRelList"></param>
        /// <param name="_templateId"></param>
        /// <returns></returns>
        public MsResult UpdateTemplate(Message.MsInputTemp msTemp, List<Message.MsInputTempRel> msTempRelList, string _templateId)
        {
            return assetProcessor.UpdateTemplate(msTemp, msTempRelList, _templateId);
        }

        /// <summary>
        /// 检查Excel导入模板名称是否存在
        /// true表示已经存在
        /// false不存在
        /// </summary>
        /// <param name="msTemp"></param>
        /// <returns></returns>
        public bool CheckTemplate(Message.MsInputTemp msTemp)
        {
            return assetProcessor.CheckTemplate(msTemp);
        }

        /// <summary>
        /// 保存Excel导入模板到数据库
        /// </summary>
        /// <returns></returns>
        public MsResult SaveTemplate(Message.MsInputTemp msTemp, List<Message.MsInputTempRel> msTempRelList)
        {
            return assetProcessor.SaveTemplate(msTemp, msTempRelList);
        }

        /// <summary>
        /// 取得所有Excel导入模板
        /// </summary>
        /// <returns></returns>
        public List<Callemex.Message.DictLib> GetAllTempName()
        {
            return assetProcessor.GetAllTempName();
        }

        /// <summary>
        /// 取得所有Excel导入模板
        /// </summary>
        /// <returns></returns>
        public List<Callemex.Message.DictLib> GetAllTempName(string tempType)
        {
            return assetProcessor.GetAllTempName(tempType);
        }

        /// <summary>
        /// 取得数据库连接串
        /// </summary>
        /// <returns></returns>
        private string getConnString()
        {
            // Stays empty when Config.ini is absent or when reading it throws, since the empty
            // catch swallows every exception. Callers cannot tell those cases from an empty
            // setting.
            string connString = string.Empty;
            try
            {
                // Config.ini is looked up in the application base directory of the current
                // AppDomain.
                string strRootPath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase.ToString();
                string filPath = System.IO.Path.Combine(strRootPath, "Config.ini");
                if (System.IO.File.Exists(filPath))
                {
                    System.IO.StreamReader sr = new System.IO.StreamReader(filPath);
                    // Only the first line is used. For an empty file ReadLine returns null, so
                    // null is returned rather than an empty string.
                    connString = sr.ReadLine();
                }

            }
            catch 
            {

            }
            return connString;
        }


        /// <summary>
        /// 导入资产时的资产时间判断方法
        /// </summary>
        /// <param name="excelDT"></param>
        /// <param name="msDicList"></param>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private MsResult getExcelDataCheck(DataTable excelDT, List<Message.MsAssetDict> msDicList, string fileName, MsQuery msquery)
        {

            Callemex.Interface.DictionaryInterface di =
              new Callemex.Interface.DictionaryInterface();
            // Same importer lookup as GetAssetListByFlag: baseMeno3 names a dictionary entry whose
            // string1 and string2 give the assembly and class.
            MsDict dict = di.GetDictObject(msquery.baseMeno3);
            string dllName = string.Empty;
            string className = string.Empty;
            if (null != dict)
            {
                dllName = dict.string1;
                className = dict.string2;
            }

            IExcelImport excelImport =
               (IExcelImport)CallemexFactory.CreateObject(dllName, className, ImportComponentType.DotNetDll);

            // This overload checks without an increase flag and then writes with the whole
            // msquery. Because of that order, the write receives the checked table.
            DataTable dt = excelImport.CheckExcelData(excelDT, msDicList, fileName);

            return excelImport.WriteToServerTmp(dt, msDicList, msquery);
        }




        //检查数字列和日期列的格式是否正确

        public string checkRecrod(ref DataRow tmpDr, List<Message.MsAssetDict> msDicList)
        {
            bool bl = true;
            string year = string.Empty;
            string result = string.Empty;
            // Walks msDicList in order and checks the row cell named by each entry's
            // importChineseName; only entries typed "数字" or "日期" are checked. Returns an empty
            // string when every checked cell passes, otherwise "<column name>错误！".
            for (int i = 0; i < msDicList.Count; i++)
            {
                if (msDicList[i].columnType == "数字")
                {
                    try
                    {
                        string cellText = tmpDr[msDicList[i].importChineseName].ToString();
                        if (string.IsNullOrEmpty(cellText))
                        {
                            cellText = "0";
                            tmpDr[msDicList[i].importChineseName] = 0;
                        }
                        double number = Convert.ToDouble(cellText);
                        bl = true;
                    }
                    catch (Exception ex)
                    {
                        string str = ex.Message;
                        // A parse failure ends the loop, so only the first bad numeric column or
                        // unparseable date column is reported.
                        result = msDicList[i].importChineseName + "错误！";
                        bl = false;
                        break;
                    }
                }
                else if (msDicList[i].columnType == "日期")
                {
                    try
                    {
                        string strTime = tmpDr[msDicList[i].importChineseName].ToString();
                        if (!string.IsNullOrEmpty(strTime))
                        {
                            // Non-empty date text is parsed by Convert.ToDateTime and rewritten as
                            // yyyy-MM-dd. Text that cannot be parsed throws and lands in the catch
                            // below.
                            strTime = Convert.ToDateTime(strTime).ToString("yyyy-MM-dd");
                        }
                        // Empty text is treated as 1900-01-01, so blank date cells pass.
                        DateTime dtAC = DateTime.Parse(strTime.Trim() == "" ? "1900-01-01" : strTime.Trim());
                        year = dtAC.Year.ToString();
                        // DateTime years run from 1 to 9999, so this flags years below 1000 (year
                        // 99 gives "99", length 2). Unlike a parse failure it does not break, so a
                        // later bad column overwrites this message.
                        if (year.Length != 4)
                        {
                            result = msDicList[i].importChineseName + "错误！";
                        }
                        bl = true;
                    }
                    catch
                    {
                        result = msDicList[i].importChineseName + "错误！";
                        bl = false;
                        break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// 错误数据导出
        /// </summary>
        /// <param name="dtData"></param>
        /// <param name="fileName"></param>
        public void DataTableToExcel(DataTable dtData, string fileName)
        {
            string urlstr = string.Empty;
            // For fileName "assets" the error file is named "assets_error.xls" and placed in the
            // inputfile folder.
            string errorFileName = fileName + "_error.xls";
            string errorFilePath = string.Empty;
            try
            {
                // First resolves the path through a new Page's Server.MapPath relative to the
                // current request. If that throws, for example outside a web request, the path is
                // built from SysRootPath plus inputfile\ instead.
                errorFilePath = new System.Web.UI.Page().Server.MapPath("../inputfile/" + errorFileName);
            }
            catch
            {
                errorFilePath = Callemex.Utils.Common.SysRootPath() +"inputfile\\" + errorFileName;
            }

            urlstr = errorFilePath;


            // The parent directory is everything before the last backslash, and it is created when
            // missing so the export can write into a new folder.
            int fileLastIndex = errorFilePath.LastIndexOf("\\");
            string fileParentPath = errorFilePath.Substring(0, fileLastIndex);
            if (!System.IO.Directory.Exists(fileParentPath))
            {
                System.IO.Directory.CreateDirectory(fileParentPath);
            }

            // Writes dtData to errorFilePath with "出错资产数据" and the other literals passed to
            // NPOIHelper as given.
            Callemex.Utils.NPOIHelper.ExportDataTableToExcel(dtData, errorFilePath,errorFileName, "出错资产数据", "1");
        }

         /// <summary>
        /// 获得资产类型(根据NUM和CODE)
        /// </summary>
        /// <returns></returns>
        public Hashtable GetAssetType()
        {
            // This lookup and the two below return the processor's Hashtable as is; this class
            // adds no filtering.
            return assetProcessor.GetAssetType();
        }

        /// <summary>
        /// 获得资产类型(根据NAME和CODE)
        /// </summary>
        /// <returns></returns>
        public Hashtable GetAssetTypeXZ()
        {
            return assetProcessor.GetAssetTypeXZ();
        }

        /// <summary>
        /// 获得存放地点
        /// </summary>
        /// <returns></returns>
        public Hashtable GetStockCode()
        {
            return assetProcessor.GetStockCode();
        }

        public int GetAssetMaxID()
        {
            return assetProcessor.GetAssetMaxID();
        }

        /// <summary>
        /// 根据部门名称取得部门编码
        /// </summary>
        /// <param name="deptName"></param>
        /// <returns></returns>
        public string GetDeptCodeByDeptName(string deptName)
        {
            // Name-to-code lookups are passed to the processor unchanged; this class does no
            // trimming or matching of its own.
            return assetProcessor.GetDeptCodeByDeptName(deptName);
        }

        /// <summary>
        /// 根据资产类型名称获取资产类型编码
        /// </summary>
        /// <param name="assetTypeName"></param>
        /// <returns></returns>
        public string GetAssetTypeCodeByAssetTypeName(string assetTypeName)
        {
            return assetProcessor.GetAssetTypeCodeByAssetTypeName(assetTypeName);
        }

        /// <summary>
        /// 根据拼音缩写获取资产类型编码
        /// </summary>
        /// <param name="assetTypeName"></param>
        /// <returns></returns>
        public string GetAssetTypeCodeByLangZi(string assetTypeName)
        {
            return assetProcessor.GetAssetTypeCodeByLangZi(assetTypeName);
        }
        public int GetAssetTypeCount(string tmpType)
        {
            return assetProcessor.GetAssetTypeCount(tmpType);
        }

        public string GetMaxAssetCodeByBeforePrefix(string beforePrefix)
        {
            return assetProcessor.GetMaxAssetCodeByBeforePrefix(beforePrefix);
        }

        /// <summary>
        /// This overload also passes a start index and length to the processor. Both overloads
        /// return its result unchanged.
        /// </summary>
        public string GetMaxAssetCodeByBeforePrefix(string beforePrefix, int beginIndex, int subLength)
        {
            return assetProcessor.GetMaxAssetCodeByBeforePrefix(beforePrefix, beginIndex, subLength);
        }

        /// <summary>
        /// 查询采购单状态
        /// </summary>
        /// <param name="orderIds">采购单IDs</param>
        /// <returns></returns>
        public MsResult QueryOrderState(string orderIds)
        {
            return assetProcessor.QueryOrderState(orderIds);
        }

          /// <summary>
        /// 删除异动单
        /// </summary>
        /// <param name="transIds">异动IDs</param>
        /// <returns></returns>
        public MsResult DeleteTransOrder(string transIds)
        {
            // transIds is one string passed on unchanged; this class does not split or check the
            // IDs.
            return assetProcessor.DeleteTransOrder(transIds);
        }

        /// <summary>
        /// 获得模版名称DataTable
        /// </summary>
        /// <returns></returns>
        public DataTable GetCheckTempNameDataTable()
        {
            return assetProcessor.GetCheckTempNameDataTable();
        }

        /// <summary>
        /// 获得导出资产信息数据的SQL语句
        /// </summary>
        /// <param name="dataType"></param>
        /// <param name="importId"></param>
        /// <returns></returns>
        public string GetAssetListByFlagSQL(string dataType,string importId)
        {
            return assetProcessor.GetAssetListByFlagSQL(dataType, importId);
        }



        /// <summary>
        /// 删除批量导入模版
        /// </summary>
        /// <param name="templateId"></param>
        /// <returns></returns>
        public MsResult DeleteTemplateById(string templateId)
        {
            return assetProcessor.DeleteTemplateById(templateId);
        }
        /// <summary>
        /// baseSql is handed to the processor unchanged; this class builds no SQL of its own here.
        /// </summary>
        public DataSet GetGirdSumAndCount(string baseSql)
        {
            return assetProcessor.GetGirdSumAndCount(baseSql);
        }
    }
}
