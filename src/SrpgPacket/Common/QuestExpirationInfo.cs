/*
 * Wraps a single quest expiry time. The parameterless constructor leaves it at default(DateTime).
 */
namespace SrpgPacket.Common
{
    using System;

    public class QuestExpirationInfo
    {
        public DateTime Expiration;

        public QuestExpirationInfo()
        {
        }

        public QuestExpirationInfo(DateTime expiration)
        {
            Expiration = expiration;
        }
    }
}
