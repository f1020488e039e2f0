/*
 * Puts the dongle (加密锁) and key-file operations behind one class: the constructor loads an
 * ICryptLock implementation through CryptFactory, and every method passes its arguments straight
 * to that instance and returns its result unchanged. No state besides processor is kept and no
 * call order is checked here, so any open, password, read/write and close sequence is left to the
 * caller and the implementation.
 */
using System;
using Callemex.Message;
using Callemex.Utils;

namespace Callemex.CommonCrypt
{
    /// <summary>
    /// 安全加密工作流BLL
    /// </summary>
    public class CryptLockBLL
    {
        #region Attribute

        /// <summary>
        /// Set once in the constructor and shared by every method; all behaviour of this class
        /// comes from it.
        /// </summary>
        private ICryptLock processor;

        #endregion

        #region BLL Construct

        /// <summary>
        /// 安全加密工作流
        /// </summary>
        public CryptLockBLL()
        {
            string assemblyPath = "Callemex.CommonCrypt.dll";
            string typeName = "Callemex.CommonCrypt.CryptLock";
            // Loaded through CryptFactory rather than the Factory that CommonCryptBLL uses; the
            // cast throws InvalidCastException if the type does not implement ICryptLock.
            processor = (ICryptLock)CryptFactory.CreateObject(assemblyPath, typeName, ImportComponentType.SQL, null);
        }
        #endregion

        #region 获得加密锁信息
        /// <summary>
        /// 获得加密锁信息
        /// </summary>
        public MsResult GetDogInfo(string keyCode, string fileName)
        {
            return processor.GetDogInfo(keyCode, fileName);
        }

        /// <summary>
        /// Parameterless overload; which key code and file it reads is decided by the
        /// implementation.
        /// </summary>
        public MsResult GetDogInfo()
        {
            return processor.GetDogInfo();
        }
        #endregion

        #region 验证是否是自主安全加密锁(取出加密锁的唯一标识确定)  
        /// <summary>
        /// 验证是否是自主安全加密锁
        /// </summary>
        public MsResult ValidateIsCommon()
        {
            return processor.ValidateIsCommon();
        }
        #endregion

        #region 读安全加密锁（获取安全加密锁内容和ID整合）
        /// <summary>
        /// 加密锁（获取安全加密锁内容和ID整合）
        /// </summary>
        public MsResult ReadDogContent()
        {
            return processor.ReadDogContent();
        }
        #endregion

        #region 读密钥内容
        /// <summary>
        /// 读密钥内容
        /// </summary>
        public MsResult ReadCryptKeyFileContent()
        {
            return processor.ReadCryptKeyFileContent();
        }
        #endregion

        #region 读密钥文件（取出系统中存储的密钥文件的内容）
        /// <summary>
        /// 读密钥文件（取出系统中存储的密钥文件的内容）
        /// </summary>
        public MsResult ReadCryptKeyFile()
        {
            return processor.ReadCryptKeyFile();
        }
        #endregion

        /// <summary>
        /// Overload that names the dictionary key and file to read instead of leaving them to the
        /// implementation.
        /// </summary>
        public MsResult ReadCryptKeyFile(string dicKey, string fileName)
        {
            return processor.ReadCryptKeyFile(dicKey, fileName);
        }

        #region 读取加密锁
        /// <summary>
        /// 读取加密锁
        /// </summary>
        public int ReaderLock(ref string result, ref string comCode)
        {
            // Both ref arguments are passed through, so the caller sees whatever the
            // implementation writes into result and comCode along with the returned int.
            return processor.ReaderLock(ref result, ref comCode);
        }
        #endregion

        #region 写加密锁

        /// <summary>
        /// 写加密锁
        /// </summary>
        public int WriteLock(string inputDate)
        {
            return processor.WriteLock(inputDate);
        }

        /// <summary>
        /// 写加密锁
        /// </summary>
        public int WriteLock(string inputDate, int inum)
        {
            // Same as the single-argument WriteLock but also forwards inum unchanged.
            return processor.WriteLock(inputDate, inum);
        }

        #endregion

        #region 打开加密锁
        /// <summary>
        /// 打开加密锁
        /// </summary>
        public int OpenLock()
        {
            return processor.OpenLock();
        }

        /// <summary>
        /// 打开加密锁
        /// </summary>
        public int OpenLock(int i)
        {
            return processor.OpenLock(i);
        }

        #endregion

        #region 读写口令

        /// <summary>
        /// 读写口令
        /// </summary>
        public int PasswdLock()
        {
            return processor.PasswdLock(); 
        }
        #endregion

        #region 关闭加密锁

        /// <summary>
        /// 关闭加密锁
        /// </summary>
        public int CloseLock()
        {
            return processor.CloseLock(); 
        }

        #endregion

        #region 通过返回状态码或取文字信息
        /// <summary>
        /// 通过返回状态码或取文字信息
        /// </summary>
        public string GetMessageByNum(string number)
        {
            // Takes the status code as a string, so int results from the lock methods must be
            // converted before lookup.
            return processor.GetMessageByNum(number); 
        }

        #endregion

        #region 判断加密锁与本系统是否匹配
        /// <summary>
        /// 判断加密锁与本系统是否匹配
        /// </summary>
        public int QueryCryptDogToSystem()
        {
            return processor.QueryCryptDogToSystem(); 
        }
        #endregion
    }
}
