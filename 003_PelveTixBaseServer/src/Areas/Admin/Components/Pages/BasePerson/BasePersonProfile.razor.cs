/*
 * Renders a read-only profile card for one person record as a hand-built Blazor render tree. The
 * card has an identity header with an initials avatar, the display name and an optional email
 * link, then a person-information section and a contact section. Nothing is rendered while Person
 * is null. ShowMissingValues decides whether blank fields are dropped or shown with a translated
 * "Not provided" placeholder and a missing-value class. All visible labels pass through T, and
 * field rows come from two helpers that each open their own render-tree region.
 */
using System;
using System.Linq;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using PelveTix.Base.Server.Areas.Admin.Models.ViewModels.BasePerson;
using PelveTix.Shared.Core.Models.BasePerson;

namespace PelveTix.Base.Server.Areas.Admin.Components.Pages.BasePerson
{
    public class BasePersonProfile : ComponentBase
    {
        /// <summary>
        /// Added as a valueless attribute to every element this component emits, including the icon
        /// inside the raw markup string, so all rendered nodes carry the same marker.
        /// </summary>
        private const string ScopeAttribute = "b-nmzqm6hroi";

        /// <summary>
        /// When this is null, BuildRenderTree emits nothing at all.
        /// </summary>
        [Parameter, EditorRequired]
        public BasePersonDetailsModel? Person { get; set; }

        /// <summary>
        /// When true, blank fields still get a row showing the "Not provided" placeholder; when
        /// false, rows for blank fields are skipped.
        /// </summary>
        [Parameter]
        public bool ShowMissingValues { get; set; }

        /// <summary>
        /// Passed with the shared area JSON to the translation lookup on every T call; both default
        /// to empty strings rather than null.
        /// </summary>
        [Parameter]
        public string TranslationAreaJson { get; set; } = string.Empty;

        [Parameter]
        public string SharedTranslationAreaJson { get; set; } = string.Empty;

        /// <summary>
        /// Decides whether the person section is emitted at all; it is true whenever missing values
        /// are shown, so the section then appears even with both names blank.
        /// </summary>
        private bool HasPersonInformation =>
            ShowMissingValues || !string.IsNullOrWhiteSpace(Person?.FirstName) || !string.IsNullOrWhiteSpace(Person?.LastName);

        /// <summary>
        /// True if any one of the four contact fields is non-blank; the contact heading renders
        /// regardless, and this only chooses between the field list and the empty-state paragraph.
        /// </summary>
        private bool HasContactInformation =>
            !string.IsNullOrWhiteSpace(Person?.Email)
            || !string.IsNullOrWhiteSpace(Person?.MainPhone)
            || !string.IsNullOrWhiteSpace(Person?.WorkPhone)
            || !string.IsNullOrWhiteSpace(Person?.OtherEmail);

        private string Initials => GetInitials(Person);

        /// <summary>
        /// Row filter checked before each field helper call: blank or whitespace values are kept
        /// only when ShowMissingValues is set.
        /// </summary>
        private bool ShouldShow(string? value)
        {
            return ShowMissingValues || !string.IsNullOrWhiteSpace(value);
        }

        /// <summary>
        /// Non-blank values are returned as given, without trimming.
        /// </summary>
        private string DisplayValue(string? value)
        {
            return string.IsNullOrWhiteSpace(value) ? T("Not provided") : value;
        }

        /// <summary>
        /// Present values get an empty class string, so the dd still receives a class attribute,
        /// just an empty one.
        /// </summary>
        private static string GetValueClass(string? value)
        {
            return string.IsNullOrWhiteSpace(value) ? "base-person-profile-missing" : string.Empty;
        }

        /// <summary>
        /// Labels are passed in their English form and used directly as lookup keys.
        /// </summary>
        private string T(string key)
        {
            return BasePersonViewModelTranslation.Get(TranslationAreaJson, SharedTranslationAreaJson, key);
        }

        private static string GetEmailHref(string email)
        {
            return "mailto:" + email;
        }

        private static string GetPhoneHref(string phone)
        {
            return "tel:" + phone;
        }

