namespace PelveTix.Base.Core.Data.Entities
{
    using System;
    using System.ComponentModel.DataAnnotations;

    /// <summary>
    /// Pending or consumed email verification token for local authentication signup.
    /// Contains only the hashed token value, never the plain token.
    /// </summary>
    public class EmailVerificationToken
    {
        [Key]
        [MaxLength(64)]
        public string EmailVerificationTokenId { get; set; }

        [Required]
        [MaxLength(450)]
        public string UserId { get; set; }

        [Required]
        [MaxLength(64)]
        public string AuthMode { get; set; }

        [Required]
        [MaxLength(128)]
        public string Email { get; set; }

        /// <summary>
        /// Holds a hash of the token; lookups must hash the presented token the same way before
        /// comparing.
        /// </summary>
        [Required]
        [MaxLength(128)]
        public string TokenHash { get; set; }

        [Required]
        [MaxLength(32)]
        public string Culture { get; set; }

        public DateTime CreatedUtc { get; set; }

        public DateTime ExpiresUtc { get; set; }

        /// <summary>
        /// Null while the token is unused; set once when verification succeeds, so a consumed token
        /// cannot be replayed.
        /// </summary>
        public DateTime? ConsumedUtc { get; set; }
    }
}
