/*
 * Stores integer values under arbitrary object keys in a Hashtable, with adding, removal, indexed
 * reads and writes, key listing and an emptiness check.
 */
using System.Collections;

namespace AlmeLor.Client.Controls {
    public class SubmissionTreeViewState {
        
        private Hashtable viewState = new Hashtable();

        public SubmissionTreeViewState() {}

        public ICollection Keys {
            get { return viewState.Keys; }
        }
    
        public void Add( object key, int value ) {
            // Throws if the key already exists, whereas the indexer setter overwrites.
            viewState.Add( key, value );
        }
    
        public void Remove( object key ) {
            viewState.Remove( key );
        }
    
        public int this[ object key ] {
            // A missing key reads as null, so this unboxing cast throws.
            get {return (int)viewState[key];}
            set {viewState[ key ] = value;}
        }

        public bool IsEmpty {
            get {return viewState.Count == 0;}
        }
    }
}
