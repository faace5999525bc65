/*
 * Event data for a failed conversion: the member, the rejected value and the exception, all
 * read-only, plus CorrectValue, which any holder can overwrite.
 */
using System;
using System.Reflection;

public class ConvertFailedEventArgs : EventArgs
{
  public ConvertFailedEventArgs(MemberInfo info, object value, object defaultValue, Exception ex)
  {
    MemberInfo = info;
    FailedValue = value;
    CorrectValue = defaultValue;
    Exception = ex;
  }

  public MemberInfo MemberInfo { get; private set; }

  public object FailedValue { get; private set; }

  public object CorrectValue { get; set; }

  public Exception Exception { get; private set; }
}
