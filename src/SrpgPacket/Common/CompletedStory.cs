/*
 * Marks one story chapter, identified by ID and Chapter in the same way as StoryKey, as finished,
 * along with a Reward flag.
 */
namespace SrpgPacket.Common
{
    public class CompletedStory
    {
        public ushort ID;
        public byte Chapter;
        public bool Reward;

        public CompletedStory()
        {
        }

        public CompletedStory(ushort id, byte chapter, bool reward)
        {
            this.ID = id;
            this.Chapter = chapter;
            this.Reward = reward;
        }
    }
}
