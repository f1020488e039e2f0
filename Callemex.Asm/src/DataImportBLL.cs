/*
 * Imports reference-data sheets into the database and clears the tables they fill, working through
 * an IDataImport implementation created once per instance. Each InsertFor method first records an
 * import lot with AddImportLot, passing a fixed type code, and only when the returned lot id is
 * positive hands the sheet to the matching IDataImport insert with that id; the lot must exist
 * first because the insert is tagged with its id. Failures come back as an MsResult with inum -1
 * and resultNum "-1" instead of exceptions. The DeleteFor methods empty fixed tables through
 * DeleteTable, and the lot methods pass listing and deletion straight through.
 */
using System;
using System.Collections.Generic;
using Callemex.Utils;
using Callemex.Message;
using Callemex.Asm.Message;

namespace Callemex.Asm
{
    public class DataImportBLL
    {
        /// <summary>
        /// Set only in the constructor and used by every method; if the loaded type does not
        /// implement IDataImport it is null, which the InsertFor methods turn into an error result
        /// but the DeleteFor and lot methods let surface as a NullReferenceException.
        /// </summary>
        private IDataImport assetProcessor;

        /// <summary>
        /// Loads Callemex.Asm.DataImport from Callemex.Asm.dll through Factory.CreateObject, so the
        /// implementation is picked at run time.
        /// </summary>
        public DataImportBLL()
        {
            string assemblyPath = "Callemex.Asm.dll";
            string typeName = "Callemex.Asm.DataImport";

            this.assetProcessor = Factory.CreateObject(assemblyPath, typeName) as IDataImport;
        }

        /// <summary>
        /// path, fileName and desc go to AddImportLot to register the lot under code "025001";
        /// path, sheetName and fileType then go to the insert together with the new lot id.
        /// </summary>
        public MsResult InsertForDepartment(string path, string sheetName, string fileName, string desc, string fileType )
        {
            MsResult result = new MsResult();

            try
            {
                int lotId = assetProcessor.AddImportLot(path, fileName, "025001", desc);

                // A lot id of zero or less means the lot was not recorded, so no rows are
                // imported.
                if (lotId > 0)
                {
                    // The processor's MsResult replaces the one created above, so its codes and
                    // message are what the caller sees.
                    result = assetProcessor.InsertForDepartment(path, sheetName, lotId, fileType);
                }
                else
                {
                    // Both inum and resultNum are set to -1 so callers checking either field see
                    // the failure.
                    result.inum = -1;
                    result.resultNum = "-1";
                    result.resultMsg = "插入bas_a1表失败！";
                }
            }
            catch (Exception exp)
            {
                result.inum = -1;
                result.resultNum = "-1";
                result.resultMsg = exp.Message;
            }

            return result;
        }

        /// <summary>
        /// Same steps as InsertForDepartment with lot code "025002", handing the sheet to
        /// InsertForPosition.
        /// </summary>
        public MsResult InsertForPosition(string path, string sheetName, string fileName, string desc, string fileType)
        {
            MsResult result = new MsResult();

            try
            {
                int lotId = assetProcessor.AddImportLot(path, fileName, "025002", desc);

                if (lotId > 0)
                {
                    result = assetProcessor.InsertForPosition(path, sheetName, lotId,fileType);
                }
                else
                {
                    result.inum = -1;
                    result.resultNum = "-1";
                    result.resultMsg = "插入bas_a1表失败！";
                }
            }
            catch (Exception exp)
            {
                result.inum = -1;
                result.resultNum = "-1";
                result.resultMsg = exp.Message;
            }

            return result;
        }

        /// <summary>
        /// Same steps with lot code "025003", handing the sheet to InsertForUser.
        /// </summary>
        public MsResult InsertForUser(string path, string sheetName, string fileName, string desc ,string fileType)
        {
            MsResult result = new MsResult();

            try
            {
                int lotId = assetProcessor.AddImportLot(path, fileName, "025003", desc);

                if (lotId > 0)
                {
                    result = assetProcessor.InsertForUser(path, sheetName, lotId,fileType);
                }
                else
                {
                    result.inum = -1;
                    result.resultNum = "-1";
                    result.resultMsg = "插入bas_a1表失败！";
                }
            }
            catch (Exception exp)
            {
                result.inum = -1;
                result.resultNum = "-1";
                result.resultMsg = exp.Message;
            }

            return result;
        }

