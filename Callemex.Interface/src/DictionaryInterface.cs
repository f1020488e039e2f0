/*
 * Serves dictionary data to web DropDownList and WinForms ComboBox controls and to callers that
 * want dictionary or asset-type objects. The overloads that take a dictionary class code pass
 * their arguments unchanged to the shared DictionaryBLL. The other methods build SQL text, run it
 * through DataAccessor.ExecuteReader and map each row into MsDict, DictLib or MsAssetType objects.
 * Asset-type listing goes through the public GetAllAstType, then the private overload, which can
 * look up a lay code to exclude a subtree and indents each name by its lay-code depth. Values
 * placed inside quoted literals pass through EscapeSql or EscapeSqlList first.
 */
using System;
using System.Text;
using System.Data;

using System.Collections.Generic;
using System.Windows.Forms;
using System.Web.UI.WebControls;

using Callemex.Utils;
using Callemex.SysDictionary;
using Callemex.Message;
using Callemex.Asm.Message;
namespace Callemex.Interface
{
    public class DictionaryInterface
    {
        /// <summary>
        /// One DictionaryBLL per DictionaryInterface, used by every forwarding method;
        /// GetMsDictObject(string) and GetDictObjectList create their own DictionaryBLL instead.
        /// </summary>
        private DictionaryBLL dictionaryBLL = new DictionaryBLL();

        #region Construct function
        /// <summary>
        /// Constructor Function.
        /// </summary>
        public DictionaryInterface()
        {
        }

        #endregion
        #region BindDropDown
        /// <summary>
        /// Bind DropDownList with Dictionary
        /// </summary>
        /// <param name="ddl">the control need to bind.</param>
        /// <param name="dictClassCode">Dictionary Class Code.</param>
        public void BindDropDown(ref DropDownList ddl, string dictClassCode)
        {
            // Each BindDropDown overload passes ddl by ref, so whatever DropDownList the BLL
            // assigns to the parameter is what the caller's variable holds afterwards.
            dictionaryBLL.BindDropDown(ref ddl, dictClassCode);
        }

        /// <summary>
        /// Bind DropDownList with Dictionary
        /// </summary>
        /// <param name="ddl">the control need to bind.</param>
        /// <param name="dictClassCode">Dictionary Class Code.</param>
        /// <param name="filterDictCodes">don`t show dictCodes</param>
        public void BindDropDown(ref DropDownList ddl, string dictClassCode, string filterDictCodes)
        {
            dictionaryBLL.BindDropDown(ref ddl, dictClassCode, filterDictCodes);
        }

        /// <summary>
        /// Bind DropDownList with Dictionary
        /// </summary>
        /// <param name="ddl">the control need to bind.</param>
        /// <param name="dictClassCode">Dictionary Class Code.</param>
        /// <param name="bEmptyHeader">Is empty header.</param>
        /// <param name="headerText">The header text.</param>
        public void BindDropDown(ref DropDownList ddl, string dictClassCode, bool bEmptyHeader, string headerText)
        {
            dictionaryBLL.BindDropDown(ref ddl, dictClassCode, bEmptyHeader, headerText);
        }

        /// <summary>
        /// Bind Drop Down Control
        /// </summary>
        /// <param name="ddl">Drop Down List</param>
        /// <param name="dictClassCode">Dict Class Code</param>
        /// <param name="enDefSel">default select type</param>
        /// <param name="selValue">selected value</param>
        public void BindDropDown(ref DropDownList ddl, string dictClassCode, eDefSelType enDefSel, string selValue)
        {
            dictionaryBLL.BindDropDown(ref ddl, dictClassCode, enDefSel, selValue);
        }

        /// <summary>
        /// Bind DropDownList with Dictionary
        /// </summary>
        /// <param name="ddl">the control need to bind.</param>
        /// <param name="dictClassCode">Dictionary Class Code.</param>
        /// <param name="filterDictCodes">filter dictType string</param>
        /// <param name="bEmptyHeader">Is empty header.</param>
        /// <param name="headerText">The header text.</param>
        public void BindDropDown(ref DropDownList ddl, string dictClassCode, string filterDictCodes, bool bEmptyHeader, string headerText)
        {
            dictionaryBLL.BindDropDown(ref ddl, dictClassCode, filterDictCodes, bEmptyHeader, headerText);
        }

