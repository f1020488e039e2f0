/*
 * Holds one scheduling-class record as string properties, plus links to a responsible user, an
 * organisation and a list of users, and derives from MsBase. Every string property follows one
 * pattern: the setter stores the value unchanged, and the getter returns "" when the stored value
 * is null or empty. So readers never see null from a string property, and they cannot tell an
 * unset value from an empty one. The three object-valued properties have no such substitution and
 * return exactly what was assigned, including null.
 */
using System.Collections.Generic;

namespace Callemex.Message
{
    /// <summary>
    /// 排班类型
    /// </summary>
    public class MsClass : MsBase
    {
        /// <summary>
        /// 类别ID
        /// </summary>
        public string classId 
        {
            // Example: after classId = null, reading classId gives "". After classId = " ", it
            // gives " ", because whitespace is not treated as empty.
            get { return !string.IsNullOrEmpty(_classId) ? _classId : ""; }
            set { _classId = value; }
        }

        /// <summary>
        /// 类别名称
        /// </summary>
        public string className
        {
            get { return !string.IsNullOrEmpty(_className) ? _className : ""; }
            set { _className = value; }
        }

        /// <summary>
        /// 给信等级id
        /// </summary>
        public string classDegree
        {
            // The level id is stored as text with no check against any list of levels; any string,
            // including one that matches no real level, is kept and returned.
            get { return !string.IsNullOrEmpty(_classDegree) ? _classDegree : ""; }
            set { _classDegree = value; }
        }

        /// <summary>
        /// 类别备注
        /// </summary>
        public string classDesc
        {
            get { return !string.IsNullOrEmpty(_classDesc) ? _classDesc : ""; }
            set { _classDesc = value; }
        }

        /// <summary>
        /// 排序
        /// </summary>
        public string classOrder
        {
            // The sort value is a string, so ordering on it compares text: "10" comes before "9"
            // unless the caller converts it to a number first.
            get { return !string.IsNullOrEmpty(_classOrder) ? _classOrder : ""; }
            set { _classOrder = value; }
        }

        public string effect
        {
            get { return !string.IsNullOrEmpty(_effect) ? _effect : ""; }
            set { _effect = value; }
        }
        //责任人信息
        private MsUser _relUser;
        /// <summary>
        /// Unlike the string properties, this returns null until a user is assigned, so callers
        /// must check before dereferencing it.
        /// </summary>
        public MsUser relUser
        {
            get
            {
                return _relUser;
            }
            set
            {
                _relUser = value; ;
            }
        }

        MsOrgan _relOrgan;
        /// <summary>
        /// Same as relUser: no default object, so the value is null until it is set.
        /// </summary>
        public MsOrgan relOrgan
        {
            get { return _relOrgan; }
            set { _relOrgan = value; } 
        }
        /// <summary>
        /// The backing list starts null, and nothing in this class creates it.
        /// </summary>
        List<MsUser> _lstUser;
        /// <summary>
        /// 工程师list
        /// </summary>
        public List<MsUser> lstUser
        {
            // Returns the stored list itself, so adding or removing entries through this getter
            // changes the list this object holds.
            get { return _lstUser; }
            set { _lstUser = value; } 
        }


        /// <summary>
        /// str70 through str140 follow the same null-or-empty-to-"" rule as the named string
        /// properties.
        /// </summary>
        public string str70
        {
            get { return !string.IsNullOrEmpty(_str70) ? _str70 : ""; }
            set { _str70 = value; }
        }

        public string str80
        {
            get { return !string.IsNullOrEmpty(_str80) ? _str80 : ""; }
            set { _str80 = value; }
        }

        public string str90
        {
            get { return !string.IsNullOrEmpty(_str90) ? _str90 : ""; }
            set { _str90 = value; }
        }

        public string str100
        {
            get { return !string.IsNullOrEmpty(_str100) ? _str100 : ""; }
            set { _str100 = value; }
        }

        public string str110
        {
            get { return !string.IsNullOrEmpty(_str110) ? _str110 : ""; }
            set { _str110 = value; }
        }

        public string str120
        {
            get { return !string.IsNullOrEmpty(_str120) ? _str120 : ""; }
            set { _str120 = value; }
        }

        public string str130
        {
            get { return !string.IsNullOrEmpty(_str130) ? _str130 : ""; }
            set { _str130 = value; }
        }

        public string str140
        {
            get { return !string.IsNullOrEmpty(_str140) ? _str140 : ""; }
            set { _str140 = value; }
        }

        /// <summary>
        /// All fourteen string backing fields start null by language default; only the getters
        /// above turn that into "".
        /// </summary>
        private string _classId;
        private string _className;
        private string _classDegree;
        private string _classDesc;
        private string _classOrder;
        private string _effect;
        private string _str70;
        private string _str80;
        private string _str90;
        private string _str100;
        private string _str110;
        private string _str120;
        private string _str130;
        private string _str140;

    }
}
