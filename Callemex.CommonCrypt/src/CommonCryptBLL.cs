/*
 * Exposes the encryption-scheme operations (saving a scheme, reading the default setting for a
 * dictionary type, checking account settings) by forwarding each call unchanged to an ICommonCrypt
 * implementation that the constructor loads by assembly and type name.
 */
using System;
using System.Collections.Generic;
using Callemex.Message;
using Callemex.Utils;

namespace Callemex.CommonCrypt
{
    /// <summary>
    /// 企业门户-加密体系BLL
    /// </summary>
    public class CommonCryptBLL:BaseBLL
    
    {
        #region Attribute

		private ICommonCrypt processor;

        #endregion

        #region BLL Construct

        public CommonCryptBLL()
        {
	        string assemblyPath = "Callemex.CommonCrypt.dll";
	        string typeName = "Callemex.CommonCrypt.CommonCrypt";
            // The cast throws InvalidCastException if the created object does not implement
            // ICommonCrypt, and a null result would leave processor null so every later call
            // throws NullReferenceException.
            processor = (ICommonCrypt)Factory.CreateObject(assemblyPath, typeName, ImportComponentType.SQL, null);
        }

        #endregion

		/// <summary>
		/// 加密体系操作
		/// </summary>
		/// <param name="msCommonCrypt">消息类</param>
        public List<string> SaveCrypt(MsCommonCrypt msCommonCrypt)
        { 
			return processor.SaveCrypt(msCommonCrypt);
        }

        /// <summary>
        /// 通过dictType获取已设定加密方式
        /// </summary>
        /// <param name="dicType">字典类型</param>
        public string GetDefaultValueByType(string dicType)
        {
            return processor.GetDefaultValueByType(dicType);
        }

        /// <summary>
        /// 验证已设定账号的加密设置
        /// </summary>
        public List<string> VerificationCryptType()
        {
            return processor.VerificationCryptType();
        }
	}
}
