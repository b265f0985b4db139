/*
 * A settings sheet for choosing how web requests reach the network: no proxy, the IE proxy, or a
 * custom host and port with optional credentials. LoadSettings fills the controls from the shared
 * Settings store, and SaveSettings writes them back. The reset link refills the controls from the
 * store's defaults but does not save them. GetHttpProxySettings turns the current, unsaved
 * controls into a mode, an address and credentials, which the check button uses for a test request
 * to the server information URL before showing the result in a balloon tip. The radio and checkbox
 * handlers switch the custom and authentication panels on or off to match.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Net;
using System.Windows.Forms;
using Gardatra.Net;
using AlmeLor.Client.Helpers;
using AlmeLor.Client.Interop;
using AlmeLor.Configuration;
using AlmeLor.PhotoSharing.Configuration;

namespace AlmeLor.Client.Controls.ConfigurationSheets{
public sealed class WebProxyConfigurationSheet:ConfigurationSheetBase{
private System.Windows.Forms.GroupBox groupHTTPProxy;
private System.Windows.Forms.Button buttonConfigureIESettings;
private System.Windows.Forms.Panel panelCustomProxy;
private System.Windows.Forms.CheckBox checkProxyNeedAuthentication;
private System.Windows.Forms.TextBox textProxyPort;
private System.Windows.Forms.Label labelProxyPort;
private System.Windows.Forms.TextBox textProxyName;
private System.Windows.Forms.Label labelProxyName;
private System.Windows.Forms.Panel panelProxyAuthentication;
private System.Windows.Forms.TextBox textProxyPassword;
private System.Windows.Forms.Label labelProxyPassword;
private System.Windows.Forms.TextBox textProxyUserName;
private System.Windows.Forms.Label labelProxyUserName;
private System.Windows.Forms.RadioButton radioProxyCustom;
private System.Windows.Forms.RadioButton radioProxyIE;
private System.Windows.Forms.RadioButton radioProxyNone;
private System.Windows.Forms.Button buttonCheckHTTPProxy;
private System.Windows.Forms.LinkLabel linkResetProxy;
private Gardatra.Windows.Forms.BalloonTip balloonTip;
/// <summary>
/// Holds designer components; Dispose releases them only when called with disposing true.
/// </summary>
private System.ComponentModel.IContainer components=null;

public WebProxyConfigurationSheet()
{
InitializeComponent();
ParentCategory=typeof(NetworkSectionSheet);
UIHelper.SetLinkArea(linkResetProxy);
}

protected override void Dispose(bool disposing)
{
if(disposing)
{
if(components!=null)components.Dispose();
}
base.Dispose(disposing);
}

#region ConfigurationSheetBase Members

public override void LoadSettings()
{
// Each radio is set by comparing against the stored number, so a value matching none of the three
// modes leaves all of them unchecked, and a later SaveSettings then falls through to storing Ie.
int m=this.Settings.GetInt32Value("ProxyMode",false);
radioProxyNone.Checked=(m==(int)WebProxyMode.None);
radioProxyIE.Checked=(m==(int)WebProxyMode.Ie);
radioProxyCustom.Checked=(m==(int)WebProxyMode.Custom);

try
{
string str=this.Settings["ProxyAddress",false];
if(str!=null&&str.Length>0)
{
Uri address=new Uri(str);
textProxyName.Text=address.Host;
textProxyPort.Text=address.Port.ToString(CultureInfo.CurrentUICulture);
}
else
{
textProxyName.Text=string.Empty;
textProxyPort.Text=string.Empty;
}
}
catch
{
textProxyName.Text=string.Empty;
textProxyPort.Text=string.Empty;
}

// The checkbox is derived only from a non-empty stored user name, so a stored password with an
// empty user name leaves authentication unchecked.
checkProxyNeedAuthentication.Checked=this.Settings["ProxyUserName",false].Length>0 ;
textProxyUserName.Text=this.Settings["ProxyUserName",false];
textProxyPassword.Text=this.Settings.GetEncryptedValue("ProxyPassword",false);

base.LoadSettings();
}

public override void SaveSettings()
{
//Save proxy mode
if(radioProxyNone.Checked)
{
this.Settings.SetInt32Value("ProxyMode",(int)WebProxyMode.None);
}
else if(radioProxyCustom.Checked)
{
this.Settings.SetInt32Value("ProxyMode",(int)WebProxyMode.Custom);
}
else
{
this.Settings.SetInt32Value("ProxyMode",(int)WebProxyMode.Ie);
}

//Combine proxy address
string address=textProxyName.Text;
if(address.Length>=7 && string.Compare(address,0,"http://",0,7,true,CultureInfo.InvariantCulture)==0)
this.Settings["ProxyAddress"]=String.Format(CultureInfo.InvariantCulture,"{0}:{1}",address,textProxyPort.Text);
else if(address.Length!=0)
this.Settings["ProxyAddress"]=String.Format(CultureInfo.InvariantCulture,"http://{0}:{1}",address,textProxyPort.Text);
else
this.Settings["ProxyAddress"]=string.Empty;

//Save authentication flag
if(!checkProxyNeedAuthentication.Checked)
{
// Clearing both values when authentication is off keeps earlier credentials from staying in the
// store.
this.Settings["ProxyUserName"]=string.Empty;
this.Settings.SetEncryptedValue("ProxyPassword",string.Empty);
}
else
{
this.Settings["ProxyUserName"]=textProxyUserName.Text;
this.Settings.SetEncryptedValue("ProxyPassword",textProxyPassword.Text);
}

base.SaveSettings();
}

#endregion

#region Public methods

/// <summary>
/// The custom branch builds the address the same way SaveSettings does, but then parses it, so
/// malformed text throws UriFormatException to the caller. None returns nulls for everything; an
/// empty custom host gives a null address.
/// </summary>
public void GetHttpProxySettings(out WebProxyMode mode,out Uri address,out string userName,out string password)
{
if(radioProxyNone.Checked)
{
mode=WebProxyMode.None;
address=null;
userName=null;
password=null;
return;
}

string addressName;

//Is it custom
if(radioProxyCustom.Checked)
{
mode=WebProxyMode.Custom;
addressName=textProxyName.Text;
if(addressName.Length>=7 && string.Compare(addressName,0,"http://",0,7,true,CultureInfo.InvariantCulture)==0)
addressName=String.Format(CultureInfo.InvariantCulture,"{0}:{1}",addressName,textProxyPort.Text);
else if(addressName.Length!=0)
addressName=String.Format(CultureInfo.InvariantCulture,"http://{0}:{1}",addressName,textProxyPort.Text);
else
addressName=string.Empty;

if(addressName!=null && addressName.Length!=0)
{
address=new Uri(addressName);
}
else
address=null;
}
//It's IE proxy configuration
else
{
mode=WebProxyMode.Ie;

//Get system proxy
System.Net.WebProxy proxy=AlmeLor.PhotoSharing.Configuration.WebProxy.GetProxy(Constants.ServerInformationUrl,mode,null,null,null);
address=proxy.Address;
userName=null;
password=null;
if(proxy.Credentials!=null)
{
// Credentials are looked up for the Basic scheme; if none are found, the user name and password
// stay null.
NetworkCredential nc=proxy.Credentials.GetCredential(Constants.ServerInformationUrl,"Basic");
if(nc!=null)
{
userName=nc.UserName;
password=nc.Password;
}
}
// Returning here skips the custom credential handling below, which reads only this sheet's text
// boxes.
return;
}

//Is it without authentication
if(!checkProxyNeedAuthentication.Checked)
{
// Custom mode without authentication returns empty strings, whereas None, and IE without
// credentials, return null.
userName=string.Empty;
password=string.Empty;
return;
}

userName=textProxyUserName.Text;
password=textProxyPassword.Text;
}

#endregion

#region Events processing

private void buttonConfigureIESettings_Click(object sender,EventArgs e)
{
try
{
// Any failure from the native dialog is swallowed, and the sheet's own values are not touched.
NativeMethods.LaunchConnectionDialog(this.Handle);
}
catch
{}
}

private void buttonCheckHTTPProxy_Click(object sender,EventArgs e)
{
WebProxyMode mode;
Uri address;
string userName, password;
try
{
// Only a parse failure of the custom address is caught here and is reported as a connection
// failure.
GetHttpProxySettings(out mode, out address, out userName,out password);
}
catch(UriFormatException)
{
balloonTip.Show(buttonCheckHTTPProxy,Messages.Message[ResPreferences.HTTPProxyConnectFailure],Messages.Message[ResPreferences.CheckResult],SystemIcons.Error,ContentAlignment.TopRight);
return;
}

//1. Check connection
HttpStatusCode statusCode=HttpUtility.GetStatusCode(Constants.ServerInformationUrl,AlmeLor.PhotoSharing.Configuration.WebProxy.GetProxy(Constants.ServerInformationUrl,mode,address,userName,password));
HttpStatusFamily statusFamily=HttpUtility.GetStatusFamily(statusCode);
// Any status family other than these three counts as success. Within the failures, 407 gets the
// authentication message, 404 the connection message, and every other code the general message.
if(statusFamily==HttpStatusFamily.ClientError ||
statusFamily==HttpStatusFamily.ServerError ||
statusFamily==HttpStatusFamily.Unknown)
{
if(statusCode == HttpStatusCode.ProxyAuthenticationRequired)
{
balloonTip.Show(buttonCheckHTTPProxy,Messages.Message[ResPreferences.HTTPProxyAuthenticationFailure],Messages.Message[ResPreferences.CheckResult],SystemIcons.Error,ContentAlignment.TopRight);
}
else if(statusCode == HttpStatusCode.NotFound)
{
balloonTip.Show(buttonCheckHTTPProxy,Messages.Message[ResPreferences.HTTPProxyConnectFailure],Messages.Message[ResPreferences.CheckResult],SystemIcons.Error,ContentAlignment.TopRight);
}
else
{
// The family and the status code are passed as the arguments of the localized format string.
balloonTip.Show(buttonCheckHTTPProxy,string.Format(CultureInfo.CurrentUICulture,Messages.Message[ResPreferences.HTTPProxyFailure],statusFamily,statusCode),Messages.Message[ResPreferences.CheckResult],SystemIcons.Error,ContentAlignment.TopRight);
}
return;
}
else
{
balloonTip.Show(buttonCheckHTTPProxy,Messages.Message[ResPreferences.HTTPProxySuccess],Messages.Message[ResPreferences.CheckResult],SystemIcons.Information,ContentAlignment.TopRight);
}
}

private void linkResetProxy_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
{
// A default mode that matches none of the known values selects IE.
switch(this.Settings.GetInt32DefaultValue("ProxyMode"))
{
case (int)WebProxyMode.None:
this.radioProxyNone.Checked=true;
break;

case (int)WebProxyMode.Custom:
this.radioProxyCustom.Checked=true;
break;

case (int)WebProxyMode.Ie:
default:
this.radioProxyIE.Checked=true;
break;
}

try
{
// An empty, missing or malformed default makes Uri throw, and the catch-all then blanks the host
// and port.
Uri address=new Uri(this.Settings.GetDefaultValue("ProxyAddress"));
this.textProxyName.Text=address.Host;
this.textProxyPort.Text=address.Port.ToString(CultureInfo.CurrentUICulture);
}
catch
{
this.textProxyName.Text=string.Empty;
this.textProxyPort.Text=string.Empty;
}

this.checkProxyNeedAuthentication.Checked=this.Settings.GetDefaultValue("ProxyUserName").Length>0;
this.textProxyUserName.Text=this.Settings.GetDefaultValue("ProxyUserName");
this.textProxyPassword.Text=this.Settings.GetEncryptedDefaultValue("ProxyPassword");

// The link is only marked as visited; the restored values reach the store only through a later
// SaveSettings.
this.linkResetProxy.LinkVisited=true;
}

private void radioProxy_CheckedChanged(object sender,System.EventArgs e)
{
// All three radios share this handler, so it reads the current state of each radio rather than
// relying on the sender.
this.panelCustomProxy.Enabled=this.radioProxyCustom.Checked;
this.buttonConfigureIESettings.Enabled=this.radioProxyIE.Checked;
}

private void checkProxyNeedAuthentication_CheckedChanged(object sender, System.EventArgs e)
{
this.panelProxyAuthentication.Enabled=this.checkProxyNeedAuthentication.Checked;
}

#endregion

/// <summary>
/// Setting Handled discards the keystroke: a letter such as "a" is dropped, while Backspace passes
/// because it is a control character.
/// </summary>
private void IntValidation_KeyPress(object sender,System.Windows.Forms.KeyPressEventArgs e)
{
//Only digits and control characters are allowed.
e.Handled=!(Char.IsDigit(e.KeyChar) || Char.IsControl(e.KeyChar));
}

#region Designer generated code

/// <summary>
/// Required method for Designer support - do not modify
/// the contents of this method with the code editor.
/// </summary>
private void InitializeComponent()
{
System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WebProxyConfigurationSheet));
this.groupHTTPProxy = new System.Windows.Forms.GroupBox();
this.buttonConfigureIESettings = new System.Windows.Forms.Button();
this.panelCustomProxy = new System.Windows.Forms.Panel();
this.checkProxyNeedAuthentication = new System.Windows.Forms.CheckBox();
this.textProxyPort = new System.Windows.Forms.TextBox();
this.labelProxyPort = new System.Windows.Forms.Label();
this.textProxyName = new System.Windows.Forms.TextBox();
this.labelProxyName = new System.Windows.Forms.Label();
this.panelProxyAuthentication = new System.Windows.Forms.Panel();
this.textProxyPassword = new System.Windows.Forms.TextBox();
this.labelProxyPassword = new System.Windows.Forms.Label();
this.textProxyUserName = new System.Windows.Forms.TextBox();
this.labelProxyUserName = new System.Windows.Forms.Label();
this.radioProxyCustom = new System.Windows.Forms.RadioButton();
this.radioProxyIE = new System.Windows.Forms.RadioButton();
this.radioProxyNone = new System.Windows.Forms.RadioButton();
this.buttonCheckHTTPProxy = new System.Windows.Forms.Button();
this.linkResetProxy = new System.Windows.Forms.LinkLabel();
this.balloonTip = new Gardatra.Windows.Forms.BalloonTip();
this.groupHTTPProxy.SuspendLayout();
this.panelCustomProxy.SuspendLayout();
this.panelProxyAuthentication.SuspendLayout();
this.SuspendLayout();
//
// groupHTTPProxy
//
resources.ApplyResources(this.groupHTTPProxy, "groupHTTPProxy");
this.groupHTTPProxy.Controls.Add(this.buttonConfigureIESettings);
this.groupHTTPProxy.Controls.Add(this.panelCustomProxy);
this.groupHTTPProxy.Controls.Add(this.radioProxyCustom);
this.groupHTTPProxy.Controls.Add(this.radioProxyIE);
this.groupHTTPProxy.Controls.Add(this.radioProxyNone);
this.groupHTTPProxy.FlatStyle = System.Windows.Forms.FlatStyle.System;
this.groupHTTPProxy.Name = "groupHTTPProxy";
this.groupHTTPProxy.TabStop = false;
//
// buttonConfigureIESettings
//
resources.ApplyResources(this.buttonConfigureIESettings, "buttonConfigureIESettings");
this.buttonConfigureIESettings.Name = "buttonConfigureIESettings";
this.buttonConfigureIESettings.Click += new System.EventHandler(this.buttonConfigureIESettings_Click);
//
// panelCustomProxy
//
resources.ApplyResources(this.panelCustomProxy, "panelCustomProxy");
this.panelCustomProxy.Controls.Add(this.checkProxyNeedAuthentication);
this.panelCustomProxy.Controls.Add(this.textProxyPort);
this.panelCustomProxy.Controls.Add(this.labelProxyPort);
this.panelCustomProxy.Controls.Add(this.textProxyName);
this.panelCustomProxy.Controls.Add(this.labelProxyName);
this.panelCustomProxy.Controls.Add(this.panelProxyAuthentication);
this.panelCustomProxy.Name = "panelCustomProxy";
//
// checkProxyNeedAuthentication
//
resources.ApplyResources(this.checkProxyNeedAuthentication, "checkProxyNeedAuthentication");
this.checkProxyNeedAuthentication.FlatStyle = System.Windows.Forms.FlatStyle.System;
this.checkProxyNeedAuthentication.Name = "checkProxyNeedAuthentication";
this.checkProxyNeedAuthentication.CheckedChanged += new System.EventHandler(this.checkProxyNeedAuthentication_CheckedChanged);
//
// textProxyPort
//
resources.ApplyResources(this.textProxyPort, "textProxyPort");
this.textProxyPort.Name = "textProxyPort";
this.textProxyPort.KeyPress+=new KeyPressEventHandler(this.IntValidation_KeyPress);
//
// labelProxyPort
//
resources.ApplyResources(this.labelProxyPort, "labelProxyPort");
this.labelProxyPort.FlatStyle = System.Windows.Forms.FlatStyle.System;
this.labelProxyPort.Name = "labelProxyPort";
this.labelProxyPort.UseMnemonic = false;
//
// textProxyName
//
resources.ApplyResources(this.textProxyName, "textProxyName");
this.textProxyName.Name = "textProxyName";
//
// labelProxyName
//
resources.ApplyResources(this.labelProxyName, "labelProxyName");
this.labelProxyName.FlatStyle = System.Windows.Forms.FlatStyle.System;
this.labelProxyName.Name = "labelProxyName";
this.labelProxyName.UseMnemonic = false;
//
// panelProxyAuthentication
//
resources.ApplyResources(this.panelProxyAuthentication, "panelProxyAuthentication");
this.panelProxyAuthentication.Controls.Add(this.textProxyPassword);
this.panelProxyAuthentication.Controls.Add(this.labelProxyPassword);
this.panelProxyAuthentication.Controls.Add(this.textProxyUserName);
this.panelProxyAuthentication.Controls.Add(this.labelProxyUserName);
this.panelProxyAuthentication.Name = "panelProxyAuthentication";
//
// textProxyPassword
//
resources.ApplyResources(this.textProxyPassword, "textProxyPassword");
this.textProxyPassword.Name = "textProxyPassword";
this.textProxyPassword.PasswordChar = '*';
//
// labelProxyPassword
//
resources.ApplyResources(this.labelProxyPassword, "labelProxyPassword");
this.labelProxyPassword.FlatStyle = System.Windows.Forms.FlatStyle.System;
this.labelProxyPassword.Name = "labelProxyPassword";
this.labelProxyPassword.UseMnemonic = false;
//
// textProxyUserName
//
resources.ApplyResources(this.textProxyUserName, "textProxyUserName");
this.textProxyUserName.Name = "textProxyUserName";
//
// labelProxyUserName
//
resources.ApplyResources(this.labelProxyUserName, "labelProxyUserName");
this.labelProxyUserName.FlatStyle = System.Windows.Forms.FlatStyle.System;
this.labelProxyUserName.Name = "labelProxyUserName";
this.labelProxyUserName.UseMnemonic = false;
//
// radioProxyCustom
//
resources.ApplyResources(this.radioProxyCustom, "radioProxyCustom");
this.radioProxyCustom.FlatStyle = System.Windows.Forms.FlatStyle.System;
this.radioProxyCustom.Name = "radioProxyCustom";
this.radioProxyCustom.CheckedChanged += new System.EventHandler(this.radioProxy_CheckedChanged);
//
// radioProxyIE
//
resources.ApplyResources(this.radioProxyIE, "radioProxyIE");
this.radioProxyIE.FlatStyle = System.Windows.Forms.FlatStyle.System;
this.radioProxyIE.Name = "radioProxyIE";
this.radioProxyIE.CheckedChanged += new System.EventHandler(this.radioProxy_CheckedChanged);
//
// radioProxyNone
//
resources.ApplyResources(this.radioProxyNone, "radioProxyNone");
this.radioProxyNone.FlatStyle = System.Windows.Forms.FlatStyle.System;
this.radioProxyNone.Name = "radioProxyNone";
this.radioProxyNone.CheckedChanged += new System.EventHandler(this.radioProxy_CheckedChanged);
//
// buttonCheckHTTPProxy
//
resources.ApplyResources(this.buttonCheckHTTPProxy, "buttonCheckHTTPProxy");
this.buttonCheckHTTPProxy.Name = "buttonCheckHTTPProxy";
this.buttonCheckHTTPProxy.Click += new System.EventHandler(this.buttonCheckHTTPProxy_Click);
//
// linkResetProxy
//
resources.ApplyResources(this.linkResetProxy, "linkResetProxy");
this.linkResetProxy.FlatStyle = System.Windows.Forms.FlatStyle.System;
this.linkResetProxy.Name = "linkResetProxy";
this.linkResetProxy.TabStop = true;
this.linkResetProxy.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkResetProxy_LinkClicked);
//
// WebProxyConfigurationSheet
//
this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
this.AccessibleName = resources.GetString("$this.AccessibleName");
this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
resources.ApplyResources(this, "$this");
this.Category = resources.GetString("$this.Category");
this.Controls.Add(this.groupHTTPProxy);
this.Controls.Add(this.buttonCheckHTTPProxy);
this.Controls.Add(this.linkResetProxy);
this.Name = "WebProxyConfigurationSheet";
this.Priority = 4;
this.Title = resources.GetString("$this.Title");
this.Controls.SetChildIndex(this.linkResetProxy, 0);
this.Controls.SetChildIndex(this.buttonCheckHTTPProxy, 0);
this.Controls.SetChildIndex(this.groupHTTPProxy, 0);
this.groupHTTPProxy.ResumeLayout(false);
this.panelCustomProxy.ResumeLayout(false);
this.panelProxyAuthentication.ResumeLayout(false);
this.ResumeLayout(false);

}
#endregion

}//public sealed class WebProxyConfigurationSheet
}//namespace AlmeLor.Client.Controls.ConfigurationSheets
