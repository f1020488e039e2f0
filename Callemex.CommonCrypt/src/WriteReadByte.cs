/*
 * Writes a string to a file as ASCII bytes and reads such a file back as a string. Both methods
 * return a two-entry list. On success it holds "1" with a message or the text read. It holds
 * "-999" when input is empty or the file is missing, and "-990" with the exception message on
 * failure. Each closes its streams on the normal path and sets them to null, so the finally block
 * closes them only when an exception left them open.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using Callemex.Utils;

namespace Callemex.CommonCrypt
{
    /// <summary>
    /// 二进制文件写入与读取。
    /// 功能：创建包含传入字符串的文件，读取文件内容并返回读取的字符串
    /// </summary>
    public class WriteReadByte
    {

        #region 生成二进制文件
        /// <summary>
        /// 功能：以二进制文件生成文件，文件内容为传入字符串
        /// </summary>
        /// <param name="path">写入路径以及文件名称</param>
        /// <param name="filecontent">写入内容</param>
        /// <returns></returns>
        public List<string> WriteByteFile(string path,string filecontent)
        {
            List<string> result = new List<string>();
            // An empty or null path or content is rejected before any existing file is deleted.
            if (String.IsNullOrEmpty(filecontent) || String.IsNullOrEmpty(path))
            {
                result.Add("-999");
                result.Add("缺少要写的加密串或文件输出路径！");
                return result;
            }
            FileStream fs = null;
            BinaryWriter binWrite = null;
            try
            {
                if (File.Exists(path))
                {
                    File.Delete(path);
                }
                fs = new FileStream(path, FileMode.Create, FileAccess.Write);
                binWrite = new BinaryWriter(fs);
                // Encoding.ASCII maps every character outside 0-127 to '?', so such text does not
                // survive a round trip; "AB" becomes the bytes 65 66.
                byte[] wbyte = Encoding.ASCII.GetBytes(filecontent);
                binWrite.Write(wbyte);
                binWrite.Close();
                fs.Close();
                binWrite = null;
                fs = null;
                result.Add("1");
                result.Add("证书生成成功！");
            }
            catch (Exception Err)
            {
                result.Add("-990");
                result.Add(Err.Message);
            }
            finally
            {
                if (null != binWrite) try { binWrite.Close(); }
                    catch { }
                if (null != fs) try { fs.Close(); }
                    catch { }
            }
            return result;
        }
        #endregion

        #region 二进制文件读取
        /// <summary>
        /// 功能：以二进制方式读取生成好的证书文件
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public List<string> ReadByteFile(string path)
        {
            List<string> resultCode = new List<string>();
            FileStream fs = null;
            BinaryReader binRead = null;
            try
            {
                // A missing file returns here before any stream is opened, so the finally block
                // has nothing to close.
                if (true != File.Exists(path))
                {
                    resultCode.Add("-999");
                    resultCode.Add("二进制文件不存在，无法读取！");
                    return resultCode;
                }
                fs = new FileStream(path, FileMode.Open, FileAccess.Read);
                binRead = new BinaryReader(fs);
                // The whole file is read in one call with its length cast to int, and bytes above
                // 127 decode as '?'.
                string readEntCode = Encoding.ASCII.GetString(binRead.ReadBytes((int)fs.Length));
                resultCode.Add("1");
                resultCode.Add(readEntCode);
                binRead.Close();
                fs.Close();
                binRead = null;
                fs = null;
            }
            catch (Exception Err)
            {
                resultCode.Add("-990");
                resultCode.Add(Err.Message);
            }
            finally
            {
                if (null != binRead) try { binRead.Close(); }
                    catch { }
                if (null != fs) try { fs.Close(); }
                    catch { }
            }
            return resultCode;
        }
        #endregion
    }
}
