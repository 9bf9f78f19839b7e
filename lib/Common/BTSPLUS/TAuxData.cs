/*
 * Wraps a single TDataType; TProtoXwjInfo keeps a list of these in its DataTypeList.
 */
using Google.ProtocolBuffers;

namespace BTSPLUS
{
    /// <summary>
    /// 辅助数据类型
    /// </summary>
    public sealed partial class TAuxData : GeneratedMessage<TAuxData, TAuxData.Builder>
    {
        /// <summary>
        /// When unset this reads 0, which is below the TDataType range that starts at 1.
        /// </summary>
        private TDataType dataType_;

        public TDataType DataType
        {
            get { return dataType_; }
        }

        public sealed class Builder : GeneratedBuilder<TAuxData, Builder>
        {
            public TDataType DataType
            {
                get { return result.dataType_; }
                set { result.dataType_ = value; }
            }
        }
    }
}
