/*
 * Holds one message record made of numbered text fields plus three object references, built on
 * MsAssetBase. Text properties store any value as given and read back an empty string in place of
 * null or empty. The MsLessee, MsCarBase and MsRContractDriver properties return their stored
 * reference, which is null until assigned. Numbers run from 10 to 460 in steps of ten, plus 105;
 * several have a Name companion, 90 has an Info companion, and ischeck is a separate text flag.
 * Each property touches only its own backing field, so no assignment order is needed and no value
 * is derived from another.
 */
namespace Callemex.Asm.Message
{
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Message record for a rental contract. Besides the numbered text fields it holds references
    /// to the lessee, the car and the contract driver records.
    /// </summary>
    public class MsContractOfTenancy : MsAssetBase
    {
        /// <summary>
        /// _ischeck is a string rather than a bool, and it starts as null like the other text
        /// fields.
        /// </summary>
        private string _ischeck;
        /// <summary>
        /// _mscarbase, _mslessee and _msrcontractdriver are the only fields that are not strings;
        /// they hold references to other message records and start as null.
        /// </summary>
        private MsCarBase _mscarbase;
        private MsLessee _mslessee;
        private MsRContractDriver _msrcontractdriver;
        /// <summary>
        /// The numbered text fields run from 10 to 460 in steps of ten, plus 105; because they are
        /// declared in string order, _str100 and _str105 come before _str20.
        /// </summary>
        private string _str10;
        private string _str100;
        private string _str105;
        private string _str110;
        private string _str120;
        private string _str130;
        private string _str140;
        private string _str150;
        private string _str160;
        private string _str170;
        private string _str180;
        private string _str190;
        /// <summary>
        /// _str20 sits after _str190 and before _str200 only because of the string order of the
        /// names.
        /// </summary>
        private string _str20;
        private string _str200;
        private string _str210;
        private string _str220;
        private string _str230;
        private string _str240;
        private string _str250;
        /// <summary>
        /// _str250Name and the other Name fields (30, 40, 50, 270 and 320 to 360) each have their
        /// own backing field, so a Name and its number can be set in any order.
        /// </summary>
        private string _str250Name;
        private string _str260;
        private string _str270;
        /// <summary>
        /// _str270Name is paired with _str270 by name only; the two are written by separate setters
        /// and never compared.
        /// </summary>
        private string _str270Name;
        private string _str280;
        private string _str290;
        private string _str30;
        private string _str30Name;
        private string _str300;
        private string _str310;
        private string _str320;
        /// <summary>
        /// _str320Name through _str360Name are five consecutive Name fields, one for each number
        /// from 320 to 360.
        /// </summary>
        private string _str320Name;
        private string _str330;
        private string _str330Name;
        private string _str340;
        private string _str340Name;
        private string _str350;
        private string _str350Name;
        private string _str360;
        private string _str360Name;
        private string _str370;
        private string _str380;
        private string _str390;
        private string _str40;
        private string _str40Name;
        private string _str400;
        private string _str410;
        private string _str420;
        private string _str430;
        private string _str440;
        private string _str450;
        private string _str460;
        private string _str50;
        private string _str50Name;
        private string _str60;
        private string _str70;
        private string _str80;
        private string _str90;
        /// <summary>
        /// _str90Info is the only companion field whose suffix is Info rather than Name.
        /// </summary>
        private string _str90Info;

        /// <summary>
        /// Apart from the Name and Info companions, ischeck is the only text property without a
        /// number.
        /// </summary>
        public string ischeck
        {
            get
            {
                // Text flag; reads as an empty string when unset, and any other value is passed on
                // unchecked.
                return (!string.IsNullOrEmpty(this._ischeck) ? this._ischeck : "");
            }
            // Setting ischeck to null or empty makes later reads return an empty string, the same
            // as never setting it.
            set
            {
                this._ischeck = value;
            }
        }

        /// <summary>
        /// Unlike the text fields, this getter returns the stored reference as it is, so it is null
        /// until assigned and callers must check it.
        /// </summary>
        public MsLessee mslessee
        {
            get
            {
                return this._mslessee;
            }
            // Assigning null removes the link to the lessee record; nothing in this class checks
            // that the lessee, car and driver references belong together.
            set
            {
                this._mslessee = value;
            }
        }

        /// <summary>
        /// May be null; no empty default is substituted.
        /// </summary>
        public MsCarBase mscarbase
        {
            get
            {
                // The reference is returned as stored, so dereferencing the result on a record
                // whose car was never assigned throws a NullReferenceException.
                return this._mscarbase;
            }
            set
            {
                this._mscarbase = value;
            }
        }

