using System;

namespace AlmeLor.SetupWizard {
    /// <summary>
    /// Immutable event data pairing a file name with an integer position, both set once in the
    /// constructor and exposed read-only.
    /// </summary>
    public class TaskFileCopyEventArgs : EventArgs {
        private string file;
        private int position;

        public TaskFileCopyEventArgs(string file, int position) {
            this.file = file;
            this.position = position;
        }

        public string File {
            get { return file; }
        }

        public int Position {
            get { return position; }
        }
    }
}
