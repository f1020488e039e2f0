/*
 * Loads an assembly from the folder given by Common.GetBinFolderPath plus componentName, and
 * creates an instance of className with the suffix "Living" appended. A failed assembly load or no
 * matching type gives null. Exceptions from enumerating the types or from the constructor are not
 * caught and propagate.
 */
using System;
using System.Reflection;
namespace Callemex.Utils
{   
	#region **************** Factory ***********************
    public class CryptFactory
    {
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
            // Only ComPlusDll appends "Class". For example, "A.B.Ctl" with ComPlusDll looks for
            // "A.B.CtlLivingClass", otherwise "A.B.CtlLiving".
            string realClass = importComponentType == ImportComponentType.ComPlusDll ? realClassName + "Class" : realClassName;
            int types = (myDll.GetTypes()).Length;
            Type type = null;
            for (int i = 0; i < types; i++)
            {
                type = myDll.GetTypes()[i];
                string className1;    //类名
                // The check compares the short name after the last dot, case-sensitively, while
                // CreateInstance resolves the full name ignoring case. A short-name match in
                // another namespace therefore makes CreateInstance return null.
                className1 = realClass.Substring(realClass.LastIndexOf(".") + 1);
                if (type.Name == className1)
                {
                    objReturn = myDll.CreateInstance(realClass, true, BindingFlags.Default, null, constructorParams, null, null);
                    break;
                }
            }
            return (objReturn);
        }


        /// <summary>
        /// 获取后台处理类的后缀名（类型固定为1,返回Living）
        /// </summary>
        /// <returns></returns>
        private static string getDbTypeName()
        {
            // The selector is fixed at "1", so the suffix is always "Living".
            string sDBType = "1";
            //声明返回的数据库值
            string dbTypeName = "";
            switch (sDBType)
            {
                case "1":
                    dbTypeName = "Living";
                    break;
                case "2":
                    dbTypeName = "Lock2";
                    break;
                case "3":
                    dbTypeName = "Lock2";
                    break;
            }

            return dbTypeName;
        }
   }
   #endregion
}
