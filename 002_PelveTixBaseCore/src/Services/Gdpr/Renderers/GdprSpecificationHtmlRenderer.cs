/*
 * Renders a GdprSpecification as an HTML fragment. The output has a fixed heading and
 * introduction, then an optional scope line from Label. Each person category adds a heading, an
 * optional description, a nested list of personal-data categories with their properties, and a
 * list of uncategorised properties. Text values are inserted into the markup as given.
 */
using System.Linq;
using System.Text;

namespace PelveTix.Base.Core.Services.Gdpr.Renderers
{
    public class GdprSpecificationHtmlRenderer
    {

        public string Render(GdprSpecification specification)
        {
            StringBuilder builder = new StringBuilder();

            builder.AppendLine("<h1>Personal Data Specification</h1>");
            builder.AppendLine("<p>This is a specification of personal data stored in one or more applications. " +
                               "It specifies the <strong>categories of registered persons</strong> and <strong>categories of personal data</strong> that are stored and processed.</p>");

            // The scope line appears only when Label is non-empty. The blank line before it is
            // only whitespace in HTML.
            if (!string.IsNullOrEmpty(specification.Label))
            {
                builder.AppendLine();
                builder.AppendLine($"<p>The scope of this specification is <strong>{specification.Label}</strong>.</p>");
            }

            foreach (GdprSpecification.PersonCategory personCategory in specification.PersonCategories)
            {
                builder.AppendLine($"<h2>{personCategory.Name}</h2>");
                if (!string.IsNullOrEmpty(personCategory.Description))
                {
                    builder.AppendLine($"<p>{personCategory.Description}</p>");
                }

                //
                //  Personal data categories
                //
                if (personCategory.PersonalDataCategories.Any())
                {
                    // This section appears only when the person category has at least one
                    // personal-data category.
                    builder.AppendLine("<h3>Categories of personal data</h3>");
                    // This opening <p> is closed by the "</ul></p>" after the list.
                    builder.AppendLine("<p>This category of registered persons contains personal data in the following categories:");
                    builder.AppendLine("<ul>");
                    foreach (var personalDataCategory in personCategory.PersonalDataCategories)
                    {
                        builder.AppendLine($"<li><strong>{personalDataCategory.Name}</strong>");
                        // The inner list is written only for categories with properties. Otherwise
                        // the <li> holds just the bold name.
                        if (personalDataCategory.Properties.Any())
                        {
                            builder.AppendLine("<ul>");
                            foreach (var property in personalDataCategory.Properties)
                            {
                                // Example: property Email of type String renders "<li>Email :
                                // <em>String</em> </li>".
                                builder.AppendLine($"<li>{property.Name} : <em>{property.PropertyType.Name}</em> </li>");
                            }
                            builder.AppendLine("</ul>");
                        }
                        builder.AppendLine("</li>");
                    
                    }
                    builder.AppendLine("</ul></p>");
                }

                //
                //  Uncategorised data
                //
                if (personCategory.UncategorisedProperties.Any())
                {
                    // This section appears only when the person category has uncategorised
                    // properties.
                    builder.AppendLine("<h3>Uncategorised data</h3>");
                    builder.AppendLine("<ul>");
                    foreach (var property in personCategory.UncategorisedProperties)
                    {
                        builder.AppendLine($"<li>{property.Name} : <em>{property.PropertyType.Name}</em> </li>");
                    }
                    builder.AppendLine("</ul>");
                    
                }


            }

            // Checksum and GeneratedTimeStamp are not rendered.
            return builder.ToString();
        }

    }
}
