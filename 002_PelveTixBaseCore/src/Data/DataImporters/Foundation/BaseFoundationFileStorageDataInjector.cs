/*
 * Seeds file-storage configuration for the Base module through the IStorage service resolved from
 * the given provider. Inject works in two phases, and each ends in SaveChanges: the upload
 * extensions, each tagged with a FileCategoryType, and then the named FileTransformation rows. Ids
 * come from two per-instance counters. GetFileValidUploadExtensionId and GetFileTranformationId
 * advance them on every call, so the order of those calls fixes each row's id.
 */
using System;
using System.Linq;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using PelveTix.Auth.Contract.ConfigEntities;
using PelveTix.Auth.Contract.Definitions;
using PelveTix.Base.Core.Data.Entities;
using PelveTix.Shared.Core.Data.Foundation;
using PelveTix.Shared.Core.Types;

namespace PelveTix.Base.Core.Data.DataImporters.Foundation;

/// <summary>
/// Seeds the upload whitelist and the file transformations for the Base module. The whitelist is
/// filled only when its table is empty; each transformation is added when none has its name.
/// </summary>
public class BaseFoundationFileStorageDataInjector : IFoundationDataInjector, IConfigSortable
{
    /// <summary>
    /// Counts the extension ids handed out. It starts at 0, so the first id gets suffix 001, and as
    /// an instance field it keeps its value between calls to Inject on the same instance.
    /// </summary>
    private int _idFileValidUploadExtensionIdCounter = 0;
    /// <summary>
    /// A separate counter for transformation ids, so this sequence also starts at 001, independent
    /// of the extension ids.
    /// </summary>
    private int _idFileTransformationIdCounter = 0;

    public string GetModuleName()
    {
        return "Base";
    }

    public string GetName()
    {
        // Returns the simple type name through reflection, here
        // BaseFoundationFileStorageDataInjector.
        return System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name;
    }

    public double GetSortOrder()
    {
        // The sort value read through IConfigSortable; the setting injector in this module returns
        // 4.0.
        return 2.0d;
    }

