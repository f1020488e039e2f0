/*
 * Passes each call for named detail items and their suppliers to an IDirectory implementation and
 * returns its result unchanged. Every method first asks GetBllObj for a fresh instance, which
 * Factory creates by assembly file and type name. No state is kept between calls, so methods can
 * be called in any order, and any validation, result codes or exceptions come from the IDirectory
 * implementation.
 */
using System;
using System.Collections.Generic;
using System.Web;
using Callemex.Utils;
using System.Data;
using Callemex.Asm.Message;
using Callemex.Message;

namespace Callemex.Asm
{
    /// <summary>
    /// 明细项
    /// </summary>
    public class DirectoryBLL:BaseBLL
    {
       
        /// <summary>
        /// 获得简捷明细项DataSet
        /// </summary>
        /// <returns></returns>
        public DataSet GetConditionDirectoryDAL(MsNameList ms)
        {
            // A new implementation object is created for this one call and then released, so
            // nothing is cached or shared between requests.
            IDirectory dar = GetBllObj();
            DataSet ds = dar.GetConditionDirectoryDAL(ms);
            dar = null;
            return ds;
        }


        /// <summary>
        /// 批量删除简捷明细项
        /// </summary>
        /// <param name="ms"></param>
        /// <returns></returns>
        public MsResult DeleteDirectoryDAL(MsNameList ms)
        {
            IDirectory dar = this.GetBllObj();
            MsResult mr = dar.DeleteDirectoryDAL(ms);
            dar = null;
            return mr;
        }

        /// <summary>
        /// 获得简捷明细项信息
        /// </summary>
        /// <param name="ms"></param>
        /// <returns></returns>
        public MsNameList GetDirectoryMessageDAL(MsNameList ms)
        {
            IDirectory dar = GetBllObj();
            MsNameList Ms = dar.GetDirectoryMessageDAL(ms);
            dar = null;
            return Ms;
        }


        /// <summary>
        /// 获得指定的规则(详细信息)
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public List<string> GetMsPNameRel(string Id)
        {
            IDirectory dar = GetBllObj();
            List<string> ls = dar.GetMsPNameRel(Id);
            dar = null;
            return ls;
        }

        /// <summary>
        /// 增加一个新的简捷明细项
        /// </summary>
        /// <param name="ms"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public MsResult AddNewDirectory(MsNameList ms, string type)
        {
            IDirectory dar = GetBllObj();
            MsResult mr = dar.AddNewDirectory(ms, type);
            dar = null;
            return mr;
        }

        /// <summary>
        /// 明细项内容
        /// </summary>
        /// <param name="ms"></param>
        /// <returns></returns>
        public DataSet GetCDirectoryDAL(MsNameList ms)
        {
            IDirectory dar = GetBllObj();
            DataSet ds = dar.GetCDirectoryDAL(ms);
            dar = null;
            return ds;
        }
        /// <summary>
        /// 获得指定的明细项Ids
        /// </summary>
        /// <param name="directoryId"></param>
        /// <returns></returns>
        public List<MsNameList> GetDirectoryObjectlist(string directoryId)
        {
            IDirectory dar = GetBllObj();
            List<MsNameList> ls = dar.GetDirectoryObjectlist(directoryId);
            dar = null;
            return ls;
        }
        /// <summary>
        /// 获得供应商名称
        /// </summary>
        /// <returns></returns>
        public DataSet GetProviderName(string Id)
        {
            IDirectory dar = GetBllObj();
            DataSet ds = dar.GetProviderName(Id);
            dar = null;
            return ds;
        }
        /// <summary>
        /// 查询明细供应商
        /// </summary>
        /// <param name="ms"></param>
        /// <returns></returns>
        public DataSet GetConditionDirectoryProviderDAL(MsNameList ms)
        {
            IDirectory dar = GetBllObj();
            DataSet ds = dar.GetConditionDirectoryProviderDAL(ms);
            dar = null;
            return ds;
        }

        /// <summary>
        /// 删除明细供应商
        /// </summary>
        /// <param name="providerId"></param>
        /// <param name="directoryId"></param>
        /// <returns></returns>
        public MsResult DeleteProviderById(String providerId, string directoryId)
        {
            IDirectory dar = GetBllObj();
            MsResult mr = dar.DeleteProviderById(providerId, directoryId);
            dar = null;
            return mr;
        }

        /// <summary>
        /// 复制明细项信息到采购申请明细表中
        /// </summary>
        /// <param name="directoryId"></param>
        /// <param name="buyId"></param>
        /// <returns></returns>
        public MsResult CopyMingluToBuyDetailTab(string directoryId, string buyId)
        {
            IDirectory dar = GetBllObj();
            // Unlike the other wrappers, this one returns the implementation's result directly
            // without holding it in a local first.
            return dar.CopyMingluToBuyDetailTab(directoryId, buyId);
        }
        //获得实例对象
        private IDirectory GetBllObj()
        {
            // The instance is loaded by name from Callemex.Asm.dll with type
            // Callemex.Asm.Directory, so renaming that type or its assembly breaks every method
            // here without a compile error. The explicit cast throws InvalidCastException if the
            // created object does not implement IDirectory, and a null result leads to a
            // NullReferenceException at the caller's first member call.
            return (IDirectory)Factory.CreateObject("Callemex.Asm.dll", "Callemex.Asm.Directory", ImportComponentType.DotNetDll, null);
        }
    }
}
