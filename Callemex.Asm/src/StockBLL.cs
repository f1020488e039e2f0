/*
 * Exposes off-book asset and stock-count batch operations as a layer over an IStock
 * implementation, which the constructor loads by assembly file and class name through
 * Factory.CreateObject. Most methods forward unchanged; some first reject null or empty input with
 * a "-999" MsResult, null, or an empty string. The client count flow has real logic of its own.
 * SaveDownLoadFile writes a batch's asset rows, a config XML and the batch id into three fixed
 * files under uploadfile and returns their URLs. DealStockInfo later reads uploaded result files
 * from that folder, compares the uploaded batch id with the expected one, and passes the parsed
 * data to the processor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Callemex.Asm.Message;
using Callemex.Message;
using Callemex.Interface;
using Callemex.Utils;
using Callemex.SysDictionary;
using System.Data;
namespace Callemex.Asm
{
    public class StockBLL : BaseBLL
    {
        /// <summary>
        /// Processor set by the constructor and cleared by Release; every forwarding method
        /// dereferences it.
        /// </summary>
        private IStock assetProcessor;
        /// <summary>
        /// Because it is static, this one lock serializes SaveDownLoadFile across every StockBLL
        /// instance in the process, and all of them write the same three files.
        /// </summary>
        private static readonly object downloadLock = new object();
        public StockBLL()
        {
            string strReleative = "Callemex.Asm.dll";
            string strClassName = "Callemex.Asm.Stock";
            // Creates the named class from the assembly as a .NET DLL component; an object not
            // implementing IStock makes the cast throw InvalidCastException.
            assetProcessor = (IStock)Factory.CreateObject(strReleative, strClassName, ImportComponentType.DotNetDll, null);
        }

        public void Release()
        {
            // Only drops the reference; any later call on this instance throws
            // NullReferenceException.
            assetProcessor = null;
        }
        #region 账外资产修改
        /// <summary>
        /// 修改批次基本信息
        /// </summary>
        /// <param name="msStock"></param>
        /// <returns></returns>
        public MsResult UpdBatchInfo(MsStock msStock)
        {
            return assetProcessor.UpdBatchInfo(msStock);
        }
        /// <summary>
        /// 根据批次明细获取批次下的资产列表
        /// </summary>
        /// <param name="msBthAst"></param>
        /// <returns></returns>
        public MsBatchAsset GetStockDetail(MsBatchAsset msBthAst)
        {
            return assetProcessor.GetStockDetail(msBthAst);
        }

        /// <summary>
        /// 删除单个批次及此批次下的所有关联信息
        /// </summary>
        public MsResult DelBatch(string stockRecId, string unionBatchId)
        {
            // Both the batch record id and the union batch id go to the processor, which decides
            // what related data is removed.
            return assetProcessor.DelBatch(stockRecId, unionBatchId);
        }
        /// <summary>
        /// 根据联批次id获取该联批次下的批次列表
        /// </summary>
        public List<MsStock> GetBatchListByUnion(string unionBatchId)
        {
            return assetProcessor.GetBatchListByUnion(unionBatchId);
        }
        /// <summary>
        /// 根据联批次id获取该联批次下的批次列表
        /// </summary>
        public List<MsStock> GetBatchListByUnion(string unionBatchId, MsQuery msquery)
        {
            // Overload of the method above that also hands a query to the processor, for example
            // to filter or page the batches.
            return assetProcessor.GetBatchListByUnion(unionBatchId, msquery);
        }
        /// <summary>
        /// 获取联批次列表
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public List<MsUnionBatch> GetUnionBatchList(MsUnionBatch msUBatch, MsQuery msQuery)
        {
            return assetProcessor.GetUnionBatchList(msUBatch, msQuery);
        }
        /// <summary>
        /// 批次下的资产是否重复
        /// </summary>
        /// <param name="keyIds"></param>
        /// <param name="unitId"></param>
        /// <returns></returns>
        public bool checkReBatch(string keyIds, string unionBatchId)
        {
            // The returned bool comes straight from the processor; this layer does not interpret
            // it.
            return assetProcessor.checkReBatch(keyIds, unionBatchId);
        }
        /// <summary>
        /// 添加批次资产 
        /// </summary>
        /// <param name="keyIds"></param>
        /// <param name="unionBatchId"></param>
        /// <returns></returns>
        public MsResult AddNewBatchForUnion(string keyIds, string unionBatchId)
        {
            return assetProcessor.AddNewBatchForUnion(keyIds, unionBatchId);
        }
        /// <summary>
        /// 创建联批次
        /// </summary>
        public MsResult AddNewUnionBatch(MsUnionBatch msUBatch)
        {
            return assetProcessor.AddNewUnionBatch(msUBatch);
        }
        /// <summary>
        /// 根据联批次id更新联批次信息
        /// </summary>
        public MsResult UpdUnionBatch(MsUnionBatch msUBatch)
        {
            return assetProcessor.UpdUnionBatch(msUBatch);
        }
        #endregion
        #region  账外资产导入
        /// <summary>
        /// 校验资产是否已经存在该批次中
        /// </summary>
        /// <param name="keyIds">资产id</param>
        /// <param name="batchId">批次id</param>
        /// <returns></returns>
        public string CheckStockState(string astIds, string batchId)
        {
            return assetProcessor.CheckStockState(astIds, batchId);
        }
        /// <summary>
        /// 将资产插入到batch_stock表中
        /// </summary>
        /// <param name="batchId"></param>
        /// <param name="assetIds"></param>
        /// <returns></returns>
        public MsResult UpdNewStockAssets(string batchId, string assetIds)
        {
            return assetProcessor.UpdNewStockAssets(batchId, assetIds);
        }

        #endregion
        #region  账外资产
        /// <summary>
        /// 删除资产
        /// </summary>
        /// <param name="batchId"></param>
        /// <param name="assetIds"></param>
        public MsResult DeleteStockAssets(string batchId, string assetIds)
        {
            return assetProcessor.DeleteStockAssets(batchId, assetIds);
        }
        /// <summary>
        /// 保存账外信息,包括批次和资产信息
        /// </summary>
        /// <param name="msStock"></param>
        /// <returns></returns>
        public MsResult SaveStockInfo(MsStock msStock)
        {
            MsResult msResult = new MsResult();
            // A null record never reaches the processor; the caller gets resultNum "-999" and a
            // missing-parameter message.
            if (null == msStock)
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败:缺少必要参数!";
                return msResult;
            }
            msResult = assetProcessor.SaveStockInfo(msStock);
            return msResult;
        }

        /// <summary>
        /// 保存账外信息,包括批次和资产信息
        /// </summary>
        /// <param name="recID">导出资产类型</param>
        /// <param name="operType">关联导出操作类型</param>
        /// <param name="msAstQuery">导出查询条件</param>
        /// <returns></returns>
        public MsResult SaveAssetListByType(int recID, string operType, MsQuery msAstQuery)
        {

            MsResult msResult = new MsResult();
            if (string.IsNullOrEmpty(recID.ToString()))
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败:缺少必要参数!";
                return msResult;
            }
            msResult = assetProcessor.SaveAssetListByType(recID, operType, msAstQuery);
            return msResult;
        }
        /// <summary>
        /// 保存账外批次信息
        /// </summary>
        /// <param name="msStock"></param>
        /// <returns></returns>
        public MsResult SaveStockBatchInfo(MsStock msStock)
        {
            MsResult msResult = new MsResult();
            // Applies the same null rule as SaveStockInfo, but the processor call saves only the
            // batch part of the record.
            if (null == msStock)
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败:缺少必要参数!";
                return msResult;
            }
            msResult = assetProcessor.SaveStockBatchInfo(msStock);
            return msResult;
        }

        /// <summary>
        /// 修改盘点批次信息
        /// </summary>
        /// <param name="msStock"></param>
        /// <returns></returns>
        public MsResult UpdateStockBatch(MsStock msStock)
        {
            MsResult msResult = new MsResult();
            if (null == msStock)
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败:缺少必要参数!";
                return msResult;
            }
            msResult = assetProcessor.UpdateStockBatch(msStock);
            return msResult;
        }

        /// <summary>
        /// 检查是否已经存在批次编号
        /// </summary>
        /// <param name="batchNumer"></param>
        /// <returns></returns>
        public bool HasExistBatch(string batchNumer)
        {
            // Answers only whether the number exists. Saving does not repeat this check, so
            // callers must ask before saving.
            return assetProcessor.HasExistBatch(batchNumer);
        }

        /// <summary>
        /// 根据主键获取批次对象
        /// </summary>
        /// <param name="batchId"></param>
        /// <returns></returns>
        public MsStock GetBatchObject(string batchId)
        {
            MsStock ret = null;
            // A null or empty id yields null without a processor call.
            if (string.IsNullOrEmpty(batchId))
                return ret;
            ret = assetProcessor.GetBatchObject(batchId);
            return ret;
        }
        /// <summary>
        /// 修改批次备注
        /// </summary>
        /// <param name="msStock"></param>
        /// <returns></returns>
        public MsResult UpdateStockMemo(MsStock msStock)
        {
            MsResult msResult = new MsResult();
            if (null == msStock)
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败:缺少必要参数!";
                return msResult;
            }
            msResult = assetProcessor.UpdateStockMemo(msStock);
            return msResult;
        }
        /// <summary>
        /// 获取账外批次列表
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public List<MsStock> GetStockList(MsQuery msQuery, bool isMustFlow)
        {
            return assetProcessor.GetStockList(msQuery, isMustFlow);
        }
        /// <summary>
        /// 取得账外资产列表
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public System.Data.DataTable GetStockAstListForReport(MsQuery msQuery)
        {
            return assetProcessor.GetStockAstListForReport(msQuery);
        }
        /// <summary>
        /// 获取批次列表（盘点批次列表）
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public List<MsStock> GetBatchStockList(MsQuery msQuery)
        {
            return assetProcessor.GetBatchStockList(msQuery);
        }
        /// <summary>
        /// 盘点重置后，调用存储过程来实现盘点前完好，盘点中出去设备依然可见
        /// </summary>
        public MsResult UpdateResetStock()
        {
            return assetProcessor.UpdateResetStock();
        }

        public string GetStockAstIds(string stockRecId)
        {
            // A null or empty id yields an empty string; any other id returns whatever string the
            // processor builds.
            string ret = "";
            if (string.IsNullOrEmpty(stockRecId))
                return ret;
            ret = assetProcessor.GetStockAstIds(stockRecId);
            return ret;
        }

        /// <summary>
        /// 根据批次ID获取批次编号
        /// </summary>
        /// <param name="batchid"></param>
        /// <returns></returns>
        public string GetBatchNumber(string batchid)
        {
            // Applies the same empty-id rule as GetStockAstIds: no processor call, and an empty
            // string back.
            string ret = "";
            if (string.IsNullOrEmpty(batchid))
                return ret;
            ret = assetProcessor.GetBatchNumber(batchid);
            return ret;
        }

        /// <summary>
        /// 根据批次ID获取批次description
        /// </summary>
        /// <param name="batchid"></param>
        /// <returns></returns>
        public string GetBatchMemo(string batchid)
        {
            string ret = "";
            if (string.IsNullOrEmpty(batchid))
                return ret;
            ret = assetProcessor.GetBatchMemo(batchid);
            return ret;
        }

        /// <summary>
        /// 根据批次ID获取盘点数量
        /// </summary>
        /// <param name="batchid"></param>
        /// <returns></returns>
        public string GetStockCount(string batchid)
        {
            // The count is returned as a string; a null or empty batch id gives an empty string
            // rather than "0".
            string ret = "";
            if (string.IsNullOrEmpty(batchid))
                return ret;
            ret = assetProcessor.GetStockCount(batchid);
            return ret;
        }

        public DataSet GetStockAstList(MsQuery msQuery)
        {
            return assetProcessor.GetStockAstList(msQuery);
        }
        public DataSet GetIndexStockAstList(MsQuery msQuery, string batchId)
        {
            return assetProcessor.GetIndexStockAstList(msQuery, batchId);
        }
        /// <summary>
        /// 根据主键获取批次对象
        /// </summary>
        /// <param name="batchId"></param>
        /// <returns></returns>
        public MsStock GetStockObjectByID(string batchId)
        {
            MsStock ret = null;
            // A null or empty id yields null without a processor call.
            if (string.IsNullOrEmpty(batchId))
                return ret;
            ret = assetProcessor.GetStockObjectByID(batchId);
            return ret;
        }

        /// <summary>
        /// 根据账外记录表的主键获取账外对象
        /// </summary>
        /// <param name="batchId"></param>
        /// <returns></returns>
        public MsStock GetStockObject(string stockRecId)
        {
            MsStock ret = null;
            // Looks up by the stock record key rather than the batch id, with the same
            // null-for-empty rule.
            if (string.IsNullOrEmpty(stockRecId))
                return ret;
            ret = assetProcessor.GetStockObject(stockRecId);
            return ret;
        }
        public MsStock GetStockInfo(string stockRecId)
        {
            // Unlike GetStockObject, there is no id check here, so a null or empty id goes
            // straight to the processor.
            return assetProcessor.GetStockInfo(stockRecId);
        }
        /// <summary>
        /// 账外资产的保存
        /// </summary>
        /// <param name="batAst"></param>
        /// <returns></returns>
        public MsResult SaveHandStock(MsBatchAsset batAst)
        {
            return assetProcessor.SaveHandStock(batAst);
        }
        /// <summary>
        /// 账外资产导出
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public DataSet GetStockAstForOut(MsQuery msQuery)
        {
            return assetProcessor.GetStockAstForOut(msQuery);
        }

        /// <summary>
        /// 获取账外批次列表
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public List<MsModifyAst> GetStoctUpdateAsts(MsQuery msQuery, string updateStatus)
        {
            return assetProcessor.GetStoctUpdateAsts(msQuery, updateStatus);
        }

        /// <summary>
        /// 更新盘点资产
        /// </summary>
        /// <param name="stockRecId"></param>
        /// <param name="assetIds"></param>
        /// <returns></returns>
        public MsResult updateStockAsts(string stockRecId, string assetIds, string assetCodes)
        {
            MsResult msResult = new MsResult();
            // Only assetIds is checked. stockRecId and assetCodes are forwarded even when empty.
            if (string.IsNullOrEmpty(assetIds))
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败:缺少必要参数!";
                return msResult;
            }
            msResult = assetProcessor.UpdateStockAsts(stockRecId, assetIds, assetCodes);
            return msResult;
        }

        /// <summary>
        /// 获取盘点界面上的更新状态下拉选项
        /// </summary>
        /// <returns></returns>
        public List<DictLib> GetStockUpdateStatusDicts()
        {
            // Builds the update-status options locally with no processor call: the text "未更新"
            // paired with code "0", then "已更新" with "1", in that order.
            List<DictLib> objLst = new List<DictLib>();
            DictLib dict = new DictLib("未更新", "0");
            objLst.Add(dict);
            dict = new DictLib("已更新", "1");
            objLst.Add(dict);
            return objLst;
        }

        public void OutAstsExcel(ref System.Text.StringBuilder sb, DataSet ds)
        {
            // sb is passed by ref, so the processor may append to the caller's builder or replace
            // it; the caller reads the export from sb afterwards.
            assetProcessor.OutAstsExcel(ref sb, ds);
        }

        #endregion

        #region 账外资产盘点（客户端）

        public string WriteXMLFile(string strConfigFileName, string fullpathFilename, string dicCode, string parentNode)
        {
            //创建文件时传入当前路径
            return assetProcessor.WriteXMLFile(strConfigFileName, fullpathFilename, dicCode, parentNode);
        }

        public List<string> SaveDownLoadFile(string stockRecId)
        {
            // Shape of the result list: on success, "1" followed by the URLs of the data file, the
            // config file and the batch-id file; on a write failure, "-1" followed by an error
            // message.
            List<string> rst = new List<string>();

            MsQuery msQuery = new MsQuery();
            // Single quotes in the id are doubled and a null id becomes empty before the id is
            // placed between quotes. For example, a'b gives $$stockRecId$$='a''b'.
            string queryText = "$$stockRecId$$='" + (stockRecId ?? "").Replace("'", "''") + "'";
            msQuery.queryText = queryText;

            System.Text.StringBuilder myHTML = new System.Text.StringBuilder();

            // Header row of the pipe-delimited data file. Its column order must match the field
            // order appended for each row below.
            myHTML.Append("资产编号|资产名称|打印标签|规格型号|使用部门|合同号|资产原值|供应商|保存地|数量\r\n");

            // Rows come from the first table of GetStockAstForOut; if that set has no tables, only
            // the header is written.
            DataSet st = GetStockAstForOut(msQuery);
            if (st.Tables.Count > 0)
            {
                DataTable dt = st.Tables[0];
                int iCount = dt.Rows.Count;
                for (int i = 0; i < iCount; i++)
                {
                    // The last row gets no trailing CRLF, and WriteLine later adds one terminator
                    // after the whole block. Two rows therefore give header CRLF row1 CRLF row2,
                    // then the terminator.
                    if (i == iCount - 1)
                    {
                        DataRow dr = dt.Rows[i];
                        // Each field is converted with ToString, so a DBNull column becomes an
                        // empty field between the pipes.
                        myHTML.Append(dr["assetCode"].ToString()).Append("|");
                        myHTML.Append(dr["assetName"].ToString()).Append("|");
                        myHTML.Append(dr["assetTag"].ToString()).Append("|");
                        myHTML.Append(dr["assetGuige"].ToString()).Append("|");
                        myHTML.Append(dr["useDeptName"].ToString()).Append("|");
                        myHTML.Append(dr["assetContracts"].ToString()).Append("|");
                        myHTML.Append(dr["assetMoneys"].ToString()).Append("|");
                        myHTML.Append(dr["assetSupplers"].ToString()).Append("|");
                        myHTML.Append(dr["assetSaveplace"].ToString()).Append("|");
                        myHTML.Append(dr["assetCounts"].ToString());
                    }
                    else
                    {
                        DataRow dr = dt.Rows[i];
                        myHTML.Append(dr["assetCode"].ToString()).Append("|");
                        myHTML.Append(dr["assetName"].ToString()).Append("|");
                        myHTML.Append(dr["assetTag"].ToString()).Append("|");
                        myHTML.Append(dr["assetGuige"].ToString()).Append("|");
                        myHTML.Append(dr["useDeptName"].ToString()).Append("|");
                        myHTML.Append(dr["assetContracts"].ToString()).Append("|");
                        myHTML.Append(dr["assetMoneys"].ToString()).Append("|");
                        myHTML.Append(dr["assetSupplers"].ToString()).Append("|");
                        myHTML.Append(dr["assetSaveplace"].ToString()).Append("|");
                        myHTML.Append(dr["assetCounts"].ToString()).Append("\r\n");
                    }
                }
            }

            // The three file names are fixed, so every download overwrites the same files; the
            // downloads take turns (downloadLock), so the three files always hold one batch, which
            // waitcheckid.txt names (a later download still replaces an earlier one's files).
            string sPath = RequestContext.GetRelativelyPath();

            string fileVirtualPath = sPath + "uploadfile/waitcheck.txt";
            string configVirtualPath = sPath + "uploadfile/config.xml";
            string stockRecIdPath = sPath + "uploadfile/waitcheckid.txt";

            // The physical paths come from MapPath on the relative application path, so this
            // method needs a live HttpContext and runs only inside a web request.
            string fileRealPath = System.Web.HttpContext.Current.Server.MapPath(fileVirtualPath);
            string configRealPath = System.Web.HttpContext.Current.Server.MapPath(configVirtualPath);
            string stockRecIdRealPath = System.Web.HttpContext.Current.Server.MapPath(stockRecIdPath);

            string filePath = "";

            string virtualPath = System.Web.HttpContext.Current.Request.ApplicationPath.ToString();

            if (virtualPath.Trim() == "" || virtualPath.Trim() == null)
            {
                filePath = "http://" + System.Web.HttpContext.Current.Request.ServerVariables["Http_Host"].ToString() + "/uploadfile/";
            }
            else if (virtualPath.Trim() == "/")
            {
                filePath = "http://" + System.Web.HttpContext.Current.Request.ServerVariables["Http_Host"].ToString() + virtualPath + "uploadfile/";
            }
            else
            {
                filePath = "http://" + System.Web.HttpContext.Current.Request.ServerVariables["Http_Host"].ToString() + virtualPath + "/uploadfile/";
            }

            // Enter is called before the try, so the Exit in finally runs only once the lock is
            // held. The deletes and all three writes happen under the lock, so two downloads never
            // interleave their files.
            System.Threading.Monitor.Enter(downloadLock);
            try
            {
                // The old files are deleted first because the writers below open in append mode.
                // Without this step, the new content would be added after the previous download's
                // content.
                if (System.IO.File.Exists(fileRealPath))
                {
                    System.IO.File.Delete(fileRealPath);
                }
                if (System.IO.File.Exists(configRealPath))
                {
                    System.IO.File.Delete(configRealPath);
                }
                if (System.IO.File.Exists(stockRecIdRealPath))
                {
                    System.IO.File.Delete(stockRecIdRealPath);
                }

                // Writes config.xml through the processor, passing the dictionary code and parent
                // node as given; the returned string is discarded.
                string xmlStr = WriteXMLFile("config.xml", configRealPath, "027", "CONFIG");
                xmlStr = null;

                // Files are written in the GB2312 code page, and each writer is closed before the
                // next file is opened. An exception anywhere here skips the success entries.
                System.IO.StreamWriter myWriter = new System.IO.StreamWriter(fileRealPath, true, System.Text.Encoding.GetEncoding("gb2312"));
                myWriter.WriteLine(myHTML);
                myWriter.Close();

                System.IO.StreamWriter mychekWriter = new System.IO.StreamWriter(stockRecIdRealPath, true, System.Text.Encoding.GetEncoding("gb2312"));
                mychekWriter.WriteLine(stockRecId);
                mychekWriter.Close();

                // The status goes first so the caller can test rst[0] before using the URLs at
                // indexes 1 to 3.
                rst.Add("1");
                rst.Add(filePath + "waitcheck.txt");
                rst.Add(filePath + "config.xml");
                rst.Add(filePath + "waitcheckid.txt");
            }
            catch
            {
                // Any failure while deleting or writing, including one inside WriteXMLFile, ends
                // up in this one generic message; the exception itself is dropped.
                rst.Add("-1");
                rst.Add("文件保存失败!");
            }
            finally
            {
                System.Threading.Monitor.Exit(downloadLock);
            }

            msQuery = null;
            st = null;
            return rst;
        }

        //获取上载文件路径
        public string GetUpLoadPath()
        {
            string path = string.Empty;
            string servername = System.Web.HttpContext.Current.Request.ServerVariables["Http_Host"].ToString();
            string virtualPath = System.Web.HttpContext.Current.Request.ApplicationPath;

            if (virtualPath.Length > 1)
            {
                path = "http://" + servername + virtualPath + "/asset/asm_mgtFrmRecFile_edit.aspx?at=1&filename=";
            }
            else
            {
                path = "http://" + servername + "//asset/asm_mgtFrmRecFile_edit.aspx?at=1&filename=";
            }
            return path;
        }
        //获取上载文件路径
        public string GetUpLoadAbsPath()
        {
            // Physical folder behind the relative uploadfile path. DealStockInfo and
            // DealStockInfoPT resolve the uploaded file names against it.
            string sPath = RequestContext.GetRelativelyPath();
            string fileVirtualPath = sPath + "uploadfile/";
            return System.Web.HttpContext.Current.Server.MapPath(fileVirtualPath);
        }

        private static string GetUploadFilePath(string baseDir, string fileName)
        {
            // A null or empty name returns baseDir unchanged with no check. The callers read the
            // resulting path only when the name is non-empty.
            if (string.IsNullOrEmpty(fileName))
                return baseDir + fileName;
            string fullBase = System.IO.Path.GetFullPath(baseDir);
            if (!fullBase.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
                fullBase += System.IO.Path.DirectorySeparatorChar;
            // GetFullPath collapses . and .. segments, so a name like ..\web.config resolves
            // outside the folder and is refused with ArgumentException. The prefix comparison
            // ignores case.
            string fullPath = System.IO.Path.GetFullPath(baseDir + fileName);
            if (!fullPath.StartsWith(fullBase, StringComparison.OrdinalIgnoreCase))
                throw new ArgumentException("文件名无效!", "fileName");
            return fullPath;
        }

        public MsResult DealStockInfo(string stockRecId, string NewCheckName, string NewEditName, string batchIdFile, string typeConfig)
        {
            MsResult rst = new MsResult();

            // All three uploaded names are resolved and checked first, so a name pointing outside
            // the folder throws before any file is read.
            string fileRealPath = GetUpLoadAbsPath();
            string RealWaitCheckPath = GetUploadFilePath(fileRealPath, NewCheckName);

            string RealWaitEditPath = GetUploadFilePath(fileRealPath, NewEditName);

            string batchIdPath = GetUploadFilePath(fileRealPath, batchIdFile);
            string batchIdStr = "";

            if (!string.IsNullOrEmpty(batchIdFile))
            {
                // Only the first line is read, which matches the single line holding stockRecId
                // that SaveDownLoadFile writes to waitcheckid.txt.
                System.IO.StreamReader isr = new System.IO.StreamReader(batchIdPath, System.Text.Encoding.Default);
                batchIdStr = isr.ReadLine();
                isr.Close();
                isr = null;
            }


            // The upload is processed only when the id from the batch-id file equals stockRecId
            // after both are trimmed. With no batch-id file, batchIdStr stays empty, so only a
            // blank stockRecId matches. A mismatch returns resultNum "-111".
            if (batchIdStr.Trim().Equals(stockRecId.Trim()))
            {
                //工具类
                AssetBLL AssetBll = new AssetBLL();

                // When a file is not named, the processor still receives a valid argument: a new
                // empty MsStock for the check file, or an empty list for the edit file.
                MsStock msStock = new MsStock();
                if (!string.IsNullOrEmpty(NewCheckName))
                {
                    msStock = AssetBll.getCheckFileData(RealWaitCheckPath, stockRecId, typeConfig);
                }

                List<MsModifyAst> lstaddStocks = new List<MsModifyAst>();
                if (!string.IsNullOrEmpty(NewEditName))
                {
                    lstaddStocks = AssetBll.getEditFileData(RealWaitEditPath);
                }

                // AssetBLL does the parsing of both files; the processor receives only the parsed
                // check data and edit list, and its result is returned as is.
                rst = assetProcessor.DealStockInfo(stockRecId, msStock, lstaddStocks);

                msStock = null;
                lstaddStocks = null;
            }
            else
            {
                rst.resultNum = "-111";
                rst.resultMsg = "上传失败！上传批次匹配不正确！";
            }
            return rst;
        }


        public MsResult DealStockInfoPT(string stockRecId, string NewCheckName, string NewEditName, string typeConfig)
        {
            // Follows the same flow as DealStockInfo but skips the batch-id file comparison.
            // Whatever check and edit files are named are parsed and applied to stockRecId.
            MsResult rst = new MsResult();

            string fileRealPath = GetUpLoadAbsPath();
            string RealWaitCheckPath = GetUploadFilePath(fileRealPath, NewCheckName);
            string RealWaitEditPath = GetUploadFilePath(fileRealPath, NewEditName);

            //工具类
            AssetBLL AssetBll = new AssetBLL();

            MsStock msStock = new MsStock();
            if (!string.IsNullOrEmpty(NewCheckName))
            {
                // Both name checks use the raw names, while the paths were already confined by
                // GetUploadFilePath above.
                msStock = AssetBll.getCheckFileData(RealWaitCheckPath, stockRecId, typeConfig);
            }

            List<MsModifyAst> lstaddStocks = new List<MsModifyAst>();
            if (!string.IsNullOrEmpty(NewEditName))
            {
                lstaddStocks = AssetBll.getEditFileData(RealWaitEditPath);
            }

            rst = assetProcessor.DealStockInfo(stockRecId, msStock, lstaddStocks);

            msStock = null;
            lstaddStocks = null;

            return rst;
        }

        /// <summary>
        /// 根据批次明细get批次下的资产列表
        /// </summary>
        /// <param name="msBthAst"></param>
        /// <param name="stockId"></param>
        /// <returns></returns>
        public List<MsBatchAsset> GetStockInfo(MsBatchAsset msBthAst, string stockId)
        {
            return assetProcessor.GetStockInfo(msBthAst, stockId);
        }

        /// <summary>
        /// 账外资产excel导出
        /// </summary>
        /// <param name="sb"></param>
        /// <param name="bt"></param>
        /// <param name="stockId"></param>
        public void OutAstsExcel(ref System.Text.StringBuilder sb, MsBatchAsset msBthAst, string stockId)
        {
            // Overload that exports one batch's assets; sb is again passed by ref so the processor
            // may append to it or replace it.
            assetProcessor.OutAstsExcel(ref sb, msBthAst, stockId);
        }

        /// <summary>
        /// 判断一个批次下的一个资产是否修改字段
        /// </summary>
        /// <param name="batId"></param>
        /// <param name="assetId"></param>
        public bool GetBatTypeDesc(string batId, string assetId)
        {
            return assetProcessor.GetBatTypeDesc(batId, assetId);
        }
        /// <summary>
        /// 判断一个批次下的一个资产是否修改字段
        /// </summary>
        /// <param name="batId"></param>
        /// <param name="assetId"></param>
        public bool GetBatTypeAdd(string batId, string assetId)
        {
            return assetProcessor.GetBatTypeAdd(batId, assetId);
        }

        public string GetExcelClause()
        {
            return assetProcessor.GetExcelClause();
        }
        /// <summary>
        /// 账外资产盘点（客户端）
        /// </summary>
        /// <param name="stockRecId"></param>
        /// <param name="msStock"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        public List<string> DealStockInfoWeb(string stockRecId, MsStock msStock, string userId)
        {
            // The processor's list is returned as is; stockRecId, the stock record and userId are
            // passed through without checks.
            return assetProcessor.DealStockInfoWeb(stockRecId, msStock, userId);
        }

        #endregion

        #region 账内账外资产盘点
        /// <summary>
        /// 账内账外资产盘点债
        /// </summary>
        /// <returns></returns>
        public bool UpdNewStockAllAssets()
        {
            return assetProcessor.UpdNewStockAllAssets();
        }
        #endregion

        public bool deleteStockBatch(string batchId)
        {
            // Forwards to the processor's deleteStockByRecID, passing the argument named batchId
            // as the record id.
            return assetProcessor.deleteStockByRecID(batchId);
        }

        #region 联批次导入
        public bool delStockBatchInUnion(string stockRecId, string unionBatchId)
        {
            return assetProcessor.delStockBatchInUnion(stockRecId, unionBatchId);
        }

        /// <summary>
        /// 删除联批次
        /// </summary>
        /// <param name="unionBatchIds"></param>
        /// <returns></returns>
        public bool delStockUnionBatch(string unionBatchIds)
        {
            return assetProcessor.delStockUnionBatch(unionBatchIds);
        }
        #endregion

        #region  导出修改
        /// <summary>
        /// 不同批次资产相同更新为批次列表上第一批次，账外资产导出，将联批次分解为出基础信息导出
        /// </summary>
        /// <param name="sb"></param>
        /// <param name="bt"></param>
        /// <param name="stockId"></param>
        public void OutAstsExcelForUnit(ref System.Text.StringBuilder sb, MsQuery assetQuery, string whereStr)
        {

            // whereStr and the query go to the processor as given; this layer does not validate
            // them.
            assetProcessor.OutAstsExcelForUnit(ref sb, assetQuery, whereStr);
        }
        #endregion

        /// <summary>
        /// 校验资产是否已经存在其它盘点批次中
        /// </summary>
        /// <param name="batchIds">盘点批次ids</param>
        /// <returns></returns>
        public string CheckStockBatchState(string BatchIds)
        {
            return assetProcessor.CheckStockBatchState(BatchIds);
        }

        /// <summary>
        /// 账外资产冻结与取消
        /// </summary>
        /// <param name="assetIds"></param>
        /// <param name="isFrozen"></param>
        /// <returns></returns>
        public MsResult FrozenAssetForStock(string assetIds, bool isFrozen)
        {
            return assetProcessor.FrozenAssetForStock(assetIds, isFrozen);
        }

        /// <summary>
        /// 更新账外盘点审核字段
        /// </summary>
        /// <param name="stockRecId"></param>
        /// <returns></returns>
        public MsResult UpdateAuditStatus(string batchId, string workFlowId)
        {
            return assetProcessor.UpdateAuditStatus(batchId, workFlowId);
        }
        /// <summary>
        /// 删除账外盘点
        /// </summary>
        /// <param name="recId"></param>
        /// <returns></returns>
        public MsResult DeleteFlowByStockId(string recId)
        {
            return assetProcessor.DeleteFlowByStockId(recId);
        }

        public System.Data.DataTable QueryDownFiled(string tableName, string showFiled, string orderFiled)
        {

            // The table, display-field and order-field names are passed to the processor
            // unchanged.
            return assetProcessor.QueryDownFiled(tableName, showFiled, orderFiled);
        }

        public List<MsAssetDict> QueryDownFiledMs(string tableName, string showFiled, string orderFiled)
        {

            return assetProcessor.QueryDownFiledMs(tableName, showFiled,orderFiled);
        }

        /// <summary>
        /// 获取账外资产列表
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public DataTable GetStockAstForDownLoad(List<MsAssetDict> lstDict, MsQuery msquery)
        {
            return assetProcessor.GetStockAstForDownLoad(lstDict, msquery);
        }

        /// <summary>
        /// 获取账外批次列表
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public List<MsStock> GetStockList(MsQuery msQuery)
        {
            return assetProcessor.GetStockList(msQuery);
        }
        /// <summary>
        /// 查询账外批次列表的SQL语句
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public string GetStockListSQL(MsQuery msQuery)
        {
            return assetProcessor.GetStockListSQL(msQuery);
        }
        /// <summary>
        /// 根据条件查询账外资产列表的SQL语句
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public string GetStockAstListSQL(MsQuery msQuery)
        {
            return assetProcessor.GetStockAstListSQL(msQuery);
        }

        /// <summary>
        /// 获取资产合计值
        /// </summary>
        /// <param name="mlQuery"></param>
        /// <returns></returns>
        public string[] GetStockAstSumCount(MsQuery msQuery)
        {
            return assetProcessor.GetStockAstSumCount(msQuery);
        }
        /// <summary>
        /// 取得资产的合计值
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public DataTable GetStockAstSumCountT(MsQuery msQuery)
        {
            return assetProcessor.GetStockAstSumCountT(msQuery);
        }

        /// <summary>
        /// 根据批次ID消除账外资产
        /// </summary>
        /// <param name="batchId"></param>
        /// <param name="assetIds"></param>
        /// <returns></returns>
        public MsResult DoHandStock(string batchId, string assetIds)
        {
            MsResult rst = new MsResult();
            // Both ids are required; if either is missing, "-999" is returned before the processor
            // is called.
            if (string.IsNullOrEmpty(batchId) || string.IsNullOrEmpty(assetIds))
            {
                rst.resultNum = "-999";
                rst.resultMsg = "操作失败:缺少必要参数!";
                return rst;
            }
            rst = assetProcessor.DoHandStock(batchId, assetIds);
            return rst;
        }

        #region  账外资产关联导出

        /// <summary>
        /// 根据批次ID删除账外资产
        /// </summary>
        /// <param name="batid"></param>
        /// <returns></returns>
        public MsResult deleteStockByBatchId(string batchId)
        {
            return assetProcessor.deleteStockByBatchId(batchId);
        }

        /// <summary>
        /// 账外批次导出，返回一个数据集合
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public DataSet GetStockAstForDownload(MsQuery msQuery)
        {
            return assetProcessor.GetStockAstForDownload(msQuery);
        }

        /// <summary>
        /// This overload takes an MsStock that is already built instead of uploaded file names, and
        /// forwards it with userId unchanged.
        /// </summary>
        public MsResult DealStockInfo(string stockId, MsStock msStock, string userId)
        {
            return assetProcessor.DealStockInfo(stockId, msStock, userId);
        }

        /// <summary>
        ///盘点处理中，检查是否在已存在资产批次，或临时的资产编号唯一
        /// </summary>
        /// <returns></returns>
        public string checkAssectCode(string batchId, string selId)
        {
            return assetProcessor.checkAssectCode(batchId, selId);
        }

        #endregion
        #region  账外权限修改
        /// <summary>
        /// 获取账外的合计值和资产数量合计值
        /// </summary>
        /// <param name="baseSql"></param>
        /// <returns></returns>
        public DataSet GetGirdSumAndCount(string baseSql)
        {
            // baseSql is handed to the processor exactly as received; any summing or counting
            // happens there.
            return assetProcessor.GetGirdSumAndCount(baseSql);
        }
        #endregion
    }
}
