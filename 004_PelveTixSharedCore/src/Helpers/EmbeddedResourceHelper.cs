/*
 * Reads text out of embedded resources in an assembly. The two overloads that take a Type build
 * the resource name as the type's namespace, a dot and the file name, with the markdown one adding
 * ".md". They then pass the type's assembly to the string overload, which opens the stream, throws
 * FileNotFoundException if the resource is absent, and returns the whole content.
 */
using System.Reflection;

namespace PelveTix.Shared.Core.Helpers;

public class EmbeddedResourceHelper
{
    public static string GetStringContentFromEmbeddedMarkdownFile(Type resourceClass, string fileNameWithoutExtension)
    {
        string fileNamespace = resourceClass.Namespace;
        Assembly assembly = resourceClass.Assembly;

        // For example, a type in namespace A.B with "intro" gives the name "A.B.intro.md".
        string resourceFullName = fileNamespace + "." + fileNameWithoutExtension + ".md";
        return GetStringContentFromEmbeddedResourceFile(resourceFullName, assembly);
    }

    public static string GetStringContentFromEmbeddedResourceFile(Type resourceClass, string fileNameWithExtension)
    {
        string fileNamespace = resourceClass.Namespace;
        Assembly assembly = resourceClass.Assembly;

        string resourceFullName = fileNamespace + "." + fileNameWithExtension;
        return GetStringContentFromEmbeddedResourceFile(resourceFullName, assembly);
    }

    public static string GetStringContentFromEmbeddedResourceFile(string resourceFullName, Assembly? assembly = null)
    {
        // need to append the name of the assembly + . + the namespace the file is in
        if(assembly == null)
        {
            // With no assembly given, the lookup searches the assembly that contains this helper.
            assembly = Assembly.GetExecutingAssembly();
        }
        using Stream stream = assembly.GetManifestResourceStream(resourceFullName);

        if (stream == null)
        {
            throw new FileNotFoundException($"Resource not found: {resourceFullName}");
        }
        using StreamReader reader = new StreamReader(stream);
        string result = reader.ReadToEnd();

        return result;


    }
}
