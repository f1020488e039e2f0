/*
 * Extends MsAssetBase with thirty string properties: identifiers such as typeId, upTypeId, layCode
 * and typeCode, names, orderNo, deprYear1 and deprYear2, unit fields, memo, isHasChild,
 * depValueRate, depMethod, five numbered type codes with five matching names, and str190 through
 * str230. Every getter returns "" when its field is null or empty and the stored text otherwise,
 * and every setter stores its value unchanged. Values that look numeric or boolean are still plain
 * strings; nothing here parses them, so any conversion and its failure handling happen in the code
 * that reads them.
 */
using System.ServiceModel;
using System.Xml.Serialization;

namespace Callemex.Asm.Message
{
    public class MsAssetType : MsAssetBase
    {
        private  string _typeId;
          public string typeId
        {
            // As with every property here, unset and empty both read as "", so a caller checking
            // whether typeId is present should test for "" rather than null.
            get { return !string.IsNullOrEmpty(_typeId)?this._typeId:"";}
            set { this._typeId = value; }
        }
        private  string _upTypeId;
          public string upTypeId
        {
            get { return !string.IsNullOrEmpty(_upTypeId)?this._upTypeId:"";}
            set { this._upTypeId = value; }
        }
        private  string _layCode;
          public string layCode
        {
            get { return !string.IsNullOrEmpty(_layCode)?this._layCode:"";}
            set { this._layCode = value; }
        }
        private  string _typeCode;
          public string typeCode
        {
            get { return !string.IsNullOrEmpty(_typeCode)?this._typeCode:"";}
            set { this._typeCode = value; }
        }
        private  string _chineseName;
          public string chineseName
        {
            get { return !string.IsNullOrEmpty(_chineseName)?this._chineseName:"";}
            set { this._chineseName = value; }
        }
        private  string _engName;
          public string engName
        {
            get { return !string.IsNullOrEmpty(_engName)?this._engName:"";}
            set { this._engName = value; }
        }
        private  string _order;
          /// <summary>
          /// orderNo is backed by the field _order, not by a field named _orderNo; callers see only
          /// the property name, and the field name is used only inside this class.
          /// </summary>
          public string orderNo
        {
            get { return !string.IsNullOrEmpty(_order)?this._order:"";}
            set { this._order = value; }
        }
        private  string _deprYear1;
          public string deprYear1
        {
            // deprYear1 is held as text: "5" and "05" are stored and returned as two different
            // strings, and a non-numeric value is accepted without error.
            get { return !string.IsNullOrEmpty(_deprYear1)?this._deprYear1:"";}
            set { this._deprYear1 = value; }
        }
        private  string _deprYear2;
          public string deprYear2
        {
            get { return !string.IsNullOrEmpty(_deprYear2)?this._deprYear2:"";}
            set { this._deprYear2 = value; }
        }
        private  string _measureUnit;
          public string measureUnit
        {
            get { return !string.IsNullOrEmpty(_measureUnit)?this._measureUnit:"";}
            set { this._measureUnit = value; }
        }
        private  string _measureUnitDesc;
          public string measureUnitDesc
        {
            get { return !string.IsNullOrEmpty(_measureUnitDesc)?this._measureUnitDesc:"";}
            set { this._measureUnitDesc = value; }
        }
        private  string _memo;
          public string memo
        {
            get { return !string.IsNullOrEmpty(_memo)?this._memo:"";}
            set { this._memo = value; }
        }
        private  string _isHasChild;
          public string isHasChild
        {
            // isHasChild is a string, not a bool, so an unset value reads as "" and a caller must
            // decide how "" compares with the flag values it expects.
            get { return !string.IsNullOrEmpty(_isHasChild)?this._isHasChild:"";}
            set { this._isHasChild = value; }
        }
        private  string _depValueRate;
          public string depValueRate
        {
            // depValueRate is not parsed here, so a reader that converts it, for example with
            // decimal.Parse, will throw on the "" returned for an unset value.
            get { return !string.IsNullOrEmpty(_depValueRate)?this._depValueRate:"";}
            set { this._depValueRate = value; }
        }
        private  string _depMethod;
          public string depMethod
        {
            get { return !string.IsNullOrEmpty(_depMethod)?this._depMethod:"";}
            set { this._depMethod = value; }
        }
        private string _typeCode1;
		public string typeCode1
		{
			// typeCode1 to typeCode5 and typeCodeName1 to typeCodeName5 are ten independent
			// fields; nothing keeps typeCodeN and typeCodeNameN consistent, so setting one leaves
			// its partner as it was.
			get { return !string.IsNullOrEmpty(_typeCode1)?this._typeCode1:"";}
			set { this._typeCode1 = value; }
		}
		private string _typeCode2;
		public string typeCode2
		{
			get { return !string.IsNullOrEmpty(_typeCode2)?this._typeCode2:"";}
			set { this._typeCode2 = value; }
		}
		private string _typeCode3;
		public string typeCode3
		{
			get { return !string.IsNullOrEmpty(_typeCode3)?this._typeCode3:"";}
			set { this._typeCode3 = value; }
		}
		private string _typeCode4;
		public string typeCode4
		{
			get { return !string.IsNullOrEmpty(_typeCode4)?this._typeCode4:"";}
			set { this._typeCode4 = value; }
		}
		private string _typeCode5;
		public string typeCode5
		{
			get { return !string.IsNullOrEmpty(_typeCode5)?this._typeCode5:"";}
			set { this._typeCode5 = value; }
		}
		private string _typeCodeName1;
		public string typeCodeName1
		{
			get { return !string.IsNullOrEmpty(_typeCodeName1)?this._typeCodeName1:"";}
			set { this._typeCodeName1 = value; }
		}
		private string _typeCodeName2;
		public string typeCodeName2
		{
			get { return !string.IsNullOrEmpty(_typeCodeName2)?this._typeCodeName2:"";}
			set { this._typeCodeName2 = value; }
		}
		private string _typeCodeName3;
		public string typeCodeName3
		{
			get { return !string.IsNullOrEmpty(_typeCodeName3)?this._typeCodeName3:"";}
			set { this._typeCodeName3 = value; }
		}
		private string _typeCodeName4;
		public string typeCodeName4
		{
			get { return !string.IsNullOrEmpty(_typeCodeName4)?this._typeCodeName4:"";}
			set { this._typeCodeName4 = value; }
		}
		private string _typeCodeName5;
		public string typeCodeName5
		{
			get { return !string.IsNullOrEmpty(_typeCodeName5)?this._typeCodeName5:"";}
			set { this._typeCodeName5 = value; }
		}
		private  string _str190;
          public string str190
        {
            // str190 to str230 are the only numbered str properties in this class and use the same
            // null-to-empty getter as the named ones.
            get { return !string.IsNullOrEmpty(_str190)?this._str190:"";}
            set { this._str190 = value; }
        }
        private  string _str200;
          public string str200
        {
            get { return !string.IsNullOrEmpty(_str200)?this._str200:"";}
            set { this._str200 = value; }
        }
        private  string _str210;
          public string str210
        {
            get { return !string.IsNullOrEmpty(_str210)?this._str210:"";}
            set { this._str210 = value; }
        }
        private  string _str220;
          public string str220
        {
            get { return !string.IsNullOrEmpty(_str220)?this._str220:"";}
            set { this._str220 = value; }
        }
        private  string _str230;
          public string str230
        {
            // Reading str230 never returns null, so callers can call members such as Length or
            // Trim on the result without a null check.
            get { return !string.IsNullOrEmpty(_str230)?this._str230:"";}
            set { this._str230 = value; }
        }

    }
}
