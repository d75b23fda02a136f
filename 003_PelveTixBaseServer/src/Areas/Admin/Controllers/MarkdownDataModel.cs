/*
 * Carries a single Text string as a controller data model.
 */
namespace PelveTix.Base.Server.Areas.Admin.Controllers
{
    public class MarkdownDataModel
    {
        public string Text { get; set; }
    }
}
