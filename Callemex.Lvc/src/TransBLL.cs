/*
 * Forwards transaction, template and import calls to one ITrans object created by reflection in
 * the constructor. It adds its own logic for Excel import, row validation and error-file export.
 * Every pass-through method uses the single assetProcessor field, so Release must be the last
 * call; after it each of them throws NullReferenceException. An Excel import runs SaveExcelData,
 * then getExcelDataCheck, which loads a configurable IExcelImport to check the sheet, then
 * ImportExcelToDB, which hands the checked table to the processor. checkRecrod and
 * DataTableToExcel work only on the data the caller passes in.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Callemex.Utils;
using Callemex.Asm.Message;
using Callemex.Message;
using System.Web;
using Callemex.Interface;
using Callemex.Lvc;
using Callemex.Lvc.Message;

namespace Callemex.Lvc
{
    public class TransBLL : BaseBLL
    {
        #region 声明变量与初始化变量

        //业务逻辑层的处理器变量
        private ITrans assetProcessor;

        //构造方法初始化变量
        public TransBLL()
        {
            //组件实现的程序集名称
            string assemblyName = "Callemex.Lvc.dll";
            //接口实现的类名
            string typeName = "Callemex.Lvc.Trans";
            //实例化类型对象
            assetProcessor = (ITrans)Callemex.Utils.Factory.CreateObject(assemblyName, typeName, ImportComponentType.DotNetDll, null);
        }
        #endregion

        public void Release()
        {
            // Only drops the reference; nothing is disposed, and any later call on this instance
            // fails.
            assetProcessor = null;
        }

        #region 列表模板管理
        /// <summary>
        /// 修改模板
        /// </summary>
        public MsResult UpdateTemplate(MsInputTemp msTemp, List<MsInputTempRel> msTempRelList, String _templateId)
        {
            return assetProcessor.UpdateTemplate(msTemp, msTempRelList, _templateId);
        }

        /// <summary>
        /// 保存模板
        /// </summary>
        public MsResult SaveTemplate(MsInputTemp msTemp, List<MsInputTempRel> msTempRelList)
        {
            return assetProcessor.SaveTemplate(msTemp, msTempRelList);
        }

        /// <summary>
        /// 根据输入模板ID删除模板
        /// </summary>
        public MsResult DeleteTemplateById(string templateId)
        {
            return assetProcessor.DeleteTemplateById(templateId);
        }

        /// <summary>
        /// 根据输入模板名称检查模板
        /// </summary>
        public bool CheckTemplate(MsInputTemp msTemp)
        {
            //根据输入模板名称检查模板名称是否存在
            return assetProcessor.CheckTemplate(msTemp);
        }
        #endregion

        public string GetTransAstListSQL()
        {
            return assetProcessor.GetTransAstListSQL();
        }

        
        
        /// <summary>
        /// 将Excel数据集插入临时表
        /// </summary>
        public string SaveExcelData(MsLvcTrans mstrans, DataTable objDT, List<MsLvcDict> msDicList, string fileName, string increaseFlag)
        {
            // The returned string is whatever WriteToServerTmp produces after the sheet has passed
            // through the configured importer.
            return getExcelDataCheck(mstrans, objDT, msDicList, fileName, increaseFlag);
        }
        /// <summary>
        /// 根据不同的客户调用对应的Excel导入实现
        /// </summary>
        private string getExcelDataCheck(MsLvcTrans mstrans, DataTable excelDT, List<MsLvcDict> msDicList, string fileName, string increaseFlag)
        {
            DictionaryInterface dictInterface = new DictionaryInterface();
            //实现类的程序集名称
            string assemblyName = dictInterface.GetDictObject("040107").dicValue;
            //实现类的全名称
            string typeName = dictInterface.GetDictObject("040108").dicValue;
            //实例化Excel操作类型对象
            IExcelImport excelImport = (IExcelImport)CallemexFactory.CreateObject(assemblyName, typeName, ImportComponentType.DotNetDll, null);
            //检查和处理Excel数据
            DataTable objDT = excelImport.CheckExcelData(excelDT, msDicList, fileName);
            //保存数据到临时表
            return ImportExcelToDB(mstrans, objDT, msDicList, increaseFlag);
        }

        /// <summary>
        /// excel数据导入到数据库
        /// </summary>
        private string ImportExcelToDB(MsLvcTrans mstrans, DataTable objDT, List<MsLvcDict> msDictList, string increaseFlag)
        {
            return assetProcessor.WriteToServerTmp(mstrans, objDT, msDictList, increaseFlag);
        }

        public int GetAssetMaxID()
        {
            return assetProcessor.GetAssetMaxID();
        }
        public DataTable GetCheckTempNameDataTable()
        {
            return assetProcessor.GetCheckTempNameDataTable();
        }
        public string GetCheckTempName(string strCname, string strID)
        {
            return assetProcessor.GetCheckTempName(strCname, strID);
        }
        //验证一行
        public string checkRecrod(ref DataRow tmpDr, List<MsLvcDict> msDicList)
        {
            // Walks the dictionary columns in order, checking only "number" and "date" types. It
            // stops at the first cell that fails to convert and returns that column's error text,
            // or an empty string when the row is valid.
            bool flag = true;
            string msg = string.Empty;
            string strError = string.Empty;
            for (int j = 0; j < msDicList.Count; j++)
            {
                if (msDicList[j].columnType == "number")
                {
                    try
                    {
                        // Cells are looked up by importChineseName, so the DataTable column must
                        // carry that exact name. A missing column throws inside the try and is
                        // reported as an error for that column.
                        string cellText = tmpDr[msDicList[j].importChineseName].ToString();
                        if (string.IsNullOrEmpty(cellText))
                        {
                            // An empty number cell is written back into the row as 0, so the row
                            // changes even if a later column fails.
                            cellText = "0";
                            tmpDr[msDicList[j].importChineseName] = 0;
                        }
                        double number = Convert.ToDouble(cellText);
                        flag = true;
                    }
                    catch (Exception ex)
                    {
                        string strEx = ex.Message;
                        strError = msDicList[j].importChineseName + "错误！";
                        flag = false;
                        break;
                    }
                }
                else if (msDicList[j].columnType == "date")
                {
                    try
                    {
                        string cellText = tmpDr[msDicList[j].importChineseName].ToString();

                        if (!string.IsNullOrEmpty(cellText))
                        {
                            // A non-empty cell is first normalised to yyyy-MM-dd. An empty cell
                            // falls back to the default date in the code, whose year has four
                            // digits and so passes the check below.
                            cellText = Convert.ToDateTime(cellText).ToString("yyyy-MM-dd");
                        }
                        DateTime date = System.DateTime.Parse(cellText.Trim() == "" ? "1900-01-01" : cellText.Trim());
                        msg = date.Year.ToString();
                        // A year below 1000 sets the error text but does not break, so later
                        // columns are still checked and a later failure overwrites this message.
                        if (msg.Length != 4)
                        {
                            strError = msDicList[j].importChineseName + "错误！";
                        }
                        flag = true;
                    }
                    catch
                    {
                        strError = msDicList[j].importChineseName + "错误！";
                        flag = false;
                        break;
                    }
                }
            }
            return strError;
        }
        //DataTable出错信息导出Excel
        public void DataTableToExcel(DataTable dtData, string fileName)
        {
            string fName = string.Empty;
            #region 用dtData录入EXCEL数据
            // A null table writes nothing. Otherwise the table is exported to fileName plus
            // "_error.xls" in an inputfile folder; for example, fileName "a" gives a_error.xls.
            if (dtData != null)
            {

                System.IO.StringWriter oStringWriter = new System.IO.StringWriter();
                System.Web.UI.HtmlTextWriter oHtmlTextWriter = new System.Web.UI.HtmlTextWriter(oStringWriter);
                System.Web.UI.WebControls.DataGrid dgTemp = new System.Web.UI.WebControls.DataGrid();
                dgTemp.DataSource = dtData.DefaultView;
                dgTemp.AllowPaging = false;
                dgTemp.DataBind();
                dgTemp.RenderControl(oHtmlTextWriter);

                string fileUrl = fileName + "_error.xls";
                string fileServerPath = string.Empty;
                try
                {
                    // MapPath resolves against the current web request. Outside a request this
                    // throws, and the path is built from SysRootPath instead.
                    fileServerPath = new System.Web.UI.Page().Server.MapPath("../inputfile/" + fileUrl);
                }
                catch
                {
                    fileServerPath = Callemex.Utils.Common.SysRootPath() + "inputfile\\" + fileUrl;
                }
                fName = fileServerPath;
                // The folder is cut at the last backslash, so both branches must give a
                // Windows-style path. The folder is created if absent before NPOI writes the file.
                int i = fileServerPath.LastIndexOf("\\");
                string fileDir = fileServerPath.Substring(0, i);
                if (!System.IO.Directory.Exists(fileDir))
                {
                    System.IO.Directory.CreateDirectory(fileDir);
                }
                NPOIHelper.ExportDataTableToExcel(dtData, fileServerPath, fileUrl, "出错物品数据", "1");
            }
            #endregion
        }

        #region 列表模板模型管理
        /// <summary>
        /// 获取所有的模板,按照资产事务代码分组
        /// </summary>
        /// <returns></returns>
        public List<DictLib> GetAllTempName()
        {
            return assetProcessor.GetAllTempName();
        }

        public List<DictLib> GetAllTempName(string tempType)
        {
            return assetProcessor.GetAllTempName(tempType);
        }
        public DataSet GetAstDicList()
        {
            return assetProcessor.GetAstDicList();
        }
        #endregion
        /// <summary>
        /// sql for Order
        /// </summary>
        public string GetAssetListByFlagSQL(string dataType,string importId)
        {
            return assetProcessor.GetAssetListByFlagSQL(dataType,importId);
        }
        //获取Excel表多行多列数据到DataSet
        public DataSet GetExcelToDS(string sExcelPath,string sSheetName,string fileType)
        {            
            return assetProcessor.GetExcelToDS(sExcelPath, sSheetName, fileType);
        }
        public MsResult DelTransInfo(MsTrans msTrans)
        {
            MsResult result = new MsResult();
            // A null argument returns resultNum "-999" with a message instead of reaching the
            // processor; UpdateTransState applies the same check.
            if (null == msTrans)
            {
                result.resultNum = "-999";
                result.resultMsg = "操作失败:缺少必要参数!";
                return result;
            }
            return assetProcessor.DelTransInfo(msTrans);
        }
        public MsResult UpdateTransState(MsTrans msTrans)
        {
            MsResult result = new MsResult();
            if (null == msTrans)
            {
                result.resultNum = "-999";
                result.resultMsg = "操作失败:缺少必要参数!";
                return result;
            }
            return assetProcessor.UpdateTransState(msTrans);
        }

        public MsResult QueryOrderState(string orderIds)
        {
            return assetProcessor.QueryOrderState(orderIds);
        }

        public MsResult DeleteTransOrder(string transIds)
        {
            return assetProcessor.DeleteTransOrder(transIds);
        }
    }
}
