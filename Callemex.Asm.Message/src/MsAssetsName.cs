/*
 * Holds twelve string fields, str10 through str120, for a search by asset name, on top of
 * MsAssetBase. Every property pairs a private backing field with a getter that turns null or empty
 * into "" and a setter that stores the value unchanged. Readers therefore never get null back.
 * They also cannot tell an unset field from one set to "".
 */
namespace Callemex.Asm.Message
{
    /// <summary>
    /// 暂用来通过资产名称进行检索
    /// </summary>
    public class MsAssetsName : MsAssetBase
    {

        private string _str10;
        /// <summary>
        /// 资产Id(AST_ID)
        /// </summary>
        public string str10
        {
            // Only null and "" are replaced. A value of " " passes string.IsNullOrEmpty and comes
            // back as " ", because nothing here trims.
            get { return string.IsNullOrEmpty(_str10) ? "" : _str10; }
            set { _str10 = value; }
        }

        private string _str20;
        public string str20
        {
            // str20 through str120 follow the same rule as str10. Code that builds a query from
            // them can concatenate or compare the values without null checks.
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


    }
}
