/*
 * Holds one transfer record as plain strings plus a list of related rows. The strings cover the
 * sending and receiving departments and users, the managing department, location, state, approval
 * details and several spare columns. Nothing is computed; each property stores what it is given.
 * Every string getter except Flitreason turns an unset or empty backing field into "", so callers
 * can compare or concatenate without null checks, while Flitreason and the list property return
 * null until assigned. Setters apply no trimming or validation, so whitespace or malformed dates
 * pass through unchanged.
 */
using System.Collections.Generic;
using Callemex.Message;

namespace Callemex.Asm.Message
{
    /// <summary>
    /// Standalone class with no base type, unlike the other message classes in this namespace that
    /// derive from MsAssetBase, so nothing from MsAssetBase is available on it.
    /// </summary>
    public class EamMsMove  
    {
       
       /// <summary>
       /// Backing fields stay null until a setter runs; the getters below, not the fields, supply
       /// the "" fallback, so code inside this class that reads a field directly can still see
       /// null.
       /// </summary>
       private string _flitRecId; 
       ///<summary>
       ///故障记录ID
       ///</summary>
       public string flitRecId 
       {
          // Example: after flitRecId = null or flitRecId = "" the getter returns ""; after
          // flitRecId = " " it returns " ", because IsNullOrEmpty does not treat whitespace as
          // empty.
          get { return !string.IsNullOrEmpty(_flitRecId) ? _flitRecId : ""; }
          set { _flitRecId = value; }
       }

       private string _receDeptName; 
       ///<summary>
       ///接受部门名称
       ///</summary>
       public string receDeptName 
       {
          get { return !string.IsNullOrEmpty(_receDeptName) ? _receDeptName : ""; }
          set { _receDeptName = value; }
       }

       private string _receUserName; 
       ///<summary>
       ///接受人名称
       ///</summary>
       public string receUserName 
       {
          get { return !string.IsNullOrEmpty(_receUserName) ? _receUserName : ""; }
          set { _receUserName = value; }
       }

       private string _oriDeptName; 
       ///<summary>
       ///转出部门名称
       ///</summary>
       public string oriDeptName 
       {
          // Sending-side names and ids (oriDeptName, oriUserName, oriDeptId, oriUserId) are fields
          // separate from the receiving-side ones; setting an id never fills in the matching name,
          // so callers must set both.
          get { return !string.IsNullOrEmpty(_oriDeptName) ? _oriDeptName : ""; }
          set { _oriDeptName = value; }
       }

       private string _oriUserName; 
       ///<summary>
       ///转出人名称
       ///</summary>
       public string oriUserName 
       {
          get { return !string.IsNullOrEmpty(_oriUserName) ? _oriUserName : ""; }
          set { _oriUserName = value; }
       }
        private string _manageDeptName;
        ///<summary>
        ///管理部门
        ///</summary>
        public string manageDeptName
        {
            get { return !string.IsNullOrEmpty(_manageDeptName) ? _manageDeptName : ""; }
            set { _manageDeptName = value; }
        }

       /// <summary>
       /// The transfer time is kept as text with no parsing, so its format is whatever the producer
       /// wrote, and an unset value reads as "" rather than a default date.
       /// </summary>
       private string _flitDt; 
       ///<summary>
       ///转移时间
       ///</summary>
       public string flitDt 
       {
          get { return !string.IsNullOrEmpty(_flitDt) ? _flitDt : ""; }
          set { _flitDt = value; }
       }

       private string _flitMemo; 
       ///<summary>
       ///转移备注
       ///</summary>
       public string flitMemo 
       {
          get { return !string.IsNullOrEmpty(_flitMemo) ? _flitMemo : ""; }
          set { _flitMemo = value; }
       }

       private string _flitCode; 
       ///<summary>
       ///转移单号
       ///</summary>
       public string flitCode 
       {
          get { return !string.IsNullOrEmpty(_flitCode) ? _flitCode : ""; }
          set { _flitCode = value; }
       }
        /// <summary>
        /// flitAddressName and flitAddress have separate backing fields; writing one leaves the
        /// other unchanged.
        /// </summary>
        private string _flitAddressName;
        ///<summary>
        ///位置
        ///</summary>
        public string flitAddressName
        {
            get { return !string.IsNullOrEmpty(_flitAddressName) ? _flitAddressName : ""; }
            set { _flitAddressName = value; }
        }


       private string _flitStateCode; 
       ///<summary>
       ///转移单状态
       ///</summary>
       public string flitStateCode 
       {
          // Because an unset state reads as "", a check such as flitStateCode == "1" is simply
          // false for a record whose state was never assigned, with no error raised.
          get { return !string.IsNullOrEmpty(_flitStateCode) ? _flitStateCode : ""; }
          set { _flitStateCode = value; }
       }