        /// <summary>
        /// Takes the first non-blank character of the trimmed first and last names, and falls back
        /// to the first letters of the first and last words of DisplayName only when both names are
        /// blank. Example: first name " kim " and last name null give "K" with no fallback; both
        /// blank with DisplayName "mary ann lee" give "ML".
        /// </summary>
        private static string GetInitials(BasePersonDetailsModel? person)
        {
            if (person == null)
                return string.Empty;

            var nameParts = new[] { person.FirstName, person.LastName }
                .Where(x => !string.IsNullOrWhiteSpace(x))
                .Select(x => x!.Trim()[0])
                .Take(2)
                .ToArray();

            if (nameParts.Length == 0)
            {
                // TrimEntries together with RemoveEmptyEntries guarantees each part has at least
                // one character, so indexing [0] cannot fail; a null DisplayName yields an empty
                // array and empty initials.
                var displayNameParts = person.DisplayName?.Split(
                    ' ',
                    System.StringSplitOptions.RemoveEmptyEntries | System.StringSplitOptions.TrimEntries) ?? [];

                nameParts = displayNameParts.Length switch
                {
                    0 => [],
                    1 => [displayNameParts[0][0]],
                    _ => [displayNameParts[0][0], displayNameParts[^1][0]]
                };
            }

            // Upper-casing uses the current UI culture, so some letters can map differently
            // depending on that culture.
            return new string(nameParts).ToUpper(System.Globalization.CultureInfo.CurrentUICulture);
        }

        /// <summary>
        /// Sequence numbers are fixed literals so the diffing can match elements between renders
        /// even when conditional blocks appear or vanish; each conditional branch has its own
        /// numbers rather than reusing a sibling's.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            if (Person == null)
                return;

            builder.OpenElement(0, "section");
            builder.AddAttribute(1, "class", "vp-admin-surface base-person-profile");
            builder.AddAttribute(2, "aria-labelledby", "base-person-profile-name");
            builder.AddAttribute(3, ScopeAttribute);

            // Identity header, holding the avatar and the name/contact block.
            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "base-person-profile-identity");
            builder.AddAttribute(6, ScopeAttribute);

            builder.OpenElement(7, "div");
            builder.AddAttribute(8, "class", "base-person-profile-avatar");
            // The avatar shows only initials and is hidden from assistive technology; the name
            // heading carries the same information.
            builder.AddAttribute(9, "aria-hidden", "true");
            builder.AddAttribute(10, ScopeAttribute);
            builder.AddContent(11, Initials);
            builder.CloseElement();

            builder.OpenElement(12, "div");
            builder.AddAttribute(13, "class", "base-person-profile-identity-copy");
            builder.AddAttribute(14, ScopeAttribute);

            builder.OpenElement(15, "h5");
            // This id is the target of the outer section's aria-labelledby, so both must change
            // together.
            builder.AddAttribute(16, "id", "base-person-profile-name");
            builder.AddAttribute(17, "class", "base-person-profile-name");
            builder.AddAttribute(18, ScopeAttribute);
            builder.AddContent(19, DisplayValue(Person.DisplayName));
            builder.CloseElement();

            // The header email link appears only for a non-blank email, independent of
            // ShowMissingValues; the same address is repeated in the contact list.
            if (!string.IsNullOrWhiteSpace(Person.Email))
            {
                builder.OpenElement(20, "a");
                builder.AddAttribute(21, "class", "base-person-profile-primary-contact");
                builder.AddAttribute(22, "href", GetEmailHref(Person.Email));
                builder.AddAttribute(23, ScopeAttribute);
                // Raw markup is inserted as HTML, so the scope marker has to be written into the
                // string by hand rather than added with AddAttribute.
                builder.AddMarkupContent(24, "<i class=\"ti ti-mail\" aria-hidden=\"true\" " + ScopeAttribute + "></i>\n");
                builder.OpenElement(25, "span");
                builder.AddAttribute(26, ScopeAttribute);
                builder.AddContent(27, Person.Email);
                builder.CloseElement();
                builder.CloseElement();
            }

            // Closes the identity-copy div and then the identity header div.
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(28, "div");
            builder.AddAttribute(29, "class", "base-person-profile-sections");
            builder.AddAttribute(30, ScopeAttribute);

            // Unlike the contact section, the person section and its heading are omitted entirely
            // when there is nothing to show.
            if (HasPersonInformation)
            {
                builder.OpenElement(31, "section");
                builder.AddAttribute(32, "class", "base-person-profile-section");
                builder.AddAttribute(33, "aria-labelledby", "base-person-profile-person-heading");
                builder.AddAttribute(34, ScopeAttribute);

                builder.OpenElement(35, "h6");
                builder.AddAttribute(36, "id", "base-person-profile-person-heading");
                builder.AddAttribute(37, "class", "base-person-profile-section-title");
                builder.AddAttribute(38, ScopeAttribute);
                builder.AddContent(39, T("Person information"));
                builder.CloseElement();

                builder.OpenElement(40, "dl");
                builder.AddAttribute(41, "class", "base-person-profile-fields");
                builder.AddAttribute(42, ScopeAttribute);

                // Each helper call gets its own outer sequence number and opens a region, so the
                // helpers can restart their inner numbering at zero.
                if (ShouldShow(Person.FirstName))
                    RenderTextField(builder, 43, "First name", Person.FirstName);

                if (ShouldShow(Person.LastName))
                    RenderTextField(builder, 44, "Last name", Person.LastName);

                builder.CloseElement();
                builder.CloseElement();
            }

