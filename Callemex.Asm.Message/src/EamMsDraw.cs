/*
 * Holds one asset requisition record as a plain data object: a header of string properties plus a
 * list of EamMsDrawRel line items in EamdrawRel. Each string property stores whatever its setter
 * receives. Its getter turns a null or empty backing field into "", so reads never yield null even
 * though the fields themselves may hold null. The object has no methods, no validation and no
 * required call order: callers fill it through the setters and read it back through the getters.
 */
using System.Collections.Generic;

namespace Callemex.Asm.Message
{
    /// <summary>
    /// 資產領用 主表
    /// </summary>
    public class EamMsDraw
    {
        /// <summary>
        /// 領用單號
        /// </summary>
        private string _drawRecId;
        /// <summary>
        /// Reads as "" until a non-empty id is set. An assigned null is stored as is and still
        /// reads back as "", so passing null through this property round-trips to "", not null.
        /// </summary>
        public string drawRecId
        {
            get
            {
                // The test is string.IsNullOrEmpty, not IsNullOrWhiteSpace. A value of "   " is
                // returned unchanged, while null and "" both come back as "".
                return !string.IsNullOrEmpty(this._drawRecId) ? this._drawRecId : "";
            }
            set
            {
                // The setter does no trimming or checking. The raw value, null included, goes
                // straight into the backing field, and the getter applies the fallback on every
                // read.
                _drawRecId = value;
            }
        }

        /// <summary>
        /// 領用部門
        /// </summary>
        private string _drawDeptName;
        public string drawDeptName
        {
            get
            {
                return !string.IsNullOrEmpty(this._drawDeptName) ? this._drawDeptName : "";
            }
            set
            {
                _drawDeptName = value;
            }
        }
        /// <summary>
        /// 領用人
        /// </summary>
        private string _drawUserName;
        public string drawUserName
        {
            get
            {
                return !string.IsNullOrEmpty(this._drawUserName) ? this._drawUserName : "";
            }
            set
            {
                _drawUserName = value;
            }
        }
        /// <summary>
        /// 領用部門Id
        /// </summary>
        private string _drawDeptId;
        public string drawDeptId
        {
            get
            {
                return !string.IsNullOrEmpty(this._drawDeptId) ? this._drawDeptId : "";
            }
            set
            {
                _drawDeptId = value;
            }
        }
        /// <summary>
        /// 領用人Id
        /// </summary>
        private string _drawUserId;
        public string drawUserId
        {
            get
            {
                return !string.IsNullOrEmpty(this._drawUserId) ? this._drawUserId : "";
            }
            set
            {
                _drawUserId = value;
            }
        }


        /// <summary>
        /// 領用日期
        /// </summary>
        private string _drawDt;
        /// <summary>
        /// The date is kept as a string, with no parsing or format check here. A caller converting
        /// it with DateTime.Parse must handle the "" returned when nothing was set, because parsing
        /// "" throws FormatException.
        /// </summary>
        public string drawDt
        {
            get
            {
                return !string.IsNullOrEmpty(this._drawDt) ? this._drawDt : "";
            }
            set
            {
                _drawDt = value;
            }
        }

        /// <summary>
        /// 領用備註
        /// </summary>
        private string _drawMemo;
        public string drawMemo
        {
            get
            {
                return !string.IsNullOrEmpty(this._drawMemo) ? this._drawMemo : "";
            }
            set
            {
                _drawMemo = value;
            }
        }
        /// <summary>
        /// 領用編碼
        /// </summary>
        private string _drawCode;
        public string drawCode
        {
            get
            {
                return !string.IsNullOrEmpty(this._drawCode) ? this._drawCode : "";
            }
            set
            {
                _drawCode = value;
            }
        }

