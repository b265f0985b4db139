/*
 * Contract for a disposable settings page: descriptive properties and visibility, loading,
 * checking and saving of settings, help, and attachment to a dialog's container at a given point.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AlmeLor.Client.Controls.ConfigurationSheets
{
    public interface IConfigurationSheet : IDisposable
    {
        int Priority { get;}
        Type Parent { get;}
        string Category { get;}
        string Title { get;}
        bool Visible { get; set;}

        bool CanSave();
        void LoadSettings();
        void SaveSettings();
        void ShowHelp();
        void Attach(IConfigurationDialog dialog, Control container, Point location);
    }
}
