
/*
 * Holds a large set of string fields for one message, extending MsAssetBase, plus one reference to
 * an MsAsset. Every string property follows one pattern: a private backing field with no
 * initializer, a setter that stores the value unchanged, and a getter that returns "" when the
 * field is null or empty. As a result, no string property ever reads as null. The class has no
 * methods or constructor, so nothing here sets fields in any particular order or ties one field to
 * another.
 */
namespace Callemex.Asm.Message
{
    /// <summary>
    /// Each new instance reads "" from every string property until a setter runs, because all
    /// backing fields start out null and the getters map null to "".
    /// </summary>
    public class MsCarBase:MsAssetBase
    {
        /// <summary>
        /// Backing field for str10. It may hold null, "" or any other string, and only the getter
        /// below hides the null case from callers.
        /// </summary>
        private string _str10;
        public  string str10
        {
            // Worked trace: after str10 = null the getter returns "", and after str10 = "" it also
            // returns "". After str10 = " " it returns " ", because IsNullOrEmpty does not treat
            // whitespace as empty, so callers that need trimming must do it themselves.
            get { return !string.IsNullOrEmpty(_str10) ? _str10 : ""; }
            // Assignment does no validation, trimming or length check, so the field keeps exactly
            // the reference passed in.
            set { _str10 = value; }
        }

        private string _str20;
        public string str20
        {
            get { return !string.IsNullOrEmpty(_str20) ? _str20 : ""; }
            set { _str20 = value; }
        }

        private string _str30;
        public string str30
        {
            get { return !string.IsNullOrEmpty(_str30) ? _str30 : ""; }
            set { _str30 = value; }
        }
        /// <summary>
        /// str30Name has its own field, so setting str30 leaves it untouched and the reverse also
        /// holds. Code that changes one of this pair must set the other too if both are meant to
        /// agree.
        /// </summary>
        private string _str30Name;
        public string str30Name
        {
            get { return !string.IsNullOrEmpty(_str30Name) ? _str30Name : ""; }
            set { _str30Name = value; }
        }


        /// <summary>
        /// Because the getter never returns null, callers can use str35.Length or str35.Trim()
        /// without a null check.
        /// </summary>
        private string _str35;
        public string str35
        {
            get { return !string.IsNullOrEmpty(_str35) ? _str35 : ""; }
            set { _str35 = value; }
        }
        private string _str35Name;
        public string str35Name
        {
            get { return !string.IsNullOrEmpty(_str35Name) ? _str35Name : ""; }
            set { _str35Name = value; }
        }

        private string _str40;
        public string str40
        {
            get { return !string.IsNullOrEmpty(_str40) ? _str40 : ""; }
            set { _str40 = value; }
        }

        /// <summary>
        /// str40 and str40Name each read "" independently when unset. A value in str40Name with
        /// str40 empty, or the reverse, is possible, and nothing here prevents it.
        /// </summary>
        private string _str40Name;
        public string str40Name
        {
            get { return !string.IsNullOrEmpty(_str40Name) ? _str40Name : ""; }
            set { _str40Name = value; }
        }

        private string _str50;
         public string str50
        {
            // A test such as str50 == "" is true both when str50 was never set and when it was set
            // to null or "". This getter cannot tell those cases apart, and the private field is
            // the only place where the difference survives.
            get { return !string.IsNullOrEmpty(_str50) ? _str50 : ""; }
            set { _str50 = value; }
        }

        private string _str60;
        public string str60
        {
            get { return !string.IsNullOrEmpty(_str60) ? _str60 : ""; }
            // Reassigning str60 replaces the stored reference outright, with no merging or
            // history, so the last setter call wins.
            set { _str60 = value; }
        }

        private string _str70;
        public string str70
        {
            get { return !string.IsNullOrEmpty(_str70) ? _str70 : ""; }
            set { _str70 = value; }
        }
        private string _str70Name;
        public string str70Name
        {
            get { return !string.IsNullOrEmpty(_str70Name) ? _str70Name : ""; }
            set { _str70Name = value; }
        }

        private string _str80;
        /// <summary>
        /// Copying str80 from one instance to another through the properties turns a null source
        /// field into "" in the target field. Both instances still read "", so the visible value
        /// matches.
        /// </summary>
        public string str80
        {
            get { return !string.IsNullOrEmpty(_str80) ? _str80 : ""; }
            set { _str80 = value; }
        }
        private string _str80Name;
        public string str80Name
        {
            get { return !string.IsNullOrEmpty(_str80Name) ? _str80Name : ""; }
            set { _str80Name = value; }
        }

        private string _str90;

