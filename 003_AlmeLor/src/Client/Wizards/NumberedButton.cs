namespace AlmeLor.Client.Wizards
{
	/// <summary>
	/// The option of a welcome choice page, as stored under "WelcomeChoice": 0 when none is
	/// checked, then 1 to 4.
	/// </summary>
	public enum NumberedButton
	{
		None = 0,
		First = 1,
		Second = 2,
		Third = 3,
		Fourth = 4
	}
}
