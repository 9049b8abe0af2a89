/*
 * Declares a nested delegate type whose handlers receive only the sender.
 */
namespace Once.LogicaGlobal
{
	public partial class LogicaGlobal
	{
		public delegate void RegInsertedUpdatedOrDeletedEventHandler(object sender);
	}
}
