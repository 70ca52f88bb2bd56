/*
 * Carries the answer to attaching or removing a crystal on a large robot. It reports a result code
 * plus the robot UID and crystal ID involved.
 */
namespace SrpgPacket.Packet
{
    /// <summary>
    /// 説明：クリスタル着脱の応答パケット
    /// パケットの流れ：サーバ⇒クライアント
    /// </summary>
    public class EquipCrystalAck : SrpgProtocolAck
    {
        /// <summary>
        /// Failures split into several groups: missing user data, missing robot or crystal data or
        /// specs, and going past the robot's crystal capacity. The rest are a removal that detached
        /// nothing and save errors for the crystal or robot tables.
        /// </summary>
        public enum E_ERR
        {
            SUCCESS,						// 成功
            NOT_FOUND_USER,					// ユーザ情報が見つからない

            NOT_EXISTS_SPEC,				// クリスタルspcが見つからない
            NOT_EXISTS_MECHA,               // 着けようとした機体が見つからない
            NOT_EXISTS_MECHA_SPEC,          // 着けようとした機体のspecが見つからない
            NOT_EXISTS_CRYSTAL,             // 着けようとしたクリスタルが見つからない
            NOT_EXISTS_CRYSTAL_SPEC,        // 着けようとしたクリスタルのspecが見つからない
            OUT_OF_CRYSTAL_NUMBER,          // クリスタルを着けられる数を超えた
            FAIL_REMOVE,             // 一体も取り外せなかった

            DB_REPLACE_CRYSTAL_ERR,  // クリスタル情報DBテーブル登録に失敗
            DB_REPLACE_MECHA_ERR,    // 大型ロボ情報DBテーブル登録に失敗
        }
        public override ushort ProtocolID() { return (ushort)E_PID.EQUIP_CRYSTAL_ACK; }

        /// <summary>
        /// SUCCESS is 0, so an unset field reads as success.
        /// </summary>
        public E_ERR Err;			                 // エラー情報
        public ulong MechaUID; // 着けた大型ロボのUID
        public int CrystalID; // 着けたクリスタルのID
    }
}
