/*
 * Contract for configuration served to the client: the main menu, which can be refreshed and saved
 * locally, the saloons, the installer address and the card number length. It also carries the
 * flags and lists that govern protocol sales, parties, supervisor passwords and anonymous
 * customers.
 */
namespace Flex.PriroNex.Mobile
{
    public interface IConfigurationsService
    {
        FoodMainMenu GetMainMenu();

        void RefreshMainMenu();

        Saloon[] GetSaloons();

        string PriroNexMobileAppInstallationURL { get; }

        int CardNumberLength { get; }

        bool AllowSellingOnProtocol { get; }

        bool AllowParty { get; }

        void SaveMenuLocal();

        bool RequestSupervisorPasswordOnOrderRetur { get; }

        bool RequestSupervisorPasswordOnDiscount { get; }

        PaymentType[] GetAnnonymousCustomerAcceptedPaymentTypes();

        TransactionClosingMethod[] GetAnnonymousCustomerAcceptedClosingMethods();

        bool AllowDiscountForAnnonymousCustomer { get; }
    }
}
