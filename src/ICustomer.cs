/*
 * A customer as billing sees it: card, name, discount and fidelity flags, allowed payments and
 * closing methods, and an optional transaction ID.
 */
namespace Flex.PriroNex.Mobile
{
    public interface ICustomer
    {
        string CardNumber { get; }

        string Name { get; }

        bool CanHaveDiscount { get; }

        bool HasFidelityCard { get; }

        PaymentType[] GetAllowedPaymentTypes();
        
        TransactionClosingMethod[] TransactionClosingMethods { get; }

        int? GetTransactionID();
    }
}
