using System.Text.Json;
using PelveTix.Base.Core.Data.Entities;
using PelveTix.Base.Core.Services.Gdpr;
using PelveTix.Base.Core.Services.Gdpr.Renderers;
using PelveTix.Shared.Core.Helpers.DateTimeProvider;
using Xunit;

namespace PelveTix.Tests.BaseCore;

public class GdprTests
{
    [Fact]
    public void Specification_OfTheEntities_RendersAsMarkdownJsonAndHtml()
    {
        // The specification is built from the entity types in BasePerson's assembly.
        var specification = new Gdpr(new UtcDateTimeProvider(), [typeof(BasePerson).Assembly]).GenerateSpecification("Base");

        var person = Assert.Single(specification.PersonCategories, x => x.Name == "BasePerson");
        Assert.Contains(person.PersonalDataCategories, x => x.Name == "Email");
        // The checksum text is always 32 characters long.
        Assert.Equal(32, specification.Checksum.Length);

        Assert.Contains("## BasePerson", new GdprSpecificationMarkdownRenderer().Render(specification));
        Assert.Contains("BasePerson", new GdprSpecificationHtmlRenderer().Render(specification));
        // The JSON renderer's output must parse to a JSON object.
        using var json = JsonDocument.Parse(new GdprSpecificationJsonRenderer().Render(specification));
        Assert.Equal(JsonValueKind.Object, json.RootElement.ValueKind);
    }
}
