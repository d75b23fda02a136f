/*
 * Sets up AutoMapper's static Mapper with one-way maps from add and update models to the matching
 * get models for custom fields, custom field values, and email queue items and their files. Init
 * must run before any Mapper.Map call on these types. Dispose resets the static configuration so
 * that Init can run again.
 */
using AutoMapper;

namespace PelveTix.Base.Core.Helpers
{
    public static class AutoMapperConfiguration
    {
        public static void Init()
        {
            // Mapper.Initialize replaces any earlier static configuration, so every map has to be
            // declared in this one lambda.
            Mapper.Initialize(cfg =>
            {
                //do custom field mappings
                cfg.CreateMap<Shared.Core.Models.CustomField.AddCustomFieldModel, Shared.Core.Models.CustomField.GetCustomFieldModel>();
                cfg.CreateMap<Shared.Core.Models.CustomField.UpdateCustomFieldModel, Shared.Core.Models.CustomField.GetCustomFieldModel>();

                //do custom field value mappings
                cfg.CreateMap<Shared.Core.Models.CustomField.AddCustomFieldValueModel, Shared.Core.Models.CustomFieldValue.GetCustomFieldValueModel>();
                cfg.CreateMap<Shared.Core.Models.CustomField.UpdateCustomFieldValueModel, Shared.Core.Models.CustomFieldValue.GetCustomFieldValueModel>();

                //do email queue mappings
                cfg.CreateMap<Models.EmailQueue.AddEmailQueueModel, Models.EmailQueue.GetEmailQueueModel>();
                cfg.CreateMap<Models.EmailQueue.UpdateEmailQueueModel, Models.EmailQueue.GetEmailQueueModel>();
                
                cfg.CreateMap<Models.EmailQueue.AddEmailQueueFileModel, Models.EmailQueue.GetEmailQueueFileModel>();
                cfg.CreateMap<Models.EmailQueue.UpdateEmailQueueFileModel, Models.EmailQueue.GetEmailQueueFileModel>();



            });
        }

        public static void Dispose()
        {
            Mapper.Reset();
        }
    }
}
