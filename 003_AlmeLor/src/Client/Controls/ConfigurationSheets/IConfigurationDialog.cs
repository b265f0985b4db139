/*
 * Contract between a configuration dialog and its sheets: sheet lookup by type, navigation and
 * help.
 */
using System;
using System.Windows.Forms;

namespace AlmeLor.Client.Controls.ConfigurationSheets
{
    public interface IConfigurationDialog
    {
        IConfigurationSheet GetSheet(Type type);
        void Navigate(Type type);
        void ShowHelp();
    }
}
