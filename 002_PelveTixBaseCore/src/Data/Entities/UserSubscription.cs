/*
 * Records that a user subscribes to an entity within a tenant, and sets the base class's created
 * and modified times from the clock on construction.
 */
using PelveTix.Shared.Core.Data;
using System;
using System.ComponentModel.DataAnnotations;

namespace PelveTix.Base.Core.Data.Entities
{
    public class UserSubscription : BaseEntity
    {
        public UserSubscription(string tenantId) : base(tenantId)
        {
            CreatedUtc = DateTime.UtcNow;
            ModifiedUtc = DateTime.UtcNow;
        }
        [Key]
        public string UserSubscriptionId { get; set; }
        public string EntityId { get; set; }
        public string UserId { get; set; }
    }
}
