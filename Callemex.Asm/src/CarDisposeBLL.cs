/*
 * Delegates vehicle-disposal operations (list, fetch by id, add, update, delete and completion) to
 * an ICarDispose implementation that Factory.CreateObject loads by assembly and type name in the
 * constructor. Every public method is a one-line pass-through except SaveCarDispose, which picks
 * insert or update by looking at the record id. All calls depend on the component created at
 * construction and stop working once Release clears it.
 */
using System.Data;

using Callemex.Utils;
using Callemex.Asm.Message;
using Callemex.Message;

namespace Callemex.Asm
{
    /// <summary>
    /// 车辆处理信息业务处理
    /// </summary>
    public class CarDisposeBLL : BaseBLL
    {
        #region 字段＆构造＆析构
        /// <summary>
        /// Assigned only in the constructor and cleared by Release; every public method
        /// dereferences it, so calls made after Release throw a NullReferenceException.
        /// </summary>
        private ICarDispose assetProcessor   ;							//工厂方法的生成对象


        /// <summary>
        /// 构造函数
        /// </summary>
        public CarDisposeBLL()
        {
            //调用工厂方法创建组件对象
            string assemblyPath = "Callemex.Asm.dll";
            string accStr = "Callemex.Asm.CarDispose";
            // The component is loaded from the named assembly and type at runtime and cast to
            // ICarDispose, so a type that does not implement that interface fails here with an
            // InvalidCastException.
            assetProcessor = (ICarDispose)Factory.CreateObject(assemblyPath, accStr, ImportComponentType.DotNetDll, null);

        }

        /// <summary>
        /// 释放资源
        /// </summary>
        public void Release()
        {
            // Nulls the component reference; nothing is disposed, and no further business calls
            // may be made on this instance.
            assetProcessor = null;
        }

        #endregion

        /// <summary>
        /// 保存车辆处理信息，包括车辆处理信息的新增和更新
        /// </summary>
        /// <param name="msDispose">车辆处理模块实体类</param>
        /// <returns></returns>
        public MsResult SaveCarDispose(MsCarDispose msDispose)
        {
            // Only an exact empty string counts as a new record and goes to SaveCarDispose. A null
            // str10 is not equal to "" and is sent to UpDateCarDispose.
            if (msDispose.str10 == "") //车辆处理ID==""  新增
            {
                return assetProcessor.SaveCarDispose(msDispose);
            }
            else
            {
                return assetProcessor.UpDateCarDispose(msDispose);
            }
        }


        /// <summary>
        /// 查询车辆处理信息
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public DataSet GetCarDisposeData(MsQuery msQuery)
        {
            return assetProcessor.GetCarDisposeData(msQuery);
        }

        /// <summary>
        /// 根据ID查询车辆处理信息
        /// </summary>
        /// <param name="str10">标示ID</param>
        /// <returns>查询ID的车辆处理实体类</returns>
        public MsCarDispose GetCarDisposeByID(string str10)
        {
            return assetProcessor.GetCarDisposeByID(str10);
        }

        /// <summary>
        /// 更新车辆处理信息
        /// </summary>
        /// <param name="msDispose">车辆处理实体类</param>
        public MsResult UpDateCarDispose(MsCarDispose msDispose)
        {
            return assetProcessor.UpDateCarDispose(msDispose);
        }

        /// <summary>
        /// 保存车辆处理信息
        /// </summary>
        /// <param name="msDispose">车辆处理实体类</param>
        public MsResult AddCarDispose(MsCarDispose msDispose)
        {
            return assetProcessor.AddCarDispose(msDispose);
        }


        /// <summary>
        /// 删除Id相匹配的车辆处理信息记录
        /// </summary>
        /// <returns>删除结果集</returns>
        public MsResult DeleteDisposeById(string njIds)
        {
            return assetProcessor.DeleteDisposeById(njIds);
        }

        /// <summary>
        /// 完结车辆处理信息
        /// </summary>
        /// <param name="disposeID"></param>
        /// <returns></returns>
        public MsResult CarDisposeEnd(string disposeID)
        {
            return assetProcessor.CarDisposeEnd(disposeID);  
        }
    }
}
