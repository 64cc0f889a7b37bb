using System.Collections.Generic;
using System.Linq;
using System.ServiceProcess;
using Microsoft.Win32;

namespace VALNEVIK.Huxley.RF.Framework.PrintingFixes
{
    /// <summary>
    /// Reads the fonts that Windows lists in the registry and repairs the keys whose entries WPF
    /// printing cannot read.
    /// </summary>
    internal static class WindowsFontsUtility
    {
        private const string FontsKeyPath = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Fonts";

        private const string FontCacheServiceName = "FontCache3.0.0.0";

        /// <summary>
        /// A font whose value is not a file name (not a string, or empty) is corrupt.
        /// </summary>
        public static IEnumerable<FontInfo> ScanAllRegistryFonts()
        {
            var fonts = new List<FontInfo>();
            foreach (var root in new[] { Registry.LocalMachine, Registry.CurrentUser })
            {
                using (var key = root.OpenSubKey(FontsKeyPath))
                {
                    if (key == null)
                    {
                        continue;
                    }

                    foreach (var name in key.GetValueNames())
                    {
                        var value = key.GetValue(name) as string;
                        fonts.Add(new FontInfo
                        {
                            RegistryKeyPath = root.Name + "\\" + FontsKeyPath,
                            Name = name,
                            Value = value,
                            IsCorrupt = string.IsNullOrWhiteSpace(value)
                        });
                    }
                }
            }

            return fonts;
        }

        /// <summary>
        /// Deletes every font value in each key that holds a corrupt one, then restarts the WPF
        /// font cache service.
        /// </summary>
        public static void FixRegistryFonts(IEnumerable<FontInfo> corruptFonts)
        {
            foreach (var keyPath in corruptFonts.Select(f => f.RegistryKeyPath).Distinct())
            {
                var root = keyPath.StartsWith(Registry.CurrentUser.Name) ? Registry.CurrentUser : Registry.LocalMachine;
                using (var key = root.OpenSubKey(FontsKeyPath, true))
                {
                    if (key == null)
                    {
                        continue;
                    }

                    foreach (var name in key.GetValueNames())
                    {
                        key.DeleteValue(name, false);
                    }
                }
            }

            using (var service = new ServiceController(FontCacheServiceName))
            {
                if (service.Status != ServiceControllerStatus.Stopped)
                {
                    service.Stop();
                    service.WaitForStatus(ServiceControllerStatus.Stopped);
                }

                service.Start();
            }
        }
    }
}
