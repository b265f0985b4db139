/*
 * Holds one shared Gardatra.Resources.Messages instance, created with these two arguments, and
 * exposes it through Message.
 */
using Gardatra.Resources;

namespace AlmeLor.SetupWizard {
    internal class Messages {
        private Messages() {
        }

        private static Gardatra.Resources.Messages messages = new Gardatra.Resources.Messages("Messages", "AlmeLor.SetupWizard");
        public static Gardatra.Resources.Messages Message {
            get { return messages; }
        }
    }
}
