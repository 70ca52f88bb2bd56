/*
 * Declares a class with no members in the SrpgPacket namespace.
 */
namespace SrpgPacket
{
	public class IMechaGradeTable
	{
	}
}
