/*
 * Fills web list controls either from a database query or from a list of DictLib entries. The
 * query overloads build a SELECT that aliases the caller's value column as ID and the text column
 * as NAME. They run it through DataAccessor.ExecuteReader and add one ListItem per row, in reader
 * order. The DictLib overloads copy dictText and dictValue pairs and can preselect a value. Every
 * overload clears the control's existing items first, so calling one again replaces the items
 * instead of appending.
 */
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Web.UI.HtmlControls;
using Callemex.Message;

namespace Callemex.Utils
{
    public class ListControlUtils
    {
        /// <summary>
        /// 绑定下拉列表
        /// </summary>
        /// <param name="ddl">下拉列表控件</param>
        /// <param name="tableName">表名</param>
        /// <param name="primaryKey">ValueField</param>
        /// <param name="nameField">TextField</param>
        /// <param name="emptyHeader">是否要空行</param>
        /// <param name="headerText">空行文字</param>
        public static void BindDropDown(ref DropDownList ddl, string tableName, string primaryKey, string nameField, bool emptyHeader, string headerText)
        {
            ddl.Items.Clear();

            // Names are inserted verbatim, so any column expression works; "UserId", "UserName"
            // and "Users" give SELECT UserId AS ID,UserName AS NAME FROM Users.
            string strSQL = "SELECT " + primaryKey + " AS ID," + nameField + " AS NAME FROM " + tableName;

            // The header goes in before any row, with an empty value, so it stays at index 0 and
            // is what a DropDownList shows when nothing else is selected.
            if (emptyHeader) ddl.Items.Add(new ListItem(headerText, ""));

            // If ExecuteReader throws, the exception leaves before the try block, so there is no
            // reader to dispose.
            IDataReader idr = DataAccessor.ExecuteReader(strSQL);

            try
            {
                while (idr.Read())
                {
                    // Values pass through ToString, so a DBNull NAME or ID becomes an empty
                    // string.
                    ListItem li = new ListItem(idr["NAME"].ToString(), idr["ID"].ToString());
                    ddl.Items.Add(li);
                }
            }
            finally
            {
                // Disposing in finally closes the reader even when reading or adding an item
                // throws.
                if (idr != null) idr.Dispose();
            }
        }

        /// <summary>
        /// 根据检索条件绑定下拉列表
        /// </summary>
        /// <param name="ddl">下拉列表控件</param>
        /// <param name="tableName">表名</param>
        /// <param name="primaryKey">ValueField</param>
        /// <param name="nameField">TextField</param>
        /// <param name="emptyHeader">是否要空行</param>
        /// <param name="headerText">空行表示文字</param>
        /// <param name="whereClause">检索条件</param>
        /// 
        public static void BindDropDown(ref DropDownList ddl, string tableName, string primaryKey, string nameField, bool emptyHeader, string headerText, string whereClause)
        {
            ddl.Items.Clear();

            string strSQL = "SELECT " + primaryKey + " AS ID," + nameField + " AS NAME FROM " + tableName;

            //根据检索条件，设置检索语句
            string where = (!string.IsNullOrEmpty(whereClause)) ? whereClause : "1=1";
            // whereClause is appended as written after WHERE, without its own WHERE keyword; when
            // it is empty, 1=1 keeps the statement valid and returns every row.
            strSQL = strSQL + " WHERE " + where;

            if (emptyHeader) ddl.Items.Add(new ListItem(headerText, ""));

            IDataReader idr = DataAccessor.ExecuteReader(strSQL);

            try
            {
                while (idr.Read())
                {
                    ListItem li = new ListItem(idr["NAME"].ToString(), idr["ID"].ToString());
                    ddl.Items.Add(li);
                }
            }
            finally
            {
                if (idr != null) idr.Dispose();
            }

        }

