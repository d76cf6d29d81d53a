/*
 * A ClubTable subtype with no members of its own; the constructor arguments go straight to the
 * base.
 */
namespace Flex.PriroNex.Mobile
{
    public class TakenTable : ClubTable
    {
        public TakenTable(int id, string name, bool isOwnedByCurrentWaiter)
            : base(id, name, isOwnedByCurrentWaiter)
        {
        }
    }
}
