/*
 * Logging hooks for battle code whose bodies are empty, so every call is accepted and does
 * nothing.
 */
using UnityEngine;
using SrpgPacket;
using SrpgPacket.Common;

namespace SrpgPacket.BattleSupport
{
	public class BattleDebugLogger
	{
		public BattleDebugLogger()
		{
		}

		public static void Debug(object message)
		{
		}

		public static void Warning(string message)
		{
			
		}

		public static void Error(object message)
		{
		}
	}
}
