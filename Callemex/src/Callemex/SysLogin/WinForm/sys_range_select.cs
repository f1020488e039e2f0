/*
 * Lets the caller pick a range of people, departments, positions or levels and returns the choice
 * as comma-joined names and ids through SelectType, SelectIds and SelectNames. The constructors
 * that take a range code check one range radio button, and that raises its CheckedChanged handler,
 * which loads the login organization's items as XML from the SysOrgan business classes into an
 * available list. Items move between available and selected lists by buttons or double-clicks; in
 * user mode a second panel narrows the user list by a department, position or level condition,
 * written as a small XML fragment and then turned into SQL filter text. _OtherHashTable maps every
 * display name seen to its id, and BtnSave_Click reads it to build the ids before it sets
 * DialogResult to OK and hides the form.
 */
using System;
using System.Text;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Xml;

namespace Callemex.SysLogin.WinForm
{
    public partial class sys_range_select : Form
    {
        /// <summary>
        /// Range code set by the constructor: "0" users, "1" departments, "2" positions, "3"
        /// levels. InitControl turns an empty value into "0", and InitSelectedName uses the code to
        /// choose the target list.
        /// </summary>
        string _RangeType = string.Empty;
        /// <summary>
        /// Comma-separated names to show as already selected; _SelectedIds holds the matching ids
        /// in the same order.
        /// </summary>
        string _SelectedNames = string.Empty;
        /// <summary>
        /// Maps each display name to its id and is filled from every loaded list and from the
        /// preset names. getWhereSting and getSelectedName take ids only from here. It is never
        /// cleared, so names from every range and condition loaded so far stay in it.
        /// </summary>
        System.Collections.Hashtable _OtherHashTable = new System.Collections.Hashtable();
        System.Collections.Hashtable _UserHashTable = new System.Collections.Hashtable();
        string _SelectedIds = string.Empty;
        #region 变量

        /// <summary>
        /// Results for the caller, filled by BtnSave_Click: the range code and the comma-joined ids
        /// and names in list order.
        /// </summary>
        string selectType = string.Empty;
        string selectIds = string.Empty;
        string selectNames = string.Empty;
        #endregion

        #region 屬性
        public string SelectType
        {
            get { return selectType; }
            set { selectType = value; }
        }

        public string SelectIds
        {
            get { return selectIds; }
            set { selectIds = value; }
        }

        public string SelectNames
        {
            get { return selectNames; }
            set { selectNames = value; }
        }
        #endregion

        #region 構造方法

        /// <summary>
        /// 選擇器
        /// </summary>
        public sys_range_select()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Checking a range button inside InitControl raises its CheckedChanged handler, so the
        /// lists are already loaded when the constructor returns.
        /// </summary>
        public sys_range_select( String rangeType)
        {
            InitializeComponent();
            _RangeType = rangeType;
            this.InitControl();
        }

        /// <summary>
        /// InitSelectedName must run after InitControl, because the handlers that InitControl
        /// triggers clear lsbSelected and would drop preset names added before them.
        /// </summary>
        public sys_range_select(string rangeType,string selectedNames)
        {
            InitializeComponent();
            _RangeType = rangeType;
            _SelectedNames = selectedNames;
            this.InitControl();
            this.InitSelectedName();
        }

        /// <summary>
        /// Same as the two-argument form, but the ids let preset names that are not in any loaded
        /// list still resolve to an id at save time.
        /// </summary>
        public sys_range_select(string rangeType, string selectedNames,string selectedIds)
        {
            InitializeComponent();
            _RangeType = rangeType;
            _SelectedNames = selectedNames;
            _SelectedIds = selectedIds;
            this.InitControl();
            this.InitSelectedName();
        }
        #endregion

        #region 初始化控件

        private void InitControl()
        {
            // An empty code becomes "0", but no button is checked, so no handler runs and every
            // list stays empty; an unknown code leaves all range buttons unchecked and enabled.
            if (string.IsNullOrEmpty(_RangeType))
                _RangeType = "0";
            else
            {
                switch (_RangeType)
                {
                    // Checking rdbUser loads departments into lsbSelects and all users into
                    // lsbUserUnSelect; checking radioDept then reloads the departments and resets
                    // the condition radios. Disabling the other range buttons keeps the range type
                    // fixed for the dialog's lifetime.
                    case "0": //人员
                        this.rdbUser.Checked = true;
                        this.radioDept.Checked = true;
                        this.rdbAll.Enabled = false;
                        this.rdbDept.Enabled = false;
                        this.rdbPosition.Enabled = false;
                        this.rdbClass.Enabled = false;
                        break;
                    case "1":  //部门
                        this.rdbDept.Checked = true;
                        this.rdbAll.Enabled = false;
                        this.rdbUser.Enabled = false;
                        this.rdbPosition.Enabled = false;
                        this.rdbClass.Enabled = false;
                        break;
                    case "2":
                        this.rdbPosition.Checked = true;
                        this.rdbAll.Enabled = false;
                        this.rdbUser.Enabled = false;
                        this.rdbDept.Enabled = false;
                        this.rdbClass.Enabled = false;
                        break;
                    case "3": //级别
                        this.rdbClass.Checked = true;
                        this.rdbAll.Enabled = false;
                        this.rdbUser.Enabled = false;
                        this.rdbDept.Enabled = false;
                        this.rdbPosition.Enabled = false;
                        break;
                }
            }
        }

