/*
 * Pairs a mecha UID and an optional character UID with a grid cell. The cell is stored as bytes,
 * so inputs outside 0 to 255 wrap when cast.
 */
namespace SrpgPacket.Common
{
	/// <summary>
	/// テーブル定義
	/// バトルのポジション情報
	/// </summary>
	public class BattlePos
	{
		#region メンバー

		public BattlePos()
		{
		}

		/// <summary>
		/// メカUID
		/// </summary>
		public ulong MechaUID;

		/// <summary>
		/// キャラクターUID
		/// </summary>
		public ulong CharacterUID;

		/// <summary>
		/// Ｘ座標
		/// </summary>
		public byte X;

		/// <summary>
		/// Ｙ座標
		/// </summary>
		public byte Y;

		#endregion

		/// <summary>
		/// CharacterUID keeps its default of 0 here.
		/// </summary>
		public BattlePos(ulong mechaUID, int x, int y)
		{
			MechaUID = mechaUID;
			X = (byte)x;
			Y = (byte)y;
		}

		public BattlePos(ulong mechaUID, ulong characterUID, int x, int y)
		{
			MechaUID = mechaUID;
			CharacterUID = characterUID;
			X = (byte)x;
			Y = (byte)y;
		}

		/// <summary>
		/// The flat index puts three rows in each column: index 7 gives X = 2, Y = 1.
		/// </summary>
		public BattlePos(ulong mechaUID, ulong characterUID, int index)
		{
			MechaUID = mechaUID;
			CharacterUID = characterUID;
			X = (byte)(index / 3);
			Y = (byte)(index % 3);
		}

	}
}
