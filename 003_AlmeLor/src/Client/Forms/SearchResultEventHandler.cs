/*
 * Handler signature for events that pass a sender and a SearchResultEventArgs.
 */
namespace AlmeLor.Client.Forms
{
	public delegate void SearchResultEventHandler(object sender, SearchResultEventArgs e);
}