        #endregion

        #region 初始化页面信息


        /// <summary>
        /// Preset names are split on commas, so "a,,b" adds an empty entry. Ids are looked up by
        /// name at save time; a preset name takes the id at its place in the caller's ids.
        /// </summary>
        private void InitSelectedName()
        {
            if (!string.IsNullOrEmpty(_SelectedNames))
            {
                // Splitting an empty id string gives one empty entry, so with no ids the count
                // check below only passes when exactly one name is preset.
                string[] selectedArray = _SelectedNames.Split(',');
                string[] idArray = _SelectedIds.Split(',');
                for (int i = 0; i < selectedArray.Length; i++)
                {
                    // Code "0" previews go to the user panel's selected list; every other code
                    // goes to the shared lsbSelected.
                    if (_RangeType == "0")
                        this.lsbUserSelected.Items.Add(selectedArray[i]);
                    else
                        this.lsbSelected.Items.Add(selectedArray[i]);
                    // A name that fillControl has already loaded keeps the loaded id. Example:
                    // names "A,B" with ids "3" store nothing; names "A" with ids "" (the
                    // two-argument constructor) map A to an empty id unless A was already loaded.
                    if (idArray.Length == selectedArray.Length && !_OtherHashTable.Contains(selectedArray[i]))
                        _OtherHashTable.Add(selectedArray[i], idArray[i]);
                }
            }
        }
        #endregion


        #region 人员选择方法

        /// <summary>
        /// Fills lsbUserUnSelect with the items of the given type, whatever that type is. For
        /// users, sFilterIds is a comma list inserted as written into a NOT IN clause; for the
        /// other types it is passed on to the business class.
        /// </summary>
        private void InitUserData(string sRangeType, string sFilterIds, string sOrganId)
        {
            String sXml = "";
            System.Text.StringBuilder sbWhere = new System.Text.StringBuilder();
            Callemex.SysOrgan.OrganBLL oOrgan = new Callemex.SysOrgan.OrganBLL();
            Callemex.SysOrgan.UserBLL oUser = new Callemex.SysOrgan.UserBLL();
            Callemex.SysOrgan.DeptBLL oDept = new Callemex.SysOrgan.DeptBLL();
            Callemex.SysOrgan.PosBLL oPos = new Callemex.SysOrgan.PosBLL();
            Callemex.SysOrgan.ClassBLL oClass = new Callemex.SysOrgan.ClassBLL();

            switch (sRangeType)
            {
                case "0"://用户
                    String sWhere = "";
                    if (sFilterIds.Trim() != "")
                        sWhere = " AND SYS_A1_10 NOT IN(" + sFilterIds + ") ";
                    sXml = oUser.GetAllUsersByWhereSQL(sOrganId, "0", sWhere);
                    // Removing the empty root element turns an empty result into "", which
                    // fillControl takes as nothing to parse and so only clears the list.
                    sXml = sXml.Replace("<USERS></USERS>", "");
                    break;
                case "1"://部门
                    sXml = oDept.GetAllDeptsByOrganId(sOrganId, sFilterIds);
                    sXml = sXml.Replace("<DEPTS></DEPTS>", "");
                    break;
                case "2"://职位
                    sXml = oPos.GetAllPosByOrganId(sOrganId, sFilterIds);
                    sXml = sXml.Replace("<POSES></POSES>", "");
                    break;
                case "3"://级别
                    sXml = oClass.GetAllClassByOrganId(sOrganId, "0", sFilterIds);
                    sXml = sXml.Replace("<CLASSES></CLASSES>", "");
                    break;
                // For "4" sXml stays empty and getTagNameByType returns null tags, which
                // fillControl never reads because it returns early on empty XML.
                case "4":
                    break;
            }

            String[] Tags = getTagNameByType(sRangeType);
            fillControl(sXml, Tags[0], Tags[1], Tags[2], ref lsbUserUnSelect);
        }

