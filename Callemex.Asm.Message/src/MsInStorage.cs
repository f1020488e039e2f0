/*
 * Carries one asset stock-in record as a data object derived from MsAssetBase. Its fields cover
 * the application and stock-in numbers, type, warehouse and location, source, state, date, person,
 * change type and reason, and the borrowing department, person and record. They also cover the
 * companies and departments transferring out and in, plus one MsInStorageRel in InStorageRel. Most
 * values are numbered str properties, many paired with a Name property holding display text. Every
 * string getter returns "" for a null or empty field, and setters store values unchanged.
 * InStorageRel is returned as stored and may be null.
 */
namespace Callemex.Asm.Message
{
    /// <summary>
    /// 資產入庫 主表
    /// </summary>
    public class MsInStorage : MsAssetBase
    {
        /// <summary>
        /// 申請單號
        /// </summary>
        private string _str10;
        /// <summary>
        /// str10 holds the application number. The numbered names carry no meaning in code, so the
        /// doc comments are the only map from a str field to its content.
        /// </summary>
        public string str10
        {
            get
            {
                return !string.IsNullOrEmpty(this._str10) ? this._str10 : "";
            }
            set
            {
                _str10 = value;
            }
        }
        /// <summary>
        /// 入庫單號
        /// </summary>
        private string _str20;
        /// <summary>
        /// str20, the stock-in number, is independent of str10. An unset value of either reads as
        /// "", not null.
        /// </summary>
        public string str20
        {
            get
            {
                return !string.IsNullOrEmpty(this._str20) ? this._str20 : "";
            }
            set
            {
                _str20 = value;
            }
        }

        /// <summary>
        /// 入庫類別編號
        /// </summary>
        private string _str30;
        /// <summary>
        /// str30 and str30Name form a code/name pair. The name is not looked up from the code, so a
        /// caller changing the type must set both.
        /// </summary>
        public string str30
        {
            get
            {
                return !string.IsNullOrEmpty(this._str30) ? this._str30 : "";
            }
            set
            {
                _str30 = value;
            }
        }

        /// <summary>
        /// 入庫類別編號名稱
        /// </summary>
        private string _str30Name;
        public string str30Name
        {
            get
            {
                return !string.IsNullOrEmpty(this._str30Name) ? this._str30Name : "";
            }
            set
            {
                _str30Name = value;
            }
        }

        /// <summary>
        /// 倉庫編號
        /// </summary>
        private string _str40;
        /// <summary>
        /// The warehouse (str40) and the location (str50) are stored separately. Nothing here
        /// checks that the location belongs to the warehouse.
        /// </summary>
        public string str40
        {
            get
            {
                return !string.IsNullOrEmpty(this._str40) ? this._str40 : "";
            }
            set
            {
                _str40 = value;
            }
        }
        /// <summary>
        /// 倉庫名稱
        /// </summary>
        private string _str40Name;
        public string str40Name
        {
            get
            {
                return !string.IsNullOrEmpty(this._str40Name) ? this._str40Name : "";
            }
            set
            {
                _str40Name = value;
            }
        }

        /// <summary>
        /// 庫位編號
        /// </summary>
        private string _str50;
        public string str50
        {
            get
            {
                return !string.IsNullOrEmpty(this._str50) ? this._str50 : "";
            }
            set
            {
                _str50 = value;
            }
        }

        /// <summary>
        /// 庫位名稱
        /// </summary>
        private string _str50Name;
        public string str50Name
        {
            get
            {
                return !string.IsNullOrEmpty(this._str50Name) ? this._str50Name : "";
            }
            set
            {
                _str50Name = value;
            }
        }
        /// <summary>
        /// 來源編號
        /// </summary>
        private string _str60;
        /// <summary>
        /// str60 and str60Name hold the source code and name, following the same independent pair
        /// pattern.
        /// </summary>
        public string str60
        {
            get
            {
                return !string.IsNullOrEmpty(this._str60) ? this._str60 : "";
            }
            set
            {
                _str60 = value;
            }
        }

        /// <summary>
        /// 來源編號名稱
        /// </summary>
        private string _str60Name;
        public string str60Name
        {
            get
            {
                return !string.IsNullOrEmpty(this._str60Name) ? this._str60Name : "";
            }
            set
            {
                _str60Name = value;
            }
        }
        /// <summary>
        /// 入庫狀態號
        /// </summary>
        private string _str70;
        /// <summary>
        /// str70 holds the state code and has no matching Name property in this class, unlike
        /// str30, str40 and str60.
        /// </summary>
        public string str70
        {
            get
            {
                return !string.IsNullOrEmpty(this._str70) ? this._str70 : "";
            }
            set
            {
                _str70 = value;
            }
        }

