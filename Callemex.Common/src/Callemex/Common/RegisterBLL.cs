using System;
using System.Collections.Generic;
using System.Data.Common;
using Callemex.Utils;
using Callemex.Message;

namespace Callemex.Common
{
    /// <summary>
    /// 类名：RegisterBLL
    /// 描述：授权码注册
    /// 创建时间：2011-11-30 16:07
    /// 版本：V1.00
    /// </summary>	
    public class RegisterBLL : BaseBLL
    {
        /// <summary>
        /// Loaded by class name from Callemex.Common.dll. Every method only forwards to it.
        /// </summary>
        private IRegister processor;

        public RegisterBLL()
        {
            String strDLLName = "Callemex.Common.dll";
            String strClassName = "Callemex.Common.Register";
            // The cast throws if the created object does not implement IRegister.
            processor = (IRegister)Factory.CreateObject(strDLLName, strClassName, ImportComponentType.DotNetDll, null);
        }

        #region 成员方法

        //释放
        public void Release()
        {
            // After Release, any further call on this instance throws NullReferenceException.
            this.processor = null;
        }


        /// <summary>
        /// 保存注册信息
        /// </summary>
        /// <param name="ms"></param>
        public MsResult SaveRegister(MsRegister ms)
        {
            return processor.SaveRegister(ms);
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="registerId"></param>
        public MsResult DeleteRegister(String registerId)
        {
            return processor.DeleteRegister(registerId);
        }

        /// <summary>
        /// 获得授权码列表
        /// </summary>
        /// <param name="msquery"></param>
        public List<MsRegister> GetRegisterList(MsQuery msquery)
        {
            return processor.GetRegisterList(msquery);
        }

        /// <summary>
        /// 检验机器码是否已经注册
        /// </summary>
        /// <param name="mac"></param>
        public MsResult ValidateIsRegister(String mac)
        {
            // Whether the machine code is already registered is decided entirely by the loaded
            // component.
            return processor.ValidateIsRegister(mac);
        }

        /// <summary>
        /// 检验用户类型是否已经超过授权数
        /// </summary>
        /// <param name="mac"></param>
        /// <param name="id">用户类型编码</param>
        public MsResult ValidateSerialNumberIsRepeat(String mac, String id)
        {
            // Checks the authorization count for user type id on the machine mac. The rules are
            // those of the loaded component.
            return processor.ValidateSerialNumberIsRepeat(mac,id);
        }
        #endregion
    }
}
