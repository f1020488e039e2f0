/*
 * Describes a scheduled plan in several groups. It covers identity (plan, step and task ids and
 * names), status and type, and a one-time execution date and time. It also holds a recurring
 * pattern by day interval, by weekday or by month, an intra-day frequency with interval, unit and
 * time window, and the plan's overall start and end. Every value, including dates, times, counts
 * and weekday flags, is a string. Getters return "" for null or empty and setters store the value
 * unchanged, so no parsing, range check or cross-field check happens in this class. Coded values
 * have Name companions that must be set separately. The object does not itself decide which
 * scheduling fields apply.
 */
namespace Callemex.Message
{
    /// <summary>
    /// 计划管理
    /// </summary>
    public class MsPlan : MsBase
    {
        /// <summary>
        /// Example: a newly created plan reads planId as "". A caller that treats "" as "not yet
        /// saved" gets the same answer whether the field is null or empty.
        /// </summary>
        public string planId
        {
            get { return !string.IsNullOrEmpty(_planId) ? _planId : ""; }
            set { _planId = value; }
        }
        public string planName
        {
            get { return !string.IsNullOrEmpty(_planName) ? _planName : ""; }
            set { _planName = value; }
        }
        public string stepId
        {
            get { return !string.IsNullOrEmpty(_stepId) ? _stepId : ""; }
            set { _stepId = value; }
        }
        public string stepName
        {
            get { return !string.IsNullOrEmpty(_stepName) ? _stepName : ""; }
            set { _stepName = value; }
        }
        /// <summary>
        /// The step and task id/name pairs are independent of the plan id; nothing here checks that
        /// a step or task belongs to this plan.
        /// </summary>
        public string taskId
        {
            get { return !string.IsNullOrEmpty(_taskId) ? _taskId : ""; }
            set { _taskId = value; }
        }
        public string taskName
        {
            get { return !string.IsNullOrEmpty(_taskName) ? _taskName : ""; }
            set { _taskName = value; }
        }
        /// <summary>
        /// 计划状态
        /// </summary>
        public string planStatus
        {
            // planStatus holds a code and planStatusName its display text. Setting one leaves the
            // other untouched.
            get { return !string.IsNullOrEmpty(_planStatus) ? _planStatus : ""; }
            set { _planStatus = value; }
        }
        public string planStatusName
        {
            get { return !string.IsNullOrEmpty(_planStatusName) ? _planStatusName : ""; }
            set { _planStatusName = value; }
        }

        /// <summary>
        /// 计划类型
        /// </summary>
        public string planType
        {
            // The plan type is stored as given. Nothing here clears the one-time or recurring
            // fields when the type changes, so values from an earlier type remain readable.
            get { return !string.IsNullOrEmpty(_planType) ? _planType : ""; }
            set { _planType = value; }
        }
        public string planTypeName
        {
            get { return !string.IsNullOrEmpty(_planTypeName) ? _planTypeName : ""; }
            set { _planTypeName = value; }
        }

        /// <summary>
        /// 单次执行日期
        /// </summary>
        public string executeOneDate
        {
            // The date and time are split across executeOneDate and executeOneTime. Combining them
            // into one moment is left to callers, and an unset part reads as "".
            get { return !string.IsNullOrEmpty(_executeOneDate) ? _executeOneDate : ""; }
            set { _executeOneDate = value; }
        }

        /// <summary>
        /// 单次执行时间
        /// </summary>
        public string executeOneTime
        {
            get { return !string.IsNullOrEmpty(_executeOneTime) ? _executeOneTime : ""; }
            set { _executeOneTime = value; }
        }

        /// <summary>
        /// 执行频次
        /// </summary>
        public string executeFreq
        {
            // The frequency code is stored as given. Nothing here enables or clears the weekday,
            // month or day-interval fields based on it.
            get { return !string.IsNullOrEmpty(_executeFreq) ? _executeFreq : ""; }
            set { _executeFreq = value; }
        }
        public string executeFreqName
        {
            get { return !string.IsNullOrEmpty(_executeFreqName) ? _executeFreqName : ""; }
            set { _executeFreqName = value; }
        }

        /// <summary>
        /// 间隔天数
        /// </summary>
        public string executeSplit
        {
            // Holds a day count as text, e.g. "3". A caller needing the number must parse it, and
            // an unset value reads as "", which int.Parse rejects with a FormatException.
            get { return !string.IsNullOrEmpty(_executeSplit) ? _executeSplit : ""; }
            set { _executeSplit = value; }
        }

        /// <summary>
        /// 星期一
        /// </summary>
        public string isMonday
        {
            // Each weekday has its own string flag. The seven are independent, so any combination
            // can be stored, including none.
            get { return !string.IsNullOrEmpty(_isMonday) ? _isMonday : ""; }
            set { _isMonday = value; }
        }

