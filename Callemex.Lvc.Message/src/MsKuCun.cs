/*
 * Holds a flat set of string values for one MsKuCun record. Each value sits in a private field and
 * is read through a property that turns a null or empty field into "". Setters store whatever they
 * are given without checks, so this normalising happens only on read: a reader sees the same ""
 * whether null or "" was assigned. The fields are independent of each other, and writing one
 * property never changes another, including the Name-suffixed ones that share a number with a
 * plain one. A list of MsOutputRel objects is created with each instance, so it starts empty
 * rather than null.
 */
using System.Collections.Generic;

namespace Callemex.Lvc.Message
{
    public class MsKuCun : MsLvcBase
    {
        /// <summary>
        /// These fields stay null until their setter is called. The properties below, not the
        /// fields, turn that null into an empty string for readers, so code inside this class that
        /// reads a field directly can still see null.
        /// </summary>
        private string _str10; private string _str20; private string _str30; private string _str40; private string _str50;
        private string _str60; private string _str70; private string _str80; private string _str90; private string _str100;
        private string _str110; private string _str120; private string _str130; private string _str140; private string _str150;
        private string _str160; private string _str170; private string _str180; private string _str190; private string _str200;
        private string _str210; private string _str220; private string _str230; private string _str240; private string _str250;
        private string _str260; private string _str270; private string _str280; private string _str290; private string _str300;
        private string _str310; private string _str320; private string _str330; private string _str340; private string _str350;
        private string _str360; private string _str370; private string _str380; private string _str390; private string _str400;
        private string _str410; private string _str420; private string _str430; private string _str440; private string _str450;
        private string _str460; private string _str470; private string _str480; private string _str490; private string _str500;
        private string _str510; private string _str520; private string _str530; private string _str540; private string _str550;
        private string _str560; private string _str570; private string _str580; private string _str590; private string _str600;
        private string _str610; private string _str620; private string _str630; private string _str640; private string _str650;
        private string _str660; private string _str670; private string _str680; private string _str690;
        /// <summary>
        /// The 9990-series fields sit outside the step-of-ten run declared above them, but they are
        /// stored and read in exactly the same way.
        /// </summary>
        private string _str9990; private string _str9991; private string _str9992; private string _str9993; private string _str9994;
        /// <summary>
        /// Each Name field is storage separate from the numbered field whose number it shares, so
        /// str30 and str30Name must each be assigned on their own.
        /// </summary>
        private string _str9995; private string _str30Name; private string _str50Name; private string _str60Name; private string _str90Name;
        private string _str100Name; private string _str110Name; private string _strFlag;
        /// <summary>
        /// Initialised at construction, so the list is non-null from the start and begins with zero
        /// items.
        /// </summary>
        private List<MsOutputRel> _msOutputRelList = new List<MsOutputRel>();

        /// <summary>
        /// Worked example of the pattern that every property in this class follows: after str10 =
        /// null the getter returns "", after str10 = "" it returns "", and after str10 = "A1" it
        /// returns "A1".
        /// </summary>
        public string str10
        {
            // string.IsNullOrEmpty treats only null and zero-length strings as empty. A value of "
            // " is therefore returned unchanged, space included, rather than being replaced by "".
            get { return (!string.IsNullOrEmpty(this._str10)) ? (this._str10) : (""); }
            // The setter stores the given reference as is, null included, with no trimming or
            // validation.
            set { this._str10 = value; }
        }

        public string str20
        {
            // Because the getter never returns null, callers can compare str20 with "" or read its
            // Length without a null check.
            get { return (!string.IsNullOrEmpty(this._str20)) ? (this._str20) : (""); }
            set { this._str20 = value; }
        }

        public string str30
        {
            // Returns "" both before any assignment and after str30 = null, so a reader cannot
            // tell an unset value from a cleared one.
            get { return (!string.IsNullOrEmpty(this._str30)) ? (this._str30) : (""); }
            set { this._str30 = value; }
        }

        public string str40
        {
            // Only null and "" are mapped to the fallback. A value such as "0" is kept as "0", so
            // zero-like text is not treated as empty here.
            get { return (!string.IsNullOrEmpty(this._str40)) ? (this._str40) : (""); }
            set { this._str40 = value; }
        }

        public string str50
        {
            // Assigning or reading str50 has no effect on str50Name, because the two properties
            // are backed by different fields.
            get { return (!string.IsNullOrEmpty(this._str50)) ? (this._str50) : (""); }
            set { this._str50 = value; }
        }

        public string str60
        {
            // Clearing str60 with null leaves str60Name as it was. Each property changes only its
            // own field.
            get { return (!string.IsNullOrEmpty(this._str60)) ? (this._str60) : (""); }
            set { this._str60 = value; }
        }

