/*
 * Requires one method that writes an item to a given Stream.
 */
using System.IO;

namespace Gardatra.Drawing.Raw
{
    public interface IBadPixelItem
    {
        void Serialize(Stream output);
    }
}
