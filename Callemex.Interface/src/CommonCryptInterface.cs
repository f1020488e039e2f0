using Callemex.Utils;
using Callemex.Message;
using Callemex.CommonCrypt;

namespace Callemex.Interface
{
    /// <summary>
    /// 描 述: 加密锁接口类
    /// </summary>
    public class CommonCryptInterface
    {
        /// <summary>
        /// Every licensing call is answered by this back-end processor; no result is cached here.
        /// </summary>
        CryptLockBLL processor = new CryptLockBLL();

        /// <summary>
        /// 读取加密文件
        /// </summary>
        /// <returns></returns>
        public MsResult ReadCryptKeyFile()
        {
            return processor.ReadCryptKeyFile();
        }

        /// <summary>
        /// 授权
        /// </summary>
        /// <returns></returns>
        public MsResult GetDogInfo(string keyCode, string fileName)
        {
            return processor.GetDogInfo(keyCode, fileName);
        }

        /// <summary>
        /// 授权
        /// </summary>
        /// <returns></returns>
        public MsResult GetDogInfo()
        {
            return processor.GetDogInfo();
        }

        /// <summary>
        /// 验证公版与演示版
        /// </summary>
        /// <returns></returns>
        public MsResult ValidateIsCommon()
        {
            return processor.ValidateIsCommon();
        }
        /// <summary>
        /// 读取加密锁内容
        /// </summary>
        /// <returns></returns>
        public MsResult ReadDogContent()
        {
            return processor.ReadDogContent();
        }
        /// <summary>
        /// 读取加密文件内容
        /// </summary>
        /// <returns></returns>
        public MsResult ReadCryptKeyFileContent()
        {
            return processor.ReadCryptKeyFileContent();
        }
    }
}
