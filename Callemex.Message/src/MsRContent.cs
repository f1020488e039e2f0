/*
 * Holds one row of content as numbered string slots str10 to str150, display names for five of
 * them, and two lists of MsRTarget and MsRTemplate items. It has no base class and no constructor
 * logic. Its properties follow two rules. The numbered slots turn null or empty into "", while the
 * name properties and both lists pass the field through unchanged, so they stay null until
 * assigned.
 */
using System.Collections.Generic;

namespace Callemex.Message
{
    public class MsRContent
    {
        private string _str10;
        /// <summary>
        /// Slots str10 to str150 share this getter pattern: an unset slot and one set to "" both
        /// read as "".
        /// </summary>
        public string str10
        {
            get { return !string.IsNullOrEmpty(_str10) ? _str10 : ""; }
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

        private string _str40;
        public string str40
        {
            get { return !string.IsNullOrEmpty(_str40) ? _str40 : ""; }
            set { _str40 = value; }
        }

        private string _str50;
        public string str50
        {
            get { return !string.IsNullOrEmpty(_str50) ? _str50 : ""; }
            set { _str50 = value; }
        }

        private string _str60;
        public string str60
        {
            get { return !string.IsNullOrEmpty(_str60) ? _str60 : ""; }
            set { _str60 = value; }
        }

        private string _str70;
        public string str70
        {
            get { return !string.IsNullOrEmpty(_str70) ? _str70 : ""; }
            set { _str70 = value; }
        }

        private string _str80;
        public string str80
        {
            get { return !string.IsNullOrEmpty(_str80) ? _str80 : ""; }
            set { _str80 = value; }
        }

        private string _str90;
        public string str90
        {
            get { return !string.IsNullOrEmpty(_str90) ? _str90 : ""; }
            set { _str90 = value; }
        }

        private string _str100;
        public string str100
        {
            get { return !string.IsNullOrEmpty(_str100) ? _str100 : ""; }
            set { _str100 = value; }
        }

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


        
        /// <summary>
        /// Only str20, str30, str40, str50 and str80 have a companion name property, and nothing
        /// links a name to its slot: changing str20 leaves str20name as it was.
        /// </summary>
        private string _str20name;
        public string str20name
        {
            // Returns the raw field, so this reads as null until set. Code that concatenates or
            // compares it must allow for null, unlike with the numbered slots.
            get { return _str20name; }
            set { _str20name = value; }
        }
        private string _str30name;
        public string str30name
        {
            get { return _str30name; }
            set { _str30name = value; }
        }
        private string _str40name;
        public string str40name
        {
            get { return _str40name; }
            set { _str40name = value; }
        }
        private string _str50name;
        public string str50name
        {
            get { return _str50name; }
            set { _str50name = value; }
        }
        private string _str80name;
        public string str80name
        {
            get { return _str80name; }
            set { _str80name = value; }
        }

        /// <summary>
        /// Starts as null rather than an empty list, so a list must be assigned before items are
        /// added.
        /// </summary>
        private List<MsRTarget> _listrtarget;
        public List<MsRTarget> listrtarget
        {
            // Hands back the stored list itself, so changes made to it show up in this object.
            get { return _listrtarget; }
            set { _listrtarget = value; }
        }
        /// <summary>
        /// Same as listrtarget: null until assigned, then the assigned list is returned as is.
        /// </summary>
        private List<MsRTemplate> _listrtemplate;
        public List<MsRTemplate> listrtemplate
        {
            get { return _listrtemplate; }
            set { _listrtemplate = value; }
        }
    }
}