        public string str90
        {
            get { return !string.IsNullOrEmpty(_str90) ? _str90 : ""; }
            set { _str90 = value; }
        }
        private string _str90Name;
        public string str90Name
        {
            get { return !string.IsNullOrEmpty(_str90Name) ? _str90Name : ""; }
            set { _str90Name = value; }
        }

        /// <summary>
        /// str100 through str190 have no paired Name property. Each is a lone string slot with the
        /// same accessor rule.
        /// </summary>
        private string _str100;
        public string str100
        {
            get { return !string.IsNullOrEmpty(_str100) ? _str100 : ""; }
            set { _str100 = value; }
        }

        /// <summary>
        /// Sorting instances by str110 through the property places unset and empty values together
        /// ahead of any non-empty text, since both read as "".
        /// </summary>
        private string _str110;
        public string str110
        {
            get { return !string.IsNullOrEmpty(_str110) ? _str110 : ""; }
            set { _str110 = value; }
        }

        private string _str120;
        public string str120
        {
            get { return !string.IsNullOrEmpty(_str120) ? _str120 : ""; }
            set { _str120 = value; }
        }

        private string _str130;
        public string str130
        {
            get { return !string.IsNullOrEmpty(_str130) ? _str130 : ""; }
            set { _str130 = value; }
        }

        private string _str140;
        public string str140
        {
            get { return !string.IsNullOrEmpty(_str140) ? _str140 : ""; }
            set { _str140 = value; }
        }

        private string _str150;
        public string str150
        {
            get { return !string.IsNullOrEmpty(_str150) ? _str150 : ""; }
            set { _str150 = value; }
        }

        private string _str160;
        public string str160
        {
            get { return !string.IsNullOrEmpty(_str160) ? _str160 : ""; }
            set { _str160 = value; }
        }
        private string _str170;
        public string str170
        {
            get { return !string.IsNullOrEmpty(_str170) ? _str170 : ""; }
            set { _str170 = value; }
        }

        private string _str180;
        public string str180
        {
            get { return !string.IsNullOrEmpty(_str180) ? _str180 : ""; }
            set { _str180 = value; }
        }

        private string _str190;
        public string str190
        {
            get { return !string.IsNullOrEmpty(_str190) ? _str190 : ""; }
            set { _str190 = value; }
        }

        private string _str200;
        public string str200
        {
            get { return !string.IsNullOrEmpty(_str200) ? _str200 : ""; }
            set { _str200 = value; }
        }

        /// <summary>
        /// str200Name is read and written independently of str200. Setting str200 to null does not
        /// clear the name, which keeps reading its own last value.
        /// </summary>
        private string _str200Name;
        public string str200Name
        {
            get { return !string.IsNullOrEmpty(_str200Name) ? _str200Name : ""; }
            set { _str200Name = value; }
        }
       

        /// <summary>
        /// str210 up to str380 have no Name partner. Each is a single slot following the null-to-""
        /// rule.
        /// </summary>
        private string _str210;
        public string str210
        {
            get { return !string.IsNullOrEmpty(_str210) ? _str210 : ""; }
            set { _str210 = value; }
        }

        private string _str220;
        public string str220
        {
            get { return !string.IsNullOrEmpty(_str220) ? _str220 : ""; }
            set { _str220 = value; }
        }

        private string _str230;
        public string str230
        {
            get { return !string.IsNullOrEmpty(_str230) ? _str230 : ""; }
            set { _str230 = value; }
        }

        private string _str240;
        public string str240
        {
            get { return !string.IsNullOrEmpty(_str240) ? _str240 : ""; }
            set { _str240 = value; }
        }

        private string _str250;

        public string str250
        {
            get { return !string.IsNullOrEmpty(_str250) ? _str250 : ""; }
            set { _str250 = value; }
        }


        private string _str260;
        public string str260
        {
            get { return !string.IsNullOrEmpty(_str260) ? _str260 : ""; }
            set { _str260 = value; }
        }

        private string _str270;
        public string str270
        {
            get { return !string.IsNullOrEmpty(_str270) ? _str270 : ""; }
            set { _str270 = value; }
        }
        private string _str280;
        public string str280
        {
            get { return !string.IsNullOrEmpty(_str280) ? _str280 : ""; }
            set { _str280 = value; }
        }

        private string _str290;
        public string str290
        {
            get { return !string.IsNullOrEmpty(_str290) ? _str290 : ""; }
            set { _str290 = value; }
        }

        private string _str300;
        /// <summary>
        /// Two instances, one holding null in _str300 and one holding "", read identically through
        /// str300. Any comparison done through the properties therefore treats them as equal.
        /// </summary>
        public string str300
        {
            get { return !string.IsNullOrEmpty(_str300) ? _str300 : ""; }
            set { _str300 = value; }
        }

