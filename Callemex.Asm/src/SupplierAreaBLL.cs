/*
 * Business layer over an area tree, using an ISupplierArea processor loaded at run time from
 * Callemex.Asm.dll. Most methods check their key first and return an empty value without calling
 * the processor: an empty list, an empty string, null, or an MsResult with resultNum "-999".
 * GetStairSupplierArea, GetAllAstArea and the three table or sub-area reads delegate without a
 * check. After Release, any call that reaches the processor throws NullReferenceException.
 */
#region Using Namespace
using System;
using System.Data;
using System.Collections.Generic;

using Callemex.Utils;
using Callemex.Asm.Message;
using Callemex.Message;
#endregion
namespace Callemex.Asm
{
    public class SupplierAreaBLL : Callemex.Utils.BaseBLL
    {
        /// <summary>
        /// Set only by the constructor and cleared only by Release.
        /// </summary>
        private ISupplierArea astSupplierProcessor;
        public SupplierAreaBLL()
            : base()
        {
            // The cast runs at construction, so an object of the wrong type fails here with
            // InvalidCastException.
            astSupplierProcessor = (ISupplierArea)Callemex.Utils.Factory.CreateObject(
                "Callemex.Asm.dll", "Callemex.Asm.SupplierArea",
                Callemex.Utils.ImportComponentType.DotNetDll, null);
        }
        public void Release()
        {
            astSupplierProcessor = null;
        }
        public string GetStairSupplierArea()
        {
            return astSupplierProcessor.GetStairSupplierArea();
        }

        public List<MsAreaInfo> GetSubAstSupplierList(string upAstSupplierId, string findName)
        {
            List<MsAreaInfo> areaList = new List<MsAreaInfo>();
            // A null or empty parent id returns a new empty list, never null, without calling the
            // processor. findName is passed through unchecked.
            if (String.IsNullOrEmpty(upAstSupplierId)) return areaList;
            areaList = astSupplierProcessor.GetSubAstSupplierList(upAstSupplierId, findName);
            return areaList;
        }
        public MsResult DeleteAstSupplier(string astAreaId)
        {
            Callemex.Message.MsResult msResult = new Callemex.Message.MsResult();
            if (String.IsNullOrEmpty(astAreaId))
            {
                // The failure code "-999" and its missing-parameter message are repeated in
                // SaveAstArea and DeleteAstType, so callers can test one code for all three
                // methods.
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败:缺少必要参数!";
                return msResult;
            }
            msResult = astSupplierProcessor.DeleteAstSupplier(astAreaId);
            return msResult;
        }

        public string GetNodeLevelStruct(string nodeId)
        {
            string retStr = String.Empty;
            // An empty id returns String.Empty, while GetAstAreaObject returns null for the same
            // case.
            if (String.IsNullOrEmpty(nodeId)) return retStr;

            retStr = astSupplierProcessor.GetNodeLevelStruct(nodeId);
            return retStr;
        }

        public Callemex.Asm.Message.MsAreaInfo GetAstAreaObject(string astAreaId)
        {
            Callemex.Asm.Message.MsAreaInfo area = null;
            if (String.IsNullOrEmpty(astAreaId)) return area;
            area = astSupplierProcessor.GetAstAreaObject(astAreaId);
            return area;
        }
        public List<DictLib> GetAllAstArea(string filterAstTypeId, Boolean bAllowHeader,
            string headerText, string headerValue)
        {
            // The header is inserted at index 0 after the processor returns, so [A, B] becomes
            // [header, A, B]. With bAllowHeader false, the processor's list is returned as is.
            List<DictLib> retDictList = astSupplierProcessor.GetAllAstArea(filterAstTypeId);
            if (bAllowHeader)
            {
                DictLib emptyDict = new DictLib(headerText, headerValue);
                retDictList.Insert(0, emptyDict);
            }
            return retDictList;
        }
        public MsResult SaveAstArea(Callemex.Asm.Message.MsAreaInfo msAstType)
        {
            Callemex.Message.MsResult msResult = new Callemex.Message.MsResult();
            // Only a null object is rejected here; none of its fields are checked.
            if (null == msAstType)
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败:缺少必要参数!";
                return msResult;
            }
            msResult = astSupplierProcessor.SaveAstArea(msAstType);
            return msResult;
        }
        public MsResult DeleteAstType(string astTypeId)
        {
            Callemex.Message.MsResult msResult = new Callemex.Message.MsResult();
            if (String.IsNullOrEmpty(astTypeId))
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败:缺少必要参数!";
                return msResult;
            }
            // Forwards to the processor's DeleteArea, which is a different processor method from
            // the one DeleteAstSupplier calls.
            msResult = astSupplierProcessor.DeleteArea(astTypeId);
            return msResult;
        }
        public DataSet GetAreaTable(string AreaName)
        {
            // These three reads forward their arguments without checking them.
            return astSupplierProcessor.GetAreaTable( AreaName);
        }
        public DataSet GetSubAllAreaById(string categoryId, string queryText)
        {
            return astSupplierProcessor.GetSubAllAreaById(categoryId, queryText);
        }
        public string GetSubAreaById(string categoryId, string queryText)
        {
            return astSupplierProcessor.GetSubAreaById(categoryId, queryText);
        }
    }
}
