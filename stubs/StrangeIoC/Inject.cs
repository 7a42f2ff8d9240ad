// Stand-in for StrangeIoC: the [Inject] and [PostConstruct] attributes (global namespace, as the code uses them without a using).
using System;

/// <summary>
/// Marks a public property that the injection binder fills. Without a name the binding is looked
/// up by the property's type alone; with one, by type and name (an enum value such as
/// ContextKeys.CONTEXT_DISPATCHER).
/// </summary>
[AttributeUsage (AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
public class Inject : Attribute
{
	public Inject ()
	{
	}

	public Inject (object name)
	{
		this.name = name;
	}

	public object name { get; set; }
}

/// <summary>
/// Marks a method that runs once every [Inject] property of the instance has been filled.
/// </summary>
[AttributeUsage (AttributeTargets.Method, AllowMultiple = false, Inherited = true)]
public class PostConstruct : Attribute
{
}
