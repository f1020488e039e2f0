/*
 * Holds a stocktaking message as a flat set of independent string slots on top of MsAssetBase,
 * with no logic of its own. Each private field backs one public property, and each getter returns
 * "" whenever its field is null or empty. Setters store whatever they are given, so callers fill
 * slots in any order and read them back with no null checks. Nothing here links one slot to
 * another, and no call order is needed.
 */
using Callemex.Message;


namespace Callemex.Asm.Message
{
    /// <summary>
    /// A stocktaking message made only of numbered text slots with no comments; meaning sits
    /// entirely with the code that fills and reads them.
    /// </summary>
    public class msStockPwin : MsAssetBase
    {
        /// <summary>
        /// _str01 breaks the step-of-ten numbering used by the other slots; it is still an ordinary
        /// independent field.
        /// </summary>
        private string _str01;
        /// <summary>
        /// _str10 through _str270 follow the step-of-ten numbering. Each stays null until its
        /// setter runs, so any slot never assigned reads as "" through its property.
        /// </summary>
        private string _str10;
        private string _str20;
        private string _str30;
        private string _str40;
        private string _str50;
        private string _str60;
        private string _str70;
        private string _str80;
        private string _str90;
        private string _str100;
        private string _str110;
        private string _str120;
        private string _str130;
        private string _str140;
        private string _str150;
        private string _str160;
        private string _str170;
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
        /// <summary>
        /// Only slots 30 and 50 have Name partners in this class, unlike MsBuy; other codes carry
        /// no display text here.
        /// </summary>
        private string _str50Name;
        /// <summary>
        /// _str30Name is declared after _str50Name, but declaration order has no effect. No code
        /// ties it to _str30, so setting str30 leaves str30Name as it was, and the reverse holds
        /// too.
        /// </summary>
        private string _str30Name;
        /// <summary>
        /// Slots 280 and 290 do not exist here, so the numbering jumps from 270 to 300; code
        /// copying fields by number between this class and MsBuy must allow for the gap.
        /// </summary>
        private string _str300;
        /// <summary>
        /// _str300 through _str370 continue the step-of-ten numbering after slot 290, which is
        /// declared further down beside its property.
        /// </summary>
        private string _str310;
        private string _str320;
        private string _str330;
        private string _str340;
        private string _str350;
        private string _str360;
        private string _str370;

