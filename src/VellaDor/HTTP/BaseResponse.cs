namespace VellaDor.HTTP
{
	/// <summary>
	/// Base of every server answer; each request reads its own fields from the response body.
	/// </summary>
	public class BaseResponse
	{
	}
}
