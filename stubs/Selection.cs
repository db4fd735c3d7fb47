// Stand-in for the host's selected product and selected connection: the host stand-in's bar sets
// them, and each raises its event when it changes.
using System;

namespace Nokia.CareSuite.ProductSelection
{
    public interface ISelectedProduct
    {
        event EventHandler<SelectedProductEventArgs> ProductTypeChanged;

        bool IsProductTypeForced { get; }

        string ProductType { get; }
    }

    public sealed class SelectedProductEventArgs : EventArgs
    {
    }

    /// <summary>
    /// The product type that the host's "Open Product" opened.
    /// </summary>
    public sealed class SelectedProduct : ISelectedProduct
    {
        public event EventHandler<SelectedProductEventArgs> ProductTypeChanged;

        public bool IsProductTypeForced { get; private set; }

        public string ProductType { get; private set; }

        /// <summary>
        /// Forces the given product type and tells the listeners.
        /// </summary>
        public void Open(string productType)
        {
            ProductType = productType;
            IsProductTypeForced = true;
            ProductTypeChanged?.Invoke(this, new SelectedProductEventArgs());
        }
    }
}

namespace Nokia.CareSuite.Connectivity
{
    public interface ISelectedConnection
    {
        event EventHandler<SelectedConnectionEventArgs> ConnectionChanged;

        /// <summary>
        /// Null when "No Connection" is selected.
        /// </summary>
        ConnectionInfo Connection { get; }
    }

    public sealed class ConnectionInfo
    {
        public ConnectionInfo(string connectionId)
        {
            ConnectionId = connectionId;
        }

        public string ConnectionId { get; private set; }
    }

    public sealed class SelectedConnectionEventArgs : EventArgs
    {
    }

    /// <summary>
    /// The connection that the host's connection drop-down selected.
    /// </summary>
    public sealed class SelectedConnection : ISelectedConnection
    {
        public event EventHandler<SelectedConnectionEventArgs> ConnectionChanged;

        public ConnectionInfo Connection { get; private set; }

        /// <summary>
        /// Selects the connection with the given id, or "No Connection" for null, and tells the
        /// listeners.
        /// </summary>
        public void Select(string connectionId)
        {
            Connection = connectionId == null ? null : new ConnectionInfo(connectionId);
            ConnectionChanged?.Invoke(this, new SelectedConnectionEventArgs());
        }
    }
}