        /// <summary>
        /// 資產領用狀態
        /// </summary>
        private string _drawState;
        /// <summary>
        /// The state is an opaque string with no set of allowed values enforced here. Any string,
        /// including an unrecognised code, is accepted and returned as given.
        /// </summary>
        public string drawState
        {
            get
            {
                return !string.IsNullOrEmpty(this._drawState) ? this._drawState : "";
            }
            set
            {
                _drawState = value;
            }
        }
        /// <summary>
        /// 領用使用人
        /// </summary>
        private string _ratifyName;
        public string ratifyName
        {
            get
            {
                return !string.IsNullOrEmpty(this._ratifyName) ? this._ratifyName : "";
            }
            set
            {
                _ratifyName = value;
            }
        }
        /// <summary>
        /// 批准日期
        /// </summary>
        private string _ratifyDt;
        /// <summary>
        /// Like drawDt, the approval date is text. An unset value reads as "", and a caller cannot
        /// tell that apart from a value explicitly set to "" or null.
        /// </summary>
        public string ratifyDt
        {
            get
            {
                return !string.IsNullOrEmpty(this._ratifyDt) ? this._ratifyDt : "";
            }
            set
            {
                _ratifyDt = value;
            }
        }


        /// <summary>
        /// 資產用途
        /// </summary>
        private string _assetUse;
        public string assetUse
        {
            get
            {
                return !string.IsNullOrEmpty(this._assetUse) ? this._assetUse : "";
            }
            set
            {
                _assetUse = value;
            }
        }
        /// <summary>
        /// 存放地点
        /// </summary>
        private string _saveAddressName;
        public string saveAddressName
        {
            get
            {
                return !string.IsNullOrEmpty(this._saveAddressName) ? this._saveAddressName : "";
            }
            set
            {
                _saveAddressName = value;
            }
        }
        /// <summary>
        ///  资产管理部门
        /// </summary>
        private string _manageDeptName;
        public string manageDeptName
        {
            get
            {
                return !string.IsNullOrEmpty(this._manageDeptName) ? this._manageDeptName : "";
            }
            set
            {
                _manageDeptName = value;
            }
        }
        /// <summary>
        /// 存放地点id
        /// </summary>
        private string _int140;
        /// <summary>
        /// saveAddressId is backed by the field _int140, so a search for the property's own name
        /// will not find its storage field.
        /// </summary>
        public string saveAddressId
        {
            get
            {
                return !string.IsNullOrEmpty(this._int140) ? this._int140 : "";
            }
            set
            {
                _int140 = value;
            }
        }

        /// <summary>
        ///  资产管理部门id
        /// </summary>
        private string _int150;
        /// <summary>
        /// manageDeptId is backed by _int150 in the same way. Renaming either the property or the
        /// field does not rename the other.
        /// </summary>
        public string manageDeptId
        {
            get
            {
                return !string.IsNullOrEmpty(this._int150) ? this._int150 : "";
            }
            set
            {
                _int150 = value;
            }
        }

        /// <summary>
        /// 備用
        /// </summary>
        private string _string270;
        /// <summary>
        /// string270 through string300 carry no meaning assigned in this class. They pass values
        /// through unchanged apart from the null-to-"" fallback on read.
        /// </summary>
        public string string270
        {
            get
            {
                return !string.IsNullOrEmpty(this._string270) ? this._string270 : "";
            }
            set
            {
                _string270 = value;
            }
        }
        /// <summary>
        /// 備用
        /// </summary>
        private string _string280;
        public string string280
        {
            get
            {
                return !string.IsNullOrEmpty(this._string280) ? this._string280 : "";
            }
            set
            {
                _string280 = value;
            }
        }
        /// <summary>
        /// 備用
        /// </summary>
        private string _string290;
        public string string290
        {
            get
            {
                return !string.IsNullOrEmpty(this._string290) ? this._string290 : "";
            }
            set
            {
                _string290 = value;
            }
        }
        /// <summary>
        /// 備用
        /// </summary>
        private string _string300;
        public string string300
        {
            get
            {
                return !string.IsNullOrEmpty(this._string300) ? this._string300 : "";
            }
            set
            {
                _string300 = value;
            }
        }
        /// <summary>
        /// 資產領用 集合
        /// </summary>
        private List<EamMsDrawRel> _drawRel;
        /// <summary>
        /// Unlike the string properties, EamdrawRel has no fallback. It returns the stored list
        /// reference exactly as assigned, with no copy, so it is null until a list is set and
        /// callers iterating it must check for null first.
        /// </summary>
        public List<EamMsDrawRel> EamdrawRel { get { return _drawRel; } set { _drawRel = value; } }

    }
}
