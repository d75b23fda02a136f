/*
 * Collects validation error strings; IsSuccess is true only while the Errors list is empty.
 */
using System;
using System.Collections.Generic;

namespace PelveTix.Shared.Server.Code.Api
{
    public class ApiValidateResult
    {
        public ApiValidateResult()
        {
            this.Errors = new List<string>();
        }

        public bool IsSuccess
        {
            get
            {
                if (this.Errors.Count == 0)
                {
                    return true;
                }

                return false;
            }
        }

        public List<string> Errors { get; set; }

        public string GetErrors()
        {
            // Each error is followed by a newline, so ["a", "b"] gives "a", newline, "b", newline.
            // A null or empty list gives an empty string.
            string errMsg = String.Empty;
            if (this.Errors != null)
            {
                foreach (string err in this.Errors)
                {
                    errMsg += err + Environment.NewLine;
                }
            }

            return errMsg;
        }
    }
}
