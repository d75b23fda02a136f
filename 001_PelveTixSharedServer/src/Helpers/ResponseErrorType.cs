namespace PelveTix.Shared.Server.Helpers
{
    /// <summary>
    /// Error codes are grouped by range: 10s for header checks, 100s for token verification, 200s
    /// for validation exceptions. A name that follows a member is another name the code reads for it.
    /// </summary>
    public enum ResponseErrorType
    {
        Success = 0,

        Unauthorized_Authorization_Invalid_Header = 10,
        InvalidBearerTokenRequestHeader = Unauthorized_Authorization_Invalid_Header,
        Unauthorized_Authorization_RequestHeaderMissing = 11,
        BearerTokenRequestHeaderMiss = Unauthorized_Authorization_RequestHeaderMissing,

        Unauthorized_VerifyAccessToken_UnexpectedError = 100,
        Unauthorized_VerifyAccessToken_HeaderInvalidError = 101,
        /// <summary>
        /// Values 102 to 104 are not assigned, so codes are not contiguous.
        /// </summary>
        Unauthorized_VerifyAccessToken_PayloadValidToError = 105,
        Unauthorized_VerifyAccessToken_PayloadValidFromError = 106,
        Unauthorized_VerifyAccessToken_PayloadInvalidParams = 107,
        Unauthorized_VerifyAccessToken_InvalidJWT = 108,

        Unauthorized_ValidateToken_Exception = 200,
        ValidateTokenError = Unauthorized_ValidateToken_Exception,
    }
}
