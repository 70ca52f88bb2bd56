/*
 * Reports the outcome of granting one gift: an error code, the kind of gift, a table error and the
 * serialized payload. It also carries mail details when the gift was sent by mail. ToString turns
 * the payload back into readable values by calling the decoder that matches Type. Data must
 * therefore be in the layout that kind's Deserialize expects.
 */
namespace SrpgPacket.Common
{
    using System.Text;
    using SrpgPacket.Common;
    using SrpgPacket.Gift;

    public class GiftResult
    {
        public E_GIFT_ERR Err;              // エラー番号
        public E_GIFT_KIND Type;            // 付与するアイテムの種類
        public E_CSV_TABLE_ERR TableErr;    // テーブルのエラー
        /// <summary>
        /// Encoded form of the granted value. Its layout depends on Type, and it is read back only
        /// through the matching Deserialize call in ToString.
        /// </summary>
        public byte[] Data;                 // 付与するデータ

        public bool IsMail;                 // メールか
        public Mail GiftMail;               // 失敗した場合は失敗したメール

        public GiftResult()
        {
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            // Output starts with the kind, and the switch then appends the decoded value, so a
            // gold gift of 500 reads "GIFT TYPE[GOLD] COUNT[500]". Err, TableErr, IsMail and
            // GiftMail are not included.
            sb.Append(string.Format("GIFT TYPE[{0}]", Type));
            switch (Type)
            {
                case E_GIFT_KIND.GEAR:
                    // Scalar kinds (gear, gold, energy, PvP tickets and experience) each decode to
                    // a single number, printed as COUNT.
                    int gearValue = Gear.Deserialize(Data);
                    sb.Append(string.Format(" COUNT[{0}]", gearValue));
                    break;

                case E_GIFT_KIND.GOLD:
                    int goldValue = Gold.Deserialize(Data);
                    sb.Append(string.Format(" COUNT[{0}]", goldValue));
                    break;

                case E_GIFT_KIND.ENERGY:
                    ushort energyValue = Energy.Deserialize(Data);
                    sb.Append(string.Format(" COUNT[{0}]", energyValue));
                    break;

                case E_GIFT_KIND.PVP_TICKET:
                    ushort pvpTicketValue = PVPTicket.Deserialize(Data);
                    sb.Append(string.Format(" COUNT[{0}]", pvpTicketValue));
                    break;

                case E_GIFT_KIND.LEADER_EXP:
                    int leaderExpValue = LeaderExp.Deserialize(Data);
                    sb.Append(string.Format(" COUNT[{0}]", leaderExpValue));
                    break;

                case E_GIFT_KIND.MILEAGE_EXP:
                    // MILEAGE_EXP is read with the same decoder as LEADER_EXP, so both kinds rely
                    // on that one payload layout.
                    int mileageExpValue = LeaderExp.Deserialize(Data);
                    sb.Append(string.Format(" COUNT[{0}]", mileageExpValue));
                    break;

                case E_GIFT_KIND.MECHA:
                    // Card kinds decode to a full card object. Only its UID, its CardID and, for
                    // mechas, its attribute are shown.
                    MechaCard mecha = Mecha.Deserialize(Data);
                    sb.Append(string.Format(" UID[{0}] CardID[{1}] ATTR[{2}]", mecha.UID, mecha.CardID, mecha.Attr));
                    break;

                case E_GIFT_KIND.CHARACTER:
                    CharacterCard chara = Character.Deserialize(Data);
                    sb.Append(string.Format(" UID[{0}] CardID[{1}]", chara.UID, chara.CardID));
                    break;

                case E_GIFT_KIND.CALL:
                    ushort callValue = Call.Deserialize(Data);
                    sb.Append(string.Format(" CallID[{0}]", callValue));
                    break;

                case E_GIFT_KIND.ITEM:
                    // ITEM and CRYSTAL both decode to an ItemAndCount, and their ID and Count are
                    // printed.
                    ItemAndCount item = Item.Deserialize(Data);
                    sb.Append(string.Format(" ID[{0}] Count[{1}]", item.ID, item.Count));
                    break;

                case E_GIFT_KIND.CRYSTAL:
                    ItemAndCount cryItem = Crystal.Deserialize(Data);
                    sb.Append(string.Format(" ID[{0}] Count[{1}]", cryItem.ID, cryItem.Count));
                    break;

                case E_GIFT_KIND.BOOST:
                    ItemAndExpiration boost = SrpgPacket.Gift.Boost.Deserialize(Data);
                    // BOOST decodes to an ItemAndExpiration, and the expiration is formatted with
                    // the current culture.
                    sb.Append(string.Format(" ID[{0}] Expiration[{1}]", boost.ID, boost.Expiration));
                    break;
            }
            // Any kind without a case above yields only the type prefix.
            return sb.ToString();
        }
    }
}
