/*
 * Picture upload dialog. Browse picks a file and previews it. Upload reads the whole file and
 * writes its bytes to ATT_A3 under a fresh guid through DataAccessor. It then puts the guid and
 * byte length in two public fields and closes with OK. On Cancel both fields stay empty.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Callemex.Utils;

namespace Callemex.Asm.WinForm
{
    /// <summary>
    /// 图片上传: stores a picture in ATT_A3 under a new guid; the asset edit form reads it back by strImgGuid and
    /// strImgLength and saves it with the asset.
    /// </summary>
    public class eam_image_upload : Form
    {
        public string strImgGuid = string.Empty;
        /// <summary>
        /// Holds the length in bytes as decimal text; a 2048-byte file gives "2048".
        /// </summary>
        public string strImgLength = string.Empty;
        private TextBox txtPath = new TextBox();
        private PictureBox pbImg = new PictureBox();

        public eam_image_upload()
        {
            this.Text = "图片上传";
            this.ClientSize = new Size(420, 300);
            this.StartPosition = FormStartPosition.CenterParent;
            txtPath.Name = "txtPath";
            txtPath.SetBounds(12, 12, 300, 21);
            Button btnBrowse = new Button { Text = "浏 览", Name = "btnBrowse" };
            btnBrowse.SetBounds(320, 11, 85, 23);
            btnBrowse.Click += new EventHandler(btnBrowse_Click);
            pbImg.SetBounds(12, 45, 393, 205);
            // Zoom scales the preview to fit the box while keeping its proportions.
            pbImg.SizeMode = PictureBoxSizeMode.Zoom;
            pbImg.BorderStyle = BorderStyle.FixedSingle;
            Button btnUpload = new Button { Text = "上 传", Name = "btnUpload" };
            btnUpload.SetBounds(240, 262, 75, 23);
            btnUpload.Click += new EventHandler(btnUpload_Click);
            Button btnCancel = new Button { Text = "取 消", DialogResult = DialogResult.Cancel };
            btnCancel.SetBounds(330, 262, 75, 23);
            this.Controls.AddRange(new Control[] { txtPath, btnBrowse, pbImg, btnUpload, btnCancel });
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Filter = "图片文件|*.jpg;*.jpeg;*.png;*.bmp;*.gif";
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    txtPath.Text = dlg.FileName;
                    // The preview loads from the path, and the bytes are read from disk again on
                    // upload.
                    pbImg.ImageLocation = dlg.FileName;
                }
            }
        }

        private void btnUpload_Click(object sender, EventArgs e)
        {
            // The check is on the text box, which can also be edited by hand, so a typed path is
            // accepted if that file exists.
            if (!File.Exists(txtPath.Text))
            {
                MessageBox.Show("请选择要上传的图片！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The whole file is read into memory and sent as one binary parameter.
            byte[] content = File.ReadAllBytes(txtPath.Text);
            string guid = Guid.NewGuid().ToString();
            IDataParameter pGuid = DataAccessor.GetDataParameter("pGuid", DataType.String);
            pGuid.Value = guid;
            IDataParameter pContent = DataAccessor.GetDataParameter("pContent", DataType.Binary);
            pContent.Value = content;
            // The guid and the bytes go in as named parameters, not as part of the SQL text.
            DataAccessor.ExecuteNonQuery("INSERT INTO ATT_A3 (ATT_A3_10,ATT_A3_20) VALUES (@pGuid,@pContent)", new IDataParameter[] { pGuid, pContent });
            // The fields are set only after the insert returns, so an exception leaves them empty
            // and the dialog open.
            strImgGuid = guid;
            strImgLength = content.Length.ToString();
            this.DialogResult = DialogResult.OK;
        }
    }
}
