/*
 * Carries one REG_A1 registration row between callers and RegisterSQL as seventeen string
 * properties, each backed by a private field.
 */
namespace Callemex.Message
{
    /// <summary>
    /// 应用注册信息 (REG_A1): str10..str170 are the columns REG_A1_10..REG_A1_170, as RegisterSQL reads and writes them.
    /// </summary>
    public class MsRegister
    {
        /// <summary>
        /// The backing fields stay null until set; only the getters below hide that.
        /// </summary>
        private string _str10, _str20, _str30, _str40, _str50, _str60, _str70, _str80, _str90;
        private string _str100, _str110, _str120, _str130, _str140, _str150, _str160, _str170;
        /// <summary>
        /// Each getter turns null into "", so readers never see null. A new MsRegister therefore
        /// reports str10 as "", which SaveRegister treats as a request to insert, and columns a
        /// query did not read also come back as "".
        /// </summary>
        public string str10 { get { return _str10 ?? ""; } set { _str10 = value; } }
        public string str20 { get { return _str20 ?? ""; } set { _str20 = value; } }
        public string str30 { get { return _str30 ?? ""; } set { _str30 = value; } }
        public string str40 { get { return _str40 ?? ""; } set { _str40 = value; } }
        public string str50 { get { return _str50 ?? ""; } set { _str50 = value; } }
        public string str60 { get { return _str60 ?? ""; } set { _str60 = value; } }
        public string str70 { get { return _str70 ?? ""; } set { _str70 = value; } }
        public string str80 { get { return _str80 ?? ""; } set { _str80 = value; } }
        public string str90 { get { return _str90 ?? ""; } set { _str90 = value; } }
        public string str100 { get { return _str100 ?? ""; } set { _str100 = value; } }
        public string str110 { get { return _str110 ?? ""; } set { _str110 = value; } }
        public string str120 { get { return _str120 ?? ""; } set { _str120 = value; } }
        public string str130 { get { return _str130 ?? ""; } set { _str130 = value; } }
        public string str140 { get { return _str140 ?? ""; } set { _str140 = value; } }
        public string str150 { get { return _str150 ?? ""; } set { _str150 = value; } }
        public string str160 { get { return _str160 ?? ""; } set { _str160 = value; } }
        public string str170 { get { return _str170 ?? ""; } set { _str170 = value; } }
    }
}
