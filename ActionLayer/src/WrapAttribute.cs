using System;

/// <summary>
/// Marks a method that a release build may replace with a plain C# implementation; it changes
/// nothing at run time.
/// </summary>
[AttributeUsage(AttributeTargets.Method)]
public class WrapAttribute : Attribute
{
}
