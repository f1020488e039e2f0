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

        //调用处使用的其他写法
        Organ = ORGAN, Dept = DEPT, DEPART = DEPT, Department = DEPT, DeptName = DEPT, DeptId = DEPT, deptId = DEPT, IDept = DEPT,
        RightDeptToUser = DEPT, deptManager = DEPT, Post = POS, Class = CLASS,
        User = USER, UserName = USER, USERNAME = USER, UserID = USER, EmpName = USER, ISysUser = USER, QC_ASSET_USE = USER,

        //区域数据权限
        Address = 6,
        DistrictDeptType = 7,
        DistrictDeptUserType = 8
    }
}
