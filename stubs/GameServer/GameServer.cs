// Stands in for the game server: it answers the battle library's check requests (Check*Req, sent
// through IBattleSystemManager.SendPacket) with their Check*Ack as the client reads them, the JSON
// gzipped. Each answer is built from the request it got and from the small store the host hands in
// (the user's cards, the saved formations, the helpers, the gear). Not a game server: no accounts,
// rewards, costs or persistence.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using SrpgPacket;
using SrpgPacket.BattleSupport;
using SrpgPacket.Common;
using SrpgPacket.Packet.Battle;
using SrpgPacket.Packet.Client;

namespace GameServer
{
	/// <summary>
	/// What the server knows of the one user: filled by the host (from its data file).
	/// </summary>
	public class ServerStore
	{
		public int UserGear;
		public int ReviveGear;
		public int HelpHours;
		public Dictionary<string, List<BattlePos>> BattlePositions = new Dictionary<string, List<BattlePos>>();
		public Dictionary<int, BattleObjectInfo> NpcHelpers = new Dictionary<int, BattleObjectInfo>();
		public Dictionary<string, BattleObjectInfo> UserHelpers = new Dictionary<string, BattleObjectInfo>();
		/// <summary>
		/// Each PvP user's defence formation: the units by slot (X * 3 + Y, as that user placed them).
		/// </summary>
		public Dictionary<string, Dictionary<int, BattleObjectInfo>> PvpUsers = new Dictionary<string, Dictionary<int, BattleObjectInfo>>();

		/// <summary>
		/// The user's cards and the stat tables, from which the server works out the player units.
		/// </summary>
		[JsonIgnore]
		public ICardStatHelper Cards;
	}

	public class BattleCheckServer
	{
		class StageRecord
		{
			public int StageID;
			public List<BattleObject> Players;
			public int ReviveCount;
		}

		readonly ServerStore m_store;
		readonly Dictionary<ushort, Func<string, object>> m_handlers = new Dictionary<ushort, Func<string, object>>();
		readonly Dictionary<ulong, StageRecord> m_stages = new Dictionary<ulong, StageRecord>();
		ulong m_lastStageUID;
		int m_lastClearedStageID;

		public BattleCheckServer(ServerStore store)
		{
			m_store = store;
			m_handlers.Add(new CheckEnterStageReq().ProtocolID(), json => EnterStage(JsonNet.ToObject<CheckEnterStageReq>(json)));
			m_handlers.Add(new CheckStartWaveReq().ProtocolID(), json => StartWave(JsonNet.ToObject<CheckStartWaveReq>(json)));
			m_handlers.Add(new CheckGetBattlePositionReq().ProtocolID(), json => GetBattlePosition(JsonNet.ToObject<CheckGetBattlePositionReq>(json)));
			m_handlers.Add(new CheckReviveAllReq().ProtocolID(), json => ReviveAll(JsonNet.ToObject<CheckReviveAllReq>(json)));
			m_handlers.Add(new CheckCallHelperReq().ProtocolID(), json => CallHelper(JsonNet.ToObject<CheckCallHelperReq>(json)));
			m_handlers.Add(new CheckEndStageReq().ProtocolID(), json => EndStage(JsonNet.ToObject<CheckEndStageReq>(json)));
		}

		/// <summary>
		/// One request as it comes over the wire (its protocol ID and JSON body); the reply body.
		/// </summary>
		public byte[] Receive(ushort protocolID, string json)
		{
			Func<string, object> handler;
			if (!m_handlers.TryGetValue(protocolID, out handler))
			{
				throw new NotSupportedException("The game server stand-in does not answer protocol " + protocolID);
			}
			MemoryStream body = new MemoryStream();
			using (GZipStream zip = new GZipStream(body, CompressionMode.Compress))
			{
				byte[] reply = Encoding.UTF8.GetBytes(JsonNet.ToJson(handler(json)));
				zip.Write(reply, 0, reply.Length);
			}
			return body.ToArray();
		}

