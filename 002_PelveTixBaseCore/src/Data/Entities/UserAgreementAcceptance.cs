/*
 * Stores the evidence that a registered user accepted the terms and acknowledged the privacy
 * notice, copying the versions, URLs and full texts rather than referring to them. The static
 * Create factory builds an instance from a UserAgreementEvidence, reuses its AcceptanceId as the
 * key and stamps the registration time. GDPR attributes mark the type as a person category and tag
 * its personal-data fields.
 */
namespace PelveTix.Base.Core.Data.Entities
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using PelveTix.Shared.Core.Gdpr;
    using PelveTix.Shared.Core.Models.Auth;
    [GdprPersonCategory(
        Name = "Registration agreements",
        Description = "Evidence of terms acceptance and privacy notice acknowledgement linked to a registered user.")]
    public class UserAgreementAcceptance
    {
        [Key]
        [MaxLength(64)]
        public string UserAgreementAcceptanceId { get; set; }

        [Required]
        [MaxLength(450)]
        [GdprPersonalDataCategory(Name = "User identifier")]
        public string UserId { get; set; }

        /// <summary>
        /// This is not marked Required, and Create copies localId without checking it, so this link
        /// to the local user may be null.
        /// </summary>
        [MaxLength(450)]
        public string AuthLocalSimpleUserId { get; set; }

        public virtual AuthLocalSimpleUser LocalUser { get; set; }

        [Required]
        [MaxLength(64)]
        public string AuthMode { get; set; }

        [Required]
        [MaxLength(128)]
        public string ModuleName { get; set; }

        [Required]
        [MaxLength(32)]
        public string Culture { get; set; }

        /// <summary>
        /// AcceptedUtc comes from the evidence, while Create sets RegisteredUtc to the moment the
        /// entity is built, so the two times can differ.
        /// </summary>
        public DateTime AcceptedUtc { get; set; }

        public DateTime RegisteredUtc { get; set; }

        [Required]
        [MaxLength(128)]
        public string TermsVersion { get; set; }

        [Required]
        [MaxLength(2048)]
        public string TermsUrl { get; set; }

        /// <summary>
        /// There is no MaxLength here or on PrivacyText, so annotations put no length limit on the
        /// stored full texts.
        /// </summary>
        [Required]
        public string TermsText { get; set; }

        [Required]
        [MaxLength(128)]
        public string PrivacyVersion { get; set; }

        [Required]
        [MaxLength(2048)]
        public string PrivacyUrl { get; set; }

        [Required]
        public string PrivacyText { get; set; }

        [Required]
        [GdprPersonalDataCategory(Name = "Agreement acknowledgement")]
        public string AcceptanceText { get; set; }

        public static UserAgreementAcceptance Create(string userId, string localId, UserAgreementEvidence evidence)
        {
            // Evidence is checked first because the AcceptanceId check below reads from it; a
            // null, empty or whitespace userId or AcceptanceId throws ArgumentException.
            ArgumentNullException.ThrowIfNull(evidence);
            ArgumentException.ThrowIfNullOrWhiteSpace(userId);
            ArgumentException.ThrowIfNullOrWhiteSpace(evidence.AcceptanceId);

            return new UserAgreementAcceptance
            {
                UserAgreementAcceptanceId = evidence.AcceptanceId,
                UserId = userId,
                AuthLocalSimpleUserId = localId,
                AuthMode = evidence.AuthMode,
                ModuleName = evidence.ModuleName,
                Culture = evidence.Culture,
                AcceptedUtc = evidence.AcceptedUtc,
                RegisteredUtc = DateTime.UtcNow,
                TermsVersion = evidence.TermsVersion,
                TermsUrl = evidence.TermsUrl,
                TermsText = evidence.TermsText,
                PrivacyVersion = evidence.PrivacyVersion,
                PrivacyUrl = evidence.PrivacyUrl,
                PrivacyText = evidence.PrivacyText,
                AcceptanceText = evidence.AcceptanceText
            };
        }
    }
}
