/*
 * Validates every BaseValidator in this component's container whose control is on the same form.
 * For the invalid control that comes first by FlattenedTabIndex, it moves focus there and shows
 * its error; if none fails, it raises Validated. Setting ControlToValidate, or ending designer
 * initialization, hooks the form's Closing event and the Click of buttons placed directly on the
 * form. A click stores the button's CausesValidation flag, and the next Closing runs Validate and
 * cancels the close when it fails.
 */
using System;
using System.ComponentModel;
using System.Runtime.Remoting.Messaging;
using System.Windows.Forms;

namespace Gardatra.Windows.Forms
{
	[DefaultProperty("FormToValidate")]
	public class FormValidator : Component, ISupportInitialize
	{
		private Control control;
		private bool validateClosing;
		private Form hookedForm;
		private bool isInitializing;

		public FormValidator()
		{
		}

		public FormValidator(IContainer container)
		{
			if (container != null) 
			{
				container.Add(this);
			}
		}

		public virtual void BeginInit()
		{
			this.isInitializing = true;
		}

		public virtual void EndInit()
		{
			// ControlToValidate must be set by the end of initialization, because hooking needs
			// its form.
			if (this.control == null)
			{
				throw new InvalidOperationException(
					"The ControlToValidate property should not be null.");
			}

			// The flag is cleared first because HookButtons does nothing while isInitializing is
			// set.
			this.isInitializing = false;
			this.HookButtons();
		}

		[Browsable(false)]
		public Form FormToValidate
		{
			get 
			{
				if (this.control == null) 
				{
					return null;
				}
				return this.control.FindForm();
			}
		}

		[Category("Behavior")]
		[DefaultValue(null)]
		public Control ControlToValidate
		{
			get 
			{
				return this.control;
			}
			set 
			{
				if (this.control != null) 
				{
					// Handlers are removed from the previously hooked form before the control
					// changes.
					this.UnhookButtons();
				}
				this.control = value;
				if (this.control != null) 
				{
					this.HookButtons();
				}
			}
		}

		public virtual bool Validate()
		{
			Form form = this.FormToValidate;

			BaseValidator firstInvalidControl = null;

			foreach(IComponent component in base.Container.Components)
			{
				BaseValidator validator = component as BaseValidator;
				if (validator != null && validator.ControlToValidate.FindForm() == form)
				{
					// Each matching validator first clears the error it showed on an earlier pass,
					// then validates again.
					validator.HideError();
					validator.Validate(false);
					if (!validator.IsValid)
					{
						// Among the invalid validators, the one whose FlattenedTabIndex string
						// compares lowest wins; on equal values the first one found stays.
						if (firstInvalidControl == null)
						{
							firstInvalidControl = validator;
						}
						else if (string.Compare(firstInvalidControl.FlattenedTabIndex,
							validator.FlattenedTabIndex) > 0)
						{
							firstInvalidControl = validator;
						}
					}
				}
			}

			if (firstInvalidControl != null)
			{
				FocusControlEventArgs ee = 
					new FocusControlEventArgs(firstInvalidControl.ControlToValidate);
				this.OnFocusControl(ee);
				if (ee.Focus || ee.ShowBalloonTip)
				{
					// BeginInvoke posts the focus change and tip to the form's message loop, so
					// they run after the current click or Closing handler returns.
					this.FormToValidate.BeginInvoke(
						new ShowErrorDelegate(this.ShowError), 
						new object[] {firstInvalidControl, ee.Focus, ee.ShowBalloonTip});
				}
			}
			else
			{
				this.OnValidated(EventArgs.Empty);
			}

			// the result is valid if there is no invalid control
			return (firstInvalidControl == null);
		}
		
		[Category("Validation")]	
		public event FocusControlEventHandler FocusControl;

		[Category("Validation")]
		public event EventHandler Validated;

		protected virtual void OnFocusControl(FocusControlEventArgs e)
		{
			if (this.FocusControl != null)
			{
				this.FocusControl(this, e);
			}
		}

		protected virtual void OnValidated(EventArgs e)
		{
			if (this.Validated != null)
			{
				this.Validated(this, e);
			}
		}

		private void HookButtons()
		{
			Form form = this.FormToValidate;

			// With no form yet or during initialization nothing is hooked; EndInit or a later
			// ControlToValidate set tries again.
			if (form == null || this.isInitializing)
			{
				return;
			}

			form.Closing += 
				new CancelEventHandler(this.form_Closing);

			// Only direct children of the form are scanned, so buttons inside panels or group
			// boxes are not hooked.
			foreach(Control control in form.Controls)
			{
				Button button = control as Button;
				if (button != null)
				{
					button.Click += new EventHandler(this.button_Click);
				}
			}

			this.hookedForm = form;
		}

		private void UnhookButtons()
		{
			Form form = this.hookedForm;

			if (form == null)
			{
				return;
			}

			form.Closing -= 
				new CancelEventHandler(form_Closing);

			foreach(Control control in form.Controls)
			{
				Button button = control as Button;
				if (button != null)
				{
					button.Click -= new EventHandler(this.button_Click);
				}
			}
		}

		private void form_Closing(object sender, CancelEventArgs e)
		{
			if (this.validateClosing)
			{
				// The flag is used once: this Closing consumes it, so a later close not started by
				// a validating button is not checked.
				e.Cancel = !this.Validate();
				this.validateClosing = false;
			}
		}

		delegate void ShowErrorDelegate(BaseValidator validator, bool focus, bool showBalloonTip);
		[OneWay]
		private void ShowError(BaseValidator validator, bool focus, bool showBalloonTip)
		{
			if (focus)
			{
				validator.ControlToValidate.Focus();
			}
			if (showBalloonTip)
			{
				validator.ShowError();
			}
		}

		private void button_Click(object sender, EventArgs e)
		{
			Button button = (Button)sender;
			this.validateClosing = button.CausesValidation;
		}
	}
}
