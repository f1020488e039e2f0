/*
 * Loads an assembly by file name from the application's bin folder and creates an instance of a
 * named class in it through reflection. The class name is built from the given name plus a type
 * suffix, and for ComPlusDll components "Class" is appended as well. Null comes back when the
 * assembly cannot be loaded or no type matches.
 */
using System;

namespace Callemex.Utils
{
    /// <summary>
    /// 对象创建工厂
    /// </summary>
    public class AdapterFactory
    {
        public AdapterFactory()
        {
        }

        /// <summary>
        /// 根据组件名和类名创建对象
        /// </summary>
        /// <param name="componentName">组件名</param>
        /// <param name="className">类名(完全限定名)</param>
        /// <param name="strDbType">类型后缀名</param>
        /// <param name="componentType">组件类型</param>
        /// <returns>指定的类的实例</returns>
        public static object CreateObject(string componentName, string className, string strDbType, ImportComponentType componentType, object[] constructorParams)
        {
            string binDir = Common.GetBinFolderPath();
            // componentName is appended directly with no separator added, so the folder path must
            // already end with one.
            string fullPath = binDir + componentName;

            string fullClassName = className + strDbType;//最终的类名带类型后缀

            ImportComponentType currentID = componentType;

            object currentComponentInfo = null;

            System.Reflection.Assembly assembly = null;
            try
            {
                //载入组件程序集
                assembly = System.Reflection.Assembly.LoadFrom(fullPath);
            }
            catch
            {
                // Any load failure is swallowed and reported as null, so callers must check the
                // result rather than catch exceptions.
                return null;
            }

            string strTypeName = fullClassName;

            if (currentID == ImportComponentType.ComPlusDll)
            {
                // Example: className "A.B.Foo" with strDbType "Sql" gives "A.B.FooSql" here, then
                // "A.B.FooSqlClass".
                strTypeName = fullClassName + "Class";
            }

            Type[] types = assembly.GetTypes();
            for (int i = 0, count = types.Length; i < count; i++)
            {
                Type type = types[i];
                //创建实例
                string shortTypeName = strTypeName.Substring(strTypeName.LastIndexOf(".") + 1);
                if (type.Name == shortTypeName)
                {
                    // The full name is passed with ignoreCase true, and constructorParams decides
                    // which constructor is called.
                    currentComponentInfo = assembly.CreateInstance(strTypeName, true, System.Reflection.BindingFlags.Default, null, constructorParams, null, null);

                    break;
                }
            }

            // Stays null when no type name matched.
            return currentComponentInfo;
        }
    }
}