        /// <summary>
        /// 星期二
        /// </summary>
        public string isTuesday
        {
            get { return !string.IsNullOrEmpty(_isTuesday) ? _isTuesday : ""; }
            set { _isTuesday = value; }
        }
        /// <summary>
        /// 星期三
        /// </summary>
        public string isWednesday
        {
            get { return !string.IsNullOrEmpty(_isWednesday) ? _isWednesday : ""; }
            set { _isWednesday = value; }
        }
        /// <summary>
        /// 星期四
        /// </summary>
        public string isThursday
        {
            get { return !string.IsNullOrEmpty(_isThursday) ? _isThursday : ""; }
            set { _isThursday = value; }
        }
        /// <summary>
        /// 星期五
        /// </summary>
        public string isFriday
        {
            get { return !string.IsNullOrEmpty(_isFriday) ? _isFriday : ""; }
            set { _isFriday = value; }
        }
        /// <summary>
        /// 星期六
        /// </summary>
        public string isSaturday
        {
            get { return !string.IsNullOrEmpty(_isSaturday) ? _isSaturday : ""; }
            set { _isSaturday = value; }
        }
        /// <summary>
        /// 星期日
        /// </summary>
        public string isSunday
        {
            get { return !string.IsNullOrEmpty(_isSunday) ? _isSunday : ""; }
            set { _isSunday = value; }
        }
        /// <summary>
        /// 月间隔
        /// </summary>
        public string monthSpacing
        {
            // Month-based recurrence is spread over monthSpacing, spacingMonthCount, monthDay,
            // monthFew and weekCountOfMonth. No member here checks that they describe one
            // consistent rule.
            get { return !string.IsNullOrEmpty(_monthSpacing) ? _monthSpacing : ""; }
            set { _monthSpacing = value; }
        }
        public string monthSpacingName
        {
            get { return !string.IsNullOrEmpty(_monthSpacingName) ? _monthSpacingName : ""; }
            set { _monthSpacingName = value; }
        }

        /// <summary>
        /// 间隔月数
        /// </summary>
        public string spacingMonthCount
        {
            // A count kept as text: "2" and "02" are different strings and compare unequal unless
            // parsed.
            get { return !string.IsNullOrEmpty(_spacingMonthCount) ? _spacingMonthCount : ""; }
            set { _spacingMonthCount = value; }
        }

        /// <summary>
        /// 月番日
        /// </summary>
        public string monthDay
        {
            // The day within the month is not range-checked. Any text, including a day some months
            // lack, is stored and returned unchanged.
            get { return !string.IsNullOrEmpty(_monthDay) ? _monthDay : ""; }
            set { _monthDay = value; }
        }
        /// <summary>
        /// 频次
        /// </summary>
        public string monthFew
        {
            get { return !string.IsNullOrEmpty(_monthFew) ? _monthFew : ""; }
            set { _monthFew = value; }
        }
        public string monthFewName
        {
            get { return !string.IsNullOrEmpty(_monthFewName) ? _monthFewName : ""; }
            set { _monthFewName = value; }
        }

        /// <summary>
        /// 月内周次
        /// </summary>
        public string weekCountOfMonth
        {
            // weekCountOfMonth and its Name are separate fields, like every code/name pair here.
            get { return !string.IsNullOrEmpty(_weekCountOfMonth) ? _weekCountOfMonth : ""; }
            set { _weekCountOfMonth = value; }
        }
        public string weekCountOfMonthName
        {
            get { return !string.IsNullOrEmpty(_weekCountOfMonthName) ? _weekCountOfMonthName : ""; }
            set { _weekCountOfMonthName = value; }
        }
        /// <summary>
        /// 当日执行频次
        /// </summary>
        public string dayFreqType
        {
            // The intra-day settings (frequency type, single time, interval, unit, start and end
            // time) sit side by side. Which of them matter depends on dayFreqType as interpreted
            // by callers.
            get { return !string.IsNullOrEmpty(_dayFreqType) ? _dayFreqType : ""; }
            set { _dayFreqType = value; }
        }
        public string dayFreqTypeName
        {
            get { return !string.IsNullOrEmpty(_dayFreqTypeName) ? _dayFreqTypeName : ""; }
            set { _dayFreqTypeName = value; }
        }

        /// <summary>
        /// 当日执行时间
        /// </summary>
        public string dayExecuteOneTime
        {
            get { return !string.IsNullOrEmpty(_dayExecuteOneTime) ? _dayExecuteOneTime : ""; }
            set { _dayExecuteOneTime = value; }
        }

        /// <summary>
        /// 当日执行间隔 
        /// </summary>
        public string dayExecuteSplit
        {
            // The interval and the unit are separate: a value such as "30" has no fixed meaning
            // without dayExecuteUnit, and changing one does not adjust the other.
            get { return !string.IsNullOrEmpty(_dayExecuteSplit) ? _dayExecuteSplit : ""; }
            set { _dayExecuteSplit = value; }
        }

        /// <summary> 
        /// 当日执行单位
        /// </summary>
        public string dayExecuteUnit
        {
            get { return !string.IsNullOrEmpty(_dayExecuteUnit) ? _dayExecuteUnit : ""; }
            set { _dayExecuteUnit = value; }
        }
        public string dayExecuteUnitName
        {
            get { return !string.IsNullOrEmpty(_dayExecuteUnitName) ? _dayExecuteUnitName : ""; }
            set { _dayExecuteUnitName = value; }
        }

