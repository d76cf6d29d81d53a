// Stand-in for the Windows Mobile device API (Microsoft.WindowsMobile.Status): only what the program calls.
// SystemState counts this machine's network interfaces that are up and raises Changed when the count changes.
using System;
using System.Linq;
using System.Net.NetworkInformation;

namespace Microsoft.WindowsMobile.Status
{
    public enum SystemProperty
    {
        ConnectionsNetworkCount
    }

    public class ChangeEventArgs : EventArgs
    {
        readonly object _newValue;

        public ChangeEventArgs(object newValue)
        {
            _newValue = newValue;
        }

        public object NewValue { get { return _newValue; } }
    }

    public delegate void ChangeEventHandler(object sender, ChangeEventArgs args);

    public class SystemState
    {
        readonly SystemProperty _property;
        int _lastCount;

        public SystemState(SystemProperty property)
        {
            _property = property;
            _lastCount = ConnectionsNetworkCount;
            NetworkChange.NetworkAddressChanged += delegate { OnNetworkChanged(); };
            NetworkChange.NetworkAvailabilityChanged += delegate { OnNetworkChanged(); };
        }

        public event ChangeEventHandler Changed;

        public static int ConnectionsNetworkCount
        {
            get
            {
                // On the device this property gives the number of network connections. This stub
                // instead counts every host interface reported as up, which can include loopback.
                return NetworkInterface.GetAllNetworkInterfaces()
                    .Count(ni => ni.OperationalStatus == OperationalStatus.Up);
            }
        }

        void OnNetworkChanged()
        {
            int count = ConnectionsNetworkCount;
            if (count == _lastCount || _property != SystemProperty.ConnectionsNetworkCount)
                return;
            _lastCount = count;
            ChangeEventHandler changed = Changed;
            if (changed != null)
                changed(this, new ChangeEventArgs(count));
        }
    }
}