    /// <summary>
    /// Works through one IStorage instance for both phases, saving the extensions before the
    /// transformations are checked.
    /// </summary>
    public void Inject(IServiceProvider serviceProvider, IConfigEntities configEntities, ILogger logger, DateTime baselineDate)
    {
        var storage = serviceProvider.GetService<IStorage>();

        // The check covers the whole table: a single existing row of any extension skips this
        // entire block, so an entry added to this list later is not written to a table that
        // already has rows.
        if (!storage.FileValidUploadExtensions.Any())
        {
            #region FileValidUploadExtensions

            // Each row calls the id method once, so this first row gets suffix BFD001 and the rows
            // below count up in the order written. Inserting, removing or moving an entry shifts
            // the ids of every row after it. Extensions are stored in lower case with their
            // leading dot.
            storage.Add(new FileValidUploadExtension()
            { FileValidUploadExtensionId = GetFileValidUploadExtensionId(), FileExtension = ".png", FileCategoryType = FileCategoryType.ImageFiles, Name = "Portable Network Graphics" });
            storage.Add(new FileValidUploadExtension()
            { FileValidUploadExtensionId = GetFileValidUploadExtensionId(), FileExtension = ".jpeg", FileCategoryType = FileCategoryType.ImageFiles, Name = "Joint Photographic Experts Group" });
            storage.Add(new FileValidUploadExtension()
            { FileValidUploadExtensionId = GetFileValidUploadExtensionId(), FileExtension = ".jpg", FileCategoryType = FileCategoryType.ImageFiles, Name = "Joint Photographic Experts Group" });
            storage.Add(new FileValidUploadExtension()
            { FileValidUploadExtensionId = GetFileValidUploadExtensionId(), FileExtension = ".gif", FileCategoryType = FileCategoryType.ImageFiles, Name = "Graphics Interchange Format" });
            storage.Add(new FileValidUploadExtension()
            { FileValidUploadExtensionId = GetFileValidUploadExtensionId(), FileExtension = ".tif", FileCategoryType = FileCategoryType.ImageFiles, Name = "Tagged Image File" });
            storage.Add(new FileValidUploadExtension()
            { FileValidUploadExtensionId = GetFileValidUploadExtensionId(), FileExtension = ".tiff", FileCategoryType = FileCategoryType.ImageFiles, Name = "Tagged Image File" });
            // .raw gets RawImageFiles, a category apart from the ImageFiles entries above it.
            storage.Add(new FileValidUploadExtension()
            { FileValidUploadExtensionId = GetFileValidUploadExtensionId(), FileExtension = ".raw", FileCategoryType = FileCategoryType.RawImageFiles, Name = "Raw Image Formats" });

            storage.Add(new FileValidUploadExtension()
            { FileValidUploadExtensionId = GetFileValidUploadExtensionId(), FileExtension = ".pdf", FileCategoryType = FileCategoryType.PdfFiles, Name = "Portable Document Format" });

            storage.Add(new FileValidUploadExtension()
            { FileValidUploadExtensionId = GetFileValidUploadExtensionId(), FileExtension = ".txt", FileCategoryType = FileCategoryType.TextFiles, Name = "Text Document" });
            storage.Add(new FileValidUploadExtension()
            { FileValidUploadExtensionId = GetFileValidUploadExtensionId(), FileExtension = ".md", FileCategoryType = FileCategoryType.MarkdownFiles, Name = "Markdown Document" });

            // Archive group; .bin is filed under CompressedFiles as well.
            storage.Add(new FileValidUploadExtension()
            { FileValidUploadExtensionId = GetFileValidUploadExtensionId(), FileExtension = ".zip", FileCategoryType = FileCategoryType.CompressedFiles, Name = "Compressed Archive File Format" });
            storage.Add(new FileValidUploadExtension()
            { FileValidUploadExtensionId = GetFileValidUploadExtensionId(), FileExtension = ".bin", FileCategoryType = FileCategoryType.CompressedFiles, Name = "Binary File Extension" });
            storage.Add(new FileValidUploadExtension()
            { FileValidUploadExtensionId = GetFileValidUploadExtensionId(), FileExtension = ".rar", FileCategoryType = FileCategoryType.CompressedFiles, Name = "Rar Archive File Format" });
            storage.Add(new FileValidUploadExtension()
            { FileValidUploadExtensionId = GetFileValidUploadExtensionId(), FileExtension = ".tar", FileCategoryType = FileCategoryType.CompressedFiles, Name = "Tar Archive File Format" });
            storage.Add(new FileValidUploadExtension()
            { FileValidUploadExtensionId = GetFileValidUploadExtensionId(), FileExtension = ".gz", FileCategoryType = FileCategoryType.CompressedFiles, Name = "Gzip Archive File Format" });
            storage.Add(new FileValidUploadExtension()
            { FileValidUploadExtensionId = GetFileValidUploadExtensionId(), FileExtension = ".7z", FileCategoryType = FileCategoryType.CompressedFiles, Name = "7z Archive File Format" });
            storage.Add(new FileValidUploadExtension()
            { FileValidUploadExtensionId = GetFileValidUploadExtensionId(), FileExtension = ".bz2", FileCategoryType = FileCategoryType.CompressedFiles, Name = "Bzip2 Archive File Format" });
            // .tar.gz and .tar.bz2 are stored as whole two-part extensions, each its own row next
            // to .gz, .bz2, .tgz and .tbz2.
            storage.Add(new FileValidUploadExtension()
            { FileValidUploadExtensionId = GetFileValidUploadExtensionId(), FileExtension = ".tar.gz", FileCategoryType = FileCategoryType.CompressedFiles, Name = "Tar Gzip Archive File Format" });
            storage.Add(new FileValidUploadExtension()
            { FileValidUploadExtensionId = GetFileValidUploadExtensionId(), FileExtension = ".tar.bz2", FileCategoryType = FileCategoryType.CompressedFiles, Name = "Tar Bzip2 Archive File Format" });
            storage.Add(new FileValidUploadExtension()
            { FileValidUploadExtensionId = GetFileValidUploadExtensionId(), FileExtension = ".tgz", FileCategoryType = FileCategoryType.CompressedFiles, Name = "Tar Gzip Archive File Format" });
            storage.Add(new FileValidUploadExtension()
            { FileValidUploadExtensionId = GetFileValidUploadExtensionId(), FileExtension = ".tbz2", FileCategoryType = FileCategoryType.CompressedFiles, Name = "Tar Bzip2 Archive File Format" });

            // Word group, which also takes .rtf.
            storage.Add(new FileValidUploadExtension()
            { FileValidUploadExtensionId = GetFileValidUploadExtensionId(), FileExtension = ".doc", FileCategoryType = FileCategoryType.OfficeWordFiles, Name = "Microsoft Word 97-2003" });
            storage.Add(new FileValidUploadExtension()
            { FileValidUploadExtensionId = GetFileValidUploadExtensionId(), FileExtension = ".docx", FileCategoryType = FileCategoryType.OfficeWordFiles, Name = "Microsoft Word" });
            storage.Add(new FileValidUploadExtension()
            { FileValidUploadExtensionId = GetFileValidUploadExtensionId(), FileExtension = ".docm", FileCategoryType = FileCategoryType.OfficeWordFiles, Name = "Microsoft Word Macro" });
            storage.Add(new FileValidUploadExtension()
            { FileValidUploadExtensionId = GetFileValidUploadExtensionId(), FileExtension = ".docxml", FileCategoryType = FileCategoryType.OfficeWordFiles, Name = "Microsoft Word Xml" });
            storage.Add(new FileValidUploadExtension()
            { FileValidUploadExtensionId = GetFileValidUploadExtensionId(), FileExtension = ".dochtml", FileCategoryType = FileCategoryType.OfficeWordFiles, Name = "Microsoft Word Html" });
            storage.Add(new FileValidUploadExtension()
            { FileValidUploadExtensionId = GetFileValidUploadExtensionId(), FileExtension = ".rtf", FileCategoryType = FileCategoryType.OfficeWordFiles, Name = "Microsoft Word Rtf" });

            storage.Add(new FileValidUploadExtension()
            { FileValidUploadExtensionId = GetFileValidUploadExtensionId(), FileExtension = ".xls", FileCategoryType = FileCategoryType.OfficeExcelFiles, Name = "Microsoft Excel 97-2003" });
            storage.Add(new FileValidUploadExtension()
            { FileValidUploadExtensionId = GetFileValidUploadExtensionId(), FileExtension = ".xlsx", FileCategoryType = FileCategoryType.OfficeExcelFiles, Name = "Microsoft Excel" });
            storage.Add(new FileValidUploadExtension()
            { FileValidUploadExtensionId = GetFileValidUploadExtensionId(), FileExtension = ".xlsm", FileCategoryType = FileCategoryType.OfficeExcelFiles, Name = "Microsoft Excel Macro" });
            storage.Add(new FileValidUploadExtension()
            { FileValidUploadExtensionId = GetFileValidUploadExtensionId(), FileExtension = ".xlshtml", FileCategoryType = FileCategoryType.OfficeExcelFiles, Name = "Microsoft Excel Html" });
            storage.Add(new FileValidUploadExtension()
            { FileValidUploadExtensionId = GetFileValidUploadExtensionId(), FileExtension = ".xlsb", FileCategoryType = FileCategoryType.OfficeExcelFiles, Name = "Microsoft Excel Binary" });

            storage.Add(new FileValidUploadExtension()
            { FileValidUploadExtensionId = GetFileValidUploadExtensionId(), FileExtension = ".ppt", FileCategoryType = FileCategoryType.OfficePowerpointFiles, Name = "Microsoft Power Point 97-2003 Presentation" });
            storage.Add(new FileValidUploadExtension()
            { FileValidUploadExtensionId = GetFileValidUploadExtensionId(), FileExtension = ".pptx", FileCategoryType = FileCategoryType.OfficePowerpointFiles, Name = "Microsoft PowerPoint Presentation" });
            storage.Add(new FileValidUploadExtension()
            { FileValidUploadExtensionId = GetFileValidUploadExtensionId(), FileExtension = ".pptm", FileCategoryType = FileCategoryType.OfficePowerpointFiles, Name = "Microsoft PowerPoint Macro Presentation" });
            storage.Add(new FileValidUploadExtension()
            { FileValidUploadExtensionId = GetFileValidUploadExtensionId(), FileExtension = ".pptxml", FileCategoryType = FileCategoryType.OfficePowerpointFiles, Name = "Microsoft PowerPoint Xml Presentation" });
            storage.Add(new FileValidUploadExtension()
            { FileValidUploadExtensionId = GetFileValidUploadExtensionId(), FileExtension = ".ppthtml", FileCategoryType = FileCategoryType.OfficePowerpointFiles, Name = "Microsoft PowerPoint Html Presentation" });

            // Each Adobe format gets its own category rather than a shared one.
            storage.Add(new FileValidUploadExtension()
            { FileValidUploadExtensionId = GetFileValidUploadExtensionId(), FileExtension = ".psd", FileCategoryType = FileCategoryType.AdobePhotoshopFiles, Name = "Adobe Photoshop Document" });
            storage.Add(new FileValidUploadExtension()
            { FileValidUploadExtensionId = GetFileValidUploadExtensionId(), FileExtension = ".ai", FileCategoryType = FileCategoryType.AdobeIllustratorFiles, Name = "Adobe Illustrator Document" });
            storage.Add(new FileValidUploadExtension()
            { FileValidUploadExtensionId = GetFileValidUploadExtensionId(), FileExtension = ".indd", FileCategoryType = FileCategoryType.AdobeInDesignFiles, Name = "Adobe Indesign Document" }); 
            storage.Add(new FileValidUploadExtension()
            { FileValidUploadExtensionId = GetFileValidUploadExtensionId(), FileExtension = ".eps", FileCategoryType = FileCategoryType.AdobeEncapsulatedPostscriptFiles, Name = "Adobe Encapsulated Postscript" });

            // The three OpenDocument formats each get a separate category.
            storage.Add(new FileValidUploadExtension()
            { FileValidUploadExtensionId = GetFileValidUploadExtensionId(), FileExtension = ".odt", FileCategoryType = FileCategoryType.OpenDocumentFiles, Name = "Open Document" });
            storage.Add(new FileValidUploadExtension()
            { FileValidUploadExtensionId = GetFileValidUploadExtensionId(), FileExtension = ".ods", FileCategoryType = FileCategoryType.OpenDocumentSpreadSheetFiles, Name = "Open Document Spread Sheet" });
            storage.Add(new FileValidUploadExtension()
            { FileValidUploadExtensionId = GetFileValidUploadExtensionId(), FileExtension = ".odp", FileCategoryType = FileCategoryType.OpenDocumentPresentationFiles, Name = "Open Document Presentation" });

            storage.Add(new FileValidUploadExtension()
            { FileValidUploadExtensionId = GetFileValidUploadExtensionId(), FileExtension = ".html", FileCategoryType = FileCategoryType.HtmlFiles, Name = "Html Document" });
            storage.Add(new FileValidUploadExtension()
            { FileValidUploadExtensionId = GetFileValidUploadExtensionId(), FileExtension = ".htm", FileCategoryType = FileCategoryType.HtmlFiles, Name = "Html Document" });
            storage.Add(new FileValidUploadExtension()
            { FileValidUploadExtensionId = GetFileValidUploadExtensionId(), FileExtension = ".xml", FileCategoryType = FileCategoryType.XmlFiles, Name = "Xml Document" });

            // The 48th and last row, so a fresh table ends at suffix BFD048.
            storage.Add(new FileValidUploadExtension()
            { FileValidUploadExtensionId = GetFileValidUploadExtensionId(), FileExtension = ".json", FileCategoryType = FileCategoryType.JsonFiles, Name = "Json Format" });

            // Saves the extensions before the transformation phase starts, so they stay written
            // even if that phase throws.
            storage.SaveChanges();
            #endregion
        }

        #region FileTransformations

        // Each transformation the code names (the profile image, and those that
        // BaseCustomFieldFileTransformationService maps the Base entities to) is checked by its
        // name, deleted rows included, so one missing from a filled table is still added. The ids
        // are taken in this order whether or not a row is added, so they stay stable.
        foreach (var (name, fileCategoryType, extraRelativePath) in new[]
                 {
                     ("UserProfileImage", FileCategoryType.ImageFiles, "userprofileimages"),
                     ("BaseGeneral", FileCategoryType.Undefined, "basegeneral"),
                     ("BaseTestValueFiles", FileCategoryType.Undefined, "basetestvaluefiles"),
                     ("BaseTestCategoryFiles", FileCategoryType.Undefined, "basetestcategoryfiles"),
                     ("BaseCustomFieldFiles", FileCategoryType.Undefined, "basecustomfieldfiles")
                 })
        {
            // Example: if only BaseGeneral is missing, it is still added with suffix BFD002, the
            // same id it gets on an empty table.
            var fileTransformationId = GetFileTranformationId();
            // Only the name is compared: a row with this name counts as present whatever its
            // category, path or sizes, and it is neither compared nor updated.
            if (storage.FileTransformations.Any(x => x.Name == name))
            {
                continue;
            }

            // The image executor makes these sizes of an image; the save-file executor stores
            // every other file as it is.
            storage.Add(new FileTransformation()
            {
                FileTransformationId = fileTransformationId,
                Name = name,
                FileCategoryType = fileCategoryType,
                ExtraRelativePath = extraRelativePath,
                ImageSizes = "50x50,100x100,200x100,300x300",
                ImageResizeModeType = ImageResizeModeType.Crop,
                CreatedUtc = GetUtcDate(),
                ModifiedUtc = GetUtcDate()
            });
        }

        // Runs even when every name was found and nothing was added.
        storage.SaveChanges();
        #endregion
    }

