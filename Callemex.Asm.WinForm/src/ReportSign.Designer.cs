namespace Callemex.Asm.WinForm
{
    partial class ReportSign
    {
        private System.ComponentModel.IContainer components = null;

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
            this.linkApplyReport = new System.Windows.Forms.LinkLabel();
            this.linkBorrowReport = new System.Windows.Forms.LinkLabel();
            this.linkMoveReport = new System.Windows.Forms.LinkLabel();
            this.linkRepairReport = new System.Windows.Forms.LinkLabel();
            this.linkScrapReport = new System.Windows.Forms.LinkLabel();
            this.linkApplyDetailReport = new System.Windows.Forms.LinkLabel();
            this.linkRevertDetailReport = new System.Windows.Forms.LinkLabel();
            this.linkBorrowDetailReport = new System.Windows.Forms.LinkLabel();
            this.linkMoveDetailReport = new System.Windows.Forms.LinkLabel();
            this.linkRepairDetailReport = new System.Windows.Forms.LinkLabel();
            this.linkScrapDetailReport = new System.Windows.Forms.LinkLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.linkBorrowRetReport = new System.Windows.Forms.LinkLabel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.lbl2 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.linkdeptAndCategory = new System.Windows.Forms.LinkLabel();
            this.linkDeptReport = new System.Windows.Forms.LinkLabel();
            this.linkStockReport = new System.Windows.Forms.LinkLabel();
            this.label2 = new System.Windows.Forms.Label();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // linkApplyReport
            // 
            this.linkApplyReport.AutoSize = true;
            this.linkApplyReport.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linkApplyReport.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.linkApplyReport.Location = new System.Drawing.Point(59, 39);
            this.linkApplyReport.Name = "linkApplyReport";
            this.linkApplyReport.Size = new System.Drawing.Size(79, 20);
            this.linkApplyReport.TabIndex = 0;
            this.linkApplyReport.TabStop = true;
            this.linkApplyReport.Text = "领用单设计";
            this.linkApplyReport.Click += new System.EventHandler(this.linkApplyReport_Click);
            // 
            // linkBorrowReport
            // 
            this.linkBorrowReport.AutoSize = true;
            this.linkBorrowReport.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linkBorrowReport.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.linkBorrowReport.Location = new System.Drawing.Point(308, 39);
            this.linkBorrowReport.Name = "linkBorrowReport";
            this.linkBorrowReport.Size = new System.Drawing.Size(79, 20);
            this.linkBorrowReport.TabIndex = 2;
            this.linkBorrowReport.TabStop = true;
            this.linkBorrowReport.Text = "借用单设计";
            this.linkBorrowReport.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkBorrowReport_LinkClicked);
            // 
            // linkMoveReport
            // 
            this.linkMoveReport.AutoSize = true;
            this.linkMoveReport.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linkMoveReport.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.linkMoveReport.Location = new System.Drawing.Point(59, 106);
            this.linkMoveReport.Name = "linkMoveReport";
            this.linkMoveReport.Size = new System.Drawing.Size(79, 20);
            this.linkMoveReport.TabIndex = 3;
            this.linkMoveReport.TabStop = true;
            this.linkMoveReport.Text = "调拔单设计";
            this.linkMoveReport.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkMoveReport_LinkClicked);
            // 
            // linkRepairReport
            // 
            this.linkRepairReport.AutoSize = true;
            this.linkRepairReport.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linkRepairReport.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.linkRepairReport.Location = new System.Drawing.Point(177, 106);
            this.linkRepairReport.Name = "linkRepairReport";
            this.linkRepairReport.Size = new System.Drawing.Size(79, 20);
            this.linkRepairReport.TabIndex = 4;
            this.linkRepairReport.TabStop = true;
            this.linkRepairReport.Text = "维修单设计";
            this.linkRepairReport.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkRepairReport_LinkClicked);
            // 
            // linkScrapReport
            // 
            this.linkScrapReport.AutoSize = true;
            this.linkScrapReport.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linkScrapReport.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.linkScrapReport.Location = new System.Drawing.Point(307, 106);
            this.linkScrapReport.Name = "linkScrapReport";
            this.linkScrapReport.Size = new System.Drawing.Size(79, 20);
            this.linkScrapReport.TabIndex = 5;
            this.linkScrapReport.TabStop = true;
            this.linkScrapReport.Text = "处置单设计";
            this.linkScrapReport.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkScrapReport_LinkClicked);
            // 
            // linkApplyDetailReport
            // 
            this.linkApplyDetailReport.AutoSize = true;
            this.linkApplyDetailReport.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linkApplyDetailReport.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.linkApplyDetailReport.Location = new System.Drawing.Point(59, 45);
            this.linkApplyDetailReport.Name = "linkApplyDetailReport";
            this.linkApplyDetailReport.Size = new System.Drawing.Size(107, 20);
            this.linkApplyDetailReport.TabIndex = 6;
            this.linkApplyDetailReport.TabStop = true;
            this.linkApplyDetailReport.Text = "领用查询单设计";
            this.linkApplyDetailReport.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkApplyDetailReport_LinkClicked);
            // 
            // linkRevertDetailReport
            // 
            this.linkRevertDetailReport.AutoSize = true;
            this.linkRevertDetailReport.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linkRevertDetailReport.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.linkRevertDetailReport.Location = new System.Drawing.Point(215, 45);
            this.linkRevertDetailReport.Name = "linkRevertDetailReport";
            this.linkRevertDetailReport.Size = new System.Drawing.Size(107, 20);
            this.linkRevertDetailReport.TabIndex = 7;
            this.linkRevertDetailReport.TabStop = true;
            this.linkRevertDetailReport.Text = "退库查询单设计";
            this.linkRevertDetailReport.Visible = false;
            this.linkRevertDetailReport.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkRevertDetailReport_LinkClicked);
            // 
            // linkBorrowDetailReport
            // 
            this.linkBorrowDetailReport.AutoSize = true;
            this.linkBorrowDetailReport.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linkBorrowDetailReport.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.linkBorrowDetailReport.Location = new System.Drawing.Point(215, 45);
            this.linkBorrowDetailReport.Name = "linkBorrowDetailReport";
            this.linkBorrowDetailReport.Size = new System.Drawing.Size(107, 20);
            this.linkBorrowDetailReport.TabIndex = 8;
            this.linkBorrowDetailReport.TabStop = true;
            this.linkBorrowDetailReport.Text = "借用查询单设计";
            this.linkBorrowDetailReport.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkBorrowDetailReport_LinkClicked);
            // 
            // linkMoveDetailReport
            // 
            this.linkMoveDetailReport.AutoSize = true;
            this.linkMoveDetailReport.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linkMoveDetailReport.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.linkMoveDetailReport.Location = new System.Drawing.Point(59, 118);
            this.linkMoveDetailReport.Name = "linkMoveDetailReport";
            this.linkMoveDetailReport.Size = new System.Drawing.Size(107, 20);
            this.linkMoveDetailReport.TabIndex = 9;
            this.linkMoveDetailReport.TabStop = true;
            this.linkMoveDetailReport.Text = "调拔查询单设计";
            this.linkMoveDetailReport.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkMoveDetailReport_LinkClicked);
            // 
            // linkRepairDetailReport
            // 
            this.linkRepairDetailReport.AutoSize = true;
            this.linkRepairDetailReport.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linkRepairDetailReport.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.linkRepairDetailReport.Location = new System.Drawing.Point(215, 118);
            this.linkRepairDetailReport.Name = "linkRepairDetailReport";
            this.linkRepairDetailReport.Size = new System.Drawing.Size(107, 20);
            this.linkRepairDetailReport.TabIndex = 10;
            this.linkRepairDetailReport.TabStop = true;
            this.linkRepairDetailReport.Text = "维修查询单设计";
            this.linkRepairDetailReport.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkRepairDetailReport_LinkClicked);
            // 
            // linkScrapDetailReport
            // 
            this.linkScrapDetailReport.AutoSize = true;
            this.linkScrapDetailReport.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linkScrapDetailReport.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.linkScrapDetailReport.Location = new System.Drawing.Point(385, 118);
            this.linkScrapDetailReport.Name = "linkScrapDetailReport";
            this.linkScrapDetailReport.Size = new System.Drawing.Size(107, 20);
            this.linkScrapDetailReport.TabIndex = 11;
            this.linkScrapDetailReport.TabStop = true;
            this.linkScrapDetailReport.Text = "处置查询单设计";
            this.linkScrapDetailReport.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkScrapDetailReport_LinkClicked);
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.linkLabel1);
            this.panel1.Controls.Add(this.linkBorrowRetReport);
            this.panel1.Controls.Add(this.linkApplyReport);
            this.panel1.Controls.Add(this.linkBorrowReport);
            this.panel1.Controls.Add(this.linkMoveReport);
            this.panel1.Controls.Add(this.linkRepairReport);
            this.panel1.Controls.Add(this.linkScrapReport);
            this.panel1.Location = new System.Drawing.Point(12, 12);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(572, 167);
            this.panel1.TabIndex = 12;
            // 
            // linkBorrowRetReport
            // 
            this.linkBorrowRetReport.AutoSize = true;
            this.linkBorrowRetReport.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linkBorrowRetReport.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.linkBorrowRetReport.Location = new System.Drawing.Point(412, 39);
            this.linkBorrowRetReport.Name = "linkBorrowRetReport";
            this.linkBorrowRetReport.Size = new System.Drawing.Size(107, 20);
            this.linkBorrowRetReport.TabIndex = 6;
            this.linkBorrowRetReport.TabStop = true;
            this.linkBorrowRetReport.Text = "借用归还单设计";
            this.linkBorrowRetReport.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkBorrowRetReport_LinkClicked);
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.linkRevertDetailReport);
            this.panel2.Controls.Add(this.linkApplyDetailReport);
            this.panel2.Controls.Add(this.linkBorrowDetailReport);
            this.panel2.Controls.Add(this.linkMoveDetailReport);
            this.panel2.Controls.Add(this.linkScrapDetailReport);
            this.panel2.Controls.Add(this.linkRepairDetailReport);
            this.panel2.Location = new System.Drawing.Point(12, 208);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(572, 176);
            this.panel2.TabIndex = 13;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(22, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "业务处理单据";
            // 
            // lbl2
            // 
            this.lbl2.AutoSize = true;
            this.lbl2.Location = new System.Drawing.Point(22, 201);
            this.lbl2.Name = "lbl2";
            this.lbl2.Size = new System.Drawing.Size(77, 12);
            this.lbl2.TabIndex = 0;
            this.lbl2.Text = "单据明细报表";
            // 
            // panel3
            // 
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel3.Controls.Add(this.linkdeptAndCategory);
            this.panel3.Controls.Add(this.linkDeptReport);
            this.panel3.Controls.Add(this.linkStockReport);
            this.panel3.Location = new System.Drawing.Point(11, 408);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(572, 116);
            this.panel3.TabIndex = 14;
            // 
            // linkdeptAndCategory
            // 
            this.linkdeptAndCategory.AutoSize = true;
            this.linkdeptAndCategory.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linkdeptAndCategory.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.linkdeptAndCategory.Location = new System.Drawing.Point(215, 45);
            this.linkdeptAndCategory.Name = "linkdeptAndCategory";
            this.linkdeptAndCategory.Size = new System.Drawing.Size(149, 20);
            this.linkdeptAndCategory.TabIndex = 7;
            this.linkdeptAndCategory.TabStop = true;
            this.linkdeptAndCategory.Text = "部门及分类汇总表设计";
            this.linkdeptAndCategory.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkdeptAndCategory_LinkClicked);
            // 
            // linkDeptReport
            // 
            this.linkDeptReport.AutoSize = true;
            this.linkDeptReport.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linkDeptReport.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.linkDeptReport.Location = new System.Drawing.Point(59, 45);
            this.linkDeptReport.Name = "linkDeptReport";
            this.linkDeptReport.Size = new System.Drawing.Size(135, 20);
            this.linkDeptReport.TabIndex = 6;
            this.linkDeptReport.TabStop = true;
            this.linkDeptReport.Text = "部门资产汇总表设计";
            this.linkDeptReport.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkDeptReport_LinkClicked);
            // 
            // linkStockReport
            // 
            this.linkStockReport.AutoSize = true;
            this.linkStockReport.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linkStockReport.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.linkStockReport.Location = new System.Drawing.Point(385, 45);
            this.linkStockReport.Name = "linkStockReport";
            this.linkStockReport.Size = new System.Drawing.Size(93, 20);
            this.linkStockReport.TabIndex = 8;
            this.linkStockReport.TabStop = true;
            this.linkStockReport.Text = "盘点报表设计";
            this.linkStockReport.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkStockReport_LinkClicked);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(22, 401);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 9;
            this.label2.Text = "统计报表";
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linkLabel1.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.linkLabel1.Location = new System.Drawing.Point(177, 39);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(79, 20);
            this.linkLabel1.TabIndex = 7;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "退库单设计";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkRevertReport_LinkClicked);
            // 
            // ReportSign
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(595, 581);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.lbl2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "ReportSign";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "报表设计";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.LinkLabel linkApplyReport;
        private System.Windows.Forms.LinkLabel linkBorrowReport;
        private System.Windows.Forms.LinkLabel linkMoveReport;
        private System.Windows.Forms.LinkLabel linkRepairReport;
        private System.Windows.Forms.LinkLabel linkScrapReport;
        private System.Windows.Forms.LinkLabel linkApplyDetailReport;
        private System.Windows.Forms.LinkLabel linkRevertDetailReport;
        private System.Windows.Forms.LinkLabel linkBorrowDetailReport;
        private System.Windows.Forms.LinkLabel linkMoveDetailReport;
        private System.Windows.Forms.LinkLabel linkRepairDetailReport;
        private System.Windows.Forms.LinkLabel linkScrapDetailReport;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lbl2;
        private System.Windows.Forms.LinkLabel linkBorrowRetReport;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.LinkLabel linkdeptAndCategory;
        private System.Windows.Forms.LinkLabel linkDeptReport;
        private System.Windows.Forms.LinkLabel linkStockReport;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.LinkLabel linkLabel1;
    }
}
