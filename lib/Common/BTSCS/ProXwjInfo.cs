namespace BTSCS
{
    /// <summary>
    /// 扩展下位机信息
    /// </summary>
    public sealed partial class ProXwjInfo
    {
        private int xwjID_;
        private uint xwjType_;
        private string ver_ = string.Empty;

        public int XwjID
        {
            get { return xwjID_; }
        }

        public uint XwjType
        {
            get { return xwjType_; }
        }

        public string Ver
        {
            get { return ver_; }
        }

        public static Builder CreateBuilder()
        {
            return new Builder();
        }

        public Builder ToBuilder()
        {
            return new Builder(this);
        }

        private ProXwjInfo Copy()
        {
            ProXwjInfo copy = (ProXwjInfo)MemberwiseClone();
            return copy;
        }

        public sealed class Builder
        {
            private ProXwjInfo result;

            public Builder()
            {
                result = new ProXwjInfo();
            }

            internal Builder(ProXwjInfo message)
            {
                result = message.Copy();
            }

            public int XwjID
            {
                get { return result.xwjID_; }
                set { result.xwjID_ = value; }
            }

            public uint XwjType
            {
                get { return result.xwjType_; }
                set { result.xwjType_ = value; }
            }

            public string Ver
            {
                get { return result.ver_; }
                set { result.ver_ = value; }
            }

            public ProXwjInfo Build()
            {
                ProXwjInfo built = result;
                result = built.Copy();
                return built;
            }
        }
    }
}
