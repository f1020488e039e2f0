/*
 * Loads a component assembly from the folder given by Common.GetBinFolderPath and creates an
 * instance of className. A suffix chosen from ConnectionInfo's database type number is appended to
 * the name first. The two shorter overloads default to DotNetDll and no constructor arguments.
 * Null is returned when the assembly cannot be loaded or no type matches, while errors from type
 * enumeration or the constructor propagate.
 */
using System;
using System.Reflection;
namespace Callemex.Utils
{   
	#region **************** Factory ***********************
    public class Factory
    {
        public static Object CreateObject(string componentName, string className)
        {
            // A null argument array makes CreateInstance use the parameterless constructor.
            return CreateObject(componentName, className, ImportComponentType.DotNetDll, null);
        }

        public static Object CreateObject(string componentName, string className, ImportComponentType componentType)
        {
            return CreateObject(componentName, className, componentType, null);
        }

        public static Object CreateObject(string componentName, string className,
                      ImportComponentType componentType, Object[] constructorParams)
        {
            string exeName = Common.GetBinFolderPath();
            string dllLocation = exeName + componentName;

            //数据库类型
            string dbTypeName = getDbTypeName();
            //处理类名（后面追加数据库类型）
            string realClassName = className + dbTypeName;

            //聚合类型
            ImportComponentType importComponentType = componentType;
            //返回结果
            Object objReturn = null;
            Assembly myDll;
            try
            {
                myDll = Assembly.LoadFrom(dllLocation);
            }
            catch
            {
                return null;
            }
            // Only ComPlusDll adds "Class". DLL and SQL share DotNetDll's value and get no extra
            // suffix.
            string realClass = importComponentType == ImportComponentType.ComPlusDll ? realClassName + "Class" : realClassName;
            int types = (myDll.GetTypes()).Length;
            Type type = null;
            for (int i = 0; i < types; i++)
            {
                type = myDll.GetTypes()[i];
                string shortClassName;    //类名
                // Types are compared by short name, case-sensitively. CreateInstance then needs
                // the full, namespace-qualified realClass to resolve the type, otherwise it
                // returns null.
                shortClassName = realClass.Substring(realClass.LastIndexOf(".") + 1);
                if (type.Name == shortClassName)
                {
                    objReturn = myDll.CreateInstance(realClass, true, BindingFlags.Default, null, constructorParams, null, null);
                    break;
                }
            }
            return (objReturn);
        }


        /// <summary>
        /// 获取后台处理类的后缀名（根据web.config进行判断）
        /// 如果为sqlserver,则返回SQL,为oracle,则返回ORA,类型3返回ASE
        /// </summary>
        /// <returns></returns>
        private static string getDbTypeName()
        {
            // "1" maps to SQL, "2" to ORA and "3" to ASE. Any other value leaves the suffix empty,
            // so e.g. "A.B.Ctl" is looked up unchanged.
            string sDBType = new ConnectionInfo().GetDataBaseTypeNumber();
            //声明返回的数据库值
            string dbTypeName = "";
            switch (sDBType)
            {
                case "1":
                    dbTypeName = "SQL";
                    break;
                case "2":
                    dbTypeName = "ORA";
                    break;
                case "3":
                    dbTypeName = "ASE";
                    break;
            }

            return dbTypeName;
        }
   }
   #endregion
}
