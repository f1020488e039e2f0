/*
 * Declares the enums shared across the library for database kind, parameter format, field data
 * type, component loading and instance creation. Several members are aliases that share a value:
 * SqlServer equals SQLServer, DLL and SQL equal DotNetDll, and Class equals STATIC. DotNetDll
 * takes 2 because it follows ComPlusDll = 1. Aliases compare equal, so a switch can list only one
 * name of each pair. Factory and CryptFactory test only for ComPlusDll, so every other
 * ImportComponentType value loads as a .NET DLL.
 */
using System;

namespace Callemex.Utils
{
    /// <summary>
    /// 数据库类型
    /// </summary>
    public enum DataBaseType
    {
        /// <summary>
        /// 微软SQLServer
        /// </summary>
        SQLServer = 1,
        /// <summary>
        /// Enum.ToString may return either name for this shared value, so compare values rather
        /// than names.
        /// </summary>
        SqlServer = SQLServer,
        /// <summary>
        /// Oracle
        /// </summary>
        Oracle = 2,
        /// <summary>
        /// Access
        /// </summary>
        Access = 3
    }

    /// <summary>
    /// 参数类型
    /// </summary>
    public enum ParameterType
    {
        /// <summary>
        /// XML格式参数
        /// </summary>
        Xml = 1,

        /// <summary>
        /// 文本格式参数
        /// </summary>
        Text = 2,

        /// <summary>
        /// 数组格式参数
        /// </summary>
        Array = 3
    }

    /// <summary>
    /// 数据类型
    /// </summary>
    public enum DataType
    {
        /// <summary>
        /// String类型
        /// </summary>
        String = 1,

        /// <summary>
        /// Int类型
        /// </summary>
        Int = 2,

        /// <summary>
        /// Decimal类型
        /// </summary>
        Decimal = 3,

        /// <summary>
        /// NText类型
        /// </summary>
        NText = 4,

        /// <summary>
        /// 日期类型
        /// </summary>
        Date = 7,

        /// <summary>
        /// 时间类型
        /// </summary>
        Time = 8,

        /// <summary>
        /// 日期时间类型
        /// </summary>
        DateTime = 9,

        /// <summary>
        /// 年月类型
        /// </summary>
        YearMonth = 17,

        /// <summary>
        /// 二进制类型
        /// </summary>
        Binary = 18
    }


    /// <summary>
    /// 组件动态加载类型
    /// </summary>
    public enum ImportComponentType
    {
        /// <summary>
        /// COM+DLL的类库型
        /// </summary>
        ComPlusDll = 1,
        /// <summary>
        /// .NETDLL的类库型
        /// </summary>
        DotNetDll,

        /// <summary>
        /// 调用处使用的其他写法：除COM+外都按.NETDLL加载
        /// </summary>
        DLL = DotNetDll, SQL = DotNetDll
    };


    /// <summary>
    /// 实例类型
    /// </summary>
    public enum InstanceType
    {
        /// <summary>
        /// 静态实例
        /// </summary>
        STATIC = 1,

        /// <summary>
        /// 实例方式
        /// </summary>
        INSTANCE = 2,

        /// <summary>
        /// 调用处使用的其他写法：被调用的方法都是静态方法，按无参构造创建
        /// </summary>
        Class = STATIC
    }
}
