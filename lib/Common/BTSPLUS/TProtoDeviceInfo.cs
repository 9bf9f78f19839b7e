/*
 * Describes a Plus device: its serial number and software version as raw bytes, plus three lists
 * of sub-units (TProtoXwjInfo, the SMBus variant TProtoSMBusXwjInfo, and TProtoGUIModuleInfo).
 * TRespGetDeviceInfo carries it as one of its two device-info forms. The Builder gives the live
 * lists for adding entries and setters for the byte fields. The message gives read-only views and
 * counts over the same lists.
 */
using System.Collections.Generic;
using Google.ProtocolBuffers;

namespace BTSPLUS
{
    /// <summary>
    /// Plus设备信息
    /// </summary>
    public sealed partial class TProtoDeviceInfo : GeneratedMessage<TProtoDeviceInfo, TProtoDeviceInfo.Builder>
    {
        /// <summary>
        /// Both byte fields start as ByteString.Empty, so an unset serial or version reads as zero
        /// bytes rather than null.
        /// </summary>
        private ByteString softVersion_ = ByteString.Empty;
        private ByteString sN_ = ByteString.Empty;
        private List<TProtoXwjInfo> xwjInfoList_ = new List<TProtoXwjInfo>();
        private List<TProtoSMBusXwjInfo> sMBusXwjInfoList_ = new List<TProtoSMBusXwjInfo>();
        private List<TProtoGUIModuleInfo> gUIModuleInfoList_ = new List<TProtoGUIModuleInfo>();

        public ByteString SN
        {
            get { return sN_; }
        }

        public IList<TProtoXwjInfo> XwjInfoList
        {
            // Each AsReadOnly call wraps the current list without copying, so a view taken earlier
            // still shows items added later through the builder.
            get { return xwjInfoList_.AsReadOnly(); }
        }

        public int XwjInfoCount
        {
            get { return xwjInfoList_.Count; }
        }

        public IList<TProtoSMBusXwjInfo> SMBusXwjInfoList
        {
            get { return sMBusXwjInfoList_.AsReadOnly(); }
        }

        public int SMBusXwjInfoCount
        {
            get { return sMBusXwjInfoList_.Count; }
        }

        public IList<TProtoGUIModuleInfo> GUIModuleInfoList
        {
            get { return gUIModuleInfoList_.AsReadOnly(); }
        }

        public int GUIModuleInfoCount
        {
            get { return gUIModuleInfoList_.Count; }
        }

        public ByteString SoftVersion
        {
            get { return softVersion_; }
        }

        public sealed class Builder : GeneratedBuilder<TProtoDeviceInfo, Builder>
        {
            public ByteString SN
            {
                get { return result.sN_; }
                set { result.sN_ = value; }
            }

            /// <summary>
            /// Returns the list itself, so Add on it changes the message directly; the three lists
            /// are filled independently and no count ties them together.
            /// </summary>
            public IList<TProtoXwjInfo> XwjInfoList
            {
                get { return result.xwjInfoList_; }
            }

            public int XwjInfoCount
            {
                get { return result.xwjInfoList_.Count; }
            }

            public IList<TProtoSMBusXwjInfo> SMBusXwjInfoList
            {
                get { return result.sMBusXwjInfoList_; }
            }

            public int SMBusXwjInfoCount
            {
                get { return result.sMBusXwjInfoList_.Count; }
            }

            public IList<TProtoGUIModuleInfo> GUIModuleInfoList
            {
                get { return result.gUIModuleInfoList_; }
            }

            public int GUIModuleInfoCount
            {
                get { return result.gUIModuleInfoList_.Count; }
            }

            public ByteString SoftVersion
            {
                get { return result.softVersion_; }
                set { result.softVersion_ = value; }
            }
        }
    }
}
