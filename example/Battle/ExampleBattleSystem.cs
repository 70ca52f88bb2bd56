// The host's IBattleSystemManager: the sink of the battle library's packets (each one printed with
// its fields and kept in Packets), the store of the formations, and the line to the game server
// (the stand-in in stubs/GameServer).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GameServer;
using Protocol;
using SrpgPacket;
using SrpgPacket.BattleSupport;
using SrpgPacket.Common;
using SrpgPacket.Packet;

namespace Example.Battle
{
	public class ExampleBattleSystem : IBattleSystemManager
	{
		readonly BattleCheckServer m_server;
		readonly Dictionary<string, List<BattlePos>> m_positions = new Dictionary<string, List<BattlePos>>();
		IBattlePacketHandler m_handler;

		public ExampleBattleSystem(BattleCheckServer server)
		{
			m_server = server;
			Output = Console.Out;
		}

		/// <summary>
		/// Every packet the library handed on, in order (requests sent to the server included).
		/// </summary>
		public readonly List<TcpPacket> Packets = new List<TcpPacket>();

		public TextWriter Output { get; set; }

		void Record(string way, TcpPacket packet)
		{
			Packets.Add(packet);
			Output.WriteLine(way + " " + packet.GetType().Name + " " + JsonNet.ToJson(packet));
		}

		public void ClearPackets() { Packets.Clear(); }

		public void PrintPackets()
		{
			foreach (TcpPacket packet in Packets)
			{
				Output.WriteLine(packet.GetType().Name + " " + JsonNet.ToJson(packet));
			}
		}

		public void SetBattlePacketHandler(IBattlePacketHandler battlePacketHandler) { m_handler = battlePacketHandler; }

		/// <summary>
		/// The request goes to the game server as JSON; its zipped reply goes to the callback.
		/// </summary>
		public void SendPacket<T>(T t, RecvPacketCB recvPacketCB) where T : TcpPacket
		{
			Record("SendPacket", t);
			recvPacketCB(m_server.Receive(t.ProtocolID(), JsonNet.ToJson(t)));
		}

		public void HandlePacket(TcpPacket packet)
		{
			Record("HandlePacket", packet);
			if (m_handler != null) m_handler.HandlePacket(packet);
		}

		public void HandleBattleDisposPacket(TcpPacket packet)
		{
			Record("HandleBattleDisposPacket", packet);
			if (m_handler != null) m_handler.HandleBattleDisposPacket(packet);
		}

		public void HandleBattlePacket(TcpPacket packet)
		{
			Record("HandleBattlePacket", packet);
			if (m_handler != null) m_handler.HandleBattlePacket(packet);
		}

		#region Formations (kept in memory)
		public void StoreBattlePositions()
		{
			// The formations live in memory only: there is nothing to write out.
		}

		public void StoreBattlePosition(string battlePositionID, BattlePos battlePos)
		{
			if (!m_positions.ContainsKey(battlePositionID))
			{
				m_positions.Add(battlePositionID, new List<BattlePos>());
			}
			m_positions[battlePositionID].Add(battlePos);
		}

		public void ResetBattlePositions() { m_positions.Clear(); }

		public void ResetBattlePosition(string battlePositionID) { m_positions.Remove(battlePositionID); }

		public HashSet<ulong> GetMechaInAllBattlePositions()
		{
			return new HashSet<ulong>(m_positions.Values.SelectMany(list => list).Select(pos => pos.MechaUID));
		}

		/// <summary>
		/// The stored formation, or null when none is stored under this ID.
		/// </summary>
		public List<BattlePos> GetBattlePosition(string battlePositionID)
		{
			List<BattlePos> positions;
			return m_positions.TryGetValue(battlePositionID, out positions) ? positions : null;
		}

		public bool RemoveBattleObjectInBattlePositions(ulong mechaUID)
		{
			int removed = 0;
			foreach (List<BattlePos> positions in m_positions.Values)
			{
				removed += positions.RemoveAll(pos => pos.MechaUID == mechaUID);
			}
			return removed > 0;
		}
		#endregion

		public int GetBossCurrentHP(int groupID, int stageID)
		{
			// No raid is kept between battles here: -1 keeps the boss's HP from the tables.
			return -1;
		}
	}
}
