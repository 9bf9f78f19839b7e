/*
 * Groups the rest-step limits, delays and inspection settings as text, with separate retest values
 * for the first-rest voltage limits; Clone returns this.DeepCopy().
 */
namespace Common
{
    /// <summary>
    /// 静置工步的保护参数: 数值为基本单位的文字, 空为不保护
    /// </summary>
    public class TelletiaPrtRest
    {
        /// <summary>
        /// These delay fields share names with TelletiaPrtStepBase, but this class does not derive
        /// from it, so they are separate fields.
        /// </summary>
        public string delayMainAux;
        public string delayStep;
        public string firstRestVoltH;
        public string firstRestVoltHRetest;
        public string firstRestVoltL;
        public string firstRestVoltLRetest;
        public string P2Press;
        public string prtVoltDrop;
        public string restCurrH;
        public string restCurrL;
        public string RestVoltDrop;
        public string RestVoltRise;
        public string RestVoltRiseDropTime;
        public string T4Temp;
        public string voltInspect;
        public string voltInspectCnd;
        public string voltJumpValue;

        public TelletiaPrtRest Clone()
        {
            return this.DeepCopy();
        }
    }
}
