/*
 * Groups a template id, a list of entity ids and a user id.
 */
using System.Collections.Generic;

namespace PelveTix.Base.Server.Areas.Admin.Controllers;

public class ExportTemplateProps
{
    public string TemplateId { get; set; }
    public List<string> EntityIds { get; set; }
    public string UserId { get; set; }
}
