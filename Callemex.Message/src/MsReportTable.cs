namespace Callemex.Message
{
    /// <summary>
    /// 报表表格列表
    /// </summary>
    public class MsReportTable : MsBase
    {
        /// <summary>
        /// 构造方法
        /// </summary>
        public MsReportTable()
        { }

        /// <summary>
        /// 表格ID
        /// </summary>
        private string _tableId;

        /// <summary>
        /// 表格ID
        /// </summary>
        public string tableId
        {
            get { return !string.IsNullOrEmpty(_tableId) ? _tableId : ""; }
            set { _tableId = value; }
        }

        /// <summary>
        /// 报表ID
        /// </summary>
        private string _reportId;

        /// <summary>
        /// 报表ID
        /// </summary>
        public string reportId
        {
            get { return !string.IsNullOrEmpty(_reportId) ? _reportId : ""; }
            set { _reportId = value; }
        }

        /// <summary>
        /// 列宽
        /// </summary>
        private string _columnWidth;
        /// <summary>
        /// 列宽
        /// </summary>
        public string columnWidth
        {
            // columnWidth is text with no unit or range enforced here. An unset value reads "",
            // which is not a number.
            get { return !string.IsNullOrEmpty(_columnWidth) ? _columnWidth : ""; }
            set { _columnWidth = value; }
        }

        /// <summary>
        /// 是否求和
        /// </summary>
        private string _hasSum;

        /// <summary>
        /// 是否求和
        /// </summary>
        public string hasSum
        {
            // hasSum falls back to "0", not to "". So a column with no setting reads as not
            // summed, and code testing for "0" treats unset and explicit "0" the same.
            get { return !string.IsNullOrEmpty(_hasSum) ? _hasSum : "0"; }
            set { _hasSum = value; }
        }

        /// <summary>
        /// 求和是需要显示的内容,如果有多个以 , 进行区分
        /// </summary>
        private string _sumTitle;

        /// <summary>
        /// 求和是需要显示的内容,如果有多个以 , 进行区分
        /// </summary>
        public string sumTitle
        {
            // sumTitle can list several entries separated by ','. For example, "Total,Avg" gives
            // two entries. An unset value reads "".
            get { return !string.IsNullOrEmpty(_sumTitle) ? _sumTitle : ""; }
            set { _sumTitle = value; }
        }

        /// <summary>
        /// 排序号,用于表格列排序
        /// </summary>
        private string _columnSeqNum;

        /// <summary>
        /// 排序号,用于表格列排序
        /// </summary>
        public string columnSeqNum
        {
            // columnSeqNum sorts the columns but is stored as text. Ordinal sorting puts "10"
            // before "2", and unset "" columns sort first.
            get { return !string.IsNullOrEmpty(_columnSeqNum) ? _columnSeqNum : ""; }
            set { _columnSeqNum = value; }
        }

        /// <summary>
        /// 列对齐方式
        /// </summary>
        private string _columnAlignment;

        /// <summary>
        /// 列对齐方式
        /// </summary>
        public string columnAlignment
        {
            // columnAlignment reads "" when unset. No alignment value is implied here.
            get { return !string.IsNullOrEmpty(_columnAlignment) ? _columnAlignment : ""; }
            set { _columnAlignment = value; }
        }

        /// <summary>
        /// 备注1
        /// </summary>
        private string _str80;

        /// <summary>
        /// 备注1
        /// </summary>
        public string str80
        {
            get { return !string.IsNullOrEmpty(_str80) ? _str80 : ""; }
            set { _str80 = value; }
        }

        /// <summary>
        /// 备注2
        /// </summary>
        private string _str90;

        /// <summary>
        /// 备注2
        /// </summary>
        public string str90
        {
            get { return !string.IsNullOrEmpty(_str90) ? _str90 : ""; }
            set { _str90 = value; }
        }

        /// <summary>
        /// 备注3
        /// </summary>
        private string _str100;

        /// <summary>
        /// 备注3
        /// </summary>
        public string str100
        {
            get { return !string.IsNullOrEmpty(_str100) ? _str100 : ""; }
            set { _str100 = value; }
        }

        /// <summary>
        /// 备注4
        /// </summary>
        private string _str110;

        /// <summary>
        /// 备注4
        /// </summary>
        public string str110
        {
            get { return !string.IsNullOrEmpty(_str110) ? _str110 : ""; }
            set { _str110 = value; }
        }

        /// <summary>
        /// 备注5
        /// </summary>
        private string _str120;

        /// <summary>
        /// 备注5
        /// </summary>
        public string str120
        {
            get { return !string.IsNullOrEmpty(_str120) ? _str120 : ""; }
            set { _str120 = value; }
        }
       
    }
}
