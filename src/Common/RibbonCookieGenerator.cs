/*
 * Declares a contract that turns any given object into a cookie string.
 */
namespace EvnoTec.Windows
{
	[InternalUseOnly]
    public interface ICookieGenerator
    {
        [InternalUseOnly]
        string GenerateCookie(object obj);
    }
}
