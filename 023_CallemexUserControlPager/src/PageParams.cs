namespace Callemex.UserControlPager
{
    public delegate int EventPagingHandler(EventPagingArg e);
}
