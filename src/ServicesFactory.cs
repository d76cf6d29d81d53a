/*
 * Picks a service object by the requested interface type and the current working mode. Input panel
 * and format provider requests are answered from fixed objects. Network connection requests and
 * all other types go to per-mode instances that are created on first use. As a result, changing
 * LocalConfigurations.CurrentWorkingMode changes which object later calls receive.
 */
using System;

namespace Flex.PriroNex.Mobile
{
    /// <summary>
    /// Hands out the program's services. One instance per working mode serves all seven service
    /// interfaces, so the state kept by login is seen by every caller.
    /// </summary>
    public static class ServicesFactory
    {
        private static PriroNexWebservicesGateway _gateway;
        private static OfflineDemoServices _offlineDemoServices;
        private static INetworkConnectionManager _onlineNetworkConnectionManager;
        private static INetworkConnectionManager _offlineNetworkConnectionManager;
        private static readonly InternalServices _internalServices = new InternalServices();

        /// <summary>
        /// T is matched by exact type, not by assignability. Any type not checked here falls
        /// through to GetServices, and the cast throws InvalidCastException if that object does not
        /// implement T.
        /// </summary>
        public static T GetService<T>()
        {
            Type type = typeof(T);
            if (type == typeof(IInputPanelManager))
                return (T)LocalConfigurations.InputPanelManager;
            if (type == typeof(IFormatProviderService))
                return (T)(object)_internalServices;
            if (type == typeof(INetworkConnectionManager))
                return (T)GetNetworkConnectionManager();
            return (T)GetServices();
        }

        private static object GetServices()
        {
            // Each instance is created once and kept. A gateway created while online survives a
            // switch to offline and is reused when the mode returns to online.
            if (LocalConfigurations.CurrentWorkingMode == WorkingMode.OffLine)
            {
                if (_offlineDemoServices == null)
                    _offlineDemoServices = new OfflineDemoServices();
                return _offlineDemoServices;
            }
            if (_gateway == null)
                _gateway = new PriroNexWebservicesGateway();
            return _gateway;
        }

        private static INetworkConnectionManager GetNetworkConnectionManager()
        {
            if (LocalConfigurations.CurrentWorkingMode == WorkingMode.OffLine)
            {
                if (_offlineNetworkConnectionManager == null)
                    _offlineNetworkConnectionManager = new OfflineNetworkConnectionManager();
                return _offlineNetworkConnectionManager;
            }
            if (_onlineNetworkConnectionManager == null)
                _onlineNetworkConnectionManager = new MobileNetworkConnectionManager();
            return _onlineNetworkConnectionManager;
        }
    }
}
