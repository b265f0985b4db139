/*
 * A reference converter that accepts only Form instances, so the designer's reference list filters
 * out every other component.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Gardatra.Windows.Forms
{
  public class ValidationFormConverter : ReferenceConverter
  {
    public ValidationFormConverter(Type type) : base(type)
    {
    }

    protected override bool IsValueAllowed(ITypeDescriptorContext context, object value)
    {
      return value is Form;
    }
  }
}
