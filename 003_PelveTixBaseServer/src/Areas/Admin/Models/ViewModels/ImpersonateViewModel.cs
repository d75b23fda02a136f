/*
 * Wraps the sequence of candidate users offered on one page.
 */
using System.Collections.Generic;

namespace PelveTix.Base.Server.Areas.Admin.Models.ViewModels;

public class ImpersonateViewModel
{
    public IEnumerable<ImpersonateCandidateModel> ImpersonateCandidates { get; set; }
}
