/*
 * Holds one field value record as thirteen string properties: ids tying the value to a field and
 * to a business record, the value text, three plain string slots, and three category code and name
 * pairs. It declares no base class. Each getter maps a null or empty backing field to "", so no
 * property ever reads as null. Each setter just assigns, so properties can be filled in any order.
 */
namespace Callemex.Message
{
    /// <summary>
    /// 字段值
    /// </summary>
    public class MsFieldValue
    {
        /// <summary>
        /// 数据库字段为Values
        /// </summary>
        private string _valueId;

        /// <summary>
        /// 数据库字段为Values
        /// </summary>
        public string valueId
        {
            // valueId carries no identity guarantee. Duplicates are accepted, and an unset id
            // reads as "", the same as one set to empty.
            get { return !string.IsNullOrEmpty(_valueId) ? _valueId : ""; }
            set { _valueId = value; }
        }

        /// <summary>
        /// 字段ID
        /// </summary>
        private string _fieldId;

        /// <summary>
        /// 字段ID
        /// </summary>
        public string fieldId
        {
            get { return !string.IsNullOrEmpty(_fieldId) ? _fieldId : ""; }
            set { _fieldId = value; }
        }

        /// <summary>
        /// 业务ID
        /// </summary>
        private string _businessId;

        /// <summary>
        /// 业务ID
        /// </summary>
        public string businessId
        {
            // fieldId and businessId are independent strings. Nothing here checks that a field and
            // business pair is unique or that either refers to an existing record.
            get { return !string.IsNullOrEmpty(_businessId) ? _businessId : ""; }
            set { _businessId = value; }
        }

        /// <summary>
        /// 字段值
        /// </summary>
        private string _fieldValue;

        /// <summary>
        /// 字段值
        /// </summary>
        public string fieldValue
        {
            // The value is always text, whatever the field holds. A number such as 12.5 must be
            // stored as "12.5" by whoever sets it. An unset value reads as "", which double.Parse
            // rejects, so callers converting it need to handle that case.
            get { return !string.IsNullOrEmpty(_fieldValue) ? _fieldValue : ""; }
            set { _fieldValue = value; }
        }

        /// <summary>
        /// string1
        /// </summary>
        private string _string1;

        /// <summary>
        /// string1
        /// </summary>
        public string string1
        {
            // string1 to string3 carry no rule of their own beyond the shared read fallback.
            get { return !string.IsNullOrEmpty(_string1) ? _string1 : ""; }
            set { _string1 = value; }
        }

        /// <summary>
        /// string2
        /// </summary>
        private string _string2;

        /// <summary>
        /// string2
        /// </summary>
        public string string2
        {
            get { return !string.IsNullOrEmpty(_string2) ? _string2 : ""; }
            set { _string2 = value; }
        }

        /// <summary>
        /// string3
        /// </summary>
        private string _string3;

        /// <summary>
        /// string3
        /// </summary>
        public string string3
        {
            get { return !string.IsNullOrEmpty(_string3) ? _string3 : ""; }
            set { _string3 = value; }
        }

        /// <summary>
        /// 类型编码
        /// </summary>
        private string _category1;

        /// <summary>
        /// 类型编码
        /// </summary>
        public string category1
        {
            // category1 and categoryName1 are separate properties. Assigning one leaves the other
            // as it was, so each code and name pair stays in step only through the caller.
            get { return !string.IsNullOrEmpty(_category1) ? _category1 : ""; }
            set { _category1 = value; }
        }

        /// <summary>
        /// 类型名称
        /// </summary>
        private string _categoryName1;

        /// <summary>
        /// 类型名称
        /// </summary>
        public string categoryName1
        {
            get { return !string.IsNullOrEmpty(_categoryName1) ? _categoryName1 : ""; }
            set { _categoryName1 = value; }
        }

        /// <summary>
        /// 类型编码-2
        /// </summary>
        private string _category2;

        /// <summary>
        /// 类型编码-2
        /// </summary>
        public string category2
        {
            get { return !string.IsNullOrEmpty(_category2) ? _category2 : ""; }
            set { _category2 = value; }
        }

        /// <summary>
        /// 类型名称-2
        /// </summary>
        private string _categoryName2;

        /// <summary>
        /// 类型名称-2
        /// </summary>
        public string categoryName2
        {
            get { return !string.IsNullOrEmpty(_categoryName2) ? _categoryName2 : ""; }
            set { _categoryName2 = value; }
        }

        /// <summary>
        /// 类型编码-3
        /// </summary>
        private string _category3;

        /// <summary>
        /// 类型编码-3
        /// </summary>
        public string category3
        {
            get { return !string.IsNullOrEmpty(_category3) ? _category3 : ""; }
            set { _category3 = value; }
        }

        /// <summary>
        /// 类型名称-3
        /// </summary>
        private string _categoryName3;

        /// <summary>
        /// 类型名称-3
        /// </summary>
        public string categoryName3
        {
            // No constructor is declared, so an instance made with the implicit parameterless
            // constructor reads "" from every property until values are assigned.
            get { return !string.IsNullOrEmpty(_categoryName3) ? _categoryName3 : ""; }
            set { _categoryName3 = value; }
        }
    }
}
