/*
 * A business-layer wrapper for addresses that obtains an address processor from a factory when
 * constructed and passes each request on to it. Most lookups by id check their input first and
 * return a default without calling the processor when the id is null or empty. The defaults are an
 * empty string, an empty list, null, or a failure MsResult with code -999. The only shared state
 * is the addrProcessor field, so calling Release before other methods makes any call that gets
 * past its guard throw NullReferenceException.
 */
using System.Data;
using System.Collections.Generic;
using Callemex.Utils;
using Callemex.Asm.Message;

namespace Callemex.Asm
{
    /// <summary>
    /// 地点处理 业务层描述
    /// </summary>
    public class DepAddrBLL : BaseBLL
    {
        /// <summary>
        /// Every public method except Release reads this field, and it is set only in the
        /// constructor.
        /// </summary>
        private IDepAddr addrProcessor;

        public DepAddrBLL()
        {
            //存储过程操作接口实现对象
            string dllPath = "Callemex.Asm.dll";
            string className = "Callemex.Asm.DepAddr";
            // The explicit cast throws InvalidCastException if the factory returns an object that
            // does not implement IDepAddr.
            addrProcessor = (IDepAddr)Factory.CreateObject(dllPath, className, Callemex.Utils.ImportComponentType.DotNetDll);
        }

        #region 释放资源

        /// <summary>
        /// 释放资源
        /// </summary>
        public void Release()
        {
            // After this, only calls that return early from their empty-input guards still
            // succeed.
            addrProcessor = null;
        }

        #endregion
        #region 加载梯子
        /// <summary>
        /// 加载楼梯
        /// </summary>
        public string GetStairAddrs()
        {
            return addrProcessor.GetStairAddrs();
        }
        #endregion

        #region 加载地点树

        /// <summary>
        /// 加载地点树 根据上级地点ID 获取下级地点列表
        /// </summary>
        /// <param name="upAddrId">父地点ID</param>
        public string GetSubAddrsXML(string upAddrId)
        {
            string result = "";
            // A null or empty parent id returns "" without calling the processor.
            if (string.IsNullOrEmpty(upAddrId))
                return result;

            result = addrProcessor.GetSubAddrsXML(upAddrId);

            return result;
        }

        #endregion
        #region 取地点树
        /// <summary>
        /// 根据查询条件取地点列表
        /// </summary>
        public List<MsDepAddress> GetSubAddrList(string upAddrId,string findName)
        {
            // The empty list is returned only when upAddrId is empty. Otherwise it is replaced by
            // whatever the processor returns, and findName is passed through unchecked.
            List<MsDepAddress> lst=new List<MsDepAddress>();

            if (string.IsNullOrEmpty(upAddrId))
                return lst;
            lst = addrProcessor.GetSubAddrList(upAddrId, findName);
            return lst;
        }
        #endregion
        #region 删除地点

        /// <summary>
        /// 删除地点 根据ID 删除地点信息
        /// </summary>
        public Callemex.Message.MsResult DeleteAddress(string addrId)
        {
            Callemex.Message.MsResult msResult = new Callemex.Message.MsResult();
            // A missing id yields a failure result instead of a processor call, so callers can
            // always read resultNum.
            if (string.IsNullOrEmpty(addrId))
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败:缺少必要参数!";
                return msResult;
            }

            msResult = addrProcessor.DeleteAddress(addrId);
            return msResult;
        }

        #endregion
        #region 取地点信息
        /// <summary>
        /// 取地点信息
        /// </summary>
        public MsDepAddress GetAddressObject(string addrId)
        {
            MsDepAddress msAddr=null;
            // Callers must handle a null result for a missing id, and also whatever the processor
            // returns for an unknown one.
            if (string.IsNullOrEmpty(addrId))
                return msAddr;
            msAddr = addrProcessor.GetAddressObject(addrId);

            return msAddr;
        }
        #endregion

        #region 加载地点
        /// <summary>
        /// 取得地点类型
        /// </summary>
        public List<Callemex.Message.DictLib> GetAllAddress(string filterAddrId, bool bAllowHeader, string headerText, string headerValue)
        {
            // filterAddrId is forwarded without a check, so the list contents depend entirely on
            // the processor.
            List<Callemex.Message.DictLib> lst = addrProcessor.GetAllAddress(filterAddrId);
            // The optional header is added after loading. For example, headerText "All" and
            // headerValue "0" give a list whose first entry is that header, followed by the loaded
            // items.
            if (bAllowHeader)
            {
                Callemex.Message.DictLib dictLib = new Callemex.Message.DictLib(headerText, headerValue);
                lst.Insert(0, dictLib);
            }
            return lst;
        }
        #endregion

        
        #region 保存地点
        /// <summary>
        /// 保存地点
        /// </summary>
        public Callemex.Message.MsResult SaveAddress(MsDepAddress msAddr)
        {
            Callemex.Message.MsResult msResult = new Callemex.Message.MsResult();
            // A null address is rejected with the same -999 result that DeleteAddress uses.
            if (null == msAddr)
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败:缺少必要参数!";
                return msResult;
            }

            msResult = addrProcessor.SaveAddress(msAddr);
            return msResult;
        }
        #endregion
        public string GetNodeLevelStruct(string nodeId)
        {
            string result = string.Empty;
            // An empty nodeId returns string.Empty without calling the processor.
            if (string.IsNullOrEmpty(nodeId))
                return result;

            result = addrProcessor.GetNodeLevelStruct(nodeId);

            return result;
        }

        /// <summary>
        /// 根据地点名称获取该地址级别及级别以下的所有信息【用于新办公场景】
        /// </summary>
        /// <param name="addressName"></param>
        public DataSet GetAddressTable(string addressName)
        {
            // addressName is passed through unvalidated, so empty or null handling is left to the
            // processor.
            return addrProcessor.GetAddressTable(addressName);
        }


        /// <summary>
        /// 通过地址编号 查找该地址及下属所有地址的信息
        /// </summary>
        public DataSet GetSubAllAddressById(string addressId,string queryText)
        {
            // Both arguments go to the processor unchanged.
            return addrProcessor.GetSubAllAddressById(addressId,queryText);
        }

        /// <summary>
        /// 返回该地点是否有资产【用于禁止引入及删除地点时进行验证】
        /// </summary>
        public Callemex.Message.MsResult ValidateIsHasAssetInThisAddress(string AddressId)
        {
            // The MsResult is returned as the processor gives it, with no guard on AddressId.
            return addrProcessor.ValidateIsHasAssetInThisAddress(AddressId);
        }

        /// <summary>
        /// 获取地点
        /// </summary>
        public DataSet GetAddrInfo()
        {
            // The caller gets whatever the processor returns, including null.
            return addrProcessor.GetAddrInfo();
        } 
    }
}
