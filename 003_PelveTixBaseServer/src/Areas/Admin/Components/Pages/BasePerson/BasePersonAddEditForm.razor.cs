/*
 * Renders the add/edit person fields as a grid of labelled text boxes, each bound two-way to a
 * property of the supplied view model. BuildRenderTree emits one field per property through
 * RenderTextField, which builds the label, the text box and an optional validation message. Labels
 * pass through T, so they are looked up in the model's translation JSON before display. Fields
 * with validation messages depend on an EditContext cascaded from an enclosing form.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using PelveTix.Base.Server.Areas.Admin.Models.ViewModels.BasePerson;
using PelveTix.Base.Server.Components.VP.Forms;

namespace PelveTix.Base.Server.Areas.Admin.Components.Pages.BasePerson
{
    public class BasePersonAddEditForm : ComponentBase
    {
        /// <summary>
        /// Every field reads and writes this instance directly, and while it is null the component
        /// renders nothing.
        /// </summary>
        [Parameter, EditorRequired]
        public BasePersonAddOrEditViewModel Model { get; set; }

        /// <summary>
        /// Looks the key up in the model's own translation JSON and the shared one; the
        /// null-conditionals let it run safely while Model is unset.
        /// </summary>
        private string T(string key)
            => BasePersonViewModelTranslation.Get(Model?.TranslationAreaJson, Model?.SharedTranslationAreaJson, key);

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Nothing is rendered until the parent supplies a model, so the getter and setter
            // lambdas below never dereference null.
            if (Model == null)
            {
                return;
            }

            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "base-person-form-layout");
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "base-person-form-grid");

            // Each field sits in its own region so that RenderTextField can reuse sequence numbers
            // 0 to 16 on every call without the diff mixing up frames from different fields.
            builder.OpenRegion(4);
            // Display name is the only field marked wide, which adds the extra wide class to its
            // wrapper.
            RenderTextField(builder, "Display name", "DisplayName", Model.DisplayName,
                value => Model.DisplayName = value, () => Model.DisplayName,
                autocomplete: "name", required: true, wide: true, showValidation: true);
            builder.CloseRegion();

            builder.OpenRegion(5);
            RenderTextField(builder, "First name", "FirstName", Model.FirstName,
                value => Model.FirstName = value, () => Model.FirstName,
                autocomplete: "given-name");
            builder.CloseRegion();

            builder.OpenRegion(6);
            RenderTextField(builder, "Last name", "LastName", Model.LastName,
                value => Model.LastName = value, () => Model.LastName,
                autocomplete: "family-name");
            builder.CloseRegion();

            builder.OpenRegion(7);
            RenderTextField(builder, "Main phone", "MainPhone", Model.MainPhone,
                value => Model.MainPhone = value, () => Model.MainPhone,
                type: "tel", autocomplete: "tel");
            builder.CloseRegion();

            builder.OpenRegion(8);
            RenderTextField(builder, "Work phone", "WorkPhone", Model.WorkPhone,
                value => Model.WorkPhone = value, () => Model.WorkPhone,
                type: "tel", autocomplete: "work tel");
            builder.CloseRegion();

            builder.OpenRegion(9);
            RenderTextField(builder, "Email", "Email", Model.Email,
                value => Model.Email = value, () => Model.Email,
                type: "email", autocomplete: "email", required: true, showValidation: true);
            builder.CloseRegion();

            builder.OpenRegion(10);
            // Other email shows validation messages but is not marked required, so its label
            // carries no required flag.
            RenderTextField(builder, "Other email", "OtherEmail", Model.OtherEmail,
                value => Model.OtherEmail = value, () => Model.OtherEmail,
                type: "email", showValidation: true);
            builder.CloseRegion();

            builder.CloseElement();
            builder.CloseElement();
        }

        private void RenderTextField(
            RenderTreeBuilder builder,
            string label,
            string name,
            string value,
            Action<string> setValue,
            Expression<Func<string>> valueExpression,
            string? type = null,
            string? autocomplete = null,
            bool required = false,
            bool wide = false,
            bool showValidation = false)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", wide ? "base-person-form-field base-person-form-field-wide" : "base-person-form-field");

            builder.OpenComponent<VPLabel>(2);
            builder.AddComponentParameter(3, "Text", T(label));
            builder.AddComponentParameter(4, "Component", name);
            // Required is passed only to the label; this method adds no validation rule of its
            // own.
            if (required)
            {
                builder.AddComponentParameter(5, "Required", true);
            }
            builder.CloseComponent();

            builder.OpenComponent<VPTextBox>(6);
            builder.AddComponentParameter(7, "Name", name);
            // Optional parameters are left out instead of being passed as null, and their sequence
            // numbers stay fixed so the diff stays stable whichever of them are present.
            if (type != null)
            {
                builder.AddComponentParameter(8, "Type", type);
            }
            if (autocomplete != null)
            {
                builder.AddComponentParameter(9, "autocomplete", autocomplete);
            }
            builder.AddComponentParameter(10, "Style", "width: 100%;");
            builder.AddComponentParameter(11, "Value", value);
            // Created with this as the receiver, so the form re-renders after each value written
            // through setValue.
            builder.AddComponentParameter(12, "ValueChanged", EventCallback.Factory.Create<string>(this, setValue));
            // ValueExpression identifies the bound property to the EditContext, and the same
            // expression feeds ValidationMessage.For so the messages match this field.
            builder.AddComponentParameter(13, "ValueExpression", valueExpression);
            builder.CloseComponent();

            // ValidationMessage throws unless an EditContext is cascaded, so any field with
            // showValidation must sit inside a form.
            if (showValidation)
            {
                builder.OpenComponent<ValidationMessage<string>>(14);
                builder.AddComponentParameter(15, "For", valueExpression);
                builder.AddAttribute(16, "class", "text-danger small");
                builder.CloseComponent();
            }

            builder.CloseElement();
        }
    }
}
