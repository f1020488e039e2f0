namespace Callemex.Utils
{
    /// <summary>
    /// 姓名类型
    /// </summary>
    public enum NameType
    {
        /// <summary>
        /// 机构
        /// </summary>
        ORGAN=1,

        /// <summary>
        /// 部门
        /// </summary>
        DEPT=2,

        /// <summary>
        /// 职位
        /// </summary>
        POS=3,

        /// <summary>
        /// 职类
        /// </summary>
        CLASS=4,

        /// <summary>
        /// 用户
        /// </summary>
        USER=5,

        //区域数据权限
        Address = 6,
        DistrictDeptType = 7,
        DistrictDeptUserType = 8
    }
}
