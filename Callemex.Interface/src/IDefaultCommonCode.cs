/*
 * A single-method contract whose implementers return a built code string.
 */
namespace Callemex.Interface
{
    public interface IDefaultCommonCode
    {
        string BuilderCode();
    }
}
