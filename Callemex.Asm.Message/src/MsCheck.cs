/*
 * Describes one stock-taking record on top of MsAssetBase. It holds the record id, batch number,
 * who raised it and when, a remark, the asset ids covered, spare strN fields, and a list of
 * MsCheckRel rows. String getters return "" for a null or empty field, but the checkRel list is
 * returned as stored, so it stays null until a caller assigns one.
 */
using System.Collections.Generic;

namespace Callemex.Asm.Message
{
    public class MsCheck : MsAssetBase
    {
        public MsCheck() { }
        public string checkRecId
        {
            get { return !string.IsNullOrEmpty(_checkRecId) ? _checkRecId : ""; }
            set { _checkRecId = value; }
        }
        public string batchNumber
        {
            get { return !string.IsNullOrEmpty(_batchNumber) ? _batchNumber : ""; }
            set { _batchNumber = value; }
        }
        public string raiseUserId
        {
            get { return !string.IsNullOrEmpty(_raiseUserId) ? _raiseUserId : ""; }
            set { _raiseUserId = value; }
        }
        public string raiseUserName
        {
            get { return !string.IsNullOrEmpty(_raiseUserName) ? _raiseUserName : ""; }
            set { _raiseUserName = value; }
        }
        public string raiseDt
        {
            // The raise time is kept as text and is not parsed.
            get { return !string.IsNullOrEmpty(_raiseDt) ? _raiseDt : ""; }
            set { _raiseDt = value; }
        }
        public string checkMemo
        {
            get { return !string.IsNullOrEmpty(_checkMemo) ? _checkMemo : ""; }
            set { _checkMemo = value; }
        }
        public string assetIds
        {
            // The asset ids are held as a single string; nothing here splits or counts them, or
            // keeps them in step with the checkRel rows.
            get { return !string.IsNullOrEmpty(_assetIds) ? _assetIds : ""; }
            set { _assetIds = value; }
        }
        public string str60
        {
            set { _str60 = value; }
            get { return !string.IsNullOrEmpty(_str60) ? _str60 : ""; }
        }
        public string str70
        {
            set { _str70 = value; }
            get { return !string.IsNullOrEmpty(_str70) ? _str70 : ""; }
        }
        public string str80
        {
            set { _str80 = value; }
            get { return !string.IsNullOrEmpty(_str80) ? _str80 : ""; }
        }
        public string str90
        {
            set { _str90 = value; }
            get { return !string.IsNullOrEmpty(_str90) ? _str90 : ""; }
        }
        public string str100
        {
            set { _str100 = value; }
            get { return !string.IsNullOrEmpty(_str100) ? _str100 : ""; }
        }
        public List<MsCheckRel> checkRel
        {
            // Unlike the string properties, this getter has no fallback: it returns null when no
            // list was set, and it hands back the stored list itself, so callers that add rows
            // change this record's list.
            get { return _checkRel; }
            set { _checkRel = value; }
        }

        #region 属性变量
        private string _checkRecId;//盘点记录主习
        private string _batchNumber;//批次号(盘点编码)
        private string _raiseUserId;//发起人编号
        private string _raiseUserName;//发起人名称 不存中心库
        private string _raiseDt;//发起时间
        private string _checkMemo;//备注
        private string _str60;
        private string _str70;
        private string _str80;
        private string _str90;
        private string _str100;
        private string _assetIds;//资产ID集合
        private List<MsCheckRel> _checkRel;//盘点关联表
        #endregion
    }
}
