

/*
 * Holds a flat set of optional text values on top of MsAssetBase, one private field behind each
 * public property, with no methods, checks or links between values. Each value is stored exactly
 * as set and read back through a getter that gives "" for null or empty, so a fresh instance reads
 * "" everywhere. The Name and Code properties sit beside the numbered properties they echo, but
 * they are written and read on their own, so keeping any pair consistent is up to the callers.
 */
namespace Callemex.Asm.Message
{
	/// <summary>
	/// MsBuyDetail数据实体类
	/// 日期：2013/7/24 14:48:18
	/// 描述：资产采购申请登记
	/// </summary>
	public class MsBuyDetail :MsAssetBase
	{
		#region Model
        /// <summary>
        /// The class declares no constructor, so C# gives it a public parameterless one and each of
        /// these fields starts null until its setter runs. They are private, and each is touched
        /// only by its own matching property.
        /// </summary>
        private string _str10;
        private string _str20;
        private string _str20Code;
        private string _str30;
        /// <summary>
        /// The Name fields pair with the field just before them by name only. No code here copies a
        /// value from one to the other or checks one against the other.
        /// </summary>
        private string _str30Name;
        private string _str40;
        private string _str40Name;
        private string _str50;
        private string _str50Name;
        private string _str60;
        private string _str70;
        private string _str70Name;
        private string _str80;
        private string _str90;
        private string _str100;
        private string _str110;
        private string _str120;
        private string _str130;
        private string _str130Name;
        private string _str140;
        private string _str150;
        private string _str160;
        private string _str160Name;
        private string _str170;
        private string _str170Name;
        private string _str180;
        private string _str190;
        private string _str200;
        private string _str210;
        private string _str220;
        private string _str230;
        private string _str240;
        private string _str250;
        private string _str260;
        private string _str270;
        private string _str280;
        private string _str290;
        private string _str300;
        private string _str310;
        private string _str320;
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
        private string _str430;
        private string _str440;
        private string _str450;
        private string _str460;
        private string _str470;
        /// <summary>
        /// Each getter turns a null or empty backing field into "", so callers never get null from
        /// a string property here. A stored null and a stored "" read back the same.
        /// </summary>
        public string str10
        {
            // The setter stores the value as given, null included. Only the getter swaps in "".
            set { _str10 = value; }
            // string.IsNullOrEmpty treats only null and zero-length text as missing. A value made
            // of spaces, such as " ", is not empty, so it comes back unchanged, and nothing here
            // trims it.
            get { return !string.IsNullOrEmpty(_str10) ? _str10 : ""; }
        }
        public string str20
        {
            set { _str20 = value; }
            // If code reads a property and writes the result back, a stored null becomes a stored
            // "". Both read the same, so copying one instance into another through these
            // properties gives equal reads, but the copy never has a null field.
            get { return !string.IsNullOrEmpty(_str20) ? _str20 : ""; }
        }
        /// <summary>
        /// This is a separate field from str20. Setting one never changes the other.
        /// </summary>
        public string str20Code
        {
            set { _str20Code = value; }
            // For example, after str20Code = null the getter tests IsNullOrEmpty(null), gets true
            // and returns "". After str20Code = "A1" the test is false and "A1" is returned as is.
            get { return !string.IsNullOrEmpty(_str20Code) ? _str20Code : ""; }
        }
        public string str30
        {
            set { _str30 = value; }
            get { return !string.IsNullOrEmpty(_str30) ? _str30 : ""; }
        }

