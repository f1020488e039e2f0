/*
 * Carries six string values for assets and the returning person's department and user as
 * properties over private fields. Each getter turns a null or empty field into "", and each setter
 * stores what it is given, so null can be written but never read back. No property is linked to
 * any other.
 */
using System.ServiceModel;
using System.Xml.Serialization;

namespace Callemex.Asm.Message
{
	 /// <summary>EamMsRevertRel</summary>
	 public class EamMsRevertRel
	 {
	 	#region 参数字段
	 	/// <summary> 缺客资产编码 </summary>
	    private string _assetIds;
	    /// <summary> 资产编码 </summary>
	    private string _assetCodes;
	    ///<summary>归还人部门编码</summary>
        private string _beforRevertDeptId;
        ///<summary>归还人部门名称</summary>
        private string _beforRevertDeptName;
        ///<summary>归还人序号</summary>
        private string _beforRevertUserId;
        ///<summary>归还人名称</summary>
        private string _beforRevertUserName;
	    #endregion
        #region 获取/设置 字段值
        public string assetIds
        {
            // No trimming or checks are done: a value such as " x " is returned exactly as set,
            // and only null and zero-length text become "".
            get { return !string.IsNullOrEmpty(_assetIds) ? this._assetIds : ""; }
            set { this._assetIds = value; }
        }

        public string assetCodes
        {
            get { return !string.IsNullOrEmpty(_assetCodes) ? this._assetCodes : ""; }
            set { this._assetCodes = value; }
        }

	    /// <summary>归还人部门编码</summary>
	    public string beforRevertDeptId
        {
            get { return !string.IsNullOrEmpty(_beforRevertDeptId) ? this._beforRevertDeptId : ""; }
            set { this._beforRevertDeptId = value; }
        }

	    /// <summary>归还人部门名称</summary>
	    public string beforRevertDeptName
        {
            get { return !string.IsNullOrEmpty(_beforRevertDeptName) ? this._beforRevertDeptName : ""; }
            set { this._beforRevertDeptName = value; }
        }

	    /// <summary>归还人序号</summary>
	    public string beforRevertUserId
        {
            get { return !string.IsNullOrEmpty(_beforRevertUserId) ? this._beforRevertUserId : ""; }
            set { this._beforRevertUserId = value; }
        }

	    /// <summary>归还人名称</summary>
	    public string beforRevertUserName
	    {
	        // Setting null here and then reading gives "", the same result as never setting it.
	        get { return !string.IsNullOrEmpty(_beforRevertUserName) ? this._beforRevertUserName : ""; }
	        set { this._beforRevertUserName = value; }
	    }

        #endregion
    }
}
