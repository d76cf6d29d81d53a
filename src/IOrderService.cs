/*
 * Declares order operations on tables: sending orders, with or without a member card's protocol,
 * building local open orders, returning, moving and printing items, discounts and simulation.
 */
using Flex.PriroNex.Mobile.PriroNexServices;

namespace Flex.PriroNex.Mobile
{
  public interface IOrderService
  {
    /// <summary>
    /// Results are typed as failed products, so callers get back the products of the order that did
    /// not go through.
    /// </summary>
    FailedProduct[] SendOrder(ClubTable clubTable, OrderPerSeat[] ordersPerSeats);
    FailedProduct[] SendOrderOnProtocol(ClubTable clubTable, OrderPerSeat[] ordersPerSeats, string memberCardNumber);
    LocalOpenOrder CreateVirtualOpenOrder(ClubTable clubTable, OrderPerSeat[] ordersPerSeats, string memberCardNumber);

    /// <summary>
    /// Overloaded below by club member, so open orders can be fetched per table or per customer.
    /// </summary>
    LocalOpenOrder[] GetOpenOrders(TakenTable table);
    void Simulate(ClubTable clubTable, int numberOfSimulations, int alternates, FoodMenuItem[] menuItems);
    /// <summary>
    /// Returning items takes a supervisor's name and password along with the items.
    /// </summary>
    void Retur(LocalOpenOrderItem[] openOrderItems, string supervisor, string supervisorPassword);
    void MoveOrdersToAnotherTable(LocalOpenOrderItem[] openOrderItems, ClubTable destinationTable);
    void PrintOpenOrders(TakenTable table);

    decimal GetDiscount(LocalOpenOrderItem[] items, ICustomer customer);
    void PrintOpenOrder(LocalOpenOrder openOrder);
    LocalOpenOrder[] GetOpenOrders(ClubMember customer);
  }

}
