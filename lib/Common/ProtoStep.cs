/*
 * Converts step records stored as XML strings into entries of a Step's step list.
 */
using System.Collections.Generic;

namespace Common
{
    /// <summary>
    /// 服务器保存的工步记录与工步模型的转换
    /// </summary>
    public class ProtoStep
    {
        /// <summary>
        /// 把通道的工步记录(工步文件xml)读进step的工步表
        /// </summary>
        public static void StepFromProto(List<string> listStep, double chgParalRange, DevType.type devType, Step step)
        {
            // Each XML string is parsed into its own temporary Step, and its steps are appended in
            // list order. A string that fails to parse is logged with the device type and
            // XmlStep.ErrCode and then skipped, so the remaining records still load.
            foreach (string xml in listStep)
            {
                Step part = new Step();
                string version;
                if (new XmlStep().LoadStep(xml, part, out version, string.Empty))
                {
                    step.ListStep.AddRange(part.ListStep);
                }
                else
                {
                    LogFile.LogErr(string.Format("设备类型{0}工步记录解析失败:{1}", devType, XmlStep.ErrCode));
                }
            }
        }
    }
}
