/*
 * Exposes home-page operations to callers: most methods forward unchanged to an IHomePage
 * processor created once in the constructor through Factory.CreateObject, so their results are
 * whatever that processor returns. SaveQuickFolder adds a null guard before forwarding,
 * GetUserLayOut works through SysPlateInterface instead of the processor, and GetPlateDataItems
 * invokes a static method named by a plate's data source through Reflector. Release drops the
 * processor reference, so it must be the last call made on an instance.
 */
using System.Collections.Generic;
using Callemex.Message;
using Callemex.Utils;
using Callemex.Interface;

namespace Callemex.SysLogin
{
    public class HomePageBLL
    {
        /// <summary>
        /// Set only in the constructor and cleared by Release; every forwarding method dereferences
        /// it, so after Release those methods throw NullReferenceException.
        /// </summary>
        private IHomePage processor;
        public HomePageBLL()
        {
            string driverName = "Callemex.SysLogin.dll";
            string remoteObjectName = "Callemex.SysLogin.HomePage";
            // The created object is cast directly to IHomePage; if it does not implement that
            // interface, the constructor throws InvalidCastException.
            processor = (IHomePage)Factory.CreateObject(driverName, remoteObjectName, ImportComponentType.DotNetDll, null);
        }

        public void Release()
        {
            processor = null;
        }

        public MsResult SaveQuickFolder(MsStyleSet msStyle)
        {
            MsResult result = new MsResult();
            // A null style returns a failure result with code "-999" and a missing-parameter
            // message without reaching the processor; the other forwarding methods pass null
            // straight through.
            if (null == msStyle)
            {
                result.resultNum = "-999";
                result.resultMsg = "操作失败:缺少必要参数!";
                return result;
            }
            result = processor.SaveQuickFolder(msStyle);
            return result;
        }

        public MsResult ValidateIsExitRepeatFolder(MsStyleSet msStyle)
        {
            return processor.ValidateIsExitRepeatFolder(msStyle);
        }

        public List<MsStyleSet> GetStyleList(MsQuery msquery)
        {
            return processor.GetStyleList(msquery);
        }

        public MsResult SetVisibleStatus(string ids,string state)
        {
            return processor.SetVisibleStatus(ids, state);
        }

        /// <summary>
        /// 删除文件夹
        /// </summary>
        /// <param name="ids"></param>
        public MsResult DeleteFolder(string ids)
        {
            return processor.DeleteFolder(ids);
        }

        public MsResult FolderMove(MsStyleSet msSty)
        {
            return processor.FolderMove(msSty);
        }

        /// <summary>
        /// 保存皮肤信息
        /// </summary>
        /// <param name="msSty"></param>
        /// <returns></returns>
        public MsResult SaveSkinInfo(MsStyleSet msSty)
        {
            return processor.SaveSkinInfo(msSty);
        }

        /// <summary>
        /// 获取皮肤名称
        /// </summary>
        /// <returns></returns>
        public MsResult GetSkinInfo()
        {
            return processor.GetSkinInfo();
        }

        /// <summary>
        /// 获取首页布局
        /// </summary>
        /// <param name="loginUser">操作用户</param>
        /// <returns></returns>
        public MsLayOut GetUserLayOut(LoginUser loginUser)
        {
            SysPlateInterface plate = new SysPlateInterface();
            // loginUser must not be null, because both ids are read before any lookup.
            string organId = loginUser.OrganId;
            string userId = loginUser.UserId;

            // The user's own layout takes priority; only when it is null is a layout built from
            // the organisation and user ids, and that second result is returned even if it is also
            // null.
            MsLayOut msl = plate.GetUserLayOut(userId);
            if (null == msl)
            {
                msl = plate.GetLayOutFromSys(organId, userId);
            }

            return msl;
        }

        public string GetPlateDataItems(MsPlate msPlate, string userId)
        {
            string result = "";
            try
            {
                if (null == msPlate)
                    return result;
                // A null DataSource throws here, and the catch below turns that into an empty
                // string.
                string component = msPlate.DataSource.component;
                string namespaceName = msPlate.DataSource.NameSpace;
                string className = msPlate.DataSource.className;
                string methodName = msPlate.DataSource.methodName;
                // All four names must be non-empty; otherwise nothing is invoked and the result
                // stays empty.
                if (!string.IsNullOrEmpty(component) && !string.IsNullOrEmpty(namespaceName) &&
                    !string.IsNullOrEmpty(className) && !string.IsNullOrEmpty(methodName))
                {
                    object[] objParameters = { userId };
                    // The target type name is the namespace joined to the class name, e.g.
                    // namespace "A.B" and class "C" give "A.B.C". The method is called statically
                    // with userId as its only argument.
                    Reflector rf = new Reflector(component, namespaceName + "." + className, methodName, objParameters, ImportComponentType.DotNetDll, InstanceType.STATIC, null);
                    // A non-string return value makes this cast throw, which the catch turns into
                    // an empty result.
                    result = (string)rf.InvokeMethod();
                    rf = null;
                }
                // Converts a null return into an empty string, so callers never receive null.
                result = string.IsNullOrEmpty(result) ? "" : result;
            }
            catch { }
            return result;
        }

        public List<string> UpDateLayOut(MsLayOut msl)
        {
            return processor.UpDateLayOut(msl);
        }
    }
}
