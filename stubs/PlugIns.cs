// Stand-in for the host's plug-in contracts: the activation interface that the host calls on the
// plug-in it shows, and the attributes that mark a plug-in class for the host.
using System;

namespace Nokia.CareSuite.PlugIns
{
    /// <summary>
    /// Implemented by parts that the host activates when it shows them and deactivates on close.
    /// </summary>
    public interface IActivatable
    {
        void Activate();

        void Deactivate();
    }
}

namespace Nokia.RD.PlugIn.Attributes
{
    /// <summary>
    /// Marks a class that the host loads as a plug-in.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class PlugInAttribute : Attribute
    {
    }

    /// <summary>
    /// Names the feature a plug-in offers, with the resources that hold its display name and icon.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class FeatureAttribute : Attribute
    {
        public FeatureAttribute(string name, Type resourceType, string displayNameKey, string iconKey)
        {
        }
    }

    /// <summary>
    /// Names the implementation of a feature that a plug-in is.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class FeatureImplementationAttribute : Attribute
    {
        public FeatureImplementationAttribute(string implementation)
        {
        }
    }
}
