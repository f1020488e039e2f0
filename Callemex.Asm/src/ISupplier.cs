/*
 * Declares the supplier operations: reading all suppliers and supplier types as DataSet, adding,
 * deleting and loading a single supplier, checking for assets linked to a supplier, and reading
 * address lists. Most lookups take an MsSupplier as the query object, while GetSupplierObject and
 * GetSupplierObjectlist take a supplier id string.
 */
using System.Collections.Generic;
using System.Data;
using Callemex.Message;
using Callemex.Asm.Message;

namespace Callemex.Asm
{
    /// <summary>
    /// 供应商档案管理的所有的业务逻辑操作
    /// </summary>
    public interface ISupplier
    {
        #region ISupplier 成员

        DataSet GetAllSupplierDAL();

        #endregion

        #region ISupplier 成员

       System.Data.DataSet  GetConditionSupplierDAL(MsSupplier ms);

        #endregion
        #region ISupplier 成员

        DataSet GetdsSupplierTypeDAL();

        #endregion

        #region ISupplier 成员

         MsResult AddNewSupplier(MsSupplier ms);

        #endregion

        #region ISupplier 成员

         MsSupplier GetSupplierMessageDAL(MsSupplier ms);

        #endregion

        #region ISupplier 成员

        MsResult DeleteSupplierDAL(MsSupplier ms);

        #endregion

        #region ISupplier 成员

        DataSet GetCSupplierDAL(MsSupplier ms);

        #endregion

        #region ISupplier 成员

        MsSupplier GetSupplierObject(string supplierId);

        #endregion

        #region ISupplier 成员

        MsResult ValidateIsHasAssetInThisSupplier(MsSupplier ms);

        #endregion

        #region ISupplier 成员

        List<MsAddress> GetSupplierObjectlist(string supplierId);

        /// <summary>
        /// Overload of GetCSupplierDAL that takes an MsAddress instead of an MsSupplier.
        /// </summary>
        DataSet GetCSupplierDAL(MsAddress ms);
        #endregion
    }
}
