/*
 * Holds an ISysCustomize processor that the constructor creates through Factory from the
 * Callemex.Asm.SysCustomize class in Callemex.Asm.dll.
 */
using Callemex.Utils;
using Callemex.Message;
using Callemex.Asm.Message;

namespace Callemex.Asm
{
    /// <summary>
    /// 定制方案控制层
    /// </summary>
    public class SysCustomizeBLL
    {
        private ISysCustomize processor;
        public SysCustomizeBLL() {
            string strModule = "Callemex.Asm.dll";
            string strClass = "Callemex.Asm.SysCustomize";
            processor = (ISysCustomize)Callemex.Utils.Factory.CreateObject(strModule, strClass, ImportComponentType.DotNetDll, null);
        }
    }
}
