/*
 * Carries a connectivity change to event handlers: the connectivity, the modified connectivity and
 * a bool value. All three are fixed at construction and exposed read-only, and only code in the
 * same assembly can create an instance.
 */
using System;

namespace AlmeLor.PhotoSharing.Data {
    public class ConnectivityEventArgs : EventArgs {
        private Connectivity connectivity;
        private Connectivity modifiedConnectivity;
        private bool value;

        internal ConnectivityEventArgs( Connectivity connectivity, Connectivity modifiedConnectivity, bool value ) {
            this.connectivity = connectivity;
            this.modifiedConnectivity = modifiedConnectivity;
            this.value = value;
        }

        public Connectivity ModifiedConnectivity {
            get {
                return this.modifiedConnectivity;
            }
        }

        public bool Value {
            get {
                return this.value;
            }
        }

        public Connectivity Connectivity {
            get {
                return this.connectivity;
            }
        }
    }
}
