namespace Common
{
    /// <summary>
    /// 辅助数据类型
    /// </summary>
    public class AuxDataType
    {
        public enum type
        {
            Normal,
            VAux,
            TAux
        }

        /// <summary>
        /// 辅助数据的名称: 类型名加通道号, 有映射时加映射号
        /// </summary>
        public static string TextAux(type t, long auxKey, int mapAuxID, bool withMap)
        {
            string name = Resource.Resource.ResourceManager.GetString("Aux_" + t, Resource.Resource.Culture);
            if (string.IsNullOrEmpty(name))
                name = t.ToString();
            name += Ndc.AuxKey.GetAuxID(auxKey);
            if (withMap && mapAuxID > 0)
                name += "(" + mapAuxID + ")";
            return name;
        }
    }
}