        /// <summary>
        /// 资产类别名称
        /// </summary>
        public string str30Name
        {
            set { _str30Name = value; }
            // Seven of the numbered properties have a Name partner and one has a Code partner. The
            // rest stand alone, and none of the pairs is checked for agreement.
            get { return !string.IsNullOrEmpty(_str30Name) ? _str30Name : ""; }
        }
        public string str40
        {
            set { _str40 = value; }
            get { return !string.IsNullOrEmpty(_str40) ? _str40 : ""; }
        }
       public string str40Name
        {
            set { _str40Name = value; }
            get { return !string.IsNullOrEmpty(_str40Name) ? _str40Name : ""; }
        }
        public string str50
        {
            set { _str50 = value; }
            get { return !string.IsNullOrEmpty(_str50) ? _str50 : ""; }
        }
       public string str50Name
        {
            set { _str50Name = value; }
            get { return !string.IsNullOrEmpty(_str50Name) ? _str50Name : ""; }
        }
        public string str60
        {
            set { _str60 = value; }
            get { return !string.IsNullOrEmpty(_str60) ? _str60 : ""; }
        }
        public string str70
        {
            set { _str70 = value; }
            get { return !string.IsNullOrEmpty(_str70) ? _str70 : ""; }
        }
       public string str70Name
        {
            set { _str70Name = value; }
            get { return !string.IsNullOrEmpty(_str70Name) ? _str70Name : ""; }
        }
        public string str80
        {
            set { _str80 = value; }
            get { return !string.IsNullOrEmpty(_str80) ? _str80 : ""; }
        }
        public string str90
        {
            set { _str90 = value; }
            get { return !string.IsNullOrEmpty(_str90) ? _str90 : ""; }
        }
        public string str100
        {
            set { _str100 = value; }
            // No property converts its text. A value that looks like a number or a date stays a
            // string, so parsing it, and handling the "" that an unset field returns, is left to
            // the caller.
            get { return !string.IsNullOrEmpty(_str100) ? _str100 : ""; }
        }
        public string str110
        {
            set { _str110 = value; }
            get { return !string.IsNullOrEmpty(_str110) ? _str110 : ""; }
        }
        public string str120
        {
            set { _str120 = value; }
            get { return !string.IsNullOrEmpty(_str120) ? _str120 : ""; }
        }
        public string str130
        {
            set { _str130 = value; }
            get { return !string.IsNullOrEmpty(_str130) ? _str130 : ""; }
        }
       public string str130Name
        {
            set { _str130Name = value; }
            get { return !string.IsNullOrEmpty(_str130Name) ? _str130Name : ""; }
        }
        public string str140
        {
            set { _str140 = value; }
            get { return !string.IsNullOrEmpty(_str140) ? _str140 : ""; }
        }
        public string str150
        {
            set { _str150 = value; }
            get { return !string.IsNullOrEmpty(_str150) ? _str150 : ""; }
        }
        public string str160
        {
            set { _str160 = value; }
            get { return !string.IsNullOrEmpty(_str160) ? _str160 : ""; }
        }
       public string str160Name
        {
            set { _str160Name = value; }
            get { return !string.IsNullOrEmpty(_str160Name) ? _str160Name : ""; }
        }
        public string str170
        {
            set { _str170 = value; }
            get { return !string.IsNullOrEmpty(_str170) ? _str170 : ""; }
        }
       public string str170Name
        {
            set { _str170Name = value; }
            get { return !string.IsNullOrEmpty(_str170Name) ? _str170Name : ""; }
        }
        public string str180
        {
            set { _str180 = value; }
            get { return !string.IsNullOrEmpty(_str180) ? _str180 : ""; }
        }
        public string str190
        {
            set { _str190 = value; }
            get { return !string.IsNullOrEmpty(_str190) ? _str190 : ""; }
        }
        public string str200
        {
            set { _str200 = value; }
            // No setter limits length or format. Whatever text is assigned is kept whole and
            // returned whole by the getter.
            get { return !string.IsNullOrEmpty(_str200) ? _str200 : ""; }
        }
        public string str210
        {
            set { _str210 = value; }
            get { return !string.IsNullOrEmpty(_str210) ? _str210 : ""; }
        }
        public string str220
        {
            set { _str220 = value; }
            get { return !string.IsNullOrEmpty(_str220) ? _str220 : ""; }
        }
        public string str230
        {
            set { _str230 = value; }
            get { return !string.IsNullOrEmpty(_str230) ? _str230 : ""; }
        }
        public string str240
        {
            set { _str240 = value; }
            get { return !string.IsNullOrEmpty(_str240) ? _str240 : ""; }
        }
        public string str250
        {
            set { _str250 = value; }
            get { return !string.IsNullOrEmpty(_str250) ? _str250 : ""; }
        }
        public string str260
        {
            set { _str260 = value; }
            get { return !string.IsNullOrEmpty(_str260) ? _str260 : ""; }
        }
        public string str270
        {
            set { _str270 = value; }
            get { return !string.IsNullOrEmpty(_str270) ? _str270 : ""; }
        }
        public string str280
        {
            set { _str280 = value; }
            get { return !string.IsNullOrEmpty(_str280) ? _str280 : ""; }
        }
        public string str290
        {
            set { _str290 = value; }
            // The base names run from str10 to str470 in steps of ten with none skipped, 47 in
            // all. With the eight Name or Code partners that makes 55 properties, matching the 55
            // private fields one to one.
            get { return !string.IsNullOrEmpty(_str290) ? _str290 : ""; }
        }
        public string str300
        {
            set { _str300 = value; }
            get { return !string.IsNullOrEmpty(_str300) ? _str300 : ""; }
        }
        public string str310
        {
            set { _str310 = value; }
            get { return !string.IsNullOrEmpty(_str310) ? _str310 : ""; }
        }
        public string str320
        {
            set { _str320 = value; }
            get { return !string.IsNullOrEmpty(_str320) ? _str320 : ""; }
        }
        public string str330
        {
            set { _str330 = value; }
            get { return !string.IsNullOrEmpty(_str330) ? _str330 : ""; }
        }
        public string str340
        {
            set { _str340 = value; }
            get { return !string.IsNullOrEmpty(_str340) ? _str340 : ""; }
        }
        public string str350
        {
            set { _str350 = value; }
            get { return !string.IsNullOrEmpty(_str350) ? _str350 : ""; }
        }
        public string str360
        {
            set { _str360 = value; }
            get { return !string.IsNullOrEmpty(_str360) ? _str360 : ""; }
        }
        public string str370
        {
            set { _str370 = value; }
            get { return !string.IsNullOrEmpty(_str370) ? _str370 : ""; }
        }
        public string str380
        {
            set { _str380 = value; }
            get { return !string.IsNullOrEmpty(_str380) ? _str380 : ""; }
        }
        public string str390
        {
            set { _str390 = value; }
            // Setting null after a value clears it. The field becomes null and the getter returns
            // "" again, so a caller cannot tell through the property whether a value was never
            // set, was cleared, or was set to "".
            get { return !string.IsNullOrEmpty(_str390) ? _str390 : ""; }
        }
        public string str400
        {
            set { _str400 = value; }
            get { return !string.IsNullOrEmpty(_str400) ? _str400 : ""; }
        }
        public string str410
        {
            set { _str410 = value; }
            get { return !string.IsNullOrEmpty(_str410) ? _str410 : ""; }
        }
        public string str420
        {
            set { _str420 = value; }
            get { return !string.IsNullOrEmpty(_str420) ? _str420 : ""; }
        }
        public string str430
        {
            set { _str430 = value; }
            get { return !string.IsNullOrEmpty(_str430) ? _str430 : ""; }
        }
        public string str440
        {
            set { _str440 = value; }
            get { return !string.IsNullOrEmpty(_str440) ? _str440 : ""; }
        }
        public string str450
        {
            set { _str450 = value; }
            get { return !string.IsNullOrEmpty(_str450) ? _str450 : ""; }
        }
        public string str460
        {
            set { _str460 = value; }
            // Each setter here is a plain field store with no side effects, so the order in which
            // a caller sets these properties makes no difference to what they later read.
            get { return !string.IsNullOrEmpty(_str460) ? _str460 : ""; }
        }
        /// <summary>
        /// This is the last field in the class. Any new field should follow the same pattern, a
        /// setter that stores the raw value and a getter that falls back to "", so the class
        /// behaves the same way throughout.
        /// </summary>
        public string str470
        {
            set { _str470 = value; }
            // This getter never yields null, so callers can compare the result with "" or
            // concatenate it directly with no null check. Any test for a missing value must be
            // written as a test for "".
            get { return !string.IsNullOrEmpty(_str470) ? _str470 : ""; }
        }
		#endregion Model

    }
}
