using System.Collections.Generic;

namespace BTSPLUS
{
    /// <summary>
    /// 主通道的辅助通道映射
    /// </summary>
    public sealed partial class TAuxChlMap
    {
        private uint mainChlID_;
        private List<TAuxChl> auxChlList_ = new List<TAuxChl>();

        public uint MainChlID
        {
            get { return mainChlID_; }
        }

        public IList<TAuxChl> AuxChlList
        {
            get { return auxChlList_.AsReadOnly(); }
        }

        public int AuxChlCount
        {
            get { return auxChlList_.Count; }
        }

        public static Builder CreateBuilder()
        {
            return new Builder();
        }

        public Builder ToBuilder()
        {
            return new Builder(this);
        }

        private TAuxChlMap Copy()
        {
            TAuxChlMap copy = (TAuxChlMap)MemberwiseClone();
            copy.auxChlList_ = new List<TAuxChl>(auxChlList_);
            return copy;
        }

        public sealed class Builder
        {
            private TAuxChlMap result;

            public Builder()
            {
                result = new TAuxChlMap();
            }

            internal Builder(TAuxChlMap message)
            {
                result = message.Copy();
            }

            public uint MainChlID
            {
                get { return result.mainChlID_; }
                set { result.mainChlID_ = value; }
            }

            public IList<TAuxChl> AuxChlList
            {
                get { return result.auxChlList_; }
            }

            public int AuxChlCount
            {
                get { return result.auxChlList_.Count; }
            }

            public TAuxChlMap Build()
            {
                TAuxChlMap built = result;
                result = built.Copy();
                return built;
            }
        }
    }
}
