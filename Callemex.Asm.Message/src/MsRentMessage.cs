/*
 * Holds a rent message as a flat set of string fields with numeric-suffixed names. Four of them
 * are paired with a Name companion: str10Name, str20Name, str60Name and str70Name. Every property
 * wraps a private field whose getter turns null or empty into "" and whose setter stores the value
 * as given. Any code reading through the properties therefore sees "" rather than null for unset
 * fields. No field is validated, parsed or derived from another here.
 */
namespace Callemex.Asm.Message
{
    public class MsRentMessage:MsAssetBase
    {

        private string _str10;
        public string str10
        {
            // A value of only spaces is not empty to string.IsNullOrEmpty, so " " is returned as "
            // ". Any trimming has to happen before the setter.
            get { return string.IsNullOrEmpty(_str10) ? "" : _str10; }
            set { _str10 = value; }
        }

        private string _str20;
        public string str20
        {
            get { return string.IsNullOrEmpty(_str20) ? "" : _str20; }
            set { _str20 = value; }
        }

        private string _str30;
        public string str30
        {
            get { return string.IsNullOrEmpty(_str30) ? "" : _str30; }
            set { _str30 = value; }
        }

        private string _str40;
        public string str40
        {
            get { return string.IsNullOrEmpty(_str40) ? "" : _str40; }
            set { _str40 = value; }
        }

        private string _str50;
        public string str50
        {
            get { return string.IsNullOrEmpty(_str50) ? "" : _str50; }
            set { _str50 = value; }
        }

        private string _str60;
        public string str60
        {
            get { return string.IsNullOrEmpty(_str60) ? "" : _str60; }
            set { _str60 = value; }
        }

        private string _str70;
        public string str70
        {
            get { return string.IsNullOrEmpty(_str70) ? "" : _str70; }
            set { _str70 = value; }
        }

        private string _str80;
        public string str80
        {
            get { return string.IsNullOrEmpty(_str80) ? "" : _str80; }
            set { _str80 = value; }
        }

        private string _str90;
        public string str90
        {
            get { return string.IsNullOrEmpty(_str90) ? "" : _str90; }
            set { _str90 = value; }
        }

        private string _str100;
        public string str100
        {
            get { return string.IsNullOrEmpty(_str100) ? "" : _str100; }
            set { _str100 = value; }
        }

        private string _str110;
        public string str110
        {
            get { return string.IsNullOrEmpty(_str110) ? "" : _str110; }
            set { _str110 = value; }
        }

        private string _str120;
        public string str120
        {
            get { return string.IsNullOrEmpty(_str120) ? "" : _str120; }
            set { _str120 = value; }
        }

        private string _str130;
        public string str130
        {
            get { return string.IsNullOrEmpty(_str130) ? "" : _str130; }
            set { _str130 = value; }
        }

        private string _str140;
        public string str140
        {
            get { return string.IsNullOrEmpty(_str140) ? "" : _str140; }
            set { _str140 = value; }
        }

        private string _str150;
        public string str150
        {
            get { return string.IsNullOrEmpty(_str150) ? "" : _str150; }
            set { _str150 = value; }
        }

        private string _str160;
        public string str160
        {
            get { return string.IsNullOrEmpty(_str160) ? "" : _str160; }
            set { _str160 = value; }
        }

        private string _str9990;
        public string str9990
        {
            // str9990 through str9995 behave like the other string properties. The jump in the
            // numbering changes nothing about storage or the "" default.
            get { return string.IsNullOrEmpty(_str9990) ? "" : _str9990; }
            set { _str9990 = value; }
        }

        private string _str180;
        public string str180
        {
            get { return string.IsNullOrEmpty(_str180) ? "" : _str180; }
            set { _str180 = value; }
        }

        private string _str9991;
        public string str9991
        {
            get { return string.IsNullOrEmpty(_str9991) ? "" : _str9991; }
            set { _str9991 = value; }
        }

        private string _str9992;
        public string str9992
        {
            get { return string.IsNullOrEmpty(_str9992) ? "" : _str9992; }
            set { _str9992 = value; }
        }

        private string _str9993;
        public string str9993
        {
            get { return string.IsNullOrEmpty(_str9993) ? "" : _str9993; }
            set { _str9993 = value; }
        }

        private string _str9994;
        public string str9994
        {
            get { return string.IsNullOrEmpty(_str9994) ? "" : _str9994; }
            set { _str9994 = value; }
        }

        private string _str9995;
        public string str9995
        {
            get { return string.IsNullOrEmpty(_str9995) ? "" : _str9995; }
            set { _str9995 = value; }
        }

        private string _str170;
        public string str170
        {
            // str170 is declared after the str999x block but follows the same rule as str160 and
            // str180. Declaration order has no effect on its value.
            get { return string.IsNullOrEmpty(_str170) ? "" : _str170; }
            set { _str170 = value; }
        }

        private string _str10Name;
        public string str10Name
        {
            // str10Name is set independently of str10. For example, setting str10 = "A" and
            // leaving str10Name unset reads back str10 as "A" and str10Name as "". No lookup fills
            // the name, so a caller updating the code must update the name too.
            get { return string.IsNullOrEmpty(_str10Name) ? "" : _str10Name; }
            set { _str10Name = value; }
        }

        private string _str20Name;
        public string str20Name
        {
            get { return string.IsNullOrEmpty(_str20Name) ? "" : _str20Name; }
            set { _str20Name = value; }
        }

        private string _str60Name;
        public string str60Name
        {
            // str60Name and str70Name follow the same independent pattern. A record can carry a
            // code with an empty name, or a name with an empty code.
            get { return string.IsNullOrEmpty(_str60Name) ? "" : _str60Name; }
            set { _str60Name = value; }
        }

        private string _str70Name;
        public string str70Name
        {
            get { return string.IsNullOrEmpty(_str70Name) ? "" : _str70Name; }
            set { _str70Name = value; }
        }


    }
}
