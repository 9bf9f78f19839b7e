/*
 * Caches one PropertyChangedEventArgs per property name, so the models raise notifications without
 * allocating new arguments each time a setter fires. The instances can be shared across every
 * model and call because PropertyName is read-only once constructed. WPF bindings match
 * notifications by the string alone, so each string must spell the bound property exactly. A
 * mismatch still compiles but leaves the bound view stale. The class is internal, so only code in
 * this assembly can use these instances.
 */
using System.ComponentModel;

namespace WpfCommon.Models
{
    internal static class PropertyNames
    {
        /// <summary>
        /// These names are raised by MapAuxChlModel and MapChannelModel. They include the derived
        /// AuxAllowDrop, MapedStr, ChlTypeStr, ChlTitle and MainAllowDrop, which those setters
        /// announce on behalf of computed properties.
        /// </summary>
        public static readonly PropertyChangedEventArgs AuxAllowDrop = new PropertyChangedEventArgs("AuxAllowDrop");
        public static readonly PropertyChangedEventArgs MainChl = new PropertyChangedEventArgs("MainChl");
        public static readonly PropertyChangedEventArgs UnitID = new PropertyChangedEventArgs("UnitID");
        public static readonly PropertyChangedEventArgs ChlID = new PropertyChangedEventArgs("ChlID");
        public static readonly PropertyChangedEventArgs Row = new PropertyChangedEventArgs("Row");
        public static readonly PropertyChangedEventArgs Column = new PropertyChangedEventArgs("Column");
        public static readonly PropertyChangedEventArgs MapedStr = new PropertyChangedEventArgs("MapedStr");
        public static readonly PropertyChangedEventArgs Index = new PropertyChangedEventArgs("Index");
        public static readonly PropertyChangedEventArgs RealChl = new PropertyChangedEventArgs("RealChl");
        public static readonly PropertyChangedEventArgs IsMaped = new PropertyChangedEventArgs("IsMaped");
        /// <summary>
        /// One instance serves IsSelected on both mapping models; a receiver tells them apart by
        /// the sender argument.
        /// </summary>
        public static readonly PropertyChangedEventArgs IsSelected = new PropertyChangedEventArgs("IsSelected");
        public static readonly PropertyChangedEventArgs AllowMap = new PropertyChangedEventArgs("AllowMap");
        public static readonly PropertyChangedEventArgs ChlTypeStr = new PropertyChangedEventArgs("ChlTypeStr");
        public static readonly PropertyChangedEventArgs AuxMapChlType = new PropertyChangedEventArgs("AuxMapChlType");
        public static readonly PropertyChangedEventArgs ChlTitle = new PropertyChangedEventArgs("ChlTitle");
        public static readonly PropertyChangedEventArgs MainAllowDrop = new PropertyChangedEventArgs("MainAllowDrop");
        public static readonly PropertyChangedEventArgs MainMapRealChlID = new PropertyChangedEventArgs("MainMapRealChlID");
        public static readonly PropertyChangedEventArgs MainIsMaped = new PropertyChangedEventArgs("MainIsMaped");
        public static readonly PropertyChangedEventArgs AuxChls = new PropertyChangedEventArgs("AuxChls");
        public static readonly PropertyChangedEventArgs AuxChlsExt = new PropertyChangedEventArgs("AuxChlsExt");
        /// <summary>
        /// Shared by MapAuxDeviceUnitModel and MapDeviceUnitModel, whose collections have the same
        /// property name.
        /// </summary>
        public static readonly PropertyChangedEventArgs ChannelModels = new PropertyChangedEventArgs("ChannelModels");
        /// <summary>
        /// X, Y, Width, Height, Key and Name are raised by TempBoxModel.
        /// </summary>
        public static readonly PropertyChangedEventArgs X = new PropertyChangedEventArgs("X");
        public static readonly PropertyChangedEventArgs Y = new PropertyChangedEventArgs("Y");
        public static readonly PropertyChangedEventArgs Width = new PropertyChangedEventArgs("Width");
        public static readonly PropertyChangedEventArgs Height = new PropertyChangedEventArgs("Height");
        public static readonly PropertyChangedEventArgs Key = new PropertyChangedEventArgs("Key");
        public static readonly PropertyChangedEventArgs Name = new PropertyChangedEventArgs("Name");
        /// <summary>
        /// Raised by TextModel's Text setter.
        /// </summary>
        public static readonly PropertyChangedEventArgs Text = new PropertyChangedEventArgs("Text");
        /// <summary>
        /// Each remaining entry follows the same pattern, so a new one must pass the exact property
        /// name. None uses the null or empty name, which WPF treats as every property having
        /// changed.
        /// </summary>
        public static readonly PropertyChangedEventArgs CanEdit = new PropertyChangedEventArgs("CanEdit");
        public static readonly PropertyChangedEventArgs Data = new PropertyChangedEventArgs("Data");
        public static readonly PropertyChangedEventArgs DataFormat = new PropertyChangedEventArgs("DataFormat");
        public static readonly PropertyChangedEventArgs Description = new PropertyChangedEventArgs("Description");
        public static readonly PropertyChangedEventArgs Enable = new PropertyChangedEventArgs("Enable");
        public static readonly PropertyChangedEventArgs FrameType = new PropertyChangedEventArgs("FrameType");
        public static readonly PropertyChangedEventArgs ID = new PropertyChangedEventArgs("ID");
        public static readonly PropertyChangedEventArgs Interval = new PropertyChangedEventArgs("Interval");
        public static readonly PropertyChangedEventArgs IsChecked = new PropertyChangedEventArgs("IsChecked");
        /// <summary>
        /// This is a different name from IsSelected, so raising one never refreshes a binding to
        /// the other.
        /// </summary>
        public static readonly PropertyChangedEventArgs IsSelect = new PropertyChangedEventArgs("IsSelect");
        public static readonly PropertyChangedEventArgs Len = new PropertyChangedEventArgs("Len");
        public static readonly PropertyChangedEventArgs Max = new PropertyChangedEventArgs("Max");
        public static readonly PropertyChangedEventArgs NameItem = new PropertyChangedEventArgs("NameItem");
        public static readonly PropertyChangedEventArgs Order = new PropertyChangedEventArgs("Order");
        public static readonly PropertyChangedEventArgs SendNum = new PropertyChangedEventArgs("SendNum");
        public static readonly PropertyChangedEventArgs SendType = new PropertyChangedEventArgs("SendType");
        public static readonly PropertyChangedEventArgs StartByte = new PropertyChangedEventArgs("StartByte");
        public static readonly PropertyChangedEventArgs StepLen = new PropertyChangedEventArgs("StepLen");
    }
}
