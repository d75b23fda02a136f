namespace PelveTix.Custom.Core.Definitions;

/// <summary>
/// Represents the type of entity for base ID generation
/// </summary>
public enum BaseIdEntityType
{
    // File related entities (50-59)
    /// <summary>
    /// File item entity type
    /// </summary>
    FileItem = 50,
    
    /// <summary>
    /// File meta item entity type
    /// </summary>
    FileMetaItem = 51,
    
    /// <summary>
    /// File archive item entity type
    /// </summary>
    FileArchiveItem = 52,
    
    /// <summary>
    /// File transformation entity type
    /// </summary>
    FileTransformation = 53,
    
    // Startup related entities (60-69)
    /// <summary>
    /// Registered startup configure item entity type
    /// </summary>
    RegisteredStartupConfigureItem = 60,
    
    /// <summary>
    /// Custom startup executor entity type
    /// </summary>
    CustomStartupExecutor = 61,
    
    // Email related entities (70-79)
    /// <summary>
    /// Email queue entity type
    /// </summary>
    EmailQueue = 70,
    
    /// <summary>
    /// Email queue file entity type
    /// </summary>
    EmailQueueFile = 71,
    
    // Setting related entities (80-89)
    /// <summary>
    /// Setting entity data type
    /// </summary>
    SettingEntityDataType = 80,
    
    /// <summary>
    /// Setting entity definition
    /// </summary>
    SettingEntityDefinition = 81,
    
    /// <summary>
    /// Setting entity value
    /// </summary>
    SettingEntityValue = 82,
    
    // Custom field related entities (90-99)
    /// <summary>
    /// Custom field entity
    /// </summary>
    CustomFieldEntity = 90,
    
    /// <summary>
    /// Custom field
    /// </summary>
    CustomField = 91,
    
    /// <summary>
    /// Custom field value
    /// </summary>
    CustomFieldValue = 92
}