        /// <summary>
        /// Reloads lsbUserUnSelect with the organization's users, narrowed by the fragment from
        /// getWhereSting; sRangeType is not read, and users are always what gets loaded.
        /// </summary>
        private void getUserData(string sRangeType, string sFilterIds,string sOrganId,string sWhereXML)
        {
            try
            {
                String sXml = "";
                System.Text.StringBuilder sbWhere = new System.Text.StringBuilder();
                String sWhere = "";
                if (sFilterIds.Trim() != "")
                    sWhere = " AND SYS_A1_10 NOT IN(" + sFilterIds + ") ";
                if (!string.IsNullOrEmpty(sWhereXML))
                {
                    XmlDocument xDoc = new XmlDocument();
                    // With no resolver, LoadXml does not fetch external DTDs or entities.
                    xDoc.XmlResolver = null;
                    xDoc.LoadXml(sWhereXML);
                    // Indexing an empty XmlNodeList returns null, so each set*Where helper returns
                    // "" for a missing element; getWhereSting writes at most one of the three
                    // elements, so at most one group of clauses is added.
                    XmlNode oDept = xDoc.GetElementsByTagName("DEPT")[0];
                    sWhere += setDeptWhere(oDept);
                    XmlNode oPos = xDoc.GetElementsByTagName("POS")[0];
                    sWhere += setPosWhere(oPos);
                    XmlNode oClass = xDoc.GetElementsByTagName("CLASS")[0];
                    sWhere += setClassWhere(oClass);
                }
                Callemex.SysOrgan.OrganBLL oOrgan = new Callemex.SysOrgan.OrganBLL();
                Callemex.SysOrgan.UserBLL oUser = new Callemex.SysOrgan.UserBLL();
                // The assembled clause text is appended to the user query as written.
                sXml = oUser.GetAllUsersByWhereSQL(sOrganId, "0", sWhere);
                sXml = sXml.Replace("<USERS></USERS>", "");
                String[] Tags = getTagNameByType("0");
                fillControl(sXml, Tags[0], Tags[1], Tags[2], ref lsbUserUnSelect);
            }
            catch (Exception ex)
            { MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning); }
        }

        /// <summary>
        /// Turns a DEPT element into clause text for the user query. The SUB, ALL and EMPTY
        /// attributes and a WHERE child must all exist, because their values are read without null
        /// checks; getWhereSting always writes them.
        /// </summary>
        private string setDeptWhere(XmlNode oDept)
        {
            if (null == oDept)
                return "";
            String sWhere = "";
            String sSubFlag = "";//1:包括子部门,-1:没有子部门
            String sAllFlag = "";//1:全选,0:不全选
            String sEmptyFlag = "";//1:没部门,0:直接返回
            String sDeptIds = "";
            String sSubDeptIds = "";
            sSubFlag = oDept.Attributes.GetNamedItem("SUB").Value;
            sAllFlag = oDept.Attributes.GetNamedItem("ALL").Value;
            sEmptyFlag = oDept.Attributes.GetNamedItem("EMPTY").Value;
            sDeptIds = oDept.SelectSingleNode("WHERE").InnerText;
            Callemex.SysOrgan.DeptBLL oDeptBLL = new Callemex.SysOrgan.DeptBLL();
            // ALL="1" drops any department restriction, even when EMPTY or ids are set.
            if (sAllFlag == "1")
                return "";
            else
            {
                // EMPTY="1" keeps only users that have no row in SYS_R1.
                if (sEmptyFlag == "1")
                    sWhere += " AND SYS_A1.SYS_A1_10 NOT IN (SELECT SYS_R1_10 FROM SYS_R1)";
                if (sDeptIds != "")
                    sSubDeptIds = oDeptBLL.GetAllSubDept(sDeptIds);

                // SUB="1" uses the ids that GetAllSubDept returns for the chosen ids, and adds no
                // department clause if it returns "". SUB="0" uses the chosen ids as they are; for
                // example, WHERE 4 gives " AND SYS_A2.SYS_A2_10 IN(4)".
                if (sSubFlag == "1" && sSubDeptIds != "")
                    sWhere = sWhere + " AND SYS_A2.SYS_A2_10 IN(" + sSubDeptIds + ")";
                if (sSubFlag == "0" && sDeptIds != "")
                    sWhere = sWhere + " AND SYS_A2.SYS_A2_10 IN(" + sDeptIds + ")";
                return sWhere;
            }
        }

