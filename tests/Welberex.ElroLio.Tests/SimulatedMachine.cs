/*
 * Gives tests static helpers that read and set properties of the simulated touchpad and pointstick
 * through SYNCOMLib and write user and machine registry values. Dispose resets all of it; xUnit
 * disposes the test class after each test, so every test starts from the device defaults, an empty
 * persisted-state list and no Software\Welberex keys.
 */
using System;
using Microsoft.Win32;
using SYNCOMLib;
using Welberex.ElroLio.SystemAccess;

namespace Welberex.ElroLio.Tests
{
    /// <summary>
    /// Base of the tests that run through Configuration.Instance: reads and sets the driver
    /// stand-in through its own interface, and puts the machine, the double-click time and the
    /// registry back after each test.
    /// </summary>
    public abstract class SimulatedMachine : IDisposable
    {
        /// <summary>
        /// Handles passed to SynDeviceClass.Select to pick the touchpad or the pointstick.
        /// </summary>
        protected const int TouchpadHandle = 1;
        protected const int PointstickHandle = 2;
        /// <summary>
        /// Registry keys the tests write; Dispose deletes the whole Software\Welberex tree, so
        /// their values last only one test.
        /// </summary>
        protected const string PlugInConfig = @"Software\Welberex\SynTPEnh\PlugInConfig\TouchpadPS2";
        protected const string SynTP = @"Software\Welberex\SynTP\TouchpadPS2";

        protected static Configuration Config { get { return Configuration.Instance; } }

        /// <summary>
        /// Each call selects a new SynDeviceClass by handle; -1 remains if GetProperty does not
        /// write the value.
        /// </summary>
        protected static int Get(DeviceProperty property, int handle = TouchpadHandle)
        {
            var device = new SynDeviceClass();
            device.Select(handle);
            int value = -1;
            device.GetProperty((int)property, ref value);
            return value;
        }

        protected static void Set(DeviceProperty property, int value, int handle = TouchpadHandle)
        {
            var device = new SynDeviceClass();
            device.Select(handle);
            device.SetProperty((int)property, value);
        }

        protected static void SetUserValue(string key, string name, object value)
        {
            using (RegistryKey k = Registry.CurrentUser.CreateSubKey(key))
            {
                k.SetValue(name, value);
            }
        }

        protected static void SetMachineValue(string key, string name, object value)
        {
            using (RegistryKey k = Registry.LocalMachine.CreateSubKey(key))
            {
                k.SetValue(name, value);
            }
        }

        protected static object GetUserValue(string key, string name)
        {
            using (RegistryKey k = Registry.CurrentUser.OpenSubKey(key))
            {
                // Returns null when the key is missing instead of throwing.
                return k == null ? null : k.GetValue(name);
            }
        }

        public virtual void Dispose()
        {
            // Every simulated device gets its current values rebuilt from its defaults, and its
            // zone actions cleared.
            foreach (SimulatedDevice device in SimulatedDevice.All)
            {
                device.Current.Clear();
                foreach (var entry in device.Defaults)
                {
                    device.Current[entry.Key] = entry.Value;
                }
                device.ZoneActions.Clear();
            }
            // Clearing the persisted states lets Single and Empty assertions count only the
            // current test's saves.
            SynAPIClass.PersistedStates.Clear();
            // Restores the 500 ms double-click time that the button tests derive their speed from.
            Configuration.SystemParametersInfo(32, 500, string.Empty, 1);
            // The false argument keeps a missing tree from throwing.
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\Welberex", false);
            Registry.LocalMachine.DeleteSubKeyTree(@"Software\Welberex", false);
        }
    }
}
