/*
 * Loads an IPageData implementation when constructed and forwards every call to it unchanged,
 * including the caller's PageParams, which the processor may modify.
 */
using System;
using Callemex.Utils;
using System.Data;

namespace Callemex.UserControlPager
{
    public class PageDataBLL
    {
        IPageData processor;
        public PageDataBLL()
        {
            string assemblyName = "Callemex.UserControlPager.exe";
            string typeName = "Callemex.UserControlPager.PageData";
            ImportComponentType importComponentType = ImportComponentType.DotNetDll;
            object[] parameters = null;
            // The created object is cast to IPageData, so a type that does not implement it fails
            // here with InvalidCastException.
            processor = (IPageData)Factory.CreateObject(assemblyName, typeName, importComponentType, parameters);
        }
        public void Release()
        {
            // After this, every forwarding method throws NullReferenceException, as none of them
            // checks processor.
            processor = null;
        }
        public int GetTotalCount(PageParams param)
        {
            return processor.GetTotalCount(param);
        }

        public DataSet QueryDataTable(PageParams param)
        {
            return processor.QueryDataTable(param);
        }

        ////根据行数速度快
        public DataSet QueryDataTableOrder(PageParams param)
        {
            return processor.QueryDataTableOrder(param);
        }
        public int GetTotalCountCS(PageParams param)
        {
            return processor.GetTotalCountCS(param);
        }
        public DataSet QueryDataTableCS(PageParams param)
        {
            return processor.QueryDataTableCS(param);
        }
    }
}
