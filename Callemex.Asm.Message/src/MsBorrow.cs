/*
 * Represents one asset borrow request as a data object derived from MsAssetBase. It holds the
 * borrowing department and person, date, reason, return flag, workflow id, status code and name,
 * contact and travel details, handler and applicant, category selectors and last-modified data,
 * plus one MsBorrowRel in borRel. Every string property returns "" in place of a null or empty
 * field and stores whatever it is given. borRel is the exception: it returns its field directly
 * and can be null. No property validates, converts or updates another, so keeping ids, names and
 * codes consistent is up to the code that fills the object.
 */
namespace Callemex.Asm.Message
{
    /// <summary>
    /// Fields come in id/name pairs: borDeptId/borDeptName, borUserId/borUserName,
    /// borState/borStateName, int210/int210Name, category240/categoryName240 and
    /// category250/categoryName250. Each half is set on its own, and neither is looked up from the
    /// other.
    /// </summary>
    public class MsBorrow : MsAssetBase
    {
        /// <summary>
        /// 关联申请单单號
        /// </summary>
        private string _borRecId;
        /// <summary>
        /// borRecId reads as "" until set, so the getter never signals absence with null. Test it
        /// with string.IsNullOrEmpty or compare it with "".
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
        /// 借用部門編號
        /// </summary>
        private string _borDeptId;
        public string borDeptId
        {
            get
            {
                return !string.IsNullOrEmpty(this._borDeptId) ? this._borDeptId : "";
            }
            set
            {
                _borDeptId = value;
            }
        }

        /// <summary>
        /// 借用部門名稱
        /// </summary>
        private string _borDeptName;
        public string borDeptName
        {
            get
            {
                return !string.IsNullOrEmpty(this._borDeptName) ? this._borDeptName : "";
            }
            set
            {
                _borDeptName = value;
            }
        }

        /// <summary>
        /// 借用人編號
        /// </summary>
        private string _borUserId;
        public string borUserId
        {
            get
            {
                return !string.IsNullOrEmpty(this._borUserId) ? this._borUserId : "";
            }
            set
            {
                _borUserId = value;
            }
        }

        /// <summary>
        /// 借用人姓名
        /// </summary>
        private string _borUserName;
        public string borUserName
        {
            get
            {
                return !string.IsNullOrEmpty(this._borUserName) ? this._borUserName : "";
            }
            set
            {
                _borUserName = value;
            }
        }

        /// <summary>
        /// 借用日期
        /// </summary>
        private string _borDt;
        /// <summary>
        /// borDt has no enforced format. Whatever text the caller assigns, date or not, is returned
        /// unchanged, and an unset date reads as "".
        /// </summary>
        public string borDt
        {
            get
            {
                return !string.IsNullOrEmpty(this._borDt) ? this._borDt : "";
            }
            set
            {
                _borDt = value;
            }
        }

        /// <summary>
        /// 借用原因
        /// </summary>
        private string _borReason;
        public string borReason
        {
            get
            {
                return !string.IsNullOrEmpty(this._borReason) ? this._borReason : "";
            }
            set
            {
                _borReason = value;
            }
        }

        /// <summary>
        /// 借用人備註
        /// </summary>
        private string _borMemo;
        public string borMemo
        {
            get
            {
                return !string.IsNullOrEmpty(this._borMemo) ? this._borMemo : "";
            }
            set
            {
                _borMemo = value;
            }
        }

        /// <summary>
        /// 歸還標識
        /// </summary>
        private string _retSign;
        /// <summary>
        /// retSign is a string flag with no defined values in this class. An unset flag reads as
        /// "", which callers must treat as a case of its own alongside any marked values they use.
        /// </summary>
        public string retSign
        {
            get
            {
                return !string.IsNullOrEmpty(this._retSign) ? this._retSign : "";
            }
            set
            {
                _retSign = value;
            }
        }


        /// <summary>
        /// Holds a single MsBorrowRel rather than a collection. With no fallback in its accessors,
        /// it stays null until assigned.
        /// </summary>
        private MsBorrowRel _borRel;

        /// <summary>
        /// The getter returns the same reference that was set. Changes made through it affect the
        /// stored object, and reading before any set returns null.
        /// </summary>
        public MsBorrowRel borRel { get { return _borRel; } set { _borRel = value; } }

