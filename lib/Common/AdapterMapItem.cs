/*
 * Links one channel, given by device UID, unit and channel ID, to an adapter configuration by
 * GUID, with the mapping stored as text.
 */
namespace Common
{
    /// <summary>
    /// 通道与外部适配器配置的映射: GUID 为映射所依据的适配器配置, MapInfo 为映射内容
    /// </summary>
    public class AdapterMapItem
    {
        public uint DevUid { get; set; }

        public byte UnitID { get; set; }

        public int ChlID { get; set; }

        public string GUID { get; set; } = string.Empty;

        public string MapInfo { get; set; } = string.Empty;

        /// <summary>
        /// 通道是否配置了映射
        /// </summary>
        public bool HaveValue()
        {
            // Whitespace-only MapInfo counts as no mapping.
            return !string.IsNullOrWhiteSpace(MapInfo);
        }
    }
}
