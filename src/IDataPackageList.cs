using System.Collections.Generic;

namespace Nokia.CareSuite.PlugIns.OmsiRecovery
{
  /// <summary>
  /// Struct for holding the software version item for data pakce used in recovery datapackage list
  /// </summary>
  public class SoftwareVersionItem
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="SoftwareVersionItem"/> class.
    /// </summary>
    /// <param name="productCode">
    /// The roduct code.
    /// </param>
    /// <param name="variantName">
    /// The variant name.
    /// </param>
    /// <param name="version">
    /// The version.
    /// </param>
    /// <param name="value">
    /// The value.
    /// </param>
    public SoftwareVersionItem(string productCode, string variantName, string version, object value)
    {
      // The arguments are stored as given, with no null or empty checks. The private setters make
      // the item read-only after construction.
      this.ProductCode = productCode;
      this.VariantName = variantName;
      this.Version = version;
      // Value is an untyped payload carried alongside the three strings. Readers must know its
      // actual type to cast it back.
      this.Value = value;
    }

    /// <summary>
    /// Gets the product code.
    /// </summary>
    public string ProductCode { get; private set; }

    /// <summary>
    /// Gets the variant name.
    /// </summary>
    public string VariantName { get; private set; }

    /// <summary>
    /// Gets the version.
    /// </summary>
    public string Version { get; private set; }

    /// <summary>
    /// Gets the value.
    /// </summary>
    public object Value { get; private set; }
  }

  /// <summary>
  /// Interface to expose methods to handle the items in the data package list.
  /// </summary>
  public interface IDataPackageList
  {
    /// <summary>
    /// Gets the selected data package.
    /// </summary>
    SoftwareVersionItem SelectedDataPackage { get; }

    /// <summary>
    /// Adds a new data package to the list.
    /// </summary>
    /// <param name="dataPackage">
    /// The data package.
    /// </param>
    void Add(SoftwareVersionItem dataPackage);

    /// <summary>
    /// Adds a collection of data packages to the list.
    /// </summary>
    /// <param name="dataPackages">
    /// The data packages.
    /// </param>
    void Add(IEnumerable<SoftwareVersionItem> dataPackages);

    /// <summary>
    /// Removes a specific data package from the list.
    /// </summary>
    /// <param name="dataPackage">
    /// The data package.
    /// </param>
    /// <returns>
    /// <see langword="true" /> if dataPackage was removed from the list, <see langword="false" /> if
    /// dataPackage wasn't found in the list.
    /// </returns>
    bool Remove(SoftwareVersionItem dataPackage);

    /// <summary>
    /// Clears the list of any data packages.
    /// </summary>
    void Clear();
  }
}
