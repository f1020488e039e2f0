/*
 * Loads a named assembly from the bin folder and invokes a method on a class found in it by simple
 * name. The constructors record the assembly, class, method and argument. The argument is either
 * one string or an object array, together with how the target object is created. InvokeMethod
 * loads the assembly and takes the first type whose name equals the last dotted segment of the
 * class name. It then creates an instance or skips creation, and calls the method through
 * reflection. A failed load, a null instance, a failed call or no matching type all yield null,
 * the same as a method that returns null.
 */
using System;
using System.Reflection;

namespace Callemex.Utils
{
    #region 枚举


    #endregion

    /// <summary>
    /// 通过反射调用程序集中的方法
    /// </summary>
    public class Reflector
    {
        private ScriptLanguageType m_scriptLanguageType = ScriptLanguageType.CSharpCode;

        private ScriptExpressionType m_scriptExpressionType = ScriptExpressionType.ScriptCode;

        /// <summary>
        /// ComPlusDll, the default, makes InvokeMethod append "Class" to the class name before
        /// lookup.
        /// </summary>
        private ImportComponentType m_importComponentType = ImportComponentType.ComPlusDll;

        /// <summary>
        /// STATIC is the default, and it leads to a null target only when the found type is a
        /// static class.
        /// </summary>
        private InstanceType m_instanceType = InstanceType.STATIC;

        private string m_sImportComponentName;
        /// <summary>
        /// May be namespace-qualified. The lookup uses only the part after the last dot, but
        /// CreateInstance needs the full name.
        /// </summary>
        private string m_sClassName;
        private string m_sFunctionName;
        private string m_sParameters;
        private object[] m_sParameterArray;

        /// <summary>
        /// Text sends Parameters as the single string argument; Array sends ParameterArray as is.
        /// </summary>
        private ParameterType m_sParameterType = ParameterType.Text;

        private string m_sExcuteExpression;
        private string m_sExcuteScriptCode;


        private object[] m_constructorParam;

        /// <summary>
        /// 脚本语言类型
        /// </summary>
        public ScriptLanguageType ScriptLanguageType
        {
            get { return m_scriptLanguageType; }
            set { m_scriptLanguageType = value; }
        }

        /// <summary>
        /// 脚本表达式类型
        /// </summary>
        public ScriptExpressionType ScriptExpressionType
        {
            get { return m_scriptExpressionType; }
            set { m_scriptExpressionType = value; }
        }

        public ImportComponentType ImportComponentType
        {
            get { return m_importComponentType; }
            set { m_importComponentType = value; }
        }

        public InstanceType InstanceType
        {
            get { return m_instanceType; }
            set { m_instanceType = value; }
        }


        public object[] ConstructorParams
        {
            get { return m_constructorParam; }
            set { m_constructorParam = value; }
        }

        public ParameterType ParameterType
        {
            get { return m_sParameterType; }
            set { m_sParameterType = value; }
        }

        /// <summary>
        /// 引入的程序集名称
        /// </summary>
        public string ImportComponentName
        {
            get { return m_sImportComponentName; }
            set { m_sImportComponentName = value; }
        }

        /// <summary>
        /// 类名
        /// </summary>
        public string ClassName
        {
            get { return m_sClassName; }
            set { m_sClassName = value; }
        }

        /// <summary>
        /// 方法名
        /// </summary>
        public string FunctionName
        {
            get { return m_sFunctionName; }
            set { m_sFunctionName = value; }
        }

        /// <summary>
        /// 方法参数
        /// </summary>
        public string Parameters
        {
            get { return m_sParameters; }
            set { m_sParameters = value; }
        }

        /// <summary>
        /// 方法参数数组
        /// </summary>
        public object[] ParameterArray
        {
            get { return m_sParameterArray; }
            set { m_sParameterArray = value; }
        }

        /// <summary>
        /// 调用表达式
        /// </summary>
        public string ExcuteExpression
        {
            get { return m_sExcuteExpression; }
            set { m_sExcuteExpression = value; }
        }

        /// <summary>
        /// 调用脚本
        /// </summary>
        public string ExcuteScriptCode
        {
            get { return m_sExcuteScriptCode; }
        }

