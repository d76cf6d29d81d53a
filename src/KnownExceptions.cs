using System;
using System.Web.Services.Protocols;

namespace Flex.PriroNex.Mobile
{
    /// <summary>
    /// Errors that the server reports on purpose (SOAP faults): their message is meant for the
    /// user, and they are not logged.
    /// </summary>
    public static class KnownExceptions
    {
        private const string InnerMessageSeparator = "--->";

        public static bool IsKnownException(Exception ex)
        {
            return ex is SoapException;
        }

        /// <summary>
        /// The server's own message, without the text the framework puts before it.
        /// </summary>
        public static string GetKnownExceptionFriendlyMessage(Exception ex)
        {
            string message = ex.Message;
            int separator = message.LastIndexOf(InnerMessageSeparator);
            if (separator >= 0)
                message = message.Substring(separator + InnerMessageSeparator.Length);
            return message.Trim();
        }
    }
}
