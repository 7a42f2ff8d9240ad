// Stand-in for StrangeIoC: the instance-provider interface, the implicit binder and the namespaces the code only imports.
using System;

namespace strange.framework.api
{
	/// <summary>
	/// Anything that hands out instances by type (the injection binder, ResourceInstanceProvider).
	/// </summary>
	public interface IInstanceProvider
	{
		T GetInstance<T> ();

		object GetInstance (Type key);
	}
}

// The code imports these two namespaces without using a type of them. An empty namespace is not
// visible from another assembly, so each holds an internal marker.
namespace strange.framework.impl { internal static class StrangeNamespaceMarker { } }

namespace strange.extensions.pool.api { internal static class StrangeNamespaceMarker { } }

namespace strange.extensions.implicitBind.api
{
	public interface IImplicitBinder
	{
		void ScanForAnnotatedClasses (string[] usingNamespaces);
	}
}

namespace strange.extensions.implicitBind.impl
{
	using strange.extensions.implicitBind.api;

	/// <summary>
	/// Implicit binding binds classes that carry binding annotations. No class in this code carries
	/// one (no such annotation type exists here), so a scan finds nothing and binds nothing.
	/// </summary>
	public class ImplicitBinder : IImplicitBinder
	{
		public void ScanForAnnotatedClasses (string[] usingNamespaces)
		{
		}
	}
}
