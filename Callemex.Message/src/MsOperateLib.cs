/*
 * Holds named string values on an MsBase-derived object; each getter returns "" when its backing
 * field is null or empty and each setter stores the value unchanged. Seven str-numbered properties
 * are declared with new, so they hide any inherited members of the same names.
 */
using Callemex.Message;

namespace Callemex.Message
{
    public class MsOperateLib : MsBase
    {
        /// <summary>
        /// The empty constructor leaves every field null, so every property reads "" until set.
        /// </summary>
        public MsOperateLib() { }
        private string _operateName;
        /// <summary>
        /// 操作名称
        /// </summary>
        public string OperateName
        {
            get { return !string.IsNullOrEmpty(_operateName) ? _operateName : ""; }
            set { _operateName = value; }
        }

        private string _operateType;
        /// <summary>
        /// 操作类型
        /// </summary>
        public string OperateType
        {
            get { return !string.IsNullOrEmpty(_operateType) ? _operateType : ""; }
            set { _operateType = value; }
        }

        private string _operateStatus;
        /// <summary>
        /// 操作状态
        /// </summary>
        public string OperateStatus
        {
            get { return !string.IsNullOrEmpty(_operateStatus) ? _operateStatus : ""; }
            set { _operateStatus = value; }
        }

        private string _valideFlagName;
        /// <summary>
        /// Sequence is held as text: reading it gives "" when unset, so code that converts it to a
        /// number meets the empty case; compared as strings, "10" comes before "2".
        /// </summary>
        private string _Sequence;
        /// <summary>
        /// 显示顺序
        /// </summary>
        public string Sequence
        {
            get { return !string.IsNullOrEmpty(_Sequence) ? _Sequence : ""; }
            set { _Sequence = value; }
        }

        private string _str70;
        /// <summary>
        /// Through an MsOperateLib reference, str70 reads _str70; if an inherited str70 exists, an
        /// MsBase reference reaches that member instead, so the same object can show two values.
        /// </summary>
        public new string str70
        {
            get { return !string.IsNullOrEmpty(_str70) ? _str70 : ""; }
            set { _str70 = value; }
        }

        private string _str80;
        public new string str80
        {
            get { return !string.IsNullOrEmpty(_str80) ? _str80 : ""; }
            set { _str80 = value; }
        }

        private string _str90;
        public new string str90
        {
            get { return !string.IsNullOrEmpty(_str90) ? _str90 : ""; }
            set { _str90 = value; }
        }

        private string _str100;
        public new string str100
        {
            get { return !string.IsNullOrEmpty(_str100) ? _str100 : ""; }
            set { _str100 = value; }
        }

        private string _str110;
        public new string str110
        {
            get { return !string.IsNullOrEmpty(_str110) ? _str110 : ""; }
            set { _str110 = value; }
        }

        private string _str120;
        public new string str120
        {
            get { return !string.IsNullOrEmpty(_str120) ? _str120 : ""; }
            set { _str120 = value; }
        }

        private string _str130;
        public new string str130
        {
            get { return !string.IsNullOrEmpty(_str130) ? _str130 : ""; }
            set { _str130 = value; }
        }
    }
}
