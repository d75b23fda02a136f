/*
 * Builds the HTML strings that the chart pages insert as raw markup. Row wraps prebuilt column
 * strings in a Bootstrap row, and Card makes a half-width card with one chart div per id.
 */
using System.Linq;

namespace PelveTix.Base.Server.Components.Pages.Templates.Charts.Apex
{
    internal static class ChartMarkup
    {
        public static string Row(params string[] columns)
        {
            return "<div class=\"row\">" + string.Concat(columns) + "</div>";
        }

        public static string Card(string title, params string[] chartIds)
        {
            // With no ids, the body's ltr div stays empty. Title and ids are placed into the
            // markup as given, without encoding.
            var charts = string.Concat(chartIds.Select(id => $"<div id=\"{id}\" class=\"apex-charts\"></div>"));

            return "<div class=\"col-xl-6\"><div class=\"card\">"
                + $"<div class=\"card-header\"><h4 class=\"card-title\">{title}</h4></div>"
                + $"<div class=\"card-body\"><div dir=\"ltr\">{charts}</div></div>"
                + "</div></div>";
        }
    }
}
