/*
 * Holds one message record as a set of independent text properties on top of MsAssetBase. Every
 * property wraps a private string field that starts as null. The setter stores whatever it
 * receives, and the getter returns an empty string in place of null or empty, so readers never
 * need a null check. Numbered fields run from 10 to 190 in steps of ten. Numbers 60, 80 and 150 to
 * 190 also have a Name property with its own field. No property reads another's field, so values
 * can be assigned in any order and no call sequence is required.
 */
namespace Callemex.Asm.Message
{
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Message record for an acceptance. Fields are numbered, and some have a paired Name field
    /// that is set separately.
    /// </summary>
    public class MsAccept : MsAssetBase
    {
        /// <summary>
        /// _str10 stays null until its setter runs, as every backing field here does; the getter
        /// hides that null by returning an empty string.
        /// </summary>
        private string _str10;
        private string _str100;
        private string _str110;
        private string _str120;
        private string _str130;
        private string _str140;
        private string _str150;
        /// <summary>
        /// _str150Name belongs to str150Name and is written only through that setter, so it may
        /// hold text while _str150 is still null, or the other way round.
        /// </summary>
        private string _str150Name;
        private string _str160;
        private string _str160Name;
        private string _str170;
        private string _str170Name;
        private string _str180;
        private string _str180Name;
        private string _str190;
        private string _str190Name;
        /// <summary>
        /// The fields are declared in string order of their names rather than numeric order, which
        /// is why _str20 comes after _str190.
        /// </summary>
        private string _str20;
        private string _str30;
        private string _str40;
        private string _str50;
        private string _str60;
        private string _str60Name;
        private string _str70;
        private string _str80;
        private string _str80Name;
        private string _str90;

        /// <summary>
        /// Writing and then reading is not a strict round trip: setting null and setting an empty
        /// string both read back as an empty string, so a caller cannot tell an unset field from
        /// one set to empty.
        /// </summary>
        public string str10
        {
            get
            {
                // Unset or empty reads as an empty string, so no getter in this class returns
                // null.
                return (!string.IsNullOrEmpty(this._str10) ? this._str10 : "");
            }
            set
            {
                // The value is stored as given, with no trimming or length check; a single space
                // is kept, and because IsNullOrEmpty does not treat whitespace as empty, the
                // getter returns that space unchanged.
                this._str10 = value;
            }
        }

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

        /// <summary>
        /// str150 opens the run from 150 to 190 in which every number has a Name partner; below
        /// 150, only 60 and 80 have one.
        /// </summary>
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

        /// <summary>
        /// Independent of str150; setting one never updates the other.
        /// </summary>
        public string str150Name
        {
            get
            {
                return (!string.IsNullOrEmpty(this._str150Name) ? this._str150Name : "");
            }
            set
            {
                this._str150Name = value;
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

        /// <summary>
        /// str160Name follows the same pattern as str150Name, with its own backing field and no
        /// link to str160, and so do str170Name to str190Name.
        /// </summary>
        public string str160Name
        {
            get
            {
                return (!string.IsNullOrEmpty(this._str160Name) ? this._str160Name : "");
            }
            set
            {
                this._str160Name = value;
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

        public string str170Name
        {
            get
            {
                return (!string.IsNullOrEmpty(this._str170Name) ? this._str170Name : "");
            }
            set
            {
                this._str170Name = value;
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

        public string str180Name
        {
            get
            {
                return (!string.IsNullOrEmpty(this._str180Name) ? this._str180Name : "");
            }
            set
            {
                this._str180Name = value;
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

        public string str190Name
        {
            get
            {
                return (!string.IsNullOrEmpty(this._str190Name) ? this._str190Name : "");
            }
            set
            {
                this._str190Name = value;
            }
        }

        /// <summary>
        /// str20 reads only _str20, and no lookup by number is shared across fields, so a new
        /// numbered field needs both a backing field and a property with this same getter.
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

        public string str40
        {
            get
            {
                return (!string.IsNullOrEmpty(this._str40) ? this._str40 : "");
            }
            set
            {
                this._str40 = value;
            }
        }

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

        /// <summary>
        /// str60 is the lowest-numbered field in this class with a Name partner.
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

        /// <summary>
        /// Setting str60Name to null returns it to the unset state, and it then reads as an empty
        /// string, like a field that was never assigned.
        /// </summary>
        public string str60Name
        {
            get
            {
                return (!string.IsNullOrEmpty(this._str60Name) ? this._str60Name : "");
            }
            set
            {
                this._str60Name = value;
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

        public string str80Name
        {
            get
            {
                return (!string.IsNullOrEmpty(this._str80Name) ? this._str80Name : "");
            }
            set
            {
                this._str80Name = value;
            }
        }

        /// <summary>
        /// str90 is declared last, but in numeric order it falls between str80Name and str100.
        /// </summary>
        public string str90
        {
            get
            {
                // Example: after str90 = "X" this returns "X"; after str90 = null it returns ""
                // rather than null.
                return (!string.IsNullOrEmpty(this._str90) ? this._str90 : "");
            }
            set
            {
                this._str90 = value;
            }
        }
    }
}
