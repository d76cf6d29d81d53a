/*
 * A client proxy for the back-office SOAP web service. Each public method packs its arguments into
 * an object array, passes it to the inherited Invoke under the operation's name, and casts
 * results[0] to the return type; void operations ignore the result. The SoapDocumentMethod
 * attribute on each method supplies the SOAPAction, which is the service namespace plus a slash
 * and the operation name, and wraps the parameters in elements of that namespace. Every method
 * also sends the CallingApplicationCredentialsValue field as a SOAP header. SOAP faults surface as
 * SoapException from Invoke.
 */
using System;
using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace Flex.PriroNex.Mobile.PriroNexServices {

    /// <summary>
    /// SOAP 1.1 proxy of the back-office web service (document/literal, wrapped). Every call
    /// carries the CallingApplicationCredentials header.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [WebServiceBindingAttribute(Name="ServiceSoap", Namespace=Service.Namespace)]
    [XmlIncludeAttribute(typeof(OpenOrderPrintStyle))]
    public class Service : SoapHttpClientProtocol {

        /// <summary>
        /// The binding, every SOAPAction and the request and response wrappers share this constant.
        /// It must match the namespace in the bean XmlType attributes.
        /// </summary>
        public const string Namespace = "http://www.raltavia.example/services";

        /// <summary>
        /// Read on every call through the SoapHeader attributes below, so assigning or editing it
        /// changes the credentials of all later calls.
        /// </summary>
        public CallingApplicationCredentials CallingApplicationCredentialsValue;

        /// <summary>
        /// The constructor sets neither the Url nor the credentials header, so the caller assigns
        /// both before the first call.
        /// </summary>
        public Service() {
        }

        /// <summary>
        /// Both password strings go to the service as given; this method does not compare them.
        /// </summary>
        [SoapHeaderAttribute("CallingApplicationCredentialsValue")]
        [SoapDocumentMethodAttribute(Service.Namespace + "/ChangePassword", RequestNamespace=Service.Namespace, ResponseNamespace=Service.Namespace, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public void ChangePassword(string newPassword, string confirmNewPassword) {
            this.Invoke("ChangePassword", new object[] {newPassword, confirmNewPassword});
        }

        [SoapHeaderAttribute("CallingApplicationCredentialsValue")]
        [SoapDocumentMethodAttribute(Service.Namespace + "/CreateVirtualOpenOrder", RequestNamespace=Service.Namespace, ResponseNamespace=Service.Namespace, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public OpenOrderBean CreateVirtualOpenOrder(OrderBean order) {
            // Sends a whole OrderBean, as SendOrder does, but gets an OpenOrderBean back instead
            // of undeliverable products.
            object[] results = this.Invoke("CreateVirtualOpenOrder", new object[] {order});
            // results[0] holds the deserialized return element, and the cast matches the type
            // declared on this method.
            return ((OpenOrderBean)(results[0]));
        }

        /// <summary>
        /// This takes no parameters; the boolean result is unboxed from results[0].
        /// </summary>
        [SoapHeaderAttribute("CallingApplicationCredentialsValue")]
        [SoapDocumentMethodAttribute(Service.Namespace + "/ExistOpenShiftNow", RequestNamespace=Service.Namespace, ResponseNamespace=Service.Namespace, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public bool ExistOpenShiftNow() {
            object[] results = this.Invoke("ExistOpenShiftNow", new object[] {});
            return ((bool)(results[0]));
        }

        /// <summary>
        /// Returns the full customer list in one call, with no filter argument sent.
        /// </summary>
        [SoapHeaderAttribute("CallingApplicationCredentialsValue")]
        [SoapDocumentMethodAttribute(Service.Namespace + "/GetAllCustomers", RequestNamespace=Service.Namespace, ResponseNamespace=Service.Namespace, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public ClubMemberBean[] GetAllCustomers() {
            object[] results = this.Invoke("GetAllCustomers", new object[] {});
            return ((ClubMemberBean[])(results[0]));
        }

        /// <summary>
        /// The shift count is sent as an int; each returned WaiterSalesBean names its shift by
        /// ShiftDay and ShiftNumber.
        /// </summary>
        [SoapHeaderAttribute("CallingApplicationCredentialsValue")]
        [SoapDocumentMethodAttribute(Service.Namespace + "/GetCurrentWaiterSalles", RequestNamespace=Service.Namespace, ResponseNamespace=Service.Namespace, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public WaiterSalesBean[] GetCurrentWaiterSalles(int numberOfShifts) {
            object[] results = this.Invoke("GetCurrentWaiterSalles", new object[] {numberOfShifts});
            return ((WaiterSalesBean[])(results[0]));
        }

        /// <summary>
        /// Returns a single ClubMemberBean for the card number, not an array.
        /// </summary>
        [SoapHeaderAttribute("CallingApplicationCredentialsValue")]
        [SoapDocumentMethodAttribute(Service.Namespace + "/GetCustomerByFidelityCardNumber", RequestNamespace=Service.Namespace, ResponseNamespace=Service.Namespace, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public ClubMemberBean GetCustomerByFidelityCardNumber(string fidelityCardNumber) {
            object[] results = this.Invoke("GetCustomerByFidelityCardNumber", new object[] {fidelityCardNumber});
            return ((ClubMemberBean)(results[0]));
        }

        /// <summary>
        /// This has the same ClubMemberBean array shape as GetAllCustomers; only the operation name
        /// differs, so any filtering is up to the service.
        /// </summary>
        [SoapHeaderAttribute("CallingApplicationCredentialsValue")]
        [SoapDocumentMethodAttribute(Service.Namespace + "/GetCustomersWithOpenOrders", RequestNamespace=Service.Namespace, ResponseNamespace=Service.Namespace, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public ClubMemberBean[] GetCustomersWithOpenOrders() {
            object[] results = this.Invoke("GetCustomersWithOpenOrders", new object[] {});
            return ((ClubMemberBean[])(results[0]));
        }

        /// <summary>
        /// Another ClubMemberBean array, selected by operation name alone with no arguments.
        /// </summary>
        [SoapHeaderAttribute("CallingApplicationCredentialsValue")]
        [SoapDocumentMethodAttribute(Service.Namespace + "/GetCustomersWithProtocolAllowed", RequestNamespace=Service.Namespace, ResponseNamespace=Service.Namespace, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public ClubMemberBean[] GetCustomersWithProtocolAllowed() {
            object[] results = this.Invoke("GetCustomersWithProtocolAllowed", new object[] {});
            return ((ClubMemberBean[])(results[0]));
        }

        /// <summary>
        /// The menu comes back as one DefaultMenuMessage.
        /// </summary>
        [SoapHeaderAttribute("CallingApplicationCredentialsValue")]
        [SoapDocumentMethodAttribute(Service.Namespace + "/GetDefaultMenu", RequestNamespace=Service.Namespace, ResponseNamespace=Service.Namespace, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public DefaultMenuMessage GetDefaultMenu() {
            object[] results = this.Invoke("GetDefaultMenu", new object[] {});
            return ((DefaultMenuMessage)(results[0]));
        }

        /// <summary>
        /// Sends a member card number and the open order item IDs; the discount is unboxed as a
        /// decimal from results[0].
        /// </summary>
        [SoapHeaderAttribute("CallingApplicationCredentialsValue")]
        [SoapDocumentMethodAttribute(Service.Namespace + "/GetDiscount", RequestNamespace=Service.Namespace, ResponseNamespace=Service.Namespace, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public decimal GetDiscount(string memberCardNumber, int[] openOrderItemIDs) {
            object[] results = this.Invoke("GetDiscount", new object[] {memberCardNumber, openOrderItemIDs});
            return ((decimal)(results[0]));
        }

        /// <summary>
        /// Open orders are looked up here by member card number and in GetOpenOrdersForTable by
        /// table ID; both return OpenOrderBean arrays.
        /// </summary>
        [SoapHeaderAttribute("CallingApplicationCredentialsValue")]
        [SoapDocumentMethodAttribute(Service.Namespace + "/GetOpenOrdersForCustomer", RequestNamespace=Service.Namespace, ResponseNamespace=Service.Namespace, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public OpenOrderBean[] GetOpenOrdersForCustomer(string memberCardNumber) {
            object[] results = this.Invoke("GetOpenOrdersForCustomer", new object[] {memberCardNumber});
            return ((OpenOrderBean[])(results[0]));
        }

        [SoapHeaderAttribute("CallingApplicationCredentialsValue")]
        [SoapDocumentMethodAttribute(Service.Namespace + "/GetOpenOrdersForTable", RequestNamespace=Service.Namespace, ResponseNamespace=Service.Namespace, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public OpenOrderBean[] GetOpenOrdersForTable(int tableID) {
            object[] results = this.Invoke("GetOpenOrdersForTable", new object[] {tableID});
            return ((OpenOrderBean[])(results[0]));
        }

        /// <summary>
        /// Returns all open parties as PartyBean, with no filter argument.
        /// </summary>
        [SoapHeaderAttribute("CallingApplicationCredentialsValue")]
        [SoapDocumentMethodAttribute(Service.Namespace + "/GetOpenParties", RequestNamespace=Service.Namespace, ResponseNamespace=Service.Namespace, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public PartyBean[] GetOpenParties() {
            object[] results = this.Invoke("GetOpenParties", new object[] {});
            return ((PartyBean[])(results[0]));
        }

        /// <summary>
        /// The result is a plain string cast from results[0].
        /// </summary>
        [SoapHeaderAttribute("CallingApplicationCredentialsValue")]
        [SoapDocumentMethodAttribute(Service.Namespace + "/GetPriroNexMobileAppInstallationURL", RequestNamespace=Service.Namespace, ResponseNamespace=Service.Namespace, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public string GetPriroNexMobileAppInstallationURL() {
            object[] results = this.Invoke("GetPriroNexMobileAppInstallationURL", new object[] {});
            return ((string)(results[0]));
        }

        /// <summary>
        /// One call returns every saloon with its free and taken tables nested inside.
        /// </summary>
        [SoapHeaderAttribute("CallingApplicationCredentialsValue")]
        [SoapDocumentMethodAttribute(Service.Namespace + "/GetSaloons", RequestNamespace=Service.Namespace, ResponseNamespace=Service.Namespace, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public SaloonBean[] GetSaloons() {
            object[] results = this.Invoke("GetSaloons", new object[] {});
            return ((SaloonBean[])(results[0]));
        }

        /// <summary>
        /// Returns names only, as a string array.
        /// </summary>
        [SoapHeaderAttribute("CallingApplicationCredentialsValue")]
        [SoapDocumentMethodAttribute(Service.Namespace + "/GetSupervisors", RequestNamespace=Service.Namespace, ResponseNamespace=Service.Namespace, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public string[] GetSupervisors() {
            object[] results = this.Invoke("GetSupervisors", new object[] {});
            return ((string[])(results[0]));
        }

        /// <summary>
        /// Bill notes of the current shift, grouped per table in TableBillNotesBean.
        /// </summary>
        [SoapHeaderAttribute("CallingApplicationCredentialsValue")]
        [SoapDocumentMethodAttribute(Service.Namespace + "/GetWaiterBillNotesOnCurrentShift", RequestNamespace=Service.Namespace, ResponseNamespace=Service.Namespace, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public TableBillNotesBean[] GetWaiterBillNotesOnCurrentShift() {
            object[] results = this.Invoke("GetWaiterBillNotesOnCurrentShift", new object[] {});
            return ((TableBillNotesBean[])(results[0]));
        }

        /// <summary>
        /// This takes no body parameters: the caller's identity travels only in the credentials
        /// header.
        /// </summary>
        [SoapHeaderAttribute("CallingApplicationCredentialsValue")]
        [SoapDocumentMethodAttribute(Service.Namespace + "/Login", RequestNamespace=Service.Namespace, ResponseNamespace=Service.Namespace, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public LoginMessage Login() {
            object[] results = this.Invoke("Login", new object[] {});
            return ((LoginMessage)(results[0]));
        }

        /// <summary>
        /// Sends the IDs of the items to move plus the destination table ID. Nothing is returned,
        /// so a failure shows only as an exception.
        /// </summary>
        [SoapHeaderAttribute("CallingApplicationCredentialsValue")]
        [SoapDocumentMethodAttribute(Service.Namespace + "/MoveOrdersToAnotherTable", RequestNamespace=Service.Namespace, ResponseNamespace=Service.Namespace, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public void MoveOrdersToAnotherTable(int[] openOrderItemIDs, int destinationTableID) {
            this.Invoke("MoveOrdersToAnotherTable", new object[] {openOrderItemIDs, destinationTableID});
        }

        /// <summary>
        /// Sends several receipts in one request, while PutOnProtocol sends a single one.
        /// </summary>
        [SoapHeaderAttribute("CallingApplicationCredentialsValue")]
        [SoapDocumentMethodAttribute(Service.Namespace + "/PostReceipts", RequestNamespace=Service.Namespace, ResponseNamespace=Service.Namespace, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public void PostReceipts(ReceiptBean[] receipts) {
            this.Invoke("PostReceipts", new object[] {receipts});
        }

        /// <summary>
        /// Sends only the int transaction ID and returns nothing.
        /// </summary>
        [SoapHeaderAttribute("CallingApplicationCredentialsValue")]
        [SoapDocumentMethodAttribute(Service.Namespace + "/PrintABillNoteCopy", RequestNamespace=Service.Namespace, ResponseNamespace=Service.Namespace, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public void PrintABillNoteCopy(int transactionID) {
            this.Invoke("PrintABillNoteCopy", new object[] {transactionID});
        }

        /// <summary>
        /// printStyle is an OpenOrderPrintStyle, the type named in the XmlInclude attribute on this
        /// class.
        /// </summary>
        [SoapHeaderAttribute("CallingApplicationCredentialsValue")]
        [SoapDocumentMethodAttribute(Service.Namespace + "/PrintOpenOrders", RequestNamespace=Service.Namespace, ResponseNamespace=Service.Namespace, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public void PrintOpenOrders(int tableID, OpenOrderPrintStyle printStyle) {
            this.Invoke("PrintOpenOrders", new object[] {tableID, printStyle});
        }

        /// <summary>
        /// Takes one ReceiptBean rather than the array that PostReceipts takes.
        /// </summary>
        [SoapHeaderAttribute("CallingApplicationCredentialsValue")]
        [SoapDocumentMethodAttribute(Service.Namespace + "/PutOnProtocol", RequestNamespace=Service.Namespace, ResponseNamespace=Service.Namespace, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public void PutOnProtocol(ReceiptBean receipt) {
            this.Invoke("PutOnProtocol", new object[] {receipt});
        }

        /// <summary>
        /// All exception text goes as one string argument.
        /// </summary>
        [SoapHeaderAttribute("CallingApplicationCredentialsValue")]
        [SoapDocumentMethodAttribute(Service.Namespace + "/ReportExceptions", RequestNamespace=Service.Namespace, ResponseNamespace=Service.Namespace, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public void ReportExceptions(string exceptions) {
            this.Invoke("ReportExceptions", new object[] {exceptions});
        }

        /// <summary>
        /// Only item IDs are sent, unlike PrintOpenOrders, which takes a table ID and a style.
        /// </summary>
        [SoapHeaderAttribute("CallingApplicationCredentialsValue")]
        [SoapDocumentMethodAttribute(Service.Namespace + "/ReprintOpenOrders", RequestNamespace=Service.Namespace, ResponseNamespace=Service.Namespace, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public void ReprintOpenOrders(int[] openOrderItemIDs) {
            this.Invoke("ReprintOpenOrders", new object[] {openOrderItemIDs});
        }

        /// <summary>
        /// The supervisor name and password travel as body parameters, in addition to the
        /// credentials header.
        /// </summary>
        [SoapHeaderAttribute("CallingApplicationCredentialsValue")]
        [SoapDocumentMethodAttribute(Service.Namespace + "/ReturOrderItems", RequestNamespace=Service.Namespace, ResponseNamespace=Service.Namespace, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public void ReturOrderItems(int[] openOrderItemIDs, string supervisor, string supervisorPassword) {
            this.Invoke("ReturOrderItems", new object[] {openOrderItemIDs, supervisor, supervisorPassword});
        }

        /// <summary>
        /// The result is an array of UndeliverableProduct, each carrying only an ErrorMessage.
        /// </summary>
        [SoapHeaderAttribute("CallingApplicationCredentialsValue")]
        [SoapDocumentMethodAttribute(Service.Namespace + "/SendOrder", RequestNamespace=Service.Namespace, ResponseNamespace=Service.Namespace, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public UndeliverableProduct[] SendOrder(OrderBean order) {
            object[] results = this.Invoke("SendOrder", new object[] {order});
            return ((UndeliverableProduct[])(results[0]));
        }

        /// <summary>
        /// Uses the same OrderBean argument and result type as SendOrder, under a different
        /// operation name.
        /// </summary>
        [SoapHeaderAttribute("CallingApplicationCredentialsValue")]
        [SoapDocumentMethodAttribute(Service.Namespace + "/SendOrderOnProtocol", RequestNamespace=Service.Namespace, ResponseNamespace=Service.Namespace, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public UndeliverableProduct[] SendOrderOnProtocol(OrderBean order) {
            object[] results = this.Invoke("SendOrderOnProtocol", new object[] {order});
            return ((UndeliverableProduct[])(results[0]));
        }
    }
}
