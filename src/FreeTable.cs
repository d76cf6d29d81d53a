/*
 * A ClubTable subtype with no members of its own; the constructor passes id, name and ownership
 * flag straight to the base.
 */
namespace Flex.PriroNex.Mobile
{
    public class FreeTable : ClubTable
    {
        public FreeTable(int id, string name, bool isOwnedByCurrentWaiter)
            : base(id, name, isOwnedByCurrentWaiter)
        {
        }
    }
}
