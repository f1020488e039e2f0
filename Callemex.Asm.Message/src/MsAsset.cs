/*
 * Holds one asset record as a flat set of string properties, each backed by a private field that
 * starts out null. Every getter checks its field with string.IsNullOrEmpty and substitutes a fixed
 * fallback: "" for most text fields, "0" for most ID, count and amount fields, and "-1" for
 * auditStatus. No getter returns null. Setters store whatever they receive, with no trimming,
 * parsing or validation. Because of this, "never set", "set to null" and "set to empty" all read
 * back the same. No call order is required, and no property reads or writes any other property.
 */
namespace Callemex.Asm.Message
{
    /// <summary>
    /// Declares only state: string properties in the Columns Property region, then a further group
    /// of name and description strings and copyAstId. None of them is computed from another, so
    /// setting useDeptId does not fill useDeptName. Every type conversion is left to the code that
    /// reads these strings.
    /// </summary>
    public class MsAsset : MsAssetBase
    {
        /// <summary>
        /// Sets no field, so every backing field is null right after construction. A fresh instance
        /// therefore reads back pure fallbacks: assetId gives "", purchaseId gives "0", auditStatus
        /// gives "-1".
        /// </summary>
        public MsAsset()
        {
        }

        #region Columns Property

        /// <summary>
        /// 资产ID
        /// </summary>
        private string _assetId;
        /// <summary>
        /// 资产ID
        /// </summary>
        public string assetId
        {
            // Reads are never null, so callers can concatenate or compare assetId without a null
            // check. The cost is that an unset ID and an explicitly empty ID both read as "".
            get
            {
                // string.IsNullOrEmpty is true for null and for "", so both give "". A value of a
                // single space is not empty and comes back unchanged as " ".
                return (!string.IsNullOrEmpty(_assetId)) ? _assetId : ("");
            }
            // The setter does not trim or check the value. Assigning "  A01 " stores those exact
            // characters, and the getter returns them unchanged.
            set
            {
                // Assigning null is allowed and clears the field. The next read of assetId then
                // gives "" rather than throwing or returning null.
                _assetId = value;
            }
        }
        /// <summary>
        /// 资产编号
        /// </summary>
        private string _assetCode;
        /// <summary>
        /// 资产编号
        /// </summary>
        public string assetCode
        {
            get
            {
                // Uses the same fallback as assetId. A stored "" and a never-set field both
                // produce "", so an empty assetCode cannot be told apart from one that was never
                // assigned.
                return (!string.IsNullOrEmpty(_assetCode)) ? _assetCode : ("");
            }
            set
            {
                _assetCode = value;
            }
        }
        /// <summary>
        /// 原编号
        /// </summary>
        private string _assetOriCode;
        /// <summary>
        /// 原编号
        /// </summary>
        public string assetOriCode
        {
            get
            {
                // Stays independent of assetCode. Setting one of the two has no effect on what the
                // other returns.
                return (!string.IsNullOrEmpty(_assetOriCode)) ? _assetOriCode : ("");
            }
            set
            {
                _assetOriCode = value;
            }
        }
        /// <summary>
        /// 采购ID
        /// </summary>
        private string _purchaseId;
        /// <summary>
        /// 采购ID
        /// </summary>
        public string purchaseId
        {
            // This getter falls back to "0" instead of "". With _purchaseId null, purchaseId reads
            // "0". If "0" is explicitly assigned, it also reads "0", so the two cases are
            // indistinguishable to callers.
            get
            {
                // The fallback is a string, not a number. int.Parse(purchaseId) on an unset
                // instance parses "0" and gives 0 rather than failing on an empty string.
                return (!string.IsNullOrEmpty(_purchaseId)) ? _purchaseId : ("0");
            }
            // The value is stored as given, even if it is not numeric. Assigning "abc" later reads
            // back "abc", and any parse by a caller would then fail.
            set
            {
                _purchaseId = value;
            }
        }
        /// <summary>
        /// 图片Guid
        /// </summary>
        private string _imgGuid;
        /// <summary>
        /// 图片Guid
        /// </summary>
        public string imgGuid
        {
            get
            {
                // A GUID-like value is neither parsed nor normalised here. Upper case, lower case,
                // or braces around it are all returned exactly as assigned, and unset gives "".
                return (!string.IsNullOrEmpty(_imgGuid)) ? _imgGuid : ("");
            }
            set
            {
                _imgGuid = value;
            }
        }
        /// <summary>
        /// 资产名称
        /// </summary>
        private string _assetName;
        /// <summary>
        /// 资产名称
        /// </summary>
        public string assetName
        {
            get
            {
                // An empty name reads as "", not null, so string formatting and length checks on
                // assetName do not throw.
                return (!string.IsNullOrEmpty(_assetName)) ? _assetName : ("");
            }
            set
            {
                _assetName = value;
            }
        }
        /// <summary>
        /// 资产类型
        /// </summary>
        private string _assetTypeNum;
        /// <summary>
        /// 资产类型
        /// </summary>
        public string assetTypeNum
        {
            // Despite the numeric-looking name, assetTypeNum falls back to "" rather than "0".
            // Parsing it on an unset instance meets an empty string.
            get
            {
                // This is an example of the split between fallbacks. assetTypeNum falls back to
                // "", while num9, the other type-like field, falls back to "0". Code that tests
                // for "unset" must match the right sentinel for each property.
                return (!string.IsNullOrEmpty(_assetTypeNum)) ? _assetTypeNum : ("");
            }
            set
            {
                _assetTypeNum = value;
            }
        }
        /// <summary>
        /// 有效期
        /// </summary>
        private string _effect;
        /// <summary>
        /// 有效期
        /// </summary>
        public string effect
        {
            // effect falls back to "0" when null or empty, so an unset instance reads "0".
            get
            {
                // Assigning "" and then reading gives "0", not "". A round trip does not preserve
                // an empty string for this property.
                return (!string.IsNullOrEmpty(_effect)) ? _effect : ("0");
            }
            set
            {
                _effect = value;
            }
        }
        /// <summary>
        /// 资产类别
        /// </summary>
        private string _category;
        /// <summary>
        /// 资产类别
        /// </summary>
        public string category
        {
            // category uses the "0" fallback. Its display partner categoryName, near the end of
            // the class, uses "" and is never filled from this value.
            get
            {
                // With _category null, category reads "0". With _category set to "12", it reads
                // "12". Whitespace such as " " is returned as " ", because it is not empty.
                return (!string.IsNullOrEmpty(_category)) ? _category : ("0");
            }
            set
            {
                _category = value;
            }
        }
        /// <summary>
        /// 数量
        /// </summary>
        private string _quantity;
        /// <summary>
        /// 数量
        /// </summary>
        public string quantity
        {
            // quantity is kept as text. A stored "1.5" or "-3" is returned unchanged, because no
            // range or numeric check happens here, and unset reads "0".
            get
            {
                // Unset reads "0", not "". A caller summing quantities with decimal.Parse gets 0
                // for unset rows instead of an exception.
                return (!string.IsNullOrEmpty(_quantity)) ? _quantity : ("0");
            }
            set
            {
                _quantity = value;
            }
        }
        /// <summary>
        /// 使用部门
        /// </summary>
        private string _useDeptId;
        /// <summary>
        /// 使用部门
        /// </summary>
        public string useDeptId
        {
            // useDeptId falls back to "0", while useDeptName falls back to "". The two are set
            // separately, so one can be filled while the other still shows its fallback.
            get
            {
                // Reading when _useDeptId is "" gives "0". Reading when it is "0" also gives "0".
                return (!string.IsNullOrEmpty(_useDeptId)) ? _useDeptId : ("0");
            }
            set
            {
                _useDeptId = value;
            }
        }
        /// <summary>
        /// 使用人
        /// </summary>
        private string _useUserId;
        /// <summary>
        /// 使用人
        /// </summary>
        public string useUserId
        {
            // useUserId follows the same "0" fallback as useDeptId. The related useUserName is a
            // separate field that must be assigned on its own.
            get
            {
                // Any non-empty string is returned as is, so a stored "007" reads back "007" with
                // its leading zeros intact.
                return (!string.IsNullOrEmpty(_useUserId)) ? _useUserId : ("0");
            }
            set
            {
                _useUserId = value;
            }
        }
        /// <summary>
        /// 当前状态
        /// </summary>
        private string _status;
        /// <summary>
        /// 当前状态
        /// </summary>
        public string status
        {
            // status falls back to "", unlike auditStatus, which falls back to "-1". Checks for
            // "no status" differ between the two properties.
            get
            {
                // A stored "" or null gives "". statusDesc is stored independently and is not
                // derived from this value.
                return (!string.IsNullOrEmpty(_status)) ? _status : ("");
            }
            set
            {
                _status = value;
            }
        }
        /// <summary>
        /// 临时状态
        /// </summary>
        private string _tempStatus;
        /// <summary>
        /// 临时状态
        /// </summary>
        public string tempStatus
        {
            // tempStatus keeps its own field. Writing status does not clear or copy into it, and
            // unset reads "".
            get
            {
                return (!string.IsNullOrEmpty(_tempStatus)) ? _tempStatus : ("");
            }
            set
            {
                _tempStatus = value;
            }
        }
        /// <summary>
        /// 是否扩展资产
        /// </summary>
        private string _isExpand;
        /// <summary>
        /// 是否扩展资产
        /// </summary>
        public string isExpand
        {
            // Despite its "is" prefix, isExpand is a string with "" as its fallback, not a bool.
            // Any text assigned, such as "1", "true" or "Y", is returned unchanged.
            get
            {
                // An unset isExpand reads "", so bool.Parse or int.Parse on it would fail. Callers
                // see "" and not "0" or "false".
                return (!string.IsNullOrEmpty(_isExpand)) ? _isExpand : ("");
            }
            set
            {
                _isExpand = value;
            }
        }
        /// <summary>
        /// 验证方式
        /// </summary>
        private string _isSignature;
        /// <summary>
        /// 验证方式
        /// </summary>
        public string isSignature
        {
            // isSignature is also a plain string with fallback "". The value is stored and
            // returned without interpretation.
            get
            {
                return (!string.IsNullOrEmpty(_isSignature)) ? _isSignature : ("");
            }
            set
            {
                _isSignature = value;
            }
        }
        /// <summary>
        /// 管理部门
        /// </summary>
        private string _adminDeptId;
        /// <summary>
        /// 管理部门
        /// </summary>
        public string adminDeptId
        {
            // adminDeptId falls back to "0", matching useDeptId. adminDeptName is held separately
            // and falls back to "".
            get
            {
                // Unset gives "0". A caller comparing adminDeptId == useDeptId on a fresh instance
                // gets true, because both read "0".
                return (!string.IsNullOrEmpty(_adminDeptId)) ? _adminDeptId : ("0");
            }
            set
            {
                _adminDeptId = value;
            }
        }
        /// <summary>
        /// 增加方式
        /// </summary>
        private string _addMode;
        /// <summary>
        /// 增加方式
        /// </summary>
        public string addMode
        {
            // addMode falls back to "". The related addModeDesc is a separate field, so changing
            // addMode leaves addModeDesc unchanged.
            get
            {
                return (!string.IsNullOrEmpty(_addMode)) ? _addMode : ("");
            }
            set
            {
                _addMode = value;
            }
        }
        /// <summary>
        /// 退出方式
        /// </summary>
        private string _exitMode;
        /// <summary>
        /// 退出方式
        /// </summary>
        public string exitMode
        {
            // exitMode falls back to "". Its description counterpart in this class is
            // quitModeDesc, a differently named field that must be set on its own.
            get
            {
                return (!string.IsNullOrEmpty(_exitMode)) ? _exitMode : ("");
            }
            set
            {
                _exitMode = value;
            }
        }
        /// <summary>
        /// 操作人ID
        /// </summary>
        private string _operUserId;
        /// <summary>
        /// 操作人ID
        /// </summary>
        public string operUserId
        {
            // operUserId falls back to "0", while updateUserId falls back to "". A fresh instance
            // therefore reads operUserId "0" and updateUserId "".
            get
            {
                // Null or empty gives "0". Any other stored text, including non-numeric text, is
                // returned unchanged.
                return (!string.IsNullOrEmpty(_operUserId)) ? _operUserId : ("0");
            }
            set
            {
                _operUserId = value;
            }
        }
        /// <summary>
        /// 录入时间
        /// </summary>
        private string _addnewDt;
        /// <summary>
        /// 录入时间
        /// </summary>
        public string addnewDt
        {
            // The value is kept as text with no date parsing or format check. Whatever string was
            // assigned, such as "2020-01-01" or "01/01/2020", comes back unchanged, and unset
            // gives "".
            get
            {
                return (!string.IsNullOrEmpty(_addnewDt)) ? _addnewDt : ("");
            }
            set
            {
                _addnewDt = value;
            }
        }
        /// <summary>
        /// 设备规格
        /// </summary>
        private string _standard;
        /// <summary>
        /// 设备规格
        /// </summary>
        public string standard
        {
            // standard falls back to "". str1130 below is a separate field with the same fallback,
            // and nothing here keeps the two in step.
            get
            {
                return (!string.IsNullOrEmpty(_standard)) ? _standard : ("");
            }
            set
            {
                _standard = value;
            }
        }
        /// <summary>
        /// 序列号
        /// </summary>
        private string _serialNo;
        /// <summary>
        /// 序列号
        /// </summary>
        public string serialNo
        {
            // serialNo falls back to "" and is independent of str7.
            get
            {
                return (!string.IsNullOrEmpty(_serialNo)) ? _serialNo : ("");
            }
            set
            {
                _serialNo = value;
            }
        }
        /// <summary>
        /// 最后操作人
        /// </summary>
        private string _updateUserId;
        /// <summary>
        /// 最后操作人
        /// </summary>
        public string updateUserId
        {
            // This ID property falls back to "" rather than "0", unlike operUserId. Code that
            // parses updateUserId must handle the empty string.
            get
            {
                return (!string.IsNullOrEmpty(_updateUserId)) ? _updateUserId : ("");
            }
            set
            {
                _updateUserId = value;
            }
        }
        /// <summary>
        /// 最后更新时间
        /// </summary>
        private string _updateDt;
        /// <summary>
        /// 最后更新时间
        /// </summary>
        public string updateDt
        {
            // updateDt is stored as text with no clock involvement. Assigning to it, or to any
            // other property, never refreshes it, so it changes only when written directly.
            get
            {
                return (!string.IsNullOrEmpty(_updateDt)) ? _updateDt : ("");
            }
            set
            {
                _updateDt = value;
            }
        }
        /// <summary>
        /// 计量单位
        /// </summary>
        private string _measureUnit;
        /// <summary>
        /// 计量单位
        /// </summary>
        public string measureUnit
        {
            // measureUnit falls back to "". measureUnitDesc is a separate field that is never
            // derived from this one.
            get
            {
                return (!string.IsNullOrEmpty(_measureUnit)) ? _measureUnit : ("");
            }
            set
            {
                _measureUnit = value;
            }
        }
        /// <summary>
        /// 资产地点
        /// </summary>
        private string _addressId;
        /// <summary>
        /// 资产地点
        /// </summary>
        public string addressId
        {
            // addressId falls back to "0". Its display counterpart depAddressName falls back to
            // "".
            get
            {
                // Unset reads "0". Assigning "" also reads "0" afterwards, so an emptied address
                // cannot be told apart from address "0".
                return (!string.IsNullOrEmpty(_addressId)) ? _addressId : ("0");
            }
            set
            {
                _addressId = value;
            }
        }
        /// <summary>
        /// 资产原值
        /// </summary>
        private string _assetOriWorth;
        /// <summary>
        /// 资产原值
        /// </summary>
        public string assetOriWorth
        {
            // assetOriWorth keeps the amount as a string with fallback "0". Decimal separators and
            // precision are whatever the caller assigned, for example "1234.50" reads back
            // "1234.50".
            get
            {
                // With the field null, the result is "0", so decimal.Parse on an unset instance
                // yields 0m.
                return (!string.IsNullOrEmpty(_assetOriWorth)) ? _assetOriWorth : ("0");
            }
            set
            {
                _assetOriWorth = value;
            }
        }
        /// <summary>
        /// 价值说明
        /// </summary>
        private string _oriWorthDesc;
        /// <summary>
        /// 价值说明
        /// </summary>
        public string oriWorthDesc
        {
            // oriWorthDesc is free text with fallback "", separate from the numeric-looking
            // assetOriWorth.
            get
            {
                return (!string.IsNullOrEmpty(_oriWorthDesc)) ? _oriWorthDesc : ("");
            }
            set
            {
                _oriWorthDesc = value;
            }
        }
        /// <summary>
        /// 投保时间
        /// </summary>
        private string _insDt;
        /// <summary>
        /// 投保时间
        /// </summary>
        public string insDt
        {
            // insDt is stored as text with fallback "", and no date handling happens here.
            get
            {
                return (!string.IsNullOrEmpty(_insDt)) ? _insDt : ("");
            }
            set
            {
                _insDt = value;
            }
        }
        /// <summary>
        /// 供应商
        /// </summary>
        private string _supplierId;
        /// <summary>
        /// 供应商
        /// </summary>
        public string supplierId
        {
            // supplierId falls back to "0". supplierName is assigned independently and falls back
            // to "".
            get
            {
                // A stored "0" and an unset field both read "0".
                return (!string.IsNullOrEmpty(_supplierId)) ? _supplierId : ("0");
            }
            set
            {
                _supplierId = value;
            }
        }
        /// <summary>
        /// 审批状态
        /// </summary>
        private string _auditStatus;
        /// <summary>
        /// 审批状态
        /// </summary>
        public string auditStatus
        {
            // auditStatus is the only property here whose fallback is "-1". A fresh instance reads
            // "-1", and any code that treats "-1" specially also sees unset records that way.
            get
            {
                // Null or "" gives "-1". An explicitly stored "-1" also gives "-1", and an
                // explicitly stored "0" gives "0", so "0" is distinguishable from unset here,
                // unlike in the "0"-fallback fields.
                return (!string.IsNullOrEmpty(_auditStatus)) ? _auditStatus : ("-1");
            }
            // The setter accepts any string. Assigning "" does not keep an empty value, because
            // the next read returns "-1".
            set
            {
                _auditStatus = value;
            }
        }
        /// <summary>
        /// 自设编码２
        /// </summary>
        private string _dic2;
        /// <summary>
        /// 自设编码２
        /// </summary>
        public string dic2
        {
            // dic2 starts the paired series dic2/dic2Name through dic9/dic9Name. Each member of
            // every pair has its own field with fallback "", and setting a code never fills its
            // name.
            get
            {
                // An unset dic2 reads "", and so does an unset dic2Name. Both halves of a pair
                // must be assigned separately.
                return (!string.IsNullOrEmpty(_dic2)) ? _dic2 : ("");
            }
            set
            {
                _dic2 = value;
            }
        }
        /// <summary>
        /// 自设编码名称２
        /// </summary>
        private string _dic2Name;
        /// <summary>
        /// 自设编码名称２
        /// </summary>
        public string dic2Name
        {
            get
            {
                // The name half of the pair is not looked up from dic2. If only dic2 is assigned,
                // dic2Name still reads "".
                return (!string.IsNullOrEmpty(_dic2Name)) ? _dic2Name : ("");
            }
            set
            {
                _dic2Name = value;
            }
        }
        /// <summary>
        /// 自设编码３
        /// </summary>
        private string _dic3;
        /// <summary>
        /// 自设编码３
        /// </summary>
        public string dic3
        {
            get
            {
                // Third pair in the series. The getter has the same shape and the same "" fallback
                // as dic2.
                return (!string.IsNullOrEmpty(_dic3)) ? _dic3 : ("");
            }
            set
            {
                _dic3 = value;
            }
        }
        /// <summary>
        /// 自设编码名称３
        /// </summary>
        private string _dic3Name;
        /// <summary>
        /// 自设编码名称３
        /// </summary>
        public string dic3Name
        {
            get
            {
                // dic3Name is independent of dic3, so a mismatched pair is possible and nothing
                // here detects it.
                return (!string.IsNullOrEmpty(_dic3Name)) ? _dic3Name : ("");
            }
            set
            {
                _dic3Name = value;
            }
        }
        /// <summary>
        /// 自设编码４
        /// </summary>
        private string _dic4;
        /// <summary>
        /// 自设编码４
        /// </summary>
        public string dic4
        {
            get
            {
                // Fourth pair. A stored " " is not empty and reads back as " " rather than "".
                return (!string.IsNullOrEmpty(_dic4)) ? _dic4 : ("");
            }
            set
            {
                _dic4 = value;
            }
        }
        /// <summary>
        /// 自设编码名称４
        /// </summary>
        private string _dic4Name;
        /// <summary>
        /// 自设编码名称４
        /// </summary>
        public string dic4Name
        {
            get
            {
                // dic4Name falls back to "". The series has no dic1 member, so it starts at 2.
                return (!string.IsNullOrEmpty(_dic4Name)) ? _dic4Name : ("");
            }
            set
            {
                _dic4Name = value;
            }
        }
        /// <summary>
        /// 自设编码５
        /// </summary>
        private string _dic5;
        /// <summary>
        /// 自设编码５
        /// </summary>
        public string dic5
        {
            get
            {
                // Fifth pair. Assigning null clears dic5, and the next read gives "".
                return (!string.IsNullOrEmpty(_dic5)) ? _dic5 : ("");
            }
            set
            {
                _dic5 = value;
            }
        }
        /// <summary>
        /// 自设编码名称５
        /// </summary>
        private string _dic5Name;
        /// <summary>
        /// 自设编码名称５
        /// </summary>
        public string dic5Name
        {
            get
            {
                // dic5Name is stored as given, so an assigned "X" reads "X".
                return (!string.IsNullOrEmpty(_dic5Name)) ? _dic5Name : ("");
            }
            set
            {
                _dic5Name = value;
            }
        }
        /// <summary>
        /// 自设编码６
        /// </summary>
        private string _dic6;
        /// <summary>
        /// 自设编码６
        /// </summary>
        public string dic6
        {
            get
            {
                // Sixth pair. The getter has the same "" fallback and no validation.
                return (!string.IsNullOrEmpty(_dic6)) ? _dic6 : ("");
            }
            set
            {
                _dic6 = value;
            }
        }
        /// <summary>
        /// 自设编码名称６
        /// </summary>
        private string _dic6Name;
        /// <summary>
        /// 自设编码名称６
        /// </summary>
        public string dic6Name
        {
            get
            {
                // dic6Name is independent of dic6.
                return (!string.IsNullOrEmpty(_dic6Name)) ? _dic6Name : ("");
            }
            set
            {
                _dic6Name = value;
            }
        }
        /// <summary>
        /// 自设编码７
        /// </summary>
        private string _dic7;
        /// <summary>
        /// 自设编码７
        /// </summary>
        public string dic7
        {
            get
            {
                // Seventh pair. Unset reads "".
                return (!string.IsNullOrEmpty(_dic7)) ? _dic7 : ("");
            }
            set
            {
                _dic7 = value;
            }
        }
        /// <summary>
        /// 自设编码名称７
        /// </summary>
        private string _dic7Name;
        /// <summary>
        /// 自设编码名称７
        /// </summary>
        public string dic7Name
        {
            get
            {
                // dic7Name is assigned on its own, and unset reads "".
                return (!string.IsNullOrEmpty(_dic7Name)) ? _dic7Name : ("");
            }
            set
            {
                _dic7Name = value;
            }
        }
        /// <summary>
        /// 自设编码８
        /// </summary>
        private string _dic8;
        /// <summary>
        /// 自设编码８
        /// </summary>
        public string dic8
        {
            get
            {
                // Eighth pair, following the same null-or-empty to "" rule as dic2.
                return (!string.IsNullOrEmpty(_dic8)) ? _dic8 : ("");
            }
            set
            {
                _dic8 = value;
            }
        }
        /// <summary>
        /// 自设编码名称８
        /// </summary>
        private string _dic8Name;
        /// <summary>
        /// 自设编码名称８
        /// </summary>
        public string dic8Name
        {
            get
            {
                // dic8Name is stored verbatim, so leading and trailing spaces are kept.
                return (!string.IsNullOrEmpty(_dic8Name)) ? _dic8Name : ("");
            }
            set
            {
                _dic8Name = value;
            }
        }
        /// <summary>
        /// 自设编码９
        /// </summary>
        private string _dic9;
        /// <summary>
        /// 自设编码９
        /// </summary>
        public string dic9
        {
            get
            {
                // Ninth and last pair in the series.
                return (!string.IsNullOrEmpty(_dic9)) ? _dic9 : ("");
            }
            set
            {
                _dic9 = value;
            }
        }
        /// <summary>
        /// 自设编码名称９
        /// </summary>
        private string _dic9Name;
        /// <summary>
        /// 自设编码名称９
        /// </summary>
        public string dic9Name
        {
            get
            {
                // dic9Name closes the dic series, and its fallback is "".
                return (!string.IsNullOrEmpty(_dic9Name)) ? _dic9Name : ("");
            }
            set
            {
                _dic9Name = value;
            }
        }
        /// <summary>
        /// 领用时间
        /// </summary>
        private string _drawDt;
        /// <summary>
        /// 领用时间
        /// </summary>
        public string drawDt
        {
            get
            {
                // drawDt is stored as text with no date check. Unset reads "".
                return (!string.IsNullOrEmpty(_drawDt)) ? _drawDt : ("");
            }
            set
            {
                _drawDt = value;
            }
        }
        /// <summary>
        /// 辅助计量单位1
        /// </summary>
        private string _date1;
        /// <summary>
        /// 辅助计量单位1
        /// </summary>
        public string date1
        {
            // date1 starts the series date1 through date9. Every member is a plain string with
            // fallback "", and none is parsed as a date or treated as a number here.
            get
            {
                // With _date1 null, date1 reads "". Any assigned text, date-like or not, is
                // returned unchanged.
                return (!string.IsNullOrEmpty(_date1)) ? _date1 : ("");
            }
            set
            {
                _date1 = value;
            }
        }
        /// <summary>
        /// 辅助计量单位2
        /// </summary>
        private string _date2;
        /// <summary>
        /// 辅助计量单位2
        /// </summary>
        public string date2
        {
            get
            {
                // date2 is independent of date1, so assigning one does not affect the others in
                // the series.
                return (!string.IsNullOrEmpty(_date2)) ? _date2 : ("");
            }
            set
            {
                _date2 = value;
            }
        }
        /// <summary>
        /// 辅助计量单位3
        /// </summary>
        private string _date3;
        /// <summary>
        /// 辅助计量单位3
        /// </summary>
        public string date3
        {
            get
            {
                // date3 uses the same null-or-empty to "" rule.
                return (!string.IsNullOrEmpty(_date3)) ? _date3 : ("");
            }
            set
            {
                _date3 = value;
            }
        }
        /// <summary>
        /// 辅助计量单位4
        /// </summary>
        private string _date4;
        /// <summary>
        /// 辅助计量单位4
        /// </summary>
        public string date4
        {
            get
            {
                // date4 is stored verbatim, so an assigned " " reads back " ".
                return (!string.IsNullOrEmpty(_date4)) ? _date4 : ("");
            }
            set
            {
                _date4 = value;
            }
        }
        /// <summary>
        /// 辅助计量单位5
        /// </summary>
        private string _date5;
        /// <summary>
        /// 辅助计量单位5
        /// </summary>
        public string date5
        {
            get
            {
                // date5 falls back to "".
                return (!string.IsNullOrEmpty(_date5)) ? _date5 : ("");
            }
            set
            {
                _date5 = value;
            }
        }
        /// <summary>
        /// 辅助计量单位6
        /// </summary>
        private string _date6;
        /// <summary>
        /// 辅助计量单位6
        /// </summary>
        public string date6
        {
            get
            {
                // date6 has its own backing field and the "" fallback.
                return (!string.IsNullOrEmpty(_date6)) ? _date6 : ("");
            }
            set
            {
                _date6 = value;
            }
        }
        /// <summary>
        /// 辅助计量单位7
        /// </summary>
        private string _date7;
        /// <summary>
        /// 辅助计量单位7
        /// </summary>
        public string date7
        {
            get
            {
                // date7 falls back to "".
                return (!string.IsNullOrEmpty(_date7)) ? _date7 : ("");
            }
            set
            {
                _date7 = value;
            }
        }
        /// <summary>
        /// 辅助计量单位8
        /// </summary>
        private string _date8;
        /// <summary>
        /// 辅助计量单位8
        /// </summary>
        public string date8
        {
            get
            {
                // date8 falls back to "".
                return (!string.IsNullOrEmpty(_date8)) ? _date8 : ("");
            }
            set
            {
                _date8 = value;
            }
        }
        /// <summary>
        /// 辅助计量单位9
        /// </summary>
        private string _date9;
        /// <summary>
        /// 辅助计量单位9
        /// </summary>
        public string date9
        {
            get
            {
                // date9 closes the date series, with fallback "".
                return (!string.IsNullOrEmpty(_date9)) ? _date9 : ("");
            }
            set
            {
                _date9 = value;
            }
        }
        /// <summary>
        /// 购买时间
        /// </summary>
        private string _purchaseDt;
        /// <summary>
        /// 购买时间
        /// </summary>
        public string purchaseDt
        {
            get
            {
                // purchaseDt is text with fallback "". It is not linked to purchaseId, which falls
                // back to "0".
                return (!string.IsNullOrEmpty(_purchaseDt)) ? _purchaseDt : ("");
            }
            set
            {
                _purchaseDt = value;
            }
        }
        /// <summary>
        /// 资产用途
        /// </summary>
        private string _assetPurpose;
        /// <summary>
        /// 资产用途
        /// </summary>
        public string assetPurpose
        {
            get
            {
                // assetPurpose is free text, and unset reads "".
                return (!string.IsNullOrEmpty(_assetPurpose)) ? _assetPurpose : ("");
            }
            set
            {
                _assetPurpose = value;
            }
        }
        /// <summary>
        /// 品牌
        /// </summary>
        private string _brand;
        /// <summary>
        /// 品牌
        /// </summary>
        public string brand
        {
            get
            {
                // brand falls back to "".
                return (!string.IsNullOrEmpty(_brand)) ? _brand : ("");
            }
            set
            {
                _brand = value;
            }
        }
        /// <summary>
        /// 厂商
        /// </summary>
        private string _factoryName;
        /// <summary>
        /// 厂商
        /// </summary>
        public string factoryName
        {
            get
            {
                // factoryName is separate from str1110. Nothing keeps the two in step, and both
                // fall back to "".
                return (!string.IsNullOrEmpty(_factoryName)) ? _factoryName : ("");
            }
            set
            {
                _factoryName = value;
            }
        }
        /// <summary>
        /// 代理商
        /// </summary>
        private string _providerName;
        /// <summary>
        /// 代理商
        /// </summary>
        public string providerName
        {
            get
            {
                // providerName falls back to "", while supplierName and supplierId are held in
                // separate fields.
                return (!string.IsNullOrEmpty(_providerName)) ? _providerName : ("");
            }
            set
            {
                _providerName = value;
            }
        }
        /// <summary>
        /// CPU折旧开始日期
        /// </summary>
        private string _depreciationDt;
        /// <summary>
        /// CPU折旧开始日期
        /// </summary>
        public string depreciationDt
        {
            // depreciationDt is text with fallback "". str10 below has its own field and is not
            // synchronised with this one.
            get
            {
                return (!string.IsNullOrEmpty(_depreciationDt)) ? _depreciationDt : ("");
            }
            set
            {
                _depreciationDt = value;
            }
        }
        /// <summary>
        /// 备注
        /// </summary>
        private string _memo;
        /// <summary>
        /// 备注
        /// </summary>
        public string memo
        {
            get
            {
                // memo is free text of any length, returned exactly as stored, and unset reads "".
                return (!string.IsNullOrEmpty(_memo)) ? _memo : ("");
            }
            set
            {
                _memo = value;
            }
        }
        /// <summary>
        /// 序列号3
        /// </summary>
        private string _str7;
        /// <summary>
        /// 序列号3
        /// </summary>
        public string str7
        {
            // str7 starts the strN run up to str29. Every member of that run falls back to "", not
            // "0", even where the value looks numeric.
            get
            {
                return (!string.IsNullOrEmpty(_str7)) ? _str7 : ("");
            }
            set
            {
                _str7 = value;
            }
        }
        /// <summary>
        /// 父设备标签
        /// </summary>
        private string _str8;
        /// <summary>
        /// 父设备标签
        /// </summary>
        public string str8
        {
            // str8 falls back to "".
            get
            {
                return (!string.IsNullOrEmpty(_str8)) ? _str8 : ("");
            }
            set
            {
                _str8 = value;
            }
        }
        /// <summary>
        /// 折旧主体
        /// </summary>
        private string _str9;
        /// <summary>
        /// 折旧主体
        /// </summary>
        public string str9
        {
            get
            {
                // str9 falls back to "".
                return (!string.IsNullOrEmpty(_str9)) ? _str9 : ("");
            }
            set
            {
                _str9 = value;
            }
        }
        /// <summary>
        /// CPU折旧开始日期
        /// </summary>
        private string _str10;
        /// <summary>
        /// CPU折旧开始日期
        /// </summary>
        public string str10
        {
            get
            {
                // str10 is independent of depreciationDt. Writing one leaves the other unchanged.
                return (!string.IsNullOrEmpty(_str10)) ? _str10 : ("");
            }
            set
            {
                _str10 = value;
            }
        }
        /// <summary>
        /// 设备代码
        /// </summary>
        private string _str11;
        /// <summary>
        /// 设备代码
        /// </summary>
        public string str11
        {
            get
            {
                // str11 has a separate display partner, str11_Name, near the end of the class.
                // That partner falls back to "" and is never derived from str11.
                return (!string.IsNullOrEmpty(_str11)) ? _str11 : ("");
            }
            set
            {
                _str11 = value;
            }
        }
        /// <summary>
        /// 设备代码(用户手动输入)
        /// </summary>
        private string _str12;
        /// <summary>
        /// 设备代码(用户手动输入)
        /// </summary>
        public string str12
        {
            get
            {
                // str12 is stored separately from str11, so the two can hold different values.
                // Unset reads "".
                return (!string.IsNullOrEmpty(_str12)) ? _str12 : ("");
            }
            set
            {
                _str12 = value;
            }
        }
        /// <summary>
        /// 是否租赁
        /// </summary>
        private string _str13;
        /// <summary>
        /// 是否租赁
        /// </summary>
        public string str13
        {
            get
            {
                // str13 is a string, not a bool, with fallback "". Whatever marker text is
                // assigned is returned unchanged.
                return (!string.IsNullOrEmpty(_str13)) ? _str13 : ("");
            }
            set
            {
                _str13 = value;
            }
        }
        /// <summary>
        /// 详细描述
        /// </summary>
        private string _str14;
        /// <summary>
        /// 详细描述
        /// </summary>
        public string str14
        {
            get
            {
                // str14 is free text, returned unchanged, and unset reads "".
                return (!string.IsNullOrEmpty(_str14)) ? _str14 : ("");
            }
            set
            {
                _str14 = value;
            }
        }
        /// <summary>
        /// 扩展类型
        /// </summary>
        private string _str15;
        /// <summary>
        /// 扩展类型
        /// </summary>
        public string str15
        {
            get
            {
                // str15 falls back to "" and is not linked to isExpand.
                return (!string.IsNullOrEmpty(_str15)) ? _str15 : ("");
            }
            set
            {
                _str15 = value;
            }
        }
        /// <summary>
        /// 资产设备来源
        /// </summary>
        private string _str16;
        /// <summary>
        /// 资产设备来源
        /// </summary>
        public string str16
        {
            get
            {
                // str16 falls back to "".
                return (!string.IsNullOrEmpty(_str16)) ? _str16 : ("");
            }
            set
            {
                _str16 = value;
            }
        }
        /// <summary>
        /// 责任部门
        /// </summary>
        private string _str17;
        /// <summary>
        /// 责任部门
        /// </summary>
        public string str17
        {
            get
            {
                // str17 pairs with str17Name. Each has its own field, and setting str17 does not
                // fill the name.
                return (!string.IsNullOrEmpty(_str17)) ? _str17 : ("");
            }
            set
            {
                _str17 = value;
            }
        }
        /// <summary>
        /// 责任部门名称
        /// </summary>
        private string _str17Name;
        /// <summary>
        /// 责任部门名称
        /// </summary>
        public string str17Name
        {
            get
            {
                // str17Name falls back to "".
                return (!string.IsNullOrEmpty(_str17Name)) ? _str17Name : ("");
            }
            set
            {
                _str17Name = value;
            }
        }
        /// <summary>
        /// 保管员
        /// </summary>
        private string _str18;
        /// <summary>
        /// 保管员
        /// </summary>
        public string str18
        {
            get
            {
                // str18 pairs with str18Name, which is assigned separately.
                return (!string.IsNullOrEmpty(_str18)) ? _str18 : ("");
            }
            set
            {
                _str18 = value;
            }
        }
        /// <summary>
        /// 保管员名称
        /// </summary>
        private string _str18Name;
        /// <summary>
        /// 保管员名称
        /// </summary>
        public string str18Name
        {
            get
            {
                // str18Name falls back to "".
                return (!string.IsNullOrEmpty(_str18Name)) ? _str18Name : ("");
            }
            set
            {
                _str18Name = value;
            }
        }
        /// <summary>
        /// 车牌号
        /// </summary>
        private string _str19;
        /// <summary>
        /// 车牌号
        /// </summary>
        public string str19
        {
            get
            {
                // str19 pairs with str19Name, which is assigned separately.
                return (!string.IsNullOrEmpty(_str19)) ? _str19 : ("");
            }
            set
            {
                _str19 = value;
            }
        }
        /// <summary>
        /// 车牌号名称
        /// </summary>
        private string _str19Name;
        /// <summary>
        /// 车牌号名称
        /// </summary>
        public string str19Name
        {
            get
            {
                // str19Name falls back to "".
                return (!string.IsNullOrEmpty(_str19Name)) ? _str19Name : ("");
            }
            set
            {
                _str19Name = value;
            }
        }
        /// <summary>
        /// 登记证编号
        /// </summary>
        private string _str20;
        /// <summary>
        /// 登记证编号
        /// </summary>
        public string str20
        {
            get
            {
                // str20 falls back to "".
                return (!string.IsNullOrEmpty(_str20)) ? _str20 : ("");
            }
            set
            {
                _str20 = value;
            }
        }
        /// <summary>
        /// 拟废旧日期
        /// </summary>
        private string _str21;
        /// <summary>
        /// 拟废旧日期
        /// </summary>
        public string str21
        {
            get
            {
                // str21 is date-like text with no parsing, and unset reads "".
                return (!string.IsNullOrEmpty(_str21)) ? _str21 : ("");
            }
            set
            {
                _str21 = value;
            }
        }
        /// <summary>
        /// 车辆级别
        /// </summary>
        private string _str22;
        /// <summary>
        /// 车辆级别
        /// </summary>
        public string str22
        {
            get
            {
                // str22 pairs with str22Name. Neither is derived from the other.
                return (!string.IsNullOrEmpty(_str22)) ? _str22 : ("");
            }
            set
            {
                _str22 = value;
            }
        }
        /// <summary>
        /// 车辆级别名称
        /// </summary>
        private string _str22Name;
        /// <summary>
        /// 车辆级别名称
        /// </summary>
        public string str22Name
        {
            get
            {
                // str22Name falls back to "".
                return (!string.IsNullOrEmpty(_str22Name)) ? _str22Name : ("");
            }
            set
            {
                _str22Name = value;
            }
        }
        /// <summary>
        /// 车辆等级
        /// </summary>
        private string _str23;
        /// <summary>
        /// 车辆等级
        /// </summary>
        public string str23
        {
            get
            {
                // str23 falls back to "".
                return (!string.IsNullOrEmpty(_str23)) ? _str23 : ("");
            }
            set
            {
                _str23 = value;
            }
        }
        /// <summary>
        /// 车辆状态
        /// </summary>
        private string _str24;
        /// <summary>
        /// 车辆状态
        /// </summary>
        public string str24
        {
            get
            {
                // str24 falls back to "" and is independent of status and tempStatus.
                return (!string.IsNullOrEmpty(_str24)) ? _str24 : ("");
            }
            set
            {
                _str24 = value;
            }
        }
        /// <summary>
        /// 注销日期
        /// </summary>
        private string _str25;
        /// <summary>
        /// 注销日期
        /// </summary>
        public string str25
        {
            get
            {
                // str25 holds date-like text, returned unchanged, and unset reads "".
                return (!string.IsNullOrEmpty(_str25)) ? _str25 : ("");
            }
            set
            {
                _str25 = value;
            }
        }
        /// <summary>
        /// 行使证号
        /// </summary>
        private string _str26;
        /// <summary>
        /// 行使证号
        /// </summary>
        public string str26
        {
            get
            {
                // str26 falls back to "".
                return (!string.IsNullOrEmpty(_str26)) ? _str26 : ("");
            }
            set
            {
                _str26 = value;
            }
        }
        /// <summary>
        /// 年检时间
        /// </summary>
        private string _str27;
        /// <summary>
        /// 年检时间
        /// </summary>
        public string str27
        {
            get
            {
                // str27 falls back to "".
                return (!string.IsNullOrEmpty(_str27)) ? _str27 : ("");
            }
            set
            {
                _str27 = value;
            }
        }
        /// <summary>
        /// 年检里程
        /// </summary>
        private string _str28;
        /// <summary>
        /// 年检里程
        /// </summary>
        public string str28
        {
            get
            {
                // str28 looks numeric but falls back to "" rather than "0". int.Parse on an unset
                // value meets an empty string.
                return (!string.IsNullOrEmpty(_str28)) ? _str28 : ("");
            }
            set
            {
                _str28 = value;
            }
        }
        /// <summary>
        /// 预计里程
        /// </summary>
        private string _str29;
        /// <summary>
        /// 预计里程
        /// </summary>
        public string str29
        {
            get
            {
                // str29 closes the strN run, with fallback "".
                return (!string.IsNullOrEmpty(_str29)) ? _str29 : ("");
            }
            set
            {
                _str29 = value;
            }
        }
        /// <summary>
        /// 一次折旧费用
        /// </summary>
        private string _num0;
        /// <summary>
        /// 一次折旧费用
        /// </summary>
        public string num0
        {
            // num0 starts the numN run, which falls back to "0" instead of "". An unset num0 reads
            // "0", so decimal.Parse gives 0.
            get
            {
                // A stored "" reads "0". A stored "12.5" reads "12.5", because no rounding or
                // parsing happens.
                return (!string.IsNullOrEmpty(_num0)) ? _num0 : ("0");
            }
            set
            {
                _num0 = value;
            }
        }
        /// <summary>
        /// 残值
        /// </summary>
        private string _num1;
        /// <summary>
        /// 残值
        /// </summary>
        public string num1
        {
            get
            {
                // num1 falls back to "0".
                return (!string.IsNullOrEmpty(_num1)) ? _num1 : ("0");
            }
            set
            {
                _num1 = value;
            }
        }
        /// <summary>
        /// 折旧年限
        /// </summary>
        private string _num2;
        /// <summary>
        /// 折旧年限
        /// </summary>
        public string num2
        {
            get
            {
                // num2 falls back to "0". A stored "5" reads "5", and any arithmetic on it is left
                // to callers.
                return (!string.IsNullOrEmpty(_num2)) ? _num2 : ("0");
            }
            set
            {
                _num2 = value;
            }
        }
        /// <summary>
        /// 购入费用
        /// </summary>
        private string _num3;
        /// <summary>
        /// 购入费用
        /// </summary>
        public string num3
        {
            get
            {
                // num3 falls back to "0".
                return (!string.IsNullOrEmpty(_num3)) ? _num3 : ("0");
            }
            set
            {
                _num3 = value;
            }
        }
        /// <summary>
        /// 已折旧月份
        /// </summary>
        private string _num4;
        /// <summary>
        /// 已折旧月份
        /// </summary>
        public string num4
        {
            get
            {
                // num4 falls back to "0". Negative or fractional text such as "-1" or "2.5" is
                // accepted unchanged, because no range check exists here.
                return (!string.IsNullOrEmpty(_num4)) ? _num4 : ("0");
            }
            set
            {
                _num4 = value;
            }
        }
        /// <summary>
        /// 已调整月份
        /// </summary>
        private string _num5;
        /// <summary>
        /// 已调整月份
        /// </summary>
        public string num5
        {
            get
            {
                // num5 falls back to "0".
                return (!string.IsNullOrEmpty(_num5)) ? _num5 : ("0");
            }
            set
            {
                _num5 = value;
            }
        }
        /// <summary>
        /// 已减值月份
        /// </summary>
        private string _num6;
        /// <summary>
        /// 已减值月份
        /// </summary>
        public string num6
        {
            get
            {
                // num6 falls back to "0".
                return (!string.IsNullOrEmpty(_num6)) ? _num6 : ("0");
            }
            set
            {
                _num6 = value;
            }
        }
        /// <summary>
        /// 折旧方法
        /// </summary>
        private string _num7;
        /// <summary>
        /// 折旧方法
        /// </summary>
        public string num7
        {
            get
            {
                // num7 falls back to "0" and pairs with num7Name, which is assigned separately.
                return (!string.IsNullOrEmpty(_num7)) ? _num7 : ("0");
            }
            set
            {
                _num7 = value;
            }
        }
        /// <summary>
        /// 折旧方法名称
        /// </summary>
        private string _num7Name;
        /// <summary>
        /// 折旧方法名称
        /// </summary>
        public string num7Name
        {
            get
            {
                // Although num7Name holds a name, its getter falls back to "0", not "". An unset
                // num7Name reads "0", which callers may display as is.
                return (!string.IsNullOrEmpty(_num7Name)) ? _num7Name : ("0");
            }
            set
            {
                _num7Name = value;
            }
        }
        /// <summary>
        /// CpU使用率
        /// </summary>
        private string _num8;
        /// <summary>
        /// CpU使用率
        /// </summary>
        public string num8
        {
            get
            {
                // num8 falls back to "0".
                return (!string.IsNullOrEmpty(_num8)) ? _num8 : ("0");
            }
            set
            {
                _num8 = value;
            }
        }
        /// <summary>
        /// 资产类型
        /// </summary>
        private string _num9;
        /// <summary>
        /// 资产类型
        /// </summary>
        public string num9
        {
            get
            {
                // num9 falls back to "0". Compare assetTypeNum, which falls back to "".
                return (!string.IsNullOrEmpty(_num9)) ? _num9 : ("0");
            }
            set
            {
                _num9 = value;
            }
        }
        /// <summary>
        /// 资产类型名称
        /// </summary>
        private string _num9Name;
        /// <summary>
        /// 资产类型名称
        /// </summary>
        public string num9Name
        {
            get
            {
                // Like num7Name, num9Name falls back to "0" rather than "". It also differs from
                // assetTypeName, which falls back to "".
                return (!string.IsNullOrEmpty(_num9Name)) ? _num9Name : ("0");
            }
            set
            {
                _num9Name = value;
            }
        }
        /// <summary>
        /// 项目类型
        /// </summary>
        private string _int0;
        /// <summary>
        /// 项目类型
        /// </summary>
        public string int0
        {
            get
            {
                // int0 is a string despite its name and falls back to "0". Its partner int0Name
                // falls back to "".
                return (!string.IsNullOrEmpty(_int0)) ? _int0 : ("0");
            }
            set
            {
                _int0 = value;
            }
        }
        /// <summary>
        /// 项目类型名称
        /// </summary>
        private string _int0Name;
        /// <summary>
        /// 项目类型名称
        /// </summary>
        public string int0Name
        {
            get
            {
                // int0Name falls back to "", unlike num7Name and num9Name, which fall back to "0".
                // Name fields in this class therefore do not share one empty sentinel.
                return (!string.IsNullOrEmpty(_int0Name)) ? _int0Name : ("");
            }
            set
            {
                _int0Name = value;
            }
        }
        /// <summary>
        /// 数据库同步
        /// </summary>
        private string _int1;
        /// <summary>
        /// 数据库同步
        /// </summary>
        public string int1
        {
            get
            {
                // int1 falls back to "0". A stored "1" reads "1", and no flag semantics are
                // enforced here.
                return (!string.IsNullOrEmpty(_int1)) ? _int1 : ("0");
            }
            set
            {
                _int1 = value;
            }
        }
        /// <summary>
        /// SAP数据库同步
        /// </summary>
        private string _int2;
        /// <summary>
        /// SAP数据库同步
        /// </summary>
        public string int2
        {
            get
            {
                // int2 falls back to "0".
                return (!string.IsNullOrEmpty(_int2)) ? _int2 : ("0");
            }
            set
            {
                _int2 = value;
            }
        }
        /// <summary>
        /// 有效期截止日期
        /// </summary>
        private string _int3;
        /// <summary>
        /// 有效期截止日期
        /// </summary>
        public string int3
        {
            get
            {
                // int3 falls back to "0", while str1030 falls back to "". The two are separate
                // fields with different empty sentinels.
                return (!string.IsNullOrEmpty(_int3)) ? _int3 : ("0");
            }
            set
            {
                _int3 = value;
            }
        }
        /// <summary>
        /// 维保到期时间
        /// </summary>
        private string _int4;
        /// <summary>
        /// 维保到期时间
        /// </summary>
        public string int4
        {
            get
            {
                // int4 falls back to "0", even though a date-like value could be stored. An unset
                // int4 reads "0", not "".
                return (!string.IsNullOrEmpty(_int4)) ? _int4 : ("0");
            }
            set
            {
                _int4 = value;
            }
        }
        /// <summary>
        /// 接口系统ID
        /// </summary>
        private string _str950;
        /// <summary>
        /// 接口系统ID
        /// </summary>
        public string str950
        {
            get
            {
                // str950 starts a run of strN properties numbered in steps of 10, from str950 to
                // str1590. Every member falls back to "".
                return (!string.IsNullOrEmpty(_str950)) ? _str950 : ("");
            }
            set
            {
                _str950 = value;
            }
        }
        /// <summary>
        /// 建设项目
        /// </summary>
        private string _str960;
        /// <summary>
        /// 建设项目
        /// </summary>
        public string str960
        {
            get
            {
                // str960 falls back to "".
                return (!string.IsNullOrEmpty(_str960)) ? _str960 : ("");
            }
            set
            {
                _str960 = value;
            }
        }
        /// <summary>
        /// 款项类型
        /// </summary>
        private string _str970;
        /// <summary>
        /// 款项类型
        /// </summary>
        public string str970
        {
            get
            {
                // str970 falls back to "".
                return (!string.IsNullOrEmpty(_str970)) ? _str970 : ("");
            }
            set
            {
                _str970 = value;
            }
        }
        /// <summary>
        /// 使用地点门牌号
        /// </summary>
        private string _str980;
        /// <summary>
        /// 使用地点门牌号
        /// </summary>
        public string str980
        {
            get
            {
                // str980 falls back to "".
                return (!string.IsNullOrEmpty(_str980)) ? _str980 : ("");
            }
            set
            {
                _str980 = value;
            }
        }
        /// <summary>
        /// 使用地点(大)类
        /// </summary>
        private string _str990;
        /// <summary>
        /// 使用地点(大)类
        /// </summary>
        public string str990
        {
            get
            {
                // str990 falls back to "".
                return (!string.IsNullOrEmpty(_str990)) ? _str990 : ("");
            }
            set
            {
                _str990 = value;
            }
        }
        /// <summary>
        /// 使用地点(小)类
        /// </summary>
        private string _str1000;
        /// <summary>
        /// 使用地点(小)类
        /// </summary>
        public string str1000
        {
            get
            {
                // str1000 falls back to "".
                return (!string.IsNullOrEmpty(_str1000)) ? _str1000 : ("");
            }
            set
            {
                _str1000 = value;
            }
        }
        /// <summary>
        /// 使用人员
        /// </summary>
        private string _str1010;
        /// <summary>
        /// 使用人员
        /// </summary>
        public string str1010
        {
            get
            {
                // str1010 is free text, separate from useUserId and useUserName. Unset reads "".
                return (!string.IsNullOrEmpty(_str1010)) ? _str1010 : ("");
            }
            set
            {
                _str1010 = value;
            }
        }
        /// <summary>
        /// 设置人员
        /// </summary>
        private string _str1020;
        /// <summary>
        /// 设置人员
        /// </summary>
        public string str1020
        {
            get
            {
                // str1020 falls back to "".
                return (!string.IsNullOrEmpty(_str1020)) ? _str1020 : ("");
            }
            set
            {
                _str1020 = value;
            }
        }
        /// <summary>
        /// 有效期截止日期
        /// </summary>
        private string _str1030;
        /// <summary>
        /// 有效期截止日期
        /// </summary>
        public string str1030
        {
            get
            {
                // str1030 falls back to "", unlike int3, which reads "0" when unset.
                return (!string.IsNullOrEmpty(_str1030)) ? _str1030 : ("");
            }
            set
            {
                _str1030 = value;
            }
        }
        /// <summary>
        /// 维修状态
        /// </summary>
        private string _str1040;
        /// <summary>
        /// 维修状态
        /// </summary>
        public string str1040
        {
            get
            {
                // str1040 falls back to "".
                return (!string.IsNullOrEmpty(_str1040)) ? _str1040 : ("");
            }
            set
            {
                _str1040 = value;
            }
        }
        /// <summary>
        /// 开始使用日期
        /// </summary>
        private string _str1050;
        /// <summary>
        /// 开始使用日期
        /// </summary>
        public string str1050
        {
            get
            {
                // str1050 holds date-like text with no parsing, and unset reads "".
                return (!string.IsNullOrEmpty(_str1050)) ? _str1050 : ("");
            }
            set
            {
                _str1050 = value;
            }
        }
        /// <summary>
        /// 本期折旧金额
        /// </summary>
        private string _str1060;
        /// <summary>
        /// 本期折旧金额
        /// </summary>
        public string str1060
        {
            get
            {
                // str1060 holds an amount as text but falls back to "" rather than "0". Parsing an
                // unset value therefore meets an empty string.
                return (!string.IsNullOrEmpty(_str1060)) ? _str1060 : ("");
            }
            set
            {
                _str1060 = value;
            }
        }
        /// <summary>
        /// 本年累计折旧
        /// </summary>
        private string _str1070;
        /// <summary>
        /// 本年累计折旧
        /// </summary>
        public string str1070
        {
            get
            {
                // str1070 falls back to "", so the same parsing caveat as str1060 applies.
                return (!string.IsNullOrEmpty(_str1070)) ? _str1070 : ("");
            }
            set
            {
                _str1070 = value;
            }
        }
        /// <summary>
        /// 累计折旧
        /// </summary>
        private string _str1080;
        /// <summary>
        /// 累计折旧
        /// </summary>
        public string str1080
        {
            get
            {
                // str1080 falls back to "".
                return (!string.IsNullOrEmpty(_str1080)) ? _str1080 : ("");
            }
            set
            {
                _str1080 = value;
            }
        }
        /// <summary>
        /// 本期折旧账户
        /// </summary>
        private string _str1090;
        /// <summary>
        /// 本期折旧账户
        /// </summary>
        public string str1090
        {
            get
            {
                // str1090 falls back to "".
                return (!string.IsNullOrEmpty(_str1090)) ? _str1090 : ("");
            }
            set
            {
                _str1090 = value;
            }
        }
        /// <summary>
        /// 使用状态
        /// </summary>
        private string _str1100;
        /// <summary>
        /// 使用状态
        /// </summary>
        public string str1100
        {
            get
            {
                // str1100 falls back to "".
                return (!string.IsNullOrEmpty(_str1100)) ? _str1100 : ("");
            }
            set
            {
                _str1100 = value;
            }
        }
        /// <summary>
        /// 生产厂商
        /// </summary>
        private string _str1110;
        /// <summary>
        /// 生产厂商
        /// </summary>
        public string str1110
        {
            get
            {
                // str1110 falls back to "" and is independent of factoryName.
                return (!string.IsNullOrEmpty(_str1110)) ? _str1110 : ("");
            }
            set
            {
                _str1110 = value;
            }
        }
        /// <summary>
        /// 设备型号
        /// </summary>
        private string _str1120;
        /// <summary>
        /// 设备型号
        /// </summary>
        public string str1120
        {
            get
            {
                // str1120 falls back to "".
                return (!string.IsNullOrEmpty(_str1120)) ? _str1120 : ("");
            }
            set
            {
                _str1120 = value;
            }
        }
        /// <summary>
        /// 规格
        /// </summary>
        private string _str1130;
        /// <summary>
        /// 规格
        /// </summary>
        public string str1130
        {
            get
            {
                // str1130 falls back to "" and is independent of standard.
                return (!string.IsNullOrEmpty(_str1130)) ? _str1130 : ("");
            }
            set
            {
                _str1130 = value;
            }
        }
        /// <summary>
        /// 参考规格
        /// </summary>
        private string _str1140;
        /// <summary>
        /// 参考规格
        /// </summary>
        public string str1140
        {
            get
            {
                // str1140 falls back to "".
                return (!string.IsNullOrEmpty(_str1140)) ? _str1140 : ("");
            }
            set
            {
                _str1140 = value;
            }
        }
        /// <summary>
        /// 设备代码
        /// </summary>
        private string _str1150;
        /// <summary>
        /// 设备代码
        /// </summary>
        public string str1150
        {
            get
            {
                // str1150 is a separate field from str11 and str12. Nothing here keeps the three
                // in step.
                return (!string.IsNullOrEmpty(_str1150)) ? _str1150 : ("");
            }
            set
            {
                _str1150 = value;
            }
        }
        /// <summary>
        /// 设备描述
        /// </summary>
        private string _str1160;
        /// <summary>
        /// 设备描述
        /// </summary>
        public string str1160
        {
            get
            {
                // str1160 falls back to "".
                return (!string.IsNullOrEmpty(_str1160)) ? _str1160 : ("");
            }
            set
            {
                _str1160 = value;
            }
        }
        /// <summary>
        /// ERP编码
        /// </summary>
        private string _str1170;
        /// <summary>
        /// ERP编码
        /// </summary>
        public string str1170
        {
            get
            {
                // str1170 falls back to "".
                return (!string.IsNullOrEmpty(_str1170)) ? _str1170 : ("");
            }
            set
            {
                _str1170 = value;
            }
        }
        /// <summary>
        /// 仓库
        /// </summary>
        private string _str1180;
        /// <summary>
        /// 仓库
        /// </summary>
        public string str1180
        {
            get
            {
                // str1180 falls back to "".
                return (!string.IsNullOrEmpty(_str1180)) ? _str1180 : ("");
            }
            set
            {
                _str1180 = value;
            }
        }
        /// <summary>
        /// 物料价格(含税)
        /// </summary>
        private string _str1190;
        /// <summary>
        /// 物料价格(含税)
        /// </summary>
        public string str1190
        {
            get
            {
                // str1190 holds a price as text with fallback "". Separators and precision stay as
                // assigned.
                return (!string.IsNullOrEmpty(_str1190)) ? _str1190 : ("");
            }
            set
            {
                _str1190 = value;
            }
        }
        /// <summary>
        /// 货币
        /// </summary>
        private string _str1200;
        /// <summary>
        /// 货币
        /// </summary>
        public string str1200
        {
            get
            {
                // str1200 falls back to "".
                return (!string.IsNullOrEmpty(_str1200)) ? _str1200 : ("");
            }
            set
            {
                _str1200 = value;
            }
        }
        /// <summary>
        /// 入账日期
        /// </summary>
        private string _str1210;
        /// <summary>
        /// 入账日期
        /// </summary>
        public string str1210
        {
            get
            {
                // str1210 holds date-like text, and unset reads "".
                return (!string.IsNullOrEmpty(_str1210)) ? _str1210 : ("");
            }
            set
            {
                _str1210 = value;
            }
        }
        /// <summary>
        /// 折旧失效
        /// </summary>
        private string _str1220;
        /// <summary>
        /// 折旧失效
        /// </summary>
        public string str1220
        {
            get
            {
                // str1220 falls back to "".
                return (!string.IsNullOrEmpty(_str1220)) ? _str1220 : ("");
            }
            set
            {
                _str1220 = value;
            }
        }
        /// <summary>
        /// 备用1
        /// </summary>
        private string _str1230;
        /// <summary>
        /// 备用1
        /// </summary>
        public string str1230
        {
            get
            {
                // str1230 begins a run of 37 consecutive properties, str1230 through str1590, that
                // share the same "" fallback and have no other behaviour.
                return (!string.IsNullOrEmpty(_str1230)) ? _str1230 : ("");
            }
            set
            {
                _str1230 = value;
            }
        }
        /// <summary>
        /// 备用2
        /// </summary>
        private string _str1240;
        /// <summary>
        /// 备用2
        /// </summary>
        public string str1240
        {
            get
            {
                // str1240 falls back to "".
                return (!string.IsNullOrEmpty(_str1240)) ? _str1240 : ("");
            }
            set
            {
                _str1240 = value;
            }
        }
        /// <summary>
        /// 备用3
        /// </summary>
        private string _str1250;
        /// <summary>
        /// 备用3
        /// </summary>
        public string str1250
        {
            get
            {
                // str1250 falls back to "".
                return (!string.IsNullOrEmpty(_str1250)) ? _str1250 : ("");
            }
            set
            {
                _str1250 = value;
            }
        }
        /// <summary>
        /// 备用4
        /// </summary>
        private string _str1260;
        /// <summary>
        /// 备用4
        /// </summary>
        public string str1260
        {
            get
            {
                // str1260 falls back to "".
                return (!string.IsNullOrEmpty(_str1260)) ? _str1260 : ("");
            }
            set
            {
                _str1260 = value;
            }
        }
        /// <summary>
        /// 备用5
        /// </summary>
        private string _str1270;
        /// <summary>
        /// 备用5
        /// </summary>
        public string str1270
        {
            get
            {
                // str1270 falls back to "".
                return (!string.IsNullOrEmpty(_str1270)) ? _str1270 : ("");
            }
            set
            {
                _str1270 = value;
            }
        }
        /// <summary>
        /// 备用6
        /// </summary>
        private string _str1280;
        /// <summary>
        /// 备用6
        /// </summary>
        public string str1280
        {
            get
            {
                // str1280 falls back to "".
                return (!string.IsNullOrEmpty(_str1280)) ? _str1280 : ("");
            }
            set
            {
                _str1280 = value;
            }
        }
        /// <summary>
        /// 备用7
        /// </summary>
        private string _str1290;
        /// <summary>
        /// 备用7
        /// </summary>
        public string str1290
        {
            get
            {
                // str1290 falls back to "".
                return (!string.IsNullOrEmpty(_str1290)) ? _str1290 : ("");
            }
            set
            {
                _str1290 = value;
            }
        }
        /// <summary>
        /// 备用8
        /// </summary>
        private string _str1300;
        /// <summary>
        /// 备用8
        /// </summary>
        public string str1300
        {
            get
            {
                // str1300 falls back to "".
                return (!string.IsNullOrEmpty(_str1300)) ? _str1300 : ("");
            }
            set
            {
                _str1300 = value;
            }
        }
        /// <summary>
        /// 备用9
        /// </summary>
        private string _str1310;
        /// <summary>
        /// 备用9
        /// </summary>
        public string str1310
        {
            get
            {
                // str1310 falls back to "".
                return (!string.IsNullOrEmpty(_str1310)) ? _str1310 : ("");
            }
            set
            {
                _str1310 = value;
            }
        }
        /// <summary>
        /// 备用10
        /// </summary>
        private string _str1320;
        /// <summary>
        /// 备用10
        /// </summary>
        public string str1320
        {
            get
            {
                // str1320 falls back to "".
                return (!string.IsNullOrEmpty(_str1320)) ? _str1320 : ("");
            }
            set
            {
                _str1320 = value;
            }
        }
        /// <summary>
        /// 备用11
        /// </summary>
        private string _str1330;
        /// <summary>
        /// 备用11
        /// </summary>
        public string str1330
        {
            get
            {
                // str1330 falls back to "".
                return (!string.IsNullOrEmpty(_str1330)) ? _str1330 : ("");
            }
            set
            {
                _str1330 = value;
            }
        }
        /// <summary>
        /// 备用12
        /// </summary>
        private string _str1340;
        /// <summary>
        /// 备用12
        /// </summary>
        public string str1340
        {
            get
            {
                // str1340 falls back to "".
                return (!string.IsNullOrEmpty(_str1340)) ? _str1340 : ("");
            }
            set
            {
                _str1340 = value;
            }
        }
        /// <summary>
        /// 备用13
        /// </summary>
        private string _str1350;
        /// <summary>
        /// 备用13
        /// </summary>
        public string str1350
        {
            get
            {
                // str1350 falls back to "".
                return (!string.IsNullOrEmpty(_str1350)) ? _str1350 : ("");
            }
            set
            {
                _str1350 = value;
            }
        }
        /// <summary>
        /// 备用14
        /// </summary>
        private string _str1360;
        /// <summary>
        /// 备用14
        /// </summary>
        public string str1360
        {
            get
            {
                // str1360 falls back to "".
                return (!string.IsNullOrEmpty(_str1360)) ? _str1360 : ("");
            }
            set
            {
                _str1360 = value;
            }
        }
        /// <summary>
        /// 备用15
        /// </summary>
        private string _str1370;
        /// <summary>
        /// 备用15
        /// </summary>
        public string str1370
        {
            get
            {
                // str1370 falls back to "".
                return (!string.IsNullOrEmpty(_str1370)) ? _str1370 : ("");
            }
            set
            {
                _str1370 = value;
            }
        }
        /// <summary>
        /// 备用16
        /// </summary>
        private string _str1380;
        /// <summary>
        /// 备用16
        /// </summary>
        public string str1380
        {
            get
            {
                // str1380 falls back to "".
                return (!string.IsNullOrEmpty(_str1380)) ? _str1380 : ("");
            }
            set
            {
                _str1380 = value;
            }
        }
        /// <summary>
        /// 备用17
        /// </summary>
        private string _str1390;
        /// <summary>
        /// 备用17
        /// </summary>
        public string str1390
        {
            get
            {
                // str1390 falls back to "".
                return (!string.IsNullOrEmpty(_str1390)) ? _str1390 : ("");
            }
            set
            {
                _str1390 = value;
            }
        }
        /// <summary>
        /// 备用18
        /// </summary>
        private string _str1400;
        /// <summary>
        /// 备用18
        /// </summary>
        public string str1400
        {
            get
            {
                // str1400 falls back to "".
                return (!string.IsNullOrEmpty(_str1400)) ? _str1400 : ("");
            }
            set
            {
                _str1400 = value;
            }
        }
        /// <summary>
        /// 备用19
        /// </summary>
        private string _str1410;
        /// <summary>
        /// 备用19
        /// </summary>
        public string str1410
        {
            get
            {
                // str1410 falls back to "".
                return (!string.IsNullOrEmpty(_str1410)) ? _str1410 : ("");
            }
            set
            {
                _str1410 = value;
            }
        }
        /// <summary>
        /// 备用20
        /// </summary>
        private string _str1420;
        /// <summary>
        /// 备用20
        /// </summary>
        public string str1420
        {
            get
            {
                // str1420 falls back to "".
                return (!string.IsNullOrEmpty(_str1420)) ? _str1420 : ("");
            }
            set
            {
                _str1420 = value;
            }
        }
        /// <summary>
        /// 备用21
        /// </summary>
        private string _str1430;
        /// <summary>
        /// 备用21
        /// </summary>
        public string str1430
        {
            get
            {
                // str1430 falls back to "".
                return (!string.IsNullOrEmpty(_str1430)) ? _str1430 : ("");
            }
            set
            {
                _str1430 = value;
            }
        }
        /// <summary>
        /// 备用22
        /// </summary>
        private string _str1440;
        /// <summary>
        /// 备用22
        /// </summary>
        public string str1440
        {
            get
            {
                // str1440 falls back to "".
                return (!string.IsNullOrEmpty(_str1440)) ? _str1440 : ("");
            }
            set
            {
                _str1440 = value;
            }
        }
        /// <summary>
        /// 备用23
        /// </summary>
        private string _str1450;
        /// <summary>
        /// 备用23
        /// </summary>
        public string str1450
        {
            get
            {
                // str1450 falls back to "".
                return (!string.IsNullOrEmpty(_str1450)) ? _str1450 : ("");
            }
            set
            {
                _str1450 = value;
            }
        }
        /// <summary>
        /// 备用24
        /// </summary>
        private string _str1460;
        /// <summary>
        /// 备用24
        /// </summary>
        public string str1460
        {
            get
            {
                // str1460 falls back to "".
                return (!string.IsNullOrEmpty(_str1460)) ? _str1460 : ("");
            }
            set
            {
                _str1460 = value;
            }
        }
        /// <summary>
        /// 备用25
        /// </summary>
        private string _str1470;
        /// <summary>
        /// 备用25
        /// </summary>
        public string str1470
        {
            get
            {
                // str1470 falls back to "".
                return (!string.IsNullOrEmpty(_str1470)) ? _str1470 : ("");
            }
            set
            {
                _str1470 = value;
            }
        }
        /// <summary>
        /// 备用26
        /// </summary>
        private string _str1480;
        /// <summary>
        /// 备用26
        /// </summary>
        public string str1480
        {
            get
            {
                // str1480 falls back to "".
                return (!string.IsNullOrEmpty(_str1480)) ? _str1480 : ("");
            }
            set
            {
                _str1480 = value;
            }
        }
        /// <summary>
        /// 备用27
        /// </summary>
        private string _str1490;
        /// <summary>
        /// 备用27
        /// </summary>
        public string str1490
        {
            get
            {
                // str1490 falls back to "".
                return (!string.IsNullOrEmpty(_str1490)) ? _str1490 : ("");
            }
            set
            {
                _str1490 = value;
            }
        }
        /// <summary>
        /// 备用28
        /// </summary>
        private string _str1500;
        /// <summary>
        /// 备用28
        /// </summary>
        public string str1500
        {
            get
            {
                // str1500 falls back to "".
                return (!string.IsNullOrEmpty(_str1500)) ? _str1500 : ("");
            }
            set
            {
                _str1500 = value;
            }
        }
        /// <summary>
        /// 备用29
        /// </summary>
        private string _str1510;
        /// <summary>
        /// 备用29
        /// </summary>
        public string str1510
        {
            get
            {
                // str1510 falls back to "".
                return (!string.IsNullOrEmpty(_str1510)) ? _str1510 : ("");
            }
            set
            {
                _str1510 = value;
            }
        }
        /// <summary>
        /// 备用30
        /// </summary>
        private string _str1520;
        /// <summary>
        /// 备用30
        /// </summary>
        public string str1520
        {
            get
            {
                // str1520 falls back to "".
                return (!string.IsNullOrEmpty(_str1520)) ? _str1520 : ("");
            }
            set
            {
                _str1520 = value;
            }
        }
        /// <summary>
        /// 备用31
        /// </summary>
        private string _str1530;
        /// <summary>
        /// 备用31
        /// </summary>
        public string str1530
        {
            get
            {
                // str1530 falls back to "".
                return (!string.IsNullOrEmpty(_str1530)) ? _str1530 : ("");
            }
            set
            {
                _str1530 = value;
            }
        }
        /// <summary>
        /// 备用32
        /// </summary>
        private string _str1540;
        /// <summary>
        /// 备用32
        /// </summary>
        public string str1540
        {
            get
            {
                // str1540 falls back to "".
                return (!string.IsNullOrEmpty(_str1540)) ? _str1540 : ("");
            }
            set
            {
                _str1540 = value;
            }
        }
        /// <summary>
        /// 备用33
        /// </summary>
        private string _str1550;
        /// <summary>
        /// 备用33
        /// </summary>
        public string str1550
        {
            get
            {
                // str1550 falls back to "".
                return (!string.IsNullOrEmpty(_str1550)) ? _str1550 : ("");
            }
            set
            {
                _str1550 = value;
            }
        }
        /// <summary>
        /// 备用34
        /// </summary>
        private string _str1560;
        /// <summary>
        /// 备用34
        /// </summary>
        public string str1560
        {
            get
            {
                // str1560 falls back to "".
                return (!string.IsNullOrEmpty(_str1560)) ? _str1560 : ("");
            }
            set
            {
                _str1560 = value;
            }
        }
        /// <summary>
        /// 备用35
        /// </summary>
        private string _str1570;
        /// <summary>
        /// 备用35
        /// </summary>
        public string str1570
        {
            get
            {
                // str1570 falls back to "".
                return (!string.IsNullOrEmpty(_str1570)) ? _str1570 : ("");
            }
            set
            {
                _str1570 = value;
            }
        }
        /// <summary>
        /// 备用36
        /// </summary>
        private string _str1580;
        /// <summary>
        /// 备用36
        /// </summary>
        public string str1580
        {
            get
            {
                return (!string.IsNullOrEmpty(_str1580)) ? _str1580 : ("");
            }
            set
            {
                _str1580 = value;
            }
        }
        /// <summary>
        /// 备用37
        /// </summary>
        private string _str1590;
        /// <summary>
        /// 备用37
        /// </summary>
        public string str1590
        {
            get
            {
                // str1590 is the last property in the Columns Property region. The properties
                // after the region follow the same pattern, and all of them fall back to "".
                return (!string.IsNullOrEmpty(_str1590)) ? _str1590 : ("");
            }
            set
            {
                _str1590 = value;
            }
        }