        /// <summary>
        /// 入庫日期
        /// </summary>
        private string _str80;
        /// <summary>
        /// str80 holds the stock-in date as text. DateTime.Parse on the "" returned for an unset
        /// date throws FormatException, so check it first.
        /// </summary>
        public string str80
        {
            get
            {
                return !string.IsNullOrEmpty(this._str80) ? this._str80 : "";
            }
            set
            {
                _str80 = value;
            }
        }

        /// <summary>
        /// 備註
        /// </summary>
        private string _str90;
        public string str90
        {
            get
            {
                return !string.IsNullOrEmpty(this._str90) ? this._str90 : "";
            }
            set
            {
                _str90 = value;
            }
        }

        /// <summary>
        /// 入庫人編號
        /// </summary>
        private string _str100;
        /// <summary>
        /// str100 and str100Name hold the person's id and name as an independent pair.
        /// </summary>
        public string str100
        {
            get
            {
                return !string.IsNullOrEmpty(this._str100) ? this._str100 : "";
            }
            set
            {
                _str100 = value;
            }
        }

        /// <summary>
        /// 入庫人姓名
        /// </summary>
        private string _str100Name;
        public string str100Name
        {
            get
            {
                return !string.IsNullOrEmpty(this._str100Name) ? this._str100Name : "";
            }
            set
            {
                _str100Name = value;
            }
        }

        /// <summary>
        /// 异动类型编号
        /// </summary>
        private string _str110;
        /// <summary>
        /// str110 and str110Name hold the change type code and name, set separately like the other
        /// pairs.
        /// </summary>
        public string str110
        {
            get
            {
                return !string.IsNullOrEmpty(this._str110) ? this._str110 : "";
            }
            set
            {
                _str110 = value;
            }
        }

        /// <summary>
        /// 异动类型名称
        /// </summary>
        private string _str110Name;
        public string str110Name
        {
            get
            {
                return !string.IsNullOrEmpty(this._str110Name) ? this._str110Name : "";
            }
            set
            {
                _str110Name = value;
            }
        }

        /// <summary>
        /// 异动原因编号
        /// </summary>
        private string _str120;
        /// <summary>
        /// The reason fields do not follow the Name suffix pattern. Per their comments, str120 is
        /// the change-reason code and str130 its name, while str130Name is described as an
        /// exception-reason code, so match these fields by their comments rather than by suffix.
        /// </summary>
        public string str120
        {
            get
            {
                return !string.IsNullOrEmpty(this._str120) ? this._str120 : "";
            }
            set
            {
                _str120 = value;
            }
        }

        /// <summary>
        /// 异动原因名称
        /// </summary>
        private string _str130;
        public string str130
        {
            get
            {
                return !string.IsNullOrEmpty(this._str130) ? this._str130 : "";
            }
            set
            {
                _str130 = value;
            }
        }/// <summary>
        /// 異常原因編碼
        /// </summary>

        private string _str130Name;
        public string str130Name
        {
            get
            {
                return !string.IsNullOrEmpty(this._str130Name) ? this._str130Name : "";
            }
            set
            {
                _str130Name = value;
            }
        }
        /// <summary>
        /// 借用部門編號
        /// </summary>
        private string _str140;
        /// <summary>
        /// str140 to str160 and their Name partners describe the borrowing side. They are plain
        /// values, filled independently of any borrow object.
        /// </summary>
        public string str140
        {
            get
            {
                return !string.IsNullOrEmpty(this._str140) ? this._str140 : "";
            }
            set
            {
                _str140 = value;
            }
        }
        /// <summary>
        /// 借用部門名稱
        /// </summary>
        private string _str140Name;
        public string str140Name
        {
            get
            {
                return !string.IsNullOrEmpty(this._str140Name) ? this._str140Name : "";
            }
            set
            {
                _str140Name = value;
            }
        }

        /// <summary>
        /// 借用人編號
        /// </summary>
        private string _str150;
        public string str150
        {
            get
            {
                return !string.IsNullOrEmpty(this._str150) ? this._str150 : "";
            }
            set
            {
                _str150 = value;
            }
        }

        /// <summary>
        /// 借用人姓名
        /// </summary>
        private string _str150Name;
        public string str150Name
        {
            get
            {
                return !string.IsNullOrEmpty(this._str150Name) ? this._str150Name : "";
            }
            set
            {
                _str150Name = value;
            }
        }

        /// <summary>
        /// 借用單編號
        /// </summary>
        private string _str160;
        public string str160
        {
            get
            {
                return !string.IsNullOrEmpty(this._str160) ? this._str160 : "";
            }
            set
            {
                _str160 = value;
            }
        }

