/*
 * Records one path row of a flow template as strings: the path id, the template and node it
 * belongs to, the next node, a condition with its description, two memos and three spare str
 * slots. It derives from MsBase, and each getter returns "" in place of a null or empty field.
 */
namespace Callemex.Message
{
    /// <summary>
    /// FlowPath表实体类
    /// </summary>
    public class MsFlowPath : MsBase
    {
        #region 变量定义
        private string _flowPathId;
        private string _tacheId;
        private string _templateId;
        private string _nextTacheId;
        private string _flowCondition;
        private string _flowConditionDesc;
        private string _memo1;
        private string _memo2;
        private string _str80;
        private string _str90;
        private string _str100;
        #endregion

        public MsFlowPath()
        { }

        public string flowPathId
        {
            get { return !string.IsNullOrEmpty(_flowPathId) ? _flowPathId : ""; }
            set { _flowPathId = value; }
        }
        public string templateId
        {
            get { return !string.IsNullOrEmpty(_templateId) ? _templateId : ""; }
            set { _templateId = value; }
        }
        public string tacheId
        {
            // Together with nextTacheId this forms one directed step from the current node to the
            // next; the class does not check that either id is set or that they differ.
            get { return !string.IsNullOrEmpty(_tacheId) ? _tacheId : ""; }
            set { _tacheId = value; }
        }
        public string nextTacheId
        {
            get { return !string.IsNullOrEmpty(_nextTacheId) ? _nextTacheId : ""; }
            set { _nextTacheId = value; }
        }
        public string flowCondition
        {
            // Held as raw text; this class neither parses nor evaluates the condition, so its
            // syntax is set by whatever code reads it.
            get { return !string.IsNullOrEmpty(_flowCondition) ? _flowCondition : ""; }
            set { _flowCondition = value; }
        }
        public string flowConditionDesc
        {
            get { return !string.IsNullOrEmpty(_flowConditionDesc) ? _flowConditionDesc : ""; }
            set { _flowConditionDesc = value; }
        }
        public string memo1
        {
            get { return !string.IsNullOrEmpty(_memo1) ? _memo1 : ""; }
            set { _memo1 = value; }
        }
        public string memo2
        {
            get { return !string.IsNullOrEmpty(_memo2) ? _memo2 : ""; }
            set { _memo2 = value; }
        }

        public string str80
        {
            get { return !string.IsNullOrEmpty(_str80) ? _str80 : ""; }
            set { _str80 = value; }
        }
        public string str90
        {
            get { return !string.IsNullOrEmpty(_str90) ? _str90 : ""; }
            set { _str90 = value; }
        }
        public string str100
        {
            get { return !string.IsNullOrEmpty(_str100) ? _str100 : ""; }
            set { _str100 = value; }
        }
    }
}