        /// <summary>
        /// Bind DropDownList with Dictionary
        /// </summary>
        /// <param name="ddl">Drop Down List</param>
        /// <param name="dictClassCode">Dict Class Code</param>
        /// <param name="filterDictCodes">filter dictType string</param>
        /// <param name="enDefSel">default select type</param>
        /// <param name="selValue">selected value</param>
        public void BindDropDown(ref DropDownList ddl, string dictClassCode, string filterDictCodes, eDefSelType enDefSel, string selValue)
        {
            dictionaryBLL.BindDropDown(ref ddl, dictClassCode, filterDictCodes, enDefSel, selValue);
        }

        /// <summary>
        /// 传入字典列表非数据库读取
        /// </summary>
        /// <param name="ddl"></param>
        /// <param name="lstDict"></param>
        /// <param name="bEmptyHeader"></param>
        /// <param name="headerText"></param>
        public void BindDropDown(ref DropDownList ddl, List<DictLib> lstDict, bool bEmptyHeader, string headerText)
        {
            // Unlike the other overloads, this one binds a list the caller supplies and reads
            // nothing from the database itself.
            if (bEmptyHeader)
            {
                // Copies the list before inserting, so the caller's list keeps its items. A null
                // list becomes an empty one, which leaves a list holding only the header.
                lstDict = new List<DictLib>(lstDict ?? new List<DictLib>());
                // The header has an empty string as its value, so a selected header reads back as
                // an empty value.
                lstDict.Insert(0, new DictLib(headerText, string.Empty));
            }
            // Any header is already in lstDict, so false and an empty header text are passed here.
            // When bEmptyHeader is false, lstDict reaches this call exactly as given, null
            // included.
            ListControlUtils.BindDropDown(ref ddl, lstDict, false, "");
        }

        /// <summary>
        /// Bind DropDownList with Dictionary
        /// </summary>
        /// <param name="ddl">Drop Down List</param>
        /// <param name="dictClassCode">Dict Class Code</param>
        /// <param name="filterDictCodes">filter dictType string</param>
        /// <param name="bEmptyHeader">bEmptyHeader Is empty header.</param>
        /// <param name="headerText">headerText The header text.</param> 
        public void BindDropDown(ref DropDownList ddl, string dictClassCode, string filterDictCodes, bool bEmptyHeader, string headerText, eDefSelType enDefSel, string selValue)
        {
            dictionaryBLL.BindDropDown(ref ddl, dictClassCode, filterDictCodes, bEmptyHeader, headerText, enDefSel, selValue);
        }



        /// <summary>
        /// Same as the filtered overload, but the two category codes also narrow the entries; how
        /// they are matched is decided in DictionaryBLL.
        /// </summary>
        public void BindDropDown(ref DropDownList ddl, string dictClassCode, string filterDictCodes, string categoryCode1, string categoryCode2, bool bEmptyHeader, string headerText)
        {
            dictionaryBLL.BindDropDown(ref ddl, dictClassCode, filterDictCodes, categoryCode1, categoryCode2, bEmptyHeader, headerText);
        }
        #endregion BindDropDown

        #region BindComboBox
        /// <summary>
        /// Bind ComboBox with Dictionary
        /// </summary>
        /// <param name="cmb">the control need to bind.</param>
        /// <param name="dictClassCode">Dictionary Class Code.</param>
        public void BindComboBox(ref ComboBox cmb, string dictClassCode)
        {
            // The BindComboBox overloads match the BindDropDown ones parameter for parameter, but
            // take a WinForms ComboBox by ref.
            dictionaryBLL.BindComboBox(ref cmb, dictClassCode);
        }