       private string _flitStateName; 
       ///<summary>
       ///转移单状态名称
       ///</summary>
       public string flitStateName 
       {
          get { return !string.IsNullOrEmpty(_flitStateName) ? _flitStateName : ""; }
          set { _flitStateName = value; }
       }
       private string _flitreason;
        ///<summary>
        ///转移原因
        ///</summary>
        public string Flitreason
        {
            // This getter has no fallback and returns the stored value as is, so an unset reason
            // reads as null and callers must guard before calling string methods on it.
            get { return _flitreason; }
            set { _flitreason = value; }
        }
       private string _ratifyperson;
        ///<summary>
        ///审批人
        ///</summary>
        public string ratifyperson
        {
            // Approver and approval time default to "" like the other strings, so an unapproved
            // record looks the same here as one approved with an empty value.
            get { return !string.IsNullOrEmpty(_ratifyperson) ? _ratifyperson : ""; }
            set { _ratifyperson = value; }
        }
        private string _ratifydt;
        ///<summary>
        ///审批时间
        ///</summary>
        public string ratifydt
        {
            get { return !string.IsNullOrEmpty(_ratifydt) ? _ratifydt : ""; }
            set { _ratifydt = value; }
        }

       private string _receDeptId; 
       ///<summary>
       ///接受部门ID
       ///</summary>
       public string receDeptId 
       {
          get { return !string.IsNullOrEmpty(_receDeptId) ? _receDeptId : ""; }
          set { _receDeptId = value; }
       }

       private string _receUserId; 
       ///<summary>
       ///接受人Id
       ///</summary>
       public string receUserId 
       {
          get { return !string.IsNullOrEmpty(_receUserId) ? _receUserId : ""; }
          set { _receUserId = value; }
       }

       private string _oriDeptId; 
       ///<summary>
       ///转出部门Id
       ///</summary>
       public string oriDeptId 
       {
          get { return !string.IsNullOrEmpty(_oriDeptId) ? _oriDeptId : ""; }
          set { _oriDeptId = value; }
       }

       private string _oriUserId; 
       ///<summary>
       ///转出人Id
       ///</summary>
       public string oriUserId 
       {
          get { return !string.IsNullOrEmpty(_oriUserId) ? _oriUserId : ""; }
          set { _oriUserId = value; }
       }

       private string _flitAddress; 
       ///<summary>
       ///位置
       ///</summary>
       public string flitAddress 
       {
          get { return !string.IsNullOrEmpty(_flitAddress) ? _flitAddress : ""; }
          set { _flitAddress = value; }
       }

       private string _manageDeptId; 
       ///<summary>
       ///管理部门编码
       ///</summary>
       public string manageDeptId 
       {
          get { return !string.IsNullOrEmpty(_manageDeptId) ? _manageDeptId : ""; }
          set { _manageDeptId = value; }
       }

       /// <summary>
       /// Despite the int prefix, int160, int170 and int180 are strings; any numeric meaning has to
       /// be parsed by callers, and an unset value comes back as "", which int.Parse rejects.
       /// </summary>
       private string _int160; 
       ///<summary>
       ///预留字段
       ///</summary>
       public string int160 
       {
          get { return !string.IsNullOrEmpty(_int160) ? _int160 : ""; }
          set { _int160 = value; }
       }

       private string _int170; 
       ///<summary>
       ///1:作废
       ///</summary>
       public string int170 
       {
          // With the "" fallback, a record whose int170 was never set compares unequal to "1", so
          // it is treated as not carrying the value its comment describes.
          get { return !string.IsNullOrEmpty(_int170) ? _int170 : ""; }
          set { _int170 = value; }
       }

       private string _int180; 
       ///<summary>
       ///预留字段1
       ///</summary>
       public string int180 
       {
          get { return !string.IsNullOrEmpty(_int180) ? _int180 : ""; }
          set { _int180 = value; }
       }

       private string _string260; 
       ///<summary>
       ///预留字段
       ///</summary>
       public string string260 
       {
          get { return !string.IsNullOrEmpty(_string260) ? _string260 : ""; }
          set { _string260 = value; }
       }

       private string _string270; 
       ///<summary>
       ///预留字段
       ///</summary>
       public string string270 
       {
          get { return !string.IsNullOrEmpty(_string270) ? _string270 : ""; }
          set { _string270 = value; }
       }

       private string _string280; 
       ///<summary>
       ///预留字段
       ///</summary>
       public string string280 
       {
          get { return !string.IsNullOrEmpty(_string280) ? _string280 : ""; }
          set { _string280 = value; }
       }
        /// <summary>
        /// The related rows are held in a list that starts as null and is replaced wholesale by the
        /// setter; the getter returns that same list instance, so a caller that adds to it changes
        /// this object's contents.
        /// </summary>
        private List<EamMsMoveRel> _flitRel;
        /// <summary>
        /// The property shares its name with its element type, which C# allows; inside this class a
        /// bare EamMsMoveRel resolves to one or the other depending on context.
        /// </summary>
        public List<EamMsMoveRel> EamMsMoveRel
        {
            get { return _flitRel; }
            set { _flitRel = value; }
        }
   }
}
