using System.Collections.Generic;
using Callemex.Utils;
using Callemex.Message;
using Callemex.CustomField;

namespace Callemex.Interface
{
    /// <summary>
    /// Description: 用户自定义列的存取精简后的类，方便调用
    /// </summary>
    public class CustomFieldInterface
    {
        /// <summary>
        /// One back-end processor per wrapper instance; every method below only forwards to it.
        /// </summary>
        CustomFieldBLL processor = new CustomFieldBLL();
        
        /// <summary>
        /// 根据类别返回字段类型的显示样式
        /// </summary>
        /// <param name="msQuery">查询条件实体对象</param>
        /// <returns>自定义列样式实体列表</returns>
        public string ShowFieldByTpyeCode(MsCustomField msQuery)
        {
            return processor.ShowFieldByTpyeCode(msQuery);
        }

        /// <summary>
        /// 根据类别显示显示自定义列(加上显示或编辑类型)
        /// </summary>
        /// <param name="msQuery">查询条件实体对象</param>
        /// <param name="isView">true:查看页面显示,false:编辑页面显示</param>
        /// <returns></returns>
        public string ShowFieldByTpyeCode(MsCustomField msQuery, bool isView)
        {
            return processor.ShowFieldByTpyeCode(msQuery, isView);
        }

        /// <summary>
        /// 保存字段值
        /// </summary>
        /// <param name="msFieldValueList">字段值</param>
        /// <returns>返回保存是否成功记录</returns>
        public MsResult SaveFieldValueInfo(List<MsFieldValue> msFieldValueList)
        {
            return processor.SaveFieldValueInfo(msFieldValueList);
        }


        /// <summary>
        /// 显示表中某条自定义字段内容的详细信息 
        /// </summary>
        /// <param name="msQuery">查询条件实体对象</param>
        /// <returns name="detailInfoXmlStr">详细自定义列信息xml字符串</returns>
        public string ShowFieldValueDetail(MsFieldValue msQuery)
        {
            return processor.ShowFieldValueDetail(msQuery);
        }



        /// <summary>
        /// 根据业务id获得一个业务记录对应的所有自定义字段
        /// </summary>
        /// <param name="msQuery">实体对象（在实体对象中传入需要查询的业务id）</param>
        /// <returns>返回实体列表</returns>
        public List<MsCustomField> GetFieldValueByBusId(MsFieldValue msQuery)
        {
            return processor.GetFieldValueByBusId(msQuery);
        }

        /// <summary>
        /// 通过业务id删除字段的值
        /// </summary>
        /// <param name="msQuery">查询条件实体对象</param>
        /// <returns name="MsResult">操作结果</returns>
        public MsResult DeleteFieldValue(MsFieldValue msQuery)
        {
            return processor.DeleteFieldValue(msQuery);
        }
    }
}
