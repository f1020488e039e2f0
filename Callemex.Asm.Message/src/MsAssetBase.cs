/*
 * Extends MsBase with workflow and category fields as string properties, each a private field
 * behind a public property. The getter swaps in a default when the field is null or empty.
 * mainAstId, currWfmStatus and tacheId read as "0" when unset, and the other four read as an empty
 * string, so none of these seven getters ever returns null. Setters store the value exactly as
 * given, so a null or empty assignment is kept in the field and is only masked when read.
 */
using Callemex.Message;
namespace Callemex.Asm.Message
{
    public class MsAssetBase : MsBase
    {
        /// <summary>
        /// 主资源ID
        /// </summary>
        private string _mainAstId;
        public string mainAstId
        {
            // Example: after mainAstId = "" the field holds "" but the getter returns "0". A value
            // of " " is not empty, so it is returned unchanged because no trimming happens.
            get { return !string.IsNullOrEmpty(_mainAstId) ? _mainAstId : "0"; }
            set { _mainAstId = value; }
        }
        /// <summary>
        /// 工作流状态
        /// </summary>
        private string _currWfmStatus;
        public string currWfmStatus
        {
            get { return !string.IsNullOrEmpty(_currWfmStatus) ? _currWfmStatus : "0"; }
            set { _currWfmStatus = value; }
        }
        /// <summary>
        /// 工作流节点ID
        /// </summary>
        private string _tacheId;
        public string tacheId
        {
            get { return !string.IsNullOrEmpty(_tacheId) ? _tacheId : "0"; }
            set { _tacheId = value; }
        }
        /// <summary>
        /// 当前节点名称
        /// </summary>
        private string _activeTacheName;
        public string activeTacheName
        {
            // Unlike the three properties above, this one falls back to "", so an unset node name
            // and an explicitly empty one cannot be told apart.
            get { return !string.IsNullOrEmpty(_activeTacheName) ? _activeTacheName : ""; }
            set { _activeTacheName = value; }
        }
        /// <summary>
        /// 最后节点标记：0否，1是
        /// </summary>
        private string _tacheFlag;
        public string tacheFlag
        {
            get { return !string.IsNullOrEmpty(_tacheFlag) ? _tacheFlag : ""; }
            set { _tacheFlag = value; }
        }
        /// <summary>
        /// 单拉分类
        /// </summary>
        private string _categoryCode1;
        public string categoryCode1
        {
            get { return !string.IsNullOrEmpty(_categoryCode1) ? _categoryCode1 : ""; }
            set { _categoryCode1 = value; }
        }
        /// <summary>
        /// 类型
        /// </summary>
        private string _tacheType;
        public string tacheType
        {
            get { return !string.IsNullOrEmpty(_tacheType) ? _tacheType : ""; }
            set { _tacheType = value; }
        }
    }
}
