namespace PelveTix.Shared.Core.Types
{
    /// <summary>
    /// File categories, looked up from the file extension (FileValidUploadExtension). The image
    /// category goes by several names in its callers; they share one value, so a category set as
    /// ImageFiles is read back as Image.
    /// </summary>
    public enum FileCategoryType
    {
        Undefined = 0,
        Image = 1,
        ImageFiles = Image,
        ImageFile = Image,
        StandardImage = Image,
        ImageVector = 2,
        RawImageFiles = 3,
        PdfFiles = 4,
        TextFiles = 5,
        MarkdownFiles = 6,
        CompressedFiles = 7,
        OfficeWordFiles = 8,
        OfficeExcelFiles = 9,
        OfficePowerpointFiles = 10,
        AdobePhotoshopFiles = 11,
        AdobeIllustratorFiles = 12,
        AdobeInDesignFiles = 13,
        AdobeEncapsulatedPostscriptFiles = 14,
        OpenDocumentFiles = 15,
        OpenDocumentSpreadSheetFiles = 16,
        OpenDocumentPresentationFiles = 17,
        HtmlFiles = 18,
        XmlFiles = 19,
        JsonFiles = 20,
    }
}
