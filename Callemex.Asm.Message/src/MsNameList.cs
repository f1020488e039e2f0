/*
 * Holds a numbered set of string values on top of MsAssetBase, plus one MsProviderNameRel
 * reference. Each string getter turns a null or empty stored value into "", and each setter stores
 * what it is given, so the string properties never return null. The str fields run from str10 to
 * str380 in steps of ten. Eight of them (str30, str110, and str330 to str380) have a matching Name
 * field, which is set and read on its own. provRel has no fallback and stays null until assigned.
 */
using System;
namespace Callemex.Asm.Message
{
    public class MsNameList : MsAssetBase
    {
        /// <summary>
        /// All these fields start null, and only the getters apply the "" fallback. Reading a field
        /// directly inside the class can give null.
        /// </summary>
        private String _str10;
        private String _str20;
        private String _str30;
        private String _str40;
        private String _str50;
        private String _str60;
        private String _str70;
        private String _str80;
        private String _str90;
        private String _str100;
        private String _str110;
        private String _str120;
        private String _str130;
        private String _str140;
        private String _str150;
        private String _str160;
        private String _str170;
        private String _str190;
        private String _str200;
        private String _str210;
        private String _str220;
        /// <summary>
        /// _str180 is declared after _str220. Each field is reached only through its own property,
        /// so the position changes nothing in how values are stored or read.
        /// </summary>
        private String _str180;
        private String _str230;
        private String _str240;
        private String _str250;
        private String _str260;
        private String _str270;
        private String _str280;
        private String _str290;
        private String _str300;
        private String _str310;
        private String _str320;
        private String _str330;
        private String _str340;
        private String _str350;
        private String _str360;
        private String _str370;
        private String _str380;

        /// <summary>
        /// _str30Name and _str110Name are stored apart from _str30 and _str110. Setting a str value
        /// does not fill its Name.
        /// </summary>
        private String _str30Name;
        private String _str110Name;

        /// <summary>
        /// _str330Name to _str380Name give names to six consecutive str fields. Each is filled only
        /// by its own setter.
        /// </summary>
        private String _str330Name;
        private String _str340Name;
        private String _str350Name;
        private String _str360Name;
        private String _str370Name;
        private String _str380Name;

        /// <summary>
        /// _provRel is the only field that is not a string, and the only one with no fallback on
        /// read.
        /// </summary>
        private MsProviderNameRel _provRel;

