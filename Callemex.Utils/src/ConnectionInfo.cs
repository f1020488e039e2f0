/*
 * Builds database connection strings from an INI file, read through the Win32 profile-string API.
 * Each public read first resolves the unit identifier: from application state, else from
 * Common.GetPduIdentify. It then locates Config\EnviromentConfig.ini under the web root when
 * Common.FrameType is "BS", or under Common.SysRootPath otherwise, and reads keys with
 * IniReadValue. Nothing is cached, so every call re-reads the file and edits take effect on the
 * next call. DBTYPE in the DBENVIROMENT section decides which section supplies the connection
 * settings.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Web;

using System.Runtime.InteropServices;

namespace Callemex.Utils
{
    /// <summary>
    /// 获取配置文件中关于数据库的连接信息
    /// </summary>
    public class ConnectionInfo
    {
        /// <summary>
        /// 写ini文件(特殊要求，写入值中，不用单引号括起来)
        /// </summary>
        /// <param name="section"></param>
        /// <param name="key"></param>
        /// <param name="val"></param>
        /// <param name="filePath"></param>
        [DllImport("kernel32", EntryPoint = "WritePrivateProfileString")]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);

        /// <summary>
        /// 读ini文件
        /// </summary>
        /// <param name="section"></param>
        /// <param name="key"></param>
        /// <param name="def"></param>
        /// <param name="retVal"></param>
        /// <param name="size"></param>
        /// <param name="filePath"></param>
        /// <returns></returns>
        [DllImport("kernel32", EntryPoint = "GetPrivateProfileString")]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

        /// <summary>
        /// 获取当前的数据库连接字符串
        /// </summary>
        /// <returns></returns>
        public string GetConnectionString()
        {
            string connstr = string.Empty;

            string pduIdentify = getPduIdentify();

            string cfg_file_path = GetCondifFilePath(pduIdentify);

            // Each branch test calls GetDataBaseType again, re-reading the file up to three times;
            // an empty or unknown DBTYPE makes Enum.Parse throw here instead of returning an empty
            // string.
            if (GetDataBaseType() == DataBaseType.SQLServer)
            {
                // Missing keys read as empty strings, giving fragments such as PASSWORD=; instead
                // of an error.
                connstr = "SERVER=" + IniReadValue("SQL Server", "SERVER", cfg_file_path) + ";"
                    + "DATABASE=" + IniReadValue("SQL Server", "DATABASE", cfg_file_path) + ";"
                    + "USER ID=" + IniReadValue("SQL Server", "USER ID", cfg_file_path) + ";"
                    + "PASSWORD=" + IniReadValue("SQL Server", "PASSWORD", cfg_file_path) + ";";
            }
            else if (GetDataBaseType() == DataBaseType.Oracle)
            {
                // The Oracle and Access strings carry a PROVIDER keyword, which the SQL Server
                // form does not.
                connstr = "PROVIDER=" + IniReadValue("ORACLE", "PROVIDER", cfg_file_path) + ";"
                 + "DATA SOURCE=" + IniReadValue("ORACLE", "DATA SOURCE", cfg_file_path) + ";"
                 + "USER ID=" + IniReadValue("ORACLE", "USER ID", cfg_file_path) + ";"
                 + "PASSWORD=" + IniReadValue("ORACLE", "PASSWORD", cfg_file_path) + ";";
            }
            else if (GetDataBaseType() == DataBaseType.Access)
            {
                // The Access password comes from a key of the same name, Jet OLEDB:Database
                // Password, in the ACCESS section.
                connstr = "Provider=" + IniReadValue("ACCESS", "Provider", cfg_file_path) + ";"
                + "Data Source=" + IniReadValue("ACCESS", "Data Source", cfg_file_path) + ";"
                + "Persist Security Info=" + IniReadValue("ACCESS", "Persist Security Info", cfg_file_path) + ";"
                + "User Id=" + IniReadValue("ACCESS", "User Id", cfg_file_path) + ";"
                + "Jet OLEDB:Database Password=" + IniReadValue("ACCESS", "Jet OLEDB:Database Password", cfg_file_path) + ";"; 
            }

            // Empty when DBTYPE parses to a DataBaseType other than the three handled above.
            return connstr;
        }

        /// <summary>
        /// 获取当前的接口数据库连接字符串
        /// </summary>
        /// <returns></returns>
        public string GetInterfaceConnectionString()
        {
            string connstr = string.Empty;

            string pduIdentify = getPduIdentify();

            string cfg_file_path = GetCondifFilePath(pduIdentify);

            // Only IniReadValue can throw here; on failure connstr is never assigned, so an empty
            // string is returned instead of a partial one.
            try
            {
                // Always uses the SQL Server form, from the "SQL Server Interface" section,
                // whatever DBTYPE says.
                connstr = "SERVER=" + IniReadValue("SQL Server Interface", "SERVER", cfg_file_path) + ";"
                    + "DATABASE=" + IniReadValue("SQL Server Interface", "DATABASE", cfg_file_path) + ";"
                    + "USER ID=" + IniReadValue("SQL Server Interface", "USER ID", cfg_file_path) + ";"
                    + "PASSWORD=" + IniReadValue("SQL Server Interface", "PASSWORD", cfg_file_path) + ";";
            }
            catch
            {
            }

            return connstr;
        }


        /// <summary>
        /// 获得数据库类型
        /// </summary>
        /// <returns></returns>
        public DataBaseType GetDataBaseType()
        {
            string dbType = string.Empty;

            string pduIdentify = getPduIdentify();

            string cfg_file_path = GetCondifFilePath(pduIdentify);

            dbType = IniReadValue("DBENVIROMENT", "DBTYPE", cfg_file_path);

            // Enum.Parse accepts a member name or a numeric string, matched case-sensitively; an
            // empty value or an unknown name throws ArgumentException.
            return (DataBaseType)Enum.Parse(typeof(DataBaseType), dbType);
        }

        /// <summary>
        /// 获取数据库备份类型
        /// </summary>
        /// <returns></returns>
        public string GetDbBackupType()
        {
            string dbType = string.Empty;

            string pduIdentify = getPduIdentify();

            string cfg_file_path = GetCondifFilePath(pduIdentify);

            // Returned raw; an absent key gives an empty string.
            dbType = IniReadValue("DBENVIROMENT", "DBBACKUPTYPE", cfg_file_path);

            return dbType;
        }

        /// <summary>
        /// 获得数据库类型数字类型
        /// 0:sqlserver|1:oracle
        /// </summary>
        /// <returns></returns>
        public string GetDataBaseTypeNumber()
        {
            string dbType = string.Empty;

            string pduIdentify = getPduIdentify();

            string cfg_file_path = GetCondifFilePath(pduIdentify);

            // Reads the same DBTYPE key as GetDataBaseType but returns it unparsed, so bad content
            // never throws here.
            dbType = IniReadValue("DBENVIROMENT", "DBTYPE", cfg_file_path);

            return dbType;
        }



        /// <summary>
        /// 获取ini配置文件路径
        /// </summary>
        /// <param name="sPduIdentify"></param>
        /// <returns></returns>
        private static string GetCondifFilePath(string sPduIdentify)
        {
            string cfg_file_path = string.Empty;

            try
            {
                // Any exception, such as having no current HttpContext in the "BS" branch, is
                // swallowed, and the caller gets the empty path.
                if (Common.FrameType == "BS")
                {
                    string sCurrentPath = RequestContext.GetRelativelyPath();
                    //取得宿主程序路径
                    cfg_file_path = HttpContext.Current.Server.MapPath(sCurrentPath) + "\\Config\\EnviromentConfig.ini";
                }
                else
                {
                    cfg_file_path = Common.SysRootPath() + "Config\\EnviromentConfig.ini";
                }


            }
            catch (Exception ex)
            {
            }

            return cfg_file_path;
        }

        /// <summary>
        /// 读取文本文件信息
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        private static List<string> GetFileInfoList(string filePath)
        {

            List<string> sConnectionString = new List<string>();

            // A missing file yields an empty list instead of an exception; each line is kept as
            // read, blank lines included.
            if (File.Exists(filePath))
            {
                StreamReader file = new StreamReader(filePath);
                if (file != null)
                {
                    string sln = string.Empty;
                    while ((sln = file.ReadLine()) != null)
                    {
                        sConnectionString.Add(sln);
                    }
                }

                file.Close();
            }

            return sConnectionString;

        }

        /// <summary>
        /// 获取单位标识
        /// </summary>
        /// <returns></returns>
        private static string getPduIdentify()
        {
            string sIdentify = string.Empty;

            //特别说明：当出现异常的时候，需要调用Common.GetPduIdentify().
            //这是因为获取不到Application["PduIdentify"],则需要读取配置文件中的单位标识。                       

            try
            {
                // Throws NullReferenceException when there is no HttpContext or no PduIdentify
                // entry; that is how desktop hosts reach the fallback.
                sIdentify = HttpContext.Current.Application["PduIdentify"].ToString();
            }
            catch
            {
                // The fallback builds the identifier from ConfigLib settings, defaulting to MOA
                // and 1.
                sIdentify = Common.GetPduIdentify();
            }
            return sIdentify;
        }

        /// <summary>
        /// 写ini文件
        /// </summary>
        /// <param name="Section">节点名</param>
        /// <param name="Key">键名</param>
        /// <param name="Value">值</param>
        /// <param name="filepath">ini文件路径</param>
        /// <returns></returns>
        public void IniWriteValue(string Section, string Key, string Value, string filepath)
        {
            // The value is written as given, without added quotes; under the Win32 API a null
            // Value deletes the key and a null Key deletes the whole section.
            WritePrivateProfileString(Section, Key, Value, filepath);
        }
        /// <summary>
        /// 读ini文件
        /// </summary>
        /// <param name="Section">节点名</param>
        /// <param name="Key">键名</param>
        /// <param name="filepath">ini文件路径</param>
        /// <returns></returns>
        public string IniReadValue(string Section, string Key, string filepath)
        {
            // The buffer holds 255 characters, so longer values come back truncated; a missing
            // section, key or file returns the empty default.
            StringBuilder temp = new StringBuilder(255);
            GetPrivateProfileString(Section, Key, "", temp, 255, filepath);
            return temp.ToString();
        }
    }
}
