namespace Common.Ndc
{
    public class NdcDefine
    {
        public enum NDC_DATA_TYPE
        {
            NDC_DATA_INVALID = 0,
            NDC_DATA_FLOAT,
            NDC_DATA_INT
        }
    }
}
