/*
 * Holds one step of a task as string properties on top of MsBase: the step's own id and name, the
 * owning task's id and name, a type code and name, a repeat count and time, success and failure
 * operations with their names, a page, a class name, a sequence, a description, remarks, category
 * code and name pairs, and numbered str slots. Each getter returns "" for a null or empty field,
 * and each setter assigns without checks. Nothing here computes one value from another, counts and
 * times included, so properties can be assigned in any order.
 */
namespace Callemex.Message
{
    /// <summary>
    /// 作业指导步骤表
    /// </summary>
    public class MsStep : MsBase
    {
        /// <summary>
        /// 步骤ID
        /// </summary>
        private string _stepId;

        /// <summary>
        /// 步骤ID
        /// </summary>
        public string stepId
        {
            // stepId is not checked for uniqueness or format. An unset id reads as "", like every
            // other string here.
            get { return !string.IsNullOrEmpty(_stepId) ? _stepId : ""; }
            set { _stepId = value; }
        }

        /// <summary>
        /// 作业ID
        /// </summary>
        private string _taskId;

        /// <summary>
        /// 作业ID
        /// </summary>
        public string taskId
        {
            // taskId and taskName are carried side by side. Setting taskId does not refresh
            // taskName, so the step holds whichever name was last assigned.
            get { return !string.IsNullOrEmpty(_taskId) ? _taskId : ""; }
            set { _taskId = value; }
        }

        /// <summary>
        /// 作业名
        /// </summary>
        private string _taskName;

        /// <summary>
        /// 作业名
        /// </summary>
        public string taskName
        {
            get { return !string.IsNullOrEmpty(_taskName) ? _taskName : ""; }
            set { _taskName = value; }
        }

        /// <summary>
        /// 步骤名
        /// </summary>
        private string _stepName;

        /// <summary>
        /// 步骤名
        /// </summary>
        public string stepName
        {
            get { return !string.IsNullOrEmpty(_stepName) ? _stepName : ""; }
            set { _stepName = value; }
        }

        /// <summary>
        /// 步骤类型编码
        /// </summary>
        private string _stepType;

        /// <summary>
        /// 步骤类型编码
        /// </summary>
        public string stepType
        {
            // stepType and stepTypeName pair a code with its text but are stored separately, so
            // one can change while the other stays the same.
            get { return !string.IsNullOrEmpty(_stepType) ? _stepType : ""; }
            set { _stepType = value; }
        }

        /// <summary>
        /// 步骤类型名
        /// </summary>
        private string _stepTypeName;

        /// <summary>
        /// 步骤类型名
        /// </summary>
        public string stepTypeName
        {
            get { return !string.IsNullOrEmpty(_stepTypeName) ? _stepTypeName : ""; }
            set { _stepTypeName = value; }
        }

        /// <summary>
        /// 重复次数
        /// </summary>
        private string _repeatCount;

        /// <summary>
        /// 重复次数
        /// </summary>
        public string repeatCount
        {
            // repeatCount is text, so a caller needing a number must parse it: "3" parses to 3. An
            // unset count reads as "", and int.TryParse then returns false with 0 as its result.
            get { return !string.IsNullOrEmpty(_repeatCount) ? _repeatCount : ""; }
            set { _repeatCount = value; }
        }

        /// <summary>
        /// 平均时间
        /// </summary>
        private string _splitTime;

        /// <summary>
        /// 平均时间
        /// </summary>
        public string splitTime
        {
            // splitTime is text as well, and no unit is stored with it. Nothing in the class
            // relates it to repeatCount.
            get { return !string.IsNullOrEmpty(_splitTime) ? _splitTime : ""; }
            set { _splitTime = value; }
        }

        /// <summary>
        /// 成功返回操作
        /// </summary>
        private string _succeedOperate;

        /// <summary>
        /// 成功返回操作
        /// </summary>
        public string succeedOperate
        {
            // succeedOperate and succeedOperateName are independent fields, as are the failure
            // pair. Both operations may hold the same value, and nothing requires either to be
            // set.
            get { return !string.IsNullOrEmpty(_succeedOperate) ? _succeedOperate : ""; }
            set { _succeedOperate = value; }
        }
        /// <summary>
        /// 成功返回操作
        /// </summary>
        private string _succeedOperateName;

        /// <summary>
        /// 成功返回操作
        /// </summary>
        public string succeedOperateName
        {
            get { return !string.IsNullOrEmpty(_succeedOperateName) ? _succeedOperateName : ""; }
            set { _succeedOperateName = value; }
        }
        /// <summary>
        /// 失败返回操作
        /// </summary>
        private string _failOperate;

        /// <summary>
        /// 失败返回操作
        /// </summary>
        public string failOperate
        {
            // An unset failure operation reads as "", the same as one deliberately set empty, so a
            // reader cannot distinguish the two.
            get { return !string.IsNullOrEmpty(_failOperate) ? _failOperate : ""; }
            set { _failOperate = value; }
        }
        /// <summary>
        /// 失败返回操作
        /// </summary>
        private string _failOperateName;

        /// <summary>
        /// 失败返回操作
        /// </summary>
        public string failOperateName
        {
            get { return !string.IsNullOrEmpty(_failOperateName) ? _failOperateName : ""; }
            set { _failOperateName = value; }
        }

        /// <summary>
        /// 程序页码
        /// </summary>
        private string _programPage;

