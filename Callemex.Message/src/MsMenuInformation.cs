namespace Callemex.Message
{
    /// <summary>
    /// 菜单表
    /// </summary>
    public class MsMenuInformation
    {
        /// <summary>
        /// 主键
        /// </summary>
        private string _str10;

        /// <summary>
        /// 主键
        /// </summary>
        public string str10
        {
            // Every string getter in this class folds both null and "" into "", so a caller can
            // never tell an unset field from one set to empty. Reading never throws on a missing
            // value, and the setter stores null as given.
            get { return !string.IsNullOrEmpty(_str10) ? _str10 : ""; }
            set { _str10 = value; }
        }

        /// <summary>
        /// 菜单ID
        /// </summary>
        private string _str20;

        /// <summary>
        /// 菜单ID
        /// </summary>
        public string str20
        {
            // str20 keeps the same null-to-empty rule. A menu with no ID reads as "", so matching
            // it against str30 of another item compares empty strings rather than nulls.
            get { return !string.IsNullOrEmpty(_str20) ? _str20 : ""; }
            set { _str20 = value; }
        }

        /// <summary>
        /// 父级菜单ID
        /// </summary>
        private string _str30;

        /// <summary>
        /// 父级菜单ID
        /// </summary>
        public string str30
        {
            // A top-level menu whose parent was never set reads as "" here. Any tree building over
            // str20 and str30 must treat "" as the root marker, because null is never returned.
            get { return !string.IsNullOrEmpty(_str30) ? _str30 : ""; }
            set { _str30 = value; }
        }

        /// <summary>
        /// 菜单名称
        /// </summary>
        private string _str40;

        /// <summary>
        /// 菜单名称
        /// </summary>
        public string str40
        {
            get { return !string.IsNullOrEmpty(_str40) ? _str40 : ""; }
            set { _str40 = value; }
        }

        /// <summary>
        /// 菜单编码
        /// </summary>
        private string _str50;

        /// <summary>
        /// 菜单编码
        /// </summary>
        public string str50
        {
            get { return !string.IsNullOrEmpty(_str50) ? _str50 : ""; }
            set { _str50 = value; }
        }

        /// <summary>
        /// UI导航窗口
        /// </summary>
        private string _str60;

        /// <summary>
        /// UI导航窗口
        /// </summary>
        public string str60
        {
            // str60 comes back as "" rather than null when no window is set. A caller that picks a
            // window by this name has to test for the empty string.
            get { return !string.IsNullOrEmpty(_str60) ? _str60 : ""; }
            set { _str60 = value; }
        }

        /// <summary>
        /// 菜单类型
        /// </summary>
        private string _str70;

        /// <summary>
        /// 菜单类型
        /// </summary>
        public string str70
        {
            get { return !string.IsNullOrEmpty(_str70) ? _str70 : ""; }
            set { _str70 = value; }
        }

        /// <summary>
        /// 功能权限
        /// </summary>
        private string _str80;

        /// <summary>
        /// 功能权限
        /// </summary>
        public string str80
        {
            get { return !string.IsNullOrEmpty(_str80) ? _str80 : ""; }
            set { _str80 = value; }
        }

        /// <summary>
        /// 菜单路径
        /// </summary>
        private string _str90;

        /// <summary>
        /// 菜单路径
        /// </summary>
        public string str90
        {
            get { return !string.IsNullOrEmpty(_str90) ? _str90 : ""; }
            set { _str90 = value; }
        }

        /// <summary>
        /// 菜单图标
        /// </summary>
        private string _str100;

        /// <summary>
        /// 菜单图标
        /// </summary>
        public string str100
        {
            get { return !string.IsNullOrEmpty(_str100) ? _str100 : ""; }
            set { _str100 = value; }
        }

        /// <summary>
        /// 有效标识
        /// </summary>
        private string _str110;

        /// <summary>
        /// 有效标识
        /// </summary>
        public string str110
        {
            get { return !string.IsNullOrEmpty(_str110) ? _str110 : ""; }
            set { _str110 = value; }
        }

        /// <summary>
        /// 排序序列
        /// </summary>
        private string _str120;

        /// <summary>
        /// 排序序列
        /// </summary>
        public string str120
        {
            // str120 holds the sort sequence as text. Sorting these values as strings puts "10"
            // before "9", and an unset value reads as "", so it sorts first.
            get { return !string.IsNullOrEmpty(_str120) ? _str120 : ""; }
            set { _str120 = value; }
        }

        /// <summary>
        /// 操作项
        /// </summary>
        private string _str130;

        /// <summary>
        /// 操作项
        /// </summary>
        public string str130
        {
            get { return !string.IsNullOrEmpty(_str130) ? _str130 : ""; }
            set { _str130 = value; }
        }

        /// <summary>
        /// 备注一
        /// </summary>
        private string _str140;

        /// <summary>
        /// 备注一
        /// </summary>
        public string str140
        {
            get { return !string.IsNullOrEmpty(_str140) ? _str140 : ""; }
            set { _str140 = value; }
        }

        /// <summary>
        /// 备注二
        /// </summary>
        private string _str150;

        /// <summary>
        /// 备注二
        /// </summary>
        public string str150
        {
            get { return !string.IsNullOrEmpty(_str150) ? _str150 : ""; }
            set { _str150 = value; }
        }

        /// <summary>
        /// 类型编码
        /// </summary>
        private string _str160;

        /// <summary>
        /// 类型编码
        /// </summary>
        public string str160
        {
            get { return !string.IsNullOrEmpty(_str160) ? _str160 : ""; }
            set { _str160 = value; }
        }

        /// <summary>
        /// 类型编码2
        /// </summary>
        private string _str170;

        /// <summary>
        /// 类型编码2
        /// </summary>
        public string str170
        {
            get { return !string.IsNullOrEmpty(_str170) ? _str170 : ""; }
            set { _str170 = value; }
        }

        /// <summary>
        /// 类型名
        /// </summary>
        private string _str180;

        /// <summary>
        /// 类型名
        /// </summary>
        public string str180
        {
            get { return !string.IsNullOrEmpty(_str180) ? _str180 : ""; }
            set { _str180 = value; }
        }

        /// <summary>
        /// 类型名2
        /// </summary>
        private string _str190;

        /// <summary>
        /// 类型名2
        /// </summary>
        public string str190
        {
            get { return !string.IsNullOrEmpty(_str190) ? _str190 : ""; }
            set { _str190 = value; }
        }

        /// <summary>
        /// 程序页面
        /// </summary>
        private string _str200;

        /// <summary>
        /// 程序页面
        /// </summary>
        public string str200
        {
            get { return !string.IsNullOrEmpty(_str200) ? _str200 : ""; }
            set { _str200 = value; }
        }

        /// <summary>
        /// 职责类别
        /// </summary>
        private string _str210;

        /// <summary>
        /// 职责类别
        /// </summary>
        public string str210
        {
            get { return !string.IsNullOrEmpty(_str210) ? _str210 : ""; }
            set { _str210 = value; }
        }

        /// <summary>
        /// 级别
        /// </summary>
        private string _str220;

        /// <summary>
        /// 级别
        /// </summary>
        public string str220
        {
            get { return !string.IsNullOrEmpty(_str220) ? _str220 : ""; }
            set { _str220 = value; }
        }

        /// <summary>
        /// 工序编号
        /// </summary>
        private string _str230;

        /// <summary>
        /// 工序编号
        /// </summary>
        public string str230
        {
            // str230 holds a process number, as string1 does in MsDept. Both are plain text with
            // the same empty-to-"" rule, so comparing them needs no null check.
            get { return !string.IsNullOrEmpty(_str230) ? _str230 : ""; }
            set { _str230 = value; }
        }

        /// <summary>
        /// 制造标识
        /// </summary>
        private string _str9990;

        /// <summary>
        /// 制造标识
        /// </summary>
        public string str9990
        {
            // From str9990 on, the fields are audit and status columns. They are kept as text too,
            // and any of them reads "" when unset.
            get { return !string.IsNullOrEmpty(_str9990) ? _str9990 : ""; }
            set { _str9990 = value; }
        }

        /// <summary>
        /// 创建人
        /// </summary>
        private string _str9991;

        /// <summary>
        /// 创建人
        /// </summary>
        public string str9991
        {
            get { return !string.IsNullOrEmpty(_str9991) ? _str9991 : ""; }
            set { _str9991 = value; }
        }

        /// <summary>
        /// 创建时间
        /// </summary>
        private string _str9992;

        /// <summary>
        /// 创建时间
        /// </summary>
        public string str9992
        {
            // The creation time is stored as a string, so no format is enforced here. An unset
            // time reads as "", and parsing "" as a date throws a FormatException.
            get { return !string.IsNullOrEmpty(_str9992) ? _str9992 : ""; }
            set { _str9992 = value; }
        }

        /// <summary>
        /// 最后更新人
        /// </summary>
        private string _str9993;

        /// <summary>
        /// 最后更新人
        /// </summary>
        public string str9993
        {
            get { return !string.IsNullOrEmpty(_str9993) ? _str9993 : ""; }
            set { _str9993 = value; }
        }

        /// <summary>
        /// 最后更新时间
        /// </summary>
        private string _str9994;

        /// <summary>
        /// 最后更新时间
        /// </summary>
        public string str9994
        {
            get { return !string.IsNullOrEmpty(_str9994) ? _str9994 : ""; }
            set { _str9994 = value; }
        }

        /// <summary>
        /// 是否有效
        /// </summary>
        private string _str9995;

        /// <summary>
        /// 是否有效
        /// </summary>
        public string str9995
        {
            // str9995 reads as "" when unset, and no default like "Y" is applied. A check for
            // "valid" has to decide for itself how to treat "".
            get { return !string.IsNullOrEmpty(_str9995) ? _str9995 : ""; }
            set { _str9995 = value; }
        }
    }
}
