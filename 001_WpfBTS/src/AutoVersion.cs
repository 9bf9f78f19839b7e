/*
 * Holds build constants used in the client version text.
 */
using System;

namespace WpfBTS
{
    internal class AutoVersion
    {
        public const string BUILD_DATA = "2023.12.19";
        public static string Version = $"BTS Client {BUILD_DATA}(R3)";
    }
}
