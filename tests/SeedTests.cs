using System.Data;
using System.Linq;
using Callemex.Asm;
using Callemex.Asm.Message;
using Callemex.Message;
using Callemex.UserControlPager;
using Callemex.Utils;
using Xunit;

namespace Callemex.Tests
{
    /// <summary>The seed's asset field metadata (DIC_B1) drives the asset list: the SQL AssetBLL builds from it runs
    /// through the pager as eam_mgt_list binds it, with the joined names the grid shows.</summary>
    public class SeedTests : ScratchDatabase
    {
        [Fact]
        public void AssetListBuiltFromTheFieldMetadataRunsThroughThePager()
        {
            AssetBLL bll = new AssetBLL();
            MsAsset a = new MsAsset { assetCode = "ZC0001", assetName = "笔记本电脑", quantity = "1", assetOriWorth = "5000",
                status = "001002", useDeptId = "1", useUserId = "2", adminDeptId = "1", assetTypeNum = "003001", measureUnit = "015001" };
            Assert.True(int.Parse(bll.SaveAsset(a, "").resultNum) > 0);

            // As eam_mgt_list.BindGridView: the status filter in $$name$$ form, read through DIC_B1_60.
            MsQuery query = new MsQuery { queryText = "$$status$$ NOT IN ('001005')" };
            PageParams page = new PageParams { TableName = bll.GetAssetListSQL(query), QueryFieldName = "*", PrimaryKey = "assetCode",
                QueryCondition = "", PageSize = 20, PageIndex = 1 };
            DataRow row = Assert.Single(new PageDataBLL().QueryDataTable(page).Tables[0].Rows.Cast<DataRow>());

            Assert.Equal("ZC0001", row["assetCode"].ToString());
            Assert.Equal("在用", row["statusName"].ToString());
            Assert.Equal("办公室", row["useDeptName"].ToString());
            Assert.Equal("李明", row["useUserName"].ToString());
            Assert.Equal("通用设备", row["assetTypeName"].ToString());
            Assert.Equal("台", row["measureUnitName"].ToString());
        }
    }
}
