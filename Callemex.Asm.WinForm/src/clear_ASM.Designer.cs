using Callemex.Asm;
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
namespace Callemex.Asm.WinForm
{
    public partial class clear_ASM : Form
    {
        private System.Windows.Forms.Button butInitialize;
        private System.Windows.Forms.Label labInfo;

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.butInitialize = new System.Windows.Forms.Button();
            this.labInfo = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // butInitialize
            this.butInitialize.Location = new System.Drawing.Point(68, 32);
            this.butInitialize.Name = "butInitialize";
            this.butInitialize.Size = new System.Drawing.Size(75, 23);
            this.butInitialize.TabIndex = 3;
            this.butInitialize.Text = "数据初始化";
            this.butInitialize.UseVisualStyleBackColor = true;
            this.butInitialize.Click += new System.EventHandler(this.butInitialize_Click);
            // labInfo
            this.labInfo.AutoSize = true;
            this.labInfo.Font = new System.Drawing.Font("宋体", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labInfo.ForeColor = System.Drawing.Color.Red;
            this.labInfo.Location = new System.Drawing.Point(68, 83);
            this.labInfo.Name = "labInfo";
            this.labInfo.Size = new System.Drawing.Size(0, 27);
            this.labInfo.TabIndex = 4;
            // clear_ASM
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(571, 369);
            this.Controls.Add(this.labInfo);
            this.Controls.Add(this.butInitialize);
            this.Name = "clear_ASM";
            this.Text = "资产管理数据初始化";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
