/*
 * Wraps an ICar processor that Factory creates from an assembly name and a class name, and passes
 * each car query, lookup, save and delete straight through to it. The processor is set only in the
 * constructor; after Release clears it, every other method fails with a NullReferenceException.
 */
using Callemex.Utils;
using Callemex.Message;
using System.Data;
using System.Web;
using Callemex.Asm.Message;

namespace Callemex.Asm
{
    public class CarBLL : BaseBLL
    {
        private ICar assetProcessor;
        /// <summary>
        /// 构造函数
        /// </summary>
        public CarBLL()
        {
            string file = "Callemex.Asm.dll";
            string className = "Callemex.Asm.Car";
            ImportComponentType type = ImportComponentType.DotNetDll;
            // Factory builds the object from the named assembly file and class; the cast throws if
            // the object it returns does not implement ICar.
            assetProcessor = (ICar)Factory.CreateObject(file, className, type, null);
        }
        /// <summary>
        /// 释放资源
        /// </summary>
        public void Release()
        {
            assetProcessor = null;
        }
        /// <summary>
        /// 查询车辆基础信息
        /// </summary>
        /// <param name="msQuery">查询条件实体</param>
        /// <returns>车辆基础信息集</returns>
        public DataSet GetCarData(MsQuery msQuery)
        {
            return assetProcessor.GetCarData(msQuery);
        }

        /// <summary>
        /// 根据显示车辆基础情形
        /// </summary>
        /// <param name="carstr10">ID</param>
        /// <returns>车辆基础信息集</returns>
        public MsCarBase GetCarBaseByID(string carstr10)
        {
            return assetProcessor.GetCarBaseByID(carstr10);
        }
        /// <summary>
        /// 保存车辆基础情形
        /// </summary>
        /// <param name="ms">车辆基础信息实体</param>
        /// <returns>保存结果</returns>
        public MsResult SaveCarBase(MsCarBase ms)
        {
            // A non-empty str10 marks an existing record, which is updated; "" marks a new record,
            // which is added. A null str10 is not equal to "", so it also takes the update path.
            if (ms.str10 != "")
            {
                return assetProcessor.UpCarByMessage(ms);
            }
            else
            {
                return assetProcessor.AddCarByMessage(ms);
            }
        }
        /// <summary>
        /// 删除车辆基础情形
        /// </summary>
        /// <param name="carIds">ID</param>
        /// <returns>删除结果</returns>
        public MsResult DeleteCarById(string carIds)
        {
            return assetProcessor.DeleteCarById(carIds);
        }

    }
}