    /// <summary>
    /// Example: the third call raises the counter to 3, and "D3" formats it as "003", so
    /// ConfigIdHelper.GetId receives "BFD003". "D3" pads to at least three digits, so 1000 would
    /// stay "1000".
    /// </summary>
    private string GetFileValidUploadExtensionId()
    {
        _idFileValidUploadExtensionIdCounter += 1;
        var idCounter = _idFileValidUploadExtensionIdCounter.ToString("D3");
        return ConfigIdHelper.GetId("PelveTix", "Base", nameof(FileValidUploadExtension), "BFD" + idCounter);
    }

    /// <summary>
    /// Uses the same scheme as the extension ids, with its own counter, and passes a string literal
    /// as the entity part instead of nameof(FileTransformation). Renaming the class therefore
    /// leaves these ids unchanged.
    /// </summary>
    private string GetFileTranformationId()
    {
        _idFileTransformationIdCounter += 1;
        var idCounter = _idFileTransformationIdCounter.ToString("D3");
        return ConfigIdHelper.GetId("PelveTix", "Base", "FileTranformation", "BFD" + idCounter);
    }

    /// <summary>
    /// Reads the clock on each call, so a row's CreatedUtc and ModifiedUtc, taken by two calls, can
    /// differ by a few ticks.
    /// </summary>
    private DateTime GetUtcDate()
    {
        return DateTime.UtcNow;
    }
}
