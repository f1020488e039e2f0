/*
 * Holds one batch-query configuration: a free query text, the configuration's ID and name, the
 * applicant's account and name, a memo, a list of MsUnionBatchRel entries, and spare fields str60
 * through str100. String properties return "" for null or empty and store values unchanged. The
 * list is returned as stored.
 */
using System.Collections.Generic;

namespace Callemex.Asm.Message
{
    public class MsUnionBatch : MsAssetBase
    {
        private string _queryText;
        /// <summary>
        /// 通用批量查询
        /// </summary>
        public string queryText
        {
            // queryText is kept exactly as set, except that null becomes "" on read. No escaping,
            // splitting or length limit is applied here.
            get { return string.IsNullOrEmpty(_queryText) ? "" : _queryText; }
            set { _queryText = value; }
        }
        private string _unionBatchId;
        /// <summary>
        /// 批量配置ID
        /// </summary>
        public string unionBatchId
        {
            get { return string.IsNullOrEmpty(_unionBatchId) ? "" : _unionBatchId; }
            set { _unionBatchId = value; }
        }

        private string _unionBatchName;
        /// <summary>
        /// 批量配置名称
        /// </summary>
        public string unionBatchName
        {
            get { return string.IsNullOrEmpty(_unionBatchName) ? "" : _unionBatchName; }
            set { _unionBatchName = value; }
        }

        private string _unionBatchUserId;
        /// <summary>
        /// 申请人帐号
        /// </summary>
        public string unionBatchUserId
        {
            // The account and the applicant name are independent properties. Setting the account
            // does not fill the name.
            get { return string.IsNullOrEmpty(_unionBatchUserId) ? "" : _unionBatchUserId; }
            set { _unionBatchUserId = value; }
        }

        private string _unionBatchUserName;
        /// <summary>
        /// 申请人姓名
        /// </summary>
        public string unionBatchUserName
        {
            get { return string.IsNullOrEmpty(_unionBatchUserName) ? "" : _unionBatchUserName; }
            set { _unionBatchUserName = value; }
        }

        private string _unionBatchMemo;
        /// <summary>
        /// 备注
        /// </summary>
        public string unionBatchMemo
        {
            get { return string.IsNullOrEmpty(_unionBatchMemo) ? "" : _unionBatchMemo; }
            set { _unionBatchMemo = value; }
        }
        private List<MsUnionBatchRel> _lstUnionBatchRel;

        public List<MsUnionBatchRel> lstUnionBatchRel
        {
            // No list is created by default, so lstUnionBatchRel reads as null until it is
            // assigned. Code that adds entries or loops over it with foreach must assign or check
            // it first, because foreach over null throws NullReferenceException.
            get { return _lstUnionBatchRel; }
            set { _lstUnionBatchRel = value; }
        }

        private string _str60;
        public string str60
        {
            // The spare fields str60 through str100 have no description. They are stored and read
            // like the other strings, with null or empty coming back as "".
            get { return string.IsNullOrEmpty(_str60) ? "" : _str60; }
            set { _str60 = value; }
        }

        private string _str70;
        public string str70
        {
            get { return string.IsNullOrEmpty(_str70) ? "" : _str70; }
            set { _str70 = value; }
        }

        private string _str80;
        public string str80
        {
            get { return string.IsNullOrEmpty(_str80) ? "" : _str80; }
            set { _str80 = value; }
        }

        private string _str90;
        public string str90
        {
            get { return string.IsNullOrEmpty(_str90) ? "" : _str90; }
            set { _str90 = value; }
        }

        private string _str100;
        public string str100
        {
            get { return string.IsNullOrEmpty(_str100) ? "" : _str100; }
            set { _str100 = value; }
        }
    }
}
