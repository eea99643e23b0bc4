namespace GalbeTo.Unity.WinLegacy.Reflection
{
	/// <summary>
	/// Each member is its own bit, the same as in System.Reflection.BindingFlags, with Default as 0.
	/// </summary>
	[System.Flags]
	public enum BindingFlags
	{
		Default = 0,
		Public = 16,
		Instance = 4,
		InvokeMethod = 256,
		NonPublic = 32,
		Static = 8,
		FlattenHierarchy = 64,
		DeclaredOnly = 2,
		IgnoreCase = 1
	}
}
