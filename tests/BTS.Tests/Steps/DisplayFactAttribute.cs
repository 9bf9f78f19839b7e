using System;
using Xunit;

namespace BTS.Tests.Steps
{
    /// <summary>
    /// WinForms 窗口的测试: Mono 的 WinForms 要 X 显示, 没有 DISPLAY 时跳过 (xvfb-run -a dotnet test 运行它们)
    /// </summary>
    public sealed class DisplayFactAttribute : FactAttribute
    {
        public DisplayFactAttribute()
        {
            if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("DISPLAY")))
                Skip = "WinForms under Mono needs an X display: run under xvfb-run";
        }
    }
}
