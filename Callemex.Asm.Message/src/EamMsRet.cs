/*
 * Holds one asset return record. Its string properties describe who returned what and when and the
 * related borrow record, and a list of EamMsBorrowRel entries sits alongside them. Each string
 * getter falls back to "" when its field is null or empty, while setters store values unchanged,
 * so the text properties can be read without null checks. The list property alone returns its
 * field as stored, null included. The class keeps no object link to a borrow record: borRecId and
 * borRecCode are plain values set by the caller.
 */
using System.Collections.Generic;

namespace Callemex.Asm.Message
{
    /// <summary>
    /// 資產歸還 主表
    /// </summary>
    public class EamMsRet
    {
        /// <summary>
        /// 歸還單號
        /// </summary>
        private string _retRecId;
        /// <summary>
        /// The getter never returns null. Code that tests whether an id was assigned must compare
        /// with "" or use string.IsNullOrEmpty rather than test for null.
        /// </summary>
        public string retRecId
        {
            get
            {
                return !string.IsNullOrEmpty(this._retRecId) ? this._retRecId : "";
            }
            set
            {
                _retRecId = value;
            }
        }

        /// <summary>
        /// 借用單號
        /// </summary>
        private string _borRecId;
        /// <summary>
        /// borRecId and borRecCode are separate fields with no check between them. Setting one does
        /// not update or validate the other.
        /// </summary>
        public string borRecId
        {
            get
            {
                return !string.IsNullOrEmpty(this._borRecId) ? this._borRecId : "";
            }
            set
            {
                _borRecId = value;
            }
        }
        /// <summary>
        /// 借用單編碼
        /// </summary>
        private string _borRecCode;
        /// <summary>
        /// The borrow code is copied in as text. It is not derived from borRecId or string100, so
        /// each must be assigned on its own.
        /// </summary>
        public string borRecCode
        {
            get
            {
                return !string.IsNullOrEmpty(this._borRecCode) ? this._borRecCode : "";
            }
            set
            {
                _borRecCode = value;
            }
        }
        /// <summary>
        /// 歸還人編號
        /// </summary>
        private string _retUserId;
        public string retUserId
        {
            get
            {
                return !string.IsNullOrEmpty(this._retUserId) ? this._retUserId : "";
            }
            set
            {
                _retUserId = value;
            }
        }
        /// <summary>
        /// 歸還人姓名
        /// </summary>
        private string _retUserName;
        public string retUserName
        {
            get
            {
                return !string.IsNullOrEmpty(this._retUserName) ? this._retUserName : "";
            }
            set
            {
                _retUserName = value;
            }
        }
        /// <summary>
        /// 歸還部門編號
        /// </summary>
        private string _retDeptId;
        public string retDeptId
        {
            get
            {
                return !string.IsNullOrEmpty(this._retDeptId) ? this._retDeptId : "";
            }
            set
            {
                _retDeptId = value;
            }
        }
        /// <summary>
        /// 歸還部門名稱
        /// </summary>
        private string _retDeptName;
        public string retDeptName
        {
            get
            {
                return !string.IsNullOrEmpty(this._retDeptName) ? this._retDeptName : "";
            }
            set
            {
                _retDeptName = value;
            }
        }
        /// <summary>
        /// 歸還日期
        /// </summary>
        private string _retDt;
        /// <summary>
        /// The return date stays a string. "" comes back when it is unset, so code parsing it must
        /// check for that first.
        /// </summary>
        public string retDt
        {
            get
            {
                return !string.IsNullOrEmpty(this._retDt) ? this._retDt : "";
            }
            set
            {
                _retDt = value;
            }
        }
        /// <summary>
        /// 歸還人備註
        /// </summary>
        private string _retMemo;
        public string retMemo
        {
            get
            {
                return !string.IsNullOrEmpty(this._retMemo) ? this._retMemo : "";
            }
            set
            {
                _retMemo = value;
            }
        }
        /// <summary>
        /// 歸還編碼
        /// </summary>
        private string _retCode;
        public string retCode
        {
            get
            {
                return !string.IsNullOrEmpty(this._retCode) ? this._retCode : "";
            }
            set
            {
                _retCode = value;
            }
        }
        /// <summary>
        /// 資產租借歸還狀態
        /// </summary>
        private string _borretState;
        /// <summary>
        /// borretState holds a code and borretStateName its display text, and the two are set
        /// independently. A caller changing the state must update both, or the name will still
        /// describe the earlier state.
        /// </summary>
        public string borretState
        {
            get
            {
                return !string.IsNullOrEmpty(this._borretState) ? this._borretState : "";
            }
            set
            {
                _borretState = value;
            }
        }
        /// <summary>
        /// 資產租借歸還狀態名稱
        /// </summary>
        private string _borretStateName;
        public string borretStateName
        {
            get
            {
                return !string.IsNullOrEmpty(this._borretStateName) ? this._borretStateName : "";
            }
            set
            {
                _borretStateName = value;
            }
        }
        /// <summary>
        /// 備用
        /// </summary>
        private string _string90;
        public string string90
        {
            get
            {
                return !string.IsNullOrEmpty(this._string90) ? this._string90 : "";
            }
            set
            {
                _string90 = value;
            }
        }
        /// <summary>
        /// 借用編碼
        /// </summary>
        private string _string100;
        /// <summary>
        /// string100 to string140 have generic names but borrow-side meanings per their doc
        /// comments. The code treats them exactly like the other string properties.
        /// </summary>
        public string string100
        {
            get
            {
                return !string.IsNullOrEmpty(this._string100) ? this._string100 : "";
            }
            set
            {
                _string100 = value;
            }
        }
        /// <summary>
        /// 經辦人姓名
        /// </summary>
        private string _string110;
        public string string110
        {
            get
            {
                return !string.IsNullOrEmpty(this._string110) ? this._string110 : "";
            }
            set
            {
                _string110 = value;
            }
        }
        /// <summary>
        /// 借用單備註
        /// </summary>
        private string _string120;
        public string string120
        {
            get
            {
                return !string.IsNullOrEmpty(this._string120) ? this._string120 : "";
            }
            set
            {
                _string120 = value;
            }
        }
        /// <summary>
        /// 借用人姓名
        /// </summary>
        private string _string130;
        public string string130
        {
            get
            {
                return !string.IsNullOrEmpty(this._string130) ? this._string130 : "";
            }
            set
            {
                _string130 = value;
            }
        }
        /// <summary>
        /// 借用部門編號
        /// </summary>
        private string _string140;
        public string string140
        {
            get
            {
                return !string.IsNullOrEmpty(this._string140) ? this._string140 : "";
            }
            set
            {
                _string140 = value;
            }
        }
        /// <summary>
        /// 借用部門備用字段
        /// </summary>
        private string _int180;
        /// <summary>
        /// int180, int190 and int200 are strings, not integers. No conversion takes place, so any
        /// text, including non-digits, is accepted and returned unchanged.
        /// </summary>
        public string int180
        {
            get
            {
                return !string.IsNullOrEmpty(this._int180) ? this._int180 : "";
            }
            set
            {
                _int180 = value;
            }
        }
        /// <summary>
        /// 借用部門備用字段
        /// </summary>
        private string _int190;
        public string int190
        {
            get
            {
                return !string.IsNullOrEmpty(this._int190) ? this._int190 : "";
            }
            set
            {
                _int190 = value;
            }
        }
        /// <summary>
        /// 借用部門備用字段
        /// </summary>
        private string _int200;
        public string int200
        {
            get
            {
                return !string.IsNullOrEmpty(this._int200) ? this._int200 : "";
            }
            set
            {
                _int200 = value;
            }
        }

        /// <summary>
        /// 資產租借歸還 集合
        /// </summary>
        private List<EamMsBorrowRel> _retRel;

        /// <summary>
        /// The property is named EamMsBorrowRel, the same as its element type, and exposes _retRel
        /// directly. It is null until assigned, and the same reference is returned on every get.
        /// </summary>
        public List<EamMsBorrowRel> EamMsBorrowRel { get { return _retRel; } set { _retRel = value; } }
    }

}
