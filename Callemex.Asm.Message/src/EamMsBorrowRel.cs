/*
 * Carries eight string values, such as borRecId, retRecId, assetIds and assetCodes, as properties
 * over private fields. Every getter returns the stored text, or "" when its field is null or
 * empty, so code reading the object never receives null. Every setter stores its value unchanged,
 * null included. No property checks, parses or depends on another, so they may be set in any
 * order.
 */
using System.ServiceModel;
using System.Xml.Serialization;

namespace Callemex.Asm.Message
{
	 /// <summary>
	 /// Borrow传值用Class
	 /// </summary>
	 public class EamMsBorrowRel
	 {
	 	#region 参数字段
	 	
	 	/// <summary> 借用登记编码 </summary>
	    private string _borRecId;
	    /// <summary> 归还登记编码 </summary>
	    private string _retRecId;
	    /// <summary> 缺客资产编码 </summary>
	    private string _assetIds;
	    /// <summary> 借用人部门编码 </summary>
	    private string _beforBorDeptId;
	    /// <summary> 资产编码 </summary>
	    private string _assetCodes;
	    /// <summary> 借用人序号 </summary>
	    private string _beforBorUserId;
	    ///<summary>借用人部门名称</summary>
        private string _beforBorDeptName;
        ///<summary>借用人名称</summary>
        private string _beforBorUserName;
        
	    #endregion
	 	
	    #region 获取/设置 字段值
	    public string borRecId 
	    {
	        // Example: a new object, or one given null or "", reads back as ""; a value of " " is
	        // not empty and comes back as " ".
	        get { return !string.IsNullOrEmpty(_borRecId)?this._borRecId:"";}
	        set { this._borRecId = value; }
	    }

        public string retRecId 
	    {
	        get { return !string.IsNullOrEmpty(_retRecId)?this._retRecId:"";}
	        // Since null and "" both read as "", this property cannot tell an unset value from one
	        // set to empty.
	        set { this._retRecId = value; }
	    }

        public string assetIds 
	    {
	        get { return !string.IsNullOrEmpty(_assetIds)?this._assetIds:"";}
	        set { this._assetIds = value; }
	    }

        ///<summary>借用人部门名称</summary>
        public string beforBorDeptName
        {
            get { return !string.IsNullOrEmpty(_beforBorDeptName) ? this._beforBorDeptName : ""; }
            set { this._beforBorDeptName = value; }
        }

        ///<summary>借用人名称</summary>
        public string beforBorUserName
        {
            get { return !string.IsNullOrEmpty(_beforBorUserName) ? this._beforBorUserName : ""; }
            set { this._beforBorUserName = value; }
        }

        /// <summary>借用人部门编码</summary>
        public string beforBorDeptId
        {
            get { return !string.IsNullOrEmpty(_beforBorDeptId) ? this._beforBorDeptId : ""; }
            set { this._beforBorDeptId = value; }
        }

        public string assetCodes 
	    {
	        get { return !string.IsNullOrEmpty(_assetCodes)?this._assetCodes:"";}
	        set { this._assetCodes = value; }
	    }

        public string beforBorUserId 
	    {
	        get { return !string.IsNullOrEmpty(_beforBorUserId)?this._beforBorUserId:"";}
	        set { this._beforBorUserId = value; }
	    }

	    #endregion

     }
}
