using System.Text.Json;
using PelveTix.Auth.Client.Types;
using PelveTix.Base.Server.Code.CommandQueues.Services;
using PelveTix.Shared.Core.Models;

namespace PelveTix.Base.Server.Code.CommandQueues.CommandQueueProcesses;

/// <summary>
/// Saves the files a file data command message carries (FileDataServiceSaveParams as JSON, the
/// file contents in base64) to the tenant's file storage.
/// </summary>
public class CommandQueueFileDataProcess : ICommandQueueProcess
{
    private readonly FileDataCommandQueueService _fileDataCommandQueueService;

    public CommandQueueFileDataProcess(FileDataCommandQueueService fileDataCommandQueueService)
    {
        _fileDataCommandQueueService = fileDataCommandQueueService;
    }

    public int MessageType => (int)MobileCommandMessageType.FileData;

    public ServiceStatus Execute(CommandMessageModel commandMessage)
    {
        var fileDataSaveParams = JsonSerializer.Deserialize<FileDataCommandQueueService.FileDataServiceSaveParams>(commandMessage.Message, new JsonSerializerOptions(JsonSerializerDefaults.Web));
        return _fileDataCommandQueueService.Save(fileDataSaveParams!);
    }
}