        /// <summary>
        /// Bind ComboBox with Dictionary
        /// </summary>
        /// <param name="cmb">the control need to bind.</param>
        /// <param name="dictClassCode">Dictionary Class Code.</param>
        /// <param name="filterDictCodes">don`t show dictCodes</param>
        public void BindComboBox(ref ComboBox cmb, string dictClassCode, string filterDictCodes)
        {
            dictionaryBLL.BindComboBox(ref cmb, dictClassCode, filterDictCodes);
        }

        /// <summary>
        /// Bind ComboBox with Dictionary
        /// </summary>
        /// <param name="cmb">the control need to bind.</param>
        /// <param name="dictClassCode">Dictionary Class Code.</param>
        /// <param name="bEmptyHeader">Is empty header.</param>
        /// <param name="headerText">The header text.</param>
        public void BindComboBox(ref ComboBox cmb, string dictClassCode, bool bEmptyHeader, string headerText)
        {
            dictionaryBLL.BindComboBox(ref cmb, dictClassCode, bEmptyHeader, headerText);
        }

        /// <summary>
        /// Bind Drop Down Control
        /// </summary>
        /// <param name="cmb">ComboBox</param>
        /// <param name="dictClassCode">Dict Class Code</param>
        /// <param name="enDefSel">default select type</param>
        /// <param name="selValue">selected value</param>
        public void BindComboBox(ref ComboBox cmb, string dictClassCode, eDefSelType enDefSel, string selValue)
        {
            dictionaryBLL.BindComboBox(ref cmb, dictClassCode, enDefSel, selValue);
        }

        /// <summary>
        /// Bind ComboBox with Dictionary
        /// </summary>
        /// <param name="cmb">the control need to bind.</param>
        /// <param name="dictClassCode">Dictionary Class Code.</param>
        /// <param name="filterDictCodes">filter dictType string</param>
        /// <param name="bEmptyHeader">Is empty header.</param>
        /// <param name="headerText">The header text.</param>
        public void BindComboBox(ref ComboBox cmb, string dictClassCode, string filterDictCodes, bool bEmptyHeader, string headerText)
        {
            dictionaryBLL.BindComboBox(ref cmb, dictClassCode, filterDictCodes, bEmptyHeader, headerText);
        }

        /// <summary>
        /// Bind ComboBox with Dictionary
        /// </summary>
        /// <param name="cmb">Drop Down List</param>
        /// <param name="dictClassCode">Dict Class Code</param>
        /// <param name="filterDictCodes">filter dictType string</param>
        /// <param name="enDefSel">default select type</param>
        /// <param name="selValue">selected value</param>
        public void BindComboBox(ref ComboBox cmb, string dictClassCode, string filterDictCodes, eDefSelType enDefSel, string selValue)
        {
            dictionaryBLL.BindComboBox(ref cmb, dictClassCode, filterDictCodes, enDefSel, selValue);
        }

        /// <summary>
        /// Bind ComboBox with Dictionary
        /// </summary>
        /// <param name="cmb">Drop Down List</param>
        /// <param name="dictClassCode">Dict Class Code</param>
        /// <param name="filterDictCodes">filter dictType string</param>
        /// <param name="bEmptyHeader">bEmptyHeader Is empty header.</param>
        /// <param name="headerText">headerText The header text.</param> 
        public void BindComboBox(ref ComboBox cmb, string dictClassCode, string filterDictCodes, bool bEmptyHeader, string headerText, eDefSelType enDefSel, string selValue)
        {
            dictionaryBLL.BindComboBox(ref cmb, dictClassCode, filterDictCodes, bEmptyHeader, headerText, enDefSel, selValue);
        }

        /// <summary>
        /// The category-code variant for ComboBox, forwarded with its arguments in the same order
        /// as the DropDownList version.
        /// </summary>
        public void BindComboBox(ref ComboBox cmb, string dictClassCode, string filterDictCodes, string categoryCode1, string categoryCode2, bool bEmptyHeader, string headerText)
        {
            dictionaryBLL.BindComboBox(ref cmb, dictClassCode, filterDictCodes, categoryCode1, categoryCode2, bEmptyHeader, headerText);
        }
        #endregion BindComboBox

