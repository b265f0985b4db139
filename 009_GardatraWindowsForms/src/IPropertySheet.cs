/*
 * Contract for a disposable property page. It is initialized with an object, attached to a
 * TabPage, raises Modified after edits and commits them in ApplyChanges; Title, MinimumSize and
 * Priority describe the page.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Gardatra.Windows.Forms
{
  public interface IPropertySheet : IDisposable
  {
    string Title
    {
      get;
    }

    Size MinimumSize
    {
      get;
    }

    int Priority
    {
      get;
    }

    bool Initialize(object value);

    void Attach(TabPage page);

    void ApplyChanges();

    void ShowHelp(IWin32Window owner);

    event EventHandler Modified;
  }
}
