using System.ComponentModel;

namespace WpfCommon.Models
{
    /// <summary>
    /// Shared change-notice arguments, so setters raise cached instances instead of allocating new
    /// ones. Each string must match its property name exactly, because WPF binding matches by name.
    /// If a property is renamed and its string is not, its bindings stop updating without any
    /// error.
    /// </summary>
    internal static class PropertyNames
    {
        /// <summary>
        /// AuxAllowDrop, MapedStr, ChlTypeStr, ChlTitle and MainAllowDrop have no setters. They are
        /// raised from the setters of the values they are built from.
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
        public static readonly PropertyChangedEventArgs ChannelModels = new PropertyChangedEventArgs("ChannelModels");
        public static readonly PropertyChangedEventArgs X = new PropertyChangedEventArgs("X");
        public static readonly PropertyChangedEventArgs Y = new PropertyChangedEventArgs("Y");
        public static readonly PropertyChangedEventArgs Width = new PropertyChangedEventArgs("Width");
        public static readonly PropertyChangedEventArgs Height = new PropertyChangedEventArgs("Height");
        public static readonly PropertyChangedEventArgs Key = new PropertyChangedEventArgs("Key");
        public static readonly PropertyChangedEventArgs Name = new PropertyChangedEventArgs("Name");
        public static readonly PropertyChangedEventArgs Text = new PropertyChangedEventArgs("Text");
    }
}