        /// <summary>
        /// Same steps with lot code "025004", handing the sheet to InsertForSavePlace.
        /// </summary>
        public MsResult InsertForSavePlace(string path, string sheetName, string fileName, string desc ,string fileType)
        {
            MsResult result = new MsResult();

            try
            {
                int lotId = assetProcessor.AddImportLot(path, fileName, "025004", desc);

                if (lotId > 0)
                {
                    result = assetProcessor.InsertForSavePlace(path, sheetName, lotId,fileType);
                }
                else
                {
                    result.inum = -1;
                    result.resultNum = "-1";
                    result.resultMsg = "插入bas_a1表失败！";
                }
            }
            catch (Exception exp)
            {
                result.inum = -1;
                result.resultNum = "-1";
                result.resultMsg = exp.Message;
            }

            return result;
        }

        /// <summary>
        /// Same steps with lot code "025005", handing the sheet to InsertForAssetClass, with its
        /// own failure message.
        /// </summary>
        public MsResult InsertForAssetClass(string path, string sheetName, string fileName, string desc ,string fileType)
        {
            MsResult result = new MsResult();

            try
            {
                int lotId = assetProcessor.AddImportLot(path, fileName, "025005", desc);

                if (lotId > 0)
                {
                    result = assetProcessor.InsertForAssetClass(path, sheetName, lotId,fileType);
                }
                else
                {
                    result.inum = -1;
                    result.resultNum = "-1";
                    result.resultMsg = "插入bas_b1表失败！";
                }
            }
            catch (Exception exp)
            {
                result.inum = -1;
                result.resultNum = "-1";
                result.resultMsg = exp.Message;
            }

            return result;
        }
        /// <summary>
        /// Same steps with lot code "025007", handing the sheet to InsertForAssetCategory.
        /// </summary>
        public MsResult InsertForAssetCategory(string path, string sheetName, string fileName, string desc, string fileType)
        {
            MsResult result = new MsResult();

            try
            {
                int lotId = assetProcessor.AddImportLot(path, fileName, "025007", desc);

                if (lotId > 0)
                {
                    result = assetProcessor.InsertForAssetCategory(path, sheetName, lotId, fileType);
                }
                else
                {
                    result.inum = -1;
                    result.resultNum = "-1";
                    result.resultMsg = "插入bas_a1表失败！";
                }
            }
            catch (Exception exp)
            {
                result.inum = -1;
                result.resultNum = "-1";
                result.resultMsg = exp.Message;
            }

            return result;
        }
        /// <summary>
        /// Same steps with lot code "025006", handing the sheet to InsertForSupply.
        /// </summary>
        public MsResult InsertForSupply(string path, string sheetName, string fileName, string desc, string fileType)
        {
            MsResult result = new MsResult();

            try
            {
                int lotId = assetProcessor.AddImportLot(path, fileName, "025006", desc);

                if (lotId > 0)
                {
                    result = assetProcessor.InsertForSupply(path, sheetName, lotId,fileType);
                }
                else
                {
                    result.inum = -1;
                    result.resultNum = "-1";
                    result.resultMsg = "插入bas_a1表失败！";
                }
            }
            catch (Exception exp)
            {
                result.inum = -1;
                result.resultNum = "-1";
                result.resultMsg = exp.Message;
            }

            return result;
        }
        /// <summary>
        /// Same steps with lot code "025008", handing the sheet to InsertForArea.
        /// </summary>
        public MsResult InsertForArea(string path, string sheetName, string fileName, string desc, string fileType)
        {
            MsResult result = new MsResult();

            try
            {
                int lotId = assetProcessor.AddImportLot(path, fileName, "025008", desc);

                if (lotId > 0)
                {
                    result = assetProcessor.InsertForArea(path, sheetName, lotId, fileType);
                }
                else
                {
                    result.inum = -1;
                    result.resultNum = "-1";
                    result.resultMsg = "插入bas_a1表失败！";
                }
            }
            catch (Exception exp)
            {
                result.inum = -1;
                result.resultNum = "-1";
                result.resultMsg = exp.Message;
            }

            return result;
        }

