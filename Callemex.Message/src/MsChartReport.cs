/*
 * Holds the settings of one chart report as string properties, plus a list of MsChartConfig
 * entries, on top of MsBase. Each string getter turns a null or empty backing field into "", so
 * callers can compare or concatenate without null checks. Each setter stores whatever it is given.
 * The config list starts as an empty list, but its getter hands the field back unchanged, so
 * assigning null to chartConfigList makes it read back as null.
 */
using System.Collections.Generic;

namespace Callemex.Message
{
    public class MsChartReport : MsBase
    {
        public MsChartReport() { }

        /// <summary>
        /// All of these start as null and read back as "" until set. Assigning "" or null gives the
        /// same visible result.
        /// </summary>
        private string _chartConfigId, _chartType, _headTitle, _leftTitle, _bottomTitle, _sqlStatement, _chartClass, _dataChartClass, _appearance, _palette, _seriesView;
        /// <summary>
        /// Created up front so entries can be added to a new report straight away, without first
        /// assigning a list.
        /// </summary>
        private List<MsChartConfig> _chartConfigList = new List<MsChartConfig>();
        private string _str120, _str130, _str140, _str150, _str160;

        public string chartConfigId     
        {
            get { return !string.IsNullOrEmpty(_chartConfigId) ? _chartConfigId : ""; }
            set { _chartConfigId = value; }
        }
        public string chartType         
        {
            get { return !string.IsNullOrEmpty(_chartType) ? _chartType : ""; }
            set { _chartType = value; }
        }
        public string headTitle         
        {
            get { return !string.IsNullOrEmpty(_headTitle) ? _headTitle : ""; }
            set { _headTitle = value; }
        }
        public string leftTitle         
        {
            get { return !string.IsNullOrEmpty(_leftTitle) ? _leftTitle : ""; }
            set { _leftTitle = value; }
        }
        public string bottomTitle       
        {
            get { return !string.IsNullOrEmpty(_bottomTitle) ? _bottomTitle : ""; }
            set { _bottomTitle = value; }
        }
        public string sqlStatement      
        {
            get { return !string.IsNullOrEmpty(_sqlStatement) ? _sqlStatement : ""; }
            set { _sqlStatement = value; }
        }
        public string chartClass        
        {
            get { return !string.IsNullOrEmpty(_chartClass) ? _chartClass : ""; }
            set { _chartClass = value; }
        }
        public string dataChartClass    
        {
            get { return !string.IsNullOrEmpty(_dataChartClass) ? _dataChartClass : ""; }
            set { _dataChartClass = value; }
        }
        public string appearance        
        {
            get { return !string.IsNullOrEmpty(_appearance) ? _appearance : ""; }
            set { _appearance = value; }
        }
        public string palette           
        {
            get { return !string.IsNullOrEmpty(_palette) ? _palette : ""; }
            set { _palette = value; }
        }
        public string seriesView        
        {
            get { return !string.IsNullOrEmpty(_seriesView) ? _seriesView : ""; }
            set { _seriesView = value; }
        }
        /// <summary>
        /// The conditional returns the field in both branches, so this is a plain pass-through.
        /// Code that assigns null here gets null back, not an empty list.
        /// </summary>
        public List<MsChartConfig> chartConfigList  { get { return _chartConfigList != null ? _chartConfigList : null; } set { _chartConfigList = value; } }
        /// <summary>
        /// str120 to str160 are only stored here and follow the same null-to-empty rule as the
        /// other strings.
        /// </summary>
        public string str120 { get { return !string.IsNullOrEmpty(_str120) ? _str120 : ""; } set { _str120 = value; } }
        public string str130 { get { return !string.IsNullOrEmpty(_str130) ? _str130 : ""; } set { _str130 = value; } }
        public string str140 { get { return !string.IsNullOrEmpty(_str140) ? _str140 : ""; } set { _str140 = value; } }
        public string str150 { get { return !string.IsNullOrEmpty(_str150) ? _str150 : ""; } set { _str150 = value; } }
        public string str160 { get { return !string.IsNullOrEmpty(_str160) ? _str160 : ""; } set { _str160 = value; } }
    }
}
