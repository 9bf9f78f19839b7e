/*
 * Holds the test_note record for one channel test: serial number, formation name and step name,
 * each starting as an empty string.
 */
namespace Common
{
    /// <summary>
    /// 测试备注表 test_note 里一个通道测试的信息
    /// </summary>
    public class TestNoteChlInfo
    {
        public string SN { get; set; } = string.Empty;

        public string FormationName { get; set; } = string.Empty;

        public string StepName { get; set; } = string.Empty;
    }
}
