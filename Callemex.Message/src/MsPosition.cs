/*
 * Carries one position record. Guarded string properties hold the position's id, name, code,
 * description, order and effect, five free string slots, and five category codes with their names.
 * Plain properties link it to one MsOrgan, one MsUser and lists of MsUser and MsDept objects. Only
 * the string properties replace null with "". The object and list properties return whatever was
 * stored, which is null until assigned. Nothing here fills the lists or keeps them in step with
 * userObj or organObj.
 */
using System.Collections.Generic;

namespace Callemex.Message
{
    /// <summary>
    /// Has no explicit constructor, so the default one leaves every field null. The lists and
    /// linked objects stay null until a caller assigns them.
    /// </summary>
    public class MsPosition : MsBase
    {
        private string _posId;
        private string _posName;
        private string _posCode;
        private string _posDesc;
        private string _posOrder;
        private string _effect;
        private string _string1;
        private string _string2;
        private string _string3;
        private string _string4;
        private string _string5;
        private string _categoryCode1;
        private string _categoryCode2;
        private string _categoryCode3;
        private string _categoryCode4;
        private string _categoryCode5;
        private string _categoryName1;
        private string _categoryName2;
        private string _categoryName3;
        private string _categoryName4;
        private string _categoryName5;

        /// <summary>
        /// The linked organ object is held by reference, with no copy made on set or get.
        /// </summary>
        private MsOrgan _organObj;

        private MsUser _userObj;
        /// <summary>
        /// The list fields are not created by this class. They are null until a list is assigned
        /// through lstUsers or lstDepts.
        /// </summary>
        private List<MsUser> _lstUsers;
        private List<MsDept> _lstDepts;        

        public string posId
        {
            get { return !string.IsNullOrEmpty(this._posId) ? this._posId : ""; }
            set { this._posId = value; }
        }
        public string posName
        {
            get { return !string.IsNullOrEmpty(this._posName) ? this._posName : ""; }
            set { this._posName = value; }
        }
        public string posCode
        {
            get { return !string.IsNullOrEmpty(this._posCode) ? this._posCode : ""; }
            set { this._posCode = value; }
        }
        public string posDesc
        {
            get { return !string.IsNullOrEmpty(this._posDesc) ? this._posDesc : ""; }
            set { this._posDesc = value; }
        }
        /// <summary>
        /// Order is held as a string, so comparing two positions by this property compares text.
        /// For example, "10" sorts before "9" unless the caller converts it to a number first.
        /// </summary>
        public string posOrder
        {
            get { return !string.IsNullOrEmpty(this._posOrder) ? this._posOrder : ""; }
            set { this._posOrder = value; }
        }
        /// <summary>
        /// Returned as stored, with "" in place of null. The class gives effect no other meaning
        /// and does not check its value.
        /// </summary>
        public string effect
        {
            get { return !string.IsNullOrEmpty(this._effect) ? this._effect : ""; }
            set { this._effect = value; }
        }
        /// <summary>
        /// The slots string1 to string5 accept any text and read as "" when unset.
        /// </summary>
        public string string1
        {
            get { return !string.IsNullOrEmpty(this._string1) ? this._string1 : ""; }
            set { this._string1 = value; }
        }
        public string string2
        {
            get { return !string.IsNullOrEmpty(this._string2) ? this._string2 : ""; }
            set { this._string2 = value; }
        }
        public string string3
        {
            get { return !string.IsNullOrEmpty(this._string3) ? this._string3 : ""; }
            set { this._string3 = value; }
        }
        public string string4
        {
            get { return !string.IsNullOrEmpty(this._string4) ? this._string4 : ""; }
            set { this._string4 = value; }
        }
        public string string5
        {
            get { return !string.IsNullOrEmpty(this._string5) ? this._string5 : ""; }
            set { this._string5 = value; }
        }
        /// <summary>
        /// Each categoryCodeN is paired by number with categoryNameN. The two are stored
        /// separately, so setting one does not set the other.
        /// </summary>
        public string categoryCode1
        {
            get { return !string.IsNullOrEmpty(this._categoryCode1) ? this._categoryCode1 : ""; }
            set { this._categoryCode1 = value; }
        }
        public string categoryCode2
        {
            get { return !string.IsNullOrEmpty(this._categoryCode2) ? this._categoryCode2 : ""; }
            set { this._categoryCode2 = value; }
        }
        public string categoryCode3
        {
            get { return !string.IsNullOrEmpty(this._categoryCode3) ? this._categoryCode3 : ""; }
            set { this._categoryCode3 = value; }
        }
        public string categoryCode4
        {
            get { return !string.IsNullOrEmpty(this._categoryCode4) ? this._categoryCode4 : ""; }
            set { this._categoryCode4 = value; }
        }
        public string categoryCode5
        {
            get { return !string.IsNullOrEmpty(this._categoryCode5) ? this._categoryCode5 : ""; }
            set { this._categoryCode5 = value; }
        }
        public string categoryName1
        {
            get { return !string.IsNullOrEmpty(this._categoryName1) ? this._categoryName1 : ""; }
            set { this._categoryName1 = value; }
        }
        public string categoryName2
        {
            get { return !string.IsNullOrEmpty(this._categoryName2) ? this._categoryName2 : ""; }
            set { this._categoryName2 = value; }
        }
        public string categoryName3
        {
            get { return !string.IsNullOrEmpty(this._categoryName3) ? this._categoryName3 : ""; }
            set { this._categoryName3 = value; }
        }
        public string categoryName4
        {
            get { return !string.IsNullOrEmpty(this._categoryName4) ? this._categoryName4 : ""; }
            set { this._categoryName4 = value; }
        }
        public string categoryName5
        {
            get { return !string.IsNullOrEmpty(this._categoryName5) ? this._categoryName5 : ""; }
            set { this._categoryName5 = value; }
        }

        /// <summary>
        /// Returns the stored list reference itself, with no copy and no null substitution. Adding
        /// items to the returned list changes this object's list, and the getter gives null until a
        /// list is assigned.
        /// </summary>
        public List<MsUser> lstUsers
        {
            get { return _lstUsers; }
            set { _lstUsers = value; }
        }

        public List<MsDept> lstDepts
        {
            get { return _lstDepts; }
            set { _lstDepts = value; }
        }

        /// <summary>
        /// Returns null until set. Assigning a new organ object replaces the reference without
        /// touching lstDepts or lstUsers.
        /// </summary>
        public MsOrgan organObj
        {
            get { return _organObj; }
            set { _organObj = value; }
        }

        public MsUser userObj
        {
            get { return _userObj; }
            set { _userObj = value; }
        }
    }
}
