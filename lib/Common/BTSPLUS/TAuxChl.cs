namespace BTSPLUS
{
    /// <summary>
    /// 辅助通道
    /// </summary>
    public sealed partial class TAuxChl
    {
        private uint auxChlID_;
        private TDataType dataType_;
        private uint typeID_;
        private uint typeIndex_;

        public uint AuxChlID
        {
            get { return auxChlID_; }
        }

        public TDataType DataType
        {
            get { return dataType_; }
        }

        public uint TypeID
        {
            get { return typeID_; }
        }

        public uint TypeIndex
        {
            get { return typeIndex_; }
        }

        public static Builder CreateBuilder()
        {
            return new Builder();
        }

        public Builder ToBuilder()
        {
            return new Builder(this);
        }

        private TAuxChl Copy()
        {
            TAuxChl copy = (TAuxChl)MemberwiseClone();
            return copy;
        }

        public sealed class Builder
        {
            private TAuxChl result;

            public Builder()
            {
                result = new TAuxChl();
            }

            internal Builder(TAuxChl message)
            {
                result = message.Copy();
            }

            public uint AuxChlID
            {
                get { return result.auxChlID_; }
                set { result.auxChlID_ = value; }
            }

            public TDataType DataType
            {
                get { return result.dataType_; }
                set { result.dataType_ = value; }
            }

            public uint TypeID
            {
                get { return result.typeID_; }
                set { result.typeID_ = value; }
            }

            public uint TypeIndex
            {
                get { return result.typeIndex_; }
                set { result.typeIndex_ = value; }
            }

            public TAuxChl Build()
            {
                TAuxChl built = result;
                result = built.Copy();
                return built;
            }
        }
    }
}
