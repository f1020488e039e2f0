using System.Windows.Forms;

namespace Callemex.Utils
{
    #region *********** 数据类型 ***************
    /// <summary>
    /// 系统特殊节点的数据
    /// </summary>
    public enum eNodeType
    {
        /// <summary>
        /// 系统应用的布局方案
        /// </summary>
        CSS=1,
        /// <summary>
        /// 机构相关信息
        /// </summary>
        MULTIORGAN = 2,
        /// <summary>
        /// 部门相关信息
        /// </summary>
        MULTIDEPT = 3,
        /// <summary>
        /// 用户身份判断信息
        /// </summary>
        INDENTIFYUSER = 4,
        /// <summary>
        /// 系统菜单操作管理
        /// </summary>
        SYSMENUOPER = 5,

        /// <summary>
        /// 菜单左侧模块排序号
        /// </summary>
        MENU_MODNUMBER = 6,

        /// <summary>
        /// 菜单ICON图标排序号
        /// </summary>
        MENU_IMGNUMBER = 7,

        /// <summary>
        /// 菜单模式标志
        /// </summary>
        MENU_SELMODE = 8,

        /// <summary>
        /// 产品编码
        /// </summary>
        PDUCODE = 9,

        /// <summary>
        /// 产品序号
        /// </summary>
        PDUNUMBER = 10
    }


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

    /// <summary>
    /// 配置文件类型
    /// </summary>
    public enum eConfigFileType
    {
        /// <summary>
        /// 系统配置文件
        /// </summary>
        SYSTEM = 0,

        /// <summary>
        /// 工作流配置文件
        /// </summary>
        WORKFLOW = 1
    }

    /// <summary>
    /// 值类型
    /// </summary>
    public enum eValueType
    {
        /// <summary>
        /// 文本
        /// </summary>
        TEXT = 1,
        /// <summary>
        /// 外部Xml
        /// </summary>
        OUTERXML = 2,
        /// <summary>
        /// 内部Xml
        /// </summary>
        INNERXML = 3
    }
    #endregion
}
