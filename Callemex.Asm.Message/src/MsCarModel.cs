/*
 * Carries one vehicle-model record as a set of string fields, each behind a property. Every getter
 * turns a null or empty backing field into "", so a caller reading a property never gets null.
 * Every setter stores the given value as is, null included. The three *Name properties sit beside
 * str40, str50 and str60 and are set independently; nothing here keeps a code and its name in
 * step. A freshly constructed object reads "" from every property.
 */
using System;

namespace Callemex.Asm.Message
{
    /// <summary>
    /// 车型 [09018-02-23 13:49:39]
    /// </summary>
    public class MsCarModel : MsAssetBase
    {
        #region Private Members

        /// <summary>
        /// Backing fields start out null and are reached only through the matching properties
        /// below, which hide that null.
        /// </summary>
        private String _str10; //车型号
        private String _str20; //车型名称
        private String _str30; //车配置
        private String _str40; //车长
        /// <summary>
        /// Filled separately from _str40; setting one never touches the other.
        /// </summary>
        private String _str40Name; //车长的 名称 [09090-08-17 14:20:24]
        private String _str50; //车型载重
        private String _str50Name; //车载重的名称 [09090-08-17 14:23:05]
        private String _str60; //牌照期满期
        private String _str60Name; //牌照期满期的名称 [09090-08-17 14:25:04]
        private String _str70; //排放标准
        private String _str80; //备用字段
        private String _str90; //备用字段
        private String _str100; //备用字段
        private String _str110; //排序号
        #endregion


        #region Constructors

        /// <summary>
        /// 车型
        /// </summary>
        public MsCarModel()
        {
        }
        #endregion //Constructors

        #region Public Properties

        /// <summary>
        /// 车型号
        /// </summary>
        public String str10
        {
            // The null-or-empty check means an unset field and one set to "" both read back as "",
            // so a caller cannot tell them apart. A whitespace value such as " " is not empty and
            // is returned unchanged.
            get { return (!string.IsNullOrEmpty(_str10)) ? _str10 : ""; }
            // No trimming, length or null check is done here. Setting null is allowed, and the
            // getter then reports "".
            set { _str10 = value; }
        }

        /// <summary>
        /// 车型名称
        /// </summary>
        public String str20
        {
            get { return (!string.IsNullOrEmpty(_str20)) ? _str20 : ""; }
            set { _str20 = value; }
        }

        /// <summary>
        /// 车配置
        /// </summary>
        public String str30
        {
            get { return (!string.IsNullOrEmpty(_str30)) ? _str30 : ""; }
            set { _str30 = value; }
        }

        /// <summary>
        /// 车长
        /// </summary>
        public String str40
        {
            get { return (!string.IsNullOrEmpty(_str40)) ? _str40 : ""; }
            set { _str40 = value; }
        }

        /// <summary>
        /// 车型载重
        /// </summary>
        public String str50
        {
            get { return (!string.IsNullOrEmpty(_str50)) ? _str50 : ""; }
            set { _str50 = value; }
        }

        /// <summary>
        /// 牌照期满期
        /// </summary>
        public String str60
        {
            get { return (!string.IsNullOrEmpty(_str60)) ? _str60 : ""; }
            set { _str60 = value; }
        }

        /// <summary>
        /// 排放标准
        /// </summary>
        public String str70
        {
            get { return (!string.IsNullOrEmpty(_str70)) ? _str70 : ""; }
            set { _str70 = value; }
        }

        /// <summary>
        /// 备用字段
        /// </summary>
        public String str80
        {
            // The spare properties behave exactly like the others; nothing in this class reads or
            // writes them.
            get { return (!string.IsNullOrEmpty(_str80)) ? _str80 : ""; }
            set { _str80 = value; }
        }

        /// <summary>
        /// 备用字段
        /// </summary>
        public String str90
        {
            get { return (!string.IsNullOrEmpty(_str90)) ? _str90 : ""; }
            set { _str90 = value; }
        }

        /// <summary>
        /// 备用字段
        /// </summary>
        public String str100
        {
            get { return (!string.IsNullOrEmpty(_str100)) ? _str100 : ""; }
            set { _str100 = value; }
        }

        /// <summary>
        /// 排序号
        /// </summary>
        public String str110
        {
            // Held as text with no numeric parsing, so any ordering done with it depends on how
            // the caller compares strings.
            get { return (!string.IsNullOrEmpty(_str110)) ? _str110 : ""; }
            set { _str110 = value; }
        }

        /// <summary>
        /// 车长的 名称 [09090-08-17 14:20:24]
        /// </summary>
        public String str40Name
        {
            // Same empty-to-"" rule as str40; a length set without a name reads "" here.
            get { return (!string.IsNullOrEmpty(_str40Name)) ? _str40Name : ""; }
            set { _str40Name = value; }
        }

        /// <summary>
        /// 车载重的名称 [09090-08-17 14:23:05]
        /// </summary>
        public String str50Name
        {
            get { return (!string.IsNullOrEmpty(_str50Name)) ? _str50Name : ""; }
            set { _str50Name = value; }
        }

        /// <summary>
        /// 牌照期满期的名称 [09090-08-17 14:25:04]
        /// </summary>
        public String str60Name
        {
            get { return (!string.IsNullOrEmpty(_str60Name)) ? _str60Name : ""; }
            set { _str60Name = value; }
        }
        #endregion //Public Properties  
    }
}