		CheckEnterStageAck EnterStage(CheckEnterStageReq req)
		{
			CheckEnterStageAck ack = new CheckEnterStageAck();
			ack.StageID = req.StageID;
			ack.EventID = req.EventID;
			ack.Difficulty = req.Difficulty;
			ack.CombinationSetID = req.CombinationSetID;
			ack.ServerDateTime = DateTime.Now;
			ack.LastCostUpdate = ack.ServerDateTime;
			ack.EnterCostType = E_COST_TYPE.NONE;
			if (req.BattlePosList == null || req.BattlePosList.Count == 0)
			{
				ack.Err = EnterStageAck.E_ERR.EMPTY_BATTLE_POS;
				return ack;
			}
			// The units as the server works them out from the user's cards; a card the user does not hold is refused.
			List<BattleObject> players = new BattleObjectFactory(m_store.Cards).CreateBattleObjects(req.BattlePosList);
			if (players.Count != req.BattlePosList.Count)
			{
				ack.Err = EnterStageAck.E_ERR.INVALID_MECHA;
				return ack;
			}
			players.ForEach(p => p.IsPlayerTeam = true);
			// A PvP entry names its opponent: the opponent's formation is sent as it is stored.
			if (!string.IsNullOrEmpty(req.PvpOpponentUserID))
			{
				Dictionary<int, BattleObjectInfo> opponent;
				if (!m_store.PvpUsers.TryGetValue(req.PvpOpponentUserID, out opponent))
				{
					ack.Err = EnterStageAck.E_ERR.NOT_FOUND_PVP_ENEMY;
					return ack;
				}
				ack.PvpOpponentBatleInfosStr = JsonNet.ToJson(opponent);
			}
			ack.StageUID = ++m_lastStageUID;
			ack.Players = players;
			m_stages.Add(ack.StageUID, new StageRecord { StageID = req.StageID, Players = players });
			return ack;
		}

		CheckStartWaveAck StartWave(CheckStartWaveReq req)
		{
			CheckStartWaveAck ack = new CheckStartWaveAck();
			ack.StageUID = req.StageUID;
			ack.PvpUserID = req.PvpUserID;
			if (!m_stages.ContainsKey(req.StageUID))
			{
				ack.Err = EnterStageAck.E_ERR.NOT_EXISTS_BATTLE_INFO;
			}
			return ack;
		}

		CheckGetBattlePositionAck GetBattlePosition(CheckGetBattlePositionReq req)
		{
			CheckGetBattlePositionAck ack = new CheckGetBattlePositionAck();
			ack.BattlePositionID = req.BattlePositionID;
			ack.LocalPositionSet = new List<List<BattlePos>>();
			List<BattlePos> saved;
			if (m_store.BattlePositions.TryGetValue(req.BattlePositionID, out saved))
			{
				ack.LocalPositionSet.Add(saved.ToList());
			}
			return ack;
		}

		CheckReviveAllAck ReviveAll(CheckReviveAllReq req)
		{
			CheckReviveAllAck ack = new CheckReviveAllAck();
			StageRecord stage;
			if (!m_stages.TryGetValue(req.StageUID, out stage))
			{
				ack.Err = ReviveAllAck.E_ERR.NOT_FOUND_BATTLE_STAGE;
			}
			else if (m_store.UserGear < m_store.ReviveGear)
			{
				ack.Err = ReviveAllAck.E_ERR.NOT_ENOUGH_GEAR;
			}
			else
			{
				m_store.UserGear -= m_store.ReviveGear;
				ack.ReviveCount = ++stage.ReviveCount;
				ack.ConsumeGear = m_store.ReviveGear;
				ack.Players = stage.Players;
			}
			ack.UserGear = m_store.UserGear;
			return ack;
		}

		CheckCallHelperAck CallHelper(CheckCallHelperReq req)
		{
			CheckCallHelperAck ack = new CheckCallHelperAck();
			ack.CallHelperType = req.CallHelperType;
			ack.CallHelperUserID = req.CallHelperUserID;
			ack.NPCHelperId = req.NPCHelperId;
			ack.NPCAttribute = req.NPCAttribute;
			ack.IsFriend = req.CallHelperType == E_CALL_HELPER_TYPE.FRIEND;
			BattleObjectInfo helper = req.CallHelperType == E_CALL_HELPER_TYPE.NPC ? m_store.NpcHelpers[req.NPCHelperId] : m_store.UserHelpers[req.CallHelperUserID];
			ack.HelperObjectStr = JsonNet.ToJson(helper);
			ack.HelpExpiration = DateTime.Now.AddHours(m_store.HelpHours);
			return ack;
		}

		CheckEndStageAck EndStage(CheckEndStageReq req)
		{
			CheckEndStageAck ack = new CheckEndStageAck();
			StageRecord stage;
			if (!m_stages.TryGetValue(req.StageUID, out stage))
			{
				ack.Err = EndStageNoti.E_ERR.NOT_EXISTS;
				return ack;
			}
			m_stages.Remove(req.StageUID);
			ack.Success = req.IsSuccess;
			ack.LastPlayedStageId = stage.StageID;
			if (req.IsSuccess)
			{
				m_lastClearedStageID = Math.Max(m_lastClearedStageID, stage.StageID);
			}
			ack.LastClearedStageId = m_lastClearedStageID;
			return ack;
		}
	}
}