        /// <summary>
        /// 借用單名稱
        /// </summary>
        private string _str160Name;
        public string str160Name
        {
            get
            {
                return !string.IsNullOrEmpty(this._str160Name) ? this._str160Name : "";
            }
            set
            {
                _str160Name = value;
            }
        }

        /// <summary>
        /// 撥入公司
        /// </summary>
        private string _str170;
        /// <summary>
        /// The incoming company uses str170 with str170Name, but the outgoing company uses str180
        /// for its code and str190 for its name.
        /// </summary>
        public string str170
        {
            get
            {
                return !string.IsNullOrEmpty(this._str170) ? this._str170 : "";
            }
            set
            {
                _str170 = value;
            }
        }

        /// <summary>
        /// 撥入公司名稱
        /// </summary>
        private string _str170Name;
        public string str170Name
        {
            get
            {
                return !string.IsNullOrEmpty(this._str170Name) ? this._str170Name : "";
            }
            set
            {
                _str170Name = value;
            }
        }

        /// <summary>
        /// 撥出公司
        /// </summary>
        private string _str180;
        public string str180
        {
            get
            {
                return !string.IsNullOrEmpty(this._str180) ? this._str180 : "";
            }
            set
            {
                _str180 = value;
            }
        }

        /// <summary>
        /// 撥出公司名稱
        /// </summary>
        private string _str190;
        public string str190
        {
            get
            {
                return !string.IsNullOrEmpty(this._str190) ? this._str190 : "";
            }
            set
            {
                _str190 = value;
            }
        }

        /// <summary>
        /// 撥出部門
        /// </summary>
        private string _str200;
        /// <summary>
        /// The departments use consecutive fields rather than Name suffixes: str200/str210 for the
        /// outgoing department and str220/str230 for the incoming one.
        /// </summary>
        public string str200
        {
            get
            {
                return !string.IsNullOrEmpty(this._str200) ? this._str200 : "";
            }
            set
            {
                _str200 = value;
            }
        }

        /// <summary>
        /// 撥出部門名稱
        /// </summary>
        private string _str210;
        public string str210
        {
            get
            {
                return !string.IsNullOrEmpty(this._str210) ? this._str210 : "";
            }
            set
            {
                _str210 = value;
            }
        }

        /// <summary>
        /// 撥入部門
        /// </summary>
        private string _str220;
        public string str220
        {
            get
            {
                return !string.IsNullOrEmpty(this._str220) ? this._str220 : "";
            }
            set
            {
                _str220 = value;
            }
        }

        /// <summary>
        /// 撥入部門名稱
        /// </summary>
        private string _str230;
        public string str230
        {
            get
            {
                return !string.IsNullOrEmpty(this._str230) ? this._str230 : "";
            }
            set
            {
                _str230 = value;
            }
        }

        /// <summary>
        /// 備用
        /// </summary>
        private string _str240;
        /// <summary>
        /// str240, str240Name and str250 are spare string slots with the same "" fallback.
        /// </summary>
        public string str240
        {
            get
            {
                return !string.IsNullOrEmpty(this._str240) ? this._str240 : "";
            }
            set
            {
                _str240 = value;
            }
        }

        /// <summary>
        /// 备用名稱
        /// </summary>
        private string _str240Name;
        public string str240Name
        {
            get
            {
                return !string.IsNullOrEmpty(this._str240Name) ? this._str240Name : "";
            }
            set
            {
                _str240Name = value;
            }
        }

        /// <summary>
        /// 備用
        /// </summary>
        private string _str250;
        public string str250
        {
            get
            {
                return !string.IsNullOrEmpty(this._str250) ? this._str250 : "";
            }
            set
            {
                _str250 = value;
            }
        }
        /// <summary>
        /// 是否核對卡片
        /// </summary>
        private string _isCheck;
        /// <summary>
        /// isCheck is a string flag. This class defines no accepted spellings, and an unset value
        /// reads as "".
        /// </summary>
        public string isCheck
        {
            get
            {
                return !string.IsNullOrEmpty(this._isCheck) ? this._isCheck : "";
            }
            set
            {
                _isCheck = value;
            }
        }

        /// <summary>
        /// 資產入庫 集合
        /// </summary>
        private MsInStorageRel _InStorageRel;

        /// <summary>
        /// Holds a single MsInStorageRel and returns the stored reference with no fallback, so it
        /// is null until assigned.
        /// </summary>
        public MsInStorageRel InStorageRel { get { return _InStorageRel; } set { _InStorageRel = value; } }

    }

}
