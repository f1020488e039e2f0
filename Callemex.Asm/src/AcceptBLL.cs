/*
 * Wraps an IAccept processor for asset acceptance review. The constructor loads the processor by
 * class name from a DLL through Factory.CreateObject, and every other public method except Release
 * passes its arguments straight to that processor and returns its result. Release drops the
 * reference, so a call made after it fails with a NullReferenceException.
 */
using System;
using System.Collections.Generic;

using Callemex.Utils;
using Callemex.Asm.Message;
using System.Data;
using Callemex.Message;
namespace Callemex.Asm
{
     public class AcceptBLL : BaseBLL
     {
         /// <summary>
         /// Set only by the constructor and cleared by Release; none of the forwarding methods
         /// below checks it for null.
         /// </summary>
         private IAccept processor = null;

         /// <summary>
         /// Loaded by name from Callemex.Asm.dll like AssetChangeBLL; a missing type or failed
         /// IAccept cast surfaces here.
         /// </summary>
         public AcceptBLL()
         {
             string fileName = "Callemex.Asm.dll";
             string className = "Callemex.Asm.Accept";
             processor = (IAccept)Factory.CreateObject(fileName, className, ImportComponentType.DotNetDll, null); 
         }
         /// <summary>
         /// 释放资源
         /// </summary>
         public void Release()
         {
             processor = null;
         }

         #region 资产验收审核中根据合同id获得合同基本信息和合同详细列表
         public List<MsContract> GetContractAndByDetailInfo(string contId)
         {
             try
             {
                 return processor.GetContractAndByDetailInfo(contId);
             }
             catch (Exception err)
             {
                 throw err;
             }
         }
         #endregion

         /// <summary>
         /// 获取验收审核弹出框信息
         /// </summary>
         /// <param name="msquery">查询关键字</param>
         /// <returns>返回资产验收记录集1</returns>

         public DataTable GetAcceptEditObj(MsQuery msquery)
         {
             return processor.GetAcceptEditObj(msquery);
         }
		 #region 保存验收信息

         /// <summary>
         /// tempAstIds goes to the processor unchanged, with no check here for null or empty
         /// values.
         /// </summary>
         public MsResult SaveAcceptInfo(MsAccept msaccept,string tempAstIds)
         {
             return processor.SaveAcceptInfo(msaccept, tempAstIds);
         }
         #endregion
		 
		
         /// <summary>
         /// 根据id查询验收
         /// </summary>
         /// <param name="msquery">查询关键字</param>
         /// <returns>返回资产验收记录实体1</returns>
         public MsAccept GetAcceptInfo(MsQuery msquery)
         {
             return processor.GetAcceptInfo(msquery);
         }
         /// <summary>
         /// 根据临时id获得资产id
         /// </summary>
         /// <param name="msquery">查询关键码</param>
         /// <returns>返回查找资产的id的字符串数据格式1</returns>
         public MsResult GetAssetIdByTempAstId(MsQuery msquery)
         {
             return processor.GetAssetIdByTempAstId(msquery);
         }
     }
}
