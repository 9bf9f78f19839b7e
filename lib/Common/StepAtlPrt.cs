namespace Common
{
    /// <summary>
    /// 工步的 ATL 保护：与高级保护同样的各部分
    /// </summary>
    public class StepAtlPrt
    {
        public StepTelletiaPrtItem Atl = new StepTelletiaPrtItem();
    }
}
