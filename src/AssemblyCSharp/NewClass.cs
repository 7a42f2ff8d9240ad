/*
 * Declares an empty class that has only a parameterless constructor.
 */
namespace AssemblyCSharp
{
	public class NewClass
	{
		public NewClass ()
		{
		}
	}
}
