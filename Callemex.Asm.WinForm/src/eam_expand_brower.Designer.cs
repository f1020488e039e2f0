using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Callemex.SysLogin;
using Callemex.Message;
using Callemex.UserControlPager;

namespace Callemex.Asm.WinForm
{

    public class eam_expand_brower : Form
    {
        private DataGridView dataGridView1;
        private DataGridViewTextBoxColumn assetId;
        private DataGridViewTextBoxColumn assetCode;
        private DataGridViewTextBoxColumn assetName;
        private DataGridViewTextBoxColumn assetType;
        private DataGridViewTextBoxColumn category;
        private DataGridViewTextBoxColumn status;
        private DataGridViewTextBoxColumn oriWorth;
        private DataGridViewTextBoxColumn useDetp;
        private DataGridViewTextBoxColumn userName;
        private DataGridViewTextBoxColumn address;
        private DataGridViewTextBoxColumn assetType1;
        private string _assetId = string.Empty;
        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.dataGridView1 = new DataGridView();
            this.assetId = new DataGridViewTextBoxColumn();
            this.assetCode = new DataGridViewTextBoxColumn();
            this.assetName = new DataGridViewTextBoxColumn();
            this.assetType = new DataGridViewTextBoxColumn();
            this.category = new DataGridViewTextBoxColumn();
            this.status = new DataGridViewTextBoxColumn();
            this.oriWorth = new DataGridViewTextBoxColumn();
            this.useDetp = new DataGridViewTextBoxColumn();
            this.userName = new DataGridViewTextBoxColumn();
            this.address = new DataGridViewTextBoxColumn();
            this.assetType1 = new DataGridViewTextBoxColumn();
            ((ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.dataGridView1.BackgroundColor = Color.White;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
            this.assetId,
            this.assetCode,
            this.assetName,
            this.assetType,
            this.category,
            this.status,
            this.oriWorth,
            this.useDetp,
            this.userName,
            this.address,
            this.assetType1});
            this.dataGridView1.GridColor = SystemColors.GradientActiveCaption;
            this.dataGridView1.Location = new Point(3, 0);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new Size(759, 608);
            this.dataGridView1.TabIndex = 7;
            this.dataGridView1.MouseMove += new MouseEventHandler(this.dataGridView1_MouseMove);
            // 
            // assetId
            // 
            this.assetId.DataPropertyName = "assetId";
            this.assetId.HeaderText = "id";
            this.assetId.Name = "assetId";
            this.assetId.Visible = false;
            // 
            // assetCode
            // 
            this.assetCode.DataPropertyName = "assetCode";
            this.assetCode.HeaderText = "资产编号";
            this.assetCode.Name = "assetCode";
            this.assetCode.Resizable = DataGridViewTriState.True;
            this.assetCode.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.assetCode.Width = 120;
            // 
            // assetName
            // 
            this.assetName.DataPropertyName = "assetName";
            this.assetName.HeaderText = "资产名称";
            this.assetName.Name = "assetName";
            this.assetName.Width = 150;
            // 
            // assetType
            // 
            this.assetType.DataPropertyName = "assetTypeName";
            this.assetType.HeaderText = "资产类别";
            this.assetType.Name = "assetType";
            // 
            // category
            // 
            this.category.DataPropertyName = "categoryName";
            this.category.HeaderText = "资产分类";
            this.category.Name = "category";
            this.category.Width = 120;
            // 
            // status
            // 
            this.status.DataPropertyName = "statusName";
            this.status.HeaderText = "状态";
            this.status.Name = "status";
            this.status.Width = 60;
            // 
            // oriWorth
            // 
            this.oriWorth.DataPropertyName = "assetOriWorth";
            this.oriWorth.HeaderText = "原值";
            this.oriWorth.Name = "oriWorth";
            this.oriWorth.Width = 80;
            // 
            // useDetp
            // 
            this.useDetp.DataPropertyName = "useDeptName";
            this.useDetp.HeaderText = "使用部门";
            this.useDetp.Name = "useDetp";
            // 
            // userName
            // 
            this.userName.DataPropertyName = "useUserName";
            this.userName.HeaderText = "使用人员";
            this.userName.Name = "userName";
            this.userName.Width = 80;
            // 
            // address
            // 
            this.address.DataPropertyName = "str8";
            this.address.HeaderText = "存放地点";
            this.address.Name = "address";
            // 
            // assetType1
            // 
            this.assetType1.DataPropertyName = "expandSign";
            this.assetType1.HeaderText = "资产类型";
            this.assetType1.Name = "assetType1";
            // 
            // eam_expand_brower
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new Size(774, 666);
            this.Controls.Add(this.dataGridView1);
            this.Name = "eam_expand_brower";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "相关资产浏览";
            this.Load += new EventHandler(this.eam_expand_brower_Load);
            ((ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
        }

        public eam_expand_brower()
        {
            InitializeComponent();
            this.dataGridView1.AutoGenerateColumns = false;
            //访问父窗体的某个属性
            this._assetId = eam_mgtframe_view._assetId;
            try
            {
                if (!string.IsNullOrEmpty(this._assetId))
                {
                    AssetBLL asm = new AssetBLL();
                    DataSet ds = asm.GetExpSignAstsByMain(this._assetId);
                    dataGridView1.DataSource = ds.Tables[0];
                    asm.Release();
                    asm = null;
                }
            }
            catch (Exception err)
            {
                MessageBox.Show("相关资产浏览出错：" + err.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void eam_expand_brower_Load(object sender, EventArgs e)
        {
            if (dataGridView1.Rows.Count > 0)
            {
                dataGridView1.Rows[0].Selected = false;
            }

            SetControlStyle style = new SetControlStyle();
            style.SetGridViewStyle(ref this.dataGridView1);
        }

        private void dataGridView1_MouseMove(object sender, MouseEventArgs e)
        {
        }
    }
}
