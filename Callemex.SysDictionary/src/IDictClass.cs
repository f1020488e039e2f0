/*
 * Contract that DictClassASE implements and DictClassBLL calls through a factory-created instance;
 * callers see only these eight members, so a new operation must be added here and in each
 * implementation.
 */
using System.Collections.Generic;
using Callemex.Message;

namespace Callemex.SysDictionary
{
    public interface IDictClass
    {
        List<MsDict> GetDicTypeTree();

        List<MsDictClass> GetDicTypeData(MsDictClass mdc);

        string GetDicTypeDataSQL(MsDictClass mdc);

        MsDictClass GetMdcObj(string classId);

        MsDictClass InsertMdc(MsDictClass mdc);

        MsResult DelDictClass(MsDictClass mdc);

        MsResult InsertMtc(MsTypeCode mtc);
        /// <summary>
        /// 修改字典表里面的显示状态
        /// </summary>
        /// <param name="mdc"></param>
        /// <returns></returns>
        MsResult ModifayMtc(MsDictClass mdc);
    }
}