        /// <summary>
        /// Same rules as setDeptWhere without SUB: EMPTY="1" keeps users with no row in SYS_R2, and
        /// the ids restrict SYS_A3.SYS_A3_10.
        /// </summary>
        private string setPosWhere(XmlNode oPos)
        {
            if (null == oPos)
                return "";
            String sWhere = "";
            String sAllFlag = "";//1:全选,0:不全选
            String sEmptyFlag = "";//1:没职位,0:直接返回
            String sPosIds = "";
            sAllFlag = oPos.Attributes.GetNamedItem("ALL").Value;
            sEmptyFlag = oPos.Attributes.GetNamedItem("EMPTY").Value;
            sPosIds = oPos.SelectSingleNode("WHERE").InnerText;
            if (sAllFlag == "1")
                return "";
            else
            {
                if (sEmptyFlag == "1")
                    sWhere += " AND SYS_A1.SYS_A1_10 NOT IN (SELECT SYS_R2_10 FROM SYS_R2)";
                if (sPosIds != "")
                    sWhere = sWhere + " AND SYS_A3.SYS_A3_10 IN(" + sPosIds + ")";
                return sWhere;
            }
        }
        /// <summary>
        /// Same rules for levels: EMPTY="1" keeps users with no row in SYS_R8, and the ids restrict
        /// SYS_A5.SYS_A5_10.
        /// </summary>
        private string setClassWhere(XmlNode oClass)
        {
            if (null == oClass)
                return "";
            String sWhere = "";
            String sAllFlag = "";//1:全选,0:不全选
            String sEmptyFlag = "";//1:没级别,0:直接返回
            String sClassIds = "";
            sAllFlag = oClass.Attributes.GetNamedItem("ALL").Value;
            sEmptyFlag = oClass.Attributes.GetNamedItem("EMPTY").Value;
            sClassIds = oClass.SelectSingleNode("WHERE").InnerText;
            if (sAllFlag == "1")
                return "";
            else
            {
                if (sEmptyFlag == "1")
                    sWhere += " AND SYS_A1.SYS_A1_10 NOT IN (SELECT SYS_R8_10 FROM SYS_R8)";
                if (sClassIds != "")
                    sWhere = sWhere + " AND SYS_A5.SYS_A5_10 IN(" + sClassIds + ")";
                return sWhere;
            }
        }
        /// <summary>
        /// Builds the condition fragment from the groupBox2 radios and the selection in lsbSelects.
        /// The three radios share one group box, so at most one of the three flags is "1".
        /// </summary>
        private string getWhereSting()
        {
            System.Text.StringBuilder sbWhere = new System.Text.StringBuilder();
            String sAllFlag = radioSelectAllDept.Checked ? "1" : "0";
            String sEmptyFlag = radioUnDept.Checked ? "1" : "0";
            String sSubFlag = radioSubDept.Checked ? "1" : "0";
            String sDeptIds = string.Empty;
            if (lsbSelects.SelectedIndex >= 0)
            {
                // Only the first selected item is used, and its id comes from _OtherHashTable; a
                // name missing from the table gives an empty fragment. Example: radioDept checked,
                // "Sales" mapped to 4, radioSubDept checked gives <DEPT SUB="1" ALL="0"
                // EMPTY="0"><WHERE>4</WHERE></DEPT>.
                Object oTag = _OtherHashTable[lsbSelects.SelectedItems[0]];
                if (oTag != null)
                {
                    sDeptIds = oTag.ToString();
                    if (radioDept.Checked)
                    {
                        sbWhere.Append("<DEPT SUB=\"").Append(sSubFlag).Append("\" ALL=\"").Append(sAllFlag).Append("\" EMPTY=\"").Append(sEmptyFlag).Append("\">");
                        sbWhere.Append("<WHERE>").Append(sDeptIds).Append("</WHERE></DEPT>");
                    }
                    else if (radioPos.Checked)
                    {
                        sbWhere.Append("<POS ALL=\"").Append(sAllFlag).Append("\" EMPTY=\"").Append(sEmptyFlag).Append("\">");
                        sbWhere.Append("<WHERE>").Append(sDeptIds).Append("</WHERE></POS>");
                    }
                    else if (radioGrade.Checked)
                    {
                        sbWhere.Append("<CLASS ALL=\"").Append(sAllFlag).Append("\" EMPTY=\"").Append(sEmptyFlag).Append("\">");
                        sbWhere.Append("<WHERE>").Append(sDeptIds).Append("</WHERE></CLASS>");
                    }
                }
            }
            else if (lsbSelects.SelectedIndex == -1 && radioUnDept.Checked)
            {
                sbWhere.Append("<DEPT SUB=\"").Append(sSubFlag).Append("\" ALL=\"").Append(sAllFlag).Append("\" EMPTY=\"").Append(sEmptyFlag).Append("\">");
                sbWhere.Append("<WHERE></WHERE></DEPT>");

            }

           

            return sbWhere.ToString();
        }
        #endregion