            builder.OpenElement(45, "section");
            builder.AddAttribute(46, "class", "base-person-profile-section");
            builder.AddAttribute(47, "aria-labelledby", "base-person-profile-contact-heading");
            builder.AddAttribute(48, ScopeAttribute);

            builder.OpenElement(49, "h6");
            builder.AddAttribute(50, "id", "base-person-profile-contact-heading");
            builder.AddAttribute(51, "class", "base-person-profile-section-title");
            builder.AddAttribute(52, ScopeAttribute);
            builder.AddContent(53, T("Contact information"));
            builder.CloseElement();

            // ShowMissingValues forces the list so that every contact row can appear with its
            // placeholder.
            if (HasContactInformation || ShowMissingValues)
            {
                builder.OpenElement(54, "dl");
                builder.AddAttribute(55, "class", "base-person-profile-fields");
                builder.AddAttribute(56, ScopeAttribute);

                // Email fields are marked wide and use mailto links; phone fields are normal width
                // and use tel links.
                if (ShouldShow(Person.Email))
                    RenderLinkField(builder, 57, "Email", Person.Email, GetEmailHref, true);

                if (ShouldShow(Person.MainPhone))
                    RenderLinkField(builder, 58, "Main phone", Person.MainPhone, GetPhoneHref, false);

                if (ShouldShow(Person.WorkPhone))
                    RenderLinkField(builder, 59, "Work phone", Person.WorkPhone, GetPhoneHref, false);

                if (ShouldShow(Person.OtherEmail))
                    RenderLinkField(builder, 60, "Other email", Person.OtherEmail, GetEmailHref, true);

                builder.CloseElement();
            }
            else
            {
                builder.OpenElement(61, "p");
                builder.AddAttribute(62, "class", "base-person-profile-empty");
                builder.AddAttribute(63, ScopeAttribute);
                builder.AddContent(64, T("No contact information provided."));
                builder.CloseElement();
            }

            // Closes the contact section, the sections wrapper and the outer profile section, in
            // that order.
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Renders a dt/dd pair inside a field div, with the missing-value class placed on the dd
        /// itself.
        /// </summary>
        private void RenderTextField(RenderTreeBuilder builder, int sequence, string label, string? value)
        {
            // The region gives this helper its own sequence space starting at 0, so its numbers
            // cannot clash with the caller's.
            builder.OpenRegion(sequence);

            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "base-person-profile-field");
            builder.AddAttribute(2, ScopeAttribute);

            builder.OpenElement(3, "dt");
            builder.AddAttribute(4, ScopeAttribute);
            builder.AddContent(5, T(label));
            builder.CloseElement();

            builder.OpenElement(6, "dd");
            builder.AddAttribute(7, "class", GetValueClass(value));
            builder.AddAttribute(8, ScopeAttribute);
            builder.AddContent(9, DisplayValue(value));
            builder.CloseElement();

            builder.CloseElement();

            builder.CloseRegion();
        }

        /// <summary>
        /// Unlike RenderTextField, a blank value becomes a span with the missing class inside an
        /// unclassed dd, and a present value becomes a link built by getHref.
        /// </summary>
        private void RenderLinkField(RenderTreeBuilder builder, int sequence, string label, string? value, Func<string, string> getHref, bool wide)
        {
            builder.OpenRegion(sequence);

            builder.OpenElement(0, "div");
            // The wide flag only adds a second class; the dt/dd structure is the same either way.
            builder.AddAttribute(1, "class", wide ? "base-person-profile-field base-person-profile-field-wide" : "base-person-profile-field");
            builder.AddAttribute(2, ScopeAttribute);

            builder.OpenElement(3, "dt");
            builder.AddAttribute(4, ScopeAttribute);
            builder.AddContent(5, T(label));
            builder.CloseElement();

            builder.OpenElement(6, "dd");
            builder.AddAttribute(7, ScopeAttribute);

            // Only present values produce an href, so a blank value never becomes a bare "mailto:"
            // or "tel:" link.
            if (string.IsNullOrWhiteSpace(value))
            {
                builder.OpenElement(8, "span");
                builder.AddAttribute(9, "class", "base-person-profile-missing");
                builder.AddAttribute(10, ScopeAttribute);
                builder.AddContent(11, T("Not provided"));
                builder.CloseElement();
            }
            else
            {
                builder.OpenElement(12, "a");
                builder.AddAttribute(13, "href", getHref(value));
                builder.AddAttribute(14, ScopeAttribute);
                builder.AddContent(15, value);
                builder.CloseElement();
            }

            builder.CloseElement();
            builder.CloseElement();

            builder.CloseRegion();
        }
    }
}
