/*
 * Carries one penalty-standard entry as string slots on MsAssetBase: its source, effective date,
 * category, type and violation with their display names, plus its basis, kind and range. Getters
 * return "" for null or empty fields, and setters store values unchanged.
 */
using System;

namespace Callemex.Asm.Message {
    public class MsRContractDriver : MsAssetBase {
        //标准来源
        private string _str10;
        //施行日期
        private string _str20;
        //处罚类别
        private string _str30;
        /// <summary>
        /// _str30Name, _str40Name and _str50Name pair with the codes above them but are set on
        /// their own. Their properties sit at the end of the class and never read or write the code
        /// fields.
        /// </summary>
        private string _str30Name;
        //处罚类型
        private string _str40;
        private string _str40Name;
        //违规行为
        private string _str50;
        private string _str50Name;
        //处罚依据
        private string _str60;
        //病句病字
        private string _str70;
        //处罚种类
        private string _str80;
        //处罚幅度
        private string _str90;
        //其它违规违纪案件的情形
        private string _str100;
        
        public string str10 {
            // Readers cannot tell an unset source from one set to "", since both come back as "".
            get { return !String.IsNullOrEmpty(_str10) ? _str10 : ""; }
            set { _str10 = value; }
        }

        public string str20 {
            // The effective date is free text and is not parsed here, so comparing dates means the
            // caller must parse them first.
            get { return !String.IsNullOrEmpty(_str20) ? _str20 : ""; }
            set { _str20 = value; }
        }

        public string str30 {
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

        public string str30Name {
            get { return !String.IsNullOrEmpty(_str30Name) ? _str30Name : ""; }
            set { _str30Name = value; }
        }

        public string str40Name {
            get { return !String.IsNullOrEmpty(_str40Name) ? _str40Name : ""; }
            set { _str40Name = value; }
        }

        public string str50Name {
            get { return !String.IsNullOrEmpty(_str50Name) ? _str50Name : ""; }
            set { _str50Name = value; }
        }
    }
}
