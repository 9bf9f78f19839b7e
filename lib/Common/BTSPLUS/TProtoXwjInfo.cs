/*
 * Describes one Xwj unit of a Plus device: its number, GUID, software version, GUID time, factory
 * serial and factory time, a language code, and the auxiliary data types it has. The text-like
 * fields are all raw ByteString values, so any decoding is left to readers. TProtoDeviceInfo holds
 * a list of these. The Builder sets the scalars and exposes the live DataTypeList for adding
 * TAuxData entries, while the message shows the same list read-only.
 */
using System.Collections.Generic;
using Google.ProtocolBuffers;

namespace BTSPLUS
{
    /// <summary>
    /// 下位机信息
    /// </summary>
    public sealed partial class TProtoXwjInfo : GeneratedMessage<TProtoXwjInfo, TProtoXwjInfo.Builder>
    {
        /// <summary>
        /// These byte fields start as ByteString.Empty, so any that are never set read as zero
        /// bytes, not null.
        /// </summary>
        private ByteString guidTime_ = ByteString.Empty;
        private ByteString factorySN_ = ByteString.Empty;
        private ByteString factoryTime_ = ByteString.Empty;
        /// <summary>
        /// Reads 0 when unset; nothing here says which number stands for which language.
        /// </summary>
        private uint language_;
        private uint xwjNo_;
        private ByteString guidNo_ = ByteString.Empty;
        private ByteString softVersion_ = ByteString.Empty;
        /// <summary>
        /// Each TAuxData holds one TDataType, and nothing filters duplicates, so the same type
        /// appears twice if it is added twice.
        /// </summary>
        private List<TAuxData> dataTypeList_ = new List<TAuxData>();

        public uint XwjNo
        {
            get { return xwjNo_; }
        }

        public ByteString GuidNo
        {
            get { return guidNo_; }
        }

        public ByteString SoftVersion
        {
            get { return softVersion_; }
        }

        public IList<TAuxData> DataTypeList
        {
            // A wrapper over the same list, so it shows entries added later through a builder
            // without a fresh call.
            get { return dataTypeList_.AsReadOnly(); }
        }

        public int DataTypeCount
        {
            get { return dataTypeList_.Count; }
        }

        public ByteString GuidTime
        {
            get { return guidTime_; }
        }

        public ByteString FactorySN
        {
            get { return factorySN_; }
        }

        public ByteString FactoryTime
        {
            get { return factoryTime_; }
        }

        public uint Language
        {
            get { return language_; }
        }

        public sealed class Builder : GeneratedBuilder<TProtoXwjInfo, Builder>
        {
            public uint XwjNo
            {
                get { return result.xwjNo_; }
                set { result.xwjNo_ = value; }
            }

            public ByteString GuidNo
            {
                get { return result.guidNo_; }
                set { result.guidNo_ = value; }
            }

            public ByteString SoftVersion
            {
                get { return result.softVersion_; }
                set { result.softVersion_ = value; }
            }

            public IList<TAuxData> DataTypeList
            {
                // The live list; call Add on it to record each data type, since there is no
                // per-item setter.
                get { return result.dataTypeList_; }
            }

            public int DataTypeCount
            {
                get { return result.dataTypeList_.Count; }
            }

            public ByteString GuidTime
            {
                get { return result.guidTime_; }
                set { result.guidTime_ = value; }
            }

            public ByteString FactorySN
            {
                get { return result.factorySN_; }
                set { result.factorySN_ = value; }
            }

            public ByteString FactoryTime
            {
                get { return result.factoryTime_; }
                set { result.factoryTime_ = value; }
            }

            public uint Language
            {
                get { return result.language_; }
                set { result.language_ = value; }
            }
        }
    }
}
