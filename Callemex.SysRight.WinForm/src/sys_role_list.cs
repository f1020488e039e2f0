/*
 * A role-permission editing form: the tree lists the roles the logged-in user may manage, and
 * picking one loads its name, user range and permissions into the right-hand side. The permission
 * area is rebuilt from menu XML as generated checkboxes whose names encode their place in the menu
 * (layer-one id, layer-two id, layer-three id, then a one-character leaf sign), and both the
 * cascade handler and the save path parse those names back. Editing state lives in the underscored
 * fields: _RoleId decides insert versus update, _MsRole decides which boxes start ticked, and the
 * range fields feed the saved XML. _MsRole must be set or nulled before createPurViewMenus runs,
 * because the checkbox builders read it while creating boxes. Saving assembles a ROLE XML string
 * by concatenation and passes it to RoleBLL.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using System.Xml;

using System.Linq;
using System.Xml.Serialization;
using System.Xml.Linq;

using Callemex.Message;
using Callemex.Interface;
using Callemex.Utils;
using Callemex.SysLogin.WinForm;

namespace Callemex.SysRight.WinForm
{
    public partial class sys_role_list : Form
    {
        #region 变量

        /// <summary>
        /// Range type, taken from the loaded role's UserSign or from the range dialog; written into
        /// USERSIGN on save.
        /// </summary>
        private string _SelectSign = string.Empty;
        /// <summary>
        /// Range ids as one string, written unchanged into USERRANGEID; set from the loaded role or
        /// from the range dialog.
        /// </summary>
        private string _SelectRoleIds = string.Empty;
        /// <summary>
        /// Range names written into USERRANGENAME; after a tree selection this is the comma form of
        /// UserRangeName, so a loaded "A\nB" is saved back as "A,B".
        /// </summary>
        private string _SelectRoleNames = string.Empty;
        private List<DictLib> _SelectList = new List<DictLib>();
        private DataSet _RoleRightDataSet = new DataSet();
        /// <summary>
        /// Id of the role being edited, as text; empty means a new role, so saveRole calls AddNew,
        /// and after a successful insert it holds the returned id so later saves call Update.
        /// Delete also requires it to be non-empty.
        /// </summary>
        private string _RoleId = string.Empty;
        /// <summary>
        /// Role loaded by the last tree selection, or null after InitForm; the checkbox builders
        /// read its Purview to decide which boxes start ticked.
        /// </summary>
        private MsRole _MsRole = new MsRole();

        /// <summary>
        /// Menu ids, each stored as both key and value, gathered from the loaded role's OperPurview
        /// and from boxes ticked at save time; the code here only adds to it.
        /// </summary>
        private Hashtable _HasSelectedMenuId = new Hashtable();

        #endregion

        #region 方法

        public sys_role_list()
        {
            // Must come first: the tree and the panel it creates are what the two loaders below
            // fill.
            InitializeComponent();

            // An exception from loading roles or menus is shown in a message box instead of
            // leaving the constructor, so the form still opens; a failure in InitTreeView also
            // skips the menu build.
            try
            {
                InitTreeView();

                createPurViewMenus();

            }
            catch (Exception ex)
            {

                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }


        /// <summary>
        /// 初始化treeview
        /// </summary>
        private void InitTreeView()
        {
            // Clearing first lets this be called again, as save, new and delete do to reload the
            // role list.
            treeView1.Nodes.Clear();
            // The root carries no Tag, so selecting it in treeView1_AfterSelect loads no role.
            TreeNode oRoot = new TreeNode();
            oRoot.Text = "角色列表";
            treeView1.Nodes.Add(oRoot);
            oRoot.ExpandAll();

            createSubNodes(ref oRoot);
        }

        private void createSubNodes(ref TreeNode oRoot)
        {
            LoginUser loginUserInfo = Callemex.Utils.Common.MsLoginUser;

            string userType = loginUserInfo.UserType;
            string roleType = "";
            // Maps the login user type to the role-type filter: "0" gives "0", "1" gives "1", and
            // any other user type passes an empty role type.
            switch (userType)
            {
                case "0": roleType = "0";  //企业角色
                    break;
                case "1": roleType = "1"; //组织角色
                    break;
                default: break;
            }
            RoleBLL roleBLL = new RoleBLL();
            string roleXML = roleBLL.GetRoles(loginUserInfo.OrganId, roleType, loginUserInfo.UserId);//获取所有可以管理的角色

            // The reply is parsed as XML, so text that is not XML throws here; from the
            // constructor that lands in its message box.
            XElement roles = XElement.Parse(roleXML);
            IEnumerable<XElement> roleE = from eRole in roles.Elements("ROLE")
                                          select eRole;
            foreach (XElement er in roleE)
            {
                TreeNode node = new TreeNode();
                // Element returns null for a missing child, so a ROLE without ROLENAME or ROLEID
                // makes .Value throw.
                node.Text = er.Element("ROLENAME").Value;
                // The id stays a string in Tag; treeView1_AfterSelect copies it into _RoleId.
                node.Tag = er.Element("ROLEID").Value;
                node.Expand();
                oRoot.Nodes.Add(node);
            }
        }
      
        
        #endregion


        #region 事件

      

        /// <summary>
        /// treeview选择事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Cleared on every selection so the range list never mixes names from two roles.
            listRoleUser.Items.Clear();
            TreeNode node = e.Node;
            if (node.Tag != null)
            {
                _RoleId = node.Tag.ToString();

                RoleBLL roleBLL = new RoleBLL();
                MsRole mr = new MsRole();
                // The role arrives as raw XML and is handed over through RoleXML; RoleName,
                // UserRangeName, UserSign, UserRangeId and Purview are then read from mr.
                string roleXML = roleBLL.GetRoleXMLById(_RoleId);
                mr.RoleXML = roleXML;

                // Set before the createPurViewMenus call at the end, which reads it to tick the
                // boxes.
                _MsRole = mr;
                if (mr != null)
                {
                    txtRoleName.Text = mr.RoleName;

                    string rangeNames = mr.UserRangeName;
                    if (!string.IsNullOrEmpty(rangeNames))
                    {
                        rangeNames = mr.UserRangeName;
                        // Newlines become commas so both separators split the same way: "A\nB,C"
                        // lists A, B and C.
                        rangeNames = rangeNames.Replace("\n", ",");

                        string[] names = rangeNames.Split(',');
                        for (int i = 0; i < names.Length; i++)
                        {
                            listRoleUser.Items.Add(names[i]);
                        }
                    }
                    // The selected role's range (empty when it has none) is what 保存 stores.
                    _SelectSign = mr.UserSign;
                    _SelectRoleIds = mr.UserRangeId;
                    _SelectRoleNames = rangeNames;

                    if (mr.Purview != null)
                    {
                        // Each id in the comma-separated OperPurview is recorded; "12,15" adds
                        // keys "12" and "15".
                        string modperv = mr.Purview.OperPurview;
                        string[] modpervArr = modperv.Split(',');
                        for (int i = 0; i < modpervArr.Length; i++)
                        {
                            _HasSelectedMenuId[modpervArr[i]] = modpervArr[i];
                        }
                    }
                    
                }

            }

            // Runs for every selection, rebuilding the whole permission panel against whatever
            // _MsRole now holds.
            createPurViewMenus();
        }

        private void BtnNew_Click(object sender, EventArgs e)
        {
            InitForm();
        }

        /// <summary>
        /// Puts the form back to a blank new role: no id, no name, no range, no loaded role.
        /// </summary>
        private void InitForm()
        {
            _RoleId = "";
            txtRoleName.Text = "";
            _SelectSign = "";
            _SelectRoleIds = "";
            _SelectRoleNames = "";
            // Nulling the role before createPurViewMenus sends every builder down its unticked
            // branch, so the panel comes back with nothing ticked.
            _MsRole = null;

            // Reloads the role list, which also drops the current tree selection.
            InitTreeView();

            createPurViewMenus();

            listRoleUser.Items.Clear();
        }

        

        private void BtnSave_Click(object sender, EventArgs e)
        {
            // An empty name is rejected before any call to RoleBLL.
            if (string.IsNullOrEmpty(txtRoleName.Text))
            {
                MessageBox.Show("请输入角色名称！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            //如果角色名称存在则提示，不能保存
            RoleBLL roleBLL = new RoleBLL();
            // True means the name is already taken; the name, the current _RoleId and the user's
            // organ id are all passed to the check.
            bool isCheckRoleName = roleBLL.CheckRoleNameExist(txtRoleName.Text, _RoleId, Callemex.Utils.Common.MsLoginUser.OrganId);
            if (!isCheckRoleName)
            {
                MsResult mr = saveRole();
                // A positive resultNum means success; Convert.ToInt32 throws on non-numeric text,
                // and this handler does not catch it.
                if (Convert.ToInt32(mr.resultNum) > 0)
                {
                    MessageBox.Show(mr.resultMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    //重新加载角色类型树形菜单
                    InitTreeView();
                }
                else
                {
                    MessageBox.Show(mr.resultMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            else
            {
                MessageBox.Show("角色已经存在！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Same check-then-save flow as BtnSave_Click; on success InitForm clears the form and
        /// unticks every box, ready for the next role.
        /// </summary>
        private void BtnSaveNew_Click(object sender, EventArgs e)
        {
            //如果角色名称存在则提示，不能保存
            RoleBLL roleBLL = new RoleBLL();
            bool isCheckRoleName = roleBLL.CheckRoleNameExist(txtRoleName.Text, _RoleId, Callemex.Utils.Common.MsLoginUser.OrganId);
            if (!isCheckRoleName)
            {
                MsResult mr = saveRole();
                if (Convert.ToInt32(mr.resultNum) > 0)
                {
                    MessageBox.Show(mr.resultMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    //重新加载角色类型树形菜单
                    InitForm();
                }
                else
                {
                    MessageBox.Show(mr.resultMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            else
            {
                MessageBox.Show("角色已经存在！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void BtnDelete_Click(object sender, EventArgs e)
        {
            // _RoleId is empty for a role that has not been saved or selected, so there is nothing
            // to delete.
            if (!string.IsNullOrEmpty(_RoleId))
            {
                DialogResult result = MessageBox.Show("确定要删除角色[" + txtRoleName.Text + "]?", "删除", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (result == DialogResult.OK)
                {
                    RoleBLL roleBLL = new RoleBLL();
                    // Only the id goes to the delete call; Convert.ToInt32 throws if _RoleId is
                    // not numeric text.
                    MsRole mr = new MsRole(Convert.ToInt32(_RoleId));
                    MsResult mrRult = roleBLL.Delete(mr);
                    // Delete reports success through resultBool, whereas saving reports it through
                    // resultNum.
                    if (mrRult.resultBool)
                    {
                        MessageBox.Show("删除角色成功！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);

                        InitTreeView();
                        InitForm();
                    }
                    else
                    {
                        MessageBox.Show(mrRult.resultMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }
            }
            else
            {
                MessageBox.Show("请选择要删除的记录！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// 保存角色权限设置
        /// </summary>
        private MsResult saveRole()
        {
            RoleBLL roleBLL = new RoleBLL();

            // The ROLE XML is built by string concatenation; only ROLENAME is wrapped in CDATA,
            // the other values go in as they are.
            StringBuilder sbRight = new StringBuilder();
            sbRight.Append("<ROLE>");
            sbRight.Append("<ROLEID>").Append(_RoleId).Append("</ROLEID>");
            sbRight.Append("<ROLENAME><![CDATA[").Append(txtRoleName.Text).Append("]]></ROLENAME>");
            sbRight.Append("<ROLEDESC></ROLEDESC>");
            // The range fields come from the last tree selection or the range dialog, whichever
            // ran later.
            sbRight.Append("<USERSIGN>").Append(_SelectSign).Append("</USERSIGN>");
            sbRight.Append("<USERRANGEID>").Append(_SelectRoleIds).Append("</USERRANGEID>");
            sbRight.Append("<USERRANGENAME>").Append(_SelectRoleNames).Append("</USERRANGENAME>");
            // Role type is the login user's type, the same value createSubNodes filters on for the
            // "0" and "1" user types.
            sbRight.Append("<ROLETYPE>").Append(Callemex.Utils.Common.MsLoginUser.UserType).Append("</ROLETYPE>");
            sbRight.Append("<EFFECT></EFFECT>");
            // System fields from SessionExt and then the PURVIEW block go inside ROLE before it is
            // closed.
            sbRight.Append(SessionExt.GetSysFieldXML());

            sbRight.Append(getPurViewXML());

            sbRight.Append("</ROLE>");

            MsRole mr = new MsRole(sbRight.ToString());

            MsResult mrResult = new MsResult();
            // An empty _RoleId inserts; any other value updates the role with that id.
            if (string.IsNullOrEmpty(_RoleId))
            {
                mrResult = roleBLL.AddNew(mr);
                if (Convert.ToInt32(mrResult.resultNum) > 0)
                {
                    // Keeping the new id makes a second Save on the same form update this role
                    // instead of inserting another.
                    _RoleId = mrResult.resultNum;
                }
            }
            else
            {
                mrResult = roleBLL.Update(mr);
            }
            return mrResult;
        }

        private string getPurViewXML()
        {
            string returnStr = "";
            StringBuilder sbPurView = new StringBuilder("<PURVIEW>");
            
            StringBuilder sbOpear = new StringBuilder("<OPER>");
            string itemName;
            string[] arrMenuName;
            string itemType;
            string menuId;

            #region 设置权限性息

            // Only ticked checkboxes in the generated permission panel count, and each box's
            // meaning comes solely from its name.
            foreach (Control c in splitContainer2.Panel2.Controls)
            {
                if (c is CheckBox)
                {
                    CheckBox cbx = (CheckBox)c;
                    if (cbx.Checked)
                    {
                        itemName = cbx.Name;

                        // Names split on "_": "chk_oper_3_12_1" gives type "1" (the leaf sign) and
                        // menu id "12"; "chk_mod_5_0" gives type "0" and id "5".
                        arrMenuName = itemName.Split('_');
                        itemType = arrMenuName[arrMenuName.Length - 1];
                        menuId = arrMenuName[arrMenuName.Length - 2];

                        if (!_HasSelectedMenuId.ContainsKey(menuId))
                        {
                            _HasSelectedMenuId[menuId] = menuId;
                        }
                        // A box whose name ends in "1" adds a MENU entry under OPER with empty
                        // data-range fields; type "0" adds nothing here.
                        switch (itemType)
                        {
                            case "0":
                                returnStr += "";
                                break;

                            case "1":
                                sbOpear.Append("<MENU><MENUID>").Append(menuId).Append("</MENUID>");
                                sbOpear.Append("<DATARANGESIGN>").Append("").Append("</DATARANGESIGN>");
                                sbOpear.Append("<DATARANGETYPE>").Append("").Append("</DATARANGETYPE>");
                                sbOpear.Append("<CUSTOM><TYPE>").Append("").Append("</TYPE>");
                                sbOpear.Append("<RANGEID>").Append("").Append("</RANGEID>");
                                sbOpear.Append("<RANGENAME><![CDATA[").Append("").Append("]]></RANGENAME>");
                                sbOpear.Append("</CUSTOM></MENU>");
                                break;
                            case "2":
                                returnStr = "";
                                break;

                            default:
                                break;
                        }
                        // Module boxes ("chk_mod_…") add their id to the MOD list; operation boxes
                        // ending in "_0", such as layer-one "chk_oper_3_0", add nothing at all.
                        if (arrMenuName[1] == "mod")
                        {
                            returnStr += menuId + ",";
                        }
                    }
                }
            }

            #endregion

            sbOpear.Append("</OPER>");

            // The trailing comma is trimmed: ticked modules 5 and 7 give <MOD>5,7</MOD>, none
            // gives <MOD></MOD>.
            sbPurView.Append("<MOD>").Append(returnStr.TrimEnd(',')).Append("</MOD>");
            sbPurView.Append(sbOpear.ToString());
            sbPurView.Append("</PURVIEW>");

            return sbPurView.ToString();
        }

        #region 角色范围设置
        private void linkLabel1_Click(object sender, EventArgs e)
        {
            string selectType = "2"; //1选择树型数据,2选择人员
            string selectIds = string.Empty;
            // The list items, which are range names, are joined as the dialog's preselection;
            // items A and B give "A,B".
            for (int i = 0; i < listRoleUser.Items.Count; i++)
            {
                selectIds += listRoleUser.Items[i].ToString() + ",";
            }

            selectIds = selectIds.TrimEnd(new char[] { ',' });

            // The first argument "2" is the selection type noted above.
            sys_range_select frmRangeSelect = new sys_range_select(selectType, selectIds);
            // On any result other than OK the range fields and the list stay as they were.
            if (frmRangeSelect.ShowDialog() == DialogResult.OK)
            {
                listRoleUser.Items.Clear();
                string selectedIDs = frmRangeSelect.SelectIds;
                string selectedNames = frmRangeSelect.SelectNames;
                // The dialog's type, ids and names replace the range state that saveRole writes
                // out.
                _SelectSign = frmRangeSelect.SelectType;
                _SelectRoleIds = selectedIDs;
                _SelectRoleNames = selectedNames;
                if (!string.IsNullOrEmpty(selectedNames))
                {
                    string[] selectIdArr = selectedIDs.Split(new char[] { ',' });
                    string[] selectNameArr = selectedNames.Split(new char[] { ',' });
                    for (int i = 0; i < selectNameArr.Length; i++)
                    {
                        // Each name is trimmed, so "A, B" lists as A and B.
                        listRoleUser.Items.Add(selectNameArr[i].Trim());
                    }
                }                
            }
            // Disposed after every outcome, since a form shown with ShowDialog is not disposed
            // when it closes.
            frmRangeSelect.Dispose();
        }
        #endregion

        private void createPurViewMenus()
        {
            LoginUser loginUserInfo = Callemex.Utils.Common.MsLoginUser;
            MenuBLL menuBLL = new MenuBLL();
            // Menus are fetched for the login user; for user type "0" the XML is first pruned by
            // dealMenuXML before the boxes are built.
            string menuXML = menuBLL.GetPurViewMenusXML(loginUserInfo);
            if (loginUserInfo.UserType == "0")
                menuXML = dealMenuXML(menuXML);
            loginUserInfo = null;
            // Builds the checkbox panel from the (possibly pruned) XML.
            analysisPurViewMenus(menuXML);
        }

        /// <summary>
        /// 对企业管理角色需要处理菜单列表，主要是将没有对应权限的菜单删除
        /// </summary>
        /// <param name="strMenuXML"></param>
        /// <returns></returns>
        private string dealMenuXML(string strMenuXML)
        {
            // Keeps a menu entry only if it, or something below it, has PURSIGN "1".
            XmlDocument xd = new XmlDocument();
            xd.LoadXml(strMenuXML);
            XmlNode xn = xd.DocumentElement;
            XmlNodeList xnl1 = xn.SelectNodes("LAYONE");
            int i1 = xnl1.Count;
            XmlNode xmlNode1;
            
            bool allDelete1 = true;
            // Each level is walked from the last index to the first while nodes are being removed.
            for (int i = i1-1; i >= 0; i--)
            {
                allDelete1 = true;
                xmlNode1 = xnl1[i];
                XmlNodeList xnl2 = xmlNode1.SelectNodes("LAYTWO");
                int i2 = xnl2.Count;
                XmlNode xmlNode2;
                bool allDelete2 = true;
                for (int j = i2-1; j >= 0; j--)
                {
                    allDelete2 = true;
                    xmlNode2 = xnl2[j];
                    // Any LEAF value other than "0" sends the node to the else branch, where its
                    // own PURSIGN decides.
                    if (xmlNode2.Attributes.GetNamedItem("LEAF").Value == "0")//根据叶子节点的创建
                    {
                        XmlNodeList xnl3 = xmlNode2.SelectNodes("LAYTHREE");
                        int i3 = xnl3.Count;
                        XmlNode xmlNode3;
                        bool allDelete3 = true;
                        for (int k = i3-1; k >= 0; k--)
                        {
                            allDelete3 = true;
                            xmlNode3 = xnl3[k];

                            // One permitted LAYTHREE clears the delete flags of its LAYTWO and
                            // LAYONE as well.
                            if (xmlNode3.SelectSingleNode("PURSIGN").InnerText == "1")//有权限
                            {
                                allDelete3 = false;
                                allDelete2 = false;
                                allDelete1 = false;
                            }
                            if (allDelete3)
                                xmlNode2.RemoveChild(xmlNode3);
                        }
                    }                    
                    else
                    {
                        if (xmlNode2.SelectSingleNode("PURSIGN").InnerText == "1")//有权限
                        {
                            allDelete2 = false;
                            allDelete1 = false;
                        }
                    }
                    if (allDelete2)
                        xmlNode1.RemoveChild(xmlNode2);
                }
                // A LAYONE goes when none of its LAYTWO entries survived, including one with no
                // LAYTWO at all; a LAYONE whose leaves have PURSIGN "0" and "1" keeps only the
                // second and stays.
                if (allDelete1)
                    xn.RemoveChild(xmlNode1);
            }
            // The root element's OuterXml is returned, so the string begins at the root tag.
            string strXML = xn.OuterXml;
            xd = null;
            return strXML;
        }

        private void analysisPurViewMenus(string strMenuXML)
        {
            // Null or empty XML, or a root without children, returns before the panel is touched.
            if (string.IsNullOrEmpty(strMenuXML))
                return;
            XmlDocument xd = new XmlDocument();
            xd.LoadXml(strMenuXML);
            XmlNode xn = xd.DocumentElement;
            if (!xn.HasChildNodes)
            {
                return;
            }
            XmlNodeList xnllayone = xn.SelectNodes("LAYONE");
            XmlNode xmlnodeLayOne;
            string oper = "";

            // Every previously generated control is removed, so the name-based cascade and save
            // only ever see the current set.
            splitContainer2.Panel2.Controls.Clear();
            int intX;
            int intY;
            int rowSplit;
            int laySplit;
            int chkWidth;
            if (null != xnllayone && xnllayone.Count > 0)
            {
                // Layout: rows 25 pixels apart, each nested level indented 20 from x 50, boxes 120
                // wide. The y cursor goes by ref through every builder, so rows stack in document
                // order: first LAYONE at (50, 25), its first LAYTWO at (70, 50), that entry's
                // first LAYTHREE at (90, 75).
                intX = 50;
                intY = 0;
                rowSplit = 25;
                laySplit = 20;
                chkWidth = 120;

                for (int i = 0; i < xnllayone.Count; i++)
                {
                    xmlnodeLayOne = xnllayone[i];
                    oper = xmlnodeLayOne.Attributes.GetNamedItem("OPER").Value;
                    intY = intY + rowSplit;

                    // OPER "0" marks a module entry drawn as one checkbox; any other value draws a
                    // layer-one operation box followed by its whole subtree.
                    if (oper == "0")
                    {
                        addModMenu(xmlnodeLayOne, intX, ref intY, rowSplit, laySplit, chkWidth);
                    }
                    else
                    {
                        addOperMenu(xmlnodeLayOne, intX, ref intY, rowSplit, laySplit, chkWidth);
                    }
                }
            }
        }

        private void addModMenu(XmlNode oLayOne, int intX, ref int intY, int rowSplit, int laySplit, int checkWidth)
        {
            if (null == oLayOne)
                return;
            string menuId = oLayOne.SelectSingleNode("ID").InnerText;
            string menuName = oLayOne.SelectSingleNode("NAME").InnerText;
            bool modChecked = false;
            // Ticked when the StringLib built from the role's ModPurview reports the id; with no
            // loaded role or no Purview the box starts unticked.
            if (null != _MsRole && null != _MsRole.Purview)
            {
                StringLib stringLib = new StringLib(_MsRole.Purview.ModPurview);
                modChecked = stringLib.Contains(menuId);
            }
            else
            {
                modChecked = false;
            }

            CheckBox chk = new CheckBox();
            chk.Location = new System.Drawing.Point(intX, intY);
            chk.Size = new System.Drawing.Size(checkWidth, 16);
            // The "mod" part is what getPurViewXML checks to list this id under MOD.
            chk.Name = "chk_mod_" + menuId + "_0";
            chk.Text = menuName;
            chk.Checked = modChecked;
            // The handler is attached after Checked is set, so building the panel raises no
            // cascade.
            chk.CheckedChanged += new EventHandler(checkBox_CheckedChanged);

            splitContainer2.Panel2.Controls.Add(chk);
        }

        private void addOperMenu(XmlNode oLayOne, int intX, ref int intY, int rowSplit, int laySplit, int checkWidth)
        {
            if (null == oLayOne)
                return;
            string menuId = oLayOne.SelectSingleNode("ID").InnerText;
            string menuName = oLayOne.SelectSingleNode("NAME").InnerText;

            bool modChecked = false;
            // The layer-one operation box is ticked from ModPurview, the same way module boxes
            // are.
            if (null != _MsRole && null != _MsRole.Purview)
            {
                StringLib stringLib = new StringLib(_MsRole.Purview.ModPurview);
                modChecked = stringLib.Contains(menuId);
            }
            else
            {
                modChecked = false;
            }

            CheckBox chk = new CheckBox();
            chk.Location = new System.Drawing.Point(intX, intY);
            chk.Size = new System.Drawing.Size(checkWidth, 16);
            // "chk_oper_{id}_0" minus its "_0" is the prefix of every descendant's name, which is
            // how checkBox_CheckedChanged finds them: id 3 reaches "chk_oper_3_12_1".
            chk.Name = "chk_oper_" + menuId + "_0";
            chk.Text = menuName;
            chk.Checked = modChecked;
            chk.CheckedChanged += new EventHandler(checkBox_CheckedChanged);
            splitContainer2.Panel2.Controls.Add(chk);


            // The shared y cursor is passed on, so the subtree rows follow directly under this
            // box.
            XmlNodeList xnllaytwo = oLayOne.SelectNodes("LAYTWO");
            createLayTwoOperMenus(xnllaytwo, menuId, intX, ref intY, rowSplit, laySplit, checkWidth);

        }

        private void createLayTwoOperMenus(XmlNodeList oLayTwos, string sLayOneId, int intX, ref int intY, int rowSplit, int laySplit, int checkWidth)
        {
            if (null == oLayTwos)
                return;
            bool hasLayTwoMenu = (oLayTwos.Count == 0) ? false : true;
            XmlNode xmlnodeLaytwo;
            string menuId = "";
            string menuName = "";
            string leafSign = "";
            string itemName = "";
            string sDataRangeSign = "";
            bool isChecked = true;

            string layOneTwoId = "";

            // One level of indent; intX is passed by value, so the caller's x is unchanged.
            intX += laySplit;

            for (int i = 0; i < oLayTwos.Count; i++)
            {
                intY = intY + rowSplit;
                xmlnodeLaytwo = oLayTwos[i];
                menuId = xmlnodeLaytwo.SelectSingleNode("ID").InnerText;
                menuName = xmlnodeLaytwo.SelectSingleNode("NAME").InnerText;
                leafSign = xmlnodeLaytwo.Attributes.GetNamedItem("LEAF").Value;
                // The combined id carries into the layer-three names; layer one 3 and menu 12 with
                // leaf "1" give "chk_oper_3_12_1".
                layOneTwoId = sLayOneId + "_" + menuId;
                itemName = "chk_oper_" + layOneTwoId + "_" + leafSign;
                sDataRangeSign = xmlnodeLaytwo.SelectSingleNode("DATARANGESIGN").InnerText;

                CheckBox chk = new CheckBox();
                // A leaf ("1") is ticked if OperPurview holds its id; any other sign is ticked
                // only when all its LAYTHREE children are, per IsAllCheckedLayThree.
                if (leafSign == "1")
                {
                    if (null != _MsRole && null != _MsRole.Purview)
                    {
                        StringLib stringLib = new StringLib(_MsRole.Purview.OperPurview);
                        isChecked = stringLib.Contains(menuId);
                    }
                    else
                    {
                        isChecked = false;
                    }
                }
                else
                {
                    isChecked = IsAllCheckedLayThree(xmlnodeLaytwo);
                }

                chk.Location = new System.Drawing.Point(intX, intY);
                chk.Size = new System.Drawing.Size(checkWidth, 16);
                chk.Name = itemName;
                chk.Text = menuName;
                chk.Checked = isChecked;
                chk.CheckedChanged += new EventHandler(checkBox_CheckedChanged);
                splitContainer2.Panel2.Controls.Add(chk);

                // Only LEAF "0" draws LAYTHREE children, each one row lower and one level further
                // in.
                if (leafSign == "0")
                {
                    XmlNodeList xmlnodeLaythrees = xmlnodeLaytwo.SelectNodes("LAYTHREE");
                    createLayThreeOperMenus(xmlnodeLaythrees, layOneTwoId, intX, ref intY, rowSplit, laySplit, checkWidth);
                }

            }
        }

        private void createLayThreeOperMenus(XmlNodeList oLayThrees, string sLayTwoId, int intX, ref int intY, int rowSplit, int laySplit, int checkWidth)
        {
            if (null == oLayThrees)
                return;
            bool isChecked = false;
            XmlNode xmlnodeLayThree;
            string menuId = "";
            string menuName = "";
            string leafSign = "";
            string itemName = "";
            string sDataRangeSign = "";
            // A second indent on top of the layer-two x, which gives x 90 in the default layout.
            intX += laySplit;
            for (int i = 0, length = oLayThrees.Count; i < length; i++)
            {
                intY = intY + rowSplit;
                xmlnodeLayThree = oLayThrees[i];
                menuId = xmlnodeLayThree.SelectSingleNode("ID").InnerText;
                menuName = xmlnodeLayThree.SelectSingleNode("NAME").InnerText;
                leafSign = xmlnodeLayThree.Attributes.GetNamedItem("LEAF").Value;
                // The full path is encoded: id 40 under 3 and 12 with leaf "1" becomes
                // "chk_oper_3_12_40_1".
                itemName = "chk_oper_" + sLayTwoId + "_" + menuId + "_" + leafSign;
                sDataRangeSign = xmlnodeLayThree.SelectSingleNode("DATARANGESIGN").InnerText;
                // Ticked from OperPurview like layer-two leaves; no role or no Purview leaves it
                // unticked.
                if (null != _MsRole && null != _MsRole.Purview)
                {
                    StringLib stringLib = new StringLib(_MsRole.Purview.OperPurview);
                    isChecked = stringLib.Contains(menuId);
                }
                else
                {
                    isChecked = false;
                }
                CheckBox chk = new CheckBox();
                chk.Location = new System.Drawing.Point(intX, intY);
                chk.Size = new System.Drawing.Size(checkWidth, 16);
                chk.Name = itemName;
                chk.Text = menuName;
                chk.Checked = isChecked;
                chk.CheckedChanged += new EventHandler(checkBox_CheckedChanged);
                splitContainer2.Panel2.Controls.Add(chk);
            }
        }

        /// <summary>
        /// 判断三级菜单下子菜单权限是否全选
        /// </summary>
        /// <param name="oLayTwo"></param>
        /// <returns></returns>
        private bool IsAllCheckedLayThree(XmlNode oLayTwo)
        {
            // Any missing input (no role, no Purview, empty OperPurview, no node, no LAYTHREE
            // children) returns false, so a parent without children never starts ticked.
            if (null == _MsRole)
            {
                return false;
            }
            if (null == _MsRole.Purview)
                return false;
            string operPurview = _MsRole.Purview.OperPurview;
            if (string.IsNullOrEmpty(operPurview))
                return false;
            if (null == oLayTwo)
                return false;
            XmlNodeList oLayThrees = oLayTwo.SelectNodes("LAYTHREE");
            if (null == oLayThrees || oLayThrees.Count == 0)
                return false;
            string menuId = "";
            int count = oLayThrees.Count;
            XmlNode oLayThree;
            StringLib oStringLib = new StringLib(operPurview);
            bool isChecked = true;
            // Stops at the first id that StringLib does not report: children 40 and 41 with
            // OperPurview holding only 40 return false.
            for (int i = 0; i < count; i++)
            {
                oLayThree = oLayThrees[i];
                menuId = oLayThree.SelectSingleNode("ID").InnerText;
                isChecked = oStringLib.Contains(menuId);
                if (!isChecked)
                {
                    break;
                }
            }
            return isChecked;
        }

        private void comboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Copies one combo box's selected index onto related combo boxes in the permission
            // panel, chosen by name.
            ComboBox cbx = (ComboBox)sender;
            string comboName = cbx.Name;
            // Dropping the last two characters gives the match text; unlike the checkbox handler
            // it matches with Contains, so the text may sit anywhere in another name.
            comboName = comboName.Substring(0, comboName.Length - 2);
            string compareName = string.Empty;
            foreach (Control c in splitContainer2.Panel2.Controls)
            {
                if (c is ComboBox)
                {
                    ComboBox cBoxitem = (ComboBox)c;
                    compareName = cBoxitem.Name;
                    if (compareName != comboName)
                    {
                        if (compareName.Contains(comboName))
                        {
                            // Names containing "_B" or "_C" keep their own selection.
                            if (!compareName.Contains("_B") && !compareName.Contains("_C"))
                            {
                                cBoxitem.SelectedIndex = cbx.SelectedIndex;
                            }
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Cascades a tick down the generated tree by name. Dropping the trailing "_x" leaf sign
        /// gives a prefix, and every checkbox whose name starts with that prefix and "_" (the box's
        /// own children) takes this box's state. For example, "chk_oper_3_0" becomes "chk_oper_3",
        /// which matches "chk_oper_3_12_0" and "chk_oper_3_12_7_1" but not "chk_oper_30_0". Each
        /// change raises this handler again for the child, so the cascade runs through every level.
        /// A box already in the same state raises nothing, which ends it. This relies on every leaf
        /// sign being one character.
        /// </summary>
        private void checkBox_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox cbx = (CheckBox)sender;
            string cbxName = cbx.Name;
            cbxName = cbxName.Substring(0, cbxName.Length - 2);
            string compareName = string.Empty;
            // Only descendants change: unticking a child never unticks its parent, and the Panel1
            // controls are never touched.
            foreach (Control c in splitContainer2.Panel2.Controls)
            {
                if (c is CheckBox)
                {
                    CheckBox cBoxitem = (CheckBox)c;
                    compareName = cBoxitem.Name;
                    if (compareName != cbxName)
                    {
                        if (compareName.StartsWith(cbxName + "_"))
                        {
                            cBoxitem.Checked = cbx.Checked;
                        }
                    }

                }
            }
        }

        #endregion

    }
}
