/*
 * Exception for validation failures that can carry a list of error keys. ErrorKeys is set only by
 * the message-and-keys constructor and is null otherwise unless assigned.
 */
using System;
using System.Collections.Generic;

namespace PelveTix.Shared.Core.Helpers.Validation;

public class CustomValidationException : Exception
{
  public CustomValidationException()
  {
  }

  public CustomValidationException(string message)
    : base(message)
  { }

  public CustomValidationException(string message, Exception inner)
    : base(message, inner)
  { }

  public CustomValidationException(string message, List<string> errorKeys) : base(message)
  {
    ErrorKeys = errorKeys;
  }

  public List<string> ErrorKeys { get; set; }
}
