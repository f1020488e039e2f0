/*
 * Carries one claim invoice as strings numbered str10 to str140, with some codes paired with a
 * separate display-name property, such as str40 with str40Name. All getters return "" for an unset
 * or empty value, and setters store input unchanged, so nothing is validated, parsed or derived,
 * and a name is never filled in from its code. The class only adds these fields to MsAssetBase.
 */
using Callemex.Message;

namespace Callemex.Asm.Message
{
    public class MsClaimInvoice : MsAssetBase
    {
       private string _str10; 
       ///<summary>
       ///索赔提单号
       ///</summary>
       public string str10 
       {
          // Example: a fresh instance returns "" for str10; after str10 = "A1" it returns "A1";
          // after str10 = null it returns "" again.
          get { return !string.IsNullOrEmpty(_str10) ? _str10 : ""; }
          set { _str10 = value; }
       }

       private string _str20; 
       ///<summary>
       ///利润中心编码（PROFIT_CTR）
       ///</summary>
       public string str20 
       {
          get { return !string.IsNullOrEmpty(_str20) ? _str20 : ""; }
          set { _str20 = value; }
       }

       private string _str30; 
       ///<summary>
       ///索赔提单类型
       ///</summary>
       public string str30 
       {
          get { return !string.IsNullOrEmpty(_str30) ? _str30 : ""; }
          set { _str30 = value; }
       }

       private string _str40; 
       ///<summary>
       ///客户编码
       ///</summary>
       public string str40 
       {
          // str40 and str40Name are stored independently, so a caller that changes the customer
          // code must also set the name.
          get { return !string.IsNullOrEmpty(_str40) ? _str40 : ""; }
          set { _str40 = value; }
       }

       private string _str40Name; 
       ///<summary>
       ///客户名称
       ///</summary>
       public string str40Name 
       {
          get { return !string.IsNullOrEmpty(_str40Name) ? _str40Name : ""; }
          set { _str40Name = value; }
       }

       private string _str50; 
       ///<summary>
       ///索赔提单制单日期
       ///</summary>
       public string str50 
       {
          // Dates are kept as text in whatever format the producer supplies; an unset date reads
          // as "", which date parsing rejects.
          get { return !string.IsNullOrEmpty(_str50) ? _str50 : ""; }
          set { _str50 = value; }
       }

       private string _str60; 
       ///<summary>
       ///制单人
       ///</summary>
       public string str60 
       {
          get { return !string.IsNullOrEmpty(_str60) ? _str60 : ""; }
          set { _str60 = value; }
       }
       private string _str60Name;
       ///<summary>
       ///制单人姓名
       ///</summary>
       public string str60Name
       {
           get { return !string.IsNullOrEmpty(_str60Name) ? _str60Name : ""; }
           set { _str60Name = value; }
       }

       private string _str70; 
       ///<summary>
       ///维修单号
       ///</summary>
       public string str70 
       {
          get { return !string.IsNullOrEmpty(_str70) ? _str70 : ""; }
          set { _str70 = value; }
       }

       private string _str80;
       ///<summary>
       ///维修部位
       ///</summary>
       public string str80
       {
           get { return !string.IsNullOrEmpty(_str80) ? _str80 : ""; }
           set { _str80 = value; }
       }

       private string _str90; 
       ///<summary>
       ///设备编码
       ///</summary>
       public string str90 
       {
          get { return !string.IsNullOrEmpty(_str90) ? _str90 : ""; }
          set { _str90 = value; }
       }

       private string _str100; 
       ///<summary>
       ///设备SN
       ///</summary>
       public string str100 
       {
          get { return !string.IsNullOrEmpty(_str100) ? _str100 : ""; }
          set { _str100 = value; }
       }

       private string _str110; 
       ///<summary>
       ///维修费用
       ///</summary>
       public string str110 
       {
           // The amounts in str110 and str120 are strings; callers summing them must parse each
           // one and handle "" for an unset value, since decimal.Parse("") throws.
           get { return !string.IsNullOrEmpty(_str110) ? _str110 : ""; }
          set { _str110 = value; }
       }

       private string _str120; 
       ///<summary>
       ///物流运费
       ///</summary>
       public string str120 
       {
          get { return !string.IsNullOrEmpty(_str120) ? _str120 : ""; }
          set { _str120 = value; }
       }
       private string _str120Name;
       ///<summary>
       ///故障代码名称
       ///</summary>
       public string str120Name
       {
           get { return !string.IsNullOrEmpty(_str120Name) ? _str120Name : ""; }
           set { _str120Name = value; }
       }

       private string _str130; 
       ///<summary>
       ///单证录入日期
       ///</summary>
       public string str130 
       {
          get { return !string.IsNullOrEmpty(_str130) ? _str130 : ""; }
          set { _str130 = value; }
       }
       private string _str130Name;
       ///<summary>
       ///录入人姓名
       ///</summary>
       public string str130Name
       {
           // str130Name and str140Name are fields separate from their code properties and from
           // each other; setting one leaves the rest unchanged.
           get { return !string.IsNullOrEmpty(_str130Name) ? _str130Name : ""; }
           set { _str130Name = value; }
       }

       private string _str140; 
       ///<summary>
       ///单证录入人
       ///</summary>
       public string str140 
       {
          get { return !string.IsNullOrEmpty(_str140) ? _str140 : ""; }
          set { _str140 = value; }
       }
       private string _str140Name;
       ///<summary>
       ///录入人姓名
       ///</summary>
       public string str140Name
       {
           get { return !string.IsNullOrEmpty(_str140Name) ? _str140Name : ""; }
           set { _str140Name = value; }
       }
   }
}
