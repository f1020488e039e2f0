using Callemex.Utils;
using Callemex.Message;
using Callemex.Asm.Message;

namespace Callemex.Asm
{
    /// <summary>
    /// Business facade for vehicle maintenance records; every call goes through a processor loaded
    /// from Callemex.Asm.dll at construction.
    /// </summary>
    public class CarKeepFitBLL : BaseBLL
    {
        private ICarKeepFit assetProcessor;
        /// <summary>
        /// 实例化组件
        /// </summary>
        public CarKeepFitBLL()
        {
            
            string asmPath = "Callemex.Asm.dll";
            object[] loadParams = null;
            string className = "Callemex.Asm.CarKeepFit";
            assetProcessor = (ICarKeepFit)Factory.CreateObject(asmPath, 
                        className, ImportComponentType.DotNetDll, loadParams);
            
        }

        /// <summary>
        /// 显式关闭对象
        /// </summary>
        public void Release()
        {
            assetProcessor = null;
        }

        /// <summary>
        /// 保存保养资料
        /// </summary>
        public MsResult SaveCarKeepfit(MsCarKeepfit ms)
        {
            // A non-empty str10 selects update and an empty one selects insert; a null str10 is
            // not equal to "" and so also takes the update path.
            if (ms.str10 != "")
            {
                return assetProcessor.UpCarKeepfit(ms);
            }

            else
            {
                return assetProcessor.AddCarKeepfit(ms);
            }
        }
    }
}
