/*
 * Extends MsAssetBase with numbered string properties str10 through str560, six more from str9990
 * to str9995, eight companion properties such as str50name and str260name, and an MsCarBase value
 * in mscarbase. The numbered str properties read back "" when their field is null or empty. The
 * eight name properties and mscarbase have plain getters that return the field as stored, so the
 * name properties read null until set. Readers therefore meet two null rules: numbered values can
 * be used without a null check, while name properties need one.
 */
using System.ServiceModel;
using System.Xml.Serialization;

namespace Callemex.Asm.Message
{
    /// <summary>
    /// Only the str properties below use the IsNullOrEmpty test, so a name property and its
    /// numbered partner can disagree, for example str50 reading "" while str50name reads null.
    /// </summary>
    public class MsCarKeepfit : MsAssetBase
    {
        private  string _str10;
          public string str10
        {
            // Example: str10 left unset reads "", str10 = "x" reads "x", and str10 = null reads ""
            // again.
            get { return !string.IsNullOrEmpty(_str10)?this._str10:"";}
            set { this._str10 = value; }
        }
        private  string _str20;
          public string str20
        {
            // Code that checks str20 == null will always get false, since the getter replaces null
            // with "".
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
            // str50 and str50name are set separately; assigning one never changes the other.
            get { return !string.IsNullOrEmpty(_str50)?this._str50:"";}
            set { this._str50 = value; }
        }
        private  string _str50name;
          public string str50name
        {
            // Unlike str50, this getter returns the field as it is: a fresh object gives null
            // here, str50name = "" reads back as "", and str50name = null reads back as null, so
            // the two cases stay distinguishable.
            get { return _str50name; }
            set { this._str50name = value; }
        }
        private  string _str60;
          public string str60
        {
            get { return !string.IsNullOrEmpty(_str60)?this._str60:"";}
            set { this._str60 = value; }
        }
        private  string _str60name;
          public string str60name
        {
            // Same plain getter as str50name: null is returned unchanged, so calling Length on an
            // unset str60name throws NullReferenceException.
            get { return _str60name; }
            set { this._str60name = value; }
        }
        private  string _str70;
          public string str70
        {
            get { return !string.IsNullOrEmpty(_str70)?this._str70:"";}
            set { this._str70 = value; }
        }
        private  string _str70name;
          public string str70name
        {
            // str70name also keeps null; string concatenation treats null as empty, but a
            // comparison with == tells null apart from "".
            get { return _str70name; }
            set { this._str70name = value; }
        }
        private  MsCarBase  _mscarbase;
          /// <summary>
          /// mscarbase has no fallback value: the getter returns whatever was last assigned, and a
          /// fresh instance returns the type's default until the setter is called.
          /// </summary>
          public  MsCarBase mscarbase
        {
            get { return _mscarbase; }
            set { this._mscarbase = value; }
        }
        private  string _str80;
          public string str80
        {
            get { return !string.IsNullOrEmpty(_str80)?this._str80:"";}
            set { this._str80 = value; }
        }
        private  string _str80name;
          public string str80name
        {
            // str80name follows the plain-getter rule; the eight name properties sit beside str50,
            // str60, str70, str80, str120, str130, str260 and str270.
            get { return _str80name; }
            set { this._str80name = value; }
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
            // Whitespace counts as content: str100 = " " reads back as " ", because IsNullOrEmpty
            // tests only for null and zero length.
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
        private  string _str120name;
          public string str120name
        {
            // As with the other name properties, str120name has no fallback, so a reader that
            // formats it should expect null when only str120 was filled.
            get { return _str120name; }
            set { this._str120name = value; }
        }
        private  string _str130;
          public string str130
        {
            get { return !string.IsNullOrEmpty(_str130)?this._str130:"";}
            set { this._str130 = value; }
        }
        private  string _str130name;
          public string str130name
        {
            // For str130name, null stays null on read and "" stays "", so only null marks a value
            // never set or cleared with null.
            get { return _str130name; }
            set { this._str130name = value; }
        }
        private  string _str140;
          public string str140
        {
            // str140 through str250 have no name companion, unlike str120 and str130 just above
            // them.
            get { return !string.IsNullOrEmpty(_str140)?this._str140:"";}
            set { this._str140 = value; }
        }
        private  string _str150;
          public string str150
        {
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
            // Reading str240 changes nothing; two reads with no write between them return equal
            // strings.
            get { return !string.IsNullOrEmpty(_str240)?this._str240:"";}
            set { this._str240 = value; }
        }
        private  string _str250;
          public string str250
        {
            get { return !string.IsNullOrEmpty(_str250)?this._str250:"";}
            set { this._str250 = value; }
        }
        private  string _str260;
          public string str260
        {
            get { return !string.IsNullOrEmpty(_str260)?this._str260:"";}
            set { this._str260 = value; }
        }
        private  string _str260name;
          public string str260name
        {
            // str260name and str270name are the last name properties; from str280 onward no
            // numbered property has a named companion.
            get { return _str260name; }
            set { this._str260name = value; }
        }
        private  string _str270;
          public string str270
        {
            get { return !string.IsNullOrEmpty(_str270)?this._str270:"";}
            set { this._str270 = value; }
        }
        private  string _str270name;
          public string str270name
        {
            get { return _str270name; }
            set { this._str270name = value; }
        }
        private  string _str280;
          public string str280
        {
            // Code that reads through these properties gets "" for an unset numbered value but
            // null for an unset name property.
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
            // The test runs on each read, so the field itself may still hold null while str300
            // reports "".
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
            get { return !string.IsNullOrEmpty(_str380)?this._str380:"";}
            set { this._str380 = value; }
        }
        private  string _str390;
          public string str390
        {
            get { return !string.IsNullOrEmpty(_str390)?this._str390:"";}
            set { this._str390 = value; }
        }
        private  string _str400;
          public string str400
        {
            // No value is checked or trimmed on write; a string of any length or content is stored
            // unchanged.
            get { return !string.IsNullOrEmpty(_str400)?this._str400:"";}
            set { this._str400 = value; }
        }
        private  string _str410;
          public string str410
        {
            get { return !string.IsNullOrEmpty(_str410)?this._str410:"";}
            set { this._str410 = value; }
        }
        private  string _str420;
          public string str420
        {
            get { return !string.IsNullOrEmpty(_str420)?this._str420:"";}
            set { this._str420 = value; }
        }
        private  string _str430;
          public string str430
        {
            get { return !string.IsNullOrEmpty(_str430)?this._str430:"";}
            set { this._str430 = value; }
        }
        private  string _str440;
          public string str440
        {
            get { return !string.IsNullOrEmpty(_str440)?this._str440:"";}
            set { this._str440 = value; }
        }
        private  string _str450;
          public string str450
        {
            get { return !string.IsNullOrEmpty(_str450)?this._str450:"";}
            set { this._str450 = value; }
        }
        private  string _str460;
          public string str460
        {
            get { return !string.IsNullOrEmpty(_str460)?this._str460:"";}
            set { this._str460 = value; }
        }
        private  string _str470;
          public string str470
        {
            // Every empty read returns the "" literal, which C# interns, so no new string is
            // allocated when the field is unset.
            get { return !string.IsNullOrEmpty(_str470)?this._str470:"";}
            set { this._str470 = value; }
        }
        private  string _str480;
          public string str480
        {
            // Nothing links the numbered properties to each other; str480 may be set while its
            // neighbours still read "".
            get { return !string.IsNullOrEmpty(_str480)?this._str480:"";}
            set { this._str480 = value; }
        }
        private  string _str490;
          public string str490
        {
            get { return !string.IsNullOrEmpty(_str490)?this._str490:"";}
            set { this._str490 = value; }
        }
        private  string _str500;
          public string str500
        {
            // The unbroken series of numbered str properties ends at str560; the next property is
            // str9990, with nothing declared between the two numbers.
            get { return !string.IsNullOrEmpty(_str500)?this._str500:"";}
            set { this._str500 = value; }
        }
        private  string _str510;
          public string str510
        {
            get { return !string.IsNullOrEmpty(_str510)?this._str510:"";}
            set { this._str510 = value; }
        }
        private  string _str520;
          public string str520
        {
            get { return !string.IsNullOrEmpty(_str520)?this._str520:"";}
            set { this._str520 = value; }
        }
        private  string _str530;
          public string str530
        {
            // Because null and "" read the same, a caller cannot learn from str530 alone whether
            // it was ever assigned.
            get { return !string.IsNullOrEmpty(_str530)?this._str530:"";}
            set { this._str530 = value; }
        }
        private  string _str540;
          public string str540
        {
            get { return !string.IsNullOrEmpty(_str540)?this._str540:"";}
            set { this._str540 = value; }
        }
        private  string _str550;
          public string str550
        {
            get { return !string.IsNullOrEmpty(_str550)?this._str550:"";}
            set { this._str550 = value; }
        }
        private  string _str560;
          public string str560
        {
            get { return !string.IsNullOrEmpty(_str560)?this._str560:"";}
            set { this._str560 = value; }
        }
        private  string _str9990;
          public string str9990
        {
            // str9990 to str9995 use the same getter as str10 to str560: null or zero-length text
            // reads as "", and anything else is returned as set.
            get { return !string.IsNullOrEmpty(_str9990)?this._str9990:"";}
            set { this._str9990 = value; }
        }
        private  string _str9991;
          public string str9991
        {
            get { return !string.IsNullOrEmpty(_str9991)?this._str9991:"";}
            set { this._str9991 = value; }
        }
        private  string _str9992;
          public string str9992
        {
            // Setting str9992 to "" or to null leaves different field values but the same property
            // value, "".
            get { return !string.IsNullOrEmpty(_str9992)?this._str9992:"";}
            set { this._str9992 = value; }
        }
        private  string _str9993;
          public string str9993
        {
            get { return !string.IsNullOrEmpty(_str9993)?this._str9993:"";}
            set { this._str9993 = value; }
        }
        private  string _str9994;
          public string str9994
        {
            get { return !string.IsNullOrEmpty(_str9994)?this._str9994:"";}
            set { this._str9994 = value; }
        }
        private  string _str9995;
          public string str9995
        {
            // str9995 is the last member of the class; an unset value reads as "", matching every
            // other numbered str property here.
            get { return !string.IsNullOrEmpty(_str9995)?this._str9995:"";}
            set { this._str9995 = value; }
        }
    }
}