        /// <summary>
        /// 程序页码
        /// </summary>
        public string programPage
        {
            // programPage is text, so a page number such as "2" needs parsing before any
            // arithmetic. An unset page reads as "".
            get { return !string.IsNullOrEmpty(_programPage) ? _programPage : ""; }
            set { _programPage = value; }
        }

        /// <summary>
        /// 提示信息类名
        /// </summary>
        private string _className;

        /// <summary>
        /// 提示信息类名
        /// </summary>
        public string className
        {
            // className is only a string. This class never resolves it to a type, so a misspelled
            // name is stored without error.
            get { return !string.IsNullOrEmpty(_className) ? _className : ""; }
            set { _className = value; }
        }

        /// <summary>
        /// 顺序号
        /// </summary>
        private string _sequence;

        /// <summary>
        /// 顺序号
        /// </summary>
        public string sequence
        {
            // sequence is text: ordinal sorting places "10" ahead of "2". Steps ordered by this
            // property come out in numeric order only if the values are parsed or padded to equal
            // width, as with "02" and "10".
            get { return !string.IsNullOrEmpty(_sequence) ? _sequence : ""; }
            set { _sequence = value; }
        }

        /// <summary>
        /// 步骤描述
        /// </summary>
        private string _stepDesc;

        /// <summary>
        /// 步骤描述
        /// </summary>
        public string stepDesc
        {
            // stepDesc has no length limit or content check. Whatever is assigned is returned
            // unchanged unless it is null or "".
            get { return !string.IsNullOrEmpty(_stepDesc) ? _stepDesc : ""; }
            set { _stepDesc = value; }
        }

        /// <summary>
        /// 备注1
        /// </summary>
        private string _remark1;

        /// <summary>
        /// 备注1
        /// </summary>
        public string remark1
        {
            get { return !string.IsNullOrEmpty(_remark1) ? _remark1 : ""; }
            set { _remark1 = value; }
        }

        /// <summary>
        /// 备注2
        /// </summary>
        private string _remark2;

        /// <summary>
        /// 备注2
        /// </summary>
        public string remark2
        {
            get { return !string.IsNullOrEmpty(_remark2) ? _remark2 : ""; }
            set { _remark2 = value; }
        }

        /// <summary>
        /// 类型编码
        /// </summary>
        private string _categoryCode1;

        /// <summary>
        /// 类型编码
        /// </summary>
        public string categoryCode1
        {
            // categoryCode1, categoryCode2, categoryCodeName1 and categoryCodeName2 are four
            // independent properties, and no name is derived from its code.
            get { return !string.IsNullOrEmpty(_categoryCode1) ? _categoryCode1 : ""; }
            set { _categoryCode1 = value; }
        }

        /// <summary>
        /// 类型编码2
        /// </summary>
        private string _categoryCode2;

        /// <summary>
        /// 类型编码2
        /// </summary>
        public string categoryCode2
        {
            get { return !string.IsNullOrEmpty(_categoryCode2) ? _categoryCode2 : ""; }
            set { _categoryCode2 = value; }
        }

        /// <summary>
        /// 类型名
        /// </summary>
        private string _categoryCodeName1;

        /// <summary>
        /// 类型名
        /// </summary>
        public string categoryCodeName1
        {
            get { return !string.IsNullOrEmpty(_categoryCodeName1) ? _categoryCodeName1 : ""; }
            set { _categoryCodeName1 = value; }
        }

        /// <summary>
        /// 类型名2
        /// </summary>
        private string _categoryCodeName2;

        /// <summary>
        /// 类型名2
        /// </summary>
        public string categoryCodeName2
        {
            get { return !string.IsNullOrEmpty(_categoryCodeName2) ? _categoryCodeName2 : ""; }
            set { _categoryCodeName2 = value; }
        }

        /// <summary>
        /// 备注115
        /// </summary>
        private string _str170;

        /// <summary>
        /// 备注115
        /// </summary>
        public string str170
        {
            // str170 through str210 are uninterpreted text slots with the same "" read fallback.
            get { return !string.IsNullOrEmpty(_str170) ? _str170 : ""; }
            set { _str170 = value; }
        }

        /// <summary>
        /// 备注116
        /// </summary>
        private string _str180;

        /// <summary>
        /// 备注116
        /// </summary>
        public string str180
        {
            get { return !string.IsNullOrEmpty(_str180) ? _str180 : ""; }
            set { _str180 = value; }
        }

        /// <summary>
        /// 备注117
        /// </summary>
        private string _str190;

        /// <summary>
        /// 备注117
        /// </summary>
        public string str190
        {
            get { return !string.IsNullOrEmpty(_str190) ? _str190 : ""; }
            set { _str190 = value; }
        }

        /// <summary>
        /// 备注118
        /// </summary>
        private string _str200;

        /// <summary>
        /// 备注118
        /// </summary>
        public string str200
        {
            get { return !string.IsNullOrEmpty(_str200) ? _str200 : ""; }
            set { _str200 = value; }
        }

        /// <summary>
        /// 备注119
        /// </summary>
        private string _str210;

        /// <summary>
        /// 备注119
        /// </summary>
        public string str210
        {
            // No constructor is declared, so after the implicit one runs every field here is null
            // and every property reads "" until assigned.
            get { return !string.IsNullOrEmpty(_str210) ? _str210 : ""; }
            set { _str210 = value; }
        }
    }
}
