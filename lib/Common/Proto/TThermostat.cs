/*
 * Identifies one thermostat in a response by its thermostat ID and its floor (layer) ID.
 */
namespace Proto
{
    /// <summary>
    /// 回应中的一个温箱(层)
    /// </summary>
    public class TThermostat
    {
        public uint ThermostatID { get; set; }
        public uint FloorID { get; set; }
    }
}