        private string _str310;
        public string str310
        {
            get { return !string.IsNullOrEmpty(_str310) ? _str310 : ""; }
            set { _str310 = value; }
        }
        private string _str320;
        public string str320
        {
            get { return !string.IsNullOrEmpty(_str320) ? _str320 : ""; }
            set { _str320 = value; }
        }

        private string _str330;
        public string str330
        {
            get { return !string.IsNullOrEmpty(_str330) ? _str330 : ""; }
            set { _str330 = value; }
        }

        private string _str340;
        public string str340
        {
            get { return !string.IsNullOrEmpty(_str340) ? _str340 : ""; }
            set { _str340 = value; }
        }

        private string _str350;
        public string str350
        {
            get { return !string.IsNullOrEmpty(_str350) ? _str350 : ""; }
            set { _str350 = value; }
        }

        private string _str360;
        public string str360
        {
            get { return !string.IsNullOrEmpty(_str360) ? _str360 : ""; }
            set { _str360 = value; }
        }

        private string _str370;
        public string str370
        {
            get { return !string.IsNullOrEmpty(_str370) ? _str370 : ""; }
            set { _str370 = value; }
        }

        private string _str380;
        public string str380
        {
            get { return !string.IsNullOrEmpty(_str380) ? _str380 : ""; }
            set { _str380 = value; }
        }

        private string _str390;
        public string str390
        {
            get { return !string.IsNullOrEmpty(_str390) ? _str390 : ""; }
            set { _str390 = value; }
        }

        /// <summary>
        /// str390Name is paired with str390 by name only. After str390 = null and str390Name = "X",
        /// str390 reads "" while str390Name still reads "X".
        /// </summary>
        private string _str390Name;
        public string str390Name
        {
            get { return !string.IsNullOrEmpty(_str390Name) ? _str390Name : ""; }
            set { _str390Name = value; }
        }
        private string _str400;
        /// <summary>
        /// .NET strings are immutable, so the holder of the assigned reference cannot alter the
        /// text str400 returns; only a new assignment changes it.
        /// </summary>
        public string str400
        {
            get { return !string.IsNullOrEmpty(_str400) ? _str400 : ""; }
            set { _str400 = value; }
        }

        private string _str410;
        public string str410
        {
            get { return !string.IsNullOrEmpty(_str410) ? _str410 : ""; }
            set { _str410 = value; }
        }

        private string _str420;
        public string str420
        {
            get { return !string.IsNullOrEmpty(_str420) ? _str420 : ""; }
            set { _str420 = value; }
        }

        private string _str430;
        public string str430
        {
            get { return !string.IsNullOrEmpty(_str430) ? _str430 : ""; }
            set { _str430 = value; }
        }

        /// <summary>
        /// str440 can serve as a dictionary key without a null check, since the getter never
        /// returns null. Unset and empty fields then share the "" key.
        /// </summary>
        private string _str440;
        public string str440
        {
            get { return !string.IsNullOrEmpty(_str440) ? _str440 : ""; }
            set { _str440 = value; }
        }

        private string _str450;
        public string str450
        {
            get { return !string.IsNullOrEmpty(_str450) ? _str450 : ""; }
            set { _str450 = value; }
        }

        private string _str460;
        public string str460
        {
            get { return !string.IsNullOrEmpty(_str460) ? _str460 : ""; }
            set { _str460 = value; }
        }

        private string _str470;
        public string str470
        {
            get { return !string.IsNullOrEmpty(_str470) ? _str470 : ""; }
            set { _str470 = value; }
        }
        /// <summary>
        /// Between str400 and str550, only str470 and str490 have Name partners. Both partners are
        /// separate fields set by their own setters.
        /// </summary>
        private string _str470Name;
        public string str470Name
        {
            get { return !string.IsNullOrEmpty(_str470Name) ? _str470Name : ""; }
            set { _str470Name = value; }
        }

        private string _str480;
        public string str480
        {
            get { return !string.IsNullOrEmpty(_str480) ? _str480 : ""; }
            set { _str480 = value; }
        }

        private string _str490;
        public string str490
        {
            get { return !string.IsNullOrEmpty(_str490) ? _str490 : ""; }
            set { _str490 = value; }
        }
        private string _str490Name;
        public string str490Name
        {
            get { return !string.IsNullOrEmpty(_str490Name) ? _str490Name : ""; }
            set { _str490Name = value; }
        }


