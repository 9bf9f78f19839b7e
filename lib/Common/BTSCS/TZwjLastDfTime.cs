namespace BTSCS
{
    /// <summary>
    /// 中位机最后一条数据的时间
    /// </summary>
    public sealed partial class TZwjLastDfTime
    {
        private uint devType_;
        private uint devID_;
        private long time_;

        public uint DevType
        {
            get { return devType_; }
        }

        public uint DevID
        {
            get { return devID_; }
        }

        public long Time
        {
            get { return time_; }
        }

        public static Builder CreateBuilder()
        {
            return new Builder();
        }

        public Builder ToBuilder()
        {
            return new Builder(this);
        }

        private TZwjLastDfTime Copy()
        {
            TZwjLastDfTime copy = (TZwjLastDfTime)MemberwiseClone();
            return copy;
        }

        public sealed class Builder
        {
            private TZwjLastDfTime result;

            public Builder()
            {
                result = new TZwjLastDfTime();
            }

            internal Builder(TZwjLastDfTime message)
            {
                result = message.Copy();
            }

            public uint DevType
            {
                get { return result.devType_; }
                set { result.devType_ = value; }
            }

            public uint DevID
            {
                get { return result.devID_; }
                set { result.devID_ = value; }
            }

            public long Time
            {
                get { return result.time_; }
                set { result.time_ = value; }
            }

            public TZwjLastDfTime Build()
            {
                TZwjLastDfTime built = result;
                result = built.Copy();
                return built;
            }
        }
    }
}
