using PelveTix.Shared.Core.Models.FileTransformation;
using PelveTix.Shared.Core.Types;

namespace PelveTix.Shared.Core.Models;

/// <summary>
/// What a file transformation executor gets: the uploaded file, its name parts, the category its
/// extension maps to and the transformation to apply.
/// </summary>
public class FileTransformationExecutorParams
{
    public string FileName { get; set; }
    public string FileNameWithOutExtension { get; set; }
    public string FileExtension { get; set; }
    public FileCategoryType FileCategoryTypeFromExtension { get; set; }
    public FileTransformationReturnModel FileTransformation { get; set; }
    public Stream OriginalFileStream { get; set; }
}

/// <summary>
/// The files an executor produced. It succeeded while no error was added; StopProcessing keeps
/// the executors after it from running.
/// </summary>
public class FileTransformationExecutorResult
{
    public List<FileTransformationStream> FileTransformationStreams { get; set; } = new List<FileTransformationStream>();
    public List<string> Errors { get; set; } = new List<string>();
    public bool StopProcessing { get; set; }
    public bool IsSuccess => !Errors.Any();
}

/// <summary>
/// One file to save under FileName; IsOriginal marks the untransformed upload.
/// </summary>
public class FileTransformationStream
{
    public string FileName { get; set; }
    public Stream Stream { get; set; }
    public bool IsOriginal { get; set; }
}
