/*
 * Wraps an IFinance object created by Factory and writes two HTML tables for Excel export. Most
 * methods pass straight through to that object. OutAstsExcel and OutCompareExcel query it for a
 * DataSet and append one table row per record to the caller's StringBuilder. Both write from
 * <body> through the closing </html>, so the caller must already have written the opening <html>
 * and head. OutCompareExcel sets asset columns beside finance columns and marks original-value and
 * quantity cells that differ.
 */
using System.Data;
using System.Net;
using Callemex.Utils;
using System.Collections.Generic;
using Callemex.Message;
using System.Text;
using DevExpress.Web.ASPxGridView;
using Callemex.Asm.Message;

namespace Callemex.Asm
{
    public class FinanceBLL : BaseBLL
    {
        IFinance finaProcessor;

        public FinanceBLL()
        {
            string assemblyPath = "Callemex.Asm.dll";
            string typeName = "Callemex.Asm.Finance";
            // Factory builds the processor from the assembly file name and the type name; the cast
            // throws if that type does not implement IFinance.
            finaProcessor = (IFinance)Factory.CreateObject(assemblyPath, typeName, ImportComponentType.DotNetDll, null);
        }
    
        #region 释放资源
        public void Release()
        {
            // After Release, every call that uses finaProcessor throws NullReferenceException.
            finaProcessor = null;
        }
        #endregion

