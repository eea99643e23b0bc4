/*
 * Checks that this library's BindingFlags, combined with |, hold only the flags put in: HasFlag
 * reports neither InvokeMethod on Public | Instance nor Static on Public | NonPublic.
 */
using GalbeTo.Unity.WinLegacy.Reflection;
using Xunit;

public class BindingFlagsTests
{
    [Fact]
    public void Combined_flags_hold_only_the_flags_set()
    {
        BindingFlags flags = BindingFlags.Public | BindingFlags.Instance;
        Assert.False(flags.HasFlag(BindingFlags.InvokeMethod));
        Assert.False((BindingFlags.Public | BindingFlags.NonPublic).HasFlag(BindingFlags.Static));
    }
}