        public string str70
        {
            get { return (!string.IsNullOrEmpty(this._str70)) ? (this._str70) : (""); }
            set { this._str70 = value; }
        }

        public string str80
        {
            get { return (!string.IsNullOrEmpty(this._str80)) ? (this._str80) : (""); }
            set { this._str80 = value; }
        }

        public string str90
        {
            // str90 and str90Name are filled separately, so a reader may find one of them
            // non-empty while the other reads as "".
            get { return (!string.IsNullOrEmpty(this._str90)) ? (this._str90) : (""); }
            set { this._str90 = value; }
        }

        public string str100
        {
            // For a non-empty field the getter hands back the stored string instance itself; it
            // builds no new string.
            get { return (!string.IsNullOrEmpty(this._str100)) ? (this._str100) : (""); }
            set { this._str100 = value; }
        }

        public string str110
        {
            // str110 follows the same null-or-empty rule as its separately stored str110Name.
            get { return (!string.IsNullOrEmpty(this._str110)) ? (this._str110) : (""); }
            set { this._str110 = value; }
        }

        public string str120
        {
            // The number in each property name is only part of the identifier. Nothing in this
            // class parses, sorts or iterates over the properties by that number.
            get { return (!string.IsNullOrEmpty(this._str120)) ? (this._str120) : (""); }
            set { this._str120 = value; }
        }
        public string str130
        {
            get { return (!string.IsNullOrEmpty(this._str130)) ? (this._str130) : (""); }
            set { this._str130 = value; }
        }

        public string str140
        {
            get { return (!string.IsNullOrEmpty(this._str140)) ? (this._str140) : (""); }
            set { this._str140 = value; }
        }

        public string str150
        {
            get { return (!string.IsNullOrEmpty(this._str150)) ? (this._str150) : (""); }
            set { this._str150 = value; }
        }

        public string str160
        {
            // A value assigned here and then read back is the same string, unless the value
            // assigned was null or empty.
            get { return (!string.IsNullOrEmpty(this._str160)) ? (this._str160) : (""); }
            set { this._str160 = value; }
        }

        public string str170
        {
            get { return (!string.IsNullOrEmpty(this._str170)) ? (this._str170) : (""); }
            set { this._str170 = value; }
        }

        public string str180
        {
            get { return (!string.IsNullOrEmpty(this._str180)) ? (this._str180) : (""); }
            set { this._str180 = value; }
        }

        public string str190
        {
            get { return (!string.IsNullOrEmpty(this._str190)) ? (this._str190) : (""); }
            set { this._str190 = value; }
        }

        public string str200
        {
            // An empty string written to str200 is indistinguishable, on read, from never having
            // set it.
            get { return (!string.IsNullOrEmpty(this._str200)) ? (this._str200) : (""); }
            set { this._str200 = value; }
        }

        public string str210
        {
            get { return (!string.IsNullOrEmpty(this._str210)) ? (this._str210) : (""); }
            set { this._str210 = value; }
        }

        public string str220
        {
            get { return (!string.IsNullOrEmpty(this._str220)) ? (this._str220) : (""); }
            set { this._str220 = value; }
        }

        public string str230
        {
            get { return (!string.IsNullOrEmpty(this._str230)) ? (this._str230) : (""); }
            set { this._str230 = value; }
        }
        public string str240
        {
            get { return (!string.IsNullOrEmpty(this._str240)) ? (this._str240) : (""); }
            set { this._str240 = value; }
        }

        public string str250
        {
            // The getter performs no conversion, so text with surrounding spaces or mixed case
            // reads back exactly as written.
            get { return (!string.IsNullOrEmpty(this._str250)) ? (this._str250) : (""); }
            set { this._str250 = value; }
        }

        public string str260
        {
            get { return (!string.IsNullOrEmpty(this._str260)) ? (this._str260) : (""); }
            set { this._str260 = value; }
        }

        public string str270
        {
            get { return (!string.IsNullOrEmpty(this._str270)) ? (this._str270) : (""); }
            set { this._str270 = value; }
        }

        public string str280
        {
            get { return (!string.IsNullOrEmpty(this._str280)) ? (this._str280) : (""); }
            set { this._str280 = value; }
        }

        public string str290
        {
            get { return (!string.IsNullOrEmpty(this._str290)) ? (this._str290) : (""); }
            set { this._str290 = value; }
        }

        public string str300
        {
            // Same fallback as the others. A caller that needs to know whether str300 was ever
            // assigned cannot learn it from this getter.
            get { return (!string.IsNullOrEmpty(this._str300)) ? (this._str300) : (""); }
            set { this._str300 = value; }
        }