        public DataSet GetOutputAstList(MsQuery msQuery)
        {
            return finaProcessor.GetOutputAstList(msQuery);

        }
        /// <summary>
        /// Writes the header, then one row per record of the first table from GetOutputAstList,
        /// reading assetCode, assetName, configPrjType, assetType, assetOriWorth, insDt and
        /// useDeptName; a missing column makes the indexer throw.
        /// </summary>
        public void OutAstsExcel(ref StringBuilder sb,MsQuery msQuery)
        {

            sb.Append("<body link=blue vlink=purple>");
            // The table is fixed at 780pt wide with table-layout:fixed, and x:str asks Excel to
            // read the cell values as text.
            sb.Append(" <table x:str border=0 cellpadding=0 cellspacing=0 width=780 style='border-collapse:collapse;table-layout:fixed;width:780pt'>\n");
            //列名
            sb.Append("<tr height=19 style='height:14.25pt'>");
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>资产标签号</td>");
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>资产说明</td>");
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>资产类型</td>");
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>资产类别</td>");
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>资产成本</td>");
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>启用日期</td>");
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>使用部门</td>");
            sb.Append("</tr>\n");
        
            // The query runs after the header is written, so if it throws the header is already in
            // sb.
            DataSet ds = GetOutputAstList(msQuery);
            // With no table in the DataSet, or an empty table, only the header row is written.
            if (ds.Tables.Count > 0)
            {
                DataTable dt = ds.Tables[0];
                int rowCount = dt.Rows.Count;
                DataRow dr;

                for (int i = 0; i < rowCount; i++)
                {
                    dr = dt.Rows[i];

                    sb.Append("<tr height=19 style='height:14.25pt'>");
                    // Each value is HTML-encoded, so text such as A&B or <x> shows literally
                    // instead of breaking the markup; DBNull becomes an empty cell through
                    // ToString.
                    sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + WebUtility.HtmlEncode(dr["assetCode"].ToString()) + "</td>");
                    sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + WebUtility.HtmlEncode(dr["assetName"].ToString()) + "</td>");
                    sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + WebUtility.HtmlEncode(dr["configPrjType"].ToString()) + "</td>");
                    sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + WebUtility.HtmlEncode(dr["assetType"].ToString()) + "</td>");
                    sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + WebUtility.HtmlEncode(dr["assetOriWorth"].ToString()) + "</td>");
                    sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + WebUtility.HtmlEncode(dr["insDt"].ToString()) + "</td>");
                    sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + WebUtility.HtmlEncode(dr["useDeptName"].ToString()) + "</td>");
                    sb.Append("</tr>\n");
                }
            }
            sb.Append("</table>");
            sb.Append("</body>");
            sb.Append("</html>\n");
            ds = null;
           
            
          
        }
        /// <summary>
        /// 批次名下拉框
        /// </summary>
        public List<DictLib> GetBatchDicts()
        {
            
            return finaProcessor.GetBatchDicts();
        }
        /// <summary>
        /// 批次框图关闭后,需要重新查询批次信息
        /// </summary>
        public List<MsFinBatch> GetBatchInfo(MsQuery msQuery)
        {
            return finaProcessor.GetBatchInfo(msQuery);
        }
        public DataSet GetCompareAstsList(MsQuery msQuery)
        {
            return finaProcessor.GetCompareAstsList(msQuery);

        }
        public MsResult SaveInputData(DataTable datatable, string HDDept)
        {
            return finaProcessor.SaveInputData(datatable, HDDept);
        }
        /// <summary>
        /// Writes a two-level header, then per record seven asset columns followed by six finance
        /// columns read from the ip-prefixed fields of the same row.
        /// </summary>
        public void OutCompareExcel(ref StringBuilder sb, MsQuery msQuery)
        {

            sb.Append("<body link=blue vlink=purple>");
            sb.Append(" <table x:str border=0 cellpadding=0 cellspacing=0 width=780 style='border-collapse:collapse;table-layout:fixed;width:780pt'>\n");
            //列名
            sb.Append("<tr height=19 style='height:14.25pt'>");
            // The colspans 7 and 6 must match the seven and six column headers below; adding a
            // column means changing both.
            sb.Append(" <td class=xl26 style='border: 0.5pt solid;background-color: #FFFFBB' colspan='7' align='left'>资产数据</td>");
            sb.Append(" <td class=xl26 style='border: 0.5pt solid;background-color: #C8F9F2' colspan='6' align='left'>财务资产数据</td>");
            sb.Append("</tr>\n");
            sb.Append("<tr height=19 style='height:14.25pt'>");
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>资产编号</td>");
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>资产核对编号</td>");
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>资产名称</td>");
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>资产分类</td>");
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>使用部门</td>");
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>原值</td>");
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>数量</td>");
            

            // xl32 marks the first finance column here and in each data row.
            sb.Append(" <td class=xl32 style='border: 0.5pt solid'>资产核对编号</td>");
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>资产名称</td>");
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>资产分类</td>");
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>使用部门</td>");
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>原值</td>");
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>数量</td>");
            sb.Append("</tr>\n");

            DataSet ds = GetCompareAstsList(msQuery);
            if (ds.Tables.Count > 0)
            {
                DataTable dt = ds.Tables[0];
                int rowCount = dt.Rows.Count;
                DataRow dr;
                string assetOriWorth = string.Empty;
                string ipAssetOriWorth = string.Empty;
                string assetShuLiang = string.Empty;
                string ipassetShuLiang = string.Empty;
                string xl = "xl25";
                string oriStyle = "";
                string shuliangStyle = "";

                bool begin = false;
                for (int i = 0; i < rowCount; i++)
                {
                    begin = false;
                    dr = dt.Rows[i];

                    // begin is true only when the row has both an asset code and a finance check
                    // code; only such rows get differences marked.
                    if (!string.IsNullOrEmpty(dr["assetCode"].ToString()) && !string.IsNullOrEmpty(dr["ipassetCheckCode"].ToString()))
                        begin = true;

                    // The styles are reset on every row so that one row's mismatch does not carry
                    // over to the next.
                    oriStyle = "xl25"; xl = "xl25";
                    assetOriWorth = dr["assetOriWorth"].ToString();
                    ipAssetOriWorth = dr["ipAssetOriWorth"].ToString();
                    // Values are compared as text, so 100 and 100.00 count as different, and a row
                    // missing either side is never marked.
                    if (begin && assetOriWorth != ipAssetOriWorth)
                        oriStyle = "xl33";

                    shuliangStyle = "xl25";
                    assetShuLiang = dr["ShuLiang"].ToString();
                    ipassetShuLiang = dr["ipShuLiang"].ToString();
                    // Quantity is compared the same way: ShuLiang 2 against ipShuLiang 3 on a
                    // matched row styles both quantity cells xl33.
                    if (begin && assetShuLiang != ipassetShuLiang)
                        shuliangStyle = "xl33";
                    

                    sb.Append("<tr height=19 style='height:14.25pt'>");
                   
                    sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + WebUtility.HtmlEncode(dr["assetCode"].ToString()) + "</td>");
                    sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + WebUtility.HtmlEncode(dr["assetCheckCode"].ToString()) + "</td>");
                    sb.Append(" <td class=" + xl + " style='border: 0.5pt solid'>" + WebUtility.HtmlEncode(dr["assetName"].ToString()) + "</td>");
                    sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + WebUtility.HtmlEncode(dr["assetCategoryName"].ToString()) + "</td>");
                    sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + WebUtility.HtmlEncode(dr["ShiYongBuMen"].ToString()) + "</td>");
                    // oriStyle is used for both original-value cells, so a mismatch highlights the
                    // asset side and the finance side together.
                    sb.Append(" <td class=" + oriStyle + " style='border: 0.5pt solid'>" + WebUtility.HtmlEncode(dr["assetOriWorth"].ToString()) + "</td>");
                    sb.Append(" <td class=" + shuliangStyle + " style='border: 0.5pt solid'>" + WebUtility.HtmlEncode(dr["ShuLiang"].ToString()) + "</td>");

                    sb.Append(" <td class=xl32 style='border: 0.5pt solid'>" + WebUtility.HtmlEncode(dr["ipassetCheckCode"].ToString()) + "</td>");
                    sb.Append(" <td class=" + xl + " style='border: 0.5pt solid'>" + WebUtility.HtmlEncode(dr["ipassetName"].ToString()) + "</td>");
                    sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + WebUtility.HtmlEncode(dr["ipassetCategoryName"].ToString()) + "</td>");
                    sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + WebUtility.HtmlEncode(dr["ipShiYongBuMen"].ToString()) + "</td>");
                    sb.Append(" <td class=" + oriStyle + " style='border: 0.5pt solid'>" + WebUtility.HtmlEncode(dr["ipassetOriWorth"].ToString()) + "</td>");
                    sb.Append(" <td class=" + shuliangStyle + " style='border: 0.5pt solid'>" + WebUtility.HtmlEncode(dr["ipShuLiang"].ToString()) + "</td>");
                }
            }
            sb.Append("</table>");
            sb.Append("</body>");
            sb.Append("</html>\n");
            ds = null;
        }

        #region 批次信息
        //更新批次信息
        public MsResult updateFinanceBatch(MsFinBatch msFinance)
        {
            // The batch methods pass their arguments through unchanged and return the processor's
            // MsResult.
            return finaProcessor.updateFinanceBatch(msFinance);
        }
        //删除批次条目
        public MsResult delFinanceBatch(string checkBatchIds)
        {
            return finaProcessor.delFinanceBatch(checkBatchIds);
        }
        //修改批次抬头
        public MsResult updateFinanceBatchInfo(MsFinBatch msFinance)
        {
            return finaProcessor.updateFinanceBatchInfo(msFinance);
        }
        #endregion

        //判断财务盘点批次状态，根据批次状态，来确定数据是否能编辑
        public string CheckFinCheckState(string checkBatchIds)
        {
            // The state comes back from the processor as a string; this class does not interpret
            // it.
            return finaProcessor.CheckFinCheckState(checkBatchIds);
        }               
    }
}