        /// <summary>
        /// 當前流程ID
        /// </summary>
        private string _currWfmId;
        /// <summary>
        /// currWfmId is an opaque id string. Nothing here starts or checks a workflow; the class
        /// only carries the value.
        /// </summary>
        public string currWfmId
        {
            get
            {
                return !string.IsNullOrEmpty(this._currWfmId) ? this._currWfmId : "";
            }
            set
            {
                _currWfmId = value;
            }
        }
        /// <summary>
        /// 借用編碼
        /// </summary>
        private string _borrowCode;
        /// <summary>
        /// borrowCode is independent of borRecId. Assigning one does not generate or alter the
        /// other.
        /// </summary>
        public string borrowCode
        {
            get
            {
                return !string.IsNullOrEmpty(this._borrowCode) ? this._borrowCode : "";
            }
            set
            {
                _borrowCode = value;
            }
        }
        /// <summary>
        /// 借用狀態編碼
        /// </summary>
        private string _borState;
        /// <summary>
        /// borState and borStateName are set separately. Updating the code without the name leaves
        /// borStateName describing the earlier state.
        /// </summary>
        public string borState
        {
            get
            {
                return !string.IsNullOrEmpty(this._borState) ? this._borState : "";
            }
            set
            {
                _borState = value;
            }
        }
        /// <summary>
        /// 借用狀態名
        /// </summary>
        private string _borStateName;
        public string borStateName
        {
            get
            {
                return !string.IsNullOrEmpty(this._borStateName) ? this._borStateName : "";
            }
            set
            {
                _borStateName = value;
            }
        }
        /// <summary>
        /// 是否核對卡片
        /// </summary>
        private string _isCheck;
        /// <summary>
        /// isCheck is text rather than bool, so a caller comparing it must use the exact spelling
        /// stored elsewhere. An unset value reads as "".
        /// </summary>
        public string isCheck
        {
            get
            {
                return !string.IsNullOrEmpty(this._isCheck) ? this._isCheck : "";
            }
            set
            {
                _isCheck = value;
            }
        }


        /// <summary>
        /// 目的地 
        /// </summary>
        private string _string110;
        /// <summary>
        /// string110 to string140 take the meanings in their doc comments by convention only. Each
        /// is an ordinary string property with the same "" fallback.
        /// </summary>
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
        /// 交通方式 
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
        /// 緊急 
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
        /// 聯係電話
        /// </summary>
        private string _string140;
        /// <summary>
        /// The phone number is stored as free text with no format check, so spaces and punctuation
        /// are kept exactly as set.
        /// </summary>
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
        /// 備用
        /// </summary>
        private string _string150;
        /// <summary>
        /// string150 to string180 are spare string slots that behave exactly like the named
        /// properties.
        /// </summary>
        public string string150
        {
            get
            {
                return !string.IsNullOrEmpty(this._string150) ? this._string150 : "";
            }
            set
            {
                _string150 = value;
            }
        }
        /// <summary>
        /// 備用
        /// </summary>
        private string _string160;
        public string string160
        {
            get
            {
                return !string.IsNullOrEmpty(this._string160) ? this._string160 : "";
            }
            set
            {
                _string160 = value;
            }
        }
        /// <summary>
        /// 備用
        /// </summary>
        private string _string170;
        public string string170
        {
            get
            {
                return !string.IsNullOrEmpty(this._string170) ? this._string170 : "";
            }
            set
            {
                _string170 = value;
            }
        }
        /// <summary>
        /// 備用
        /// </summary>
        private string _string180;
        public string string180
        {
            get
            {
                return !string.IsNullOrEmpty(this._string180) ? this._string180 : "";
            }
            set
            {
                _string180 = value;
            }
        }
        /// <summary>
        /// 備用
        /// </summary>
        private string _int190;
        /// <summary>
        /// int190, int200, int220 and int230 hold strings, not integers. No number parsing happens,
        /// so any text round-trips unchanged.
        /// </summary>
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
        /// 經辦人姓名
        /// </summary>
        private string _handlingPersonName;
        /// <summary>
        /// Only the handler's name is stored here. It is set alongside handlingDeptName as a plain
        /// value, with nothing checking that the two belong together.
        /// </summary>
        public string handlingPersonName
        {
            get
            {
                return !string.IsNullOrEmpty(this._handlingPersonName) ? this._handlingPersonName : "";
            }
            set
            {
                _handlingPersonName = value;
            }
        }
        /// <summary>
        /// 備用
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
        /// 經辦部門名稱
        /// </summary>
        private string _handlingDeptName;
        public string handlingDeptName
        {
            get
            {
                return !string.IsNullOrEmpty(this._handlingDeptName) ? this._handlingDeptName : "";
            }
            set
            {
                _handlingDeptName = value;
            }
        }
        /// <summary>
        /// 申請人編號
        /// </summary>
        private string _int210;
        /// <summary>
        /// int210 holds the applicant's number and int210Name the applicant's name. Setting one
        /// does not fill the other.
        /// </summary>
        public string int210
        {
            get
            {
                return !string.IsNullOrEmpty(this._int210) ? this._int210 : "";
            }
            set
            {
                _int210 = value;
            }
        }
        /// <summary>
        /// 申請人姓名
        /// </summary>
        private string _int210Name;
        public string int210Name
        {
            get
            {
                return !string.IsNullOrEmpty(this._int210Name) ? this._int210Name : "";
            }
            set
            {
                _int210Name = value;
            }
        }
        /// <summary>
        /// 備用
        /// </summary>
        private string _int220;
        public string int220
        {
            get
            {
                return !string.IsNullOrEmpty(this._int220) ? this._int220 : "";
            }
            set
            {
                _int220 = value;
            }
        }
        /// <summary>
        /// 備用
        /// </summary>
        private string _int230;
        public string int230
        {
            get
            {
                return !string.IsNullOrEmpty(this._int230) ? this._int230 : "";
            }
            set
            {
                _int230 = value;
            }
        }

