/*
 * Gives an object an integer position that callers can read with getPosition and write with
 * setPosition.
 */
namespace de.cyteren.integration.uci.java.v30.types
{
	public interface Positionable
	{
		int getPosition();

		void setPosition(int position);
	}
}
