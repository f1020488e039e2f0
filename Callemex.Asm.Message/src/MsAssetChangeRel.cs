/*
 * Extends MsAssetBase with thirty-eight string properties named str10 through str380 in steps of
 * ten, each wrapping a private field of the same name with a leading underscore. All thirty-eight
 * getters use the same rule: the stored string is returned unless it is null or empty, in which
 * case "" is returned. The setters store whatever is given. Nothing in the class reads one
 * property from another or checks values, so the properties can be set in any order and any subset
 * may be left unset.
 */
using System.ServiceModel;
using System.Xml.Serialization;

namespace Callemex.Asm.Message
{
    /// <summary>
    /// The members added here sit beside those of MsAssetBase; the null-to-empty rule below covers
    /// only the str properties declared in this class.
    /// </summary>
    public class MsAssetChangeRel : MsAssetBase
    {
        private  string _str10;
          public string str10
        {
            // Example: a fresh instance has _str10 null, so str10 reads as ""; after str10 = "abc"
            // it reads "abc"; after str10 = "" it reads "" again.
            get { return !string.IsNullOrEmpty(_str10)?this._str10:"";}
            set { this._str10 = value; }
        }
        private  string _str20;
          public string str20
        {
            // Because the getter maps null to "", a value written as null and read back is no
            // longer null, and code comparing str20 with null will always see false.
            get { return !string.IsNullOrEmpty(_str20)?this._str20:"";}
            set { this._str20 = value; }
        }
        private  string _str30;
          public string str30
        {
            get { return !string.IsNullOrEmpty(_str30)?this._str30:"";}
            set { this._str30 = value; }
        }
        private  string _str40;
          public string str40
        {
            get { return !string.IsNullOrEmpty(_str40)?this._str40:"";}
            set { this._str40 = value; }
        }
        private  string _str50;
          public string str50
        {
            // Whitespace is not treated as empty: str50 = " " reads back as " ", since
            // string.IsNullOrEmpty only tests for null and zero length.
            get { return !string.IsNullOrEmpty(_str50)?this._str50:"";}
            set { this._str50 = value; }
        }
        private  string _str60;
          public string str60
        {
            get { return !string.IsNullOrEmpty(_str60)?this._str60:"";}
            set { this._str60 = value; }
        }
        private  string _str70;
          public string str70
        {
            get { return !string.IsNullOrEmpty(_str70)?this._str70:"";}
            set { this._str70 = value; }
        }
        private  string _str80;
          public string str80
        {
            get { return !string.IsNullOrEmpty(_str80)?this._str80:"";}
            set { this._str80 = value; }
        }
        private  string _str90;
          public string str90
        {
            get { return !string.IsNullOrEmpty(_str90)?this._str90:"";}
            set { this._str90 = value; }
        }
        private  string _str100;
          public string str100
        {
            // The test runs on every read rather than at assignment, so the field itself can still
            // hold null while the property reports "".
            get { return !string.IsNullOrEmpty(_str100)?this._str100:"";}
            set { this._str100 = value; }
        }
        private  string _str110;
          public string str110
        {
            get { return !string.IsNullOrEmpty(_str110)?this._str110:"";}
            set { this._str110 = value; }
        }
        private  string _str120;
          public string str120
        {
            get { return !string.IsNullOrEmpty(_str120)?this._str120:"";}
            set { this._str120 = value; }
        }
        private  string _str130;
          public string str130
        {
            get { return !string.IsNullOrEmpty(_str130)?this._str130:"";}
            set { this._str130 = value; }
        }
        private  string _str140;
          public string str140
        {
            get { return !string.IsNullOrEmpty(_str140)?this._str140:"";}
            set { this._str140 = value; }
        }
        private  string _str150;
          public string str150
        {
            // Null and "" written here give the same read result, so a caller that needs to know
            // whether str150 was ever assigned cannot learn it from this property.
            get { return !string.IsNullOrEmpty(_str150)?this._str150:"";}
            set { this._str150 = value; }
        }
        private  string _str160;
          public string str160
        {
            get { return !string.IsNullOrEmpty(_str160)?this._str160:"";}
            set { this._str160 = value; }
        }
        private  string _str170;
          public string str170
        {
            get { return !string.IsNullOrEmpty(_str170)?this._str170:"";}
            set { this._str170 = value; }
        }
        private  string _str180;
          public string str180
        {
            get { return !string.IsNullOrEmpty(_str180)?this._str180:"";}
            set { this._str180 = value; }
        }
        private  string _str190;
          public string str190
        {
            get { return !string.IsNullOrEmpty(_str190)?this._str190:"";}
            set { this._str190 = value; }
        }
        private  string _str200;
          public string str200
        {
            // The setter has no length or format check, so any string, including a very long one,
            // is stored as given.
            get { return !string.IsNullOrEmpty(_str200)?this._str200:"";}
            set { this._str200 = value; }
        }
        private  string _str210;
          public string str210
        {
            get { return !string.IsNullOrEmpty(_str210)?this._str210:"";}
            set { this._str210 = value; }
        }
        private  string _str220;
          public string str220
        {
            get { return !string.IsNullOrEmpty(_str220)?this._str220:"";}
            set { this._str220 = value; }
        }
        private  string _str230;
          public string str230
        {
            get { return !string.IsNullOrEmpty(_str230)?this._str230:"";}
            set { this._str230 = value; }
        }
        private  string _str240;
          public string str240
        {
            get { return !string.IsNullOrEmpty(_str240)?this._str240:"";}
            set { this._str240 = value; }
        }
        private  string _str250;
          public string str250
        {
            // An empty read allocates nothing: the "" literal is interned, so every empty read
            // returns the same string instance.
            get { return !string.IsNullOrEmpty(_str250)?this._str250:"";}
            set { this._str250 = value; }
        }
        private  string _str260;
          public string str260
        {
            get { return !string.IsNullOrEmpty(_str260)?this._str260:"";}
            set { this._str260 = value; }
        }
        private  string _str270;
          public string str270
        {
            get { return !string.IsNullOrEmpty(_str270)?this._str270:"";}
            set { this._str270 = value; }
        }
        private  string _str280;
          public string str280
        {
            get { return !string.IsNullOrEmpty(_str280)?this._str280:"";}
            set { this._str280 = value; }
        }
        private  string _str290;
          public string str290
        {
            get { return !string.IsNullOrEmpty(_str290)?this._str290:"";}
            set { this._str290 = value; }
        }
        private  string _str300;
          public string str300
        {
            // Reading str300 changes no state; two reads with no write between them return equal
            // strings.
            get { return !string.IsNullOrEmpty(_str300)?this._str300:"";}
            set { this._str300 = value; }
        }
        private  string _str310;
          public string str310
        {
            get { return !string.IsNullOrEmpty(_str310)?this._str310:"";}
            set { this._str310 = value; }
        }
        private  string _str320;
          public string str320
        {
            get { return !string.IsNullOrEmpty(_str320)?this._str320:"";}
            set { this._str320 = value; }
        }
        private  string _str330;
          public string str330
        {
            get { return !string.IsNullOrEmpty(_str330)?this._str330:"";}
            set { this._str330 = value; }
        }
        private  string _str340;
          public string str340
        {
            get { return !string.IsNullOrEmpty(_str340)?this._str340:"";}
            set { this._str340 = value; }
        }
        private  string _str350;
          public string str350
        {
            get { return !string.IsNullOrEmpty(_str350)?this._str350:"";}
            set { this._str350 = value; }
        }
        private  string _str360;
          public string str360
        {
            get { return !string.IsNullOrEmpty(_str360)?this._str360:"";}
            set { this._str360 = value; }
        }
        private  string _str370;
          public string str370
        {
            get { return !string.IsNullOrEmpty(_str370)?this._str370:"";}
            set { this._str370 = value; }
        }
        private  string _str380;
          public string str380
        {
            // str380 ends the series at the thirty-eighth property; a property added beside it
            // without the IsNullOrEmpty test would return null to readers that get "" from every
            // other property in this class.
            get { return !string.IsNullOrEmpty(_str380)?this._str380:"";}
            set { this._str380 = value; }
        }
    }
}
