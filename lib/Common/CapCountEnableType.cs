using System;
using System.Collections.Generic;

namespace Common
{
    public class CapCountEnableType
    {
    }
}