        /// <summary>
        /// 備用
        /// </summary>
        private string _category240;
        /// <summary>
        /// category240 and categoryName240 form a code and display-name pair, as do category250 and
        /// categoryName250. Each value is stored independently.
        /// </summary>
        public string category240
        {
            get
            {
                return !string.IsNullOrEmpty(this._category240) ? this._category240 : "";
            }
            set
            {
                _category240 = value;
            }
        }

        /// <summary>
        /// 备用名稱
        /// </summary>
        private string _categoryName240;
        public string categoryName240
        {
            get
            {
                return !string.IsNullOrEmpty(this._categoryName240) ? this._categoryName240 : "";
            }
            set
            {
                _categoryName240 = value;
            }
        }
        /// <summary>
        /// 備用
        /// </summary>
        private string _category250;
        public string category250
        {
            get
            {
                return !string.IsNullOrEmpty(this._category250) ? this._category250 : "";
            }
            set
            {
                _category250 = value;
            }
        }
        /// <summary>
        /// 備用名稱
        /// </summary>
        private string _categoryName250;
        public string categoryName250
        {
            get
            {
                return !string.IsNullOrEmpty(this._categoryName250) ? this._categoryName250 : "";
            }
            set
            {
                _categoryName250 = value;
            }
        }
        /// <summary>
        /// 修改人Id
        /// </summary>
        private string _modifyUserId;
        /// <summary>
        /// None of the setters in this class update modifyUserId, modifyUserName or modifyDate
        /// automatically. A caller changing the record must assign them itself.
        /// </summary>
        public string modifyUserId
        {
            get
            {
                return !string.IsNullOrEmpty(this._modifyUserId) ? this._modifyUserId : "";
            }
            set
            {
                _modifyUserId = value;
            }
        }
        /// <summary>
        /// 修改人
        /// </summary>
        private string _modifyUserName;
        public string modifyUserName
        {
            get
            {
                return !string.IsNullOrEmpty(this._modifyUserName) ? this._modifyUserName : "";
            }
            set
            {
                _modifyUserName = value;
            }
        }

        /// <summary>
        /// 修改時間
        /// </summary>
        private string _modifyDate;
        /// <summary>
        /// modifyDate is text, and a record never stamped reads as "". Code that sorts or compares
        /// by it should treat "" as no date.
        /// </summary>
        public string modifyDate
        {
            get
            {
                return !string.IsNullOrEmpty(this._modifyDate) ? this._modifyDate : "";
            }
            set
            {
                _modifyDate = value;
            }
        }

    }
}
