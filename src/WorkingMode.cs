/*
 * Names the two working modes, online and offline.
 */
namespace Flex.PriroNex.Mobile
{
  public enum WorkingMode { OnLine, OffLine };
}
