using Callemex.Message ;

namespace Callemex.CommonCrypt 
{
    /// <summary>
    /// 功能：加密 锁相关操作接口
    /// </summary>
    public interface ICryptLock
    {

        #region 加密相关接口
        /// <summary>
        /// The overloads with arguments take the key code or dictionary key and a file name
        /// directly.
        /// </summary>
        MsResult GetDogInfo();
        MsResult GetDogInfo(string keyCode, string fileName);
        MsResult ValidateIsCommon();
        MsResult ReadDogContent();

        MsResult ReadCryptKeyFileContent();

        MsResult ReadCryptKeyFile();
        MsResult ReadCryptKeyFile(string dicKey, string fileName);

        /// <summary>
        /// 功能：读加密锁内容
        /// </summary>
        /// <param name="result">加密锁读取的内容</param>
        /// <param name="comCode">文件密钥，加解密公司代码</param>
        /// <returns></returns>
        int ReaderLock(ref string result, ref string comCode);

        /// <summary>
        /// 功能：写加密锁内容
        /// </summary>
        /// <param name="inputDate">写入锁的内容</param>
        /// <returns></returns>
        int WriteLock(string inputDate);

        /// <summary>
        /// The extra int selects a variant of the write.
        /// </summary>
        int WriteLock(string inputDate, int inum);


        /// <summary>
        /// 功能：开锁
        /// </summary>
        /// <returns></returns>
        int OpenLock();

        int OpenLock(int i);

        /// <summary>
        /// 修改开锁密码
        /// </summary>
        /// <returns></returns>
        int PasswdLock();

        /// <summary>
        /// 关锁
        /// </summary>
        /// <returns></returns>
        int CloseLock();

        /// <summary>
        /// Takes the numeric result code as a string and returns its matching message.
        /// </summary>
        string GetMessageByNum(string number);

        int QueryCryptDogToSystem();
        #endregion
    }
}
