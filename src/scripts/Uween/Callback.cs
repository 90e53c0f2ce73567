/*
 * Declares a callback delegate that takes no arguments and returns nothing.
 */
namespace Uween
{
	public delegate void Callback();
}
