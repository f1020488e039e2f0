/*
 * Wraps a plate processor that the constructor creates through Factory.CreateObject and casts to
 * IPlate, then exposes plate, layout, dictionary and style-attribute operations over it. Most
 * methods check their required inputs first and return an empty list, null, false, "0" or an error
 * pair without calling the processor. Otherwise they return whatever the processor gives back. The
 * string lists returned by layout and attribute operations are pairs: a status code first, then a
 * message. Two members never touch the processor: GetCtrlTypeDicts builds its list locally, and
 * GetMsStyleSetList reaches another assembly by reflection on every call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Callemex.Message;
using Callemex.Utils;

namespace Callemex.SysPlate
{
    /// <summary>
    /// 应用业务模块
    /// </summary>
    public class PlateBLL
    {
        /// <summary>
        /// The only state of the class. It is set once in the constructor and cleared by Release.
        /// After Release, any method that gets past its input checks and calls the processor throws
        /// NullReferenceException.
        /// </summary>
        private IPlate plateProcessor = null; //定义业务对象

        /// <summary>
        /// 构造方法
        /// </summary>
        public PlateBLL()
        {
            //获取信息  
            string strPath = "Callemex.SysPlate.dll";
            // The assembly file name and full class name are resolved at runtime by
            // Factory.CreateObject, so renaming either the assembly or the class breaks
            // construction rather than compilation. The cast to IPlate throws InvalidCastException
            // if the created object does not implement the interface.
            string strClass = "Callemex.SysPlate.Plate";
            //创建对象  
            plateProcessor = (IPlate)Factory.CreateObject(strPath, strClass, ImportComponentType.DotNetDll, null);
        }

        /// <summary>
        /// 释放接口
        /// </summary>
        public void Release()
        {
            // Only drops the reference; nothing on the processor is called here.
            plateProcessor = null;
        }

        #region 平台界面显示对象构造方法
        /// <summary>
        /// 根据查询条件获取平台UI对象实体
        /// </summary>
        /// <param name="organId">机构ID</param>
        /// <param name="whereXML">查询条件</param>
        /// <returns>集合实体 如果结果为空返回集合0实体</returns>
        public List<MsPlate> GetPlatesByWhere(string organId, string whereXML)
        {
            // No argument checks are made here; empty or null values reach the processor
            // unchanged.
            return plateProcessor.GetPlatesByWhere(organId, whereXML);
        }

        /// <summary>
        /// 批量删除平台UI对象
        /// </summary>
        /// <param name="keyIdArray">主键ID数组</param>
        /// <returns>是否成功</returns>
        public bool DeletePlate(string keyIdArray)
        {
            Boolean delResult = false;
            // Null or empty keys return false without a processor call, so a false result can mean
            // either missing input or a failed delete.
            if (String.IsNullOrEmpty(keyIdArray)) return delResult;
            delResult = plateProcessor.Delete(keyIdArray);
            return delResult;
        }

        /// <summary>
        /// 批量设置平台启用状态
        /// </summary>
        /// <param name="keyIdArray">主键ID数组</param>
        /// <param name="effect">状态 "0"停用 "1"启用</param>
        /// <returns>是否成功</returns>
        public Boolean SetEffectStatus(string keyIdArray, string effect)
        {
            // Unlike DeletePlate, neither the key list nor the status is checked before
            // forwarding.
            return plateProcessor.SetEffectStatus(keyIdArray, effect);
        }

        /// <summary>
        /// 根据平台UIID 获取平台UI对象
        /// </summary>
        /// <param name="plateId">平台UI标识ID</param>
        /// <returns>平台UI对象对象为空</returns>
        public MsPlate GetPlateObject(string plateId)
        {
            MsPlate msPlate = null;
            // Returns null for a missing id; the processor may also return null, so callers handle
            // null either way.
            if (String.IsNullOrEmpty(plateId)) return msPlate;
            msPlate = plateProcessor.GetPlateObject(plateId);
            return msPlate;
        }

        /// <summary>
        /// 保存平台UI信息
        /// </summary>
        /// <param name="msPlate">平台UI对象对象</param>
        /// <returns>"0"操作失败;否则返回平台UIID</returns>
        public string SavePlate(MsPlate msPlate)
        {
            // A null plate returns "0", the same value the processor uses for a failed save, so
            // callers need only test for "0".
            if (null == msPlate) return "0";
            return plateProcessor.Save(msPlate);
        }
        #endregion

        #region 平台字典方法

        /// <summary>
        /// 获取所有可用的平台风格字典 暨所有启用平台对象的字典
        /// </summary>
        /// <returns>平台风格字典 字典为空返回集合0实体</returns>
        public List<DictLib> GetAllSysPlateDicts()
        {
            //获取对象
            return plateProcessor.GetAllSysPlateDicts();
        }

        /// <summary>
        /// 获取登陆用户的外观陈设信息
        /// </summary>
        /// <param name="userId">登陆用户ID</param>
        /// <returns>外观陈设对象 对象为空返回 null</returns>
        public MsLayOut GetUserLayOut(string userId)
        {
            return plateProcessor.GetUserLayOut(userId);
        }

        /// <summary>
        /// 获取对应单位管理员配置的外观方案
        /// </summary>
        /// <param name="organId">单位标识ID</param>
        /// <param name="userId">当前登录人</param>
        /// <returns>单位管理员配置的外观方案对象 对象为空返回 null</returns>
        public MsLayOut GetLayOutFromSys(string organId, string userId)
        {
            return plateProcessor.GetLayOutFromSys(organId, userId);
        }

        /// <summary>
        /// 拷贝单位管理员配置外观方案 到登录人
        /// </summary>
        /// <param name="organId">单位标识ID</param>
        /// <param name="loginUser">当前登录用户</param>
        /// <returns>拷贝到登录人的外观方案对象 对象为空返回 null</returns>
        public MsLayOut CopySysLayOutToUser(string organId, LoginUser loginUser)
        {
            // This overload takes an organ id and returns the copied layout; the overload further
            // down takes an existing layout and returns only a bool.
            return plateProcessor.CopySysLayOutToUser(organId, loginUser);
        }

        #endregion

        #region 系统外观方案管理
        /// <summary>
        /// 获取当前用户所属单位管理员的外观方案
        /// </summary>
        /// <param name="organId">当前登录人所属单位标识ID</param>
        /// <returns>系统外观方案集合 集合为空返回 null 集合查询不到数据返回 Count = 0 带有表头Row数为 1(可根据Row数进行判断)</returns>
        public DataSet GetSysLayOutList(string organId)
        {
            // No argument checks are made here; how the DataSet is built and what an empty result
            // looks like are left to the processor.
            return plateProcessor.GetSysLayOutList(organId);
        }

        /// <summary>
        /// 判断某个机构的默认布局方案是否存在
        /// </summary>
        /// <param name="organId">机构Id</param>
        /// <returns>true存在，false不存在</returns>
        public Boolean IsExistDefLayOut(string organId)
        {
            return plateProcessor.IsExistDefLayOut(organId);
        }
        /// <summary>
        /// 设置默认布局 1000-用户异常 1001-管理员异常
        /// </summary>
        /// <param name="layoutRecId">方案ID</param>
        /// <returns>List集合</returns>
        public List<string> SetDefLayOut(string layoutRecId)
        {
            // Uses the same two-item convention as the other layout operations: a status code,
            // then a message.
            List<string> setResult = new List<string>();
            if (String.IsNullOrEmpty(layoutRecId))
            {
                // "-999" marks a failed argument check made here, not in the processor.
                setResult.Add("-999");
                setResult.Add("操作失败:缺少必要参数!");
                return setResult;
            }
            // The list created above is discarded and replaced by the processor's list.
            setResult = plateProcessor.SetDefLayOut(layoutRecId);
            return setResult;
        }
        /// <summary>
        /// 获取指定机构的系统默认布局方案
        /// </summary>
        /// <param name="organId">单位Id</param>
        /// <param name="userId">当前用户ID</param>
        /// <returns>布局方案实体</returns>
        public MsLayOut GetSysLayOutObject(string organId, string userId)
        {
            return plateProcessor.GetSysLayOutObject(organId, userId);
        }

        /// <summary>
        /// 根据布局方案Id 获取布局方案实体
        /// </summary>
        /// <param name="layoutRecId">布局方案Id</param>
        /// <returns>布局方案对象</returns>
        public MsLayOut GetSysLayOutObjById(string layoutRecId)
        {
            MsLayOut msLayOut = null;
            // Empty id gives null without a processor call.
            if (String.IsNullOrEmpty(layoutRecId)) return msLayOut;
            msLayOut = plateProcessor.GetSysLayOutObjById(layoutRecId);
            return msLayOut;
        }

        /// <summary>
        /// 根据登录用户Id获取布局方案
        /// </summary>
        /// <param name="userId">登录用户Id</param>
        /// <returns>用户布局方案</returns>
        public MsLayOut GetUserLayOutObject(string userId)
        {
            MsLayOut msLayOut = null;
            // Empty user id gives null without a processor call.
            if (String.IsNullOrEmpty(userId)) return msLayOut;
            msLayOut = plateProcessor.GetUserLayOutObject(userId);
            return msLayOut;
        }

        /// <summary>
        /// 拷贝指定管理员的布局方案到指定用户
        /// </summary>
        /// <param name="msLayOut">老的布局对象</param>
        /// <param name="loginUser">当前登录人</param>
        /// <returns>拷贝成功或失败</returns>
        public Boolean CopySysLayOutToUser(MsLayOut msLayOut, LoginUser loginUser)
        {
            // Only the layout is checked; a null loginUser is passed through to the processor.
            if (null == msLayOut) return false;
            return plateProcessor.CopySysLayOutToUser(msLayOut, loginUser);
        }

        /// <summary>
        ///  获取整个机构下的所有可选的平台字典信息
        /// </summary>
        /// <param name="organId">机构Id</param>
        /// <returns>平台字典List集合</returns>
        public List<DictLib> GetAllPlateDicts(string organId)
        {
            List<DictLib> dictList = new List<DictLib>();
            // Returns an empty list rather than null, so callers can iterate the result without a
            // null check.
            if (String.IsNullOrEmpty(organId)) return dictList;
            dictList = plateProcessor.GetAllPlateDicts(organId);
            return dictList;
        }

        /// <summary>
        /// 获取供系统管理员选择的可用的 可选平台字典信息
        /// </summary>
        /// <param name="layoutRecId">布局方案ID</param>
        /// <param name="organId">机构ID</param>
        /// <returns>List集合实体</returns>
        public List<DictLib> GetSysUnSelPlateDicts(string layoutRecId, string organId)
        {
            List<DictLib> dictList = new List<DictLib>();
            // Both ids are required; if either is missing, an empty list comes back.
            if (String.IsNullOrEmpty(layoutRecId) || String.IsNullOrEmpty(organId)) return dictList;
            dictList = plateProcessor.GetSysUnSelPlateDicts(layoutRecId, organId);
            return dictList;
        }

        /// <summary>
        /// 获取未选择的平台字典信息
        /// </summary>
        /// <param name="msLayOut">系统布局方案对象</param>
        /// <returns>可选平台字典 字典项为空返回 Count = 0 实体对象</returns>
        public List<DictLib> GetUnSelPlateDict(MsLayOut msLayOut)
        {
            // A null layout yields a new empty list, matching the documented Count = 0 result.
            if (null == msLayOut) return new List<DictLib>();
            return plateProcessor.GetUnSelPlateDict(msLayOut);
        }

        /// <summary>
        /// 获取已选择的平台字典信息
        /// </summary>
        /// <param name="msLayOut">系统布局方案对象</param>
        /// <param name="cellIndex">平台单元格索引 如果不指定单元格索引 则 传null </param>
        /// <returns>已选平台字典 字典项为空返回 Count = 0 实体对象</returns>
        public List<DictLib> GetSelPlateDict(MsLayOut msLayOut, String cellIndex)
        {
            // cellIndex is not checked; a null value is forwarded to the processor.
            if (null == msLayOut) return new List<DictLib>();
            return plateProcessor.GetSelPlateDict(msLayOut, cellIndex);
        }

        /// <summary>
        ///  获取完整的 未选择的平台字典信息
        /// </summary>
        /// <param name="msLayOut">与登陆人相关的外观陈设对象(存放的FrontMainPageSet参数为登录人所属单位标识)</param>
        /// <param name="logninUser">当前登录人 用于进行权限过滤</param>
        /// <returns>平台字典集合 字典项为空返回 Count = 0 的实体集合</returns>
        public List<DictLib> GetUserUnSelPlateDicts(MsLayOut msLayOut, LoginUser logninUser)
        {
            List<DictLib> dictList = new List<DictLib>();
            // Only the layout is checked; logninUser goes to the processor as given.
            if (null == msLayOut) return dictList;
            dictList = plateProcessor.GetUserUnSelPlateDicts(msLayOut, logninUser);
            return dictList;
        }


        /// <summary>
        /// 保存布局方案 1000-保存布局方案异常 1001-保存布局中的属性异常 1002-方案单元格异常 1003-单元格中的平台异常
        /// </summary>
        /// <param name="msLayOut">布局方案实体</param>
        /// <returns>保存是否成功(第一项为操作标识，如果为1则是成功 否则失败，后一项为错误信息)</returns>
        public List<String> SaveLayOut(MsLayOut msLayOut)
        {
            List<String> saveResult = new List<String>();
            if (null == msLayOut)
            {
                // "-999" cannot collide with the success flag "1" described in the summary, so
                // callers comparing the first item with "1" treat it as a failure.
                saveResult.Add("-999");
                saveResult.Add("操作失败:缺少必要参数!");
                return saveResult;
            }
            saveResult = plateProcessor.SaveLayOut(msLayOut);
            return saveResult;

        }
        /// <summary>
        /// 根据布局方案编码删除布局方案 （同时删除布局方案关联的数据集合)
        /// </summary>
        /// <param name="layoutRecId">布局方案ID</param>
        /// <returns>操作是否成功信息</returns>
        public List<string> DeleteSysLayOut(string layoutRecId)
        {
            List<String> delResult = new List<String>();
            // An empty id produces the "-999" pair. Otherwise the processor's result replaces the
            // list, as in SaveLayOut.
            if (String.IsNullOrEmpty(layoutRecId))
            {
                delResult.Add("-999");
                delResult.Add("操作失败:缺少必要参数!");
                return delResult;
            }
            delResult = plateProcessor.DeleteSysLayOut(layoutRecId);
            return delResult;
        }
        /// <summary>
        /// 删除指定属性
        /// </summary>
        /// <param name="attributeId">属性ID</param>
        /// <returns>操作是否成功信息</returns>
        public List<string> DeleteAttribute(string attributeId)
        {
            // Unlike DeleteSysLayOut, an empty attributeId is forwarded without a local check.
            return plateProcessor.DeleteAttribute(attributeId);
        }

        #endregion

        #region 样式属性

        /// <summary>
        /// 获取样式属性集合
        /// </summary>
        /// <returns>样式属性记录集</returns>
        public DataSet GetStyleAttributes()
        {
            // No input and no local handling; the DataSet comes straight from the processor.
            return plateProcessor.GetStyleAttributes();
        }

        /// <summary>
        /// 设置指定属性显示状态
        /// </summary>
        /// <param name="attrId">属性ID</param>
        /// <param name="curShowStatus">当前显示状态</param>
        /// <returns>设置属性显示状态是否</returns>
        public List<string> SetAttrShowStatus(string attrId, string curShowStatus)
        {
            List<String> setResult = new List<String>();
            // Both the id and the current status are required; the message here differs in wording
            // from the layout operations.
            if (String.IsNullOrEmpty(attrId) || String.IsNullOrEmpty(curShowStatus))
            {
                setResult.Add("-999");
                setResult.Add("缺少必要参数!");
                return setResult;
            }
            setResult = plateProcessor.SetAttrShowStatus(attrId, curShowStatus);
            return setResult;
        }

        /// <summary>
        /// 获取指定属性实体 如果没有则返回null
        /// </summary>
        /// <param name="attrId">属性ID</param>
        /// <returns>属性实体</returns>
        public MsStyleAttr GetAttrObject(string attrId)
        {
            MsStyleAttr msAttr = null;
            if (String.IsNullOrEmpty(attrId)) return msAttr;
            // Either a missing id or the processor can produce the documented null.
            msAttr = plateProcessor.GetAttrObject(attrId);
            return msAttr;
        }

        /// <summary>
        /// 获取支持的样式属性控件类型集合
        /// </summary>
        /// <returns>样式属性控件类型结合</returns>
        public List<DictLib> GetCtrlTypeDicts()
        {
            // Built locally with a new list on every call, so it works even after Release. Callers
            // may also modify the returned list without affecting later calls. Each entry pairs a
            // display label with a code string from "1" to "6".
            List<DictLib> dictsList = new List<Message.DictLib>() 
            {
                 new Message.DictLib("文本录入","1"),
                 new Message.DictLib("整数录入","2"),
                 new Message.DictLib("浮点数录入","3"),
                 new Message.DictLib("单项选择","4"),
                 new Message.DictLib("复选","5"),
                 new Message.DictLib("弹出页面单选","6")
            };
            return dictsList;
        }

        /// <summary>
        /// 构建一个属性编码
        /// </summary>
        /// <returns>属性编码</returns>
        public string BuildAttrTypeCode()
        {
            // No input; the code comes straight from the processor.
            return plateProcessor.BuildAttrTypeCode();
        }

        /// <summary>
        /// 保存属性信息
        /// </summary>
        /// <param name="msAttr">属性实体</param>
        /// <returns>保存属性是否成功及错误信息</returns>
        public List<String> SaveAttribute(MsStyleAttr msAttr)
        {
            List<String> saveResult = new List<String>();
            if (null == msAttr)
            {
                // Same "-999" pair as SaveLayOut, but with a different message text.
                saveResult.Add("-999");
                saveResult.Add("操作异常:缺少参数!");
                return saveResult;
            }
            saveResult = plateProcessor.SaveAttribute(msAttr);
            return saveResult;
        }

        /// <summary>
        /// 根据条件获取样式列表（样式即个人快捷菜单 PSN_A1，由首页模块 Callemex.SysLogin.dll 的 HomePage 读取）
        /// </summary>
        public List<MsStyleSet> GetMsStyleSetList(MsQuery msquery)
        {
            // Creates a HomePage object from a second assembly on every call, then invokes its
            // public GetStyleList method by name. If that method is renamed, GetMethod returns
            // null and the call throws NullReferenceException. If it is overloaded, GetMethod
            // throws AmbiguousMatchException. Exceptions raised inside GetStyleList arrive wrapped
            // in TargetInvocationException. The cast fails if the return type is not
            // List<MsStyleSet>.
            object homePage = Factory.CreateObject("Callemex.SysLogin.dll", "Callemex.SysLogin.HomePage");
            return (List<MsStyleSet>)homePage.GetType().GetMethod("GetStyleList").Invoke(homePage, new object[] { msquery });
        }

        /// <summary>
        /// 获取样式列表
        /// </summary>
        public List<MsStyleSet> GetMsStyleSetList()
        {
            // An empty MsQuery is passed, so any filtering or defaults for a query with no
            // conditions are decided inside GetStyleList.
            return GetMsStyleSetList(new MsQuery());
        }

        #endregion
    }
}
