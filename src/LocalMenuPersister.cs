/*
 * Writes a snapshot of the menu (top-level serving options, a tree of submenus with their
 * products, saloons with their tables, and customers) to an XML file in the local configuration
 * folder, and reads it back. Save builds the whole XmlDocument in memory through Create* helpers;
 * each helper returns one wrapper element holding one child element per array entry, with every
 * value stored as an attribute. Read walks the same wrapper/child paths with relative XPath and
 * parses the attributes back into new bean objects, so the element and attribute names on the
 * write side and the read side must stay in step. Read returns its three parts in a PersistedData
 * object.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Flex.PriroNex.Mobile.PriroNexServices;

namespace Flex.PriroNex.Mobile
{
     public static class LocalMenuPersister
    {
        /// <summary>
        /// Element names shared by the writers and the readers; renaming one changes the file
        /// format, and files written earlier will then read back as empty lists or fail to load.
        /// </summary>
        const string PRIRONEX_NODE = "PriroNex";
        const string MAIN_MENU_NODE = "MainMenu";
        const string SERVING_OPTIONS_NODE = "ServingOptions";
        const string SERVING_OPTION_NODE = "ServingOption";
        const string SUBMENUES_NODE = "Submenues";
        const string SUBMENUE_NODE = "Submenue";
        const string MENU_ITEMS_NODE = "MenuItems";
        const string MENU_ITEM_NODE = "MenuItem";
        const string PRODUCT_NODE = "Product";
        const string OPTIONAL_COMPONENTS_NODE = "ProductOptionalComponents";
        const string OPTIONAL_COMPONENT_NODE = "ProductOptionalComponent";
        const string PRODUCT_SERVING_OPTIONS_NODE = "ProductServingOptions";
        const string PRODUCT_SERVING_OPTION_NODE = "ProductServingOption";
        const string SALOONS_NODE = "Saloons";
        const string SALOON_NODE = "Saloon";
        const string TABLES_NODE = "Tables";
        const string TABLE_NODE = "Table";
        const string CUSTOMERS_NODE = "Customers";
        const string CUSTOMER_NODE = "Customer";
        const string CUSTOMER_ALLOWED_PAYMENT_TYPES = "AllowedPaymentTypes";
        const string CUSTOMER_ALLOWED_PAYMENT_TYPE = "AllowedPaymentType";


        /// <summary>
        /// Recomputed on each access from LocalConfigurations.ConfigurationFolderPath, so a change
        /// to that folder redirects both Save and Read; the file name itself is fixed.
        /// </summary>
        public static string FileName
        {
            get
            {
                return Path.Combine(LocalConfigurations.ConfigurationFolderPath, "menu.xml");
            }
        }

        /// <summary>
        /// Only checks that the file exists; a file that exists but is damaged still makes Read
        /// throw.
        /// </summary>
        public static bool IsMenuLocallySaved
        {
            get
            {
                return File.Exists(FileName);
            }
        }

        /// <summary>
        /// Any null array, whether an argument or nested inside the beans, makes a foreach in the
        /// helpers throw a NullReferenceException while the document is still only in memory,
        /// before the existing file is touched.
        /// </summary>
        public static void Save(DefaultMenuMessage menu, SaloonBean[] saloons, ClubMemberBean[] customers)
        {
            XmlDocument xmlDoc = new XmlDocument();

            XmlNode root = CreateNode(PRIRONEX_NODE, xmlDoc);
            // menu.ServingOptions is a ServingOptionBean array, so this call resolves to the
            // overload that writes ServingOptions/ServingOption. The product-level overload writes
            // ProductServingOptions instead.
            root.AppendChild(CreateServingOptionsNode(menu.ServingOptions, xmlDoc));
            root.AppendChild(CreateMainMenuNode(menu.Menu, xmlDoc));
            root.AppendChild(CreateSaloonsNode(saloons, xmlDoc));
            root.AppendChild(CreateCustomersNode(customers, xmlDoc));

            xmlDoc.AppendChild(root);

            // Until this point everything existed only in memory. From here on the previous
            // snapshot is removed, and IsMenuLocallySaved reports true again only once the save
            // below creates the file.
            if (File.Exists(FileName))
                File.Delete(FileName);

            xmlDoc.Save(FileName);
        }

        /// <summary>
        /// The main menu uses the same Submenues and MenuItems children as any submenu, so
        /// ReadMainMenu can reuse the submenu and menu item readers. Only the element name MainMenu
        /// marks it as the root.
        /// </summary>
        private static XmlNode CreateMainMenuNode(ClubSubmenuBean mainMenu, XmlDocument xmlDoc)
        {
            XmlNode node = CreateNode(MAIN_MENU_NODE, xmlDoc);

            node.Attributes.Append(CreateAttribute("ID", mainMenu.ID, xmlDoc));
            node.Attributes.Append(CreateAttribute("Name", mainMenu.Name, xmlDoc));
            node.AppendChild(CreateSubmenuNode(mainMenu.Submenues,  xmlDoc));
            node.AppendChild(CreateMenuItemsNode(mainMenu.MenuItems, xmlDoc));

            return node;
        }

        /// <summary>
        /// Recurses once per nesting level, and every Submenue gets its own Submenues wrapper even
        /// when it has no children. For example, main &gt; Drinks &gt; Hot is written as
        /// MainMenu/Submenues/Submenue[Drinks]/Submenues/Submenue[Hot]/Submenues, and the last
        /// wrapper is empty. Recursion stops at an empty array.
        /// </summary>
        private static XmlNode CreateSubmenuNode(ClubSubmenuBean[] submenues, XmlDocument xmlDoc)
        {
            
            XmlNode node = CreateNode(SUBMENUES_NODE, xmlDoc);
            XmlNode submenuNode;

            foreach (var submenue in submenues)
            {
                submenuNode = CreateNode(SUBMENUE_NODE, xmlDoc);
                submenuNode.Attributes.Append(CreateAttribute("ID", submenue.ID, xmlDoc));
                submenuNode.Attributes.Append(CreateAttribute("Name", submenue.Name, xmlDoc));
                
                submenuNode.AppendChild(CreateSubmenuNode(submenue.Submenues, xmlDoc));
                submenuNode.AppendChild(CreateMenuItemsNode(submenue.MenuItems, xmlDoc));

                node.AppendChild(submenuNode);
            }

            return node;
        }

        /// <summary>
        /// Each MenuItem holds exactly one Product child; ReadProduct depends on finding that
        /// child.
        /// </summary>
        private static XmlNode CreateMenuItemsNode(ClubMenuItemBean[] menuItems, XmlDocument xmlDoc)
        {
            XmlNode node = CreateNode(MENU_ITEMS_NODE, xmlDoc);

            XmlNode menuItemNode;
            foreach(var menuItem in menuItems)
            {
                menuItemNode = CreateNode(MENU_ITEM_NODE, xmlDoc);
                menuItemNode.Attributes.Append(CreateAttribute("ID", menuItem.Id, xmlDoc));
                menuItemNode.Attributes.Append(CreateAttribute("Position", menuItem.Position, xmlDoc));
                menuItemNode.AppendChild(CreateProductNode(menuItem.Product, xmlDoc));

                node.AppendChild(menuItemNode);
            }

            return node;
        }

        /// <summary>
        /// BasePrice goes through decimal.ToString, which uses the current culture, and ReadProduct
        /// parses it with decimal.Parse under the current culture. A file therefore reads back only
        /// under a culture with the same decimal separator; for example, 12.5 written as "12,5"
        /// will not parse as 12.5 under a dot-separator culture.
        /// </summary>
        private static XmlNode CreateProductNode(PriceListItemBean product, XmlDocument xmlDoc)
        {
            XmlNode node = CreateNode(PRODUCT_NODE, xmlDoc);
            node.Attributes.Append(CreateAttribute("BasePrice", product.BasePrice, xmlDoc));
            node.Attributes.Append(CreateAttribute("Description", product.Description, xmlDoc));
            node.Attributes.Append(CreateAttribute("ID", product.Id, xmlDoc));
            node.Attributes.Append(CreateAttribute("ShortName", product.ShortName, xmlDoc));
            node.AppendChild(CreateOptionalComponentsNode(product.OptionalComponents, xmlDoc));
            // product.ServingOptions is a ProductServingOptionBean array, so overload resolution
            // picks the writer at the CreateServingOptionsNode that produces
            // ProductServingOptions, not the top-level ServingOptions element.
            node.AppendChild(CreateServingOptionsNode(product.ServingOptions, xmlDoc));

            return node;
        }

        /// <summary>
        /// PortionQuantity and Price are read back with decimal.Parse, so the culture rule
        /// described for BasePrice applies here too.
        /// </summary>
        private static XmlNode CreateOptionalComponentsNode(ProductOptionalComponentBean[] optionalComponents, XmlDocument xmlDoc)
        {
            XmlNode node = CreateNode(OPTIONAL_COMPONENTS_NODE, xmlDoc);

            XmlNode optionalComponentNode;
            foreach(var optionalComponent in optionalComponents)
            {
                optionalComponentNode = CreateNode(OPTIONAL_COMPONENT_NODE, xmlDoc);
                optionalComponentNode.Attributes.Append(CreateAttribute("ComponentID", optionalComponent.ComponentID, xmlDoc));
                optionalComponentNode.Attributes.Append(CreateAttribute("Name", optionalComponent.Name, xmlDoc));
                optionalComponentNode.Attributes.Append(CreateAttribute("PortionQuantity", optionalComponent.PortionQuantity, xmlDoc));
                optionalComponentNode.Attributes.Append(CreateAttribute("Price", optionalComponent.Price, xmlDoc));

                node.AppendChild(optionalComponentNode);
            }

            return node;
        }

        /// <summary>
        /// Overload for per-product serving options. IsSelectedByDefault is written as "True" or
        /// "False" through bool.ToString, which bool.Parse accepts on reading.
        /// </summary>
        private static XmlNode CreateServingOptionsNode(ProductServingOptionBean[] productServingOptions, XmlDocument xmlDoc)
        {
            XmlNode node = CreateNode(PRODUCT_SERVING_OPTIONS_NODE, xmlDoc);

            XmlNode servingOptionNode;
            foreach(var servingOption in productServingOptions)
            {
                servingOptionNode = CreateNode(PRODUCT_SERVING_OPTION_NODE, xmlDoc);
                servingOptionNode.Attributes.Append(CreateAttribute("ServingOptionID", servingOption.ServingOptionID, xmlDoc));
                servingOptionNode.Attributes.Append(CreateAttribute("Kind", servingOption.Kind, xmlDoc));
                servingOptionNode.Attributes.Append(CreateAttribute("IsSelectedByDefault", servingOption.IsSelectedByDefault, xmlDoc));

                node.AppendChild(servingOptionNode);
            }

            return node;
        }

        /// <summary>
        /// A null value becomes an empty attribute, so the attribute is always present. On reading,
        /// string fields come back as "" rather than null, and numeric or boolean fields that were
        /// null cause int.Parse, decimal.Parse or bool.Parse to throw a FormatException.
        /// </summary>
        private static XmlAttribute CreateAttribute(string name, object value, XmlDocument xmlDoc)
        {
            XmlAttribute attr = xmlDoc.CreateAttribute(name);
            if (value == null)
                attr.Value = string.Empty;
            else
                attr.Value = value.ToString();

            return attr;
        }

        /// <summary>
        /// Elements are created with an empty namespace URI. This lets the unprefixed XPath names
        /// used in Read match them.
        /// </summary>
        private static XmlNode CreateNode(string name, XmlDocument xmlDoc)
        {
            return xmlDoc.CreateNode(XmlNodeType.Element, name, String.Empty);
        }

        /// <summary>
        /// Overload for the top-level serving option list, which Save writes directly under the
        /// root.
        /// </summary>
        private static XmlNode CreateServingOptionsNode(ServingOptionBean[] servingOptions, XmlDocument xmlDoc)
        {
            XmlNode node = CreateNode(SERVING_OPTIONS_NODE, xmlDoc);

            XmlNode optionNode;
            foreach(var option in servingOptions)
            {
                optionNode = CreateNode(SERVING_OPTION_NODE, xmlDoc);
                optionNode.Attributes.Append(CreateAttribute("ID", option.Id, xmlDoc));
                optionNode.Attributes.Append(CreateAttribute("Kind", option.Kind, xmlDoc));
                optionNode.Attributes.Append(CreateAttribute("Name", option.Name, xmlDoc));

                node.AppendChild(optionNode);
            }

            return node;
        }

        /// <summary>
        /// Only the saloon name and its tables are stored; any other SaloonBean data is not
        /// written.
        /// </summary>
        private static XmlNode CreateSaloonsNode(SaloonBean[] saloons, XmlDocument xmlDoc)
        {
            XmlNode node = CreateNode(SALOONS_NODE, xmlDoc);

            XmlNode saloonNode;
            foreach(var saloon in saloons)
            {
                saloonNode = CreateNode(SALOON_NODE, xmlDoc);
                saloonNode.Attributes.Append(CreateAttribute("Name", saloon.Name, xmlDoc));
                saloonNode.AppendChild(CreateTablesNode(saloon, xmlDoc));

                node.AppendChild(saloonNode);
            }

            return node;
        }

        /// <summary>
        /// Free and taken tables both go into one Tables wrapper as identical Table elements, with
        /// free tables first, and nothing records which list each came from. On reading, every one
        /// becomes a FreeTableBean: for example, 2 free and 1 taken tables read back as 3 free and
        /// 0 taken.
        /// </summary>
        private static XmlNode CreateTablesNode(SaloonBean saloon, XmlDocument xmlDoc)
        {
            XmlNode node = CreateNode(TABLES_NODE, xmlDoc);

            XmlNode tableNode;
            foreach(var table in saloon.FreeTables)
            {
                tableNode = CreateNode(TABLE_NODE, xmlDoc);
                tableNode.Attributes.Append(CreateAttribute("ID", table.ID, xmlDoc));
                tableNode.Attributes.Append(CreateAttribute("IsOwnedByCurrentWaiter", table.IsOwnedByCurrentWaiter, xmlDoc));
                tableNode.Attributes.Append(CreateAttribute("Name", table.Name, xmlDoc));

                node.AppendChild(tableNode);
            }

            // The explicit TakenTableBean type in the foreach casts each element at run time; the
            // three attributes written are the same as for free tables.
            foreach (TakenTableBean table in saloon.TakenTables)
            {
                tableNode = CreateNode(TABLE_NODE, xmlDoc);
                tableNode.Attributes.Append(CreateAttribute("ID", table.ID, xmlDoc));
                tableNode.Attributes.Append(CreateAttribute("IsOwnedByCurrentWaiter", table.IsOwnedByCurrentWaiter, xmlDoc));
                tableNode.Attributes.Append(CreateAttribute("Name", table.Name, xmlDoc));

                node.AppendChild(tableNode);
            }

            return node;
        }

        /// <summary>
        /// CanHaveDiscount and HasFidelityCard are always written here, even though ReadCustomers
        /// treats them as optional.
        /// </summary>
        private static XmlNode CreateCustomersNode(ClubMemberBean[] customers, XmlDocument xmlDoc)
        {
            XmlNode node = CreateNode(CUSTOMERS_NODE, xmlDoc);

            XmlNode customerNode;
            foreach(var customer in customers)
            {
                customerNode = CreateNode(CUSTOMER_NODE, xmlDoc);
                customerNode.Attributes.Append(CreateAttribute("Name", customer.Name, xmlDoc));
                customerNode.Attributes.Append(CreateAttribute("CardNumber", customer.CardNumber, xmlDoc));
                customerNode.Attributes.Append(CreateAttribute("CanHaveDiscount", customer.CanHaveDiscount, xmlDoc));
                customerNode.Attributes.Append(CreateAttribute("HasFidelityCard", customer.HasFidelityCard, xmlDoc));
                customerNode.AppendChild(CreateCustomerAllowedPaymentTypes(customer.AllowedPaymentTypes, xmlDoc));

                node.AppendChild(customerNode);
            }

            return node;
        }

        /// <summary>
        /// Each payment type code becomes its own element holding the integer in a Value attribute;
        /// an empty array still writes the wrapper.
        /// </summary>
        private static XmlNode CreateCustomerAllowedPaymentTypes(int[] paymentTypes, XmlDocument xmlDoc)
        {
            XmlNode node = CreateNode(CUSTOMER_ALLOWED_PAYMENT_TYPES, xmlDoc);

            XmlNode paymentTypeNode;
            foreach(var paymentType in paymentTypes)
            {
                paymentTypeNode = CreateNode(CUSTOMER_ALLOWED_PAYMENT_TYPE, xmlDoc);
                paymentTypeNode.Attributes.Append(CreateAttribute("Value", paymentType, xmlDoc));

                node.AppendChild(paymentTypeNode);
            }

            return node;
        }

        /// <summary>
        /// Throws if the file is missing or is not well-formed XML. A missing PriroNex root, MainMenu
        /// or Product element, or any missing required attribute, ends in a NullReferenceException
        /// rather than a partial result.
        /// </summary>
        public static PersistedData Read()
        {
            // Load throws if the file is missing or is not well-formed XML, before any beans are
            // created.
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(FileName);

            // The relative name is evaluated from the document node, so it matches only a root
            // element named PriroNex.
            XmlNode priroNexNode = xmlDoc.SelectSingleNode(PRIRONEX_NODE);

            DefaultMenuMessage menu = new DefaultMenuMessage();
            // Each reader selects its own path from the root, so they do not depend on the order
            // in which Save appended the sections.
            menu.ServingOptions = ReadServingOptions(priroNexNode);
            menu.Menu = ReadMainMenu(priroNexNode);
            SaloonBean[] saloons = ReadSaloons(priroNexNode);
            ClubMemberBean[] customers = ReadCustomers(priroNexNode);

            return new PersistedData(menu, saloons, customers);
        }

        /// <summary>
        /// SelectNodes returns an empty list when the wrapper is missing, so a missing
        /// ServingOptions section gives an empty array, not null or an exception.
        /// </summary>
        private static ServingOptionBean[] ReadServingOptions(XmlNode priroNexNode)
        {
            List<ServingOptionBean> res = new List<ServingOptionBean>();

            ServingOptionBean servingOption;
            foreach(XmlNode node in priroNexNode.SelectNodes(SERVING_OPTIONS_NODE + "/" + SERVING_OPTION_NODE))
            {
                servingOption = new ServingOptionBean();
                // The ID, Kind and Name attributes are all required; a missing one makes .Value
                // throw a NullReferenceException.
                servingOption.Id = int.Parse(node.Attributes["ID"].Value);
                servingOption.Kind = node.Attributes["Kind"].Value;
                servingOption.Name = node.Attributes["Name"].Value;

                res.Add(servingOption);
            }

            return res.ToArray();
        }

        /// <summary>
        /// SelectSingleNode takes the first MainMenu child; unlike the list sections, this one must
        /// be present.
        /// </summary>
        private static ClubSubmenuBean ReadMainMenu(XmlNode priroNexNode)
        {
            XmlNode menuNode = priroNexNode.SelectSingleNode(MAIN_MENU_NODE);

            ClubSubmenuBean menu = new ClubSubmenuBean();
            menu.ID = int.Parse(menuNode.Attributes["ID"].Value);
            menu.Name = menuNode.Attributes["Name"].Value;
            menu.Submenues = ReadSubmenues(menuNode);
            menu.MenuItems = ReadMenuItems(menuNode);

            return menu;
        }

        /// <summary>
        /// The path Submenues/Submenue reaches only the direct children of parentNode. Deeper
        /// submenus are read by the recursive call, so none is collected twice. Recursion ends
        /// where a Submenues wrapper is empty or missing.
        /// </summary>
        private static ClubSubmenuBean[] ReadSubmenues(XmlNode parentNode)
        {
            List<ClubSubmenuBean> res = new List<ClubSubmenuBean>();

            ClubSubmenuBean submenu;
            foreach(XmlNode submenuNode in parentNode.SelectNodes(SUBMENUES_NODE + "/" + SUBMENUE_NODE))
            {
                submenu = new ClubSubmenuBean();
                submenu.ID = int.Parse(submenuNode.Attributes["ID"].Value);
                submenu.Name = submenuNode.Attributes["Name"].Value;
                submenu.Submenues = ReadSubmenues(submenuNode);
                submenu.MenuItems = ReadMenuItems(submenuNode);

                res.Add(submenu);
            }

            return res.ToArray();
        }

        /// <summary>
        /// The relative path picks only the items of this menu or submenu, not those of nested
        /// submenus. Position is read as stored, and the array keeps document order.
        /// </summary>
        private static ClubMenuItemBean[] ReadMenuItems(XmlNode parentNode)
        {
            List<ClubMenuItemBean> res = new List<ClubMenuItemBean>();

            ClubMenuItemBean menuItem;
            foreach(XmlNode node in parentNode.SelectNodes(MENU_ITEMS_NODE + "/" + MENU_ITEM_NODE))
            {
                menuItem = new ClubMenuItemBean();
                menuItem.Id = int.Parse(node.Attributes["ID"].Value);
                menuItem.Position = int.Parse(node.Attributes["Position"].Value);
                menuItem.Product = ReadProduct(node);
               
                res.Add(menuItem);
            }

            return res.ToArray();
        }

        /// <summary>
        /// Only the first Product child is used. Its BasePrice is parsed under the current culture,
        /// matching how the writer formatted it.
        /// </summary>
        private static PriceListItemBean ReadProduct(XmlNode menuItemNode)
        {
            XmlNode productNode = menuItemNode.SelectSingleNode(PRODUCT_NODE);

            PriceListItemBean product = new PriceListItemBean();
            product.BasePrice = decimal.Parse(productNode.Attributes["BasePrice"].Value);
            product.Description = productNode.Attributes["Description"].Value;
            product.Id = int.Parse(productNode.Attributes["ID"].Value);
            product.ShortName = productNode.Attributes["ShortName"].Value;
            product.OptionalComponents = ReadProductOptionalComponents(productNode);
            product.ServingOptions = ReadProductServingOptions(productNode);

            return product;
        }

        /// <summary>
        /// Reads only ProductServingOptions under this product; the top-level ServingOptions
        /// section uses a different element name and is never matched here.
        /// </summary>
        private static ProductServingOptionBean[] ReadProductServingOptions(XmlNode productNode)
        {
            List<ProductServingOptionBean> res = new List<ProductServingOptionBean>();
            
            ProductServingOptionBean servingOption;
            foreach(XmlNode node in productNode.SelectNodes(PRODUCT_SERVING_OPTIONS_NODE + "/" + PRODUCT_SERVING_OPTION_NODE))
            {
                servingOption = new ProductServingOptionBean();
                servingOption.ServingOptionID = int.Parse(node.Attributes["ServingOptionID"].Value);
                servingOption.Kind = node.Attributes["Kind"].Value;
                // bool.Parse ignores case, so the "True"/"False" values written by bool.ToString
                // parse back; an empty value throws a FormatException.
                servingOption.IsSelectedByDefault = bool.Parse(node.Attributes["IsSelectedByDefault"].Value);
                    
                res.Add(servingOption);
            }

            return res.ToArray();
        }

        /// <summary>
        /// The component list comes back in document order, with both numeric attributes parsed as
        /// decimal under the current culture.
        /// </summary>
        private static ProductOptionalComponentBean[] ReadProductOptionalComponents(XmlNode productNode)
        {
            List<ProductOptionalComponentBean> res = new List<ProductOptionalComponentBean>();

            ProductOptionalComponentBean optionalComponent;
            foreach(XmlNode node in productNode.SelectNodes(OPTIONAL_COMPONENTS_NODE + "/" + OPTIONAL_COMPONENT_NODE))
            {
                optionalComponent = new ProductOptionalComponentBean();
                optionalComponent.ComponentID = int.Parse(node.Attributes["ComponentID"].Value);
                optionalComponent.Name = node.Attributes["Name"].Value;
                optionalComponent.PortionQuantity = decimal.Parse(node.Attributes["PortionQuantity"].Value);
                optionalComponent.Price = decimal.Parse(node.Attributes["Price"].Value);
     
                res.Add(optionalComponent);
            }

            return res.ToArray();
        }

        /// <summary>
        /// Because free and taken tables are written into one list, the reader sets TakenTables to
        /// an empty array rather than null and treats every stored table as free.
        /// </summary>
        private static SaloonBean[] ReadSaloons(XmlNode priroNexNode)
        {
            List<SaloonBean> res = new List<SaloonBean>();

            SaloonBean saloon;
            foreach(XmlNode node in priroNexNode.SelectNodes(SALOONS_NODE+ "/" + SALOON_NODE))
            {
                saloon = new SaloonBean();
                saloon.Name = node.Attributes["Name"].Value;
                saloon.TakenTables = new TakenTableBean[0];
                saloon.FreeTables = ReadFreeTables(node);

                res.Add(saloon);
            }

            return res.ToArray();
        }

        /// <summary>
        /// Every Table element under this saloon becomes a FreeTableBean, whichever list it came
        /// from when saved.
        /// </summary>
        private static FreeTableBean[] ReadFreeTables(XmlNode saloonNode)
        {
            List<FreeTableBean> res = new List<FreeTableBean>();

            FreeTableBean table;
            foreach(XmlNode node in saloonNode.SelectNodes(TABLES_NODE + "/" + TABLE_NODE))
            {
                table = new FreeTableBean();
                table.ID = int.Parse(node.Attributes["ID"].Value);
                table.Name = node.Attributes["Name"].Value;
                table.IsOwnedByCurrentWaiter = bool.Parse(node.Attributes["IsOwnedByCurrentWaiter"].Value);

                res.Add(table);
            }

            return res.ToArray();
        }

        /// <summary>
        /// Name and CardNumber are required attributes. The two boolean flags are optional: when
        /// one is absent, the field keeps whatever value ClubMemberBean starts with.
        /// </summary>
        private static ClubMemberBean[] ReadCustomers(XmlNode priroNexNode)
        {
            List<ClubMemberBean> res = new List<ClubMemberBean>();

            ClubMemberBean customer;
            foreach(XmlNode node in priroNexNode.SelectNodes(CUSTOMERS_NODE + "/" + CUSTOMER_NODE))
            {
                customer = new ClubMemberBean();
                customer.Name = node.Attributes["Name"].Value;
                customer.CardNumber = node.Attributes["CardNumber"].Value;
                XmlAttribute attr = node.Attributes["CanHaveDiscount"];
                if (attr != null)
                    customer.CanHaveDiscount = bool.Parse(attr.Value);

                attr = node.Attributes["HasFidelityCard"];
                if (attr != null)
                    customer.HasFidelityCard = bool.Parse(attr.Value);

                // A missing AllowedPaymentTypes wrapper gives an empty array, not null. Each Value
                // must be a valid integer, or int.Parse throws.
                List<int> paymentTypes = new List<int>();
                foreach (XmlNode paymentTypeNode in node.SelectNodes(CUSTOMER_ALLOWED_PAYMENT_TYPES + "/" + CUSTOMER_ALLOWED_PAYMENT_TYPE))
                    paymentTypes.Add(int.Parse(paymentTypeNode.Attributes["Value"].Value));
                customer.AllowedPaymentTypes = paymentTypes.ToArray();

                res.Add(customer);
            }

            return res.ToArray();
        }
    }

    /// <summary>
    /// Read-only holder of the three parts of a snapshot, in the same shape Save takes, so a Read
    /// result can be passed back to Save. It stores the references it is given and does not copy
    /// the arrays.
    /// </summary>
    public class PersistedData
    {
        DefaultMenuMessage _menu;
        SaloonBean[] _saloons;
        ClubMemberBean[] _customers;

        public PersistedData(DefaultMenuMessage menu, SaloonBean[] saloons, ClubMemberBean[] customers)
        {
            _menu = menu;
            _saloons = saloons;
            _customers = customers;
        }

        public DefaultMenuMessage Menu
        {
            get { return _menu; }
        }

        public SaloonBean[] Saloons
        {
            get { return _saloons; }
        }

        public ClubMemberBean[] Customers
        {
            get { return _customers; }
        }
    }
}
