namespace Flex.PriroNex.Mobile
{
    /// <summary>
    /// The program's version, sent to the server with every call.
    /// </summary>
    public static class Version
    {
        public static string Number
        {
            get { return typeof(Version).Assembly.GetName().Version.ToString(); }
        }
    }
}
