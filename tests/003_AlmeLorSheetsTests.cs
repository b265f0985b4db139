using System;
using System.Collections;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using AlmeLor.Client.Controls.ConfigurationSheets;
using AlmeLor.Configuration;
using AlmeLor.PhotoSharing.Data;
using Gardatra.Windows.Forms;
using Xunit;

namespace AlmeLor.Client.Controls.Tests
{
	public class SheetsTests
	{
		private class Dialog : IConfigurationDialog
		{
			public Type Navigated;

			public IConfigurationSheet GetSheet(Type type) { return null; }
			public void Navigate(Type type) { Navigated = type; }
			public void ShowHelp() { }
		}

		/// <summary>
		/// The tabs the property dialog offers for a value: every property sheet of the client
		/// whose static Match takes it, as PropertyDialog finds them.
		/// </summary>
		private static string[] TabsFor(Type valueType)
		{
			object value = System.Runtime.Serialization.FormatterServices.GetUninitializedObject(valueType);
			ArrayList names = new ArrayList();
			foreach (Type type in typeof(IConfigurationSheet).Assembly.GetTypes())
			{
				MethodInfo match = type.GetMethod("Match", BindingFlags.Public | BindingFlags.Static);
				if (type.GetInterface(typeof(IPropertySheet).Name) != null && (bool)match.Invoke(null, new object[] { value }))
					names.Add(type.Name);
			}
			names.Sort();
			return (string[])names.ToArray(typeof(string));
		}

		/// <summary>
		/// The given sheets that the client holds, sorted.
		/// </summary>
		private static string[] Sheets(params string[] names)
		{
			ArrayList held = new ArrayList();
			foreach (string name in names)
				if (typeof(IConfigurationSheet).Assembly.GetType("AlmeLor.Client.Controls.PropertySheets." + name) != null)
					held.Add(name);
			held.Sort();
			return (string[])held.ToArray(typeof(string));
		}

		[Fact]
		public void EachObjectGetsTheTabsThatMatchIt()
		{
			Assert.Equal(Sheets("IdentityAccessRightsPropertySheet", "IdentityGroupsPropertySheet", "InvitationPropertySheet"), TabsFor(typeof(PendingInvitation)));
			Assert.Equal(Sheets("InvitationPropertySheet"), TabsFor(typeof(IncomingInvitation)));
			Assert.Equal(Sheets("AuthorPropertySheet", "CameraPropertySheet", "IdentityAccessRightsPropertySheet", "IdentityGroupsPropertySheet"), TabsFor(typeof(Contact)));
			Assert.Equal(Sheets("EditablePhotoPropertySheet", "MetadataPropertySheet"), TabsFor(typeof(EditablePhotoInfo)));
			Assert.Equal(Sheets("EditableSubmissionPropertySheet", "SubmissionAccessRightsPropertySheet", "SubmissionPropertySheet"), TabsFor(typeof(EditableSubmission)));
			Assert.Contains("InvitationPropertySheet", TabsFor(typeof(PendingInvitation)));
		}

		/// <summary>
		/// The settings dialog takes every sealed sheet and hangs it under its Parent: each Parent
		/// must be one of those sheets, or the page never shows.
		/// </summary>
		[Fact]
		public void EverySettingsSheetHangsInTheTree()
		{
			Gardatra.Windows.Forms.Tests.TestDisplay.Ensure();
			Hashtable sheets = new Hashtable();
			foreach (Type type in typeof(IConfigurationSheet).Assembly.GetTypes())
				if (type.GetInterface(typeof(IConfigurationSheet).Name) != null && type.IsSealed)
					sheets[type] = Activator.CreateInstance(type);
			Assert.True(sheets.Count > 1);
			foreach (IConfigurationSheet sheet in sheets.Values)
			{
				Assert.True(sheet.Parent == null || sheets.Contains(sheet.Parent), sheet.GetType().Name);
				Assert.NotEqual(string.Empty, sheet.Category);
				sheet.Dispose();
			}
		}

		/// <summary>
		/// A section's link asks the dialog the sheet was attached to for its page.
		/// </summary>
		[Fact]
		public void SectionLinkNavigatesTheDialog()
		{
			Gardatra.Windows.Forms.Tests.TestDisplay.Ensure();
			Dialog dialog = new Dialog();
			using (Panel box = new Panel())
			using (SharingSectionSheet sheet = new SharingSectionSheet())
			{
				sheet.Attach(dialog, box, new Point(0, 0));
				Assert.Same(box, ((Control)sheet).Parent);
				typeof(SharingSectionSheet).GetMethod("wizardLink_LinkClicked", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(sheet, new object[] { null, null });
				Assert.Equal(typeof(AddPhotosConfigurationSheet), dialog.Navigated);
			}
		}

		/// <summary>
		/// A sheet shows the stored value and stores the one the user picks.
		/// </summary>
		[Fact]
		public void SheetShowsAndStoresTheSetting()
		{
			Gardatra.Windows.Forms.Tests.TestDisplay.Ensure();
			Settings settings = Settings.Handler;
			int old = settings.GetInt32Value("SourceRotationMode", false);
			try
			{
				using (SourceRotationConfigurationSheet sheet = new SourceRotationConfigurationSheet())
				{
					settings.SetInt32Value("SourceRotationMode", 2);
					sheet.LoadSettings();
					RadioButton always = (RadioButton)typeof(SourceRotationConfigurationSheet).GetField("radioRotationAlways", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(sheet);
					RadioButton never = (RadioButton)typeof(SourceRotationConfigurationSheet).GetField("radioRotationNever", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(sheet);
					Assert.True(always.Checked);
					never.Checked = true;
					sheet.SaveSettings();
					Assert.Equal(0, settings.GetInt32Value("SourceRotationMode", false));
				}
			}
			finally
			{
				settings.SetInt32Value("SourceRotationMode", old);
			}
		}
	}
}