        #region GetMsDict
        /// <summary>
        /// 根据字典编码获取字典对象
        /// </summary>
        /// <param name="dictCode">字典编码</param>
        /// <returns></returns>
        public MsDict GetDictObject(string dictCode)
        {
            MsDict dict = null;
            // A null or empty code returns null without calling the BLL at all.
            if (string.IsNullOrEmpty(dictCode))
                return dict;

            dict = dictionaryBLL.GetDictObject(dictCode);
            return dict;
        }
        /// <summary>
        /// Forwards both codes to the BLL as given; GetDictObjectList calls the BLL method of the
        /// same name with an empty second code.
        /// </summary>
        public List<MsDict> GetMsDictList(string dictClassCode, string strDictCode)
        {
            return dictionaryBLL.GetMsDictList(dictClassCode, strDictCode);
        }
        public List<MsDict> GetMsDictList(string dictClassCode, string filterDictCodes, string categoryCode1, string categoryCode2)
        {
            return dictionaryBLL.GetMsDictList(dictClassCode, filterDictCodes, categoryCode1, categoryCode2);
        }

        /// <summary>
        /// getNameByCode
        /// </summary>
        /// <param name="dictCode">dictCode</param>
        /// <returns></returns>
        public string GetNameByCode(string dictCode)
        {
            return dictionaryBLL.GetNameByCode(dictCode);
        }
        #endregion GetMsDict

        #region  获取字典对象
        /// <summary>
        /// Unlike GetDictObject, there is no empty-code check here, and a fresh DictionaryBLL is
        /// used instead of the field.
        /// </summary>
        public MsDict GetMsDictObject(string dictCode)
        {
            return new DictionaryBLL().GetDictObject(dictCode);
        }
        #endregion

        #region 根据类别获取字典对象集合
        /// <summary>
        /// 根据类别获取字典对象集合
        /// </summary>
        /// <param name="dictType"></param>
        /// <param name="categoryCode"></param>
        /// <returns></returns>
        public List<MsDict> GetMsDictObject(string dictType, string categoryCode)
        {
            // An empty categoryCode returns null, but a query that matches no rows returns an
            // empty list, so callers must handle both.
            List<MsDict> list = new List<MsDict>();
            MsDict vo = null;

            if (string.IsNullOrEmpty(categoryCode))
                return null;

            // Each row must match both the type in BAS_A1_20 and the category in BAS_A1_100. A
            // null dictType escapes to null and concatenates as an empty literal, so it matches
            // only rows where BAS_A1_20 is ''. For example, a category of O'K is written as
            // 'O''K'.
            string sqlStr = "SELECT * FROM BAS_A1 WHERE BAS_A1_20='" + EscapeSql(dictType) + "' AND BAS_A1_100='" + EscapeSql(categoryCode) + "' ORDER BY BAS_A1_30 ";

            using (IDataReader reader = DataAccessor.ExecuteReader(sqlStr))
            {
                while (reader.Read())
                {
                    vo = new MsDict();

                    // Each column is read with ToString, so database NULLs, which the reader
                    // returns as DBNull, become empty strings rather than null fields.
                    vo.dicId = reader["BAS_A1_10"].ToString();
                    vo.dicTypeCode = reader["BAS_A1_20"].ToString();
                    vo.engCode = reader["BAS_A1_30"].ToString();
                    vo.dicName = reader["BAS_A1_40"].ToString();
                    vo.dicValue = reader["BAS_A1_50"].ToString();
                    vo.status = reader["BAS_A1_60"].ToString();
                    vo.order = reader["BAS_A1_70"].ToString();
                    vo.remark1 = reader["BAS_A1_80"].ToString();
                    vo.remark2 = reader["BAS_A1_90"].ToString();
                    vo.categoryCode1 = reader["BAS_A1_100"].ToString();
                    vo.categoryCode2 = reader["BAS_A1_110"].ToString();
                    vo.selectedFlag = reader["BAS_A1_120"].ToString();
                    vo.categoryCode3 = reader["BAS_A1_130"].ToString();
                    vo.categoryCode4 = reader["BAS_A1_140"].ToString();
                    vo.categoryCode5 = reader["BAS_A1_150"].ToString();
                    vo.string1 = reader["BAS_A1_160"].ToString();
                    vo.string2 = reader["BAS_A1_170"].ToString();
                    vo.string3 = reader["BAS_A1_180"].ToString();
                    vo.string4 = reader["BAS_A1_190"].ToString();
                    vo.string5 = reader["BAS_A1_200"].ToString();

                    list.Add(vo);
                }
            }
            return list;
        }
        #endregion

