namespace WpfCommon.Service
{
    /// <summary>
    /// The units rise in order, so the distance between two members gives the scaling exponent. For
    /// example, MB minus KB is 1, one factor of 1024.
    /// </summary>
    public enum StorageCap
    {
        /// <summary>
        /// Bit comes below Byte and is 0, but a bit is one eighth of a byte, not a 1024 step.
        /// </summary>
        Bit,
        /// <summary>
        /// B,
        /// </summary>
        Byte,
        /// <summary>
        /// KB
        /// </summary>
        KB,//1024
        /// <summary>
        /// MB,
        /// </summary>
        MB,//1024
        /// <summary>
        /// GB,
        /// </summary>
        GB,//1024
        /// <summary>
        /// TB,
        /// </summary>
        TB,//1024
        /// <summary>
        /// PB,
        /// </summary>
        PB,//1024
        /// <summary>
        /// EB,
        /// </summary>
        EB,//1024
        /// <summary>
        /// ZB,
        /// </summary>
        ZB,//1024
        /// <summary>
        /// YB,
        /// </summary>
        YB,//1024
        /// <summary>
        /// BB//1024
        /// </summary>
        BB
    }
}
