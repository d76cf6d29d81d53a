/*
 * Declares lookups of club members (all, protocol-allowed, with open orders, by fidelity card
 * number), anonymous customer creation and open parties.
 */
using Flex.PriroNex.Mobile.PriroNexServices;

namespace Flex.PriroNex.Mobile
{
  public interface ICustomerService
  {
    ClubMember[] GetAllCustomers();
    ClubMember[] GetCustomersWithProtocolAllowed();
    ClubMember[] GetCustomersWithOpenOrders();

    ClubMember GetClubMemberByFidelityCardNumber(string fidelityCardNumber);

    ICustomer CreateAnnonymousCustomer();

    PartyCustomer[] GetOpenParties();
  }
}
