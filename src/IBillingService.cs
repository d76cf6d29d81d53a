/*
 * Contract for billing: sending bills, computing a discount for order items and a customer,
 * discount settings, bill copies and protocol sales.
 */
namespace Flex.PriroNex.Mobile
{
    public interface IBillingService
    {
        void SendBills(BillNote[] bills);

        decimal GetDiscount(LocalOpenOrderItem[] items, ICustomer customer);

        bool AllowCustomDiscountPercent { get; }

        decimal? DefaultCustomDiscountPercent { get; }

        void PrintABillNoteCopy(int transactionID);

        void PutOnProtocol(BillNote billNote);
    }
}
