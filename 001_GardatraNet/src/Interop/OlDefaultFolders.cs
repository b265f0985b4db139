/*
 * Lists the folder kinds passed to GetDefaultFolder and GetSharedDefaultFolder; the numbers are
 * the server's own codes, not a sequence, so keep each value as written.
 */
namespace Gardatra.Net.Interop
{
    internal enum OlDefaultFolders
    {
        olFolderCalendar            =9,
        olFolderContacts            =10,
        olFolderDeletedItems        =3,
        olFolderDrafts              =16,
        olFolderInbox               =6,
        olFolderJournal             =11,
        olFolderNotes               =12,
        olFolderOutbox              =4,
        olFolderSentMail            =5,
        olFolderTasks               =13,
    };
    
}
