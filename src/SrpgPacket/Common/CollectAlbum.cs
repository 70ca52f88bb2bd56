namespace SrpgPacket.Common
{
	/// <summary>
	/// Album entry keyed by card kind, synchro and group; IsNew is left false by both constructors.
	/// </summary>
	public class CollectAlbum
	{
		public CollectAlbum()
		{
		}
		/// <summary>
		/// UserID is not set here and stays null until assigned.
		/// </summary>
		public CollectAlbum(E_CARD_KIND category, E_SYNC_ID synchro, byte groupID)
		{
			Category = category;
			Synchro = synchro;
			GroupID = groupID;
		}

		#region メンバー

		/// <summary>
		/// ユーザーID
		/// </summary>
		public string UserID { get; set; }

		/// <summary>
		/// 収集可能なカードの分類
		/// </summary>
		public E_CARD_KIND Category { get; set; }

		/// <summary>
		/// メカ専用シンクロ名
		/// </summary>
		public E_SYNC_ID Synchro { get; set; }

		/// <summary>
		/// グループID
		/// </summary>
		public byte GroupID { get; set; }

		/// <summary>
		/// 図鑑登録済みフラグ
		/// </summary>
		public bool IsNew { get; set; }

		#endregion
	}
}
