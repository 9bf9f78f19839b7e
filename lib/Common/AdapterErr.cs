/*
 * One error found while checking adapter parameters, holding only its text.
 */
namespace Common
{
    /// <summary>
    /// 外部适配器参数检查出的一条错误
    /// </summary>
    public class AdapterErr
    {
        public string Desc { get; set; }

        public AdapterErr(string desc)
        {
            Desc = desc;
        }
    }
}
