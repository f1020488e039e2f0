/*
 * Loads a plugin assembly from the bin folder and creates an instance of a named class in it, with
 * optional constructor arguments. The shorter overloads default to a plain .NET DLL with no
 * arguments.
 */
using System;
using System.Reflection;

namespace Callemex.Utils
{
    /// <summary>
    /// 插件工厂：按配置数据中的程序集名和完整类名创建对象，不追加数据库类型后缀
    /// </summary>
    public class CallemexFactory
    {
        public static Object CreateObject(string componentName, string className)
        {
            return CreateObject(componentName, className, ImportComponentType.DotNetDll, null);
        }

        public static Object CreateObject(string componentName, string className, ImportComponentType componentType)
        {
            return CreateObject(componentName, className, componentType, null);
        }

        public static Object CreateObject(string componentName, string className,
                      ImportComponentType componentType, Object[] constructorParams)
        {
            Assembly myDll;
            try
            {
                myDll = Assembly.LoadFrom(Common.GetBinFolderPath() + componentName);
            }
            catch
            {
                // Any failure to load the assembly returns null instead of throwing.
                return null;
            }
            // For ComPlusDll, the class name gets a Class suffix, so Foo becomes FooClass.
            string realClass = componentType == ImportComponentType.ComPlusDll ? className + "Class" : className;
            // Matches the type name ignoring case and uses the constructor that fits
            // constructorParams.
            return myDll.CreateInstance(realClass, true, BindingFlags.Default, null, constructorParams, null, null);
        }
    }
}
