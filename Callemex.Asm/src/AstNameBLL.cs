/*
 * Passes each asset-name operation through to an IAstName implementation that Factory creates at
 * runtime from an assembly name and a type name. Each public method creates a new instance, calls
 * the method of the same name with its argument, drops the reference and returns the result
 * unchanged. No instance is kept or shared between calls.
 */
using Callemex.Utils;
using Callemex.Message;
using System.Data;
using Callemex.Asm;
using Callemex.Asm.Message;

namespace Callemex.Asm
{
    public class AstNameBLL : BaseBLL
    {

        /// <summary>
        /// The explicit cast throws InvalidCastException if the created object does not implement
        /// IAstName.
        /// </summary>
        private IAstName GetBllObj()
        {
            return (IAstName)Factory.CreateObject("Callemex.Asm.dll", "Callemex.Asm.AstName", ImportComponentType.DotNetDll, null);
        }

        /// <summary>
        /// 从数据库中读取资产种类的数据
        /// </summary>
        /// <param name="ms">资产种类</param>
        public MsAssetsName GetAstNameMessageDAL(MsAssetsName ms)
        {
            IAstName iDal = this.GetBllObj();
            // The caller gets whatever object the implementation returns, not necessarily the
            // instance passed in.
            ms = iDal.GetAstNameMessageDAL(ms);
            // Setting the local to null only releases the reference; nothing is disposed.
            iDal = null;
            return ms;
        }

        /// <summary>
        /// 添加资产种类
        /// </summary>
        /// <param name="ms">资产种类</param>
        public MsResult AddNewAstName(MsAssetsName ms)
        {
            IAstName idal = this.GetBllObj();
            MsResult result = idal.AddNewAstName(ms);
            idal = null;
            return result;
        }

        /// <summary>
        /// 获取指定的资产种类
        /// </summary>
        /// <param name="ms">资产种类</param>
        public DataSet GetConditionAstNameDAL(MsAssetsName ms)
        {
            IAstName iDal = this.GetBllObj();
            DataSet ds = iDal.GetConditionAstNameDAL(ms);
            iDal = null;
            return ds;
        }

        /// <summary>
        /// 删除资产种类
        /// </summary>
        /// <param name="ms">资产种类</param>
        public MsResult DeleteAstNameDAL(MsAssetsName ms)
        {
            IAstName ibllObj = this.GetBllObj();
            // No checking happens here; the result comes straight from the implementation.
            MsResult result = ibllObj.DeleteAstNameDAL(ms);
            ibllObj = null;
            return result;
        }

        /// <summary>
        /// 根据不同条件得到资产种类
        /// </summary>
        public DataSet GetCSAstNameDAL(MsAssetsName ms)
        {
            IAstName ibllObj = this.GetBllObj();
            DataSet ds = ibllObj.GetCSAstNameDAL(ms);
            ibllObj = null;
            return ds;
        }

        /// <summary>
        /// 读取资产种类表的指定对象
        /// </summary>
        public MsAssetsName GetAstNameObject(string AstNameId)
        {
            // The id is forwarded as given, with no validation at this layer.
            IAstName ibllObj = this.GetBllObj();
            MsAssetsName result = ibllObj.GetAstNameObject(AstNameId);
            ibllObj = null;
            return result;
        }
    }
}
