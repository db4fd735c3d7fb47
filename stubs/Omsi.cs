// Stand-in for the OMSI phone layer, which talks to phones over USB. It computes from a plain text
// data file instead of a device: connections, phone models, the connection ids that each product
// type's support module lists, and each model's firmware packages with their package files.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Nokia.Omsi.Data;
using Nokia.Omsi.Module.v20;

namespace Nokia.Omsi
{
    public sealed class ProgressEventArgs : EventArgs
    {
        public ProgressEventArgs(double totalActionProgress, string activityName)
        {
            TotalActionProgress = totalActionProgress;
            ActivityName = activityName;
        }

        /// <summary>
        /// The share of the whole action done so far, 0 to 100.
        /// </summary>
        public double TotalActionProgress { get; private set; }

        public string ActivityName { get; private set; }
    }
}

namespace Nokia.Omsi.Data
{
    public sealed class Connection
    {
        public Connection(string id)
        {
            Id = id;
        }

        public string Id { get; private set; }
    }

    public sealed class PhoneModelInformation
    {
        public PhoneModelInformation(string modelName)
        {
            ModelName = modelName;
        }

        public string ModelName { get; private set; }
    }

    /// <summary>
    /// Names the phone to work on; a dead phone is named by empty strings.
    /// </summary>
    public sealed class PhoneIdentifier
    {
        public PhoneIdentifier(string imei, string productCode, string serialNumber)
        {
        }
    }

    /// <summary>
    /// A firmware package: product code, variant, version and the file that holds it.
    /// </summary>
    public sealed class FirmwareVersion
    {
        public FirmwareVersion(string productConfiguration, string description, string version, string packageFile)
        {
            ProductConfiguration = productConfiguration;
            Description = description;
            Version = version;
            PackageFile = packageFile;
        }

        public string ProductConfiguration { get; private set; }

        public string Description { get; private set; }

        public string Version { get; private set; }

        public string PackageFile { get; private set; }
    }

    public sealed class UpdateInformation
    {
        public UpdateInformation(IList<FirmwareVersion> firmwareVersions)
        {
            FirmwareVersions = firmwareVersions;
        }

        public IList<FirmwareVersion> FirmwareVersions { get; private set; }
    }
}

namespace Nokia.Omsi.Module.v20
{
    /// <summary>
    /// The phone layer's module, read from the data file. Each line is one record, fields split by
    /// '|'; lines that are empty or start with '#' are skipped:
    /// connection|id, model|model name, support|product type|connection id|..., and
    /// package|model name|code|variant|version|package file (relative to the data file).
    /// </summary>
    public sealed class OmsiModule
    {
        private readonly List<Connection> connections = new List<Connection>();
        private readonly List<PhoneModelInformation> phoneModels = new List<PhoneModelInformation>();
        private readonly Dictionary<string, List<string>> supportModules = new Dictionary<string, List<string>>();
        private readonly List<string[]> packages = new List<string[]>();

        public OmsiModule(string dataFile)
        {
            string folder = Path.GetDirectoryName(Path.GetFullPath(dataFile));
            foreach (string line in File.ReadAllLines(dataFile).Select(text => text.Trim()))
            {
                if (line.Length == 0 || line.StartsWith("#", StringComparison.Ordinal))
                {
                    continue;
                }
                string[] fields = line.Split('|').Select(field => field.Trim()).ToArray();
                switch (fields[0])
                {
                    case "connection":
                        connections.Add(new Connection(fields[1]));
                        break;
                    case "model":
                        phoneModels.Add(new PhoneModelInformation(fields[1]));
                        break;
                    case "support":
                        supportModules[fields[1]] = fields.Skip(2).ToList();
                        break;
                    case "package":
                        fields[5] = Path.Combine(folder, fields[5]);
                        packages.Add(fields);
                        break;
                    default:
                        throw new InvalidDataException("Unknown record in " + dataFile + ": " + line);
                }
            }
        }

        public IList<Connection> GetAllConnections()
        {
            return connections;
        }

        public IList<PhoneModelInformation> GetAllPhoneModels()
        {
            return phoneModels;
        }

