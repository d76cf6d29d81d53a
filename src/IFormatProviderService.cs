/*
 * Declares a single lookup for the default money format string.
 */
namespace Flex.PriroNex.Mobile
{
  public interface IFormatProviderService
  {
    string GetDefaultMoneyFormat();
  }
}
