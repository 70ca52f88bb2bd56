/*
 * Result of completing a story: its ID and the gift results; GiftResults is null until assigned.
 */
using System.Collections.Generic;

namespace SrpgPacket.Common
{
    public class CompleteStoryResult
    {
        public int ID;
        public List<GiftResult> GiftResults;
    }
}
