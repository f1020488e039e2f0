/*
 * Reuses the category tree picker for the LVC_A5 location tree by switching the column prefix and
 * the tree query.
 */
using System.Data;

namespace Callemex.Lvc.WinForm
{
    /// <summary>
    /// 仓库（使用位置）选择：LVC_A5 树，selectCode 为 LVC_A5_10
    /// </summary>
    public class base_lvcaddress_select : base_lvctype_select
    {
        /// <summary>
        /// Note the argument order: selName comes first here but is passed to the base as its
        /// second argument.
        /// </summary>
        public base_lvcaddress_select(string selName, string selCode, string selType)
            : base(selCode, selName, selType)
        {
            strTable = "LVC_A5";
        }

        protected override DataSet GetTreeData(string parent, int level, string where)
        {
            return new BaseLvcBLL().GetAddressTreeData(parent, level, where);
        }
    }
}
