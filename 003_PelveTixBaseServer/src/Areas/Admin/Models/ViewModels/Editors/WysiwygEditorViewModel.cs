using System.Linq.Expressions;

namespace PelveTix.Base.Server.Areas.Admin.Models.ViewModels.Editors
{
    /// <summary>
    /// State of a WYSIWYG editor: its HTML and the name of the form property the HTML is posted
    /// back under.
    /// </summary>
    public class WysiwygEditorViewModel
    {
        public string HtmlContent { get; set; }

        public string HtmlContentPropertyName { get; private set; }

        /// <summary>
        /// Binds the editor to a property, e.g. () => model.Body gives "Body".
        /// </summary>
        public void SetHtmlContentPropertyName(Expression<Func<string>> property)
        {
            HtmlContentPropertyName = ((MemberExpression)property.Body).Member.Name;
        }
    }
}
