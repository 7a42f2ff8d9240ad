/*
 * POST sends a request's fields as a form body, GET as a URL query.
 */
namespace VellaDor.HTTP
{
	public enum HTTPMethods
	{
		GET,
		POST
	}
}
