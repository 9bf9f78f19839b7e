/*
 * Response envelopes for different endpoints. Each carries status fields and, in most shapes, a
 * generic payload. The shapes differ in names and types: Message, Msg or ErrorInfo; Data, Response
 * or ResultItem; an int Code or a string code. So a caller must deserialize into the class whose
 * names match that endpoint's JSON, or the mismatched fields stay at their defaults.
 */
namespace WpfCommon.Service
{
    /// <summary>
    /// 返回结果
    /// </summary>
    public class ResultModel<T>
    {
        /// <summary>
        /// Starts at 200, so a response body that omits the code keeps 200 after deserialization
        /// while Success stays false.
        /// </summary>
        public int Code { get; set; } = 200;
        public bool Success { get; set; }
        public string Message { get; set; }
        public T Data { get; set; }
        /// <summary>
        /// Only this envelope carries a record total alongside its payload.
        /// </summary>
        public int TotalRecordes { get; set; }
    }

    public class ResultModel
    {
        public int Code { get; set; } = 200;
        public bool Success { get; set; }
        public string Message { get; set; }
    }

    /// <summary>
    /// 分析报表用到返回结果
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class ReusltModelAnalytics<T>
    {
        /// <summary>
        /// This shape has no Success flag, so success has to be judged from ActionStatus or
        /// ErrorCode.
        /// </summary>
        public string ActionStatus { get; set; }
        public int ErrorCode { get; set; }

        public string ErrorInfo { get; set; }
        public T ResultItem { get; set; }
    }

    public class ResultModelDevInfo<T>
    {
        public int Code { get; set; } = 200;

        public bool Success { get; set; }
        public string Msg { get; set; }

        public T Response { get; set; }
    }

    /// <summary>
    /// 新版StepFile的返回结果
    /// </summary>
    public class ResultModelStepFile<T>
    {

        public int Code { get; set; } = 200;

        public string Message { get; set; }

        public T Data { get; set; }
    }

    /// <summary>
    /// 商城接口返回
    /// </summary>
    public class ResultModelShop<T>
    {
        /// <summary>
        /// 接口版本号
        /// </summary>
        public string api_version { get; set; }
        /// <summary>
        /// Unlike the other envelopes, the error code here is a string with no default value.
        /// </summary>
        public bool Success { get; set; }
        /// <summary>
        /// 错误码
        /// </summary>
        public string code { get; set; }
        /// <summary>
        /// 消息内容
        /// </summary>
        public string Message { get; set; }

        public T Data { get; set; }
    }
}
