/*
 * CRC settings of one write function, with value-based equality and a shallow Clone.
 */
namespace Common
{
    /// <summary>
    /// 转接器报文的 CRC 设置：是否校验、算法、起始与长度、结果插入位置、写入方式
    /// </summary>
    public class AdapterCrc
    {
        public bool IsCrc;
        public AdapterEnum.CrcTypes CrcType;
        public string CrcStart = "";
        public string CrcLen = "";
        public string CrcResultInsertPos = "";
        public AdapterEnum.WriteTypes WriteType;

        public AdapterCrc Clone()
        {
            // A memberwise copy is independent here because every field is an enum, a bool or an
            // immutable string.
            return (AdapterCrc)MemberwiseClone();
        }

        public override bool Equals(object obj)
        {
            AdapterCrc other = obj as AdapterCrc;
            // All six settings must match; anything that isn't an AdapterCrc, including null, is
            // unequal.
            return other != null && other.IsCrc == IsCrc && other.CrcType == CrcType && other.CrcStart == CrcStart
                && other.CrcLen == CrcLen && other.CrcResultInsertPos == CrcResultInsertPos && other.WriteType == WriteType;
        }

        public override int GetHashCode()
        {
            // Uses only the two enums, so equal objects always get the same hash; settings that
            // differ only in their strings collide.
            return (int)CrcType ^ (int)WriteType;
        }
    }
}
