namespace Gardatra.Data.LightweightDatabase
{
	/// <summary>
	/// A read-only window onto a power-of-two sized region of a page.
	/// </summary>
	internal interface IReadOnlySubPage : IReadOnlyPage, ISubPageBase
	{
	}

	/// <summary>
	/// A writable window onto a power-of-two sized region of a page.
	/// </summary>
	internal interface ISubPage : IReadOnlySubPage, IPage
	{
	}
}
