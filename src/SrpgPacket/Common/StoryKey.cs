/*
 * Identifies a story chapter by ID and Chapter. Equals is not overridden, so two keys with the
 * same values are still different objects.
 */
namespace SrpgPacket.Common
{
    public class StoryKey
    {
        public ushort ID;
        public byte Chapter;

        public StoryKey(ushort id, byte chapter)
        {
            this.ID = id;
            this.Chapter = chapter;
        }
    }
}
