using System;

namespace SyderRetro
{
	public static class ReflectionUtils
	{
		/// <summary>
		/// The type of that full name in the assembly of assemblyOwner, or null.
		/// </summary>
		public static Type GetTypeUsingAssembly( string typeName, object assemblyOwner ) {
			return assemblyOwner.GetType().Assembly.GetType( typeName );
		}
	}
}
