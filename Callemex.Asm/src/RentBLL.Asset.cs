/*
 * Wraps an IRent processor that the constructor creates through Factory from an assembly and class
 * name, and forwards rent (borrowing) and rent-detail operations to it. Some methods first check
 * their input: a null message or an empty id returns a "-999" failure result without calling the
 * processor. The two rent list queries add display names for the renting user and department to
 * each record the processor returns. Release clears the processor, so any later call that passes
 * its input check fails on a null reference.
 */
using System.Collections.Generic;
using Callemex.Utils;
using Callemex.Interface;
using Callemex.Message;
using Callemex.Asm.Message;
using System.Data;

namespace Callemex.Asm
{
    public class RentBLL : BaseBLL
    {
        /// <summary>
        /// 资产处理接口
        /// </summary>
        private IRent assetProcessor;

        public RentBLL()
        {
            string dllName = "Callemex.Asm.dll";
            string className = "Callemex.Asm.Rent";
            // The "as" cast yields null instead of throwing when the created object does not
            // implement IRent, and the methods below use the field without checking for null.
            assetProcessor = Factory.CreateObject(dllName, className, ImportComponentType.DotNetDll, null) as IRent;
        }

        /// <summary>
        /// 释放资产处理对象
        /// </summary>
        public void Release()
        {
            // After this, a new RentBLL must be built before any call that reaches the processor.
            assetProcessor = null;
        }

        #region 借用

        /// <summary>
        /// 借用
        /// </summary>
        /// <param name="msRent">借用信息</param>
        /// <returns>借用保存结果</returns>
        public MsResult SaveRentInfo(MsRent msRent)
        {
            MsResult msResult = new MsResult();
            // A null message returns resultNum "-999" with an error text, and the processor is
            // never called.
            if (null == msRent)
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败:缺少必要参数!";
                return msResult;
            }
            msResult = assetProcessor.SaveRentInfo(msRent);
            return msResult;
        }

        /// <summary>
        /// 借用查询
        /// </summary>
        public List<MsRent> GetRentInfoList(MsQuery msQuery)
        {
            // A null or empty list from the processor is returned unchanged.
            List<MsRent> rentInfoList = assetProcessor.GetRentInfoList(msQuery);

            //显示前台需处理的列
            if (rentInfoList != null && rentInfoList.Count > 0)
            {
                int len = rentInfoList.Count;
                MsRent rentInfo;
                // Records are changed in place, so the caller gets the processor's own list with
                // rentUserName and rentDeptName filled from rentUserId and rentDeptID through the
                // USER and DEPT lookups.
                for (int i = 0; i < len; i++)
                {
                    rentInfo = rentInfoList[i];

                    //借用人
                    rentInfo.rentUserName = SysCommonInterface.GetNameStrByIdStr(rentInfo.rentUserId, NameType.USER, "");

                    //借用部门
                    rentInfo.rentDeptName = SysCommonInterface.GetNameStrByIdStr(rentInfo.rentDeptID, NameType.DEPT, "");
                }
            }

            return rentInfoList;
        }

        /// <summary>
        /// 借用查询
        /// </summary>
        public List<MsRent> GetRentInfo(MsQuery msQuery)
        {
            // Uses the same name-filling loop as GetRentInfoList, applied to the list from the
            // processor's GetRentInfo.
            List<MsRent> rentInfoList = assetProcessor.GetRentInfo(msQuery);

            //显示前台需处理的列
            if (rentInfoList != null && rentInfoList.Count > 0)
            {
                int len = rentInfoList.Count;
                MsRent rentInfo;
                for (int i = 0; i < len; i++)
                {
                    rentInfo = rentInfoList[i];

                    //借用人
                    rentInfo.rentUserName = SysCommonInterface.GetNameStrByIdStr(rentInfo.rentUserId, NameType.USER, "");

                    //借用部门
                    rentInfo.rentDeptName = SysCommonInterface.GetNameStrByIdStr(rentInfo.rentDeptID, NameType.DEPT, "");
                }
            }
            return rentInfoList;
        }