        /// <summary>
        /// May be null; no empty default is substituted.
        /// </summary>
        public MsRContractDriver msrcontractdriver
        {
            get
            {
                return this._msrcontractdriver;
            }
            // Any MsRContractDriver instance, or null, is accepted, and this property does not
            // touch the other two references.
            set
            {
                this._msrcontractdriver = value;
            }
        }

        public string str10
        {
            get
            {
                // Text fields fall back to an empty string when null or empty.
                return (!string.IsNullOrEmpty(this._str10) ? this._str10 : "");
            }
            // The setter keeps value exactly as passed, including null, empty or whitespace; only
            // the getter applies the empty-string fallback.
            set
            {
                this._str10 = value;
            }
        }

        /// <summary>
        /// str100 is read on its own; no property in this class combines numbered fields or copies
        /// one into another.
        /// </summary>
        public string str100
        {
            get
            {
                return (!string.IsNullOrEmpty(this._str100) ? this._str100 : "");
            }
            set
            {
                this._str100 = value;
            }
        }

        /// <summary>
        /// Numbering is not evenly spaced; this field sits between str100 and str110.
        /// </summary>
        public string str105
        {
            get
            {
                return (!string.IsNullOrEmpty(this._str105) ? this._str105 : "");
            }
            set
            {
                this._str105 = value;
            }
        }

        public string str110
        {
            get
            {
                return (!string.IsNullOrEmpty(this._str110) ? this._str110 : "");
            }
            set
            {
                this._str110 = value;
            }
        }

        public string str120
        {
            get
            {
                return (!string.IsNullOrEmpty(this._str120) ? this._str120 : "");
            }
            set
            {
                this._str120 = value;
            }
        }

        public string str130
        {
            get
            {
                return (!string.IsNullOrEmpty(this._str130) ? this._str130 : "");
            }
            set
            {
                this._str130 = value;
            }
        }

        public string str140
        {
            get
            {
                return (!string.IsNullOrEmpty(this._str140) ? this._str140 : "");
            }
            set
            {
                this._str140 = value;
            }
        }

        public string str150
        {
            get
            {
                return (!string.IsNullOrEmpty(this._str150) ? this._str150 : "");
            }
            set
            {
                this._str150 = value;
            }
        }

        public string str160
        {
            get
            {
                return (!string.IsNullOrEmpty(this._str160) ? this._str160 : "");
            }
            set
            {
                this._str160 = value;
            }
        }

        public string str170
        {
            get
            {
                return (!string.IsNullOrEmpty(this._str170) ? this._str170 : "");
            }
            set
            {
                this._str170 = value;
            }
        }

        public string str180
        {
            get
            {
                return (!string.IsNullOrEmpty(this._str180) ? this._str180 : "");
            }
            set
            {
                this._str180 = value;
            }
        }

        public string str190
        {
            get
            {
                return (!string.IsNullOrEmpty(this._str190) ? this._str190 : "");
            }
            set
            {
                this._str190 = value;
            }
        }

        /// <summary>
        /// str20 is declared after str190, which makes it easy to miss when scanning in numeric
        /// order; its getter behaves like all the others.
        /// </summary>
        public string str20
        {
            get
            {
                return (!string.IsNullOrEmpty(this._str20) ? this._str20 : "");
            }
            set
            {
                this._str20 = value;
            }
        }

        /// <summary>
        /// str200 and the fields after it continue the same pattern, each getter being a
        /// self-contained IsNullOrEmpty check on its own backing field.
        /// </summary>
        public string str200
        {
            get
            {
                return (!string.IsNullOrEmpty(this._str200) ? this._str200 : "");
            }
            set
            {
                this._str200 = value;
            }
        }

        /// <summary>
        /// str210 through str240 form a plain run with no companions.
        /// </summary>
        public string str210
        {
            get
            {
                return (!string.IsNullOrEmpty(this._str210) ? this._str210 : "");
            }
            set
            {
                this._str210 = value;
            }
        }

        public string str220
        {
            get
            {
                return (!string.IsNullOrEmpty(this._str220) ? this._str220 : "");
            }
            set
            {
                this._str220 = value;
            }
        }

        public string str230
        {
            get
            {
                return (!string.IsNullOrEmpty(this._str230) ? this._str230 : "");
            }
            set
            {
                this._str230 = value;
            }
        }

        public string str240
        {
            get
            {
                return (!string.IsNullOrEmpty(this._str240) ? this._str240 : "");
            }
            set
            {
                this._str240 = value;
            }
        }

        /// <summary>
        /// str250 starts a block, from 250 to 360, where most numbers have a Name partner; 260,
        /// 280, 290, 300 and 310 do not.
        /// </summary>
        public string str250
        {
            get
            {
                return (!string.IsNullOrEmpty(this._str250) ? this._str250 : "");
            }
            set
            {
                this._str250 = value;
            }
        }

