/*
 * Describes one report layout on top of MsBase: its id and type, heading, image, table and row
 * sizes, an SQL string with a flag for it, and two child lists of MsReportConfig and MsReportTable
 * entries. Strings read back as "" when null or empty. Both lists are created empty with the
 * object. Their getters return the field untouched, though, so a list set to null reads back as
 * null.
 */
using System.Collections.Generic;

namespace Callemex.Message
{
    public class MsCommonReport : MsBase
    {
        public MsCommonReport() { }

        #region "private field"
        /// <summary>
        /// Each field stays null until set. None of the sizes or flags is parsed or converted here.
        /// </summary>
        private string _reportId, _reportType, _headTitle, _image, _tableWidth, _tableHeadWidth, _rowHeight, _hasSql, _sqlString, _str100, _str110, _str120,_str130, _str140;

        private List<MsReportConfig> _msReportConfigList = new List<MsReportConfig>();
        private List<MsReportTable> _msReportTableList = new List<MsReportTable>();

        #endregion

        #region "property"        
        public string reportId
        {
            get { return !string.IsNullOrEmpty(_reportId) ? _reportId : ""; }
            set { _reportId = value; }
        }
        public string reportType
        {
            get { return !string.IsNullOrEmpty(_reportType) ? _reportType : ""; }
            set { _reportType = value; }
        }
        public string headTitle
        {
            get { return !string.IsNullOrEmpty(_headTitle) ? _headTitle : ""; }
            set { _headTitle = value; }
        }
        public string image
        {
            get { return !string.IsNullOrEmpty(_image) ? _image : ""; }
            set { _image = value; }
        }
        /// <summary>
        /// Widths and row height are strings, so values such as "100" and "100px" are both
        /// accepted. This class neither checks nor converts them.
        /// </summary>
        public string tableWidth
        {
            get { return !string.IsNullOrEmpty(_tableWidth) ? _tableWidth : ""; }
            set { _tableWidth = value; }
        }
        public string tableHeadWidth
        {
            get { return !string.IsNullOrEmpty(_tableHeadWidth) ? _tableHeadWidth : ""; }
            set { _tableHeadWidth = value; }
        }
        public string rowHeight
        {
            get { return !string.IsNullOrEmpty(_rowHeight) ? _rowHeight : ""; }
            set { _rowHeight = value; }
        }
        /// <summary>
        /// hasSql and sqlString are stored independently. Nothing here checks that the flag is set
        /// when sqlString is filled, or the reverse.
        /// </summary>
        public string hasSql
        {
            get { return !string.IsNullOrEmpty(_hasSql) ? _hasSql : ""; }
            set { _hasSql = value; }
        }
        public string sqlString
        {
            get { return !string.IsNullOrEmpty(_sqlString) ? _sqlString : ""; }
            set { _sqlString = value; }
        }
        /// <summary>
        /// Returns the stored list itself, so adding to or removing from the returned list changes
        /// this report's contents directly.
        /// </summary>
        public List<MsReportConfig> msReportConfigList
        {
            get { return _msReportConfigList != null ? _msReportConfigList : null; }
            set { _msReportConfigList = value; }
        }
        /// <summary>
        /// Works the same way as msReportConfigList: the list exists from construction and is null
        /// only if null is assigned.
        /// </summary>
        public List<MsReportTable> msReportTableList
        {
            get { return _msReportTableList != null ? _msReportTableList : null; }
            set { _msReportTableList = value; }
        }

        /// <summary>
        /// 备用
        /// </summary>
        public string str100
        {
            get { return !string.IsNullOrEmpty(_str100) ? _str100 : ""; }
            set { _str100 = value; }
        }

        /// <summary>
        /// 备用
        /// </summary>
        public string str110
        {
            get { return !string.IsNullOrEmpty(_str110) ? _str110 : ""; }
            set { _str110 = value; }
        }

        /// <summary>
        /// 备用
        /// </summary>
        public string str120
        {
            get { return !string.IsNullOrEmpty(_str120) ? _str120 : ""; }
            set { _str120 = value; }
        }

        /// <summary>
        /// 备用
        /// </summary>
        public string str130
        {
            get { return !string.IsNullOrEmpty(_str130) ? _str130 : ""; }
            set { _str130 = value; }
        }

        /// <summary>
        /// 备用
        /// </summary>
        public string str140
        {
            get { return !string.IsNullOrEmpty(_str140) ? _str140 : ""; }
            set { _str140 = value; }
        }

        #endregion

    }
}
