using System.Collections.Generic;

namespace BTSCS
{
    /// <summary>
    /// 获取最后数据时间的回应
    /// </summary>
    public sealed partial class ProtocLastRecDfResp
    {
        private List<TZwjLastDfTime> devsList_ = new List<TZwjLastDfTime>();

        public IList<TZwjLastDfTime> DevsList
        {
            get { return devsList_.AsReadOnly(); }
        }

        public int DevsCount
        {
            get { return devsList_.Count; }
        }

        public static Builder CreateBuilder()
        {
            return new Builder();
        }

        public Builder ToBuilder()
        {
            return new Builder(this);
        }

        private ProtocLastRecDfResp Copy()
        {
            ProtocLastRecDfResp copy = (ProtocLastRecDfResp)MemberwiseClone();
            copy.devsList_ = new List<TZwjLastDfTime>(devsList_);
            return copy;
        }

        public sealed class Builder
        {
            private ProtocLastRecDfResp result;

            public Builder()
            {
                result = new ProtocLastRecDfResp();
            }

            internal Builder(ProtocLastRecDfResp message)
            {
                result = message.Copy();
            }

            public IList<TZwjLastDfTime> DevsList
            {
                get { return result.devsList_; }
            }

            public int DevsCount
            {
                get { return result.devsList_.Count; }
            }

            public ProtocLastRecDfResp Build()
            {
                ProtocLastRecDfResp built = result;
                result = built.Copy();
                return built;
            }
        }
    }
}
