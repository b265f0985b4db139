namespace Gardatra.Security.Licensing
{
	/// <summary>
	/// What a Creative Commons license lets others do with derivative works.
	/// </summary>
	public enum CreativeCommonsDerivative
	{
		Allow = 0,
		ShareAlike = 1,
		Disallow = 2,
		NonDerivative = Disallow
	}
}
