/*
 * Holds one imported asset or product description as twenty-eight strings, str10 to str280, on top
 * of MsAssetBase. They cover codes, material and model details, cooling and energy data, indoor
 * and outdoor unit models, and start, end and launch dates. Each getter returns "" for an unset or
 * empty value, and each setter stores its input unchanged, so no field is parsed, checked against
 * another or derived.
 */
using Callemex.Message;

namespace Callemex.Asm.Message
{
    public class MsInputAst : MsAssetBase
    {
       private string _str10; 
       ///<summary>
       ///设备编码
       ///</summary>
       public string str10 
       {
          // The asset code is free text; an unset code reads as "", so lookups keyed on it should
          // skip empty values rather than match them.
          get { return !string.IsNullOrEmpty(_str10) ? _str10 : ""; }
          set { _str10 = value; }
       }

       private string _str20; 
       ///<summary>
       ///整机机型
       ///</summary>
       public string str20 
       {
          get { return !string.IsNullOrEmpty(_str20) ? _str20 : ""; }
          set { _str20 = value; }
       }

       private string _str30; 
       ///<summary>
       ///ID编码
       ///</summary>
       public string str30 
       {
          get { return !string.IsNullOrEmpty(_str30) ? _str30 : ""; }
          set { _str30 = value; }
       }

       private string _str40; 
       ///<summary>
       ///物料
       ///</summary>
       public string str40 
       {
          get { return !string.IsNullOrEmpty(_str40) ? _str40 : ""; }
          set { _str40 = value; }
       }

       private string _str50; 
       ///<summary>
       ///物料描述
       ///</summary>
       public string str50 
       {
          get { return !string.IsNullOrEmpty(_str50) ? _str50 : ""; }
          set { _str50 = value; }
       }

       private string _str60; 
       ///<summary>
       ///种类描述
       ///</summary>
       public string str60 
       {
          get { return !string.IsNullOrEmpty(_str60) ? _str60 : ""; }
          set { _str60 = value; }
       }

       private string _str70; 
       ///<summary>
       ///SAP型号规格
       ///</summary>
       public string str70 
       {
          get { return !string.IsNullOrEmpty(_str70) ? _str70 : ""; }
          set { _str70 = value; }
       }

       private string _str80; 
       ///<summary>
       ///物料组
       ///</summary>
       public string str80 
       {
          // str80 and str90 are separate fields, as are str100 and str110; each field is stored
          // independently, and setting one leaves the other as it was.
          get { return !string.IsNullOrEmpty(_str80) ? _str80 : ""; }
          set { _str80 = value; }
       }

       private string _str90; 
       ///<summary>
       ///物料组
       ///</summary>
       public string str90 
       {
          get { return !string.IsNullOrEmpty(_str90) ? _str90 : ""; }
          set { _str90 = value; }
       }

       private string _str100; 
       ///<summary>
       ///产品统计大类
       ///</summary>
       public string str100 
       {
          get { return !string.IsNullOrEmpty(_str100) ? _str100 : ""; }
          set { _str100 = value; }
       }

       private string _str110; 
       ///<summary>
       ///产品统计大类
       ///</summary>
       public string str110 
       {
          get { return !string.IsNullOrEmpty(_str110) ? _str110 : ""; }
          set { _str110 = value; }
       }

       private string _str120; 
       ///<summary>
       ///制冷量
       ///</summary>
       public string str120 
       {
          // Cooling capacity is a string with no unit handling; an unset value is "" and must be
          // handled before any numeric conversion.
          get { return !string.IsNullOrEmpty(_str120) ? _str120 : ""; }
          set { _str120 = value; }
       }

       private string _str130; 
       ///<summary>
       ///单元
       ///</summary>
       public string str130 
       {
          get { return !string.IsNullOrEmpty(_str130) ? _str130 : ""; }
          set { _str130 = value; }
       }

