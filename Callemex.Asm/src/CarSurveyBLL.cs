/*
 * Thin business layer over an ICarSurvey processor that the constructor loads through
 * Factory.CreateObject. Reads, deletes and finish requests pass straight to that processor. The
 * only logic of its own is in SaveCarsurvey, which picks update or insert. Release clears the
 * processor, so any later call on the same instance throws NullReferenceException.
 */
using Callemex.Utils;
using Callemex.Asm.Message;
using Callemex.Message;
using System.Data.SqlClient;
using System.Data;
using Callemex.SysDictionary;

namespace Callemex.Asm
{
    public class CarSurveyBLL : BaseBLL
    {
        #region 属性区
        private ICarSurvey assetProcessor = null;
        #endregion
        #region 框架生成区，请不要修改此区任何代码。
        public CarSurveyBLL()
        {
            string dllName = "Callemex.Asm.dll";
            string className = "Callemex.Asm.CarSurvey";
            // An explicit cast, so an object that does not implement ICarSurvey throws
            // InvalidCastException here, while a null result is kept and fails only at the first
            // call.
            assetProcessor = (ICarSurvey)Factory.CreateObject(dllName, className, ImportComponentType.DotNetDll);
        }
        /// <summary>
        /// 释放对象
        /// </summary>
        public void Release()
        {
            assetProcessor = null;
        }
        /// <summary>
        /// 根据id取得record
        /// </summary>
        /// <param name="str10"></param>
        /// <returns></returns>
        public MsCarSurvey GetCarSurveyByID(string str10)
        {
            return assetProcessor.GetCarSurveyByID(str10);
        }

        /// <summary>
        /// 取得碳盘查数据
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public DataSet GetCarSurveyData(MsQuery msQuery)
        {
            return assetProcessor.GetCarSurveyData(msQuery);
        }

        /// <summary>
        /// 保存碳盘查信息
        /// </summary>
        /// <param name="ms"></param>
        /// <returns></returns>
        public MsResult SaveCarsurvey(MsCarSurvey ms)
        {
            // A filled str10 routes to UpCarSurvey and an empty or null one to AddCarSurvey; a
            // null ms throws NullReferenceException on this line before either is reached.
            if (!string.IsNullOrEmpty(ms.str10))
            {
                return assetProcessor.UpCarSurvey(ms);
            }
            else
            {
                return assetProcessor.AddCarSurvey(ms);
            }
        }

        /// <summary>
        /// 根据id删除record
        /// </summary>
        /// <param name="njIds"></param>
        /// <returns></returns>
        public MsResult DeleteSurveyById(string njIds)
        {
            return assetProcessor.DeleteSurveyById(njIds);
        }

        /// <summary>
        /// 完成盘查
        /// </summary>
        /// <param name="njId"></param>
        /// <returns></returns>
        public MsResult FinishSurvey(string njId)
        {
            return assetProcessor.FinishSurvey(njId);
        }
        #endregion
    }

}
