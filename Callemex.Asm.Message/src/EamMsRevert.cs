/*
 * Holds one return record as string properties and a list of EamMsRevertRel items, with no logic
 * beyond storage. String getters replace a null or empty field with "", so reads never give null,
 * and setters keep the raw value. The list property has no fallback and returns null until
 * assigned.
 */
using System.Collections.Generic;

namespace Callemex.Asm.Message
{
    public class EamMsRevert
    {
        private string _retRecId;
        public string retRecId
        {
            get { return (string.IsNullOrEmpty(_retRecId)) ? "" : _retRecId; }
            set { _retRecId = value; }
        }

        /// <summary>
        /// retUserId with retUserName and retDeptId with retDeptName are separate pairs; nothing
        /// here keeps an id and its name consistent.
        /// </summary>
        private string _retUserId;
        public string retUserId
        {
            get { return (string.IsNullOrEmpty(_retUserId)) ? "" : _retUserId; }
            set { _retUserId = value; }
        }

        private string _retUserName;
        public string retUserName
        {
            get { return (string.IsNullOrEmpty(_retUserName)) ? "" : _retUserName; }
            set { _retUserName = value; }
        }

        private string _retDeptId;
        public string retDeptId
        {
            get { return (string.IsNullOrEmpty(_retDeptId)) ? "" : _retDeptId; }
            set { _retDeptId = value; }
        }

        private string _retDeptName;
        public string retDeptName
        {
            get { return (string.IsNullOrEmpty(_retDeptName)) ? "" : _retDeptName; }
            set { _retDeptName = value; }
        }

        /// <summary>
        /// retDt is kept as text; no date parsing or format check happens, so any string set is
        /// returned as is.
        /// </summary>
        private string _retDt;
        public string retDt
        {
            get { return (string.IsNullOrEmpty(_retDt)) ? "" : _retDt; }
            set { _retDt = value; }
        }

        private string _retStateName;
        public string retStateName
        {
            get { return (string.IsNullOrEmpty(_retStateName)) ? "" : _retStateName; }
            set { _retStateName = value; }
        }

        private string _retMemo;
        public string retMemo
        {
            get { return (string.IsNullOrEmpty(_retMemo)) ? "" : _retMemo; }
            set { _retMemo = value; }
        }
        /// <summary>
        /// retRecCode is stored independently of retRecId; the class generates neither.
        /// </summary>
        private string _retRecCode;
        public string retRecCode
        {
            get { return (string.IsNullOrEmpty(_retRecCode)) ? "" : _retRecCode; }
            set { _retRecCode = value; }
        }
        private string _retHandleDeptName;
        public string retHandleDeptName
        {
            get { return (string.IsNullOrEmpty(_retHandleDeptName)) ? "" : _retHandleDeptName; }
            set { _retHandleDeptName = value; }
        }
        /// <summary>
        /// _int130 is the backing field of retHandleDeptID; no property named int130 exists in this
        /// class, and the usual "" fallback applies on read.
        /// </summary>
        private string _int130;
        public string retHandleDeptID
        {
            get { return (string.IsNullOrEmpty(_int130)) ? "" : _int130; }
            set { _int130 = value; }
        }

        /// <summary>
        /// int150 and int160 hold strings despite their prefix; an unset one reads as "", so a
        /// caller parsing it as a number must handle that case.
        /// </summary>
        private string _int150;
        public string int150
        {
            get { return (string.IsNullOrEmpty(_int150)) ? "" : _int150; }
            set { _int150 = value; }
        }

        private string _int160;
        public string int160
        {
            get { return (string.IsNullOrEmpty(_int160)) ? "" : _int160; }
            set { _int160 = value; }
        }

        /// <summary>
        /// str220 through str260 are plain string slots with the same "" fallback on read.
        /// </summary>
        private string _str220;
        public string str220
        {
            get { return (string.IsNullOrEmpty(_str220)) ? "" : _str220; }
            set { _str220 = value; }
        }

        private string _str230;
        public string str230
        {
            get { return (string.IsNullOrEmpty(_str230)) ? "" : _str230; }
            set { _str230 = value; }
        }

        private string _str240;
        public string str240
        {
            get { return (string.IsNullOrEmpty(_str240)) ? "" : _str240; }
            set { _str240 = value; }
        }
        private string _str250;
        public string str250
        {
            get { return (string.IsNullOrEmpty(_str250)) ? "" : _str250; }
            set { _str250 = value; }
        }

        private string _str260;
        public string str260
        {
            get { return (string.IsNullOrEmpty(_str260)) ? "" : _str260; }
            set { _str260 = value; }
        }

        /// <summary>
        /// _msRentRel starts null; the getter does not create a list, so callers must assign one
        /// before adding items.
        /// </summary>
        private List<EamMsRevertRel> _msRentRel;
        /// <summary>
        /// The property name EamMsRentRel differs from its element type EamMsRevertRel; callers
        /// bind to the property name as written.
        /// </summary>
        public List<EamMsRevertRel> EamMsRentRel
        {
            get { return _msRentRel; }
            set { _msRentRel = value; }
        }
    }
}
