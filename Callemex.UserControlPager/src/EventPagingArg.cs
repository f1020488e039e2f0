/*
 * Carries the page number that a pager asks for to the paging event handler. It is set once at
 * construction and is read-only.
 */
using System;
namespace Callemex.UserControlPager
{
    /// <summary>
    /// 分页事件参数：要查询的页码
    /// </summary>
    public class EventPagingArg : EventArgs
    {
        private int _intPageIndex;
        public EventPagingArg(int PageIndex)
        {
            _intPageIndex = PageIndex;
        }
        public int PageIndex
        {
            get { return _intPageIndex; }
        }
    }
}
