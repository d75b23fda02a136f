/*
 * Error payload built from a ResponseErrorType: Code holds the enum's integer value and Type its
 * member name. The message defaults to empty and the subcode to zero.
 */
using PelveTix.Shared.Server.Helpers;

namespace PelveTix.Shared.Server.Authorization
{
    public class CustomResponseError
    {
        public CustomResponseError(ResponseErrorType type, string message = "", int errorSubcode = 0)
        {
            this.Code = (int)type;
            // For a value with no named member, ToString gives its number as text.
            this.Type = type.ToString();
            this.Message = message;
            this.ErrorSubcode = errorSubcode;
        }

        public string Message { get; set; }
        public string Type { get; set; }
        public int Code { get; set; }
        /// <summary>
        /// For example: 0=>Null Reference Exception, 1=>Some Other Exception
        /// </summary>
        public int ErrorSubcode { get; set; }
    }
}