        #region 根据Code获取Id
        /// <summary>
        /// 根据Code获取Id
        /// </summary>
        /// <param name="codeSql"></param>
        /// <returns></returns>
        public string GetDictIdsByCodes(string codeSql)
        {
            // codeSql is appended verbatim after WHERE, so the caller must pass a complete
            // condition on BAS_A1 columns, quoting included.
            string idStr = string.Empty;
            string sqlStr = "SELECT BAS_A1_10 FROM BAS_A1 WHERE " + codeSql;

            using (IDataReader reader = DataAccessor.ExecuteReader(sqlStr))
            {
                while (reader.Read())
                {
                    // Each id is followed by a comma. Ids 5 and 9 build "5,9,", which the trim
                    // turns into "5,9". With no rows the result stays an empty string.
                    idStr += reader["BAS_A1_10"].ToString() + ",";
                }
            }
            // TrimEnd removes every trailing comma, so an empty last id also disappears: ids "5"
            // and "" give "5,," and then "5".
            idStr = idStr.TrimEnd(',');
            return idStr;
        }
        #endregion

        #region 根据类型获取执行语句
        /// <summary>
        /// 根据类型获取执行语句
        /// </summary>
        /// <param name="dictType"></param>
        /// <returns></returns>
        public string GetUpdateStrByType(string dictType)
        {
            // Returns the BAS_A1_80 text of the row whose BAS_A1_30 equals dictType, or an empty
            // string.
            string strSql = string.Empty;
            try
            {
                string sqlStr = " SELECT * FROM BAS_A1 where BAS_A1_30 = '" + EscapeSql(dictType) + "' ";

                using (System.Data.IDataReader reader = Callemex.Utils.DataAccessor.ExecuteReader(sqlStr))
                {
                    // If several rows match, the last row with a non-NULL BAS_A1_80 wins. NULL
                    // rows are skipped, so they leave an earlier value in place.
                    while (reader.Read())
                    {
                        if (null != reader["BAS_A1_80"]
                            && DBNull.Value != reader["BAS_A1_80"])
                        {
                            strSql = reader["BAS_A1_80"].ToString();
                        }
                    }
                }
            }
            catch
            {
            }
            return strSql;
        }
        #endregion

        /// <summary>
        /// 根据字典
        /// </summary>
        /// <param name="dictCodeStr"></param>
        /// <returns></returns>
        public List<MsDict> GetClickSel(string dictCodeStr)
        {
            // An empty input returns null, while no matching rows returns an empty list.
            if (string.IsNullOrEmpty(dictCodeStr))
                return null;

            // dictCodeStr is several codes joined by the three characters quote-comma-quote,
            // without the outer quotes. For example, A','B becomes IN ('A','B'). EscapeSqlList
            // escapes each code separately, so the separators survive.
            string sqlStr = "select BAS_A1_10,BAS_A1_20,BAS_A1_30,BAS_A1_40 from BAS_A1 where BAS_A1_100 in ('" + EscapeSqlList(dictCodeStr) + "')";
            //排序
            sqlStr += " "
              + " order by BAS_A1_70 ";

            List<MsDict> list = new List<MsDict>();

            using (IDataReader reader = DataAccessor.ExecuteReader(sqlStr))
            {
                while (reader.Read())
                {
                    // Only four columns are selected, so every other MsDict field keeps the value
                    // a new MsDict starts with.
                    MsDict dict = new MsDict();
                    dict.dicId = reader["BAS_A1_10"].ToString();
                    dict.dicTypeCode = reader["BAS_A1_20"].ToString();
                    dict.engCode = reader["BAS_A1_30"].ToString();
                    dict.dicName = reader["BAS_A1_40"].ToString();
                    list.Add(dict);
                }
            }
            return list;
        }