        #region 事件
        private void BtnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Maps the checked range button to selectType, with "9" for all users. selectType is set
        /// before getSelectedName is called, because that method branches on it.
        /// </summary>
        private void BtnSave_Click(object sender, EventArgs e)
        {
            if (rdbAll.Checked)
            {
                selectType = "9";
                getSelectedName(lsbSelected);

            }
            else if (rdbUser.Checked)
            {
                selectType = "0";
                 // User mode reads the user panel's selected list; every other range reads
                 // lsbSelected.
                 getSelectedName(lsbUserSelected);
               
            }
            else if (rdbDept.Checked)
            {
                selectType = "1";
                 getSelectedName(lsbSelected);

            }
            else if (rdbPosition.Checked)
            {
                selectType = "2";

                getSelectedName(lsbSelected);
            }
            else
            {
                selectType = "3";

                getSelectedName(lsbSelected);
            }
               // DialogResult OK reports success to a caller using ShowDialog; the form is hidden,
               // not closed.
               DialogResult = DialogResult.OK;
            Hide();
        }



        private void BtnSelectAll_Click(object sender, EventArgs e)
        {
            selectAllItem(lsbUnSelect, this.lsbSelected);
        }

        /// <summary>
        /// Moves the highlighted item to lsbSelected. Items.Remove deletes the first equal entry,
        /// so with duplicate names an earlier copy may be removed instead of the highlighted one.
        /// </summary>
        private void BtnSelect_Click(object sender, EventArgs e)
        {
            if (lsbUnSelect.SelectedIndex >= 0)
            {
                Object oTag = lsbUnSelect.Items[lsbUnSelect.SelectedIndex];
                if (oTag != null)
                {
                    this.lsbSelected.Items.Add(oTag);
                    this.lsbUnSelect.Items.Remove(oTag);
                }
                else
                {
                    MessageBox.Show("请选择某项!", "提示",MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            else
            {
                MessageBox.Show("请选择某项!", "提示",MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void BtnClear_Click(object sender, EventArgs e)
        {
            if (this.lsbSelected.SelectedIndex >= 0)
            {
                Object oTag = this.lsbSelected.Items[lsbSelected.SelectedIndex];
                if (oTag != null)
                {
                    this.lsbUnSelect.Items.Add(oTag);
                    this.lsbSelected.Items.Remove(oTag);
                }
                else
                {
                    MessageBox.Show("请选择某项!", "提示",MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            else
            {
                MessageBox.Show("请选择某项!", "提示",MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// The same helper as select-all, with source and target swapped.
        /// </summary>
        private void BtnClearAll_Click(object sender, EventArgs e)
        {
            selectAllItem(lsbSelected, this.lsbUnSelect);
        }

        /// <summary>
        /// Shows the user panel, loads departments into lsbSelects and every user of the
        /// organization into lsbUserUnSelect without filtering; lsbUserSelected keeps its preset
        /// entries. Checked is not tested here.
        /// </summary>
        private void rdbUser_CheckedChanged(object sender, EventArgs e)
        {
            lsbSelected.Items.Clear();
            selectedChange(true);
            this.initPageInfo("1", ref this.lsbSelects);
            this.InitUserData("0", "",global::Callemex.Utils.Common.MsLoginUser.OrganId);
        }

        /// <summary>
        /// The selected list holds a single placeholder entry; at save time range "9" ignores it
        /// and queries all users instead.
        /// </summary>
        private void rdbAll_CheckedChanged(object sender, EventArgs e)
        {
            this.lsbSelected.Items.Clear();
            this.lsbUnSelect.Items.Clear();
            this.lsbSelected.Items.Add("全部人员");
            selectedChange(false);
            setSelectText("可选择人员", "已选择人员");
        }

        /// <summary>
        /// Department, position and level ranges use the grpOther lists; lsbSelected is cleared, so
        /// earlier choices are lost when the range changes.
        /// </summary>
        private void rdbDept_CheckedChanged(object sender, EventArgs e)
        {
            this.lsbSelected.Items.Clear();
            selectedChange(false);
            setSelectText("可选择部门", "已选择部门");
            this.initPageInfo("1", ref this.lsbUnSelect);
        }

        private void rdbPosition_CheckedChanged(object sender, EventArgs e)
        {
            this.lsbSelected.Items.Clear();
            selectedChange(false);
            setSelectText("可选择职位", "已选择职位");
            this.initPageInfo("2", ref this.lsbUnSelect);
        }

        private void rdbClass_CheckedChanged(object sender, EventArgs e)
        {
            this.lsbSelected.Items.Clear();
            selectedChange(false);
            setSelectText("可选择级别", "已选择级别");
            this.initPageInfo("3", ref this.lsbUnSelect);
        }
        #endregion

        #region 内部方法

        /// <summary>
        /// 选人员时改变页面
        /// </summary>
        /// <param name="check"></param>
        private void selectedChange(bool check)
        {
            // pannel2 sits over grpOther at the same position and size, so showing it covers the
            // shared lists and hiding it uncovers them.
            if (check)
            {
                pannel2.Visible = true;
            }
            else
            {
                pannel2.Visible = false;
            }
        }

        /// <summary>
        /// 标头
        /// </summary>
        /// <param name="unSelect"></param>
        /// <param name="selected"></param>
        private void setSelectText(string unSelect, string selected)
        {
            this.lblUnSelect.Text = unSelect;
            this.lblSelected.Text = selected;
        }

        /// <summary>
        /// 初始化页面
        /// </summary>
        /// <param name="type"></param>
        /// <param name="lstbox"></param>
        private void initPageInfo(string type, ref ListBox lstbox)
        {
            // Loads every department, position or level of the login user's organization into
            // lstbox, with no exclusions. Unlike InitUserData, the empty root element is not
            // removed here; parsing it just yields no rows.
            string sTable = string.Empty;
            String sXml = "";
            String[] Tags;
            string sOrganId = Callemex.Utils.Common.MsLoginUser.OrganId;
            Callemex.SysOrgan.DeptBLL oDeptBLL;
            Callemex.SysOrgan.PosBLL oPosBLL;
            Callemex.SysOrgan.ClassBLL oClassBLL;
            switch (type)
            {
                case "1":
                    oDeptBLL = new Callemex.SysOrgan.DeptBLL();
                    sXml = oDeptBLL.GetAllDeptsByOrganId(sOrganId, "");
                    break;
                case "2":
                    oPosBLL = new Callemex.SysOrgan.PosBLL();
                    sXml = oPosBLL.GetAllPosByOrganId(sOrganId, "");
                    break;
                case "3":
                    oClassBLL = new Callemex.SysOrgan.ClassBLL();
                    sXml = oClassBLL.GetAllClassByOrganId(sOrganId, "0", "");
                    break;
            }
            Tags = getTagNameByType(type);
            fillControl(sXml, Tags[0], Tags[1], Tags[2], ref lstbox);
        }

        /// <summary>
        /// 填充ListBox
        /// </summary>
        /// <param name="strXML">XML</param>
        /// <param name="rowTag">LISTBOX标签的节点</param>
        /// <param name="idTag">VALUE标签的节点</param>
        /// <param name="nameTag">NAME标签的节点</param>
        /// <param name="lstbox">列表</param>
        private void fillControl(string strXML, String rowTag, string idTag, string nameTag, ref ListBox lstbox)
        {
            // The list is cleared first, so each load replaces the earlier items instead of adding
            // to them.
            lstbox.Items.Clear();
            if (string.IsNullOrEmpty(strXML))
                return;
            XElement xml = XElement.Parse(strXML);
            string sValueMember = "";
            string sDisplayMember = "";
            // Only direct children named rowTag are read, and each must have both the id and the
            // name child elements.
            var rows = from eRow in xml.Elements(rowTag) select eRow;
            foreach (var row in rows)
            {
                sValueMember = row.Element(idTag).Value;
                sDisplayMember = row.Element(nameTag).Value;
                lstbox.Items.Add(sDisplayMember);
                lstbox.ValueMember = sValueMember;
                // For a duplicate name the first id seen wins. Example: two departments both named
                // "Sales" with ids 4 and 9 are both listed, but both save as 4; a position sharing
                // a name with a department loaded earlier also keeps the department's id.
                if (!_OtherHashTable.Contains(sDisplayMember))
                {
                    _OtherHashTable.Add(sDisplayMember, sValueMember);
                }
            }
        }

        private string[] getTagNameByType(string sType)
        {
            // Gives the row, id and name element names for a type code; "4" and unknown codes
            // leave all three null.
            String[] sTags = new String[3];
            switch (sType)
            {
                case "0":
                    sTags[0] = "USER"; sTags[1] = "ID"; sTags[2] = "USERNAME";
                    break;
                case "1":
                    sTags[0] = "DEPT"; sTags[1] = "ID"; sTags[2] = "NAME";
                    break;
                case "2":
                    sTags[0] = "POS"; sTags[1] = "POSID"; sTags[2] = "POSNAME";
                    break;
                case "3":
                    sTags[0] = "CLASS"; sTags[1] = "ID"; sTags[2] = "NAME";
                    break;
                case "4":
                    break;
            }
            return sTags;
        }


        private void selectItem(ListBox lsbUnSelect, ListBox lsbSelected)
        {
            if (lsbUnSelect.SelectedIndex >= 0)
            {
                Object oTag = lsbUnSelect.Items[lsbUnSelect.SelectedIndex];
                if (oTag != null)
                {
                    this.lsbSelected.Items.Add(oTag);
                    this.lsbUnSelect.Items.Remove(oTag);
                }
                else
                {
                    MessageBox.Show("请选择某项!");
                }
            }
            else
            {
                MessageBox.Show("请选择某项!");
            }
        }

        /// <summary>
        /// Copies every item in order, then empties the source. Example: source [A,B] and target
        /// [C] become source [] and target [C,A,B]; duplicates are not checked.
        /// </summary>
        private void selectAllItem(ListBox lsbUnSelect, ListBox lsbSelected)
        {
            for (int i = 0; i < lsbUnSelect.Items.Count; i++)
            {
                lsbSelected.Items.Add(lsbUnSelect.Items[i]);
                lsbSelected.ValueMember = lsbUnSelect.ValueMember;
            }
            lsbUnSelect.Items.Clear();
        }

        private void getSelectedName(ListBox lsbSelected)
        {
            // Range "9" ignores the list box and queries all users of the organization with no
            // filter.
            if (SelectType == "9")
            {
                Callemex.SysOrgan.UserBLL oUser = new Callemex.SysOrgan.UserBLL();
                string sUser = oUser.GetAllUsersByWhereSQL(Callemex.Utils.Common.MsLoginUser.OrganId, "0", "");
                sUser = sUser.Replace("<USERS></USERS>", "");
                if (!string.IsNullOrEmpty(sUser))
                {
                    XElement eXML = XElement.Parse(sUser);
                    string sValueMember = "";
                    string sDisplayMember = "";
                    var rows = from eRow in eXML.Elements("USER") select eRow;
                    foreach (var row in rows)
                    {
                        sValueMember = row.Element("ID").Value;
                        sDisplayMember = row.Element("USERNAME").Value;
                        selectNames = selectNames + sDisplayMember + ",";
                        selectIds = selectIds + sValueMember + ",";
                    }
                }
            }
            else
            {
                // Every listed name must be a key in _OtherHashTable; for a missing name the
                // lookup returns null and the ToString call throws.
                for (int i = 0; i < lsbSelected.Items.Count; i++)
                {
                    selectNames = selectNames + lsbSelected.Items[i].ToString() + ",";
                    // Ids are found by display name in _OtherHashTable, which holds the loaded
                    // names and the preset ones.
                    selectIds = selectIds + this._OtherHashTable[lsbSelected.Items[i]].ToString() + ",";
                }
            }
            // Only the trailing comma is removed. Example: items A and B with ids 3 and 7 give
            // names "A,B" and ids "3,7".
            this.selectNames = this.selectNames.TrimEnd(',');
            this.selectIds = this.selectIds.TrimEnd(',');

        }
  
        #endregion

        /// <summary>
        /// Each change of selection rebuilds the available users from the current condition
        /// fragment.
        /// </summary>
        private void lsbSelects_SelectedIndexChanged(object sender, EventArgs e)
        {
            string sOrganId = Callemex.Utils.Common.MsLoginUser.OrganId;
            string sWhere = string.Empty;
            sWhere = getWhereSting();


            this.getUserData("0", "", sOrganId,sWhere);

        }

        #region 列表事件

        private void BtnUserSelectAll_Click(object sender, EventArgs e)
        {
            selectAllItem(lsbUserUnSelect, this.lsbUserSelected);
        }

        private void BtnUserSelect_Click(object sender, EventArgs e)
        {
            if (lsbUserUnSelect.SelectedIndex >= 0)
            {
                Object oTag = lsbUserUnSelect.Items[lsbUserUnSelect.SelectedIndex];
                if (oTag != null)
                {
                    this.lsbUserSelected.Items.Add(oTag);
                    this.lsbUserUnSelect.Items.Remove(oTag);
                }
                else
                {
                    MessageBox.Show("请选择某项!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            else
            {
                MessageBox.Show("请选择某项!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void BtnUserClear_Click(object sender, EventArgs e)
        {
            if (this.lsbUserSelected.SelectedIndex >= 0)
            {
                Object oTag = this.lsbUserSelected.Items[lsbUserSelected.SelectedIndex];
                if (oTag != null)
                {
                    this.lsbUserUnSelect.Items.Add(oTag);
                    this.lsbUserSelected.Items.Remove(oTag);
                }
                else
                {
                    MessageBox.Show("请选择某项!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            else
            {
                MessageBox.Show("请选择某项!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void BtnUserClearAll_Click(object sender, EventArgs e)
        {
            selectAllItem(lsbUserSelected, this.lsbUserUnSelect);
        }

        /// <summary>
        /// Unlike the buttons, a double-click with nothing highlighted does nothing and shows no
        /// message.
        /// </summary>
        private void lsbUserUnSelect_DoubleClick(object sender, EventArgs e)
        {
            if (lsbUserUnSelect.SelectedIndex >= 0)
            {
                Object oTag = lsbUserUnSelect.Items[lsbUserUnSelect.SelectedIndex];
                if (oTag != null)
                {
                    this.lsbUserSelected.Items.Add(oTag);
                    this.lsbUserUnSelect.Items.Remove(oTag);
                }
                else
                {
                    MessageBox.Show("请选择某项!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
        }

        private void lsbUserSelected_DoubleClick(object sender, EventArgs e)
        {
            if (this.lsbUserSelected.SelectedIndex >= 0)
            {
                Object oTag = this.lsbUserSelected.Items[lsbUserSelected.SelectedIndex];
                if (oTag != null)
                {
                    this.lsbUserUnSelect.Items.Add(oTag);
                    this.lsbUserSelected.Items.Remove(oTag);
                }
                else
                {
                    MessageBox.Show("请选择某项!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
        }

        private void lsbUnSelect_DoubleClick(object sender, EventArgs e)
        {
            if (lsbUnSelect.SelectedIndex >= 0)
            {
                Object oTag = lsbUnSelect.Items[lsbUnSelect.SelectedIndex];
                if (oTag != null)
                {
                    this.lsbSelected.Items.Add(oTag);
                    this.lsbUnSelect.Items.Remove(oTag);
                }
                else
                {
                    MessageBox.Show("请选择某项!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
        }

        private void lsbSelected_DoubleClick(object sender, EventArgs e)
        {
            if (this.lsbSelected.SelectedIndex >= 0)
            {
                Object oTag = this.lsbSelected.Items[lsbSelected.SelectedIndex];
                if (oTag != null)
                {
                    this.lsbUnSelect.Items.Add(oTag);
                    this.lsbSelected.Items.Remove(oTag);
                }
                else
                {
                    MessageBox.Show("请选择某项!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
        }

        #endregion

        /// <summary>
        /// Loads departments as condition items when checked and clears them when unchecked, then
        /// resets both lower radios and relabels them for departments. Unchecking a lower radio
        /// here does not reload users, because their handlers act only when checked.
        /// </summary>
        private void radioDept_CheckedChanged(object sender, EventArgs e)
        {
            if (radioDept.Checked)
                initPageInfo("1", ref this.lsbSelects);
            else
                this.lsbSelects.Items.Clear();
            radioSelectAllDept.Text = "所有部门";
            radioSelectAllDept.Checked = false;
            radioUnDept.Text = "无部门";
            radioUnDept.Checked = false;
            // The sub-department option applies only to department conditions and is hidden for
            // positions and levels.
            radioSubDept.Visible = true;


        }

        private void radioPos_CheckedChanged(object sender, EventArgs e)
        {
            if (radioPos.Checked)
                initPageInfo("2", ref this.lsbSelects);
            else
                this.lsbSelects.Items.Clear();
            radioSelectAllDept.Text = "所有职位";
            radioSelectAllDept.Checked = false;
            radioUnDept.Text = "无职位";
            radioUnDept.Checked = false;

            radioSubDept.Visible =false;
        }

        private void radioGrade_CheckedChanged(object sender, EventArgs e)
        {
            if (radioGrade.Checked)
                initPageInfo("3", ref this.lsbSelects);
            else
                this.lsbSelects.Items.Clear();
            radioSelectAllDept.Text = "所有级别";
            radioSelectAllDept.Checked = false;
            radioUnDept.Text = "无级别";
            radioUnDept.Checked = false;

            radioSubDept.Visible = false;
        }

        /// <summary>
        /// Re-enables lsbSelects after radioUnDept disabled it, without reloading users; the next
        /// selection produces ALL="1", which removes the condition.
        /// </summary>
        private void radioSelectAllDept_CheckedChanged(object sender, EventArgs e)
        {
            if (radioSelectAllDept.Checked)
            {
                lsbSelects.Enabled = true;
            }
                
        }

        /// <summary>
        /// Disables lsbSelects and reloads users at once, so the fragment is built from the current
        /// selection, or from none, with EMPTY="1".
        /// </summary>
        private void radioUnDept_CheckedChanged(object sender, EventArgs e)
        {
            if (radioUnDept.Checked)
            {
                lsbSelects.Enabled = false;
                string sOrganId = Callemex.Utils.Common.MsLoginUser.OrganId;
                string sWhere = getWhereSting();
                this.getUserData("0", "", sOrganId, sWhere);
            }

        }

        /// <summary>
        /// Re-enables lsbSelects; the next selection then carries SUB="1", which widens department
        /// ids to their sub-departments.
        /// </summary>
        private void radioSubDept_CheckedChanged(object sender, EventArgs e)
        {
            if (radioSubDept.Checked)
                lsbSelects.Enabled = true;
        }

    }
}
