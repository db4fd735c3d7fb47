// Stand-in for the host's preferences, action reporting and tracing services.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Nokia.CareSuite.Preferences
{
    public interface IPreferences
    {
        PreferenceAccessor GetPreferenceAccessor(Type owner);
    }

    /// <summary>
    /// Names the resources that describe a class's preferences.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class DefaultPreferencesAttribute : Attribute
    {
        public DefaultPreferencesAttribute(string resourceName, string displayNameKey)
        {
        }
    }

    /// <summary>
    /// Reads and writes the preferences of one type.
    /// </summary>
    public sealed class PreferenceAccessor
    {
        private readonly FilePreferences store;
        private readonly string prefix;

        internal PreferenceAccessor(FilePreferences store, Type owner)
        {
            this.store = store;
            prefix = owner.FullName + "/";
        }

        /// <summary>
        /// Throws KeyNotFoundException for a key never written.
        /// </summary>
        public T Read<T>(string key)
        {
            return (T)Convert.ChangeType(store.Get(prefix + key), typeof(T), CultureInfo.InvariantCulture);
        }

        public void Write<T>(string key, T value)
        {
            store.Set(prefix + key, Convert.ToString(value, CultureInfo.InvariantCulture));
        }
    }

    /// <summary>
    /// Keeps the preferences in a text file, one "type/key=value" line each, so that they survive
    /// a restart.
    /// </summary>
    public sealed class FilePreferences : IPreferences
    {
        private readonly string path;
        private readonly Dictionary<string, string> values = new Dictionary<string, string>();

        public FilePreferences(string path)
        {
            this.path = path;
            if (File.Exists(path))
            {
                foreach (string line in File.ReadAllLines(path))
                {
                    int separator = line.IndexOf('=');
                    values[line.Substring(0, separator)] = line.Substring(separator + 1);
                }
            }
        }

        public PreferenceAccessor GetPreferenceAccessor(Type owner)
        {
            return new PreferenceAccessor(this, owner);
        }

        internal string Get(string key)
        {
            string value;
            if (!values.TryGetValue(key, out value))
            {
                throw new KeyNotFoundException("No preference " + key);
            }
            return value;
        }

        internal void Set(string key, string value)
        {
            values[key] = value;
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
            File.WriteAllLines(path, values.Select(pair => pair.Key + "=" + pair.Value));
        }
    }
}

namespace Nokia.CareSuite.Reporting.ActionReporting
{
    public enum ActionStatus
    {
        Success,
        Failure
    }

    public sealed class ActionReport
    {
        public ActionReport(string feature, string action, ActionStatus status, Exception error, string message)
        {
            Feature = feature;
            Action = action;
            Status = status;
            Error = error;
            Message = message;
        }

        public string Feature { get; private set; }

        public string Action { get; private set; }

        public ActionStatus Status { get; private set; }

        public Exception Error { get; private set; }

        public string Message { get; private set; }
    }

    public interface IActionReporting
    {
        void Send(ActionReport report);
    }

    /// <summary>
    /// Writes each report as one line to standard output.
    /// </summary>
    public sealed class ConsoleActionReporting : IActionReporting
    {
        public void Send(ActionReport report)
        {
            Console.WriteLine(
                "Action report: feature={0}; action={1}; status={2}; message={3}; error={4}",
                report.Feature,
                report.Action,
                report.Status,
                report.Message,
                report.Error == null ? "none" : report.Error.Message);
        }
    }
}

namespace Nokia.CareSuite.Diagnostics
{
    /// <summary>
    /// Writes errors to standard error, named by the type that traced them.
    /// </summary>
    public static class Tracer<T>
    {
        public static void WriteError(Exception exception)
        {
            Console.Error.WriteLine("{0}: {1}: {2}", typeof(T).Name, exception.GetType().Name, exception.Message);
        }
    }
}
