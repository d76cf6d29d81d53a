/*
 * Defines the data carried in web service messages as classes with public fields, which
 * XmlSerializer maps to the service's XML namespace. A login reply nests the rest. LoginMessage
 * holds the waiter's rights and settings, payment types, closing methods and a DefaultMenuMessage.
 * That message's ClubSubmenuBean tree holds ClubMenuItemBean entries, each wrapping a
 * PriceListItemBean with its serving options and optional components. Fields marked with
 * XmlAttribute travel as XML attributes; all other fields travel as child elements.
 */
using Flex.PriroNex.Mobile.PriroNexServices;
using Flex.PriroNex.Mobile;
namespace Flex.PriroNex.Mobile.PriroNexServices {

	#region ProductServingOptionBean

	/// <summary>
	/// The debugger steps over members of these classes, and the designer category makes design
	/// tools open them as code rather than in a designer.
	/// </summary>
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.raltavia.example/services")]
	public  class ProductServingOptionBean {
		public int ServingOptionID;

		public string Kind;

		public bool IsSelectedByDefault;
	}

	#endregion

	#region PaymentTypeBean

	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.raltavia.example/services")]
	public  class PaymentTypeBean {
		/// <summary>
		/// Prioritate, AllowedInMixedPayments and both confirmation texts share names with
		/// PaymentType's constructor parameters. A null ConfirmationQuestion there means no
		/// confirmation is required.
		/// </summary>
		public int Prioritate;

		public string Denumire;

		public bool AllowedInMixedPayments;

		public string ConfirmationMessage;

		public string ConfirmationQuestion;
	}

	#endregion

	#region ServingOptionBean

	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.raltavia.example/services")]
	public  class ServingOptionBean {
		public int Id;

		public string Kind;

		public string Name;
	}

	#endregion

	#region ProductOptionalComponentBean

	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.raltavia.example/services")]
	public  class ProductOptionalComponentBean {
		public int ComponentID;

		public string Name;

		public decimal PortionQuantity;

		public decimal Price;
	}

	#endregion

	#region PriceListItemBean

	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.raltavia.example/services")]
	public  class PriceListItemBean {
		public int Id;

		public string Description;

		public string ShortName;

		public decimal BasePrice;

		public ProductServingOptionBean[] ServingOptions;

		public ProductOptionalComponentBean[] OptionalComponents;
	}

	#endregion

	#region ClubMenuItemBean

	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.raltavia.example/services")]
	public  class ClubMenuItemBean {
		/// <summary>
		/// Id and Position are serialized as attributes of the item element, while Product is a
		/// nested element.
		/// </summary>
		public PriceListItemBean Product;

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public int Id;

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public int Position;
	}

	#endregion

	#region ClubSubmenuBean

	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.raltavia.example/services")]
	public  class ClubSubmenuBean {
		/// <summary>
		/// Submenues makes the type recursive, so menus can nest to any depth. Either array stays
		/// null when its element is absent from the XML.
		/// </summary>
		public ClubSubmenuBean[] Submenues;

		public ClubMenuItemBean[] MenuItems;

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string Name;

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public int ID;
	}

	#endregion

	#region DefaultMenuMessage

	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.raltavia.example/services")]
	public  class DefaultMenuMessage {
		/// <summary>
		/// The serving option list is sent once, beside the menu tree, while each product carries
		/// its own ProductServingOptionBean entries.
		/// </summary>
		public ClubSubmenuBean Menu;

		public ServingOptionBean[] ServingOptions;
	}

	#endregion

	#region LoginMessage

	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.raltavia.example/services")]
	public  class LoginMessage {
		public int WaiterID;

		public bool IsAdmin;

		public DefaultMenuMessage DefaultMenu;

		public bool AllowSellingOnProtocol;

		public bool AllowParty;

		public bool AllowCreditCardPayment;

		public string[] AllOtherWaiters;

		public bool RequestSupervisorPasswordOnOrderRetur;

		public bool RequestSupervisorPasswordOnDiscount;

		public bool AllowDiscountForAnnonymousCustomer;

		public bool AllowCustomDiscountPercent;

		/// <summary>
		/// IsNullable makes a null value be written as an element marked xsi:nil instead of being
		/// left out.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
		public System.Nullable<decimal> DefaultCustomDiscountPercent;

        public PaymentTypeBean[] AllAcceptedPaymentTypes;

        public TransactionClosingMethodBean[] TransactionClosingMethods;

        /// <summary>
        /// The anonymous-customer lists are sent separately from the full lists in
        /// AllAcceptedPaymentTypes and TransactionClosingMethods.
        /// </summary>
        public PaymentTypeBean[] AnnonymousCustomerAcceptedPaymentTypes;

        public TransactionClosingMethodBean[] AnnonymousCustomerAcceptedClosingMethods;
    }

	#endregion
}
