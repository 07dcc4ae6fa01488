/*
 * Holds a single static flag that starts true and is shared program-wide.
 */
namespace cliext
{
	internal struct Toggle
	{
		public static bool value = true;
	}
}