        public Reflector(string componentName, string className, string methodName, string methodParams, ImportComponentType componentType, InstanceType instancetype, object[] constructorParams)
        {
            m_instanceType = instancetype;
            m_sImportComponentName = componentName;
            m_sClassName = className;
            m_sFunctionName = methodName;
            m_sParameters = methodParams;
            // The value is kept both as Parameters and as a one-element array. ParameterType stays
            // Text, so InvokeMethod passes Parameters.
            m_sParameterArray = new string[] { methodParams };
            m_importComponentType = componentType;
            m_constructorParam = constructorParams;
        }

        public Reflector(string componentName, string className, string methodName, object[] methodParams, ImportComponentType componentType, InstanceType instancetype, object[] constructorParams)
        {
            m_instanceType = instancetype;
            m_sImportComponentName = componentName;
            m_sClassName = className;
            m_sFunctionName = methodName;
            // Marks the array form, so InvokeMethod passes methodParams unchanged as the argument
            // list.
            m_sParameterType = ParameterType.Array;
            m_sParameterArray = methodParams;
            m_importComponentType = componentType;
            m_constructorParam = constructorParams;
        }

        public object InvokeMethod()
        {
            object ret = null;

            Assembly asmFrom;

            string sDllPath = Common.GetBinFolderPath();

            try
            {
                // The assembly file name is appended directly to the bin folder path.
                asmFrom = Assembly.LoadFrom(sDllPath + ImportComponentName);
            }
            catch (Exception ex)
            {
                // Any load error is dropped and shows up only as a null result.
                return null;
            }

            //加密打包为com+后 类型获取不一样
            string newClassName = (m_importComponentType == ImportComponentType.ComPlusDll) ? ClassName + "Class" : ClassName;

            // Types are compared on their simple Name. For example, class "Ns.Calc" under
            // ComPlusDll looks for "CalcClass" and creates "Ns.CalcClass". The first match wins
            // and the loop stops after it.
            for (int i = 0; i < asmFrom.GetTypes().Length; i++)
            {
                Type type = asmFrom.GetTypes()[i];
                //从后往前获取类名字
                string classType = newClassName.Substring(newClassName.LastIndexOf(".") + 1);
                if (type.Name == classType)
                {
                    BindingFlags bindingFlags = BindingFlags.Instance |
                                                BindingFlags.Static |
                                                BindingFlags.Public |
                                                BindingFlags.InvokeMethod;
                    object targetObj;
                    // C# compiles a static class as abstract and sealed, which is how one is
                    // recognised here. Only then is no instance made, and the method is called on
                    // the type itself.
                    bool isStaticClass = m_instanceType == InstanceType.STATIC && type.IsAbstract && type.IsSealed;
                    //如果是动态实例类型,则需瞳带参数
                    if (m_instanceType == InstanceType.INSTANCE && m_constructorParam != null)
                    {
                        // Constructor arguments are used only for INSTANCE with non-null
                        // parameters; otherwise the parameterless constructor runs, even for
                        // STATIC, unless the class itself is static. CreateInstance needs the
                        // full name, so newClassName must be namespace-qualified.
                        targetObj = asmFrom.CreateInstance(newClassName, true, BindingFlags.Default, null, m_constructorParam, null, null);
                    }
                    else if (isStaticClass) //静态类不能实例化
                        targetObj = null;
                    else //静态实例类型
                        targetObj = asmFrom.CreateInstance(newClassName);

                    // A null instance from CreateInstance, such as when the full name matches no
                    // type, ends the call with null.
                    if (targetObj == null && !isStaticClass) return null;

                    object[] arrParameters;
                    if (m_sParameterType == ParameterType.Array)
                    {
                        arrParameters = new object[m_sParameterArray.Length];
                        arrParameters = m_sParameterArray;

                    }
                    else
                    {
                        // The string form passes exactly one string argument, so the target method
                        // must accept a single string.
                        arrParameters = new string[] { m_sParameters };
                    }

                    try
                    {
                        // Static classes are invoked on the found type with a null target; other
                        // types are invoked on the created object's runtime type. InvokeMember
                        // matches by name and argument types across public instance and static
                        // methods.
                        ret = (isStaticClass ? type : targetObj.GetType()).InvokeMember(m_sFunctionName, bindingFlags, null, targetObj, arrParameters, null, null, null);
                    }
                    catch (Exception ex)
                    {
                        // Exceptions thrown by the called method also end up as a null result.
                        return null;
                    }
                    break;
                }
            }
            // Still null when no type name matched.
            return ret;
        }

    }
}
