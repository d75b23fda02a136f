/*
 * Builds a GDPR specification by reflection. Each type in the given assemblies that carries
 * GdprPersonCategory becomes a person category, or merges into one, and its public properties that
 * carry GdprPersonalDataCategory are grouped under that attribute's name. GenerateSpecification
 * finds the types, HandleCategory creates or reuses the entry for one type, and HandleProperty
 * files each property under that entry. The categories are sorted only after every type is
 * handled, and then the checksum and timestamp are set.
 */
using System.Reflection;
using System.Security.Cryptography;
using System.Text;

using PelveTix.Shared.Core.Gdpr;
using PelveTix.Shared.Core.Helpers.DateTimeProvider;

namespace PelveTix.Base.Core.Services.Gdpr;

public class Gdpr
{
    private readonly IDateTimeProvider _dateTimeProvider;

    private readonly IList<Assembly> _assemblies;

    public Gdpr(IDateTimeProvider dateTimeProvider, IList<Assembly> assemblies)
    {
        _dateTimeProvider = dateTimeProvider;
        _assemblies = assemblies;
    }

    /// <summary>
    /// Generates the specification.
    /// </summary>
    /// <param name="label">
    /// The label.
    /// </param>
    /// <param name="mergeSpecification">
    /// The merge with existing specification.
    /// </param>
    /// <param name="verbose">
    /// The verbose.
    /// </param>
    /// <returns>
    /// The <see cref="GdprSpecification"/>.
    /// </returns>
    public GdprSpecification GenerateSpecification(
        string label = null,
        bool mergeSpecification = true, 
        bool verbose = false)
    {
        // Each call starts from an empty specification, so mergeSpecification only folds together
        // types found in this run that share a category name.
        var result = new GdprSpecification();

        var classes = new List<Type>();

        foreach (var assembly in _assemblies)
        {
            var registeredCategory = from rc in assembly.GetTypes()
                                     where rc.GetCustomAttributes<GdprPersonCategory>().Any()
                                     select rc;

            classes.AddRange(registeredCategory);
        }

        foreach (var registeredCategory in classes)
        {
            // The order in which types are found matters only for descriptions: with merging on,
            // the first non-empty description seen for a category name is the one kept.
            HandleCategory(mergeSpecification, verbose, registeredCategory, ref result);
        }

        // Sort person categories
        result.PersonCategories = result.PersonCategories.OrderBy(x => x.Name).ToList();

        result.Label = label;
        // Computed after the sort, so the same set of names always yields the same checksum,
        // whatever order the assemblies list their types in.
        result.Checksum = CalculateChecksum(result);
        result.GeneratedTimeStamp = _dateTimeProvider.Now();
        return result;
    }

    /// <summary>
    /// Joins each person category name and then its data category names with no separators, and
    /// hashes the UTF-8 bytes with MD5, so descriptions and property lists never affect it.
    /// Example: "A" holding "X" and "Y", then "B" holding none, hashes "AXYB", and the 16 hash
    /// bytes become 32 uppercase hex characters once the dashes are removed.
    /// </summary>
    private string CalculateChecksum(GdprSpecification specification)
    {
        var sb = new StringBuilder();

        foreach (var personCategory in specification.PersonCategories)
        {
            sb.Append(personCategory.Name);
            foreach (var personalDataCategory in personCategory.PersonalDataCategories)
            {
                sb.Append(personalDataCategory.Name);
            }
        }

        byte[] hash;

        using (var md5 = MD5.Create())
        {
            hash = md5.ComputeHash(Encoding.UTF8.GetBytes(sb.ToString()));
        }

        var result = BitConverter.ToString(hash).Replace("-", string.Empty);

        return result;
    }

    /// <summary>
    /// With merging on, a type reuses the entry whose name matches. Otherwise it always gets a new
    /// entry, so two types naming the same category yield two entries.
    /// </summary>
    private static void HandleCategory(
        bool mergeSpecification,
        bool verbose, 
        Type registeredCategory, 
        ref GdprSpecification specification)
    {
        GdprSpecification.PersonCategory rcItem = null;
        var registeredCategoryName = registeredCategory.GetCustomAttributes<GdprPersonCategory>().First().Name;
        var registeredCategoryDescription = registeredCategory.GetCustomAttributes<GdprPersonCategory>().First().Description;

        if (mergeSpecification)
        {
            rcItem = specification.PersonCategories.FirstOrDefault(x => x.Name == registeredCategoryName);
        }

        if (rcItem == null)
        {
            rcItem = new GdprSpecification.PersonCategory
                         {
                             Name = registeredCategoryName,
                             Description = registeredCategoryDescription
                         };

            specification.PersonCategories.Add(rcItem);
        }

        // Only an empty description is filled; a description that is already present is never
        // overwritten.
        if (string.IsNullOrEmpty(rcItem.Description))
        {
            if (!string.IsNullOrEmpty(registeredCategoryDescription))
            {
                rcItem.Description = registeredCategoryDescription;
            }
            else if (!mergeSpecification)
            {
                // Get description from last item
                var item = specification.PersonCategories.FirstOrDefault(x => x.Name == registeredCategoryName);

                // With merging off, this lookup returns the first entry of that name, which may be
                // an earlier type's entry or the one just added.
                if (item != null)
                {
                    rcItem.Description = item.Description;
                }
            }
        }

        foreach (var property in registeredCategory.GetProperties())
        {
            HandleProperty(verbose, property, ref rcItem, registeredCategory);
        }

        // Sort personal data categories
        rcItem.PersonalDataCategories = rcItem.PersonalDataCategories.OrderBy(x => x.Name).ToList();
    }

    /// <summary>
    /// Properties with the same data category name collect under one entry, across merged types
    /// too. The Property records themselves are added only in verbose mode, so otherwise a data
    /// category holds its name alone.
    /// </summary>
    private static void HandleProperty(bool verbose, PropertyInfo property, ref GdprSpecification.PersonCategory rcItem, Type registeredCategory)
    {
        if (Attribute.IsDefined(property, typeof(GdprPersonalDataCategory)))
        {
            var propertyAttribute = (GdprPersonalDataCategory)Attribute.GetCustomAttribute(property, typeof(GdprPersonalDataCategory));

            var categoryName = propertyAttribute.Name;

            var pdcItem = rcItem.PersonalDataCategories.FirstOrDefault(x => x.Name == categoryName);

            if (pdcItem == null)
            {
                pdcItem = new GdprSpecification.PersonalDataCategory { Name = categoryName };

                rcItem.PersonalDataCategories.Add(pdcItem);
            }

            if (verbose)
            {
                pdcItem.Properties.Add(
                    new GdprSpecification.Property
                        {
                            Name = property.Name,
                            PropertyType = property.PropertyType,
                            Class = registeredCategory
                        });
            }
        }
        else if (verbose)
        {
            // Properties without the attribute appear in the specification only in verbose mode.
            rcItem.UncategorisedProperties.Add(
                new GdprSpecification.Property
                    {
                        Name = property.Name,
                        PropertyType = property.PropertyType,
                        Class = registeredCategory
                    });
        }
    }
}
