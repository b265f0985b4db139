/*
 * Limits which components the designer's reference drop-down offers: only TextBox, ListBox,
 * ComboBox or UserControl instances pass IsValueAllowed.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Gardatra.Windows.Forms
{
  public class ValidationControlConverter : ReferenceConverter
  {
    public ValidationControlConverter(Type type) : base(type)
    {
    }

    protected override bool IsValueAllowed(ITypeDescriptorContext context, object value)
    {
      return value is TextBox || value is ListBox || value is ComboBox || value is UserControl;
    }
  }
}
