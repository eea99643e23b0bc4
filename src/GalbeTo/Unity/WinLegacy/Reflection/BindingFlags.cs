namespace GalbeTo.Unity.WinLegacy.Reflection
{
	/// <summary>
	/// Members take implicit values in declaration order, with Default as 0.
	/// </summary>
	[System.Flags]
	public enum BindingFlags
	{
		Default,
		Public,
		Instance,
		InvokeMethod,
		NonPublic,
		Static,
		FlattenHierarchy,
		DeclaredOnly,
		IgnoreCase
	}
}