        /// <summary>
        /// Runs the same query as GetClickSel but yields text/value pairs: BAS_A1_40 is shown and
        /// BAS_A1_30 is the value, ordered by BAS_A1_70.
        /// </summary>
        public List<DictLib> GetDictLibList(string dictCodeStr)
        {
            if (string.IsNullOrEmpty(dictCodeStr))
                return null;

            string sqlStr = "select BAS_A1_10,BAS_A1_20,BAS_A1_30,BAS_A1_40 from BAS_A1 where BAS_A1_100 in ('" + EscapeSqlList(dictCodeStr) + "')";
            //排序
            sqlStr += " "
              + " order by BAS_A1_70 ";

            List<DictLib> list = new List<DictLib>();

            using (IDataReader reader = DataAccessor.ExecuteReader(sqlStr))
            {
                while (reader.Read())
                {
                    DictLib dict = new DictLib();
                    dict.dictText = reader["BAS_A1_40"].ToString();
                    dict.dictValue = reader["BAS_A1_30"].ToString();
                    list.Add(dict);
                }
            }
            return list;
        }

        /// <summary>
        /// codeType uses the same quote-comma-quote list format as GetClickSel. An empty codeType
        /// returns null.
        /// </summary>
        public List<DictLib> GetRuleAttrDict(string codeType)
        {
            if (string.IsNullOrEmpty(codeType))
                return null;

            string sqlStr = "SELECT DIC_D3_10,DIC_D3_110 FROM DIC_D3 WHERE DIC_D3_20 in ('" + EscapeSqlList(codeType) + "')";
            //排序
            sqlStr += " ORDER BY DIC_D3_10 ";

            List<DictLib> list = new List<DictLib>();

            using (IDataReader reader = DataAccessor.ExecuteReader(sqlStr))
            {
                while (reader.Read())
                {
                    DictLib dict = new DictLib();
                    dict.dictText = reader["DIC_D3_110"].ToString();
                    dict.dictValue = reader["DIC_D3_10"].ToString();

                    // Texts are de-duplicated. Because rows arrive ordered by DIC_D3_10, the first
                    // row in that order supplies the value for each repeated DIC_D3_110 text.
                    if (!isExistList(list, dict.dictText))
                    {
                        list.Add(dict);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Linear scan with an ordinal, case-sensitive string comparison. Called once per row, so
        /// building the list takes time that grows with the square of the number of distinct texts.
        /// </summary>
        private bool isExistList(List<DictLib> dictLibList, string dictText)
        {
            bool isExist = false;

            for (int dictLibIndex = 0; dictLibIndex < dictLibList.Count; dictLibIndex++)
            {
                if (dictLibList[dictLibIndex].dictText == dictText)
                {
                    isExist = true;
                    break;
                }
            }
            return isExist;
        }

        public List<MsDict> GetDictObjectList(string dictType)
        {
            return new DictionaryBLL().GetMsDictList(dictType, "");
        }

        #region 获取所有资产类别

        /// <summary>
        /// 获取所有资产类别列表（带"请选择"头部列）
        /// </summary>
        /// <param name="filterAstTypeId">过滤的资产类别</param>
        /// <param name="bAllowHeader">是否带"请选择"列</param>
        /// <param name="headerText">顶部列名</param>
        /// <param name="headerValue">顶部列值</param>
        /// <returns></returns>
        public List<DictLib> GetAllAstType(string filterAstTypeId, bool bAllowHeader, string headerText, string headerValue)
        {
            // The indented list is built first and the header goes in afterwards at index 0, so
            // the header text is never indented and is not removed by the filter.
            List<Callemex.Message.DictLib> listAstType = GetAllAstType(filterAstTypeId);

            if (bAllowHeader)
            {
                DictLib dictLib = new Callemex.Message.DictLib(headerText, headerValue);
                listAstType.Insert(0, dictLib);
            }
            return listAstType;
        }

        /// <summary>
        /// 根据资产类别编号获取类别名称
        /// </summary>
        /// <param name="categoryId">资产类别编号</param>
        /// <returns></returns>
        public string GetCategoryNameById(string categoryId)
        {
            string categoryName = string.Empty;

            // An empty id and an id with no matching DIC_A4 row both return an empty string.
            if (string.IsNullOrEmpty(categoryId))
                return categoryName;

            string strSql = "SELECT * FROM DIC_A4 WHERE DIC_A4_10='" + EscapeSql(categoryId) + "'";

            using (IDataReader reader = DataAccessor.ExecuteReader(strSql))
            {
                // Only the first row is read. The name comes from DIC_A4_40, and a NULL there
                // becomes an empty string.
                if (reader.Read() && null != reader[0])
                    categoryName = reader["DIC_A4_40"].ToString();
            }
            return categoryName;
        }

        /// <summary>
        /// 根据资产类别编号获取类别信息
        /// </summary>
        /// <param name="categoryId">资产类别编号</param>
        /// <returns></returns>
        public MsAssetType GetCategoryInfoById(string categoryId)
        {
            // An empty id returns null, but an id with no matching row returns the blank
            // MsAssetType created here, with its fields left as they start out.
            MsAssetType assetType = new MsAssetType();

            if (string.IsNullOrEmpty(categoryId))
                return null;

            StringBuilder strSql = new StringBuilder();
            // The LEFT JOIN finds the BAS_A1 row whose BAS_A1_30 equals the type's DIC_A4_90 and
            // takes its BAS_A1_40 as measureUnitDesc. With no such row, the alias reads as NULL
            // and maps to an empty string.
            strSql.Append(" SELECT *,BAS_A1_40 AS measureUnitDesc FROM DIC_A4 LEFT JOIN BAS_A1 ON BAS_A1_30=DIC_A4_90");
            strSql.Append(" WHERE DIC_A4_10='").Append(EscapeSql(categoryId)).Append("'");

            using (IDataReader reader = DataAccessor.ExecuteReader(strSql.ToString()))
            {
                // Only the first row is mapped, so if several BAS_A1 rows share the joined code,
                // the extra joined rows are ignored.
                if (reader.Read() && null != reader[0])
                {
                    assetType.typeId = reader["DIC_A4_10"].ToString();
                    assetType.layCode = reader["DIC_A4_20"].ToString();
                    assetType.typeCode = reader["DIC_A4_30"].ToString();
                    assetType.chineseName = reader["DIC_A4_40"].ToString();
                    assetType.engName = reader["DIC_A4_50"].ToString();
                    assetType.orderNo = reader["DIC_A4_60"].ToString();
                    assetType.deprYear1 = reader["DIC_A4_70"].ToString();
                    assetType.deprYear2 = reader["DIC_A4_80"].ToString();
                    assetType.measureUnit = reader["DIC_A4_90"].ToString();
                    assetType.measureUnitDesc = reader["measureUnitDesc"].ToString();
                    assetType.memo = reader["DIC_A4_100"].ToString();
                    assetType.isHasChild = reader["DIC_A4_110"].ToString();
                    assetType.typeCode1 = reader["DIC_A4_120"].ToString();
                    assetType.typeCode2 = reader["DIC_A4_130"].ToString();
                    assetType.typeCode3 = reader["DIC_A4_140"].ToString();
                    assetType.typeCode4 = reader["DIC_A4_150"].ToString();
                    assetType.typeCode5 = reader["DIC_A4_160"].ToString();
                    assetType.depValueRate = reader["DIC_A4_170"].ToString();
                    assetType.depMethod = reader["DIC_A4_180"].ToString();
                }
            }
            return assetType;
        }

        /// <summary>
        /// 获取所有资产类别列表
        /// </summary>
        /// <param name="filterAstTypeId">过滤的资产类别</param>
        /// <returns></returns>
        private List<Callemex.Message.DictLib> GetAllAstType(string filterAstTypeId)
        {
            List<Callemex.Message.DictLib> list = new List<Callemex.Message.DictLib>();

            // Stays empty when no filter id is given or when the id has no row, and then no rows
            // are excluded.
            string filterTypeLayCode = "";

            if (!string.IsNullOrEmpty(filterAstTypeId))
                filterTypeLayCode = getAstTypeLayCodeById(filterAstTypeId);

            // Only rows with DIC_A4_110 equal to '0' are listed. The 1=1 lets the optional clause
            // be appended with a leading AND.
            string strAnd = " 1=1 AND DIC_A4_110='0' ";

            if (!string.IsNullOrEmpty(filterTypeLayCode))
                strAnd += "AND DIC_A4_20 NOT LIKE '" + filterTypeLayCode + "%'";//获取类别时顾虑到自身及子级类别

            // Rows come back sorted by lay code and then by DIC_A4_60, and the list keeps that
            // order.
            string strSql = "SELECT DIC_A4_10 AS ASTTYPEID,DIC_A4_20 AS TYPELAYCODE,DIC_A4_40 AS ASTTYPENAME FROM DIC_A4 WHERE " + strAnd + "ORDER BY DIC_A4_20 ASC,DIC_A4_60 ASC";

            string typeId = "";
            string typeLayCode = "";
            string typeName = "";

            using (IDataReader reader = DataAccessor.ExecuteReader(strSql))
            {
                while (reader.Read())
                {
                    typeId = reader["ASTTYPEID"].ToString();
                    typeLayCode = reader["TYPELAYCODE"].ToString();
                    typeName = reader["ASTTYPENAME"].ToString();
                    // The displayed name gets indentation from the lay-code length, while the
                    // value stays the raw type id.
                    typeName = dealAstTypeName(typeLayCode, typeName);
                    DictLib astType = new DictLib(typeName, typeId);
                    list.Add(astType);
                }
            }
            return list;
        }

        /// <summary>
        /// Returns the DIC_A4_20 lay code of one type, or an empty string for an empty id or a
        /// missing row.
        /// </summary>
        private string getAstTypeLayCodeById(string astTypeId)
        {
            string typeLayCode = "";

            if (string.IsNullOrEmpty(astTypeId))
                return typeLayCode;

            string strSql = "SELECT DIC_A4_20 AS LAYCODE FROM DIC_A4 WHERE DIC_A4_10='" + EscapeSql(astTypeId) + "'";

            using (IDataReader reader = DataAccessor.ExecuteReader(strSql))
            {
                if (reader.Read() && null != reader[0])
                    typeLayCode = reader["LAYCODE"].ToString();
            }
            return typeLayCode;
        }

        /// <summary>
        /// Prefixes the name with one ideographic space (U+3000) for each full four-character
        /// lay-code group after the first.
        /// </summary>
        private string dealAstTypeName(string typeLayCode, string astTypeName)//为资产类别下拉列表显示使用
        {
            string result = "";

            // An empty name returns an empty string whatever the depth, so such a row shows as
            // blank text.
            if (string.IsNullOrEmpty(astTypeName))
                return "";

            int len = typeLayCode.Length;
            // Integer division ignores leftover characters. A lay code of length 12 gives i = 3
            // and two spaces, length 8 gives one space, and lengths 4 to 7 give none.
            int i = len / 4;

            for (int j = i - 1; j > 0; j--)
                result += "\u3000";

            result += astTypeName;

            return result;
        }
        #endregion

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal; it''s is how
        /// it's comes out. Null passes through as null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Splits on the quote-comma-quote separator, escapes each part and rejoins with the same
        /// separator. For example, A','B'C becomes A','B''C, so only quotes inside the codes are
        /// doubled. Null returns null.
        /// </summary>
        private static string EscapeSqlList(string values)
        {
            if (values == null)
                return null;

            string[] parts = values.Split(new string[] { "','" }, StringSplitOptions.None);
            for (int i = 0; i < parts.Length; i++)
                parts[i] = EscapeSql(parts[i]);

            return string.Join("','", parts);
        }
    }
}
