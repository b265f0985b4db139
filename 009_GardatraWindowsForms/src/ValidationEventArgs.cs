/*
 * Event data for validation handlers. IsValid starts true, so a handler reports failure only by
 * setting it to false.
 */
using System;

namespace Gardatra.Windows.Forms
{
  public class ValidationEventArgs : EventArgs
  {
    private bool isValid=true;

    public ValidationEventArgs() 
    {
    }

    public bool IsValid
    {
      get{return isValid;}
      set{isValid=value;}
    }
  }
}
