/*
 * Task lifecycle states, starting from Init at 0.
 */
namespace CielaSpike
{
	public enum TaskState
	{
		Init = 0,
		Running,
		Done,
		Cancelled,
		Error,
	}
}
