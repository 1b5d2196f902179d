/*
 * Shared error text; Load.FileData appends exception details to it.
 */
namespace ReddCoinNet {
	public class Errors {
		public static string errors = string.Empty;
	}
}
