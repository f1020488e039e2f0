/*
 * Carries a large set of string values plus one MsRepairCompany and one MsCarBase reference, and
 * extends MsAssetBase. Each string property wraps its own private backing field. Setters store
 * whatever they receive, including null. Getters replace null or empty with an empty string, so
 * reading a string property never yields null. The two object properties have no such fallback and
 * stay null until assigned. No member reads or writes more than one field, so properties can be
 * set and read in any order.
 */
using Callemex.Message;

namespace Callemex.Asm.Message
{
    /// <summary>
    /// 车辆维修
    /// </summary>
    public class MsCarRepair : MsAssetBase
    {
        /// <summary>
        /// None of the backing fields has an initializer, so on a new instance every field is null
        /// and every string property reads as "".
        /// </summary>
        private string _str10;
        private string _str15;
        private string _str20;
        private string _str30;
        /// <summary>
        /// This ...Name field is set on its own, apart from the same-numbered field above it.
        /// Nothing in the class copies, derives or clears one when the other changes.
        /// </summary>
        private string _str30Name;
        private string _str40;
        private string _str50;
        private string _str50Name;
        private string _str60;
        private string _str70;
        private string _str80;
        private string _str90;
        private string _str100;
        private string _str110;
        private string _str120;
        private string _str120Name;
        private string _str130;
        private string _str140;
        private string _str150;
        private string _str160;
        private string _str170;
        private string _str170Name;
        private string _str180;
        private string _str190;
        private string _str200;
        private string _str210;
        /// <summary>
        /// _str215 is a separate field like all the others. No code here computes or loops over
        /// these numbered names, so adding or removing one means editing both its field and its
        /// property by hand.
        /// </summary>
        private string _str215;
        private string _str220;
        private string _str220Name;
        private string _str230;
        private string _str240;
        private string _str240Name;
        private string _str250;
        private string _str260;
        private string _str270;
        private string _str280;
        private string _str280Name;
        private string _str290;
        private string _str290Name;
        private string _str300;
        private string _str300Name;
        private string _str310;
        private string _str310Name;
        private string _str320;
        private string _str320Name;
        private string _str330;
        private string _str340;
        private string _str350;
        private string _str360;
        private string _str370;
        private string _str380;
        private string _str390;
        private string _str400;
        private string _str410;
        private string _str420;
        /// <summary>
        /// _ischeck is a string, not a bool, and nothing here parses or checks it, so any text is
        /// stored as given.
        /// </summary>
        private string _ischeck;
        /// <summary>
        /// These two references get no empty-value fallback. Their properties return whatever was
        /// last assigned, null included.
        /// </summary>
        private MsRepairCompany _msrepaircompany;
        private MsCarBase _mscarbase;

        /// <summary>
        /// Every string getter in this class uses this pattern: string.IsNullOrEmpty maps null and
        /// "" to "", and any other value comes back unchanged. For example, after str10 = null,
        /// reading str10 gives "". After str10 = " ", it gives " ", because whitespace is not
        /// treated as empty.
        /// </summary>
        public string str10
        {
            get { return !string.IsNullOrEmpty(_str10) ? _str10 : ""; }
            // The setter does no trimming, validation or conversion. The field can therefore hold
            // null even though the getter never shows it.
            set { _str10 = value; }
        }
        public string str15
        {
            get { return !string.IsNullOrEmpty(_str15) ? _str15 : ""; }
            set { _str15 = value; }
        }
        public string str20
        {
            get { return !string.IsNullOrEmpty(_str20) ? _str20 : ""; }
            set { _str20 = value; }
        }
        /// <summary>
        /// str30 and str30Name are independent; setting str30 leaves str30Name as it was, and the
        /// reverse holds too.
        /// </summary>
        public string str30
        {
            get { return !string.IsNullOrEmpty(_str30) ? _str30 : ""; }
            set { _str30 = value; }
        }
        public string str40
        {
            get { return !string.IsNullOrEmpty(_str40) ? _str40 : ""; }
            set { _str40 = value; }
        }
        public string str50
        {
            get { return !string.IsNullOrEmpty(_str50) ? _str50 : ""; }
            set { _str50 = value; }
        }
        public string str60
        {
            get { return !string.IsNullOrEmpty(_str60) ? _str60 : ""; }
            set { _str60 = value; }
        }
        public string str70
        {
            get { return !string.IsNullOrEmpty(_str70) ? _str70 : ""; }
            set { _str70 = value; }
        }
        public string str80
        {
            get { return !string.IsNullOrEmpty(_str80) ? _str80 : ""; }
            set { _str80 = value; }
        }
        public string str90
        {
            get { return !string.IsNullOrEmpty(_str90) ? _str90 : ""; }
            set { _str90 = value; }
        }
        public string str100
        {
            get { return !string.IsNullOrEmpty(_str100) ? _str100 : ""; }
            set { _str100 = value; }
        }
        public string str110
        {
            get { return !string.IsNullOrEmpty(_str110) ? _str110 : ""; }
            set { _str110 = value; }
        }

