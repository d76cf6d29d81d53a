/*
 * Describes a menu tree node with a name, a settable parent link and child items.
 */
namespace Flex.PriroNex.Mobile
{
  public interface IFoodMenuItem
  {
    string Name { get; }

    IFoodMenuItem Parent { get; set; }

    IFoodMenuItem[] Subitems { get; }

    bool IsMenuItem { get; }
  }
}