        /// <summary>
        /// Stored separately from str250 and never derived from it.
        /// </summary>
        public string str250Name
        {
            get
            {
                return (!string.IsNullOrEmpty(this._str250Name) ? this._str250Name : "");
            }
            set
            {
                this._str250Name = value;
            }
        }

        public string str260
        {
            get
            {
                return (!string.IsNullOrEmpty(this._str260) ? this._str260 : "");
            }
            set
            {
                this._str260 = value;
            }
        }

        public string str270
        {
            get
            {
                // Example: after str270 = "A" with str270Name left unset, str270 returns "A" and
                // str270Name returns "", because the Name getter never falls back to the number.
                return (!string.IsNullOrEmpty(this._str270) ? this._str270 : "");
            }
            set
            {
                this._str270 = value;
            }
        }

        public string str270Name
        {
            get
            {
                return (!string.IsNullOrEmpty(this._str270Name) ? this._str270Name : "");
            }
            set
            {
                this._str270Name = value;
            }
        }

        public string str280
        {
            get
            {
                return (!string.IsNullOrEmpty(this._str280) ? this._str280 : "");
            }
            set
            {
                this._str280 = value;
            }
        }

        public string str290
        {
            get
            {
                return (!string.IsNullOrEmpty(this._str290) ? this._str290 : "");
            }
            set
            {
                this._str290 = value;
            }
        }

        /// <summary>
        /// str30 and str30Name, like the pairs for 40 and 50, are the low-numbered pairs; as far as
        /// this code goes, each pair is two unrelated fields.
        /// </summary>
        public string str30
        {
            get
            {
                return (!string.IsNullOrEmpty(this._str30) ? this._str30 : "");
            }
            set
            {
                this._str30 = value;
            }
        }

        public string str30Name
        {
            get
            {
                return (!string.IsNullOrEmpty(this._str30Name) ? this._str30Name : "");
            }
            set
            {
                this._str30Name = value;
            }
        }

        /// <summary>
        /// str300, like str280, str290 and str310 around it, has no Name partner.
        /// </summary>
        public string str300
        {
            get
            {
                return (!string.IsNullOrEmpty(this._str300) ? this._str300 : "");
            }
            set
            {
                this._str300 = value;
            }
        }

        public string str310
        {
            get
            {
                return (!string.IsNullOrEmpty(this._str310) ? this._str310 : "");
            }
            set
            {
                this._str310 = value;
            }
        }

        /// <summary>
        /// From str320 through str360, every number has a Name partner, with no gaps.
        /// </summary>
        public string str320
        {
            get
            {
                return (!string.IsNullOrEmpty(this._str320) ? this._str320 : "");
            }
            set
            {
                this._str320 = value;
            }
        }

        public string str320Name
        {
            get
            {
                // When str320Name holds only whitespace, this returns that whitespace, since
                // IsNullOrEmpty does not trim.
                return (!string.IsNullOrEmpty(this._str320Name) ? this._str320Name : "");
            }
            set
            {
                this._str320Name = value;
            }
        }

        public string str330
        {
            get
            {
                return (!string.IsNullOrEmpty(this._str330) ? this._str330 : "");
            }
            set
            {
                this._str330 = value;
            }
        }

        public string str330Name
        {
            get
            {
                return (!string.IsNullOrEmpty(this._str330Name) ? this._str330Name : "");
            }
            set
            {
                this._str330Name = value;
            }
        }

        public string str340
        {
            get
            {
                return (!string.IsNullOrEmpty(this._str340) ? this._str340 : "");
            }
            set
            {
                this._str340 = value;
            }
        }

        public string str340Name
        {
            get
            {
                return (!string.IsNullOrEmpty(this._str340Name) ? this._str340Name : "");
            }
            set
            {
                this._str340Name = value;
            }
        }

        public string str350
        {
            get
            {
                return (!string.IsNullOrEmpty(this._str350) ? this._str350 : "");
            }
            set
            {
                this._str350 = value;
            }
        }

        public string str350Name
        {
            get
            {
                return (!string.IsNullOrEmpty(this._str350Name) ? this._str350Name : "");
            }
            set
            {
                this._str350Name = value;
            }
        }

        /// <summary>
        /// str360 ends the run of Name pairs; from str370 onward the fields stand alone.
        /// </summary>
        public string str360
        {
            get
            {
                return (!string.IsNullOrEmpty(this._str360) ? this._str360 : "");
            }
            set
            {
                this._str360 = value;
            }
        }

        public string str360Name
        {
            get
            {
                return (!string.IsNullOrEmpty(this._str360Name) ? this._str360Name : "");
            }
            set
            {
                this._str360Name = value;
            }
        }