        /// <summary>
        /// All getters turn null into "", so a missing value and an empty one look alike to every
        /// reader.
        /// </summary>
        public string str01 { get { return !string.IsNullOrEmpty(_str01) ? _str01 : ""; } set { _str01 = value; } }
        /// <summary>
        /// Because the check is IsNullOrEmpty, a stored null and a stored "" both come back as "",
        /// so a null never round-trips: after str01 = null, str01 returns "". Whitespace is not
        /// treated as empty, so after str01 = " " the getter returns " " unchanged.
        /// </summary>
        public string str10 { get { return !string.IsNullOrEmpty(_str10) ? _str10 : ""; } set { _str10 = value; } }
        public string str20 { get { return !string.IsNullOrEmpty(_str20) ? _str20 : ""; } set { _str20 = value; } }
        public string str30 { get { return !string.IsNullOrEmpty(_str30) ? _str30 : ""; } set { _str30 = value; } }
        public string str40 { get { return !string.IsNullOrEmpty(_str40) ? _str40 : ""; } set { _str40 = value; } }
        public string str50 { get { return !string.IsNullOrEmpty(_str50) ? _str50 : ""; } set { _str50 = value; } }
        public string str60 { get { return !string.IsNullOrEmpty(_str60) ? _str60 : ""; } set { _str60 = value; } }
        public string str70 { get { return !string.IsNullOrEmpty(_str70) ? _str70 : ""; } set { _str70 = value; } }
        public string str80 { get { return !string.IsNullOrEmpty(_str80) ? _str80 : ""; } set { _str80 = value; } }
        public string str90 { get { return !string.IsNullOrEmpty(_str90) ? _str90 : ""; } set { _str90 = value; } }
        public string str100 { get { return !string.IsNullOrEmpty(_str100) ? _str100 : ""; } set { _str100 = value; } }
        public string str110 { get { return !string.IsNullOrEmpty(_str110) ? _str110 : ""; } set { _str110 = value; } }
        public string str120 { get { return !string.IsNullOrEmpty(_str120) ? _str120 : ""; } set { _str120 = value; } }
        public string str130 { get { return !string.IsNullOrEmpty(_str130) ? _str130 : ""; } set { _str130 = value; } }
        public string str140 { get { return !string.IsNullOrEmpty(_str140) ? _str140 : ""; } set { _str140 = value; } }
        public string str150 { get { return !string.IsNullOrEmpty(_str150) ? _str150 : ""; } set { _str150 = value; } }
        public string str160 { get { return !string.IsNullOrEmpty(_str160) ? _str160 : ""; } set { _str160 = value; } }
        public string str170 { get { return !string.IsNullOrEmpty(_str170) ? _str170 : ""; } set { _str170 = value; } }
        public string str180 { get { return !string.IsNullOrEmpty(_str180) ? _str180 : ""; } set { _str180 = value; } }
        public string str190 { get { return !string.IsNullOrEmpty(_str190) ? _str190 : ""; } set { _str190 = value; } }
        public string str200 { get { return !string.IsNullOrEmpty(_str200) ? _str200 : ""; } set { _str200 = value; } }
        public string str210 { get { return !string.IsNullOrEmpty(_str210) ? _str210 : ""; } set { _str210 = value; } }
        public string str220 { get { return !string.IsNullOrEmpty(_str220) ? _str220 : ""; } set { _str220 = value; } }
        public string str230 { get { return !string.IsNullOrEmpty(_str230) ? _str230 : ""; } set { _str230 = value; } }
        public string str240 { get { return !string.IsNullOrEmpty(_str240) ? _str240 : ""; } set { _str240 = value; } }
        public string str250 { get { return !string.IsNullOrEmpty(_str250) ? _str250 : ""; } set { _str250 = value; } }
        public string str260 { get { return !string.IsNullOrEmpty(_str260) ? _str260 : ""; } set { _str260 = value; } }
        public string str270 { get { return !string.IsNullOrEmpty(_str270) ? _str270 : ""; } set { _str270 = value; } }
        /// <summary>
        /// _str280 and _str290 are declared inline beside their properties rather than with the
        /// other fields. They behave exactly like the rest, so the readable numbering runs 270,
        /// 280, 290, 300 with no gap.
        /// </summary>
        private string _str280;
        public string str280 { get { return !string.IsNullOrEmpty(_str280) ? _str280 : ""; } set { _str280 = value; } }
        private string _str290;
        public string str290 { get { return !string.IsNullOrEmpty(_str290) ? _str290 : ""; } set { _str290 = value; } }
        /// <summary>
        /// The two Name properties use the same null-to-"" getter as the numbered slots. The value
        /// of str50 or str30 never changes what they return.
        /// </summary>
        public string str50Name { get { return !string.IsNullOrEmpty(_str50Name) ? _str50Name : ""; } set { _str50Name = value; } }
        public string str30Name { get { return !string.IsNullOrEmpty(_str30Name) ? _str30Name : ""; } set { _str30Name = value; } }
        /// <summary>
        /// str300 through str370 use the same pattern. Reading any one of them never touches
        /// another field, so reads have no side effects and can happen in any order.
        /// </summary>
        public string str300 { get { return !string.IsNullOrEmpty(_str300) ? _str300 : ""; } set { _str300 = value; } }
        public string str310 { get { return !string.IsNullOrEmpty(_str310) ? _str310 : ""; } set { _str310 = value; } }
        public string str320 { get { return !string.IsNullOrEmpty(_str320) ? _str320 : ""; } set { _str320 = value; } }
        public string str330 { get { return !string.IsNullOrEmpty(_str330) ? _str330 : ""; } set { _str330 = value; } }
        public string str340 { get { return !string.IsNullOrEmpty(_str340) ? _str340 : ""; } set { _str340 = value; } }
        public string str350 { get { return !string.IsNullOrEmpty(_str350) ? _str350 : ""; } set { _str350 = value; } }
        public string str360 { get { return !string.IsNullOrEmpty(_str360) ? _str360 : ""; } set { _str360 = value; } }
        /// <summary>
        /// str370 is the highest slot. The class has no indexer or collection, so code that walks
        /// the slots by number must name each property explicitly, and it should include str01,
        /// str280 and str290 where they apply.
        /// </summary>
        public string str370 { get { return !string.IsNullOrEmpty(_str370) ? _str370 : ""; } set { _str370 = value; } }
    }
}
