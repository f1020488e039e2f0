/*
 * Forwards dictionary class operations: each public method asks GetBllObj for a new IDictClass,
 * passes its arguments through unchanged, drops the reference and returns the result. No state is
 * kept between calls. Nothing is caught here, so exceptions from the factory or the implementation
 * reach the caller.
 */
using System.Collections.Generic;

using Callemex.Message;
using Callemex.Utils;

namespace Callemex.SysDictionary
{
    public class DictClassBLL
    {
        public List<MsDict> GetDicTypeTree()
        {
            IDictClass Ibll = GetBllObj();
            List<MsDict> lisTree = Ibll.GetDicTypeTree();
            Ibll = null;
            return lisTree;
        }

        public List<MsDictClass> GetDicTypeData(MsDictClass mdc)
        {
            IDictClass Ibll = GetBllObj();
            List<MsDictClass> lisTree = Ibll.GetDicTypeData(mdc);
            Ibll = null;
            return lisTree;
        }

        public string GetDicTypeDataSQL(MsDictClass mdc)
        {
            IDictClass Ibll = GetBllObj();
            string sSql = Ibll.GetDicTypeDataSQL(mdc);
            Ibll = null;
            return sSql;
        }

        public MsDictClass GetMdcObj(string classId)
        {
            IDictClass Ibll = GetBllObj();
            MsDictClass mdcObj = Ibll.GetMdcObj(classId);
            Ibll = null;
            return mdcObj;
        }


        public MsDictClass InsertMdc(MsDictClass mdc)
        {
            IDictClass Ibll = GetBllObj();
            MsDictClass mdcObj = Ibll.InsertMdc(mdc);
            Ibll = null;
            return mdcObj;
        }

        public MsResult DelDictClass(MsDictClass mdc)
        {
            IDictClass Ibll = GetBllObj();
            MsResult result = Ibll.DelDictClass(mdc);
            Ibll = null;
            return result;
        }

        public MsResult InsertMtc(MsTypeCode mtc)
        {
            IDictClass Ibll = GetBllObj();
            MsResult result = Ibll.InsertMtc(mtc);
            Ibll = null;
            return result;
        }

        /// <summary>
        /// Resolves the implementation on every call through Factory.CreateObject, using the
        /// assembly file name and full type name. The cast throws InvalidCastException if the
        /// created object does not implement IDictClass. The type name string decides which class
        /// serves every method above.
        /// </summary>
        private IDictClass GetBllObj()
        {
            IDictClass Ibll = (IDictClass)Factory.CreateObject(
                            "Callemex.SysDictionary.dll",
                            "Callemex.SysDictionary.DictClass",
                            ImportComponentType.DotNetDll);
            return Ibll;
        }
        /// <summary>
        /// 修改字典表里面的显示状态
        /// </summary>
        /// <param name="mdc"></param>
        /// <returns></returns>
        public MsResult ModifayMtc(MsDictClass mdc)
        {
            IDictClass Ibll = GetBllObj();
            MsResult result = Ibll.ModifayMtc(mdc);
            Ibll = null;
            return result;        
        }
    }
}
