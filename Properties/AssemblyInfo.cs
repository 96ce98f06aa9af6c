/*
 * Tells WPF that the default styles of this assembly's controls (DevicesListBox) are in its own
 * themes/generic.xaml, and that it has no theme-specific dictionaries.
 */
using System.Windows;

[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]