        public string str370
        {
            get
            {
                return (!string.IsNullOrEmpty(this._str370) ? this._str370 : "");
            }
            set
            {
                this._str370 = value;
            }
        }

        /// <summary>
        /// str380 has no format or length rule, so any text, numeric-looking or not, is returned
        /// exactly as written.
        /// </summary>
        public string str380
        {
            get
            {
                return (!string.IsNullOrEmpty(this._str380) ? this._str380 : "");
            }
            set
            {
                this._str380 = value;
            }
        }

        public string str390
        {
            get
            {
                return (!string.IsNullOrEmpty(this._str390) ? this._str390 : "");
            }
            set
            {
                this._str390 = value;
            }
        }

        public string str40
        {
            get
            {
                // If str40 is set and str40Name is not, callers see the number next to an empty
                // name; nothing here fills the gap.
                return (!string.IsNullOrEmpty(this._str40) ? this._str40 : "");
            }
            set
            {
                this._str40 = value;
            }
        }

        public string str40Name
        {
            get
            {
                return (!string.IsNullOrEmpty(this._str40Name) ? this._str40Name : "");
            }
            set
            {
                this._str40Name = value;
            }
        }

        /// <summary>
        /// str400 through str460 have no Name or Info companions.
        /// </summary>
        public string str400
        {
            get
            {
                return (!string.IsNullOrEmpty(this._str400) ? this._str400 : "");
            }
            set
            {
                this._str400 = value;
            }
        }

        public string str410
        {
            get
            {
                return (!string.IsNullOrEmpty(this._str410) ? this._str410 : "");
            }
            set
            {
                this._str410 = value;
            }
        }

        public string str420
        {
            get
            {
                return (!string.IsNullOrEmpty(this._str420) ? this._str420 : "");
            }
            set
            {
                this._str420 = value;
            }
        }

        public string str430
        {
            get
            {
                return (!string.IsNullOrEmpty(this._str430) ? this._str430 : "");
            }
            set
            {
                this._str430 = value;
            }
        }

        /// <summary>
        /// Example: str440 set to "0" reads back "0", because only null and empty are replaced; a
        /// zero-like value is not treated as unset.
        /// </summary>
        public string str440
        {
            get
            {
                return (!string.IsNullOrEmpty(this._str440) ? this._str440 : "");
            }
            set
            {
                this._str440 = value;
            }
        }

        public string str450
        {
            get
            {
                return (!string.IsNullOrEmpty(this._str450) ? this._str450 : "");
            }
            set
            {
                this._str450 = value;
            }
        }

        /// <summary>
        /// str460 is the highest number in this class; a field numbered above it would need its own
        /// backing field and a property with the same getter shape.
        /// </summary>
        public string str460
        {
            get
            {
                return (!string.IsNullOrEmpty(this._str460) ? this._str460 : "");
            }
            set
            {
                this._str460 = value;
            }
        }

        /// <summary>
        /// str50 and str50Name are the last of the Name pairs numbered below 250.
        /// </summary>
        public string str50
        {
            get
            {
                return (!string.IsNullOrEmpty(this._str50) ? this._str50 : "");
            }
            set
            {
                this._str50 = value;
            }
        }

        public string str50Name
        {
            get
            {
                return (!string.IsNullOrEmpty(this._str50Name) ? this._str50Name : "");
            }
            set
            {
                this._str50Name = value;
            }
        }

        /// <summary>
        /// str60, str70 and str80 have no Name partner in this class, although str80 has one in the
        /// other two message records.
        /// </summary>
        public string str60
        {
            get
            {
                return (!string.IsNullOrEmpty(this._str60) ? this._str60 : "");
            }
            set
            {
                this._str60 = value;
            }
        }

        public string str70
        {
            get
            {
                return (!string.IsNullOrEmpty(this._str70) ? this._str70 : "");
            }
            set
            {
                this._str70 = value;
            }
        }

        public string str80
        {
            get
            {
                return (!string.IsNullOrEmpty(this._str80) ? this._str80 : "");
            }
            set
            {
                this._str80 = value;
            }
        }

        /// <summary>
        /// str90 is read without regard to str90Info; reading one never sets or checks the other.
        /// </summary>
        public string str90
        {
            get
            {
                return (!string.IsNullOrEmpty(this._str90) ? this._str90 : "");
            }
            set
            {
                this._str90 = value;
            }
        }

        /// <summary>
        /// Companion to str90, held in its own field and read with the same empty-string rule.
        /// </summary>
        public string str90Info
        {
            get
            {
                return (!string.IsNullOrEmpty(this._str90Info) ? this._str90Info : "");
            }
            set
            {
                // Setting str90Info to null or empty makes it read as empty again, while str90
                // keeps whatever it holds.
                this._str90Info = value;
            }
        }
    }
}
