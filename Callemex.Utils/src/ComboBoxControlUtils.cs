/*
 * Fills ComboBox and ListBox controls with DictLib items, bound with dictText shown and dictValue
 * as the value. Items come either from a database table, read as ID/NAME pairs, or from a list the
 * caller supplies. Each method unbinds and clears the control first, then assigns the new list.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Callemex.Message;
using System.Data;

namespace Callemex.Utils
{
    /// <summary>
    /// ComboBox辅助类
    /// </summary>
    public class ComboBoxControlUtils
    {
        /// <summary>
        /// 绑定ComboBox值(组形式)
        /// </summary>
        /// <param name="cmb">ComboBox</param>
        /// <param name="tableName">表名</param>
        /// <param name="primaryKey">主键</param>
        /// <param name="nameField">名称字段名</param>
        /// <param name="emptyHeader">首行是否为空选项</param>
        /// <param name="headerText">空选项文本</param>
        public static void BindComboBox(ref ComboBox cmb, string tableName, string primaryKey, string nameField, bool emptyHeader, string headerText)
        {
            // DataSource must be cleared before Items.Clear, because WinForms does not allow the
            // Items collection to change while a data source is bound.
            cmb.DataSource = null;
            cmb.Items.Clear();
            // The columns are aliased to ID and NAME so the reader loop can use fixed names
            // whatever the real column names are; the arguments go into the SQL text exactly as
            // given.
            string strSql = "SELECT " + primaryKey + " AS ID," + nameField + " AS NAME FROM " + tableName;
            List<DictLib> list = new List<DictLib>();
            DictLib dict = null;
            // The optional blank entry is added before any rows, so it is always at index 0 and
            // has an empty value.
            if (emptyHeader)
            {
                dict = new DictLib();
                dict.dictText = headerText;
                dict.dictValue = "";
                list.Add(dict);
            }

            IDataReader dr = DataAccessor.ExecuteReader(strSql);
            // The using block disposes the reader even if Read or a field access throws.
            using (dr)
            {
                while (dr.Read())
                {
                    dict = new DictLib();
                    // A DBNull field turns into an empty string through ToString.
                    dict.dictText = dr["NAME"].ToString();
                    dict.dictValue = dr["ID"].ToString();
                    list.Add(dict);
                }
            }
            cmb.DataSource = list;
            // These member names must match the DictLib fields or binding fails to show the text
            // and value.
            cmb.DisplayMember = "dictText";
            cmb.ValueMember = "dictValue";
        }

        public static void BindComboBox(ref ComboBox cmb, string tableName, string primaryKey, string nameField, bool emptyHeader, string headerText,string whereClause)
        {
            cmb.DataSource = null;
            cmb.Items.Clear();
            string strSql = "SELECT " + primaryKey + " AS ID," + nameField + " AS NAME FROM " + tableName;
            // A null or empty whereClause becomes "1=1", so table "T" gives "... FROM T WHERE 1=1"
            // and the SQL stays valid.
            string strWhere = string.IsNullOrEmpty(whereClause) ? "1=1" : whereClause;
            strSql = strSql+" WHERE "+ strWhere;
            List<DictLib> list = new List<DictLib>();
            DictLib dict = null;
            if (emptyHeader)
            {
                dict = new DictLib();
                dict.dictText = headerText;
                dict.dictValue = "";
                list.Add(dict);
            }

            IDataReader dr = DataAccessor.ExecuteReader(strSql);
            using (dr)
            {
                while (dr.Read())
                {
                    dict = new DictLib();
                    dict.dictText = dr["NAME"].ToString();
                    dict.dictValue = dr["ID"].ToString();
                    list.Add(dict);
                }
            }
            cmb.DataSource = list;
            cmb.DisplayMember = "dictText";
            cmb.ValueMember = "dictValue";
        }

        /// <summary>
        /// 绑定ComboBox值(组形式)
        /// </summary>
        /// <param name="cmb">ComboBox控件</param>
        /// <param name="lstDict">数据列表</param>
        /// <param name="isSetSelValue">是否设置选定值</param>
        /// <param name="selValue">选定值</param>
        public static void BindComboBox(ref ComboBox cmb, List<DictLib> lstDict, bool isSetSelValue, string selValue)
        {
            cmb.DataSource = null;
            cmb.Items.Clear();
            // A null or empty list leaves the control empty and unbound, and selValue is ignored.
            if (lstDict != null && lstDict.Count > 0)
            {
                cmb.DataSource = lstDict;
                cmb.DisplayMember = "dictText";
                cmb.ValueMember = "dictValue";
                if (isSetSelValue)
                {
                    // The selection is matched against dictValue, not the displayed text.
                    cmb.SelectedValue = selValue;
                }
            }
        }

        /// <summary>
        /// 绑定listBox值(组形式)
        /// </summary>
        /// <param name="lstBox">listBox控件</param>
        /// <param name="lstDict">数据列表</param>
        /// <param name="isSetSelValue">是否设置选定值</param>
        /// <param name="selValue">选定值</param>
        public static void BindComboBox(ref ListBox lstBox, List<DictLib> lstDict, bool isSetSelValue, string selValue)
        {
            // Same steps as the ComboBox overload, applied to a ListBox.
            lstBox.DataSource = null;
            lstBox.Items.Clear();
            if (lstDict != null && lstDict.Count > 0)
            {
                lstBox.DataSource = lstDict;
                lstBox.DisplayMember = "dictText";
                lstBox.ValueMember = "dictValue";
                if (isSetSelValue)
                {
                    lstBox.SelectedValue = selValue;
                }
            }
        }
    }
}