        public string str310
        {
            get { return (!string.IsNullOrEmpty(this._str310)) ? (this._str310) : (""); }
            set { this._str310 = value; }
        }

        public string str320
        {
            get { return (!string.IsNullOrEmpty(this._str320)) ? (this._str320) : (""); }
            set { this._str320 = value; }
        }
        public string str330
        {
            get { return (!string.IsNullOrEmpty(this._str330)) ? (this._str330) : (""); }
            set { this._str330 = value; }
        }

        public string str340
        {
            get { return (!string.IsNullOrEmpty(this._str340)) ? (this._str340) : (""); }
            set { this._str340 = value; }
        }

        public string str350
        {
            get { return (!string.IsNullOrEmpty(this._str350)) ? (this._str350) : (""); }
            set { this._str350 = value; }
        }

        public string str360
        {
            get { return (!string.IsNullOrEmpty(this._str360)) ? (this._str360) : (""); }
            set { this._str360 = value; }
        }

        public string str370
        {
            get { return (!string.IsNullOrEmpty(this._str370)) ? (this._str370) : (""); }
            set { this._str370 = value; }
        }

        public string str380
        {
            get { return (!string.IsNullOrEmpty(this._str380)) ? (this._str380) : (""); }
            set { this._str380 = value; }
        }

        public string str390
        {
            get { return (!string.IsNullOrEmpty(this._str390)) ? (this._str390) : (""); }
            set { this._str390 = value; }
        }

        public string str400
        {
            // Reads of str400 never yield null, which lets string concatenation or formatting with
            // it avoid a separate null branch.
            get { return (!string.IsNullOrEmpty(this._str400)) ? (this._str400) : (""); }
            set { this._str400 = value; }
        }

        public string str410
        {
            get { return (!string.IsNullOrEmpty(this._str410)) ? (this._str410) : (""); }
            set { this._str410 = value; }
        }
        public string str420
        {
            get { return (!string.IsNullOrEmpty(this._str420)) ? (this._str420) : (""); }
            set { this._str420 = value; }
        }

        public string str430
        {
            get { return (!string.IsNullOrEmpty(this._str430)) ? (this._str430) : (""); }
            set { this._str430 = value; }
        }

        public string str440
        {
            get { return (!string.IsNullOrEmpty(this._str440)) ? (this._str440) : (""); }
            set { this._str440 = value; }
        }

        public string str450
        {
            get { return (!string.IsNullOrEmpty(this._str450)) ? (this._str450) : (""); }
            set { this._str450 = value; }
        }

        public string str460
        {
            get { return (!string.IsNullOrEmpty(this._str460)) ? (this._str460) : (""); }
            set { this._str460 = value; }
        }

        public string str470
        {
            get { return (!string.IsNullOrEmpty(this._str470)) ? (this._str470) : (""); }
            set { this._str470 = value; }
        }

        public string str480
        {
            get { return (!string.IsNullOrEmpty(this._str480)) ? (this._str480) : (""); }
            set { this._str480 = value; }
        }

        public string str490
        {
            get { return (!string.IsNullOrEmpty(this._str490)) ? (this._str490) : (""); }
            set { this._str490 = value; }
        }

        public string str500
        {
            // Setting str500 to null and then reading it returns "", while the backing field
            // itself still holds null.
            get { return (!string.IsNullOrEmpty(this._str500)) ? (this._str500) : (""); }
            set { this._str500 = value; }
        }

        public string str510
        {
            get { return (!string.IsNullOrEmpty(this._str510)) ? (this._str510) : (""); }
            set { this._str510 = value; }
        }
        public string str520
        {
            get { return (!string.IsNullOrEmpty(this._str520)) ? (this._str520) : (""); }
            set { this._str520 = value; }
        }

        public string str530
        {
            get { return (!string.IsNullOrEmpty(this._str530)) ? (this._str530) : (""); }
            set { this._str530 = value; }
        }

        public string str540
        {
            get { return (!string.IsNullOrEmpty(this._str540)) ? (this._str540) : (""); }
            set { this._str540 = value; }
        }

        public string str550
        {
            get { return (!string.IsNullOrEmpty(this._str550)) ? (this._str550) : (""); }
            set { this._str550 = value; }
        }

        public string str560
        {
            get { return (!string.IsNullOrEmpty(this._str560)) ? (this._str560) : (""); }
            set { this._str560 = value; }
        }

        public string str570
        {
            get { return (!string.IsNullOrEmpty(this._str570)) ? (this._str570) : (""); }
            set { this._str570 = value; }
        }

        public string str580
        {
            get { return (!string.IsNullOrEmpty(this._str580)) ? (this._str580) : (""); }
            set { this._str580 = value; }
        }

