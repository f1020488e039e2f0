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
            assetProcessor = (ITrans)Callemex.Utils.Factory.CreateObject(assemblyName, typeName, ImportComponentType.REMOTING, null);
        }
        #endregion

        public void Release()
        {
            assetProcessor = null;
        }

        #region 列表模板管理
        /// <summary>
        /// 修改模板
        /// </summary>
        public MsResult UpdateTemplate(MsInputTemp msTemp, List<MsInputTempRel> msTempRelList, String _templateId)
        {
            MsResult msResult = new MsResult();
            msResult = assetProcessor.UpdateTemplate(msTemp, msTempRelList, _templateId);
            return msResult;
        }

        /// <summary>
        /// 保存模板
        /// </summary>
        public MsResult SaveTemplate(MsInputTemp msTemp, List<MsInputTempRel> msTempRelList)
        {
            MsResult msResult = new MsResult();
            msResult = assetProcessor.SaveTemplate(msTemp, msTempRelList);
            return msResult;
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
            bool flag = false;
            flag = assetProcessor.CheckTemplate(msTemp);
            return flag;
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
            string resultMsg = string.Empty;
            resultMsg = getExcelDataCheck(mstrans, objDT, msDicList, fileName, increaseFlag);
            return resultMsg;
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
            IExcelImport excelImport = (IExcelImport)CallemexFactory.CreateObject(assemblyName, typeName, ImportComponentType.REMOTING, null);
            //检查和处理Excel数据
            DataTable objDT = new DataTable();
            objDT = excelImport.CheckExcelData(excelDT, msDicList, fileName);
            string resultMsg = string.Empty;
            //保存数据到临时表
            resultMsg = ImportExcelToDB(mstrans, objDT, msDicList, increaseFlag);
            return resultMsg;
        }

        /// <summary>
        /// excel数据导入到数据库
        /// </summary>
        private string ImportExcelToDB(MsLvcTrans mstrans, DataTable objDT, List<MsLvcDict> msDictList, string increaseFlag)
        {
            string resultMsg = string.Empty;
            resultMsg = assetProcessor.WriteToServerTmp(mstrans, objDT, msDictList, increaseFlag);
            return resultMsg;
        }

        public int GetAssetMaxID()
        {
            int maxid = 0;
            maxid = assetProcessor.GetAssetMaxID();
            return maxid;
        }
        public DataTable GetCheckTempNameDataTable()
        {
            return assetProcessor.GetCheckTempNameDataTable();
        }
        public string GetCheckTempName(string strCname, string strID)
        {
            string errorStr = assetProcessor.GetCheckTempName(strCname, strID);
            return errorStr;
        }
        //验证一行
        public string checkRecrod(ref DataRow tmpDr, List<MsLvcDict> msDicList)
        {
            bool flag = true;
            string msg = string.Empty;
            string strError = string.Empty;
            for (int j = 0; j < msDicList.Count; j++)
            {
                if (msDicList[j].columnType == "number")
                {
                    try
                    {
                        string e = tmpDr[msDicList[j].importChineseName].ToString();
                        if (string.IsNullOrEmpty(e))
                        {
                            e = "0";
                            tmpDr[msDicList[j].importChineseName] = 0;
                        }
                        double a = Convert.ToDouble(e);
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
                        string a = tmpDr[msDicList[j].importChineseName].ToString();

                        if (!string.IsNullOrEmpty(a))
                        {
                            a = Convert.ToDateTime(a).ToString("yyyy-MM-dd");
                        }
                        DateTime d = System.DateTime.Parse(a.Trim() == "" ? "1900-01-01" : a.Trim());
                        msg = d.Year.ToString();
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
                    fileServerPath = new System.Web.UI.Page().Server.MapPath("../inputfile/" + fileUrl);
                }
                catch
                {
                    fileServerPath = Callemex.Utils.Common.SysRootPath() + "inputfile\\" + fileUrl;
                }
                fName = fileServerPath;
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
            List<DictLib> dictList = assetProcessor.GetAllTempName();
            return dictList;
        }

        public List<DictLib> GetAllTempName(string tempType)
        {
            List<DictLib> dictList = assetProcessor.GetAllTempName(tempType);
            return dictList;
        }
        public DataSet GetAstDicList()
        {
            DataSet dSet = assetProcessor.GetAstDicList();
            return dSet;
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
            DataSet dSet = assetProcessor.GetExcelToDS(sExcelPath, sSheetName, fileType);
            return dSet;            
        }
        public MsResult DelTransInfo(MsTrans msTrans)
        {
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
        public MsResult UpdateTransState(MsTrans msTrans)
        {
            MsResult result = new MsResult();
            if (null == msTrans)
            {
                result.resultNum = "-999";
                result.resultMsg = "操作失败:缺少必要参数!";
                return result;
            }
            result = assetProcessor.UpdateTransState(msTrans);
            return result;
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
