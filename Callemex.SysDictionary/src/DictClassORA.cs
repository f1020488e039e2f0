/*
 * Implements the IDictClass dictionary-class operations without any database work. Every member
 * returns null, whether it is a tree or list query, SQL text, an insert, a delete or a visibility
 * toggle.
 */
using System;
using System.Collections.Generic;
using Callemex.Message;
using Callemex.Utils;
using Callemex.Interface;

namespace Callemex.SysDictionary
{
    /// <summary>
    /// A null from any method here carries no error code or message, unlike the MsResult values
    /// that DictClassSQL returns.
    /// </summary>
    public class DictClassORA : IDictClass
    {
        public List<MsDict> GetDicTypeTree()
        {
            return null;
        }

        public List<MsDictClass> GetDicTypeData(MsDictClass mdc)
        {
            return null;
        }
        public string GetDicTypeDataSQL(MsDictClass mdc)
        {
            return null;
        }
        public MsDictClass GetMdcObj(String classId)
        {
            return null;
        }

        //增加字典类
        public MsDictClass InsertMdc(MsDictClass mdc)
        {
            return null;
        }
        //删除字典类
        public MsResult DelDictClass(MsDictClass mdc)
        {
            return null;
        }

        //插入检验字典分类

        public MsResult InsertMtc(MsTypeCode mtc)
        {
            return null;
        }

        //检验字典分类 隐藏检验字典分类 或 显示检验字典分类
        public MsResult ModifayMtc(MsDictClass mdc)
        {
            return null;
        }

    }
}
