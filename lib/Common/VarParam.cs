namespace Common
{
    /// <summary>
    /// 工步参数引用的变量: 变量与辅助通道变量的通道号
    /// </summary>
    public class VarParam
    {
        public VarItem Var;

        /// <summary>
        /// 辅助通道号, 0 为不带通道
        /// </summary>
        public int AuxID;

        public VarParam(VarItem var, int auxID = 0)
        {
            Var = var;
            AuxID = auxID;
        }

        /// <summary>
        /// 变量名, 辅助通道变量在名后接通道号
        /// </summary>
        public string Name => ToString();

        public override string ToString()
        {
            return AuxID > 0 ? Var.Name + AuxID : Var.Name;
        }
    }
}
