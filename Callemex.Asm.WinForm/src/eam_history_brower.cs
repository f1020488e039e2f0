/*
 * Shows an asset's change history, read once in the constructor for the id held in
 * eam_mgtframe_view._assetId; the Load handler then styles the grid.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace Callemex.Asm.WinForm
{
    public partial class eam_history_brower : Form
    {
        #region 构建
        public eam_history_brower()
        {
            InitializeComponent();
            dataGridView1.AutoGenerateColumns = false;
            _assetId = eam_mgtframe_view._assetId;
            try
            {
                // With no id, the grid simply stays empty.
                if (!string.IsNullOrEmpty(_assetId))
                {
                    AssetBLL assetBllInstance = new AssetBLL();
                    DataSet dsQueryResult = assetBllInstance.GetAssetHistoryInfo(_assetId);
                    dataGridView1.DataSource = dsQueryResult.Tables[0];
                    // The BLL is released right after its first result table is bound.
                    assetBllInstance.Release();
                    assetBllInstance = null;
                }
            }
            catch (Exception ex)
            {
                // A failed load leaves the grid empty and shows the error text after a fixed
                // prefix.
                MessageBox.Show("资产历史信息浏览出错：" + ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        
        #endregion

        private void eam_history_brower_Load(object sender, EventArgs e)
        {
            if (dataGridView1.Rows.Count > 0)
            {
                dataGridView1.Rows[0].Selected = false;
            }
            SetControlStyle scs = new SetControlStyle();
            scs.SetGridViewStyle(ref dataGridView1);
        }
    }
}