        /// <summary>
        /// Same steps with lot code "025007", the code InsertForAssetCategory also passes, handing
        /// the sheet to InsertForFinanceDeptment.
        /// </summary>
        public MsResult InsertForFinaceDeptment(string path, string sheetName, string fileName, string desc, string fileType)
        {
            MsResult result = new MsResult();

            try
            {
                int lotId = assetProcessor.AddImportLot(path, fileName, "025007", desc);

                if (lotId > 0)
                {
                    result = assetProcessor.InsertForFinanceDeptment(path, sheetName, lotId, fileType);
                }
                else
                {
                    result.inum = -1;
                    result.resultNum = "-1";
                    result.resultMsg = "插入bas_a1表失败！";
                }
            }
            catch (Exception exp)
            {
                result.inum = -1;
                result.resultNum = "-1";
                result.resultMsg = exp.Message;
            }

            return result;
        }


        /// <summary>
        /// Empties SYS_A2 and then SYS_R5; the result is always true, so a failing DeleteTable
        /// shows up only as an exception thrown from it.
        /// </summary>
        public bool DeleteForDepartment()
        {
            assetProcessor.DeleteTable("SYS_A2");
            assetProcessor.DeleteTable("SYS_R5");


            return true;
        }

        /// <summary>
        /// Empties DIC_A5 and always reports true.
        /// </summary>
        public bool DeleteForSavePlace()
        {
            assetProcessor.DeleteTable("DIC_A5");

            return true;
        }

        /// <summary>
        /// Empties DIC_A4 and always reports true.
        /// </summary>
        public bool DeleteForAssetClass()
        {
            assetProcessor.DeleteTable("DIC_A4");

            return true;
        }
        /// <summary>
        /// Empties DIC_h1 and always reports true.
        /// </summary>
        public bool DeleteForAssetCategory()
        {
            assetProcessor.DeleteTable("DIC_h1");

            return true;
        }

        /// <summary>
        /// Empties SYS_A3 and then SYS_R6, always reporting true.
        /// </summary>
        public bool DeleteForPosition()
        {
            assetProcessor.DeleteTable("SYS_A3");
            assetProcessor.DeleteTable("SYS_R6");

            return true;
        }

        /// <summary>
        /// Empties SYS_A1, SYS_R3, SYS_R1 and SYS_R2 in that order; if one call throws, the tables
        /// after it are left untouched.
        /// </summary>
        public bool DeleteForUser()
        {
            assetProcessor.DeleteTable("SYS_A1");
            assetProcessor.DeleteTable("SYS_R3");
            assetProcessor.DeleteTable("SYS_R1");
            assetProcessor.DeleteTable("SYS_R2");

            return true;
        }

        /// <summary>
        /// Empties PVD_A1 and always reports true.
        /// </summary>
        public bool DeleteForSupply()
        {
            assetProcessor.DeleteTable("PVD_A1");

            return true;
        }

        /// <summary>
        /// Returns the lot list exactly as IDataImport.GetAllImportLot builds it.
        /// </summary>
        public List<MsImportLot> GetAllImportLot()
        {
            return assetProcessor.GetAllImportLot();
        }

        /// <summary>
        /// Passes the lot id string through unchanged; the MsResult from IDataImport reports the
        /// outcome.
        /// </summary>
        public MsResult DeleteLot(string lotId)
        {
            return assetProcessor.DeleteLot(lotId);
        }
        /// <summary>
        /// Returns the string IDataImport.GetAllImportLotSQL produces, unchanged.
        /// </summary>
        public string GetAllImportLotSQL()
        {
            return assetProcessor.GetAllImportLotSQL();
        }

    }
}
