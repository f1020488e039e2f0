/*
 * Checks this system's license against either a USB dongle, reached through native living1.dll
 * calls, or an encrypted License.dat file. A BAS_A1 configuration row decides which one is used.
 * Three BAS_A1 rows supply the medium identifier, the number of warning days and the expected key.
 * Dongle block 0, or the file text, is decoded from Base64, then DES, then Base64 into an XML
 * record holding key, status and expiredate. ReadCryptKeyFile turns that record into result codes
 * and, once a dated record expires, writes a status-0 copy back to where it came from. Every
 * native call goes through the one _Handle field, so each operation must open, check the password,
 * read or write, and then close, in that order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.Xml.Linq;
using System.Data;
using System.IO;
using System.Web;
using Callemex.Message;
using Callemex.Utils;
using System.Collections;
using Callemex.CommonCrypt;

namespace Callemex.CommonCrypt
{
   /// <summary>
   /// Wraps the native dongle API around a single device handle and reports through MsResult.
   /// resultBool and resultMsg carry the outcome, resultNum carries a numeric code in the
   /// validation methods, and the decoded XML is returned in baseMeno1 or pstring depending on the
   /// method.
   /// </summary>
   public class CryptLockLiving:ICryptLock
    {
        #region 加密狗接口
        /// <summary>
        /// Every import returns an int status code that GetMessageByNum can turn into text. Callers
        /// treat 0 as success, and for open they also accept 8.
        /// </summary>
        [DllImport("living1.dll", EntryPoint = "LIV_open")]
        private static extern int LIV_open(int vendor, int index, ref int handle);

        [DllImport("living1.dll", EntryPoint = "LIV_close")]
        private static extern int LIV_close(int handle);

        [DllImport("living1.dll", EntryPoint = "LIV_passwd")]
        private static extern int LIV_passwd(int handle, int type, byte[] passwd);

        /// <summary>
        /// Callers pass a 512-byte buffer and always read block 0. The full buffer is later turned
        /// into a string, padding included.
        /// </summary>
        [DllImport("living1.dll", EntryPoint = "LIV_read")]
        private static extern int LIV_read(int handle, int block, byte[] buffer);

        [DllImport("living1.dll", EntryPoint = "LIV_write")]
        private static extern int LIV_write(int handle, int block, byte[] buffer);

        [DllImport("living1.dll", EntryPoint = "LIV_encrypt")]
        private static extern int LIV_encrypt(int handle, byte[] plaintext, byte[] ciphertext);

        [DllImport("living1.dll", EntryPoint = "LIV_decrypt")]
        private static extern int LIV_decrypt(int handle, byte[] ciphertext, byte[] plaintext);

        [DllImport("living1.dll", EntryPoint = "LIV_set_passwd")]
        private static extern int LIV_set_passwd(int handle, int type, byte[] newpasswd, int retries);

        [DllImport("living1.dll", EntryPoint = "LIV_change_passwd")]
        private static extern int LIV_change_passwd(int handle, int type, byte[] oldpasswd, byte[] newpasswd);

        [DllImport("living1.dll", EntryPoint = "LIV_hmac")]
        private static extern int LIV_hmac(int handle, byte[] text, int textlen, byte[] digest);

        [DllImport("living1.dll", EntryPoint = "LIV_hmac_software")]
        private static extern int LIV_hmac_software(byte[] text, int textlen, byte[] key, byte[] digest);

        [DllImport("living1.dll", EntryPoint = "LIV_update")]
        private static extern int LIV_update(int handle, byte[] buffer);

        /// <summary>
        /// Fills a 4-byte buffer; the ReaderLock methods turn it into an eight-digit hex string
        /// used to pick out devices.
        /// </summary>
        [DllImport("living1.dll", EntryPoint = "LIV_get_hardware_info")]
        private static extern int LIV_get_hardware_info(int handle, byte[] buffer);
        #endregion
        #region 获取密钥信息
       /// <summary>
       /// Checks whether the configured medium holds the key this system expects and, on success,
       /// puts the decoded XML into baseMeno1. Unlike ReadCryptKeyFile it ignores status and expiry
       /// and never writes anything back.
       /// </summary>
       public MsResult GetDogInfo()
       {
           var ms = new MsResult();
           ms.resultBool = false;
           try
           {
               // Ascending order on BAS_A1_30 puts '904002' first, '944001' second and '944002'
               // third, and the row indexes below depend on that order.
               var sql = " SELECT BAS_A1_30,BAS_A1_50 FROM BAS_A1 WHERE BAS_A1_30 IN ('904002','944001','944002') ORDER BY BAS_a1_30 ASC";
               var ds = DataAccessor.ExecuteDataSet(sql);
               // These fixed identifiers are compared with the '904002' value: tid selects the
               // dongle path and typeid selects the License.dat path. Any other value, including
               // an empty one, returns resultBool false with no message.
               const string tid = "d661cfc7-47b2-4194-a265-ef0dec40b5c1";
               const string typeid = "70647ab7-4e59-45a8-9fda-6ba5a03d437a";
               string dKey = string.Empty;
               if (null != ds)
               {
                   string cryptId = string.Empty;
                   int dContent = 0;
                   int iNum = 0;
                   // Values are taken only when all three rows exist; with fewer rows cryptId
                   // stays empty and neither branch runs. An empty warning-days value falls back
                   // to 15, and a non-numeric one throws into the catch.
                   if (ds.Tables[0].Rows.Count == 3)
                   {
                       cryptId = ds.Tables[0].Rows[0]["BAS_A1_50"].ToString();
                       dContent = !string.IsNullOrEmpty(ds.Tables[0].Rows[1]["BAS_A1_50"].ToString()) ? Convert.ToInt32(ds.Tables[0].Rows[1]["BAS_A1_50"].ToString()) : 15;
                       dKey = ds.Tables[0].Rows[2]["BAS_A1_50"].ToString();
                   }
                   var content = new Hashtable();
                   if (cryptId.Equals(tid))
                   {
                       var htLockinfo = new Hashtable();
                       var htcomInfo = new Hashtable();
                       // This is the expected hardware string. Only devices whose reversed 4-byte
                       // info, written as hex, equals this exact text are decoded.
                       var subcom = "534D5358";
                       var inum = 0;
                       // ReaderLock enumerates devices from index 0 and leaves inum equal to the
                       // number of indexes it opened. A return of 1 means no device opened, which
                       // is reported as no dongle being inserted.
                       var value = ReaderLock(ref htLockinfo, ref htcomInfo, ref  inum).ToString();
                       if (value == "0")
                       {
                           // Devices are tried in index order, and the first one whose decoded key
                           // equals dKey ends the search.
                           for (var i = 0; i < inum; i++)
                           {
                               if (htcomInfo[i].ToString().Equals(subcom))
                               {
                                   // The dongle text still carries the NUL padding of the 512-byte
                                   // buffer, so it is stripped first. The chain then undoes the
                                   // outer Base64, DES with KeyDES and the inner Base64, which
                                   // reverses how ReadCryptKeyFile builds a record.
                                   content.Add(i, EncryptObj.Base64Decode(EncryptObj.DESDecrypt(EncryptObj.Base64Decode(htLockinfo[i].ToString().Replace("\0", "")), EncryptObj.KeyDES)));
                                   // ReadXMLInfo returns the exception text when the payload is
                                   // not XML or lacks a key element, so a corrupt block fails the
                                   // comparison instead of throwing.
                                   var key = ReadXMLInfo(content[i].ToString(), "key");
                                   if (key.Equals(dKey))
                                   {
                                       ms.resultBool = true;
                                       ms.resultMsg = "<errorMsg>正确的密钥！</errorMsg>";
                                       ms.baseMeno1 = content[i].ToString();
                                       iNum = i;
                                       break;
                                   }
                               }
                           }
                           // When inum is above zero but nothing matched, devices were present but
                           // none carried this system's key.
                           if (inum > 0 && !ms.resultBool)
                           {
                               ms.resultMsg = "<errorMsg>加密狗文件与本系统不匹配！</errorMsg>";
                           }
                       }
                       else
                       {
                           ms.resultMsg = "<errorMsg>请插入加密狗！</errorMsg>";
                       }
                   }
                   else if (cryptId.Equals(typeid.ToString()))
                   {
                       string path = string.Empty;
                       string currentPath = string.Empty;
                       string frameType = Common.FrameType;
                       #region 判断客户端框架类型
                       // A web deployment maps the request's relative path on the server, while
                       // any other frame type uses the application root. No separator is added
                       // before Config, so both root strings must already end with one.
                       if (frameType.Equals("BS"))
                       {
                           path = RequestContext.GetRelativelyPath();
                           if (!string.IsNullOrEmpty(path))
                           {
                               currentPath = HttpContext.Current.Server.MapPath(path) + "Config\\License.dat";
                           }
                           else
                           {
                               currentPath = HttpContext.Current.Server.MapPath("Config\\License.dat");
                           }
                       }
                       else
                       {
                           path = Common.SysRootPath();
                           currentPath = path + "Config\\License.dat";
                       }
                       #endregion
                       if (File.Exists(currentPath))
                       {
                           // Lines are joined with nothing between them because ReadLine drops
                           // line endings. This lets Base64 text wrapped over several lines decode
                           // as one string.
                           StreamReader strRead = new StreamReader(currentPath, Encoding.Default);
                           string content1 = string.Empty;
                           while (strRead.Peek() != -1)
                           {
                               content1 += strRead.ReadLine();
                           }
                           strRead.Close();
                           // An empty file leaves resultBool false and sets no message.
                           if (!string.IsNullOrEmpty(content1))
                           {
                               // File text has no NUL padding, so it goes straight into the same
                               // Base64, DES, Base64 chain used for dongle blocks.
                               var contentStr = EncryptObj.Base64Decode(EncryptObj.DESDecrypt(EncryptObj.Base64Decode(content1), EncryptObj.KeyDES));
                               var key = ReadXMLInfo(contentStr, "key");
                               if (!key.Equals(dKey))
                               {
                                   ms.resultMsg = "<errorMsg>密钥文件与本系统不匹配！</errorMsg>";
                               }
                               else
                               {
                                   ms.resultBool = true;
                                   ms.baseMeno1 = contentStr;
                               }
                           }
                       }
                       else
                       {
                           ms.resultMsg = "<errorMsg>密钥文件不存在！</errorMsg>";
                       }
                   }
               }
           }
           catch (Exception ex)
           {
               // Any failure, such as a database error, bad Base64 or a DES error, is reported
               // inside the same errorMsg wrapper as the other messages.
               ms.resultMsg = "<errorMsg>" + ex.Message + "</errorMsg>";
           }
           return ms;
       }
        #endregion
        #region 按指定密钥项获取密钥信息
       /// <summary>
       /// Runs the same check as GetDogInfo(), with two changes. The expected key comes from the
       /// BAS_A1 row whose code is keyCode, and the file read is fileName under Config rather than
       /// License.dat.
       /// </summary>
       public MsResult GetDogInfo(string keyCode, string fileName)
       {
           var ms = new MsResult();
           ms.resultBool = false;
           try
           {
               // Single quotes in keyCode are doubled so it stays one SQL string literal, and a
               // null becomes empty. Row three is read as dKey, so keyCode must sort after
               // '944001'. A code equal to either fixed code yields only two rows, and then no
               // check runs.
               var sql = " SELECT BAS_A1_30,BAS_A1_50 FROM BAS_A1 WHERE BAS_A1_30 IN ('904002','944001','" + (keyCode ?? string.Empty).Replace("'", "''") + "') ORDER BY BAS_a1_30 ASC";
               var ds = DataAccessor.ExecuteDataSet(sql);
               const string tid = "d661cfc7-47b2-4194-a265-ef0dec40b5c1";
               const string typeid = "70647ab7-4e59-45a8-9fda-6ba5a03d437a";
               string dKey = string.Empty;
               if (null != ds)
               {
                   string cryptId = string.Empty;
                   int dContent = 0;
                   int iNum = 0;
                   if (ds.Tables[0].Rows.Count == 3)
                   {
                       cryptId = ds.Tables[0].Rows[0]["BAS_A1_50"].ToString();
                       dContent = !string.IsNullOrEmpty(ds.Tables[0].Rows[1]["BAS_A1_50"].ToString()) ? Convert.ToInt32(ds.Tables[0].Rows[1]["BAS_A1_50"].ToString()) : 15;
                       dKey = ds.Tables[0].Rows[2]["BAS_A1_50"].ToString();
                   }
                   var content = new Hashtable();
                   if (cryptId.Equals(tid))
                   {
                       var htLockinfo = new Hashtable();
                       var htcomInfo = new Hashtable();
                       var subcom = "534D5358";
                       var inum = 0;
                       var value = ReaderLock(ref htLockinfo, ref htcomInfo, ref  inum).ToString();
                       if (value == "0")
                       {
                           for (var i = 0; i < inum; i++)
                           {
                               if (htcomInfo[i].ToString().Equals(subcom))
                               {
                                   content.Add(i, EncryptObj.Base64Decode(EncryptObj.DESDecrypt(EncryptObj.Base64Decode(htLockinfo[i].ToString().Replace("\0", "")), EncryptObj.KeyDES)));
                                   var key = ReadXMLInfo(content[i].ToString(), "key");
                                   if (key.Equals(dKey))
                                   {
                                       ms.resultBool = true;
                                       ms.resultMsg = "<errorMsg>正确的密钥！</errorMsg>";
                                       ms.baseMeno1 = content[i].ToString();
                                       iNum = i;
                                       break;
                                   }
                               }
                           }
                           if (inum > 0 && !ms.resultBool)
                           {
                               ms.resultMsg = "<errorMsg>加密狗文件与本系统不匹配！</errorMsg>";
                           }
                       }
                       else
                       {
                           ms.resultMsg = "<errorMsg>请插入加密狗！</errorMsg>";
                       }
                   }
                   else if (cryptId.Equals(typeid.ToString()))
                   {
                       string path = string.Empty;
                       string currentPath = string.Empty;
                       string frameType = Common.FrameType;
                       string configPath = string.Empty;
                       #region 判断客户端框架类型
                       if (frameType.Equals("BS"))
                       {
                           path = RequestContext.GetRelativelyPath();
                           if (!string.IsNullOrEmpty(path))
                           {
                               // configPath is the Config folder itself. IsInsideFolder later
                               // checks that the combined file path still resolves under it.
                               configPath = HttpContext.Current.Server.MapPath(path) + "Config";
                               currentPath = HttpContext.Current.Server.MapPath(path) + "Config\\" + fileName;
                           }
                           else
                           {
                               configPath = HttpContext.Current.Server.MapPath("Config");
                               currentPath = HttpContext.Current.Server.MapPath("Config\\" + fileName);
                           }
                       }
                       else
                       {
                           path = Common.SysRootPath();
                           configPath = path + "Config";
                           currentPath = path + "Config\\" + fileName;
                       }
                       #endregion
                       // A fileName that climbs out of Config, for example one starting with ..\,
                       // fails IsInsideFolder and is reported the same way as a missing file.
                       if (IsInsideFolder(currentPath, configPath) && File.Exists(currentPath))
                       {
                           StreamReader strRead = new StreamReader(currentPath, Encoding.Default);
                           string content1 = string.Empty;
                           while (strRead.Peek() != -1)
                           {
                               content1 += strRead.ReadLine();
                           }
                           strRead.Close();
                           if (!string.IsNullOrEmpty(content1))
                           {
                               var contentStr = EncryptObj.Base64Decode(EncryptObj.DESDecrypt(EncryptObj.Base64Decode(content1), EncryptObj.KeyDES));
                               var key = ReadXMLInfo(contentStr, "key");
                               if (!key.Equals(dKey))
                               {
                                   ms.resultMsg = "<errorMsg>密钥文件与本系统不匹配！</errorMsg>";
                               }
                               else
                               {
                                   ms.resultBool = true;
                                   ms.baseMeno1 = contentStr;
                               }
                           }
                       }
                       else
                       {
                           ms.resultMsg = "<errorMsg>密钥文件不存在！</errorMsg>";
                       }
                   }
               }
           }
           catch (Exception ex)
           {
               ms.resultMsg = "<errorMsg>" + ex.Message + "</errorMsg>";
           }
           return ms;
       }
        #endregion
        #region 读取加密狗公用密钥狗
       /// <summary>
       /// Looks for a dongle that carries one fixed shared key rather than the system's configured
       /// key. ReadCryptKeyFile treats a match as full success and skips every expiry check.
       /// </summary>
       public MsResult ValidateIsCommon()
        {
          var ms = new MsResult();
          ms.resultBool = false;
            try
            {
              var htLockinfo = new Hashtable();
              var htcomInfo = new Hashtable();
              var subcom = "534D5358";
              var inum = 0;
              var value = ReaderLock(ref htLockinfo, ref htcomInfo, ref  inum).ToString();
              var content = new Hashtable();
              // Sets resultNum '1' on a match, '-887' when devices opened but none matched, and
              // '-880' when no device opened.
              if (value == "0")
              {
                  for (int i = 0; i < inum; i++)
                  {
                      if (htcomInfo[i].ToString().Equals(subcom))
                      {
                          content.Add(i, EncryptObj.Base64Decode(EncryptObj.DESDecrypt(EncryptObj.Base64Decode(htLockinfo[i].ToString().Replace("\0", "")), EncryptObj.KeyDES)));
                          var key = ReadXMLInfo(content[i].ToString(), "key");
                          if (key.Equals("e4437adc-318c-4e6f-a82b-bc3f55f47c3f"))
                          {
                              ms.resultNum = "1";
                              ms.resultBool = true;
                              ms.resultMsg = "通狗！";
                              break;
                          }
                      }
                  }
                  if (inum > 0 && !ms.resultBool)
                  {
                      ms.resultNum = "-887";
                      ms.resultMsg = "加密狗与本系统不匹配！";
                  }
              }
              else
              {
                  ms.resultNum = "-880";
                  ms.resultMsg = "请插入加密狗！";
              }
            }
            catch
            { }
           return ms;
        }
        #endregion
        #region 读取加密狗
       /// <summary>
       /// Decodes only the device at index 0, and only when its hardware string matches; the key is
       /// not compared. If no device is present or the string differs, this method sets neither
       /// resultBool nor pstring.
       /// </summary>
       public MsResult ReadDogContent()
       {
           var ms = new MsResult();
           try
           {
               var htLockinfo = new Hashtable();
               var htcomInfo = new Hashtable();
               var htUpdate = new Hashtable();
               var subcom = "534D5358";
               var inum = 0;
               var value = ReaderLock(ref htLockinfo, ref htcomInfo, ref  inum).ToString();
               if (value == "0")
               {
                   // If ReaderLock stored no entry for index 0, the lookup yields null and the
                   // ToString call ends in the catch, which returns the exception message.
                   if (htcomInfo[0].ToString().Equals(subcom))
                   {
                       ms.pstring = EncryptObj.Base64Decode(EncryptObj.DESDecrypt(EncryptObj.Base64Decode(htLockinfo[0].ToString().Replace("\0", "")), EncryptObj.KeyDES));
                       ms.resultBool = true;
                       ms.resultMsg = "加密狗读取成功！";
                   }
               }
           }
           catch (Exception ex)
           {
               ms.resultMsg = ex.Message;
           }
           return ms;
       }
        #endregion
        #region 读取配置文件
       /// <summary>
       /// Decodes License.dat into pstring without comparing its key, so the caller receives the
       /// payload whichever system it belongs to.
       /// </summary>
       public MsResult ReadCryptKeyFileContent()
       {
           var ms = new MsResult();
           try
           {
               string path = string.Empty;
               string currentPath = string.Empty;
               string frameType = Common.FrameType;

               if (frameType.Equals("BS"))
               {
                   path = RequestContext.GetRelativelyPath();
                   if (!string.IsNullOrEmpty(path))
                   {
                       currentPath = HttpContext.Current.Server.MapPath(path) + "Config\\License.dat";
                   }
                   else
                   {
                       currentPath = HttpContext.Current.Server.MapPath("Config\\License.dat");
                   }
               }
               else
               {
                   path = Common.SysRootPath();
                   currentPath = path + "Config\\License.dat";
               }
               if (File.Exists(currentPath))
               {
                   StreamReader strRead = new StreamReader(currentPath, Encoding.Default);
                   string content1 = string.Empty;
                   while (strRead.Peek() != -1)
                   {
                       content1 += strRead.ReadLine();
                   }
                   strRead.Close();
                   if (!string.IsNullOrEmpty(content1))
                   {
                       var contentStr = EncryptObj.Base64Decode(EncryptObj.DESDecrypt(EncryptObj.Base64Decode(content1), EncryptObj.KeyDES));
                       ms.resultBool = true;
                       ms.resultMsg = "密钥文件读取成功！";
                       ms.pstring = contentStr;
                   }
               }
               else
               {
                   ms.resultMsg = "<errorMsg>密钥文件不存在！</errorMsg>";
               }
           }
           catch (Exception ex)
           {
               ms.resultMsg = ex.Message;
           }
           return ms;
       }
        #endregion
        #region 读写加密狗
       /// <summary>
       /// Runs the full license check and returns resultNum '1' for valid, '2' for valid but inside
       /// the warning window, and a negative code for each failure. A shared-key dongle
       /// short-circuits to '1'. Otherwise the configured medium is read, matched on key and judged
       /// by status and expiry date, and an expired status-'1' record is rewritten as status '0'.
       /// </summary>
       public MsResult ReadCryptKeyFile()
       {
           var ms = new MsResult();
           try
           {
               // ms is replaced by ValidateIsCommon's result. Any path below that returns ms
               // without setting resultNum, such as a null DataSet or an unknown status, therefore
               // keeps that method's code and message.
               ms = ValidateIsCommon();
               if (!ms.resultBool)
               {
                   var sql = " SELECT BAS_A1_30,BAS_A1_50 FROM BAS_A1 WHERE BAS_A1_30 IN ('904002','944001','944002') ORDER BY BAS_a1_30 ASC";
                   var ds = DataAccessor.ExecuteDataSet(sql);
                   const string tid = "d661cfc7-47b2-4194-a265-ef0dec40b5c1";
                   const string typeid = "70647ab7-4e59-45a8-9fda-6ba5a03d437a";
                   string dKey = string.Empty;
                   if (null != ds)
                   {
                       string cryptId = string.Empty;
                       int dContent = 0;
                       int iNum = 0;
                       // As in GetDogInfo, the three rows give the medium identifier, the warning
                       // days (15 when empty) and the expected key.
                       if (ds.Tables[0].Rows.Count == 3)
                       {
                           cryptId = ds.Tables[0].Rows[0]["BAS_A1_50"].ToString();
                           dContent = !string.IsNullOrEmpty(ds.Tables[0].Rows[1]["BAS_A1_50"].ToString()) ? Convert.ToInt32(ds.Tables[0].Rows[1]["BAS_A1_50"].ToString()) : 15;
                           dKey = ds.Tables[0].Rows[2]["BAS_A1_50"].ToString();
                       }
                       // content receives the decoded XML from whichever medium matched. It stays
                       // empty when cryptId matches neither identifier, which leads to -886.
                       string content = string.Empty;
                       var content1 = new Hashtable();
                       if (cryptId.Equals(tid))
                       {
                           var htLockinfo = new Hashtable();
                           var htcomInfo = new Hashtable();
                           var subcom = "534D5358";
                           var inum = 0;
                           var value = ReaderLock(ref htLockinfo, ref htcomInfo, ref  inum).ToString();
                           if (value == "0")
                           {
                               for (var i = 0; i < inum; i++)
                               {
                                   if (htcomInfo[i].ToString().Equals(subcom))
                                   {
                                       content1.Add(i, EncryptObj.Base64Decode(EncryptObj.DESDecrypt(EncryptObj.Base64Decode(htLockinfo[i].ToString().Replace("\0", "")), EncryptObj.KeyDES)));
                                       var key = ReadXMLInfo(content1[i].ToString(), "key");
                                       if (key.Equals(dKey))
                                       {
                                           content = content1[i].ToString();
                                           // iNum records which device matched, so an expiry
                                           // rewrite goes back to that same device.
                                           iNum = i;
                                           break;
                                       }
                                   }
                               }
                               // content is still empty when opened devices exist but none decoded
                               // to dKey.
                               if (string.IsNullOrEmpty(content))
                               {
                                   ms.resultNum = "-887";
                                   ms.resultMsg = "加密狗与本系统不匹配！";
                                   return ms;
                               }
                           }
                           else
                           {
                               ms.resultNum = "-880";
                               ms.resultMsg = "请插入加密狗！";
                               return ms;
                           }
                       }
                       else if (cryptId.Equals(typeid.ToString()))
                       {
                           string path = string.Empty;
                           string currentPath = string.Empty;
                           string frameType = Common.FrameType;

                           if (frameType.Equals("BS"))
                           {
                               path = RequestContext.GetRelativelyPath();
                               if (!string.IsNullOrEmpty(path))
                               {
                                   currentPath = HttpContext.Current.Server.MapPath(path) + "Config\\License.dat";
                               }
                               else
                               {
                                   currentPath = HttpContext.Current.Server.MapPath("Config\\License.dat");
                               }
                           }
                           else
                           {
                               path = Common.SysRootPath();
                               currentPath = path + "Config\\License.dat";
                           }
                           if (File.Exists(currentPath))
                           {
                               StreamReader strRead = new StreamReader(currentPath, Encoding.Default);
                               string content2 = string.Empty;
                               while (strRead.Peek() != -1)
                               {
                                   content2 += strRead.ReadLine();
                               }
                               strRead.Close();
                               if (!string.IsNullOrEmpty(content2))
                               {
                                   // The key is checked here and content is cleared on a mismatch,
                                   // so -888 covers both an empty file and a file made for another
                                   // system.
                                   content = EncryptObj.Base64Decode(EncryptObj.DESDecrypt(EncryptObj.Base64Decode(content2), EncryptObj.KeyDES));
                                   var key = ReadXMLInfo(content, "key");
                                   if (!key.Equals(dKey))
                                   {
                                       content = string.Empty;
                                   }
                               }
                               if (string.IsNullOrEmpty(content))
                               {
                                   ms.resultNum = "-888";
                                   ms.resultMsg = "密钥文件与本系统不匹配！";
                                   return ms;
                               }
                           }
                           else
                           {
                               ms.resultNum = "-881";
                               ms.resultMsg = "密钥文件不存在！";
                               return ms;
                           }
                       }
                       if (!string.IsNullOrEmpty(content))
                       {
                           // XElement.Parse and the element lookups throw on malformed XML or on a
                           // missing key, status or expiredate element, and that ends in the catch
                           // as -990.
                           var xml = XElement.Parse(content);
                           string dKeyXML = xml.Element("key").Value;
                           string num = xml.Element("status").Value;
                           // Both the expiry and today are cut to a yyyy-MM-dd date and parsed
                           // back, so time of day is ignored and Expirenum counts whole days. An
                           // expiry ten days after today gives 10, the same day gives 0 and the
                           // day before gives -1.
                           string edate = DateTime.Parse(xml.Element("expiredate").Value).ToString("yyyy-MM-dd");
                           string ndate = System.DateTime.Now.ToString("yyyy-MM-dd");
                           int Expirenum = (DateTime.Parse(edate) - DateTime.Parse(ndate)).Days;
                           // A key mismatch is reported as -882 when the record came from the
                           // dongle and -883 when it came from the file.
                           if (!dKey.Equals(dKeyXML))
                           {
                               if (cryptId.Equals(tid))
                               {
                                   ms.resultNum = "-882";
                                   ms.resultMsg = "加密狗与该系统不匹配！";
                                   return ms;
                               }
                               else
                               {
                                   ms.resultNum = "-883";
                                   ms.resultMsg = "密钥文件与该系统不匹配！";
                                   return ms;
                               }
                           }
                           else if (num.Equals("0"))
                           {
                               ms.resultNum = "-884";
                               ms.resultMsg = "系统使用期限已过，请联系供应商！";
                               return ms;
                           }
                           else if (num.Equals("1"))
                           {
                               // On or after the expiry day the record is rebuilt with status 0
                               // and the same key and date, then stored back. Later checks then
                               // stop at -884 without looking at the date.
                               if (Expirenum <= 0)
                               {
                                   StringBuilder Strbul = new StringBuilder();
                                   Strbul.Append("<security>");
                                   Strbul.Append(" <key>").Append(dKeyXML).Append("</key>");
                                   Strbul.Append(" <status>").Append("0").Append("</status>");
                                   Strbul.Append(" <expiredate>").Append(edate).Append("</expiredate>");
                                   Strbul.Append("</security>");
                                   // Encodes with the inner Base64, DES with KeyDES and the outer
                                   // Base64, the exact inverse of the decode chain used when
                                   // reading.
                                   var input = EncryptObj.Base64Encode(EncryptObj.DESEncrypt(EncryptObj.Base64Encode((Strbul.ToString())), EncryptObj.KeyDES));
                                   if (cryptId.Equals(tid))
                                   {
                                       var lockBll = new CryptLockBLL();
                                       var result = lockBll.OpenLock(iNum).ToString();
                                       // An open status of 0 or 8 lets the write go ahead on the
                                       // matched device index. With any other status the write is
                                       // skipped, but -885 is still returned.
                                       if (result == "0" || result == "8")
                                       {
                                           lockBll.WriteLock(input, iNum);
                                      }
                                   }
                                   else
                                   {
                                       string path = string.Empty;
                                       string currentPath = string.Empty;
                                       string frameType = Common.FrameType;

                                       if (frameType.Equals("BS"))
                                       {
                                           path = RequestContext.GetRelativelyPath();
                                           if (!string.IsNullOrEmpty(path))
                                           {
                                               currentPath = HttpContext.Current.Server.MapPath(path) + "Config\\License.dat";
                                           }
                                           else
                                           {
                                               currentPath = HttpContext.Current.Server.MapPath("Config\\License.dat");
                                           }
                                       }
                                       else
                                       {
                                           path = Common.SysRootPath();
                                           currentPath = path + "Config\\License.dat";
                                       }

                                       // WriteReadByte.WriteByteFile receives the encoded text and
                                       // the License.dat path built the same way as for reading.
                                       var filebll = new WriteReadByte();
                                       filebll.WriteByteFile(currentPath, input);
                                   }
                                   ms.resultNum = "-885";
                                   ms.resultMsg = "系统使用期限已过，请联系供应商！";
                                   return ms;
                               }
                               else if (Expirenum < dContent && Expirenum > 0)
                               {
                                   ms.resultNum = "2";
                                   ms.resultMsg = "系统还有" + Expirenum + "天过期";
                                   return ms;
                               }
                               else
                               {
                                   ms.resultNum = "1";
                                   ms.resultMsg = "密钥验证成功！";
                                   return ms;
                               }
                           }
                           else if (num.Equals("2"))
                           {
                               ms.resultNum = "1";
                               ms.resultMsg = "密钥验证成功！";
                               return ms;
                           }
                       }
                       else
                       {
                           // This branch is reached when cryptId matched neither identifier, which
                           // includes configurations with fewer than three rows.
                           ms.resultNum = "-886";
                           ms.resultMsg = "密钥读取失败！";
                           return ms;
                       }
                   }
               }
               else
               {
                   // A shared-key dongle bypasses the configured medium and all date checks.
                   ms.resultNum = "1";
                   ms.resultMsg = "密钥验证成功！";
                   return ms;
               }
           }
           catch (Exception ex)
           {
               // Any exception returns -990 with the raw exception message. That includes an
               // unparsable date, a missing element, a database error and a DES failure.
               ms.resultNum = "-990";
               ms.resultMsg = ex.Message;
               return ms;
           }
           return ms;
       }
        #endregion
        #region 读写加密狗，指定密钥项和文件
       /// <summary>
       /// Runs the same check as ReadCryptKeyFile(), with the key row chosen by dicKey and the
       /// record read from fileName under Config. The record must also contain a user element.
       /// </summary>
       public MsResult ReadCryptKeyFile(string dicKey, string fileName)
       {
           var ms = new MsResult();
           try
           {
               ms = ValidateIsCommon();
               if (!ms.resultBool)
               {
                   // As in GetDogInfo(string, string), quotes are doubled, and dicKey must be the
                   // code that sorts third.
                   var sql = " SELECT BAS_A1_30,BAS_A1_50 FROM BAS_A1 WHERE BAS_A1_30 IN ('904002','944001','" + (dicKey ?? string.Empty).Replace("'", "''") + "') ORDER BY BAS_a1_30 ASC";
                   var ds = DataAccessor.ExecuteDataSet(sql);
                   const string tid = "d661cfc7-47b2-4194-a265-ef0dec40b5c1";
                   const string typeid = "70647ab7-4e59-45a8-9fda-6ba5a03d437a";
                   string dKey = string.Empty;
                   if (null != ds)
                   {
                       string cryptId = string.Empty;
                       int dContent = 0;
                       int iNum = 0;
                       if (ds.Tables[0].Rows.Count == 3)
                       {
                           cryptId = ds.Tables[0].Rows[0]["BAS_A1_50"].ToString();
                           dContent = !string.IsNullOrEmpty(ds.Tables[0].Rows[1]["BAS_A1_50"].ToString()) ? Convert.ToInt32(ds.Tables[0].Rows[1]["BAS_A1_50"].ToString()) : 15;
                           dKey = ds.Tables[0].Rows[2]["BAS_A1_50"].ToString();
                       }
                       string content = string.Empty;
                       var content1 = new Hashtable();
                       if (cryptId.Equals(tid))
                       {
                           var htLockinfo = new Hashtable();
                           var htcomInfo = new Hashtable();
                           var subcom = "534D5358";
                           var inum = 0;
                           var value = ReaderLock(ref htLockinfo, ref htcomInfo, ref  inum).ToString();
                           if (value == "0")
                           {
                               for (var i = 0; i < inum; i++)
                               {
                                   if (htcomInfo[i].ToString().Equals(subcom))
                                   {
                                       content1.Add(i, EncryptObj.Base64Decode(EncryptObj.DESDecrypt(EncryptObj.Base64Decode(htLockinfo[i].ToString().Replace("\0", "")), EncryptObj.KeyDES)));
                                       var key = ReadXMLInfo(content1[i].ToString(), "key");
                                       if (key.Equals(dKey))
                                       {
                                           content = content1[i].ToString();
                                           iNum = i;
                                           break;
                                       }
                                   }
                               }
                               if (string.IsNullOrEmpty(content))
                               {
                                   ms.resultNum = "-887";
                                   ms.resultMsg = "加密狗与本系统不匹配！";
                                   return ms;
                               }
                           }
                           else
                           {
                               ms.resultNum = "-880";
                               ms.resultMsg = "请插入加密狗！";
                               return ms;
                           }
                       }
                       else if (cryptId.Equals(typeid.ToString()))
                       {
                           string path = string.Empty;
                           string currentPath = string.Empty;
                           string frameType = Common.FrameType;
                           string configPath = string.Empty;

                           #region 判断客户端框架类型
                           if (frameType.Equals("BS"))
                           {
                               path = RequestContext.GetRelativelyPath();
                               if (!string.IsNullOrEmpty(path))
                               {
                                   // configPath is the Config folder that the requested file must
                                   // stay inside.
                                   configPath = HttpContext.Current.Server.MapPath(path) + "Config";
                                   currentPath = HttpContext.Current.Server.MapPath(path) + "Config\\"+fileName;
                               }
                               else
                               {
                                   configPath = HttpContext.Current.Server.MapPath("Config");
                                   currentPath = HttpContext.Current.Server.MapPath("Config\\"+fileName);
                               }
                           }
                           else
                           {
                               path = Common.SysRootPath();
                               configPath = path + "Config";
                               currentPath = path + "Config\\" + fileName;
                           }
                           #endregion
                           // A fileName that resolves outside Config is reported as -881, the same
                           // as a missing file.
                           if (IsInsideFolder(currentPath, configPath) && File.Exists(currentPath))
                           {
                               StreamReader strRead = new StreamReader(currentPath, Encoding.Default);
                               string content2 = string.Empty;
                               while (strRead.Peek() != -1)
                               {
                                   content2 += strRead.ReadLine();
                               }
                               strRead.Close();
                               if (!string.IsNullOrEmpty(content2))
                               {
                                   content = EncryptObj.Base64Decode(EncryptObj.DESDecrypt(EncryptObj.Base64Decode(content2), EncryptObj.KeyDES));
                                   var key = ReadXMLInfo(content, "key");
                                   if (!key.Equals(dKey))
                                   {
                                       content = string.Empty;
                                   }
                               }
                               if (string.IsNullOrEmpty(content))
                               {
                                   ms.resultNum = "-888";
                                   ms.resultMsg = "密钥文件与本系统不匹配！";
                                   return ms;
                               }
                           }
                           else
                           {
                               ms.resultNum = "-881";
                               ms.resultMsg = "密钥文件不存在！";
                               return ms;
                           }
                       }
                       if (!string.IsNullOrEmpty(content))
                       {
                           var xml = XElement.Parse(content);
                           string dKeyXML = xml.Element("key").Value;
                           string num = xml.Element("status").Value;
                           // A record without a user element throws here, and the catch returns
                           // -990.
                           string userNum = xml.Element("user").Value;
                           string edate = DateTime.Parse(xml.Element("expiredate").Value).ToString("yyyy-MM-dd");
                           string ndate = System.DateTime.Now.ToString("yyyy-MM-dd");
                           int Expirenum = (DateTime.Parse(edate) - DateTime.Parse(ndate)).Days;
                           if (!dKey.Equals(dKeyXML))
                           {
                               if (cryptId.Equals(tid))
                               {
                                   ms.resultNum = "-882";
                                   ms.resultMsg = "加密狗与该系统不匹配！";
                                   return ms;
                               }
                               else
                               {
                                   ms.resultNum = "-883";
                                   ms.resultMsg = "密钥文件与该系统不匹配！";
                                   return ms;
                               }
                           }
                           else if (num.Equals("0"))
                           {
                               ms.resultNum = "-884";
                               ms.resultMsg = "系统使用期限已过，请联系供应商！";
                               return ms;
                           }
                           else if (num.Equals("1"))
                           {
                               // An expired dated record is re-encoded with status 0 and written
                               // back, which is the same rewrite as in the parameterless overload.
                               if (Expirenum <= 0)
                               {
                                   StringBuilder Strbul = new StringBuilder();
                                   Strbul.Append("<security>");
                                   Strbul.Append(" <key>").Append(dKeyXML).Append("</key>");
                                   Strbul.Append(" <status>").Append("0").Append("</status>");
                                   Strbul.Append(" <expiredate>").Append(edate).Append("</expiredate>");
                                   Strbul.Append("</security>");
                                   var input = EncryptObj.Base64Encode(EncryptObj.DESEncrypt(EncryptObj.Base64Encode((Strbul.ToString())), EncryptObj.KeyDES));
                                   if (cryptId.Equals(tid))
                                   {
                                       var lockBll = new CryptLockBLL();
                                       var result = lockBll.OpenLock(iNum).ToString();
                                       // The matched device is opened by index, and 0 or 8 allows
                                       // the write.
                                       if (result == "0" || result == "8")
                                       {
                                           lockBll.WriteLock(input, iNum);
                                      }
                                   }
                                   else
                                   {
                                       string path = string.Empty;
                                       string currentPath = string.Empty;
                                       string frameType = Common.FrameType;

                                       #region 判断客户端框架类型
                                       if (frameType.Equals("BS"))
                                       {
                                           path = RequestContext.GetRelativelyPath();
                                           if (!string.IsNullOrEmpty(path))
                                           {
                                               currentPath = HttpContext.Current.Server.MapPath(path) + "Config\\License.dat";
                                           }
                                           else
                                           {
                                               currentPath = HttpContext.Current.Server.MapPath("Config\\License.dat");
                                           }
                                       }
                                       else
                                       {
                                           path = Common.SysRootPath();
                                           currentPath = path + "Config\\License.dat";
                                       }
                                       #endregion

                                       var filebll = new WriteReadByte();
                                       filebll.WriteByteFile(currentPath, input);
                                   }
                                   ms.resultNum = "-885";
                                   ms.resultMsg = "系统使用期限已过，请联系供应商！";
                                   return ms;
                               }
                               else if (Expirenum < dContent && Expirenum > 0)
                               {
                                   ms.resultNum = "2";
                                   ms.resultMsg = "系统还有" + Expirenum + "天过期";
                                   return ms;
                               }
                               else
                               {
                                   ms.resultNum = "1";
                                   ms.resultMsg = "密钥验证成功！";
                                   return ms;
                               }
                           }
                           else if (num.Equals("2"))
                           {
                               ms.resultNum = "1";
                               ms.resultMsg = "密钥验证成功！";
                               return ms;
                           }
                       }
                       else
                       {
                           ms.resultNum = "-886";
                           ms.resultMsg = "密钥读取失败！";
                           return ms;
                       }
                   }
               }
               else
               {
                   ms.resultNum = "1";
                   ms.resultMsg = "密钥验证成功！";
                   return ms;
               }
           }
           catch (Exception ex)
           {
               ms.resultNum = "-990";
               ms.resultMsg = ex.Message;
               return ms;
           }
           return ms;
       }            
        #endregion

        #region XML
        /// <summary>
        /// 读取xml的某个节点value值
        /// </summary>
        /// <param name="strXML">xml字符串</param>
        /// <param name="nodeName">节点名称</param>
        /// <returns></returns>
        private string ReadXMLInfo(string strXML, string nodeName)
        {
            // Returns the value of the named direct child of the XML root. On a parse failure or a
            // missing element it returns the exception message instead of throwing, so callers
            // that compare against a key simply see a mismatch.
            string strNodeValue = string.Empty;
            try
            {
                var xml = XElement.Parse(strXML);
                strNodeValue = xml.Element(nodeName).Value;
            }
            catch (Exception ex)
            {
                strNodeValue = ex.Message;
            }
            return strNodeValue;
        }
        #endregion
        /// <summary>
        /// Reports whether filePath lies strictly under folderPath once both are made absolute. The
        /// fileName overloads use it to keep caller-supplied names inside Config.
        /// </summary>
        private static bool IsInsideFolder(string filePath, string folderPath)
        {
            // GetFullPath resolves . and .. segments before the prefix test, so a path such as
            // Config\..\web.config becomes the application root's web.config and fails.
            string fullFile = Path.GetFullPath(filePath);
            string fullFolder = Path.GetFullPath(folderPath);
            // The trailing separator stops a sibling folder such as ConfigOld from passing as
            // inside Config. It also means the folder itself does not count as inside.
            if (!fullFolder.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                fullFolder += Path.DirectorySeparatorChar;
            }
            // The comparison ignores case, as Windows file names do.
            return fullFile.StartsWith(fullFolder, StringComparison.OrdinalIgnoreCase);
        }
        /// <summary>
        /// Appends the message and the current time as one line to a fixed log file under the
        /// Windows temp folder, opening and closing the writer on every call.
        /// </summary>
        private void writeStr(string msg)
        {
            StreamWriter myWriter = new StreamWriter("C:\\windows\\temp\\AppLog.txt", true);
            myWriter.WriteLine(msg + "  " + DateTime.Now);
            myWriter.Close();

        }
        /// <summary>
        /// Performs a linear, case-sensitive search and stops at the first equal entry. It returns
        /// false for an empty list.
        /// </summary>
        private bool isExist(List<string> list, string msg)
        {
            bool result = false;
            foreach (var tmp in list)
            {
                if (tmp == msg)
                {
                    result = true;
                    break;
                }
            }
            return result;
        }
        /// <summary>
        /// 获取当前加密配置的加密卡类型
        /// </summary>
        /// <returns></returns>
        private string SysCryptConfigType()
        {
            string cryptType = string.Empty;
            string sql = "select BAS_A1_30 from BAS_A1 where BAS_A1_60 = 0 and BAS_A1_50 = 1 and BAS_A1_20 = '904'";
            using (var reader = DataAccessor.ExecuteReader(sql))
            {
                while (reader.Read())
                {
                    cryptType = reader["BAS_A1_30"].ToString();
                }
            }
            return cryptType;
        }
        /// <summary>
        /// 获取当前加密介质的类型，狗或文件
        /// </summary>
        /// <returns></returns>
        private string SysCryptContentType()
        {
            string contentType = "905002";
            string sql = "select BAS_A1_30 from BAS_A1 where BAS_A1_60 = 0 and BAS_A1_50 = 1 and BAS_A1_20 = '905'";
            using (var reader = DataAccessor.ExecuteReader(sql))
            {
                while (reader.Read())
                {
                    contentType = reader["BAS_A1_30"].ToString();
                }
            }
            return contentType;
        }
        //本地读取加密狗内容
        /// <summary>
        /// 读取加密狗
        /// </summary>
        /// <param name="result"></param>
        /// <param name="comCode"></param>
        /// <returns></returns>
        public int ReaderLock(ref string result, ref string comCode)
        {
            int ret = 1;
            ret = OpenLock();
            // GetMessageByNum lists 8 as the device already being open, so the method accepts it
            // as well as 0.
            if (ret == 0 || ret == 8)
            {
                ret = PasswdLock();
                if (ret == 0)
                {
                    byte[] buf = new byte[512];
                    ret = LIV_read(_Handle, 0, buf);
                    // The whole 512-byte buffer is decoded, so the string keeps trailing NUL
                    // characters that callers strip before Base64 decoding.
                    result = System.Text.Encoding.Default.GetString(buf);
                    buf = null;
                    //获取锁号
                    buf = new byte[4];
                    ret = LIV_get_hardware_info(_Handle, buf);
                    // Bytes are written last to first, each as two uppercase hex digits, so
                    // {0x12,0x34,0x56,0x78} becomes 78563412. comCode is appended to, so the
                    // caller should pass it empty.
                    for (int i = 3; i >= 0; i--)
                    {
                        comCode += buf[i].ToString("X2");
                    }
                    CloseLock();
                }
            }
            return ret;
        }

        //读取加密狗信息，并返回唯一标识
        /// <summary>
        /// 检查所有计算机绑定的加密狗
        /// </summary>
        /// <param name="htLockInfo"></param>
        /// <returns></returns>
        public int ReaderLock(ref Hashtable htLockInfo, ref Hashtable htcomCode, ref int inum)
        {
            int ret = 1;
            while (OpenLock(inum) == 0)
            {
                ret = OpenLock(inum);
                if (ret == 0 || ret == 8)
                {
                    ret = PasswdLock();
                    if (ret == 0)
                    {
                        byte[] buf = new byte[512];
                        ret = LIV_read(_Handle, 0, buf);
                        // Entries are keyed by the int index, which is the same key callers use
                        // when they look them up with their loop counter.
                        htLockInfo.Add(inum, System.Text.Encoding.Default.GetString(buf));
                        buf = null;
                        //获取锁号
                        buf = new byte[4];
                        string comCode = string.Empty;
                        ret = LIV_get_hardware_info(_Handle, buf);
                        for (int i = 3; i >= 0; i--)
                        {
                            comCode += buf[i].ToString("X2");
                        }
                        htcomCode.Add(inum, comCode);
                        CloseLock();
                        // The handle is cleared after closing so the next index is opened from a
                        // reset field.
                        _Handle = 0;
                    }
                }
                // inum advances for every index that opened, including one whose password check
                // failed. That index has no entries in either table.
                inum = inum + 1;
            }
            return ret;
        }

        //写加密狗
        /// <summary>
        /// 写加密狗
        /// </summary>
        /// <param name="inputDate"></param>
        /// <returns></returns>
        public int WriteLock(string inputDate)
        {
            int ret = 1;
            ret = OpenLock();
            if (ret == 0 || ret == 8)
            {
                ret = PasswdLock();
                if (ret == 0)
                {
                    byte[] buf = System.Text.Encoding.Default.GetBytes(inputDate);
                    ret = LIV_write(this._Handle, 0, buf);
                    CloseLock();
                }
            }
            return ret;
        }

        //写加密狗
        public int WriteLock(string inputDate, int inum)
        {
            int ret = 1;
            ret = OpenLock(inum);
            if (ret == 0 || ret == 8)
            {
                ret = PasswdLock();
                if (ret == 0)
                {
                    byte[] buf = System.Text.Encoding.Default.GetBytes(inputDate);
                    ret = LIV_write(this._Handle, 0, buf);
                    CloseLock();
                }
            }
            return ret;
        }

        //打开第一把狗
        public int OpenLock()
        {
            // Both OpenLock overloads pass the same fixed vendor number and store the new handle
            // in _Handle, replacing any value already there.
            return LIV_open(1397576536, 0, ref _Handle);
        }

        //打开指定的第几把狗
        public int OpenLock(int inum)
        {
            return LIV_open(1397576536, inum, ref _Handle);
        }

        //验证指定狗密码
        public int PasswdLock()
        {
            // Checks the fixed eight-byte type-1 password on the device held in _Handle. Reads and
            // writes follow only when it returns 0.
            int ret = 1;
            byte[] newpasswd = new byte[8] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
            ret = LIV_passwd(_Handle, 1, newpasswd);
            return ret;
        }

        //关闭加密狗
        public int CloseLock()
        {
            // Closes the device held in _Handle but leaves the field's value unchanged.
            return LIV_close(_Handle);
        }

        //according to number to get message
        /// <summary>
        /// 加密狗消息
        /// </summary>
        /// <param name="number"></param>
        /// <returns></returns>
        public string GetMessageByNum(string number)
        {
            string message = String.Empty;
            switch (number)
            {
                case "0":
                    message = "操作成功";
                    break;
                case "1":
                    message = "打开设备失败";
                    break;
                case "2":
                    message = "未找到符合条件的设备";
                    break;
                case "3":
                    message = "参数错误";
                    break;
                case "4":
                    message = "块号错误";
                    break;
                case "5":
                    message = "与硬件通信错误";
                    break;
                case "6":
                    message = "密码错误";
                    break;
                case "7":
                    message = "没有权限";
                    break;
                case "8":
                    message = "设备已经打开";
                    break;
                case "9":
                    message = "内存分配失败";
                    break;
                case "10":
                    message = "不合法的升级包";
                    break;
                case "11":
                    message = "线程同步错误";
                    break;
                case "12":
                    message = "其它未知异常、错误";
                    break;
                default:
                    message = "其它操作错误";
                    break;
            }
            return message;
        }

        /// <summary>
        /// 判断哪把狗存在工程的秘钥
        /// </summary>
        /// <returns></returns>
        public int QueryCryptDogToSystem()
        { 
            int result = 0 ;
            try
            {
                var sql = " SELECT BAS_A1_50 FROM BAS_A1 WHERE BAS_A1_30='944002' ";
                // ExecuteScalar gives null when no row exists, and the key then stays empty.
                var proKey = DataAccessor.ExecuteScalar(sql);
                string key = string.Empty;
                if (null != proKey)
                {
                    key = proKey.ToString();
                }
                var htLockinfo = new Hashtable();
                var htcomInfo = new Hashtable();
                var htUpdate = new Hashtable();
                // This expected hardware string differs from the one used by the other methods, so
                // only that second group of devices is decoded here.
                var subcom = "44454D4F";
                var inum = 0;
                var value = ReaderLock(ref htLockinfo, ref htcomInfo, ref  inum).ToString();
                var content = new Hashtable();
                if (value == "0")
                {
                    for (var i = 0; i < inum; i++)
                    {
                        if (htcomInfo[i].ToString().Equals(subcom))
                        {
                            content.Add(i, EncryptObj.Base64Decode(
                                        EncryptObj.DESDecrypt(
                                        EncryptObj.Base64Decode(htLockinfo[i].ToString().Replace("\0", "")),
                                        EncryptObj.KeyDES)));
                            var dKey = ReadXMLInfo(content[i].ToString(), "key");
                            if (dKey.Equals(key))
                            {
                                result = i;
                                break;
                            }
                        }
                    }
                }
            }
            catch
            {
                // Any failure during reading or decoding reports index 0.
                result = 0;
            }
            return result;
        }
        #region 变量 

        /// <summary>
        /// Every native call reads or writes this single field, so the open, password, read or
        /// write, and close steps must run in order on the same instance.
        /// </summary>
        private int _Handle = 0;  //智能卡句柄
        #endregion
    }
}