        /// <summary>
        /// The connection ids that the product type's support module lists; none for a product
        /// type that has no support module.
        /// </summary>
        internal List<string> SupportedConnections(string productType)
        {
            List<string> ids;
            return productType != null && supportModules.TryGetValue(productType, out ids) ? ids : new List<string>();
        }

        internal IList<FirmwareVersion> FirmwareVersions(string modelName)
        {
            return packages
                .Where(fields => fields[1] == modelName)
                .Select(fields => new FirmwareVersion(fields[2], fields[3], fields[4], fields[5]))
                .ToList();
        }

        /// <summary>
        /// Runs the work on a worker thread as an IAsyncResult whose AsyncState is the given
        /// state, calling the callback when it ends.
        /// </summary>
        internal static IAsyncResult Start<T>(Func<T> work, AsyncCallback callback, object state)
        {
            Task<T> task = Task.Factory.StartNew(unused => work(), state);
            if (callback != null)
            {
                task.ContinueWith(done => callback(done));
            }
            return task;
        }

        /// <summary>
        /// Waits for the work and rethrows its failure as it was thrown.
        /// </summary>
        internal static T End<T>(IAsyncResult asyncResult)
        {
            return ((Task<T>)asyncResult).GetAwaiter().GetResult();
        }
    }

    /// <summary>
    /// Reads the firmware packages that can be flashed on a phone model.
    /// </summary>
    public sealed class RecoveryUpdateInformation
    {
        private readonly OmsiModule module;

        public RecoveryUpdateInformation(OmsiModule module, Connection connection)
        {
            this.module = module;
        }

        public IAsyncResult BeginRead(string modelName, AsyncCallback callback, object state)
        {
            return OmsiModule.Start(() => new UpdateInformation(module.FirmwareVersions(modelName)), callback, state);
        }

        public UpdateInformation EndRead(IAsyncResult asyncResult)
        {
            return OmsiModule.End<UpdateInformation>(asyncResult);
        }
    }

    /// <summary>
    /// Flashes a firmware package onto a phone: the package file is sent in chunks, each taking
    /// the time a phone takes to write it.
    /// </summary>
    public sealed class UpdatePhone
    {
        private const int ChunkSize = 4096;
        private const int ChunkWriteMilliseconds = 100;

        public UpdatePhone(OmsiModule module, Connection connection, PhoneIdentifier phone)
        {
        }

        public event EventHandler<ProgressEventArgs> ProgressEvent;

        public IAsyncResult BeginRefurbish(FirmwareVersion firmwareVersion, bool deadPhone, string modelName, AsyncCallback callback, object state)
        {
            return OmsiModule.Start(() => Refurbish(firmwareVersion), callback, state);
        }

        /// <summary>
        /// Rethrows the failure of the refurbish, such as a missing or unreadable package file.
        /// </summary>
        public void EndRefurbish(IAsyncResult asyncResult)
        {
            OmsiModule.End<bool>(asyncResult);
        }

        private bool Refurbish(FirmwareVersion firmwareVersion)
        {
            string activity = "Flashing " + Path.GetFileName(firmwareVersion.PackageFile);
            using (FileStream package = File.OpenRead(firmwareVersion.PackageFile))
            {
                var chunk = new byte[ChunkSize];
                long sent = 0;
                int read;
                while ((read = package.Read(chunk, 0, chunk.Length)) > 0)
                {
                    Thread.Sleep(ChunkWriteMilliseconds);
                    sent += read;
                    ProgressEvent?.Invoke(this, new ProgressEventArgs(100.0 * sent / package.Length, activity));
                }
            }
            return true;
        }
    }
}

namespace Nokia.CareSuite.ProductAdaptation
{
    public interface IOmsi
    {
        OmsiModule GetModule();
    }

    public interface IOmsiLoader
    {
        ICollection<string> LoadSupportModule(string productType);
    }

    /// <summary>
    /// Serves the module read from the host's data file and the support modules it lists.
    /// </summary>
    public sealed class OmsiLoader : IOmsi, IOmsiLoader
    {
        private readonly OmsiModule module;

        public OmsiLoader(OmsiModule module)
        {
            this.module = module;
        }

        public OmsiModule GetModule()
        {
            return module;
        }

        public ICollection<string> LoadSupportModule(string productType)
        {
            return module.SupportedConnections(productType);
        }
    }
}
