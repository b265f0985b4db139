/*
 * Sub-page sizes double at each step, from 64 up to 32K; MaxValue names the largest.
 */
namespace Gardatra.Data.LightweightDatabase
{
	internal enum SubPageSize
	{
		SubPage64,
		SubPage128,
		SubPage256,
		SubPage512,
		SubPage1K,
		SubPage2K,
		SubPage4K,
		SubPage8K,
		SubPage16K,
		SubPage32K,

		MaxValue = SubPage32K
	}

	internal interface ISubPageBase
	{
		SubPageSize SubPageSize { get; }
	}
}
