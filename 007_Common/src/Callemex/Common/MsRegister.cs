namespace Callemex.Message
{
    /// <summary>
    /// 应用注册信息 (REG_A1): str10..str170 are the columns REG_A1_10..REG_A1_170, as RegisterSQL reads and writes them.
    /// </summary>
    public class MsRegister
    {
        public string str10 { get; set; } = "";
        public string str20 { get; set; } = "";
        public string str30 { get; set; } = "";
        public string str40 { get; set; } = "";
        public string str50 { get; set; } = "";
        public string str60 { get; set; } = "";
        public string str70 { get; set; } = "";
        public string str80 { get; set; } = "";
        public string str90 { get; set; } = "";
        public string str100 { get; set; } = "";
        public string str110 { get; set; } = "";
        public string str120 { get; set; } = "";
        public string str130 { get; set; } = "";
        public string str140 { get; set; } = "";
        public string str150 { get; set; } = "";
        public string str160 { get; set; } = "";
        public string str170 { get; set; } = "";
    }
}
