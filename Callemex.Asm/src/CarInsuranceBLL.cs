/*
 * Forwards vehicle or asset insurance operations (lookup, query, save, delete, finish) to an
 * ICarInsurance object loaded from Callemex.Asm.dll under the class name
 * Callemex.Asm.CarInsurance. Only SaveCarInsurance adds logic of its own: it chooses between
 * update and insert. After Release, every call throws NullReferenceException.
 */
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Data;

using Callemex.Utils;
using Callemex.Message;
using Callemex.Asm.Message;

namespace Callemex.Asm
{
    /// <summary>
    /// 功能摘要：
    ///     1.车辆/资产保险信息的查询、保存、删除与完成保险；
    /// </summary>
    public class CarInsuranceBLL : BaseBLL
    {
        #region 私有字段

        private ICarInsurance assetProcessor;

        #endregion

        #region 构造函数

        /// <summary>
        /// 负责动态连接dll并创建接口
        /// </summary>
        public CarInsuranceBLL()
        {
            //本dll的名称
            string dllName = "Callemex.Asm.dll";
            //连接本dll后需要调用的class的名称
            string nameSpace = "Callemex.Asm.CarInsurance";

            // Throws InvalidCastException if the loaded object does not implement ICarInsurance.
            this.assetProcessor = (ICarInsurance)Factory.CreateObject(dllName, nameSpace);
        }

        #endregion

        /// <summary>
        /// 释放BLL组件资源
        /// </summary>
        public void Release()
        {
            // Drops the processor reference; nothing else is released.
            this.assetProcessor = null;
        }

        #region 是否保存或删除信息

        /// <summary>
        /// 某车辆或资产的保险信息
        /// </summary>
        /// <param name="str10">保险ID</param>
        /// <returns>保险信息</returns>
        public MsCarInsurance GetCarInsuranceByID(string str10)
        {
            // str10 is the insurance ID; it is passed on without a check.
            return this.assetProcessor.GetCarInsuranceByID(str10);
        }

        /// <summary>
        /// 保存车辆/资产保险信息
        /// </summary>
        /// <param name="ms">保险信息</param>
        /// <returns>返回ID</returns>
        public MsResult SaveCarInsurance(MsCarInsurance ms)
        {
            // str10 decides the path: any value other than exactly "" goes to UpCarInsurance,
            // including null, and "" goes to AddCarInsurance. A null ms throws
            // NullReferenceException here, and nothing catches it.
            if (ms.str10 != "")
            {
                //修改
                return this.assetProcessor.UpCarInsurance(ms);
            }
            else
            {
                //新增
                return this.assetProcessor.AddCarInsurance(ms);
            }
        }

        /// <summary>
        /// 查询车辆/资产保险数据集
        /// </summary>
        /// <returns>返回一个数据集对象</returns>
        public DataSet GetCarInsurance(MsQuery msQuery)
        {
            // Forwards to GetCarInsuranceData; the filtering held in msQuery is applied by
            // processor.
            return this.assetProcessor.GetCarInsuranceData(msQuery);
        }

        /// <summary>
        /// 删除资产保险信息
        /// </summary>
        /// <param name="bxIds">保险Id</param>
        /// <returns></returns>
        public MsResult DeleteInsuranceById(string bxIds)
        {
            // Several IDs travel as one string; processor splits and deletes them.
            return this.assetProcessor.DeleteInsuranceById(bxIds);
        }

        /// <summary>
        /// 完成保险信息
        /// </summary>
        /// <param name="bxId">保险Id</param>
        /// <returns></returns>
        public MsResult FinishInsurance(string bxId)
        {
            // Marks a single insurance record finished; bxId is not checked here.
            return this.assetProcessor.FinishInsurance(bxId);
        }

        #endregion

    }
}