        private string _str500;
        public string str500
        {
            get { return !string.IsNullOrEmpty(_str500) ? _str500 : ""; }
            set { _str500 = value; }
        }

        private string _str510;
        public string str510
        {
            get { return !string.IsNullOrEmpty(_str510) ? _str510 : ""; }
            set { _str510 = value; }
        }

        private string _str520;
        public string str520
        {
            get { return !string.IsNullOrEmpty(_str520) ? _str520 : ""; }
            set { _str520 = value; }
        }

        private string _str530;
        public string str530
        {
            get { return !string.IsNullOrEmpty(_str530) ? _str530 : ""; }
            set { _str530 = value; }
        }

        private string _str540;
        public string str540
        {
            get { return !string.IsNullOrEmpty(_str540) ? _str540 : ""; }
            set { _str540 = value; }
        }

        private string _str550;
        public string str550
        {
            get { return !string.IsNullOrEmpty(_str550) ? _str550 : ""; }
            set { _str550 = value; }
        }

        /// <summary>
        /// From str560 to str620, every property has a Name partner declared right after it, and
        /// each partner is stored and read on its own.
        /// </summary>
        private string _str560;
        public string str560
        {
            get { return !string.IsNullOrEmpty(_str560) ? _str560 : ""; }
            set { _str560 = value; }
        }

        private string _str560Name ;
        public string str560Name
        {
            get { return !string.IsNullOrEmpty(_str560Name) ? _str560Name : ""; }
            set { _str560Name = value; }
        }
    

        private string _str570;
        public string str570
        {
            get { return !string.IsNullOrEmpty(_str570) ? _str570 : ""; }
            set { _str570 = value; }
        }
        private string _str570Name;
        public string str570Name
        {
            get { return !string.IsNullOrEmpty(_str570Name) ? _str570Name : ""; }
            set { _str570Name = value; }
        }

        private string _str580;
        public string str580
        {
            get { return !string.IsNullOrEmpty(_str580) ? _str580 : ""; }
            set { _str580 = value; }
        }
        private string _str580Name;
        public string str580Name
        {
            get { return !string.IsNullOrEmpty(_str580Name) ? _str580Name : ""; }
            set { _str580Name = value; }
        }

        private string _str590;
        public string str590
        {
            get { return !string.IsNullOrEmpty(_str590) ? _str590 : ""; }
            set { _str590 = value; }
        }
        private string _str590Name;
        public string str590Name
        {
            get { return !string.IsNullOrEmpty(_str590Name) ? _str590Name : ""; }
            set { _str590Name = value; }
        }


        private string _str600;
        public string str600
        {
            get { return !string.IsNullOrEmpty(_str600) ? _str600 : ""; }
            set { _str600 = value; }
        }
        private string _str600Name;
        public string str600Name
        {
            get { return !string.IsNullOrEmpty(_str600Name) ? _str600Name : ""; }
            set { _str600Name = value; }
        }

        private string _str610;
        public string str610
        {
            get { return !string.IsNullOrEmpty(_str610) ? _str610 : ""; }
            set { _str610 = value; }
        }
        private string _str610Name;
        public string str610Name
        {
            get { return !string.IsNullOrEmpty(_str610Name) ? _str610Name : ""; }
            set { _str610Name = value; }
        }

        private string _str620;
        public string str620
        {
            get { return !string.IsNullOrEmpty(_str620) ? _str620 : ""; }
            set { _str620 = value; }
        }
        private string _str620Name;
        public string str620Name
        {
            get { return !string.IsNullOrEmpty(_str620Name) ? _str620Name : ""; }
            set { _str620Name = value; }
        }

        /// <summary>
        /// str630 to str840 again have no Name partners, and each holds one string.
        /// </summary>
        private string _str630;
        public string str630
        {
            get { return !string.IsNullOrEmpty(_str630) ? _str630 : ""; }
            set { _str630 = value; }
        }

        private string _str640;
        public string str640
        {
            get { return !string.IsNullOrEmpty(_str640) ? _str640 : ""; }
            set { _str640 = value; }
        }

        private string _str650;
        public string str650
        {
            get { return !string.IsNullOrEmpty(_str650) ? _str650 : ""; }
            set { _str650 = value; }
        }

        private string _str660;
        public string str660
        {
            get { return !string.IsNullOrEmpty(_str660) ? _str660 : ""; }
            set { _str660 = value; }
        }

        private string _str670;
        public string str670
        {
            get { return !string.IsNullOrEmpty(_str670) ? _str670 : ""; }
            set { _str670 = value; }
        }

        private string _str680;
        public string str680
        {
            get { return !string.IsNullOrEmpty(_str680) ? _str680 : ""; }
            set { _str680 = value; }
        }

