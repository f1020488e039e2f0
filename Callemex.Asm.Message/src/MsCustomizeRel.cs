/*
 * Carries a group of string values on top of MsAssetBase. Each value is read through a getter that
 * turns a null or empty stored value into "". Setters store values unchanged, so a field can hold
 * null while its property still reads "".
 */
using System;

namespace Callemex.Asm.Message
{
    /// <summary>
    /// 自定义标签绑定类
    /// </summary>
    public class MsCustomizeRel : MsAssetBase
    {
        /// <summary>
        /// Every field starts null. _str30Code, _str100Name and _str130Name are separate from
        /// _str30, _str100 and _str130, so setting one of a pair leaves the other unset.
        /// </summary>
        private String _str10;
        private String _str20;
        private String _str30;
        private String _str30Code;
        private String _str40;
        private String _str50;
        private String _str60;
        private String _str70;
        private String _str80;
        private String _str90;
        private String _str100;
        private String _str100Name;
        private String _str110;
        private String _str120;
        private String _str130;
        private String _str130Name;
        private String _str140;

        public string Str10
        {
            // Example: after Str10 = null or Str10 = "", the getter returns "". A caller cannot
            // tell a cleared value from one never assigned.
            get { return !String.IsNullOrEmpty(_str10) ? _str10 : ""; }
            set { this._str10 = value; }
        }
        public string Str20
        {
            get { return !String.IsNullOrEmpty(_str20) ? _str20 : ""; }
            set { this._str20 = value; }
        }
        public string Str30
        {
            get { return !String.IsNullOrEmpty(_str30) ? _str30 : ""; }
            set { this._str30 = value; }
        }public string Str30Code
        {
            // Str30Code shares no storage with Str30, and each falls back to "" on its own. Str30
            // = "A" with no code set reads back as ("A", "").
            get { return !String.IsNullOrEmpty(_str30Code) ? _str30Code : ""; }
            set { this._str30Code = value; }
        }
        public string Str40
        {
            get { return !String.IsNullOrEmpty(_str40) ? _str40 : ""; }
            set { this._str40 = value; }
        }
        public string Str50
        {
            get { return !String.IsNullOrEmpty(_str50) ? _str50 : ""; }
            set { this._str50 = value; }
        }
        public string Str60
        {
            get { return !String.IsNullOrEmpty(_str60) ? _str60 : ""; }
            set { this._str60 = value; }
        }
        public string Str70
        {
            get { return !String.IsNullOrEmpty(_str70) ? _str70 : ""; }
            set { this._str70 = value; }
        }
        public string Str80
        {
            get { return !String.IsNullOrEmpty(_str80) ? _str80 : ""; }
            set { this._str80 = value; }
        }
        public string Str90
        {
            get { return !String.IsNullOrEmpty(_str90) ? _str90 : ""; }
            set { this._str90 = value; }
        }
        public string Str100
        {
            get { return !String.IsNullOrEmpty(_str100) ? _str100 : ""; }
            set { this._str100 = value; }
        }
        public string Str100Name
        {
            // Str100Name is read independently of Str100. Example: Str100 = "5" with Str100Name
            // never set reads as ("5", "").
            get { return !String.IsNullOrEmpty(_str100Name) ? _str100Name : ""; }
            set { this._str100Name = value; }
        }
        public string Str110
        {
            get { return !String.IsNullOrEmpty(_str110) ? _str110 : ""; }
            set { this._str110 = value; }
        }
        public string Str120
        {
            get { return !String.IsNullOrEmpty(_str120) ? _str120 : ""; }
            set { this._str120 = value; }
        }
        public string Str130
        {
            get { return !String.IsNullOrEmpty(_str130) ? _str130 : ""; }
            set { this._str130 = value; }
        }
        public string Str130Name
        {
            // Str130Name follows the same rule as Str100Name: it is filled only by its own setter.
            get { return !String.IsNullOrEmpty(_str130Name) ? _str130Name : ""; }
            set { this._str130Name = value; }
        }
        public string Str140
        {
            // Str140 falls back to "" like the other properties here. No property in this class
            // yields null.
            get { return !String.IsNullOrEmpty(_str140) ? _str140 : ""; }
            set { this._str140 = value; }
        }
    }
}
