using System;

namespace Flex.PriroNex.Mobile
{
    /// <summary>
    /// A rule broken by the user's input: only its message is shown, and it is never logged.
    /// </summary>
    public class ValidationException : Exception
    {
        public ValidationException(string message)
            : base(message)
        {}
    }
}
