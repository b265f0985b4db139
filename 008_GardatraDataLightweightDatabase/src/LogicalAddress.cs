/*
 * Common base type for row locators, both single bucket addresses and join pairs.
 */
namespace Gardatra.Data.LightweightDatabase
{
	internal abstract class LogicalAddress
	{
	}
}
