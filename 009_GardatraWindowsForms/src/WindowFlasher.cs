using System;
using System.ComponentModel;
using System.Windows.Forms;

using Gardatra.Windows.Forms.Interop;

namespace Gardatra.Windows.Forms
{
  /// <summary>
  /// Flashes a form's caption and/or taskbar button through FlashWindowEx.
  /// </summary>
  public class WindowFlasher : Component
  {
    // Required designer variable.
    private System.ComponentModel.Container components = null;
    private Form form;
    private FlashParts parts=FlashParts.TaskbarButton;
    private int count;
    private int interval;

    public WindowFlasher(IContainer container)
    {
      ///
      /// Required for Windows.Forms Class Composition Designer support
      ///
      container.Add(this);
      InitializeComponent();
    }

    public WindowFlasher()
    {
      InitializeComponent();
    }

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
        components.Dispose();
      base.Dispose(disposing);
    }

    public Form Form
    {
      get{return form;}
      set{form=value;}
    }

    [DefaultValue(0)]
    [Category("Flash")]
    public int Count
    {
      get{return count;}
      set{count=value;}
    }

    [DefaultValue(0)]
    [Category("Flash")]
    public int Interval
    {
      get{return interval;}
      set{interval=value;}
    }

    [DefaultValue(FlashParts.TaskbarButton)]
    [Category("Flash")]
    public FlashParts Parts
    {
      get{return parts;}
      set{parts=value;}
    }

    public void Start(FlashOperation operation)
    {
      Flash(operation);
    }

    public void Stop()
    {
      // Passes None with no timer or part flags, which stops any flashing in progress.
      FlashParts savedParts=parts;
      parts=FlashParts.None;
      try
      {
        Flash(FlashOperation.None);
      }
      finally
      {
        parts=savedParts;
      }
    }

    private void Flash(FlashOperation operation)
    {
      // Does nothing until Form is assigned.
      if (form==null)
        return;

      Win32.FLASHWINFO info=new Win32.FLASHWINFO(form);
      // Count and Interval are cast to uint, so negative values become very large counts or
      // timeouts.
      info.Count=(uint)Count;
      info.Timeout=(uint)Interval;
      // Adding works as OR here because the operation bits and part bits do not overlap.
      info.Flags=(uint)operation+(uint)Parts;

      Win32.FlashWindowEx(ref info);
    }

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      components = new System.ComponentModel.Container();
    }
  }

  public enum FlashOperation
  {
    None=0x00000000,
    Start=0x00000004, // FLASHW_TIMER
    /// <summary>
    /// Includes the timer bit 0x4 plus the bit that stops the flash when the window comes to the
    /// foreground.
    /// </summary>
    StartUntilActivation=0x0000000C // FLASHW_TIMERNOFG
  }
  
  [Flags]
  public enum FlashParts
  {
    None=0x0,
    WindowCaption=0x1, // FLASHW_CAPTION
    TaskbarButton=0x2, // FLASHW_TRAY
    All=WindowCaption|TaskbarButton
  }
}
