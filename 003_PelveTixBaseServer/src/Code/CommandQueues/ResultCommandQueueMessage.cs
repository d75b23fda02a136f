/*
 * Holds the outcome of processing one queued command message: the message, any exception raised
 * and whether it was handled. ToString needs CommandMessage set and caps the message text at 2000
 * characters.
 */
using System;

namespace PelveTix.Base.Server.Code.CommandQueues
{
    public class ResultCommandQueueMessage
    {
        public CommandMessageModel CommandMessage { get; set; }

        public Exception Exception { get; set; }

        public bool IsHandled { get; set; }

        public override string ToString()
        {
            return $"MessageId:{this.CommandMessage.CommandMessageId}, Message: {GetTruncatedMessage(2000, this.CommandMessage.Message)}, MessageType: {this.CommandMessage.MessageType}, BuildNumber: {this.CommandMessage.BuildNumber}";
        }

        /// <summary>
        /// Example: maxLength 5 and "abcdefgh" give "ab..."; null, empty or short text comes back
        /// unchanged.
        /// </summary>
        public static string GetTruncatedMessage(int maxLength, string message)
        {
            if (maxLength < 3)
            {
                throw new ArgumentException("Maxlength to small!");
            }

            if (!string.IsNullOrEmpty(message) && message.Length > maxLength)
            {
                return message.Substring(0, maxLength - 3) + "...";
            }

            return message;
        }
    }
}