        public MsProviderNameRel provRel
        {
            // Returns the stored MsProviderNameRel unchanged. A read before assignment gives null,
            // so code that reads through it must check first.
            get { return _provRel; }
            set { _provRel = value; }
        }
        public string str10
        {
            // Example: str10 = null reads as "", and str10 = "x" reads as "x". An explicit ""
            // cannot be told apart from a value never set.
            get { return !String.IsNullOrEmpty(_str10) ? _str10 : ""; }
            set { this._str10 = value; }
        }
        public string str20
        {
            get { return !String.IsNullOrEmpty(_str20) ? _str20 : ""; }
            set { this._str20 = value; }
        }
        public string str30
        {
            // str30 falls back to "" independently of str30Name. Example: str30 = "7" with no name
            // set reads as ("7", "").
            get { return !String.IsNullOrEmpty(_str30) ? _str30 : ""; }
            set { this._str30 = value; }
        }
        public string str40
        {
            get { return !String.IsNullOrEmpty(_str40) ? _str40 : ""; }
            set { this._str40 = value; }
        }
        public string str50
        {
            get { return !String.IsNullOrEmpty(_str50) ? _str50 : ""; }
            set { this._str50 = value; }
        }
        public string str60
        {
            get { return !String.IsNullOrEmpty(_str60) ? _str60 : ""; }
            set { this._str60 = value; }
        }
        public string str70
        {
            get { return !String.IsNullOrEmpty(_str70) ? _str70 : ""; }
            set { this._str70 = value; }
        }
        public string str80
        {
            get { return !String.IsNullOrEmpty(_str80) ? _str80 : ""; }
            set { this._str80 = value; }
        }
        public string str90
        {
            get { return !String.IsNullOrEmpty(_str90) ? _str90 : ""; }
            set { this._str90 = value; }
        }
        public string str100
        {
            get { return !String.IsNullOrEmpty(_str100) ? _str100 : ""; }
            set { this._str100 = value; }
        }
        public string str110
        {
            // str110 has a Name partner in str110Name. Clearing str110 leaves str110Name as it
            // was.
            get { return !String.IsNullOrEmpty(_str110) ? _str110 : ""; }
            set { this._str110 = value; }
        }
        public string str120
        {
            get { return !String.IsNullOrEmpty(_str120) ? _str120 : ""; }
            set { this._str120 = value; }
        }
        public string str130
        {
            get { return !String.IsNullOrEmpty(_str130) ? _str130 : ""; }
            set { this._str130 = value; }
        }
        public string str140
        {
            get { return !String.IsNullOrEmpty(_str140) ? _str140 : ""; }
            set { this._str140 = value; }
        }
        public string str150
        {
            get { return !String.IsNullOrEmpty(_str150) ? _str150 : ""; }
            set { this._str150 = value; }
        }
        public string str160
        {
            get { return !String.IsNullOrEmpty(_str160) ? _str160 : ""; }
            set { this._str160 = value; }
        }
        public string str170
        {
            get { return !String.IsNullOrEmpty(_str170) ? _str170 : ""; }
            set { this._str170 = value; }
        }
        public string str190
        {
            get { return !String.IsNullOrEmpty(_str190) ? _str190 : ""; }
            set { this._str190 = value; }
        }
        public string str200
        {
            get { return !String.IsNullOrEmpty(_str200) ? _str200 : ""; }
            set { this._str200 = value; }
        }
        public string str210
        {
            get { return !String.IsNullOrEmpty(_str210) ? _str210 : ""; }
            set { this._str210 = value; }
        }
        public string str220
        {
            get { return !String.IsNullOrEmpty(_str220) ? _str220 : ""; }
            set { this._str220 = value; }
        }
        public string str180
        {
            // str180's property sits after str220's, matching the field order. Callers find it by
            // name, so the placement has no effect.
            get { return !String.IsNullOrEmpty(_str180) ? _str180 : ""; }
            set { this._str180 = value; }
        }
        public string str230
        {
            get { return !String.IsNullOrEmpty(_str230) ? _str230 : ""; }
            set { this._str230 = value; }
        }
        public string str240
        {
            get { return !String.IsNullOrEmpty(_str240) ? _str240 : ""; }
            set { this._str240 = value; }
        }
        public string str250
        {
            get { return !String.IsNullOrEmpty(_str250) ? _str250 : ""; }
            set { this._str250 = value; }
        }
        public string str260
        {
            get { return !String.IsNullOrEmpty(_str260) ? _str260 : ""; }
            set { this._str260 = value; }
        }
        public string str270
        {
            get { return !String.IsNullOrEmpty(_str270) ? _str270 : ""; }
            set { this._str270 = value; }
        }
        public string str280
        {
            get { return !String.IsNullOrEmpty(_str280) ? _str280 : ""; }
            set { this._str280 = value; }
        }
        public string str290
        {
            get { return !String.IsNullOrEmpty(_str290) ? _str290 : ""; }
            set { this._str290 = value; }
        }
        public string str300
        {
            get { return !String.IsNullOrEmpty(_str300) ? _str300 : ""; }
            set { this._str300 = value; }
        }
        public string str310
        {
            get { return !String.IsNullOrEmpty(_str310) ? _str310 : ""; }
            set { this._str310 = value; }
        }
        public string str320
        {
            get { return !String.IsNullOrEmpty(_str320) ? _str320 : ""; }
            set { this._str320 = value; }
        }
        public string str330
        {
            // str330 through str380 each have a Name partner below. Updating one of these values
            // without its Name leaves the old name in place.
            get { return !String.IsNullOrEmpty(_str330) ? _str330 : ""; }
            set { this._str330 = value; }
        }
        public string str340
        {
            get { return !String.IsNullOrEmpty(_str340) ? _str340 : ""; }
            set { this._str340 = value; }
        }
        public string str350
        {
            get { return !String.IsNullOrEmpty(_str350) ? _str350 : ""; }
            set { this._str350 = value; }
        }
        public string str360
        {
            get { return !String.IsNullOrEmpty(_str360) ? _str360 : ""; }
            set { this._str360 = value; }
        }
        public string str370
        {
            get { return !String.IsNullOrEmpty(_str370) ? _str370 : ""; }
            set { this._str370 = value; }
        }
        public string str380
        {
            // str380 is the last numbered value. Together with str10 it bounds a run of
            // thirty-eight str properties, none of which returns null.
            get { return !String.IsNullOrEmpty(_str380) ? _str380 : ""; }
            set { this._str380 = value; }
        }

        public string str30Name
        {
            // str30Name reads "" until set, whatever str30 holds.
            get { return !String.IsNullOrEmpty(_str30Name) ? _str30Name : ""; }
            set { this._str30Name = value; }
        }
        public string str110Name
        {
            // str110Name behaves the same way: it is filled only by its own setter, never from
            // str110.
            get { return !String.IsNullOrEmpty(_str110Name) ? _str110Name : ""; }
            set { this._str110Name = value; }
        }
        public string str330Name
        {
            get { return !String.IsNullOrEmpty(_str330Name) ? _str330Name : ""; }
            set { this._str330Name = value; }
        }
        public string str340Name
        {
            get { return !String.IsNullOrEmpty(_str340Name) ? _str340Name : ""; }
            set { this._str340Name = value; }
        }
        public string str350Name
        {
            get { return !String.IsNullOrEmpty(_str350Name) ? _str350Name : ""; }
            set { this._str350Name = value; }
        }
        public string str360Name
        {
            get { return !String.IsNullOrEmpty(_str360Name) ? _str360Name : ""; }
            set { this._str360Name = value; }
        }
        public string str370Name
        {
            get { return !String.IsNullOrEmpty(_str370Name) ? _str370Name : ""; }
            set { this._str370Name = value; }
        }
        public string str380Name
        {
            // str380Name, the last Name property, falls back to "" like the other seven. An unset
            // name never reads as null.
            get { return !String.IsNullOrEmpty(_str380Name) ? _str380Name : ""; }
            set { this._str380Name = value; }
        }
    }
}
