/*
 * Declares logging of unhandled and handled exceptions, and sending of unreported ones.
 */
using System;


namespace Flex.PriroNex.Mobile
{
  public interface IExceptionsLogger
  {
    void LogUnhandledException(Exception ex);
    void LogHandledExceptions(Exception ex);
    void SendUnreportedExceptions();
  }
}