        /// <summary>
        /// 根据检索条件绑定传统下拉框l
        /// </summary>
        /// <param name="htSel">下拉列表控件</param>
        /// <param name="tableName">表名</param>
        /// <param name="primaryKey">ValueField</param>
        /// <param name="nameField">TextField</param>
        /// <param name="emptyHeader">是否要空行</param>
        /// <param name="headerText">空行表示文字</param>
        /// <param name="whereClause">检索条件</param>
        /// 
        public static void BindDropDown(ref HtmlSelect htSel, string tableName, string primaryKey, string nameField, bool emptyHeader, string headerText, string whereClause)
        {
            // Same query, header and disposal handling as the DropDownList overload with
            // whereClause, but for a server-side HTML select.
            htSel.Items.Clear();

            string strSQL = "SELECT " + primaryKey + " AS ID," + nameField + " AS NAME FROM " + tableName;

            //根据检索条件，设置检索语句
            string where = (!string.IsNullOrEmpty(whereClause)) ? whereClause : "1=1";
            strSQL = strSQL + " WHERE " + where;

            if (emptyHeader) htSel.Items.Add(new ListItem(headerText, ""));

            IDataReader idr = DataAccessor.ExecuteReader(strSQL);

            try
            {
                while (idr.Read())
                {
                    ListItem li = new ListItem(idr["NAME"].ToString(), idr["ID"].ToString());
                    htSel.Items.Add(li);
                }
            }
            finally
            {
                if (idr != null) idr.Dispose();
            }

        }

        /// <summary>
        /// 把DictLib集合的数据绑定到ListControl中
        /// </summary>
        /// <param name="ddl"></param>
        /// <param name="lstDict"></param>
        /// <param name="isSetSelValue">是否要设置成选中状态</param>
        /// <param name="selValue">选中项的值</param>
        public static void BindDropDown(ref DropDownList ddl, List<DictLib> lstDict, bool isSetSelValue, string selValue)
        {
            ddl.Items.Clear();

            // A null or empty list leaves the control cleared and ignores isSetSelValue.
            if (lstDict != null && lstDict.Count > 0)
            {
                int iCount = lstDict.Count;
                DictLib dict = null;
                for (int i = 0; i < iCount; i++)
                {
                    dict = lstDict[i];
                    // Items keep the list's order, and duplicate values are all added; selecting
                    // by value later picks the first match.
                    ddl.Items.Add(new ListItem(dict.dictText, dict.dictValue));
                }

                if (isSetSelValue)
                {
                    // DropDownList throws ArgumentOutOfRangeException when selValue matches none
                    // of the items just added.
                    ddl.SelectedValue = selValue;
                }
            }
        }

        /// <summary>
        /// 把DictLib集合的数据绑定到ListControl中
        /// </summary>
        /// <param name="htSel"></param>
        /// <param name="lstDict"></param>
        /// <param name="isSetSelValue">是否要设置成选中状态</param>
        /// <param name="selValue">选中项的值</param>
        public static void BindDropDown(ref HtmlSelect htSel, List<DictLib> lstDict, bool isSetSelValue, string selValue)
        {
            htSel.Items.Clear();

            if (lstDict != null && lstDict.Count > 0)
            {
                int iCount = lstDict.Count;
                DictLib dict = null;
                for (int i = 0; i < iCount; i++)
                {
                    dict = lstDict[i];
                    htSel.Items.Add(new ListItem(dict.dictText, dict.dictValue));
                }

                if (isSetSelValue)
                {
                    // Selects the item whose value matches selValue.
                    htSel.Value = selValue;
                }
            }
        }

        /// <summary>
        /// 把DictLib集合的数据绑定到ListControl中
        /// </summary>
        /// <param name="lstBox"></param>
        /// <param name="lstDict"></param>
        /// <param name="isSetSelValue">是否要设置成选中状态</param>
        /// <param name="selValue">选中项的值</param>
        public static void BindListBox(ref ListBox lstBox, List<DictLib> lstDict, bool isSetSelValue, string selValue)
        {
            lstBox.Items.Clear();

            if (lstDict != null && lstDict.Count > 0)
            {
                int iCount = lstDict.Count;
                DictLib dict = null;
                for (int i = 0; i < iCount; i++)
                {
                    dict = lstDict[i];
                    lstBox.Items.Add(new ListItem(dict.dictText, dict.dictValue));
                }

                if (isSetSelValue)
                {
                    // Clears any earlier selection and selects the matching item; a value not
                    // among the items throws, as for DropDownList.
                    lstBox.SelectedValue = selValue;
                }
            }
        }
    }
}
