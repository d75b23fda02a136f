/*
 * Checks an email queue model and adds one error key per problem found, without stopping at the
 * first. Tenant id, sender, recipient, subject and message are required, and sender and recipient
 * must also pass EmailValidator. Copy and blind copy lists are optional, but when present every
 * address in them must be valid.
 */
using PelveTix.Base.Core.Definitions;
 using PelveTix.Base.Core.Helpers;
 using PelveTix.Shared.Core.Helpers.Validation.Rules;
 using PelveTix.Shared.Core.Models.EmailQueue;
 
 namespace PelveTix.Base.Core.Services.EmailQueue.ValidatioRules;
 
 public class EmailQueueRequiredFields : IValidationRule
 {
     private readonly IEmailQueueValidationModel _data;
 
     public EmailQueueRequiredFields(IEmailQueueValidationModel data)
     {
         _data = data;
     }
 
     public void Run(ICollection<string> foundErrors)
     {
         if (string.IsNullOrEmpty(_data.TenantId))
         {
             foundErrors.Add(ErrorKeys.EmailTenantIdNotValid);
         }
         // The required check and the address check both look at From, so a single empty value can
         // add two keys, depending on what EmailValidator returns for it.
         if (string.IsNullOrEmpty(_data.From))
         {
             foundErrors.Add(ErrorKeys.EmailQueueFromRequired);
         }
         if (!EmailValidator.IsValidEmail(_data.From))
         {
             foundErrors.Add(ErrorKeys.EmailQueueFromAddressNotValid);
         }
         if (string.IsNullOrEmpty(_data.To))
         {
             foundErrors.Add(ErrorKeys.EmailQueueToRequired);
         }
         if (!EmailValidator.IsValidEmail(_data.To))
         {
             foundErrors.Add(ErrorKeys.EmailQueueToAddressNotValid);
         }
         if (string.IsNullOrEmpty(_data.Subject))
         {
             foundErrors.Add(ErrorKeys.EmailQueueSubjectRequired);
         }
         if (string.IsNullOrEmpty(_data.Message))
         {
             foundErrors.Add(ErrorKeys.EmailQueueMessageRequired);
         }
         // Copy addresses are optional: only a non-empty value is checked, and each
         // semicolon-separated address goes to its own address check.
         if (!string.IsNullOrEmpty(_data.CopiesToEmailAddresses) && !AreValidEmails(_data.CopiesToEmailAddresses))
         {
             foundErrors.Add(ErrorKeys.EmailQueueCopiesAddressNotValid);
         }
         if (!string.IsNullOrEmpty(_data.BlindCopiesToEmailAddresses) && !AreValidEmails(_data.BlindCopiesToEmailAddresses))
         {
             foundErrors.Add(ErrorKeys.EmailQueueBlindCopiesAddressNotValid);
         }
     }

     private static bool AreValidEmails(string addresses)
     {
         var parts = addresses.Split(';', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
         // A value made only of separators, such as "; ;", leaves no parts and is reported as
         // invalid.
         if (parts.Length == 0)
         {
             return false;
         }
         foreach (var part in parts)
         {
             if (!EmailValidator.IsValidEmail(part))
             {
                 return false;
             }
         }
         return true;
     }
 }