        /// <summary>
        /// 当日执行起始时间
        /// </summary>
        public string dayExecuteStartTime
        {
            // The start and end of the daily window are plain strings, with no check that the
            // start precedes the end. Comparing them as text orders them correctly only if both
            // use the same fixed-width format.
            get { return !string.IsNullOrEmpty(_dayExecuteStartTime) ? _dayExecuteStartTime : ""; }
            set { _dayExecuteStartTime = value; }
        }

        /// <summary>
        /// 当日执行截至时间
        /// </summary>
        public string dayExecuteEndTime
        {
            get { return !string.IsNullOrEmpty(_dayExecuteEndTime) ? _dayExecuteEndTime : ""; }
            set { _dayExecuteEndTime = value; }
        }

        /// <summary>
        /// 计划起始时间
        /// </summary>
        public string planStartTime
        {
            // The overall plan window is likewise unchecked: planEndTime may be empty or earlier
            // than planStartTime, and both are returned exactly as stored.
            get { return !string.IsNullOrEmpty(_planStartTime) ? _planStartTime : ""; }
            set { _planStartTime = value; }
        }

        /// <summary>
        /// 计划截至时间
        /// </summary>
        public string planEndTime
        {
            get { return !string.IsNullOrEmpty(_planEndTime) ? _planEndTime : ""; }
            set { _planEndTime = value; }
        }

        /// <summary>
        /// isEndTime is a separate string from planEndTime; setting either one does not change the
        /// other.
        /// </summary>
        public string isEndTime
        {
            get { return !string.IsNullOrEmpty(_isEndTime) ? _isEndTime : ""; }
            set { _isEndTime = value; }
        }

        /// <summary>
        /// 计划描述
        /// </summary>
        public string planDesc
        {
            // The description is free text, with no length limit imposed by this class.
            get { return !string.IsNullOrEmpty(_planDesc) ? _planDesc : ""; }
            set { _planDesc = value; }
        }

        /// <summary>
        /// 备用1 
        /// </summary>
        public string remark1
        {
            // remark1 and remark2 follow the same rule, reading as "" when unset.
            get { return !string.IsNullOrEmpty(_remark1) ? _remark1 : ""; }
            set { _remark1 = value; }
        }

        /// <summary>
        /// 备用2  
        /// </summary>
        public string remark2
        {
            get { return !string.IsNullOrEmpty(_remark2) ? _remark2 : ""; }
            set { _remark2 = value; }
        }

        /// <summary>
        /// str320 through str380 follow the same null-or-empty-to-"" rule as the named properties.
        /// </summary>
        public string str320
        {
            get { return !string.IsNullOrEmpty(_str320) ? _str320 : ""; }
            set { _str320 = value; }
        }

        public string str330
        {
            get { return !string.IsNullOrEmpty(_str330) ? _str330 : ""; }
            set { _str330 = value; }
        }

        public string str340
        {
            get { return !string.IsNullOrEmpty(_str340) ? _str340 : ""; }
            set { _str340 = value; }
        }

        public string str350
        {
            get { return !string.IsNullOrEmpty(_str350) ? _str350 : ""; }
            set { _str350 = value; }
        }

        public string str360
        {
            get { return !string.IsNullOrEmpty(_str360) ? _str360 : ""; }
            set { _str360 = value; }
        }

        public string str370
        {
            get { return !string.IsNullOrEmpty(_str370) ? _str370 : ""; }
            set { _str370 = value; }
        }

        public string str380
        {
            get { return !string.IsNullOrEmpty(_str380) ? _str380 : ""; }
            set { _str380 = value; }
        }
        /// <summary>
        /// All fifty-one backing fields start null; the getters are the only place that turns that
        /// into "".
        /// </summary>
        private string _planId;
        private string _planName;
        private string _stepId;
        private string _stepName;
        private string _taskId;
        private string _taskName;
        private string _planStatus;
        private string _planStatusName;
        private string _planType;
        private string _planTypeName;
        private string _executeOneDate;
        private string _executeOneTime;
        private string _executeFreq;
        private string _executeFreqName;
        private string _executeSplit;
        private string _isMonday;
        private string _isTuesday;
        private string _isWednesday;
        private string _isThursday;
        private string _isFriday;
        private string _isSaturday;
        private string _isSunday;
        private string _monthSpacing;
        private string _monthSpacingName;
        private string _spacingMonthCount;
        private string _monthDay;
        private string _monthFew;
        private string _monthFewName;
        private string _weekCountOfMonth;
        private string _weekCountOfMonthName;
        private string _dayFreqType;
        private string _dayFreqTypeName;
        private string _dayExecuteOneTime;
        private string _dayExecuteSplit;
        private string _dayExecuteUnit;
        private string _dayExecuteUnitName;
        private string _dayExecuteStartTime;
        private string _dayExecuteEndTime;
        private string _planStartTime;
        private string _planEndTime;
        private string _isEndTime;
        private string _planDesc;
        private string _remark1;
        private string _remark2;
        private string _str320;
        private string _str330;
        private string _str340;
        private string _str350;
        private string _str360;
        private string _str370;
        private string _str380;
    }
}
