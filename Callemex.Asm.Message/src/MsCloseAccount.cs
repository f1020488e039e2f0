/*
 * Holds the checklist and outcome of a period close and a year-end carry-forward as numbered
 * string slots on MsAssetBase. Each getter maps a null or empty slot to "", and each setter stores
 * the raw value, including null. Yes/no checks, people, times, year and month are all text. The
 * class never computes or validates any of them, so whatever builds the message decides what each
 * slot contains.
 */
using System;

namespace Callemex.Asm.Message {
    //期间结帐信息
    public class MsCloseAccount:MsAssetBase {
        //结帐年度
        private string _str10;
        //结帐月份
        private string _str20;
        //是否有未结转的损益单
        private string _str30;
        //是否有未处理完的调拨单
        private string _str40;
        //期初价物是否一致
        private string _str50;
        //卡账是否一致
        private string _str60;
        //是否期间结帐
        private string _str70;
        //是否年度结转
        private string _str80;
        //期间结帐人
        private string _str90;
        //期间结帐时间
        private string _str100;
        //年度结转人
        private string _str110;
        //年度结转时间
        private string _str120;
        //其他事项-短信验证码
        private string _str130;
        /// <summary>
        /// str140 through str220 have no fixed meaning in this class. They behave exactly like the
        /// named slots: they start as null and read back as "".
        /// </summary>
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
        /// <summary>
        /// _str230Name is a second, independent field next to _str230. Setting _str230 leaves the
        /// name unchanged, so the pair agrees only if the caller sets both. The same holds for the
        /// 240 to 270 pairs.
        /// </summary>
        private string _str230Name;
        private string _str240;
        private string _str240Name;
        private string _str250;
        private string _str250Name;
        private string _str260;
        private string _str260Name;
        private string _str270;
        private string _str270Name;
        /// <summary>
        /// str280 to str320 follow the same storage rule, and nothing in this class reads them.
        /// </summary>
        private string _str280;
        private string _str290;
        private string _str300;
        private string _str310;
        private string _str320;

        public string str10 {
            // The year is text and is not checked as a number. An unset year reads as "", which
            // callers must not take for a valid year.
            get { return !String.IsNullOrEmpty(_str10) ? _str10 : ""; }
            set { _str10 = value; }
        }

        public string str20 {
            get { return !String.IsNullOrEmpty(_str20) ? _str20 : ""; }
            set { _str20 = value; }
        }

        public string str30 {
            // A flag like this one is a string, not a bool. The class does not define which
            // strings mean yes or no, and an unset flag reads as "", which differs from any
            // explicit answer.
            get { return !String.IsNullOrEmpty(_str30) ? _str30 : ""; }
            set { _str30 = value; }
        }

        public string str40 {
            get { return !String.IsNullOrEmpty(_str40) ? _str40 : ""; }
            set { _str40 = value; }
        }

        public string str50 {
            get { return !String.IsNullOrEmpty(_str50) ? _str50 : ""; }
            set { _str50 = value; }
        }

        public string str60 {
            get { return !String.IsNullOrEmpty(_str60) ? _str60 : ""; }
            set { _str60 = value; }
        }

        public string str70 {
            // str70 and str80 record whether the two close steps happened, but nothing here orders
            // them. The class will hold a set year-end flag while the period flag is empty.
            get { return !String.IsNullOrEmpty(_str70) ? _str70 : ""; }
            set { _str70 = value; }
        }

        public string str80 {
            get { return !String.IsNullOrEmpty(_str80) ? _str80 : ""; }
            set { _str80 = value; }
        }

        public string str90 {
            get { return !String.IsNullOrEmpty(_str90) ? _str90 : ""; }
            set { _str90 = value; }
        }

        public string str100 {
            get { return !String.IsNullOrEmpty(_str100) ? _str100 : ""; }
            set { _str100 = value; }
        }

        public string str110 {
            get { return !String.IsNullOrEmpty(_str110) ? _str110 : ""; }
            set { _str110 = value; }
        }

        public string str120 {
            get { return !String.IsNullOrEmpty(_str120) ? _str120 : ""; }
            set { _str120 = value; }
        }

