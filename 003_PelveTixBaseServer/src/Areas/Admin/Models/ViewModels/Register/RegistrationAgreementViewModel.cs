/*
 * Pairs a user agreement document with its token, an availability flag and whether it was accepted
 * during registration.
 */
using PelveTix.Shared.Core.Models.Auth;

namespace PelveTix.Base.Server.Areas.Admin.Models.ViewModels.Register;

public class RegistrationAgreementViewModel
{
    public UserAgreementEvidence Document { get; set; }
    public bool IsAvailable { get; set; }
    public string DocumentToken { get; set; }
    public bool Accepted { get; set; }
}
