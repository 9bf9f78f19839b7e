namespace BTSPLUS
{
    /// <summary>
    /// 辅助数据类型
    /// </summary>
    public sealed partial class TAuxData
    {
        private TDataType dataType_;

        public TDataType DataType
        {
            get { return dataType_; }
        }

        public static Builder CreateBuilder()
        {
            return new Builder();
        }

        public Builder ToBuilder()
        {
            return new Builder(this);
        }

        private TAuxData Copy()
        {
            TAuxData copy = (TAuxData)MemberwiseClone();
            return copy;
        }

        public sealed class Builder
        {
            private TAuxData result;

            public Builder()
            {
                result = new TAuxData();
            }

            internal Builder(TAuxData message)
            {
                result = message.Copy();
            }

            public TDataType DataType
            {
                get { return result.dataType_; }
                set { result.dataType_ = value; }
            }

            public TAuxData Build()
            {
                TAuxData built = result;
                result = built.Copy();
                return built;
            }
        }
    }
}
