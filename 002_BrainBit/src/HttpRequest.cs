/// <summary>
/// A web request; only IHttpRequest names it.
/// </summary>
public class HttpRequest
{
}