        private string _str690;
        public string str690
        {
            get { return !string.IsNullOrEmpty(_str690) ? _str690 : ""; }
            set { _str690= value; }
        }

        private string _str700;
        public string str700
        {
            get { return !string.IsNullOrEmpty(_str700) ? _str700 : ""; }
            set { _str700 = value; }
        }

        private string _str710;
        public string str710
        {
            get { return !string.IsNullOrEmpty(_str710) ? _str710 : ""; }
            set { _str710 = value; }
        }

        private string _str720;
        public string str720
        {
            get { return !string.IsNullOrEmpty(_str720) ? _str720 : ""; }
            set { _str720 = value; }
        }

        private string _str730;
        public string str730
        {
            get { return !string.IsNullOrEmpty(_str730) ? _str730 : ""; }
            set { _str730 = value; }
        }

        private string _str740;
        public string str740
        {
            get { return !string.IsNullOrEmpty(_str740) ? _str740 : ""; }
            set { _str740 = value; }
        }

        private string _str750;
        public string str750
        {
            get { return !string.IsNullOrEmpty(_str750) ? _str750 : ""; }
            set { _str750 = value; }
        }
       

        private string _str760;
        public string str760
        {
            get { return !string.IsNullOrEmpty(_str760) ? _str760 : ""; }
            set { _str760 = value; }
        }

        private string _str770;
        public string str770
        {
            get { return !string.IsNullOrEmpty(_str770) ? _str770 : ""; }
            set { _str770 = value; }
        }

        private string _str780;
        public string str780
        {
            get { return !string.IsNullOrEmpty(_str780) ? _str780 : ""; }
            set { _str780 = value; }
        }

        private string _str790;
        public string str790
        {
            get { return !string.IsNullOrEmpty(_str790) ? _str790 : ""; }
            set { _str790 = value; }
        }

        /// <summary>
        /// Reading str800 has no side effect. The getter does not write "" back into the field, so
        /// the field stays null until a setter runs.
        /// </summary>
        private string _str800;
        public string str800
        {
            get { return !string.IsNullOrEmpty(_str800) ? _str800 : ""; }
            set { _str800 = value; }
        }

        private string _str810;
        public string str810
        {
            get { return !string.IsNullOrEmpty(_str810) ? _str810 : ""; }
            set { _str810 = value; }
        }

        private string _str820;
        public string str820
        {
            get { return !string.IsNullOrEmpty(_str820) ? _str820 : ""; }
            set { _str820 = value; }
        }

        private string _str830;
        public string str830
        {
            get { return !string.IsNullOrEmpty(_str830) ? _str830 : ""; }
            set { _str830 = value; }
        }

        private string _str840;
        public string str840
        {
            get { return !string.IsNullOrEmpty(_str840) ? _str840 : ""; }
            set { _str840 = value; }
        }

        /// <summary>
        /// str9990 to str9995 form a separate run outside the step-of-ten numbering used above.
        /// They follow the same accessor rule and have no Name partners.
        /// </summary>
        private string _str9990;
        public string str9990
        {
            get { return !string.IsNullOrEmpty(_str9990) ? _str9990 : ""; }
            set { _str9990 = value; }
        }

        private string _str9991;
        public string str9991
        {
            get { return !string.IsNullOrEmpty(_str9991) ? _str9991 : ""; }
            set { _str9991 = value; }
        }

        private string _str9992;
        public string str9992
        {
            get { return !string.IsNullOrEmpty(_str9992) ? _str9992 : ""; }
            set { _str9992 = value; }
        }

        private string _str9993;
        public string str9993
        {
            get { return !string.IsNullOrEmpty(_str9993) ? _str9993 : ""; }
            set { _str9993 = value; }
        }

        private string _str9994;
       public string str9994
        {
            get { return !string.IsNullOrEmpty(_str9994) ? _str9994 : ""; }
            set { _str9994 = value; }
        }

        private string _str9995;
        public string str9995
        {
            get { return !string.IsNullOrEmpty(_str9995) ? _str9995 : ""; }
            set { _str9995 = value; }
        }

        /// <summary>
        /// This is the only non-string member: a reference to an MsAsset with no initializer, so it
        /// is null until assigned.
        /// </summary>
        private MsAsset _msasset;

        /// <summary>
        /// Unlike every string property above, this getter returns the stored reference as is, with
        /// no substitute for null, so callers must check msasset for null before reading its
        /// members. The setter likewise stores whatever reference it is given, including null.
        /// </summary>
        public MsAsset msasset
        {
            get { return _msasset; }
            set { _msasset = value; }
        }

    }
}
