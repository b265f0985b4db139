/*
 * Lets code create the mail client's application object by calling new on the OutlookApplication
 * interface: CoClass points that call at OutlookApplicationCreator. The creator's base constructor
 * creates the COM object registered as Outlook.Application. Each member shown here then forwards
 * to that object through the Application property.
 */
using System;
using System.Runtime.InteropServices;

namespace Gardatra.Net.Interop
{
	/// <summary>
	/// The mail client's application object.
	/// </summary>
	[ComImport, Guid("00063001-0000-0000-C000-000000000046"), CoClass(typeof(OutlookApplicationCreator))]
	internal interface OutlookApplication : IOutlookApplication
	{
	}

	/// <summary>
	/// Creates the mail client's application (Outlook.Application) and passes every member on to
	/// it.
	/// </summary>
	internal class OutlookApplicationCreator : ComCreator, OutlookApplication
	{
		/// <summary>
		/// The host is created here rather than on first use, so a missing ProgID or host assembly
		/// throws COMException from the constructor.
		/// </summary>
		public OutlookApplicationCreator() : base("Outlook.Application", typeof(OutlookApplication)) {}

		private OutlookApplication Application
		{
			// Instance is the proxy created for this interface, so every call through it is passed
			// on by name and argument count to the host.
			get { return (OutlookApplication) Instance; }
		}

		/// <summary>
		/// Object results come back wrapped in a new proxy, so chained members go through the same
		/// forwarding.
		/// </summary>
		public OutlookApplication OutlookApplication { get { return Application.OutlookApplication; } }
		public int Class { get { return Application.Class; } }
		public NameSpace Session { get { return Application.Session; } }
		public object Parent { get { return Application.Parent; } }
		public object Assistant { get { return Application.Assistant; } }
		public string Name { get { return Application.Name; } }
		public string Version { get { return Application.Version; } }
		public object ActiveExplorer() { return Application.ActiveExplorer(); }
		public object ActiveInspector() { return Application.ActiveInspector(); }
		/// <summary>
		/// If the host's parameter is a different primitive type, ItemType is converted to it
		/// before the call.
		/// </summary>
		public object CreateItem(int ItemType) { return Application.CreateItem(ItemType); }
		public object CreateItemFromTemplate(string TemplatePath, object InFolder) { return Application.CreateItemFromTemplate(TemplatePath, InFolder); }
		public object CreateObject(string ObjectName) { return Application.CreateObject(ObjectName); }
		public NameSpace GetNamespace(string Type) { return Application.GetNamespace(Type); }
		public void Quit() { Application.Quit(); }
		public object COMAddIns { get { return Application.COMAddIns; } }
		public object Explorers { get { return Application.Explorers; } }
		public object Inspectors { get { return Application.Inspectors; } }
		public object LanguageSettings { get { return Application.LanguageSettings; } }
		public string ProductCode { get { return Application.ProductCode; } }
		public object AnswerWizard { get { return Application.AnswerWizard; } }
		/// <summary>
		/// The setter reaches the host as a call named set_FeatureInstall with one argument.
		/// </summary>
		public int FeatureInstall { get { return Application.FeatureInstall; } set { Application.FeatureInstall = value; } }
		public object ActiveWindow() { return Application.ActiveWindow(); }
	}
}
