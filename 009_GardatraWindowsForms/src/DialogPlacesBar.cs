/*
 * Customises the places bar of the common file dialogs for this process only. DialogPlace holds
 * either a folder path or a SpecialFolder, and DialogPlacesBar collects them. Apply redirects
 * HKEY_CURRENT_USER for the process to a private key under Software\Gardatra and writes the
 * PlacesBar policy values there. Reset lifts the redirection and deletes the private key; Apply
 * calls it first, so Apply can be repeated.
 */
using System;
using System.IO;
using System.Globalization;
using System.Windows.Forms;
using Microsoft.Win32;
using Gardatra.IO;
using Gardatra.Windows.Forms.Interop;

namespace Gardatra.Windows.Forms
{
    public class DialogPlace
    {
        private string folderPath;
        private SpecialFolder specialFolder;
        
        public DialogPlace(string folderPath) {
            this.folderPath = folderPath;
        }
        
        /// <summary>
        /// Leaves folderPath null, which is what marks the place as a special folder; a null path
        /// given to the other constructor is treated the same way.
        /// </summary>
        public DialogPlace(SpecialFolder specialFolder) {
            this.specialFolder = specialFolder;
        }
        
        public string FolderPath {
            get {return folderPath;}
        }
        
        public SpecialFolder SpecialFolder {
            get {return specialFolder;}
        }
        
        public bool IsSpecialFolder {
            get {return folderPath == null;}
        }
    }
    
    public class DialogPlacesBar : System.Collections.CollectionBase
    {
        private const string gardatraKeyName     = "Software\\Gardatra\\";
        private const string placesBarKeyName = "Software\\Microsoft\\Windows\\CurrentVersion\\Policies\\ComDlg32\\PlacesBar";
        /// <summary>
        /// Example: for "C:\App\Tool.EXE" this is "Software\Gardatra\tool".
        /// </summary>
        private readonly string processKeyName  = gardatraKeyName + Path.GetFileNameWithoutExtension(Application.ExecutablePath).ToLower(CultureInfo.InvariantCulture);
        
        /// <summary>
        /// fakeKey stays open while the override is active and doubles as the marker Reset checks;
        /// overriddenKey is the native handle handed to the override.
        /// </summary>
        private RegistryKey fakeKey;
        private IntPtr      overriddenKey;
        
        public int Add(DialogPlace place) {
            return InnerList.Add(place);
        }
        
        public void Insert(int index, DialogPlace place) {
            InnerList.Insert(index, place);
            
        }
        
        public void Remove(DialogPlace place) {
            InnerList.Remove(place);
        }
        
        public bool Contains(DialogPlace place) {
            return InnerList.Contains(place);
        }
        
        public int IndexOf(DialogPlace place) {
            return InnerList.IndexOf(place);
        }
        
        public void CopyTo(DialogPlace[] array, int arrayIndex) {
            InnerList.CopyTo(array, arrayIndex);
        }
        
        public DialogPlace this[int index] {
            get {return (DialogPlace)InnerList[index];}
        }
        
        public void Apply() 
        {
            Reset();
            
            if (Count == 0) return;
                
            fakeKey = Registry.CurrentUser.CreateSubKey(processKeyName);
            // Opens the same key as a native handle and makes it stand in for HKEY_CURRENT_USER in
            // this process, so later HKEY_CURRENT_USER paths resolve beneath it.
            Win32.RegCreateKey(Win32.HKEY_CURRENT_USER, processKeyName, out overriddenKey);
            Win32.RegOverridePredefKey(Win32.HKEY_CURRENT_USER, overriddenKey);
            
            // Opened after the override, so this PlacesBar key is created under the process key
            // rather than in the user's real policy key.
            using(RegistryKey placesBar = Registry.CurrentUser.CreateSubKey(placesBarKeyName))
            {
                for (int i = 0; i < Count; i++)  
                {
                    DialogPlace place = this[i];
                    // Value names follow the list index, so a null entry leaves a gap: places at 0
                    // and 2 with null at 1 write only Place0 and Place2; special folders are
                    // stored as their integer value, paths as strings.
                    if (place != null) {
                        if (place.IsSpecialFolder) {
                            placesBar.SetValue("Place" + i.ToString(CultureInfo.InvariantCulture), (int) place.SpecialFolder);
                        } else {
                            placesBar.SetValue("Place" + i.ToString(CultureInfo.InvariantCulture), place.FolderPath);
                        }
                    }
                }
            }                
        }
        
        public void Reset() 
        {
            if (fakeKey == null) return;

            // The override is lifted before the deletes below so that they act on the real hive.
            Win32.RegOverridePredefKey(Win32.HKEY_CURRENT_USER, IntPtr.Zero);
            Win32.RegCloseKey(overriddenKey);
            
            fakeKey.Close();
            fakeKey = null;
            
            Registry.CurrentUser.DeleteSubKeyTree(processKeyName);
            
            bool gardatraKeyIsEmpty;
            using(RegistryKey gardatraKey = Registry.CurrentUser.CreateSubKey(gardatraKeyName)) {
                gardatraKeyIsEmpty = gardatraKey.SubKeyCount == 0 && gardatraKey.ValueCount == 0; 
            }
            
            // The shared Gardatra key is deleted only when no other process key or value is left
            // under it.
            if (gardatraKeyIsEmpty) Registry.CurrentUser.DeleteSubKey(gardatraKeyName);
        }
    }
}