        /// <summary>
        /// Null and empty both read back as "". Through this property a caller cannot tell whether
        /// str120 was never set or was set to an empty string.
        /// </summary>
        public string str120
        {
            get { return !string.IsNullOrEmpty(_str120) ? _str120 : ""; }
            set { _str120 = value; }
        }

        public string str130
        {
            get { return !string.IsNullOrEmpty(_str130) ? _str130 : ""; }
            set { _str130 = value; }
        }
        public string str140
        {
            get { return !string.IsNullOrEmpty(_str140) ? _str140 : ""; }
            set { _str140 = value; }
        }
        public string str150
        {
            get { return !string.IsNullOrEmpty(_str150) ? _str150 : ""; }
            set { _str150 = value; }
        }
        public string str160
        {
            get { return !string.IsNullOrEmpty(_str160) ? _str160 : ""; }
            set { _str160 = value; }
        }
        public string str170
        {
            get { return !string.IsNullOrEmpty(_str170) ? _str170 : ""; }
            set { _str170 = value; }
        }
        public string str180
        {
            get { return !string.IsNullOrEmpty(_str180) ? _str180 : ""; }
            set { _str180 = value; }
        }
        public string str190
        {
            get { return !string.IsNullOrEmpty(_str190) ? _str190 : ""; }
            set { _str190 = value; }
        }
        public string str200
        {
            get { return !string.IsNullOrEmpty(_str200) ? _str200 : ""; }
            set { _str200 = value; }
        }
        public string str210
        {
            get { return !string.IsNullOrEmpty(_str210) ? _str210 : ""; }
            set { _str210 = value; }
        }
        /// <summary>
        /// str215 behaves exactly like its neighbours. A value of "" set here reads back as "", and
        /// so does a field that was never touched.
        /// </summary>
        public string str215
        {
            get { return !string.IsNullOrEmpty(_str215) ? _str215 : ""; }
            set { _str215 = value; }
        }
        public string str220
        {
            get { return !string.IsNullOrEmpty(_str220) ? _str220 : ""; }
            set { _str220 = value; }
        }
        public string str230
        {
            get { return !string.IsNullOrEmpty(_str230) ? _str230 : ""; }
            set { _str230 = value; }
        }
        public string str240
        {
            get { return !string.IsNullOrEmpty(_str240) ? _str240 : ""; }
            set { _str240 = value; }
        }
        public string str250
        {
            get { return !string.IsNullOrEmpty(_str250) ? _str250 : ""; }
            set { _str250 = value; }
        }
        public string str260
        {
            get { return !string.IsNullOrEmpty(_str260) ? _str260 : ""; }
            set { _str260 = value; }
        }
        public string str270
        {
            get { return !string.IsNullOrEmpty(_str270) ? _str270 : ""; }
            set { _str270 = value; }
        }
        public string str280
        {
            get { return !string.IsNullOrEmpty(_str280) ? _str280 : ""; }
            set { _str280 = value; }
        }
        public string str290
        {
            get { return !string.IsNullOrEmpty(_str290) ? _str290 : ""; }
            set { _str290 = value; }
        }
        public string str300
        {
            get { return !string.IsNullOrEmpty(_str300) ? _str300 : ""; }
            set { _str300 = value; }
        }
        public string str310
        {
            get { return !string.IsNullOrEmpty(_str310) ? _str310 : ""; }
            set { _str310 = value; }
        }
        public string str320
        {
            get { return !string.IsNullOrEmpty(_str320) ? _str320 : ""; }
            set { _str320 = value; }
        }
        public string str330
        {
            get { return !string.IsNullOrEmpty(_str330) ? _str330 : ""; }
            set { _str330 = value; }
        }
        public string str340
        {
            get { return !string.IsNullOrEmpty(_str340) ? _str340 : ""; }
            set { _str340 = value; }
        }
        public string str350
        {
            get { return !string.IsNullOrEmpty(_str350) ? _str350 : ""; }
            set { _str350 = value; }
        }
        public string str360
        {
            get { return !string.IsNullOrEmpty(_str360) ? _str360 : ""; }
            set { _str360 = value; }
        }
        public string str370
        {
            get { return !string.IsNullOrEmpty(_str370) ? _str370 : ""; }
            set { _str370 = value; }
        }
        public string str380
        {
            get { return !string.IsNullOrEmpty(_str380) ? _str380 : ""; }
            set { _str380 = value; }
        }
        public string str390
        {
            get { return !string.IsNullOrEmpty(_str390) ? _str390 : ""; }
            set { _str390 = value; }
        }
        public string str400
        {
            get { return !string.IsNullOrEmpty(_str400) ? _str400 : ""; }
            set { _str400 = value; }
        }
        public string str410
        {
            get { return !string.IsNullOrEmpty(_str410) ? _str410 : ""; }
            set { _str410 = value; }
        }
        public string str420
        {
            get { return !string.IsNullOrEmpty(_str420) ? _str420 : ""; }
            set { _str420 = value; }
        }

