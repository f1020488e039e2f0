/*
 * Holds one received-stock line as three strings on top of MsAssetBase: an item code, a quantity
 * and a batch number, each reading "" when unset.
 */
using Callemex.Message;

namespace Callemex.Asm.Message
{
    public class MsInStorageRel : MsAssetBase
    {
       private string _str10; 
       ///<summary>
       ///设备编码
       ///</summary>
       public string str10 
       {
          get { return !string.IsNullOrEmpty(_str10) ? _str10 : ""; }
          set { _str10 = value; }
       }

       private string _str20; 
       ///<summary>
       ///数量
       ///</summary>
       public string str20 
       {
          // The quantity is text, so an unset value is "" rather than 0.
          get { return !string.IsNullOrEmpty(_str20) ? _str20 : ""; }
          set { _str20 = value; }
       }

       private string _str30; 
       ///<summary>
       ///实际批次号
       ///</summary>
       public string str30 
       {
          get { return !string.IsNullOrEmpty(_str30) ? _str30 : ""; }
          set { _str30 = value; }
       }
   }
}
