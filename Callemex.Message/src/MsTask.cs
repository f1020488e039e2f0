/*
 * Represents one notification task as string properties layered on MsBase, each getter returning
 * "" in place of a null or empty field. Codes and their display names are separate fields that the
 * class never keeps in step, so whoever fills an instance sets both. This covers taskType and
 * taskTypeName, taskStatus and taskStatusName, and the two category code and name pairs. Times are
 * plain strings with no parsing or validation.
 */
namespace Callemex.Message
{
    /// <summary>
    /// 通知
    /// </summary>
    public class MsTask : MsBase
    {
        public string taskId { get { return !string.IsNullOrEmpty(_taskId) ? _taskId : ""; } set { _taskId = value; } }//主键id
        private string _taskId;
        public string taskCode { get { return !string.IsNullOrEmpty(_taskCode) ? _taskCode : ""; } set { _taskCode = value; } }//编码
        private string _taskCode;
        public string taskName { get { return !string.IsNullOrEmpty(_taskName) ? _taskName : ""; } set { _taskName = value; } }
        private string _taskName;
        public string taskType { get { return !string.IsNullOrEmpty(_taskType) ? _taskType : ""; } set { _taskType = value; } }
        private string _taskType;
        public string taskTypeName { get { return !string.IsNullOrEmpty(_taskTypeName) ? _taskTypeName : ""; } set { _taskTypeName = value; } }
        private string _taskTypeName;
        /// <summary>
        /// Status is free text. The class enforces no set of allowed values and no transitions, and
        /// setting it leaves taskStatusName untouched.
        /// </summary>
        public string taskStatus { get { return !string.IsNullOrEmpty(_taskStatus) ? _taskStatus : ""; } set { _taskStatus = value; } }
        private string _taskStatus;
        public string taskStatusName { get { return !string.IsNullOrEmpty(_taskStatusName) ? _taskStatusName : ""; } set { _taskStatusName = value; } }
        private string _taskStatusName;
        public string taskDesc { get { return !string.IsNullOrEmpty(_taskDesc) ? _taskDesc : ""; } set { _taskDesc = value; } }
        private string _taskDesc;
        /// <summary>
        /// createTime, modifyTime and lastTime are not updated by the class when other properties
        /// change; the caller assigns each one explicitly.
        /// </summary>
        public string createTime { get { return !string.IsNullOrEmpty(_createTime) ? _createTime : ""; } set { _createTime = value; } }//创建时间
        private string _createTime;
        public string modifyTime { get { return !string.IsNullOrEmpty(_modifyTime) ? _modifyTime : ""; } set { _modifyTime = value; } }//修改时间
        private string _modifyTime;
        public string lastTime { get { return !string.IsNullOrEmpty(_lastTime) ? _lastTime : ""; } set { _lastTime = value; } }//最后修改时间
        private string _lastTime;
        /// <summary>
        /// remark1 and remark2 return "" when unset, the same as the rest, so an empty remark and a
        /// missing one cannot be told apart on read.
        /// </summary>
        public string remark1 { get { return !string.IsNullOrEmpty(_remark1) ? _remark1 : ""; } set { _remark1 = value; } }
        private string _remark1;
        public string remark2 { get { return !string.IsNullOrEmpty(_remark2) ? _remark2 : ""; } set { _remark2 = value; } }
        private string _remark2;
        public string categoryCode1 { get { return !string.IsNullOrEmpty(_categoryCode1) ? _categoryCode1 : ""; } set { _categoryCode1 = value; } }
        private string _categoryCode1;
        public string categoryCode2 { get { return !string.IsNullOrEmpty(_categoryCode2) ? _categoryCode2 : ""; } set { _categoryCode2 = value; } }
        private string _categoryCode2;
        public string categoryCodeName1 { get { return !string.IsNullOrEmpty(_categoryCodeName1) ? _categoryCodeName1 : ""; } set { _categoryCodeName1 = value; } }
        private string _categoryCodeName1; 
        public string categoryCodeName2 { get { return !string.IsNullOrEmpty(_categoryCodeName2) ? _categoryCodeName2 : ""; } set { _categoryCodeName2 = value; } }
        private string _categoryCodeName2; 
        /// <summary>
        /// str140 to str180 are five unnamed slots sharing names with slots in MsLog. Each class
        /// has its own fields, so values do not carry across instances of the two types.
        /// </summary>
        public string str140 { get { return !string.IsNullOrEmpty(_str140) ? _str140 : ""; } set { _str140 = value; } }
        private string _str140;
        public string str150 { get { return !string.IsNullOrEmpty(_str150) ? _str150 : ""; } set { _str150 = value; } }
        private string _str150;
        public string str160 { get { return !string.IsNullOrEmpty(_str160) ? _str160 : ""; } set { _str160 = value; } }
        private string _str160;
        public string str170 { get { return !string.IsNullOrEmpty(_str170) ? _str170 : ""; } set { _str170 = value; } }
        private string _str170;
        public string str180 { get { return !string.IsNullOrEmpty(_str180) ? _str180 : ""; } set { _str180 = value; } }
        private string _str180;
  
    }

}
