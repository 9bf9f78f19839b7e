/*
 * Exposes a single internal string constant, BUILD_DATA, for code in this assembly.
 */
using WpfCommon.Helpers;
using System.Windows;

namespace WpfCommon
{
    class AutoVersion
    {
        public const string BUILD_DATA = "2023.12.19";
    }
}
