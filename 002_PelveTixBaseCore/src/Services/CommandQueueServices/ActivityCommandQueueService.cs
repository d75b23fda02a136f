/*
 * Defines the parameters for saving an activity and a Save method that builds its ServiceStatus
 * from constants, reading neither its arguments nor the injected storage.
 */
using System;
using PelveTix.Base.Core.Data;
using PelveTix.Base.Core.Definitions;
using PelveTix.Shared.Core.Models;

namespace PelveTix.Base.Core.Services.CommandQueueServices
{
    public class ActivityCommandQueueService
    {
        private IStorage _storage;
        public ActivityCommandQueueService(IStorage storage)
        {
            _storage = storage;
        }

        public ServiceStatus Save(ActivityServiceSaveParams activity, string activityIdPrefix)
        {
            return new ServiceStatus("0", true);
        }

        /// <summary>
        /// CreatedUtc is a non-nullable DateTime, so an unset value is DateTime.MinValue, and
        /// IsNotification defaults to false.
        /// </summary>
        public class ActivityServiceSaveParams
        {
            public string ActivityId { get; set; }
            public string Name { get; set; }
            public string Message { get; set; }
            public string ActivityType { get; set; }
            public string EntityType { get; set; }
            public string EntityId { get; set; }
            public DateTime CreatedUtc { get; set; }
            public bool IsNotification { get; set; }
            public string UserId { get; set; }
        }
    }
}
