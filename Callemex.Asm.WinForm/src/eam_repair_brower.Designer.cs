namespace Callemex.Asm.WinForm
{
    partial class eam_repair_brower
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.DataGridViewTextBoxColumn id;
        private System.Windows.Forms.DataGridViewTextBoxColumn repairCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn operatorDept;
        private System.Windows.Forms.DataGridViewTextBoxColumn operatorUser;
        private System.Windows.Forms.DataGridViewTextBoxColumn signTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn finishTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn confirmTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn state;
        private System.Windows.Forms.DataGridViewTextBoxColumn companyName;
        private System.Windows.Forms.DataGridViewTextBoxColumn repairCharge;
        private System.Windows.Forms.DataGridViewTextBoxColumn linkman;
        private System.Windows.Forms.DataGridViewTextBoxColumn linkType;
        private System.Windows.Forms.DataGridViewTextBoxColumn companyAddress;
        private System.Windows.Forms.DataGridViewTextBoxColumn memo;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.repairCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.operatorDept = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.operatorUser = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.signTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.finishTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.confirmTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.state = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.companyName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.repairCharge = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.linkman = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.linkType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.companyAddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.memo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView1.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.id,
            this.repairCode,
            this.operatorDept,
            this.operatorUser,
            this.signTime,
            this.finishTime,
            this.confirmTime,
            this.state,
            this.companyName,
            this.repairCharge,
            this.linkman,
            this.linkType,
            this.companyAddress,
            this.memo});
            this.dataGridView1.GridColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.dataGridView1.Location = new System.Drawing.Point(3, 0);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.Size = new System.Drawing.Size(759, 608);
            this.dataGridView1.TabIndex = 2;
            this.dataGridView1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.dataGridView1_MouseMove);
            // 
            // id
            // 
            this.id.DataPropertyName = "regRecId";
            this.id.HeaderText = "id";
            this.id.Name = "id";
            this.id.ReadOnly = true;
            this.id.Visible = false;
            // 
            // repairCode
            // 
            this.repairCode.DataPropertyName = "regCode";
            this.repairCode.FillWeight = 18.06991F;
            this.repairCode.HeaderText = "单据编号";
            this.repairCode.Name = "repairCode";
            this.repairCode.ReadOnly = true;
            // 
            // operatorDept
            // 
            this.operatorDept.DataPropertyName = "regDeptName";
            this.operatorDept.FillWeight = 18.06991F;
            this.operatorDept.HeaderText = "经办部门";
            this.operatorDept.Name = "operatorDept";
            this.operatorDept.ReadOnly = true;
            // 
            // operatorUser
            // 
            this.operatorUser.DataPropertyName = "regUserName";
            this.operatorUser.FillWeight = 18.06991F;
            this.operatorUser.HeaderText = "经办人员";
            this.operatorUser.Name = "operatorUser";
            this.operatorUser.ReadOnly = true;
            // 
            // signTime
            // 
            this.signTime.DataPropertyName = "regDt";
            this.signTime.FillWeight = 225.2872F;
            this.signTime.HeaderText = "登记时间";
            this.signTime.Name = "signTime";
            this.signTime.ReadOnly = true;
            this.signTime.Visible = false;
            this.signTime.Width = 120;
            // 
            // finishTime
            // 
            this.finishTime.DataPropertyName = "regEndDt";
            this.finishTime.FillWeight = 18.06991F;
            this.finishTime.HeaderText = "维修完成时间";
            this.finishTime.Name = "finishTime";
            this.finishTime.ReadOnly = true;
            this.finishTime.Width = 150;
            // 
            // confirmTime
            // 
            this.confirmTime.DataPropertyName = "str320";
            this.confirmTime.FillWeight = 548.2234F;
            this.confirmTime.HeaderText = "确认时间";
            this.confirmTime.Name = "confirmTime";
            this.confirmTime.ReadOnly = true;
            this.confirmTime.Width = 120;
            // 
            // state
            // 
            this.state.DataPropertyName = "regStateName";
            this.state.FillWeight = 18.06991F;
            this.state.HeaderText = "单据状态";
            this.state.Name = "state";
            this.state.ReadOnly = true;
            // 
            // companyName
            // 
            this.companyName.DataPropertyName = "companyName";
            this.companyName.FillWeight = 18.06991F;
            this.companyName.HeaderText = "送修单位";
            this.companyName.Name = "companyName";
            this.companyName.ReadOnly = true;
            // 
            // repairCharge
            // 
            this.repairCharge.DataPropertyName = "regCharge";
            this.repairCharge.HeaderText = "维修费用";
            this.repairCharge.Name = "repairCharge";
            this.repairCharge.ReadOnly = true;
            // 
            // linkman
            // 
            this.linkman.DataPropertyName = "compUserName";
            this.linkman.HeaderText = "单位联系人";
            this.linkman.Name = "linkman";
            this.linkman.ReadOnly = true;
            // 
            // linkType
            // 
            this.linkType.DataPropertyName = "compContactWay";
            this.linkType.HeaderText = "单位联系方式";
            this.linkType.Name = "linkType";
            this.linkType.ReadOnly = true;
            this.linkType.Width = 150;
            // 
            // companyAddress
            // 
            this.companyAddress.DataPropertyName = "compAddress";
            this.companyAddress.HeaderText = "单位地址";
            this.companyAddress.Name = "companyAddress";
            this.companyAddress.ReadOnly = true;
            // 
            // memo
            // 
            this.memo.DataPropertyName = "regDesc";
            this.memo.FillWeight = 18.06991F;
            this.memo.HeaderText = "维修备注";
            this.memo.Name = "memo";
            this.memo.ReadOnly = true;
            this.memo.Width = 150;
            // 
            // eam_repair_brower
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(774, 666);
            this.Controls.Add(this.dataGridView1);
            this.Name = "eam_repair_brower";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "维修信息浏览";
            this.Load += new System.EventHandler(this.eam_repair_brower_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
