/*
 * Drives one stock-in record: a header of warehouse, provider, operator, department, type, dates
 * and remark, and a grid of item lines. The constructor fills the type list, restores the last
 * warehouse from the executable's config file, loads an existing record when an id is given, then
 * puts the logged-in user into the operator and department fields, and can lock the entry controls
 * for view-only use. Lines enter through a picker dialog or a scanned code. `htIds` mirrors the
 * asset ids held in `list`, and after every change the grid is rebound to a new `BindingList` over
 * `list`. Editing the quantity, price and amount cells recomputes the missing value when the cell
 * editor is left. Save and confirm both run `SaveIn`, which validates the lines, warns about stock
 * limits and then calls the business layer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Xml;
using Callemex.Utils;
using Callemex.Message;
using Callemex.Lvc.Message;
using Callemex.SysLogin.WinForm;
using Callemex.Interface;

namespace Callemex.Lvc.WinForm
{
    public partial class lowvaluesin_edit : Form
    {
        /// <summary>
        /// Id of the record being edited. It stays empty for a new record and is sent unchanged as
        /// `str10` on save.
        /// </summary>
        string mId = string.Empty;
        /// <summary>
        /// Set of asset ids already in the grid, each stored as both key and value. It must stay in
        /// step with `list`: every add and remove path updates both, and a warehouse change clears
        /// both.
        /// </summary>
        Hashtable htIds = new Hashtable();
        string flag = string.Empty;
        /// <summary>
        /// Backing collection of the grid lines. Row index in the grid is assumed to equal the
        /// index in this list, for example in `control_Leave`.
        /// </summary>
        List<MsLvc> list = new List<MsLvc>();

        /// <summary>
        /// 菜单打开：新的入库单
        /// </summary>
        public lowvaluesin_edit() : this(string.Empty, string.Empty)
        {
        }

        /// <summary>
        /// `mid` selects an existing record to load. A non-empty `sel` switches the form to view
        /// mode through `SetPage`.
        /// </summary>
        public lowvaluesin_edit(string mid,string sel)
        {
            InitializeComponent();
            flag = "T";
            this.dataGridView1.AutoGenerateColumns = false;

            this.mId = mid;
            // `BuildCom` must run before `LoadPage`, because setting `comType.SelectedValue` only
            // works once the combo has its data source and `ValueMember`.
            BuildCom();
            // The config default is read first, so a loaded record's own warehouse replaces it.
            LoadXML();
            if (mid != string.Empty)
                LoadPage();

            // This runs after `LoadPage`, so the operator and department always show the current
            // login user, even for a loaded record.
            LoginUser userInfo = Callemex.Utils.Common.MsLoginUser;
            this.txtUser.Text = userInfo.UserName;
            this.txtUserId.Text = userInfo.UserId;
            this.txtDept.Text = userInfo.DeptName;
            this.txtDeptId.Text = userInfo.DeptId;
            if (sel != string.Empty)
                SetPage();
        }
        #region    从配置文件中读取默认仓库
        /// <summary>
        /// Reads the `inAddress` entry written by `SaveXML`. Its value has the form "name,id": for
        /// "Main,42", the name goes to `txtAddress` and 42 to `txtAddressId`.
        /// </summary>
        private void LoadXML()
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                // The settings file is the executable path with ".config" appended, the same file
                // `SaveXML` rewrites.
                doc.Load(Application.ExecutablePath + ".config");
                XmlNode hnode = doc.SelectSingleNode("//appSettings");
                // A path starting with "//" searches the whole document, not only the
                // `appSettings` node it is called on.
                XmlElement queryNode = (XmlElement)hnode.SelectSingleNode("//add[@key='inAddress']");
 
                if (queryNode != null)
                {
                    string defaultAddress = queryNode.Attributes["value"].Value;
                    if (defaultAddress != string.Empty)
                    {
                        // A value without a comma has no second element, and the catch below then
                        // leaves the id field as it was.
                        string[] addinfo = defaultAddress.Split(',');
                        txtAddress.Text = addinfo[0];
                        txtAddressId.Text = addinfo[1];
                    }
                }
               
            }
            catch
            {
            }
        }
        #endregion
        //查看明细界面展示
        private void SetPage()
        {
            // Only controls inside `panel1` are visited. Of the types checked here, only the scan
            // box `txtCode` sits in that panel.
            foreach (Control con in this.panel1.Controls)
            {
                if (con is TextBox)
                {
                    con.Enabled = false;
                }
                if (con is PictureBox)
                {
                    con.Enabled = false;
                }
                if (con is ComboBox)
                {
                    con.Enabled = false;
                }
                if (con is DateTimePicker)
                {
                    con.Enabled = false;
                }
            }
            // With save and confirm hidden, `SaveIn` cannot be reached from the form.
            this.btnSave.Visible = false;
            this.btnConfirm.Visible = false;
            this.butAddDetail.Enabled = false;
        }
        private void LoadPage()
        {
            try
            {
                List<MsLvc> mlist = new List<MsLvc>();
                LowValuesInBLL bll = new LowValuesInBLL();
                // The business call returns the header and fills `mlist` with the item lines
                // through the `ref` argument.
                MsInput input = bll.GetLowValuesIn(this.mId, ref mlist);
                if (input != null)
                {
                    this.txtInCode.Text = input.str60;
                    this.comType.SelectedValue = input.str70;
                    this.txtAddress.Text = input.inputAddress;
                    this.txtAddressId.Text = input.str230;
                    this.txtProvider.Text = input.str90Name;
                    this.txtProviderId.Text = input.str90;
                    this.txtUser.Text = input.str20Name;
                    this.txtUserId.Text = input.str20;
                    this.txtDept.Text = input.str30Name;
                    this.txtDeptId.Text = input.str30;

                    // Dates are assigned as text, so the pickers parse whatever string format the
                    // record holds.
                    this.dateJB.Text = input.str110;
                    this.datein.Text = input.str40;
                    this.txtRemark.Text = input.str50;
                }
                if (mlist.Count > 0)
                {
                    // The loaded list replaces `list`, and each asset id is registered in `htIds`
                    // so the same asset cannot be added again by picker or scan.
                    list = mlist;
                    this.dataGridView1.DataSource = new BindingList<MsLvc>(list);
                    foreach (MsLvc item in mlist)
                    {
                        htIds.Add(item.assetId, item.assetId);
                    }
                }
            }
            catch{}
        }
        private void BuildCom()
        {
            BaseLvcBLL lvcBLL = new BaseLvcBLL();
            // The type options come from the first table of the returned data set. The column
            // named by `ValueMember` supplies the value that `SaveIn` stores as `str70`.
            DataSet ds = lvcBLL.BuildBAS("411");
            this.comType.DataSource = ds.Tables[0];
            this.comType.ValueMember = "BAS_A1_30";
            this.comType.DisplayMember = "BAS_A1_40";
        }
        #region  人员和部门选择
        private void pbSelUser_Click(object sender, EventArgs e)
        {
            // Node type "0" opens the shared selector for people. `pbSelDept_Click` uses "1". The
            // current selection is passed in when there is one, so the dialog can show it.
            string mNodeType = "0";
            sys_range_select MsSelect = null;
            if (txtUserId.Text != string.Empty)
                MsSelect = new sys_range_select(mNodeType, txtUser.Text, txtUserId.Text);
            else
                MsSelect = new sys_range_select(mNodeType);
            if (MsSelect.ShowDialog() == DialogResult.OK)
            {
                string[] idArr = MsSelect.SelectIds.Split(',');
                string[] NameArr = MsSelect.SelectNames.Split(',');

                // The selector can return several comma-separated ids. More than one is rejected,
                // and the previous values are kept.
                if (idArr.Length > 1)
                {
                    MessageBox.Show("使用人员只能选一人，请重新选择！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    this.txtUserId.Text = MsSelect.SelectIds;
                    this.txtUser.Text = MsSelect.SelectNames;
                    //选择使用人之后，部门默认填写为人员的部门信息
                    if (!string.IsNullOrEmpty(this.txtUserId.Text))
                    {
                        // After a person is picked, the department fields are overwritten with the
                        // first department returned for that user. An empty or null result leaves
                        // them as they were.
                        List<MsDept> listDeptInfo = new SysCommonInterface().GetDeptInfoByUserIds(this.txtUserId.Text);
                        if (listDeptInfo!=null && listDeptInfo.Count > 0)
                        {
                            this.txtDeptId.Text = listDeptInfo[0].deptId;
                            this.txtDept.Text = listDeptInfo[0].deptName;
                        }
                    }
                }
                // Focus moves to the department picker even when the choice was rejected.
                this.pbSelDept.Focus();
            }
            MsSelect.Dispose();
        }

        private void pbSelDept_Click(object sender, EventArgs e)
        {
            string mNodeType = "1";
            sys_range_select MsSelect = null;
            if (txtDeptId.Text != string.Empty)
                MsSelect = new sys_range_select(mNodeType, txtDept.Text, txtDeptId.Text);
            else
                MsSelect = new sys_range_select(mNodeType);
            if (MsSelect.ShowDialog() == DialogResult.OK)
            {
                string[] idArr = MsSelect.SelectIds.Split(',');
                string[] NameArr = MsSelect.SelectNames.Split(',');

                // A multiple selection disposes the dialog here and returns early, because the
                // shared `Dispose` call at the end would otherwise be skipped by the `return`.
                if (idArr.Length > 1)
                {
                    MessageBox.Show("使用部门只能选一个，请重新选择！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    MsSelect.Dispose();
                    return;
                }
                this.txtDeptId.Text = MsSelect.SelectIds;
                // Only the name is trimmed. The id is stored exactly as returned.
                this.txtDept.Text = MsSelect.SelectNames.Trim();
            }
            MsSelect.Dispose();
        }
        #endregion
        #region   选择入库仓库
        private void pbSelAddress_Click(object sender, EventArgs e)
        {
     
            // The current warehouse name and id are passed so the dialog can start from them.
            base_lvcaddress_select address_select = new base_lvcaddress_select(this.txtAddress.Text, this.txtAddressId.Text, "0");
            if (null != address_select)
            {
                if (address_select.ShowDialog() == DialogResult.OK)
                {
                    this.txtAddressId.Text = address_select.selectCode;
                    this.txtAddress.Text = address_select.selectName;
                    // Lines were fetched for the previous warehouse, because both `BindGridView`
                    // and `GetCodeLvc` pass `txtAddressId`. So the list and the id set are emptied
                    // and the grid rebound when the warehouse changes, even if the same one is
                    // picked again.
                    list.Clear();
                    htIds.Clear();
                    this.dataGridView1.DataSource = new BindingList<MsLvc>(list);
                    //把入库仓库保存到配置文件中去
                    string defaultAddress = address_select.selectName +
                        ","+ address_select.selectCode;
                    SaveXML(defaultAddress);

                }
                address_select.Dispose();
            }
        }
        #endregion
        #region   将默认的仓库保存到配置文件中去
        /// <summary>
        /// Updates the `inAddress` entry's value, or appends a new entry under `appSettings`, then
        /// writes the whole config file back. Any exception is discarded, so a failed write only
        /// means the choice is not remembered.
        /// </summary>
        private void SaveXML(string inaddress)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(Application.ExecutablePath + ".config");
                XmlNode hnode = doc.SelectSingleNode("//appSettings");
                XmlElement queryNode = (XmlElement)hnode.SelectSingleNode("//add[@key='inAddress']");
                if (queryNode != null)
                    queryNode.SetAttribute("value", inaddress);
                else
                {
                    XmlElement element = doc.CreateElement("add");
                    element.SetAttribute("key", "inAddress");
                    element.SetAttribute("value", inaddress);
                    hnode.AppendChild(element);
                }
                doc.Save(Application.ExecutablePath + ".config");
            }
            catch
            {
            }
 
        
        }
        #endregion
        #region   选择供应商信息
        private void pbSelProvider_Click(object sender, EventArgs e)
        {
  
            base_lvcprovider_select provider_select = new base_lvcprovider_select();
            if (null != provider_select)
            {
                if (provider_select.ShowDialog() == DialogResult.OK)
                {
                    this.txtProviderId.Text = provider_select.selId;
                    this.txtProvider.Text = provider_select.selName;
                    // `txtProviderF` records the name that already has a resolved id.
                    // `txtProvider_Leave` compares against it and skips the name lookup when they
                    // match.
                    this.txtProviderF.Text = provider_select.selName;

                }
                provider_select.Dispose();
            }
        }
        #endregion
        //点击新增明细按钮 选择物品
        private void butAddDetail_Click(object sender, EventArgs e)
        {
            // A warehouse is required first because the line data is fetched for `txtAddressId`.
            if (txtAddressId.Text == string.Empty)
            {
                MessageBox.Show("请先选择入库仓库!");
                return;
            }

            
            lvc_mgt_list mgt_list = new lvc_mgt_list(string.Empty);
            if (mgt_list != null)
            {
                if (mgt_list.ShowDialog() == DialogResult.OK)
                {
                    // The picker exposes its chosen ids as the keys of a hashtable. Only keys not
                    // already in `htIds` are registered and joined into a comma list. Example:
                    // grid holds 5, picker returns 5 and 7, so `newIds` is "7".
                    Hashtable selectedIds = mgt_list.htIds;
                    string newIds = string.Empty;

                    foreach (DictionaryEntry de in selectedIds)
                    {
                        if (!htIds.Contains(de.Key))
                        {
                            htIds.Add(de.Key, de.Key);
                            if (newIds != string.Empty)
                                newIds += ",";
                            newIds += de.Key;
                        }
                    }
                    // When every selected id is already present, `newIds` stays empty and
                    // `BindGridView` does nothing.
                    BindGridView(newIds);
                }
                mgt_list.Dispose();
            }
        }
        /// <summary>
        /// Takes a comma-separated id list, places it in an "in" filter fragment, fetches those
        /// items for the current warehouse, appends them to `list` and rebinds. An empty string
        /// fetches nothing.
        /// </summary>
        public void BindGridView(string ids)
        {
            if (ids != string.Empty)
            {
                string strWhere = string.Format(" and LVC_A1_10 in ({0})", ids);
                LvcAstBLL lvcAstBLL = new LvcAstBLL();
                List<MsLvc> mList = lvcAstBLL.GetLvcAstList(strWhere,txtAddressId.Text);
                foreach (MsLvc m in mList)
                {
                    list.Add(m);
                }
                this.dataGridView1.DataSource = new BindingList<MsLvc>(list);
            }
        }
        #region  QueryGridView操作事件(限制数字，小数点)
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // Index 5 is `string11` (quantity), 6 is `string12` (price), 7 is `string13` (amount)
            // and 8 is `string14` (remark), following the column order set in
            // `InitializeComponent`. Handlers are removed before being added because the grid
            // reuses its editing control, and repeated `+=` would attach them several times.
            if (this.dataGridView1.CurrentCell.ColumnIndex == 5 || this.dataGridView1.CurrentCell.ColumnIndex == 6 || this.dataGridView1.CurrentCell.ColumnIndex == 7)
            {
                e.Control.KeyPress -= new KeyPressEventHandler(control_KeyPress);
                e.Control.Leave -= new EventHandler(control_Leave);
                e.Control.KeyPress += new KeyPressEventHandler(control_KeyPress);
                e.Control.Leave += new EventHandler(control_Leave);
            }
            // The remark column only gets the leave handler. The key filter is removed so that a
            // control last used for a numeric column accepts any text here.
            if (this.dataGridView1.CurrentCell.ColumnIndex == 8)
            {
                e.Control.KeyPress -= new KeyPressEventHandler(control_KeyPress);
                e.Control.Leave -= new EventHandler(control_Leave);
                e.Control.Leave += new EventHandler(control_Leave);
            }
        }
        /// <summary>
        /// Allows digits, backspace (char 8) and a single '.'. Typing '.' into "12." is blocked.
        /// Every other key is swallowed.
        /// </summary>
        private void control_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '.')
            {
                if ((sender as TextBox).Text.IndexOf('.') > -1)
                {
                    e.Handled = true;
                }
            }
            else
            {
                if (!(e.KeyChar == 8 || char.IsDigit(e.KeyChar)))
                {
                    e.Handled = true;
                }
            }
        }
        /// <summary>
        /// Runs when a numeric or remark cell editor loses focus. The editor's own text is read for
        /// the column being left, since that value may not yet be in the cell. The other values
        /// come from the row's cells.
        /// </summary>
        private void control_Leave(object sender, EventArgs e)
        {
            int iRow = this.dataGridView1.CurrentCell.RowIndex;
            int iCol = this.dataGridView1.CurrentCell.ColumnIndex;

            string instock = (this.dataGridView1.Rows[iRow].Cells["string15"].Value==null?"":this.dataGridView1.Rows[iRow].Cells["string15"].Value.ToString().Trim());
            string quantity = (this.dataGridView1.Rows[iRow].Cells["string11"].Value == null ? "" : this.dataGridView1.Rows[iRow].Cells["string11"].Value.ToString().Trim());
            string price = (this.dataGridView1.Rows[iRow].Cells["string12"].Value == null ? "" : this.dataGridView1.Rows[iRow].Cells["string12"].Value.ToString().Trim());
            string amount = (this.dataGridView1.Rows[iRow].Cells["string13"].Value == null ? "" : this.dataGridView1.Rows[iRow].Cells["string13"].Value.ToString().Trim());
            string remark = (this.dataGridView1.Rows[iRow].Cells["string14"].Value == null ? "" : this.dataGridView1.Rows[iRow].Cells["string14"].Value.ToString().Trim());
            string warningBegin = this.dataGridView1.Rows[iRow].Cells["warningBegin"].Value.ToString().Trim();
            string warningEnd = this.dataGridView1.Rows[iRow].Cells["warningEnd"].Value.ToString().Trim();
            if (iCol == 5)
            {
                quantity = (sender as TextBox).Text.Trim();
                // Both limits at "0" means no limit is set, so the check is skipped.
                if (warningBegin == "0" && warningEnd == "0")
                {
                    
                }
                else
                {
                    if (quantity != string.Empty)
                    {
                        // A warning appears when the entered quantity alone, or quantity plus
                        // current stock (`string15`), exceeds `warningEnd`. Example: stock 8,
                        // limit 10, quantity 3 gives 11, so the user is asked. Cancel clears both
                        // the editor and the cell and returns before anything else is recomputed.
                        if (Convert.ToInt32(quantity) > Convert.ToInt32(warningEnd) || Convert.ToInt32(quantity) + Convert.ToInt32(instock) > Convert.ToInt32(warningEnd))
                        {
                            string msg = string.Format("入库数量超出预警范围{0}-{1},是否入库?", warningBegin, warningEnd);
                            if (MessageBox.Show(msg, "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.Cancel)
                            {
                                (sender as TextBox).Text = string.Empty;
                                this.dataGridView1.Rows[iRow].Cells["string11"].Value = string.Empty;
                                return;
                            }
                        }
                    }
                }
            }

            if (iCol == 6)
                price = (sender as TextBox).Text.Trim();
            if (iCol == 7)
                amount = (sender as TextBox).Text.Trim();
            if (iCol==8)
                remark=  (sender as TextBox).Text.Trim();
            
            // After the quantity changes, amount becomes quantity times price when a price exists.
            // Example: 3 × 2.5 gives "7.5000". Without a price, price is derived as amount /
            // quantity unless the quantity is "0".
            if (iCol == 5)
            {
                if (quantity != string.Empty)
                {
                    if (price != string.Empty)
                    {
                        decimal computed = Convert.ToDecimal(quantity) * Convert.ToDecimal(price);
                        this.dataGridView1.Rows[iRow].Cells["string13"].Value = computed.ToString("0.0000");
                    }
                    else
                    {
                        if (amount != string.Empty && quantity != "0")
                        {
                            decimal computed = Convert.ToDecimal(amount) / Convert.ToDecimal(quantity);
                            this.dataGridView1.Rows[iRow].Cells["string12"].Value = computed.ToString("0.0000");
                        }
                    }
                }
            }
            // After the price changes, amount is recomputed from quantity. With no quantity,
            // quantity is derived as amount / price and formatted as a whole number. Example: 12 /
            // 4 gives "3".
            if (iCol == 6)
            {
                if (price != string.Empty)
                {
                    if (quantity != string.Empty)
                    {
                        decimal computed = Convert.ToDecimal(quantity) * Convert.ToDecimal(price);
                        this.dataGridView1.Rows[iRow].Cells["string13"].Value = computed.ToString("0.0000");
                    }
                    else
                    {
                        if (amount != string.Empty && price != "0")
                        {
                            decimal computed = Convert.ToDecimal(amount) / Convert.ToDecimal(price);
                            this.dataGridView1.Rows[iRow].Cells["string11"].Value = computed.ToString("0");
                        }
                    }
                }
            }
            // After the amount changes, price is derived from quantity when it is present and not
            // "0". Otherwise quantity is derived from a non-zero price.
            if (iCol == 7)
            {
                if (amount != string.Empty)
                {
                    if (quantity != string.Empty && quantity != "0")
                    {
                        decimal computed = Convert.ToDecimal(amount) / Convert.ToDecimal(quantity);
                        this.dataGridView1.Rows[iRow].Cells["string12"].Value = computed.ToString("0.0000");
                    }
                    else
                    {
                        if (price != string.Empty && price != "0")
                        {
                            decimal computed = Convert.ToDecimal(amount) / Convert.ToDecimal(price);
                            this.dataGridView1.Rows[iRow].Cells["string11"].Value = computed.ToString("0");
                        }
                    }
                }
            }
            if (iCol == 8)
            {
                this.dataGridView1.Rows[iRow].Cells["string14"].Value = remark;
            }
            // The four editable values are copied from the cells back into the matching list item.
            // This is what `SaveIn` reads, since it works from `list` rather than the grid.
            list[iRow].string11 = this.dataGridView1.Rows[iRow].Cells["string11"].Value.ToString();
            list[iRow].string12 = this.dataGridView1.Rows[iRow].Cells["string12"].Value.ToString();
            list[iRow].string13 = this.dataGridView1.Rows[iRow].Cells["string13"].Value.ToString();
            list[iRow].string14 = this.dataGridView1.Rows[iRow].Cells["string14"].Value.ToString();
            

        }
        #endregion
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicks on the header row arrive with a row index of -1 and are ignored.
            if (e.RowIndex < 0)
                return;
            string assetId = dataGridView1.Rows[e.RowIndex].Cells["assetId"].Value.ToString();
            // Column 1 is the `assetCode` link. It opens the item's edit form with mode "1" as a
            // modal dialog.
            if (e.ColumnIndex == 1)
            {
                lvc_mgt_edit editForm = new lvc_mgt_edit(assetId, "1");
                editForm.ShowDialog();
                editForm.Dispose();
            }
            // Column 9 is the delete link. After confirmation, the asset id is dropped from
            // `htIds`, the first list entry with that id is removed, and the grid is rebound.
            if(e.ColumnIndex==9)
            {
                if (MessageBox.Show("确定删除?", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
                {
                    htIds.Remove(assetId);
                    int index = -1;
                    for (int i = 0; i < list.Count; i++)
                    {
                        if (list[i].assetId == assetId)
                        {
                            index = i;
                            break;
                        }
                    }
                    list.RemoveAt(index);
                    this.dataGridView1.DataSource = new BindingList<MsLvc>(list);
 
                }
            }
        }
        private void txtCode_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter ('\r') marks the end of a scanned or typed code. A warehouse must be chosen
            // first because the lookup is made per warehouse.
            if (e.KeyChar == '\r')
            {
                if (txtAddressId.Text == string.Empty)
                {
                    MessageBox.Show("请先选择入库仓库!");
                    return;
                }
                GetCodeLvc();
            }
        }
        private void GetCodeLvc()
        {
            if (txtCode.Text != string.Empty)
            {
                LvcAstBLL lvcAstBLL = new LvcAstBLL();
                // Looks the code up within the current warehouse. A null result means no item
                // matched.
                MsLvc item = lvcAstBLL.GetCodeLvc(txtCode.Text, txtAddressId.Text);
                if (item!=null)
                {
                        // Duplicates are detected by asset id, so scanning an item already added
                        // from the picker is refused as well.
                        if (htIds.Contains(item.assetId))
                        {
                            System.Windows.Forms.MessageBox.Show("扫描条码物品已存在当前列表!");
                            return;
                        }
                        else
                        {
                            htIds.Add(item.assetId, item.assetId);
                            list.Add(item);
                        }
                    this.dataGridView1.DataSource = new BindingList<MsLvc>(list);
                }
            else
                {
                    System.Windows.Forms.MessageBox.Show("扫描条码不存在!");
                }
                
            }
        }
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Mode "0" is passed here and "1" by the confirm button. Any exception thrown
                // while saving is discarded.
                SaveIn("0");
            }
            catch { }
        }
        private void SaveIn(string type)
        {
            // Checks run in order: type selected, warehouse chosen, at least one line, then every
            // line has a quantity that is neither empty nor "0". The first failure shows a message
            // and stops.
            if (comType.SelectedIndex < 0)
            {
                MessageBox.Show("请选择入库类型!");
                return;
            }
            if (txtAddressId.Text == string.Empty)
            {
                MessageBox.Show("请选择入库仓库");
                return;
            }
            if (list.Count == 0)
            {
                MessageBox.Show("请添加入库明细!");
                return;
            }
            foreach (MsLvc m in list)
            {
                if (m.string11 == string.Empty||m.string11 == "0")
                {
                    MessageBox.Show("请维护完成入库单明细入库数量!");
                    return;
                }
            }
            // Header values are copied from the controls. `str10` carries `mId`, so an empty id
            // goes with a new record.
            MsInput mInput = new MsInput();
            mInput.str10 = mId;
            mInput.str20 = txtUserId.Text;
            mInput.str30 = txtDeptId.Text;
            mInput.str40 = datein.Text;
            mInput.str50 = txtRemark.Text;
            mInput.str70 = comType.SelectedValue.ToString();
            mInput.str90 = txtProviderId.Text;
            mInput.str230 = txtAddressId.Text;
            mInput.str110 = dateJB.Text;
            mInput.msInputRelList = new List<MsInputRel>();
            foreach (MsLvc m in list)
            {
                MsInputRel inputRel = new MsInputRel();
                inputRel.str10 = m.assetId;
                inputRel.str30 = m.string11;
                // Empty price and amount are set to "0" on the list items themselves before being
                // copied into the line record.
                if (m.string12 == string.Empty)
                    m.string12 = "0";
                inputRel.str40 = m.string12;
                inputRel.str130 = m.string14;
                if (m.string13 == string.Empty)
                    m.string13 = "0";
                inputRel.str270 = m.string13;
                mInput.msInputRelList.Add(inputRel);
            }
            LowValuesInBLL bll = new LowValuesInBLL();
            // A non-empty message from `CheckCount` means at least one line would exceed its stock
            // limit. Cancelling that prompt leaves the form open with nothing saved.
            string retmsg = CheckCount(mInput);
            if (retmsg != string.Empty)
            {
                if (MessageBox.Show(retmsg, "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
                {
                    MsResult bllresult = bll.SaveInput(mInput, type);
                    MessageBox.Show(bllresult.resultMsg);
                    // A resultNum of "-1" or "-999" keeps the form open. Any other value closes it
                    // with DialogResult.OK.
                    if (bllresult.resultNum != "-1" && bllresult.resultNum != "-999")
                    {
                        DialogResult = DialogResult.OK;
                        this.Close();
                    }
                }
            }
            else
            {
                // With no limit warnings, saving goes ahead without a prompt, and the result is
                // handled the same way as in the branch above.
                MsResult bllresult = bll.SaveInput(mInput, type);
                MessageBox.Show(bllresult.resultMsg);
                if (bllresult.resultNum != "-1" && bllresult.resultNum != "-999")
                {
                    DialogResult = DialogResult.OK;
                    this.Close();
                }
            }
        }
        /// <summary>
        /// For each line it queries stock for the warehouse and asset. Using the first row, it
        /// flags the line when stock plus the entered quantity (`str30`) exceeds `warningEnd`.
        /// Example: stock 95, quantity 10, limit 100 gives 105, so the asset code is added. Lines
        /// with no stock row are not checked. It returns one text line per flagged asset, or an
        /// empty string.
        /// </summary>
        private string CheckCount(MsInput msInputInfo)
        {
            string ret = string.Empty;
            string addressId = msInputInfo.str230;
            List<MsInputRel> mList = msInputInfo.msInputRelList;
            LvcAstBLL bll = new LvcAstBLL();

            foreach (MsInputRel info in mList)
            {
                DataSet storeDs = bll.GetStore(addressId, info.str10);
                if (storeDs != null && storeDs.Tables.Count > 0)
                {
                    if (storeDs.Tables[0].Rows.Count > 0)
                    {
                        
                        if (Convert.ToDecimal(storeDs.Tables[0].Rows[0]["instock"].ToString())
                            + Convert.ToDecimal(info.str30) > Convert.ToDecimal(storeDs.Tables[0].Rows[0]["warningEnd"].ToString()))
                        {
                            ret += string.Format("物料{0}超过库存上限;\n",storeDs.Tables[0].Rows[0]["assetCode"].ToString());
                    }
                }
            }
            }
            return ret;
        }

        private void btnConfirm_Click(object sender, EventArgs e)
        {
            try
            {
                // Same path as save, with mode "1".
                SaveIn("1");
            }
            catch { }
        }

        /// <summary>
        /// Resolves a typed provider name to an id when the name is non-empty and differs from the
        /// last resolved one in `txtProviderF`. An existing provider found by name supplies its id
        /// from the first matching row. Otherwise a new provider is created with that name, and its
        /// id comes back through `retId`.
        /// </summary>
        private void txtProvider_Leave(object sender, EventArgs e)
        {
            if (txtProvider.Text != string.Empty)
            {
                if (txtProviderF.Text == string.Empty||txtProvider.Text!=txtProviderF.Text)
                {
                    BaseLvcBLL lvcBLL = new BaseLvcBLL();
                    DataSet ds = lvcBLL.GetGYSforName(txtProvider.Text);
                    if (ds != null && ds.Tables.Count > 0)
                    {
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            // Recording the resolved name means leaving the box again without
                            // changing it skips the lookup.
                            txtProviderF.Text = txtProvider.Text;
                            txtProviderId.Text = ds.Tables[0].Rows[0]["LVC_A2_10"].ToString().Trim();
                        }
                        else
                        {
                            MsLvcProvider provider = new MsLvcProvider();
                            provider.str20 = txtProvider.Text;
                            provider.str110 = "0";
                            string retId = string.Empty;
                            bool saved = lvcBLL.SaveGYS(provider,ref retId);
                            if (saved)
                            {
                                txtProviderF.Text = txtProvider.Text;
                                txtProviderId.Text = retId;

                            }
                            else
                            {
                                // When creating the provider fails, the name is cleared so no
                                // unresolved name stays shown. The previous id field is left
                                // unchanged.
                                MessageBox.Show("供应商信息保存失败!");
                                txtProvider.Text = string.Empty;
                            }

                        }
                    }


                }



            }
        }

        private void lowvaluesin_edit_Load(object sender, EventArgs e)
        {
            this.Activate();
            SetControlStyle setControlStyle = new SetControlStyle();
            setControlStyle.SetGridViewStyle(ref dataGridView1);

            //全局捕捉Enter事件
            this.KeyPreview = true;
            this.KeyDown += new KeyEventHandler(lowvaluesin_edit_KeyDown);
        }
        /// <summary>
        /// When Enter is pressed in the scan box, its whole text is selected, so the next scanned
        /// code replaces the previous one instead of being appended.
        /// </summary>
        private void lowvaluesin_edit_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return && this.txtCode.Focused)
            {
                this.txtCode.Select(0, this.txtCode.Text.Length);
                this.txtCode.Focus();
            }
        }
    }
}
