/*
 * Depreciation record that, like the other message records, derives from MsAssetBase and exposes
 * each value as a string property over a private backing field. No property validates, converts or
 * links to another: a setter stores the value as given, and a getter returns it or an empty
 * string. An instance can therefore be filled in any order and read at any time.
 */
namespace Callemex.Asm.Message
{
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Message record for one asset's depreciation figures. Every value is carried as text, so
    /// amounts, months and dates reach callers unparsed and any conversion happens elsewhere.
    /// </summary>
    public class MsDepreciation : MsAssetBase
    {
        /// <summary>
        /// Backing fields start as null, so until a setter runs every property reads back as an
        /// empty string.
        /// </summary>
        private string _depAstId;
        private string _depAstName;
        private string _depCurrentMonthdepreciation;
        private string _depMethod;
        private string _depMethodCode;
        private string _depMonth;
        private string _depMonthLimit;
        private string _depNetdeprate;
        private string _depNetresidual;
        private string _depOriginalWorth;
        private string _depPreviousPiledepreciation;
        private string _depStartUsedDate;
        private string _str120;
        private string _str130;
        private string _str140;
        private string _str150;
        private string _str160;

        public string depAstId
        {
            get
            {
                // Null and empty both read back as an empty string, so callers can compare or
                // concatenate without a null check; a stored null is kept and only masked on read.
                return (!string.IsNullOrEmpty(this._depAstId) ? this._depAstId : "");
            }
            set
            {
                this._depAstId = value;
            }
        }

        /// <summary>
        /// The name and the id are stored independently, so nothing here keeps them consistent with
        /// each other.
        /// </summary>
        public string depAstName
        {
            get
            {
                return (!string.IsNullOrEmpty(this._depAstName) ? this._depAstName : "");
            }
            set
            {
                this._depAstName = value;
            }
        }

        /// <summary>
        /// Amount for the current month, held as text like every other figure here.
        /// </summary>
        public string depCurrentMonthdepreciation
        {
            // An unset amount and a zero amount differ. Unset reads as an empty string, while zero
            // reads as whatever text was stored, such as "0".
            get
            {
                return (!string.IsNullOrEmpty(this._depCurrentMonthdepreciation) ? this._depCurrentMonthdepreciation : "");
            }
            set
            {
                this._depCurrentMonthdepreciation = value;
            }
        }

        /// <summary>
        /// depMethod is set separately from depMethodCode, and neither property looks up or checks
        /// the other.
        /// </summary>
        public string depMethod
        {
            get
            {
                return (!string.IsNullOrEmpty(this._depMethod) ? this._depMethod : "");
            }
            set
            {
                this._depMethod = value;
            }
        }

        public string depMethodCode
        {
            get
            {
                return (!string.IsNullOrEmpty(this._depMethodCode) ? this._depMethodCode : "");
            }
            set
            {
                this._depMethodCode = value;
            }
        }

        /// <summary>
        /// The month stays text, so the set value "12" reads back as "12". Comparing two such
        /// values as strings puts "9" after "12".
        /// </summary>
        public string depMonth
        {
            get
            {
                return (!string.IsNullOrEmpty(this._depMonth) ? this._depMonth : "");
            }
            set
            {
                this._depMonth = value;
            }
        }

        /// <summary>
        /// Held as text; a caller doing arithmetic with it must parse it and deal with an empty
        /// value.
        /// </summary>
        public string depMonthLimit
        {
            // An empty result means either never set or set to an empty string. The two cannot be
            // told apart from outside.
            get
            {
                return (!string.IsNullOrEmpty(this._depMonthLimit) ? this._depMonthLimit : "");
            }
            set
            {
                this._depMonthLimit = value;
            }
        }

        /// <summary>
        /// Whatever notation the sender used, such as a percent sign or a decimal point, is
        /// returned unchanged.
        /// </summary>
        public string depNetdeprate
        {
            get
            {
                return (!string.IsNullOrEmpty(this._depNetdeprate) ? this._depNetdeprate : "");
            }
            set
            {
                this._depNetdeprate = value;
            }
        }

        public string depNetresidual
        {
            get
            {
                return (!string.IsNullOrEmpty(this._depNetresidual) ? this._depNetresidual : "");
            }
            set
            {
                this._depNetresidual = value;
            }
        }

        /// <summary>
        /// No relation between original worth, net residual and the accumulated amounts is
        /// enforced; each setter stores its own text.
        /// </summary>
        public string depOriginalWorth
        {
            get
            {
                return (!string.IsNullOrEmpty(this._depOriginalWorth) ? this._depOriginalWorth : "");
            }
            set
            {
                this._depOriginalWorth = value;
            }
        }

        public string depPreviousPiledepreciation
        {
            get
            {
                return (!string.IsNullOrEmpty(this._depPreviousPiledepreciation) ? this._depPreviousPiledepreciation : "");
            }
            set
            {
                this._depPreviousPiledepreciation = value;
            }
        }

        public string depStartUsedDate
        {
            get
            {
                // No date format is imposed, so parsing must match whatever text the sender wrote.
                return (!string.IsNullOrEmpty(this._depStartUsedDate) ? this._depStartUsedDate : "");
            }
            set
            {
                this._depStartUsedDate = value;
            }
        }

        /// <summary>
        /// The numbered fields follow the same empty-string rule as the named ones.
        /// </summary>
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

        /// <summary>
        /// str130 to str160 repeat the pattern, and this class does not interpret their contents.
        /// </summary>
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
    }
}