        #endregion

        /// <summary>
        /// 操作人名称
        /// </summary>
        private string _operatorUserName;
        /// <summary>
        /// 操作人名称
        /// </summary>
        public string operatorUserName
        {
            get
            {
                // operatorUserName is separate from operUserName further down. Assigning either
                // one leaves the other unchanged.
                return (!string.IsNullOrEmpty(_operatorUserName)) ? _operatorUserName : ("");
            }
            set
            {
                _operatorUserName = value;
            }
        }
        /// <summary>
        /// 操作人部门
        /// </summary>
        private string _operatorDeptName;
        /// <summary>
        /// 操作人部门
        /// </summary>
        public string operatorDeptName
        {
            get
            {
                // operatorDeptName falls back to "". Nothing here derives it from an ID.
                return (!string.IsNullOrEmpty(_operatorDeptName)) ? _operatorDeptName : ("");
            }
            set
            {
                _operatorDeptName = value;
            }
        }
        /// <summary>
        /// 资产类别名称
        /// </summary>
        private string _categoryName;
        /// <summary>
        /// 资产类别名称
        /// </summary>
        public string categoryName
        {
            get
            {
                // categoryName falls back to "" even though category falls back to "0". An unset
                // pair therefore reads category "0" and categoryName "".
                return (!string.IsNullOrEmpty(_categoryName)) ? _categoryName : ("");
            }
            set
            {
                _categoryName = value;
            }
        }
        /// <summary>
        /// 资产类型名称
        /// </summary>
        private string _assetTypeName;
        /// <summary>
        /// 资产类型名称
        /// </summary>
        public string assetTypeName
        {
            get
            {
                // assetTypeName falls back to "" and is not computed from assetTypeNum.
                return (!string.IsNullOrEmpty(_assetTypeName)) ? _assetTypeName : ("");
            }
            set
            {
                _assetTypeName = value;
            }
        }
        /// <summary>
        /// 资产当前状态
        /// </summary>
        private string _statusDesc;
        /// <summary>
        /// 资产当前状态
        /// </summary>
        public string statusDesc
        {
            get
            {
                // statusDesc falls back to "" and is not computed from status. The two must be
                // assigned together to stay consistent.
                return (!string.IsNullOrEmpty(_statusDesc)) ? _statusDesc : ("");
            }
            set
            {
                _statusDesc = value;
            }
        }
        /// <summary>
        /// 增加方式
        /// </summary>
        private string _addModeDesc;
        /// <summary>
        /// 增加方式
        /// </summary>
        public string addModeDesc
        {
            get
            {
                // addModeDesc is set independently of addMode.
                return (!string.IsNullOrEmpty(_addModeDesc)) ? _addModeDesc : ("");
            }
            set
            {
                _addModeDesc = value;
            }
        }
        /// <summary>
        /// 退出方式
        /// </summary>
        private string _quitModeDesc;
        /// <summary>
        /// 退出方式
        /// </summary>
        public string quitModeDesc
        {
            get
            {
                // quitModeDesc is the description field next to exitMode. The names differ, and
                // neither field is derived from the other.
                return (!string.IsNullOrEmpty(_quitModeDesc)) ? _quitModeDesc : ("");
            }
            set
            {
                _quitModeDesc = value;
            }
        }
        /// <summary>
        /// 计量单位
        /// </summary>
        private string _measureUnitDesc;
        /// <summary>
        /// 计量单位
        /// </summary>
        public string measureUnitDesc
        {
            get
            {
                // measureUnitDesc falls back to "" and is independent of measureUnit.
                return (!string.IsNullOrEmpty(_measureUnitDesc)) ? _measureUnitDesc : ("");
            }
            set
            {
                _measureUnitDesc = value;
            }
        }
        /// <summary>
        /// 存放地点
        /// </summary>
        private string _depAddressName;
        /// <summary>
        /// 存放地点
        /// </summary>
        public string depAddressName
        {
            get
            {
                // depAddressName is not computed from addressId. An unset pair reads addressId "0"
                // and depAddressName "".
                return (!string.IsNullOrEmpty(_depAddressName)) ? _depAddressName : ("");
            }
            set
            {
                _depAddressName = value;
            }
        }
        /// <summary>
        /// 使用人名称
        /// </summary>
        private string _useUserName;
        /// <summary>
        /// 使用人名称
        /// </summary>
        public string useUserName
        {
            get
            {
                // useUserName is assigned separately from useUserId.
                return (!string.IsNullOrEmpty(_useUserName)) ? _useUserName : ("");
            }
            set
            {
                _useUserName = value;
            }
        }
        /// <summary>
        /// 使用部门名称
        /// </summary>
        private string _useDeptName;
        /// <summary>
        /// 使用部门名称
        /// </summary>
        public string useDeptName
        {
            get
            {
                // useDeptName is assigned separately from useDeptId.
                return (!string.IsNullOrEmpty(_useDeptName)) ? _useDeptName : ("");
            }
            set
            {
                _useDeptName = value;
            }
        }
        /// <summary>
        /// 管理部门名称
        /// </summary>
        private string _adminDeptName;
        /// <summary>
        /// 管理部门名称
        /// </summary>
        public string adminDeptName
        {
            get
            {
                // adminDeptName is assigned separately from adminDeptId.
                return (!string.IsNullOrEmpty(_adminDeptName)) ? _adminDeptName : ("");
            }
            set
            {
                _adminDeptName = value;
            }
        }
        /// <summary>
        /// 供应商名称
        /// </summary>
        private string _supplierName;
        /// <summary>
        /// 供应商名称
        /// </summary>
        public string supplierName
        {
            get
            {
                // supplierName is assigned separately from supplierId.
                return (!string.IsNullOrEmpty(_supplierName)) ? _supplierName : ("");
            }
            set
            {
                _supplierName = value;
            }
        }
        /// <summary>
        /// 设备代码名称
        /// </summary>
        private string _str11_Name;
        /// <summary>
        /// 设备代码名称
        /// </summary>
        public string str11_Name
        {
            get
            {
                // str11_Name uses an underscore, unlike str17Name and the other name fields.
                // Binding code that builds names must use this exact spelling.
                return (!string.IsNullOrEmpty(_str11_Name)) ? _str11_Name : ("");
            }
            set
            {
                _str11_Name = value;
            }
        }
        /// <summary>
        /// 操作人
        /// </summary>
        private string _operUserName;
        /// <summary>
        /// 操作人
        /// </summary>
        public string operUserName
        {
            get
            {
                // operUserName is separate from operatorUserName. Both fall back to "".
                return (!string.IsNullOrEmpty(_operUserName)) ? _operUserName : ("");
            }
            set
            {
                _operUserName = value;
            }
        }
        /// <summary>
        /// 最后操作人
        /// </summary>
        private string _updateUserName;
        /// <summary>
        /// 最后操作人
        /// </summary>
        public string updateUserName
        {
            get
            {
                // updateUserName falls back to "" and is not looked up from updateUserId.
                return (!string.IsNullOrEmpty(_updateUserName)) ? _updateUserName : ("");
            }
            set
            {
                _updateUserName = value;
            }
        }
        /// <summary>
        /// 用于复制资产时控制改变新老资产ID对应
        /// </summary>
        private string _copyAstId;
        /// <summary>
        /// 用于复制资产时控制改变新老资产ID对应
        /// </summary>
        public string copyAstId
        {
            get
            {
                // copyAstId falls back to "". It is an ordinary stored string, and nothing in this
                // class reads it or compares it with assetId.
                return (!string.IsNullOrEmpty(_copyAstId)) ? _copyAstId : ("");
            }
            // The setter stores copyAstId without touching assetId. Any mapping between the two
            // values must be done by the code that sets them.
            set
            {
                _copyAstId = value;
            }
        }

    }
}
