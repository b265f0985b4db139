/*
 * Maps sensitivity codes; Iso100 is 5, so codes don't follow ISO order.
 */
namespace Gardatra.Drawing.Metadata.MakerNotes
{
	public enum Nikon1SensorSensitivity
	{
		Iso80 = 0,
		Iso160 = 2,
		Iso320 = 4,
		Iso100 = 5
	}
}
