/*
 * Outcome of a single send; RestService stores the response body in ErrorMessage.
 */
using PelveTix.Base.Server.Code.Logging.Contracts;

namespace PelveTix.Base.Server.Code.Logging {
    public class RestResult {
        public bool IsSuccess { get; set; }
        public string ErrorMessage { get; set; }
    }
}