        /// <summary>
        /// str150 to str180 are declared before str130 and str140. Declaration order has no effect
        /// on behaviour, and each property still maps only to its own field.
        /// </summary>
        public string str150 {
            get { return !String.IsNullOrEmpty(_str150) ? _str150 : ""; }
            set { _str150 = value; }
        }

        public string str160 {
            get { return !String.IsNullOrEmpty(_str160) ? _str160 : ""; }
            set { _str160 = value; }
        }

        public string str170 {
            get { return !String.IsNullOrEmpty(_str170) ? _str170 : ""; }
            set { _str170 = value; }
        }

        public string str180 {
            get { return !String.IsNullOrEmpty(_str180) ? _str180 : ""; }
            set { _str180 = value; }
        }

        public string str130 {
            // The verification-code slot follows the same rule as the others. It is stored as
            // given and returned as "" when null or empty; this class does no comparison or
            // expiry.
            get { return !String.IsNullOrEmpty(_str130) ? _str130 : ""; }
            set { _str130 = value; }
        }

        public string str140 {
            get { return !String.IsNullOrEmpty(_str140) ? _str140 : ""; }
            set { _str140 = value; }
        }

        public string str190 {
            get { return !String.IsNullOrEmpty(_str190) ? _str190 : ""; }
            set { _str190 = value; }
        }

        public string str200 {
            get { return !String.IsNullOrEmpty(_str200) ? _str200 : ""; }
            set { _str200 = value; }
        }

        public string str210 {
            get { return !String.IsNullOrEmpty(_str210) ? _str210 : ""; }
            set { _str210 = value; }
        }

        public string str220 {
            get { return !String.IsNullOrEmpty(_str220) ? _str220 : ""; }
            set { _str220 = value; }
        }

        public string str230 {
            get { return !String.IsNullOrEmpty(_str230) ? _str230 : ""; }
            set { _str230 = value; }
        }

        public string str230Name {
            // Uses lower-case string.IsNullOrEmpty, which is the same method as
            // String.IsNullOrEmpty. These Name getters therefore behave exactly like the rest.
            get { return !string.IsNullOrEmpty(_str230Name) ? _str230Name : ""; }
            set { _str230Name = value; }
        }

        public string str240 {
            get { return !String.IsNullOrEmpty(_str240) ? _str240 : ""; }
            set { _str240 = value; }
        }

        public string str240Name {
            get { return !string.IsNullOrEmpty(_str240Name) ? _str240Name : ""; }
            set { _str240Name = value; }
        }

        public string str250 {
            get { return !String.IsNullOrEmpty(_str250) ? _str250 : ""; }
            set { _str250 = value; }
        }

        public string str250Name {
            get { return !string.IsNullOrEmpty(_str250Name) ? _str250Name : ""; }
            set { _str250Name = value; }
        }

        public string str260 {
            get { return !String.IsNullOrEmpty(_str260) ? _str260 : ""; }
            set { _str260 = value; }
        }

        public string str260Name {
            get { return !string.IsNullOrEmpty(_str260Name) ? _str260Name : ""; }
            set { _str260Name = value; }
        }

        public string str270 {
            get { return !String.IsNullOrEmpty(_str270) ? _str270 : ""; }
            set { _str270 = value; }
        }

        public string str270Name {
            get { return !string.IsNullOrEmpty(_str270Name) ? _str270Name : ""; }
            set { _str270Name = value; }
        }

        public string str280 {
            get { return !String.IsNullOrEmpty(_str280) ? _str280 : ""; }
            set { _str280 = value; }
        }

        public string str290 {
            get { return !String.IsNullOrEmpty(_str290) ? _str290 : ""; }
            set { _str290 = value; }
        }

        public string str300 {
            get { return !String.IsNullOrEmpty(_str300) ? _str300 : ""; }
            set { _str300 = value; }
        }

        public string str310 {
            get { return !String.IsNullOrEmpty(_str310) ? _str310 : ""; }
            set { _str310 = value; }
        }

        public string str320 {
            get { return !String.IsNullOrEmpty(_str320) ? _str320 : ""; }
            set { _str320 = value; }
        }
    }
}
