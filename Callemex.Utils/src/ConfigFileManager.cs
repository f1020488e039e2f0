using System.Windows.Forms;

namespace Callemex.Utils
{
    #region *********** 数据类型 ***************


    /// <summary>
    /// 组织机构数据类型
    /// </summary>
    public enum eSysType
    {
        /// <summary>
        /// 业务机构
        /// </summary>
        BORGAN = 1,
        /// <summary>
        /// 业务部门
        /// </summary>
        BDEPT = 2,
        /// <summary>
        /// 业务职位
        /// </summary>
        BPOS = 3,
        /// <summary>
        /// 业务职类
        /// </summary>
        BCLASS = 4,
        /// <summary>
        /// 业务用户
        /// </summary>
        BUSER = 5
    }


    #endregion
}
