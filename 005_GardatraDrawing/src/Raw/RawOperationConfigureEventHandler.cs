/*
 * Event delegate that takes the sender and a RawOperationConfigureEventArgs instance.
 */
namespace Gardatra.Drawing.Raw
{
    public delegate void RawOperationConfigureEventHandler(object sender, RawOperationConfigureEventArgs e);
}