        /// <summary>
        /// On a fresh instance ischeck reads as "", so comparing it with any non-empty value is
        /// false until a caller assigns one. The class supplies no default flag value.
        /// </summary>
        public string ischeck
        {
            get { return !string.IsNullOrEmpty(_ischeck) ? _ischeck : ""; }
            set { _ischeck = value; }
        }

        /// <summary>
        /// str30Name uses the same fallback. It is read and written without reference to str30, so
        /// a caller that changes one must set the other itself if they are to match.
        /// </summary>
        public string str30Name
        {
            get { return !string.IsNullOrEmpty(_str30Name) ? _str30Name : ""; }
            set { _str30Name = value; }
        }

        public string str50Name
        {
            get { return !string.IsNullOrEmpty(_str50Name) ? _str50Name : ""; }
            set { _str50Name = value; }
        }
        public string str120Name
        {
            get { return !string.IsNullOrEmpty(_str120Name) ? _str120Name : ""; }
            set { _str120Name = value; }
        }
        public string str170Name
        {
            get { return !string.IsNullOrEmpty(_str170Name) ? _str170Name : ""; }
            set { _str170Name = value; }
        }
        public string str220Name
        {
            get { return !string.IsNullOrEmpty(_str220Name) ? _str220Name : ""; }
            set { _str220Name = value; }
        }
        public string str240Name
        {
            get { return !string.IsNullOrEmpty(_str240Name) ? _str240Name : ""; }
            set { _str240Name = value; }
        }
        /// <summary>
        /// msrepaircompany returns the stored reference directly. It is null until assigned, so
        /// callers must check it before dereferencing.
        /// </summary>
        public MsRepairCompany msrepaircompany
        {
            get { return _msrepaircompany; }
            // Assigning null is accepted and simply clears the reference; no copy of the assigned
            // object is made here.
            set { _msrepaircompany = value; }
        }
        /// <summary>
        /// mscarbase works the same way as msrepaircompany: no object is created on read, and the
        /// getter can return null.
        /// </summary>
        public MsCarBase mscarbase
        {
            get { return _mscarbase; }
            set { _mscarbase = value; }
        }

        /// <summary>
        /// str280Name through str320Name keep the empty-string fallback. Their position after the
        /// object properties has no effect on behaviour.
        /// </summary>
        public string str280Name
        {
            get { return !string.IsNullOrEmpty(_str280Name) ? _str280Name : ""; }
            set { _str280Name = value; }
        }
        public string str290Name
        {
            get { return !string.IsNullOrEmpty(_str290Name) ? _str290Name : ""; }
            set { _str290Name = value; }
        }
        public string str300Name
        {
            get { return !string.IsNullOrEmpty(_str300Name) ? _str300Name : ""; }
            set { _str300Name = value; }
        }
        public string str310Name
        {
            get { return !string.IsNullOrEmpty(_str310Name) ? _str310Name : ""; }
            set { _str310Name = value; }
        }
        public string str320Name
        {
            get { return !string.IsNullOrEmpty(_str320Name) ? _str320Name : ""; }
            set { _str320Name = value; }
        }
    }
}
