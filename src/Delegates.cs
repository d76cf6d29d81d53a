/*
 * Declares the callback signatures for table selection, connection notices and food menu item
 * selection.
 */
namespace Flex.PriroNex.Mobile
{
    #region ClubTableDelegates

    /// <summary>
    /// The sender is typed as the concrete list view, so handlers need no cast.
    /// </summary>
    public delegate void ClubTableSelectedEventHandler(ClubTablesListView sender, ClubTable selectedTable);

    #endregion

    #region NetworkServiceDelegates

    public delegate void ConnectedEventHandler();

    #endregion

    #region FoodMainMenuDelegates

    public delegate void FoodMenuItemSelectedEventHandler(FoodMenuItemSelectedEventArgs e);

    #endregion

   }
