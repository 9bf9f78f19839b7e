namespace Common
{
    /// <summary>
    /// 控制工步参数
    /// </summary>
    public class ControlStep
    {
        public enum CtrlType
        {
            Delay,
            Temp,
            HST,
            Humidity,
            LVD,
            VacuumCtrl,
            LVDVacuum,
            VacuumToPressure,
            LVDVacuumToPressure,
            PressCharge,
            LVDPressCharge,
            PressTempCycle,
            LVDPressTemp,
            ModeOpenClose,
            LVDModeOpenClose,
            Electrothermal,
            BMSStatusControl,
            GasFlow,
            GasVoc,
            OCV,
            LVDVacuumN2,
            Environment,
            SLACDateCall
        }

        public enum VacuumStyle
        {
            TempToPressure
        }

        public enum VacuumType
        {
            InAndOut
        }

        public static string Text(CtrlType t)
        {
            string name = Resource.Resource.ResourceManager.GetString("Ctrl_" + t, Resource.Resource.Culture);
            return string.IsNullOrEmpty(name) ? t.ToString() : name;
        }

        public static string Text(VacuumStyle t)
        {
            string name = Resource.Resource.ResourceManager.GetString("Vacuum_" + t, Resource.Resource.Culture);
            return string.IsNullOrEmpty(name) ? t.ToString() : name;
        }

        public static string Text(VacuumType t)
        {
            string name = Resource.Resource.ResourceManager.GetString("Vacuum_" + t, Resource.Resource.Culture);
            return string.IsNullOrEmpty(name) ? t.ToString() : name;
        }
    }
}