        /// <summary>
        /// 返回借用资产ID
        /// </summary>
        /// <param name="rentRecId">借用记录ID</param>
        public string GetRentAstIds(string rentRecId)
        {
            string result = "";
            // A null or empty id returns "" without calling the processor.
            if (string.IsNullOrEmpty(rentRecId)) return result;

            result = assetProcessor.GetRentAssetIds(rentRecId);
            return result;
        }

        /// <summary>
        /// 更新借用状态
        /// </summary>
        public MsResult UpdateAuditStatus(string rentRecId, string workFlowId)
        {
            // The ids are passed through unchecked, so validation is left to the processor.
            return assetProcessor.UpdateAuditStatus(rentRecId, workFlowId);
        }

        /// <summary>
        /// 按借用单ID查询借用单详细信息
        /// </summary>
        /// <param name="rentid">借用单ID</param>
        /// <returns>借用详细列表</returns>
        public System.Data.DataTable GetRentStatus(string rentid)
        {
            return assetProcessor.GetRentStatus(rentid);
        }

        /// <summary>
        /// 借用确认
        /// </summary>
        /// <param name="rentid">被确认的借用ID</param>
        /// <returns>确认结果</returns>
        public List<string> ConfirmRent(string rentid)
        {
            // Unlike DeleteRentDetail, this has no empty-id check here.
            return assetProcessor.ConfirmRent(rentid);
        }

        /// <summary>
        /// 借用删除
        /// </summary>
        /// <param name="rentid">被删除的借用ID</param>
        /// <returns>删除结果</returns>
        public List<string> DeleteById(string rentid)
        {
            return assetProcessor.DeleteById(rentid);
        }

        #endregion
        #region 借用详细

        /// <summary>
        /// 保存借用详细
        /// </summary>
        /// <param name="MsRentMessage">借用详细信息</param>
        /// <returns>借用详细保存结果</returns>
        public List<string> SaveRentDetailInfo(MsRentMessage MsRentMessage)
        {
            // On a null message, the failure list holds the code "-999" at index 0 and the message
            // at index 1.
            List<string> resultList = new List<string>();
            if (null == MsRentMessage)
            {
                resultList.Add("-999");
                resultList.Add("保存操作失败:缺少必要参数!");
                return resultList;
            }
            resultList = assetProcessor.SaveRentDetailInfo(MsRentMessage);
            return resultList;
        }

        /// <summary>
        /// 按借用单详细查询
        /// </summary>
        public MsRentMessage GetRentDetailInfoList(MsQuery msQuery)
        {
            // The processor's result is returned as is, with no user or department names added.
            return assetProcessor.GetRentDetailInfoList(msQuery);
        }
        /// <summary>
        /// 按借用单ID(含详细)查询
        /// </summary>
        public List<MsRentMessage> GetRentInfoList1(MsQuery msQuery)
        {
            // Returns rent records with their details straight from the processor, without name
            // filling.
            return assetProcessor.GetRentInfoList1(msQuery);
        }

        /// <summary>
        /// 删除借用单详细
        /// </summary>
        /// <param name="RentDetailId">借用单详细ID</param>
        /// <returns>删除结果</returns>
        public List<string> DeleteRentDetail(string RentDetailId)
        {
            List<string> resultList = new List<string>();
            // A null or empty detail id returns the same two-element "-999" list shape as
            // SaveRentDetailInfo, and nothing is deleted.
            if (string.IsNullOrEmpty(RentDetailId))
            {
                resultList.Add("-999");
                resultList.Add("删除失败,缺少必要参数!");
                return resultList;
            }

            resultList = assetProcessor.DeleteRentDetail(RentDetailId);
            return resultList;
        }
        #endregion
    }
}
