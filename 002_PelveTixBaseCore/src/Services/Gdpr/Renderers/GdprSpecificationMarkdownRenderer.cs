/*
 * Renders a GdprSpecification as Markdown with the same structure as the HTML renderer. The output
 * has a title and introduction, then an optional scope line from Label. Each person category adds
 * a level-two heading, an optional description, bulleted personal-data categories with indented
 * property bullets, and a section of uncategorised properties.
 */
using System.Linq;
using System.Text;

namespace PelveTix.Base.Core.Services.Gdpr.Renderers
{
    public class GdprSpecificationMarkdownRenderer
    {

        public string Render(GdprSpecification specification)
        {
            StringBuilder builder = new StringBuilder();

            builder.AppendLine("# Personal Data Specification");
            builder.AppendLine("This is a specification of personal data stored in one or more applications. " +
                               "It specifies the **categories of registered persons** and **categories of personal data** that are stored and processed.");

            if (!string.IsNullOrEmpty(specification.Label))
            {
                // The blank line keeps the scope sentence out of the introduction's paragraph.
                // Without it, Markdown joins consecutive lines into one paragraph.
                builder.AppendLine();
                builder.AppendLine($"The scope of this specification is **{specification.Label}**.");
            }

            foreach (GdprSpecification.PersonCategory personCategory in specification.PersonCategories)
            {
                builder.AppendLine($"## {personCategory.Name}");
                if (!string.IsNullOrEmpty(personCategory.Description))
                {
                    builder.AppendLine($"{personCategory.Description}");
                }

                //
                //  Personal data categories
                //
                if (personCategory.PersonalDataCategories.Any())
                {
                    builder.AppendLine("### Categories of personal data");
                    builder.AppendLine("This category of registered persons contains personal data in the following categories:");
                    foreach (var personalDataCategory in personCategory.PersonalDataCategories)
                    {
                        // Unlike the HTML renderer, this does not check Properties first. An empty
                        // list simply leaves a bare category bullet.
                        builder.AppendLine($"* **{personalDataCategory.Name}**");

                        foreach (var property in personalDataCategory.Properties)
                        {
                            // The two-space indent nests property bullets under the category
                            // bullet. Example: Email of type String gives "  * Email : *String*".
                            builder.AppendLine($"  * {property.Name} : *{property.PropertyType.Name}*");
                        }
                    }
                }

                //
                //  Uncategorised data
                //
                if (personCategory.UncategorisedProperties.Any())
                {
                    builder.AppendLine("### Uncategorised data");
                    foreach (var property in personCategory.UncategorisedProperties)
                    {
                        // Uncategorised properties become top-level bullets; PropertyType must be
                        // set for each.
                        builder.AppendLine($"* {property.Name} : *{property.PropertyType.Name}*");
                    }
                }


            }

            // Checksum and GeneratedTimeStamp are not included.
            return builder.ToString();
        }

    }
}
