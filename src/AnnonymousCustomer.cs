/*
 * Describes a customer without a fidelity card: the card number is empty, the name is fixed, there
 * is no card and no transaction ID. Whether a discount is allowed, and which closing methods and
 * payment types are accepted, is read from the configurations service at each access rather than
 * kept in the object.
 */
namespace Flex.PriroNex.Mobile
{
    public class AnnonymousCustomer : ICustomer
    {

        #region ICustomer Members

        public string CardNumber
        {
            get { return string.Empty; }
        }

        public string Name
        {
            get { return "Client fara card de fidelitate"; }
        }

        public bool HasFidelityCard
        {
            get { return false; }
        }

        public bool CanHaveDiscount
        {
            get { return ServicesFactory.GetService<IConfigurationsService>().AllowDiscountForAnnonymousCustomer; }
        }

        public TransactionClosingMethod[] TransactionClosingMethods
        {
            get { return ServicesFactory.GetService<IConfigurationsService>().GetAnnonymousCustomerAcceptedClosingMethods(); }
        }

        public Flex.PriroNex.Mobile.PaymentType[] GetAllowedPaymentTypes()
        {
            return ServicesFactory.GetService<IConfigurationsService>().GetAnnonymousCustomerAcceptedPaymentTypes();
        }

        public int? GetTransactionID()
        {
            // Null here means no transaction ID belongs to this customer.
            return null;
        }

        #endregion

    }
}
