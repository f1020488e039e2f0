/*
 * Reads the asset id from eam_mgtframe_view when constructed, loads that asset's repair
 * registrations and binds them to the grid; on Load it clears the first row's selection and
 * applies the shared grid style.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Callemex.Asm.Message;
using Callemex.Message;

namespace Callemex.Asm.WinForm
{
    public partial class eam_repair_brower : Form
    {
        string _assetId = string.Empty;
        public eam_repair_brower()
        {
            InitializeComponent();
            // Without this, the grid would add a column for every property of the bound type
            // instead of only the designer columns.
            this.dataGridView1.AutoGenerateColumns = false;
            _assetId = eam_mgtframe_view._assetId;
            try
            {
                // An empty asset id skips the lookup, so the grid stays unbound and empty.
                if (!string.IsNullOrEmpty(_assetId))
                {
                    RepairBLL repairBLL = new RepairBLL();
                    List<MsRepairReg> dt = repairBLL.GetRepairRegListByAstId(_assetId);
                    this.dataGridView1.DataSource = dt;
                    repairBLL.Release();
                    repairBLL = null;
                }
            }
            catch (Exception ex)
            {
                // A failed lookup only shows a warning, and the form still opens.
                MessageBox.Show("维修浏览出错：" + ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }


        }

        private void dataGridView1_MouseMove(object sender, MouseEventArgs e)
        {

        }

        private void eam_repair_brower_Load(object sender, EventArgs e)
        {
            // An empty grid has no row 0.
            if (this.dataGridView1.Rows.Count > 0)
            {
                this.dataGridView1.Rows[0].Selected = false;
            }
            SetControlStyle css = new SetControlStyle();
            css.SetGridViewStyle(ref this.dataGridView1);
        }
    }
}
