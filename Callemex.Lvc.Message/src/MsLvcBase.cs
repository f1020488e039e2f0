/*
 * Base for the message classes below: its seven string properties store whatever the setter
 * receives and substitute a fallback in the getter, so reads never return null. mainAstId,
 * currWfmStatus and tacheId fall back to "0", and the other four fall back to "".
 */
namespace Callemex.Lvc.Message
{
    public class MsLvcBase : Callemex.Message.MsBase
    {
        public MsLvcBase() { }

        private string _mainAstId;
        /// <summary>
        /// 主资产ID
        /// </summary>
        public string mainAstId
        {
            // Null, "" and an explicit "0" all read back as "0", so a caller cannot tell an unset
            // ID from one set to "0".
            get { return !string.IsNullOrEmpty(_mainAstId) ? _mainAstId : "0"; }
            set { _mainAstId = value; }
        }

        private string _currWfmStatus;
        /// <summary>
        /// 流程状态
        /// </summary>
        public string currWfmStatus
        {
            get { return !string.IsNullOrEmpty(_currWfmStatus) ? _currWfmStatus : "0"; }
            set { _currWfmStatus = value; }
        }

        private string _tacheId;
        public string tacheId
        {
            get { return !string.IsNullOrEmpty(_tacheId) ? _tacheId : "0"; }
            set { _tacheId = value; }
        }

        private string _activeTacheName;
        public string activeTacheName
        {
            // From here on the fallback is "" rather than "0": an unset activeTacheName,
            // tacheFlag, categoryCode1 or tacheType reads as an empty string.
            get { return !string.IsNullOrEmpty(_activeTacheName) ? _activeTacheName : ""; }
            set { _activeTacheName = value; }
        }

        private string _tacheFlag;
        /// <summary>
        /// 流程标识系统表(MODULE_TACHE_FLAG)编码
        /// </summary>
        public string tacheFlag
        {
            get { return !string.IsNullOrEmpty(_tacheFlag) ? _tacheFlag : ""; }
            set { _tacheFlag = value; }
        }

        private string _categoryCode1;
        /// <summary>
        /// 查询第一个分类编码
        /// </summary>
        public string categoryCode1
        {
            get { return !string.IsNullOrEmpty(_categoryCode1) ? _categoryCode1 : ""; }
            set { _categoryCode1 = value; }
        }

        private string _tacheType;
        /// <summary>
        /// 实物资产所属流程的类型：08STOCK仓库管理、08RECKON盘库管理
        /// </summary>
        public string tacheType
        {
            get { return !string.IsNullOrEmpty(_tacheType) ? _tacheType : ""; }
            set { _tacheType = value; }
        }
    }
}