       private string _str140; 
       ///<summary>
       ///温度类型
       ///</summary>
       public string str140 
       {
          get { return !string.IsNullOrEmpty(_str140) ? _str140 : ""; }
          set { _str140 = value; }
       }

       private string _str150; 
       ///<summary>
       ///压缩机类型
       ///</summary>
       public string str150 
       {
          get { return !string.IsNullOrEmpty(_str150) ? _str150 : ""; }
          set { _str150 = value; }
       }

       private string _str160; 
       ///<summary>
       ///节能标准
       ///</summary>
       public string str160 
       {
          get { return !string.IsNullOrEmpty(_str160) ? _str160 : ""; }
          set { _str160 = value; }
       }

       private string _str170; 
       ///<summary>
       ///描述
       ///</summary>
       public string str170 
       {
          get { return !string.IsNullOrEmpty(_str170) ? _str170 : ""; }
          set { _str170 = value; }
       }

       private string _str180; 
       ///<summary>
       ///内机型号
       ///</summary>
       public string str180 
       {
          // The indoor unit model and name (str180, str190) and the outdoor unit model and name
          // (str200, str210) are four independent strings; none is derived from another.
          get { return !string.IsNullOrEmpty(_str180) ? _str180 : ""; }
          set { _str180 = value; }
       }

       private string _str190; 
       ///<summary>
       ///内机机名
       ///</summary>
       public string str190 
       {
          get { return !string.IsNullOrEmpty(_str190) ? _str190 : ""; }
          set { _str190 = value; }
       }

       private string _str200; 
       ///<summary>
       ///外机型号
       ///</summary>
       public string str200 
       {
          get { return !string.IsNullOrEmpty(_str200) ? _str200 : ""; }
          set { _str200 = value; }
       }

       private string _str210; 
       ///<summary>
       ///外机名称
       ///</summary>
       public string str210 
       {
          get { return !string.IsNullOrEmpty(_str210) ? _str210 : ""; }
          set { _str210 = value; }
       }

       private string _str220; 
       ///<summary>
       ///开始日期
       ///</summary>
       public string str220 
       {
          // Start and end dates are plain text, so nothing here ensures that str220 comes before
          // str230 or that either is a valid date; parse them before comparing.
          get { return !string.IsNullOrEmpty(_str220) ? _str220 : ""; }
          set { _str220 = value; }
       }

       private string _str230; 
       ///<summary>
       ///结束日期
       ///</summary>
       public string str230 
       {
          get { return !string.IsNullOrEmpty(_str230) ? _str230 : ""; }
          set { _str230 = value; }
       }

       private string _str240; 
       ///<summary>
       ///开始日期 SAP
       ///</summary>
       public string str240 
       {
          // str240 is stored apart from str220, so the two start dates can disagree; neither
          // overrides the other.
          get { return !string.IsNullOrEmpty(_str240) ? _str240 : ""; }
          set { _str240 = value; }
       }

       private string _str250; 
       ///<summary>
       ///机组类型
       ///</summary>
       public string str250 
       {
          get { return !string.IsNullOrEmpty(_str250) ? _str250 : ""; }
          set { _str250 = value; }
       }

       private string _str260; 
       ///<summary>
       ///柜机类型名称
       ///</summary>
       public string str260 
       {
          get { return !string.IsNullOrEmpty(_str260) ? _str260 : ""; }
          set { _str260 = value; }
       }

       private string _str270; 
       ///<summary>
       ///上市年月
       ///</summary>
       public string str270 
       {
          // The launch month is text as supplied; an unset value reads as "", not a default date.
          get { return !string.IsNullOrEmpty(_str270) ? _str270 : ""; }
          set { _str270 = value; }
       }

       private string _str280; 
       ///<summary>
       ///替换型号规格
       ///</summary>
       public string str280 
       {
          // The replacement model is a plain string with "" for none, so checking for "no
          // replacement" means comparing with "", not null.
          get { return !string.IsNullOrEmpty(_str280) ? _str280 : ""; }
          set { _str280 = value; }
       }
   }
}
