namespace PelveTix.Base.Core.Data.Entities
{
    using System;
    using System.ComponentModel.DataAnnotations;

    /// <summary>
    /// Pending or consumed password reset token for local authentication.
    /// Contains only the hashed token value, never the plain token.
    /// </summary>
    public class PasswordResetToken
    {
        [Key]
        [MaxLength(64)]
        public string PasswordResetTokenId { get; set; }

        [Required]
        [MaxLength(450)]
        public string UserId { get; set; }

        [Required]
        [MaxLength(64)]
        public string AuthMode { get; set; }

        /// <summary>
        /// Only the hash is kept, so a reset link cannot be rebuilt from this row.
        /// </summary>
        [Required]
        [MaxLength(128)]
        public string TokenHash { get; set; }

        public DateTime CreatedUtc { get; set; }

        public DateTime ExpiresUtc { get; set; }

        /// <summary>
        /// Null until the reset is completed; a non-null value marks the token as spent.
        /// </summary>
        public DateTime? ConsumedUtc { get; set; }
    }
}