        public string str590
        {
            get { return (!string.IsNullOrEmpty(this._str590)) ? (this._str590) : (""); }
            set { this._str590 = value; }
        }

        public string str600
        {
            // Like every numbered property here, str600 keeps its own storage; assigning it does
            // not reset or copy into any neighbouring field.
            get { return (!string.IsNullOrEmpty(this._str600)) ? (this._str600) : (""); }
            set { this._str600 = value; }
        }

        public string str610
        {
            get { return (!string.IsNullOrEmpty(this._str610)) ? (this._str610) : (""); }
            set { this._str610 = value; }
        }
        public string str620
        {
            get { return (!string.IsNullOrEmpty(this._str620)) ? (this._str620) : (""); }
            set { this._str620 = value; }
        }

        public string str630
        {
            get { return (!string.IsNullOrEmpty(this._str630)) ? (this._str630) : (""); }
            set { this._str630 = value; }
        }

        public string str640
        {
            get { return (!string.IsNullOrEmpty(this._str640)) ? (this._str640) : (""); }
            set { this._str640 = value; }
        }

        public string str650
        {
            get { return (!string.IsNullOrEmpty(this._str650)) ? (this._str650) : (""); }
            set { this._str650 = value; }
        }

        public string str660
        {
            get { return (!string.IsNullOrEmpty(this._str660)) ? (this._str660) : (""); }
            set { this._str660 = value; }
        }

        public string str670
        {
            get { return (!string.IsNullOrEmpty(this._str670)) ? (this._str670) : (""); }
            set { this._str670 = value; }
        }

        public string str680
        {
            get { return (!string.IsNullOrEmpty(this._str680)) ? (this._str680) : (""); }
            set { this._str680 = value; }
        }

        public string str690
        {
            // str690 is the last of the step-of-ten properties. After it the names jump straight
            // to the 9990 series.
            get { return (!string.IsNullOrEmpty(this._str690)) ? (this._str690) : (""); }
            set { this._str690 = value; }
        }

        public string str9990
        {
            // The 9990-series getters use the same rule as the numbered ones above: null or ""
            // becomes "", and anything else is returned as stored.
            get { return (!string.IsNullOrEmpty(this._str9990)) ? (this._str9990) : (""); }
            set { this._str9990 = value; }
        }

        public string str9991
        {
            get { return (!string.IsNullOrEmpty(this._str9991)) ? (this._str9991) : (""); }
            set { this._str9991 = value; }
        }

        public string str9992
        {
            get { return (!string.IsNullOrEmpty(this._str9992)) ? (this._str9992) : (""); }
            set { this._str9992 = value; }
        }
        public string str9993
        {
            get { return (!string.IsNullOrEmpty(this._str9993)) ? (this._str9993) : (""); }
            set { this._str9993 = value; }
        }

        public string str9994
        {
            get { return (!string.IsNullOrEmpty(this._str9994)) ? (this._str9994) : (""); }
            set { this._str9994 = value; }
        }

        public string str9995
        {
            // Last of the 9990 series. A value of " " here is returned as " ", since only
            // zero-length text counts as empty.
            get { return (!string.IsNullOrEmpty(this._str9995)) ? (this._str9995) : (""); }
            set { this._str9995 = value; }
        }

        public string str30Name
        {
            // Independent of str30. A caller that fills str30 must assign str30Name separately if
            // both are to be non-empty on read.
            get { return (!string.IsNullOrEmpty(this._str30Name)) ? (this._str30Name) : (""); }
            set { this._str30Name = value; }
        }

        public string str50Name
        {
            // Reads as "" until assigned a non-empty value, regardless of what str50 holds.
            get { return (!string.IsNullOrEmpty(this._str50Name)) ? (this._str50Name) : (""); }
            set { this._str50Name = value; }
        }
        public string str60Name
        {
            get { return (!string.IsNullOrEmpty(this._str60Name)) ? (this._str60Name) : (""); }
            set { this._str60Name = value; }
        }

        public string str90Name
        {
            get { return (!string.IsNullOrEmpty(this._str90Name)) ? (this._str90Name) : (""); }
            set { this._str90Name = value; }
        }

        public string str100Name
        {
            // Same independence from str100 as the other Name properties have from their numbered
            // counterparts.
            get { return (!string.IsNullOrEmpty(this._str100Name)) ? (this._str100Name) : (""); }
            set { this._str100Name = value; }
        }
        public string str110Name
        {
            // Last property in the class. Like every other property here, it falls back to "" and
            // stores its input unchanged.
            get { return (!string.IsNullOrEmpty(this._str110Name)) ? (this._str110Name) : (""); }
            set { this._str110Name = value; }
        }
    }
}
