/*
 * Shows a paged grid of assets filtered by fixed codes, leaves out the ids passed to the
 * constructor, and lets the user tick rows to pick them. Ticks are kept in htIds, keyed by asset
 * id, so they survive page changes. The constructor calls BindGridView, which resets the pager to
 * page 1 and calls BindAccessGrid. Later page changes arrive through pager1_EventPaging and rebind
 * with the same query. After each bind, SetCheckBoxSelected restores the ticks, and the confirm
 * button joins the kept ids into SelectIds for the caller.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Callemex.Message;
using Callemex.UserControlPager;

namespace Callemex.Asm.WinForm.apply
{
    public partial class eam_apply_selectList : Form
    {
        private string strQueryClause = string.Empty;
        private string strStatusClause = string.Empty;
        /// <summary>
        /// Maps an asset id string to "id,assetCode,isZhanYongCode,isFrozenCode,quantity". Only the
        /// keys are read when building SelectIds.
        /// </summary>
        private System.Collections.Hashtable htIds = new System.Collections.Hashtable();
        private string selectIds = string.Empty;
        /// <summary>
        /// A comma-separated id list that GetQueryClause places as-is inside a SQL "not in (...)".
        /// An empty string drops that condition.
        /// </summary>
        private string _assetIds;
        public string SelectIds
        {
            get { return selectIds; }
            set { selectIds = value; }
        }

        public delegate void ReturnListid();
        public event ReturnListid rl;
        /// <summary>
        /// Turning off auto-generation keeps only the designer columns, which find their data by
        /// DataPropertyName. The first bind happens here, before Load runs.
        /// </summary>
        public eam_apply_selectList(string assetIds)
        {
            InitializeComponent();
            _assetIds = assetIds;
            dataGridView1.AutoGenerateColumns = false;
            BindGridView();
        }

        /// <summary>
        /// Binding usually selects the first row, so that selection is cleared before the grid
        /// style is applied.
        /// </summary>
        private void eam_apply_selectList_Load(object sender, EventArgs e)
        {
            if (dataGridView1.Rows.Count > 0)
            {
                dataGridView1.Rows[0].Selected = false;
            }
            SetControlStyle ss = new SetControlStyle();
            ss.SetGridViewStyle(ref dataGridView1);
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // A click on a header gives RowIndex -1, which has no row to read.
            if (e.RowIndex < 0) return;
            Rectangle rect = new Rectangle();
            rect = Screen.GetWorkingArea(this);

            AssetBLL _bllObj = new AssetBLL();
            DataGridViewColumn dgvc = dataGridView1.Columns[e.ColumnIndex];
            string keyValue = string.Empty;
            string id = string.Empty;
            string assetCode=string.Empty;
            string isZhanYongCode=string.Empty;
            string isFrozenCode=string.Empty;
            string quantity=string.Empty;
            // Each of these cells must hold a value, because ToString is called on it directly.
            id = dataGridView1.Rows[e.RowIndex].Cells["assetId"].Value.ToString();
            assetCode = dataGridView1.Rows[e.RowIndex].Cells["assetCode"].Value.ToString();
            isZhanYongCode = dataGridView1.Rows[e.RowIndex].Cells["isZhanYongCode"].Value.ToString();
            isFrozenCode = dataGridView1.Rows[e.RowIndex].Cells["isFrozenCode"].Value.ToString();
            quantity = dataGridView1.Rows[e.RowIndex].Cells["quantity"].Value.ToString();
            // assetCode is the only link column. Its dialog is 80% of the working area's height
            // and 65% of its width: a 1040x1920 area gives an 832x1248 dialog.
            if (dgvc is DataGridViewLinkColumn)
            {
                keyValue = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                eam_mgtframe_view f = null;
                f = new eam_mgtframe_view(id);
                if (null != f)
                {
                    f.Height = (int)(rect.Height * 0.8); ;
                    f.Width = (int)(rect.Width * 0.65);
                    f.ShowDialog();
                    f.Dispose();
                }
            }
            else if (dgvc is DataGridViewCheckBoxColumn)
            {
                DataGridViewCheckBoxCell checkboxCell = (DataGridViewCheckBoxCell)dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex];
        
                // EditedFormattedValue gives the state the click has just set but not yet
                // committed, so "True" means the box was just ticked. isSelected is the only
                // checkbox column in the grid.
                string s = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].EditedFormattedValue.ToString();
                // The Contains checks prevent a duplicate key from reaching Hashtable.Add, which
                // would throw. They also make repeated unticks harmless.
                if (s.Equals("True")&&!htIds.Contains(id))
                {
                    htIds.Add(id, id + "," + assetCode + "," + isZhanYongCode + "," + isFrozenCode+","+quantity);
                }
                else if (s.Equals("False") && htIds.Contains(id))
                {
                    htIds.Remove(id);
                }
            }
        }

        private void ClearSelection()
        {
            int rowLen = dataGridView1.Rows.Count;
            DataGridViewCheckBoxCell checkboxCell = null;
            for (int i = 0; i < rowLen; i++)
            {
                checkboxCell = (DataGridViewCheckBoxCell)dataGridView1.Rows[i].Cells["isSelected"];
                string s = dataGridView1.Rows[i].Cells["isSelected"].EditedFormattedValue.ToString();
                if (s.Equals("True"))
                {
                    checkboxCell.Value = "0";
                }
            }
            htIds.Clear();
        }

        /// <summary>
        /// Always restarts at page 1 with 20 rows per page. Any failure shows only a warning box.
        /// </summary>
        private void BindGridView()
        {
            try
            {
                AssetBLL _bllObj = new AssetBLL();
                MsQuery objQuery = GetQueryClause();

                pager1.PageCurrent = 1;
                pager1.PageSize = 20;
                pager1.Bind();
                MsQuery msQuery = GetQueryClause();
                string strTableName = _bllObj.GetAssetListSQL(msQuery);
                string strQueryField = "*";
                string strPK = "assetId";
                string strQueryCondition = "";
                BindAccessGrid(strTableName, strQueryField, strPK, strQueryCondition);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 获取查询对象，并且只能查询在用的资产
        /// </summary>
        /// <returns></returns>
        private MsQuery GetQueryClause()
        {
            MsQuery _Query = new MsQuery();
            if (_assetIds != "")
            {
                _Query.queryText = " ASM_A1_10 not in (" + _assetIds + ") and ASM_A1_120 IN ('001001') and ASM_A1_120 is not null and ASM_A1_90=1";
            }
            else
            {
                _Query.queryText = " ASM_A1_120 IN ('001001') and ASM_A1_120 is not null and ASM_A1_90=1";
            }
            _Query.tableName = "ASM_A1";
            _Query.rangType = "028001";
            return _Query;
        }

        /// <summary>
        /// Reads the page from the pager's current state. The SQL text from GetAssetListSQL goes in
        /// as the table name, and "*" selects all its fields. The returned total count is what
        /// pager1_EventPaging passes back to the pager.
        /// </summary>
        protected int BindAccessGrid(string strTableName, string strQueryField, string strPk, string strQueryCondition)
        {
            //1.获取分页参数
            PageParams oPageParams = new PageParams();

            oPageParams.PageSize = pager1.PageSize;
            oPageParams.PageIndex = pager1.PageCurrent;
            oPageParams.TableName = strTableName;
            oPageParams.QueryFieldName = strQueryField;
            oPageParams.QueryCondition = strQueryCondition;
            oPageParams.PrimaryKey = strPk;

            PageDataBLL oPage = new PageDataBLL();
            DataSet ds = oPage.QueryDataTable(oPageParams);
            DataTable tb = ds.Tables[0];

            // Detaching the grid first makes it rebuild its rows from the new table.
            dataGridView1.DataSource = null;
            pager1.bindingSource.DataSource = tb;
            pager1.bindingNavigator.BindingSource = pager1.bindingSource;
            dataGridView1.DataSource = pager1.bindingSource;
            // Rows from a fresh table come back unticked, so stored picks are applied only after
            // the rows exist.
            SetCheckBoxSelected();
            return oPage.GetTotalCount(oPageParams);
        }

        /// <summary>
        /// Sets "1", the column's TrueValue, on each row whose assetId is a key in htIds. Rows
        /// whose ids are absent keep their unticked state.
        /// </summary>
        private void SetCheckBoxSelected()
        {
            if (htIds != null && htIds.Count > 0)
            {
                int rowLen = dataGridView1.Rows.Count;
                DataGridViewCheckBoxCell checkboxCell = null;
                for (int i = 0; i < rowLen; i++)
                {
                    string idvalue = dataGridView1.Rows[i].Cells["assetId"].Value.ToString();
                    if (htIds.Contains(idvalue))
                    {
                        checkboxCell = (DataGridViewCheckBoxCell)dataGridView1.Rows[i].Cells["isSelected"];
                        checkboxCell.Value = "1";
                    }
                }
            }
        }

        /// <summary>
        /// Runs the same filtered query as the first bind, using the page the pager has already
        /// moved to.
        /// </summary>
        private int pager1_EventPaging(EventPagingArg e)
        {
            AssetBLL _bllObj = new AssetBLL();
            MsQuery msQuery = GetQueryClause();
            string strTableName = _bllObj.GetAssetListSQL(msQuery);
            string strQueryField = "*";
            string strPK = "assetId";
            string strQueryCondition = "";
            return BindAccessGrid(strTableName, strQueryField, strPK, strQueryCondition);
        }


        /// <summary>
        /// Keys come out in Hashtable order, not in the order they were ticked: ids 7 and 12 may
        /// give "7,12" or "12,7". With nothing ticked, it returns an empty string.
        /// </summary>
        private string GetSelectedId()
        {
            string strKeyValue = string.Empty;
            StringBuilder sbIds = new StringBuilder();
            if (htIds != null && htIds.Count > 0)
            {
                foreach (DictionaryEntry de in htIds)
                {
                    sbIds.Append(string.IsNullOrEmpty(sbIds.ToString()) ? de.Key.ToString() : "," + de.Key.ToString());
                }
                strKeyValue = sbIds.ToString().Trim(',');
            }
            return strKeyValue;
        }

        /// <summary>
        /// Setting DialogResult ends ShowDialog. Because the form is hidden and not disposed, the
        /// caller can still read SelectIds.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            selectIds = GetSelectedId();
            this.DialogResult = DialogResult.OK;
            this.Hide();
        }

        /// <summary>
        /// Closes without touching selectIds, so SelectIds keeps whatever value it had before.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
