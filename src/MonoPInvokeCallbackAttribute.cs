using System;


/// <summary>
/// Trick to support IL2CPP reverse P/Invoke callbacks described in http:///docs.unity3d.com/Manual/PluginsForIOS.html.
/// This is a marker attribute that AOT compiler looks for when pre-building wrappers for reverse P/Invoke callbacks
/// It is not actually be instantiated at runtime
/// </summary>
public sealed class MonoPInvokeCallbackAttribute : Attribute
{
	// Type specifies the delegate type.
	public MonoPInvokeCallbackAttribute(Type type) { }
}
