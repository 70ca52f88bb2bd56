/*
 * Contracts for the battle layer: packet sending and dispatch, stored battle positions, card and
 * table lookups, team building, and AI actions and targeting, plus enums for stage status and
 * team. IBattleSystemManager declares the same SendPacket and three Handle methods as
 * IBattlePacketHandler, and it receives such a handler through SetBattlePacketHandler.
 * ICardStatHelper exposes the mecha, character, upgrade and transcendence table managers next to
 * its card lookups. Each call to an action or a skill processor is passed an ActionManager.
 */
using System;
using System.Collections.Generic;
using Protocol;

namespace SrpgPacket
{
  namespace BattleSupport
  {
    /// <summary>
    /// Receives a CastSkillNoti together with an ActionManager and returns an ActionManager.
    /// </summary>
    public interface ICastSkillProcessor
    {
      ActionManager Do(Packet.Battle.CastSkillNoti noti, ActionManager actionManager);
    }

    public interface IBattlePacketHandler
    {
      /// <summary>
      /// T is constrained to TcpPacket, so only packet types can be sent, and the
      /// Packet.RecvPacketCB is passed in with the packet.
      /// </summary>
      void SendPacket<T>(T t, Packet.RecvPacketCB recvCB) where T : TcpPacket;
      /// <summary>
      /// The three Handle methods each receive the base TcpPacket type, so any field specific to
      /// one packet needs a cast to its concrete type.
      /// </summary>
      void HandlePacket(TcpPacket packet);
      void HandleBattleDisposPacket(TcpPacket packet);
      void HandleBattlePacket(TcpPacket packet);
    }

    public interface IBattleSystemManager
    {
      void ClearPackets();
      void PrintPackets();
      /// <summary>
      /// Lets the manager take an IBattlePacketHandler after it is constructed; the manager's own
      /// SendPacket and Handle methods have the same signatures as that handler's.
      /// </summary>
      void SetBattlePacketHandler(IBattlePacketHandler battlePacketHandler);
      void SendPacket<T>(T t, Packet.RecvPacketCB recvPacketCB) where T : TcpPacket;
      void HandlePacket(TcpPacket packet);
      void HandleBattleDisposPacket(TcpPacket packet);
      void HandleBattlePacket(TcpPacket packet);

      /// <summary>
      /// 스테이지 시작할 때 이전 배치 저장하기
      /// </summary>
      void StoreBattlePositions();
      void StoreBattlePosition(string battlePositionID, Common.BattlePos battlePos);

      /// <summary>
      /// 스테이지 처음에 배치 초기화 하기(이전 배치 기록 초기화, 기본 배치와 일치할 때까지 벤치에 있는 카드가 있으면 배치에 등록)
      /// </summary>
      void ResetBattlePositions();

      void ResetBattlePosition(string battlePositionID);      // 해당 배치의 스테이지 최초 전투창 진입 여부에 따라 초기화

      /// <summary>
      /// Because the result is a HashSet, a mecha UID used in several positions appears only once.
      /// </summary>
      HashSet<UInt64> GetMechaInAllBattlePositions();       // 모든 배치에 사용된 메카 카드 정보 (판매 때문에 필요했습니다)
      List<Common.BattlePos> GetBattlePosition(string battlePositionID);

      // 모든 배치에서 mechaUID가 포함된 테이블 삭제 합니다
      bool RemoveBattleObjectInBattlePositions(UInt64 mechaUID);

      // 그룹 스테이지에서 사용하는 보스 몬스터 현재 HP 정보를 요청합니다.
      int GetBossCurrentHP(int groupID, int stageID);
    }

    /// <summary>
    /// Each card lookup has two overloads, one by UID alone and one by user ID plus UID.
    /// </summary>
    public interface ICardStatHelper
    {
      IMechaTableManager MechaTableManager { get; }
      ICharacterTableManager CharacterTableManager { get; }
      IUpgradeTableManager UpgradeTableManager { get; }
      ITranscendenceTableManager TranscendenceTableManager { get; }
      Common.MechaCard GetMechaCard(UInt64 mechaUid);
      Common.MechaCard GetMechaCard(string userId, UInt64 mechaUid);
      Common.CharacterCard GetCharacterCard(UInt64 mountCharacterUID);
      Common.CharacterCard GetCharacterCard(string userId, UInt64 mountCharacterUID);


      /// <summary>
      /// Results come back through the two ref parameters rather than a return value, so callers
      /// must pass variables that are already assigned.
      /// </summary>
      void GetCrystalAbility(int crystalID, ref Common.E_EQUIP_ABILITY_TYPE abilityType, ref int abilityValue);
    }

    public interface IBattleTeamBuilder
    {
      List<Common.BattleObject> BuildTeam(string battlePositionID);

      List<UInt64> GetBattleObjectIds();
    }

    /// <summary>
    /// Values run from IDLE = 0 to OPPONENT_TEAM_ACTION = 11 in declaration order; only IDLE is
    /// explicit, so inserting a member shifts every later value.
    /// </summary>
    public enum E_BATTLE_STAGE_STATUS
    {
      IDLE = 0,

      REQ_ENTER_STAGE,
      ACK_ENTER_STAGE,

      START_WAVE,

      START_TURN,
      START_ACTION,

      FINISH_TURN,
      FINISH_WAVE,
      FINISH_STAGE,
      RESURRECTION,

      END_STAGE,

      OPPONENT_TEAM_ACTION,
    }

    public enum E_TEAM
    {
      PLAYER = 0,
      ENEMY = 1
    }

    /// <summary>
    /// Most members are get-only; Attribute, Level, Rank and AbilityRate also have setters, so
    /// those four can change on an existing card.
    /// </summary>
    public interface ICard
    {
      Int32 ID { get; }
      Common.E_SYNC_ID SynchroID { get; }
      Common.E_CARD_CLASS Class { get; }
      Int32 AbilityType { get; }
      Common.E_ATTR Attribute { get; set; }
      Int32 AbilityGrade { get; }
      Int32 Grade { get; }
      Int32 BaseSkillID { get; }
      Int32 ActionCount { get; }
      Int32 Level { get; set; }
      Int32 Rank { get; set; }
      Int32 LinkedCharacterID { get; }
      Int32 AbilityRate { get; set; }
      Int32 TranscendenceCount { get; }
      string Icon { get; }
    }

    /// <summary>
    /// The four stat getters take the same (abilityType, abilityGrade, grade) triple as the
    /// four-argument GetData, and no mecha ID; the monster lookups take only an ID.
    /// </summary>
    public interface IMechaTableManager
    {
      ICard GetData(Int32 cardID, Int32 abilityType, Int32 abilityGrade, Int32 grade);
      ICard GetData(Int32 cardID);
      ICard GetMonsterData(Int32 monsterMechaID);

      Int32 GetHP(Int32 abilityType, Int32 abilityGrade, Int32 grade);
      Int32 GetAttack(Int32 abilityType, Int32 abilityGrade, Int32 grade);
      Int32 GetDefense(Int32 abilityType, Int32 abilityGrade, Int32 grade);
      Int32 GetPenetrate(Int32 abilityType, Int32 abilityGrade, Int32 grade);

      List<Int32> GetSkillSetList(Int32 mechaID, Int32 abilityType, Int32 abilityGrade, Int32 grade);
      List<Int32> GetMonsterSkillSetList(Int32 mechaID);

      Common.E_ATTR GetAttribute(Int32 mechaID);
      Common.E_CARD_CLASS GetClass(Int32 mechaID);
      Common.E_SYNC_ID GetSynchro(Int32 mechaID);
    }

    /// <summary>
    /// Follows the shape of IMechaTableManager, but returns stats as control rates for HP, defence
    /// and attack, and has no attribute or penetrate getter.
    /// </summary>
    public interface ICharacterTableManager
    {
      ICard GetData(Int32 cardID, Int32 abilityType, Int32 abilityGrade, Int32 grade);
      ICard GetData(Int32 cardID);
      ICard GetMonsterData(Int32 monsterCharacterID);

      Int32 GetHPControlRate(Int32 abilityType, Int32 abilityGrade, Int32 grade);
      Int32 GetDefenceControlRate(Int32 abilityType, Int32 abilityGrade, Int32 grade);
      Int32 GetAttackControlRate(Int32 abilityType, Int32 abilityGrade, Int32 grade);

      List<Int32> GetMonsterSkillSetList(Int32 cardID);
      List<Int32> GetSkillSetList(Int32 characterID, Int32 characterAbilityType, Int32 abilityGrade, Int32 grade);

      Common.E_SYNC_ID GetSynchro(Int32 characterID);
      Common.E_CARD_CLASS GetClass(Int32 characterID);

    }

    /// <summary>
    /// CombinationSumDict is a SortedDictionary, so its Int32 keys enumerate in ascending order;
    /// CombinationSetDict is a plain Dictionary with no guaranteed order.
    /// </summary>
    public interface ICombinationTableManager
    {
      SortedDictionary<Int32, Common.E_SYNC_ID> CombinationSumDict();
      Dictionary<Int32, List<Common.E_SYNC_ID>> CombinationSetDict();

      Int32 GetCombinationEffectID(Int32 combinationSetID);

    }

    /// <summary>
    /// Exposes two checks, IsAvailable and CheckValid, against an ActionManager, and a Do step that
    /// also receives an ISkillHandlerCallBack and returns a bool.
    /// </summary>
    public interface IAction
    {
      string Name { get; }
      bool IsAvailable(ActionManager actionManager);
      List<BattleObjectWrapper> GetBattlObjectsListByPriority(int actionCount);
      bool Do(ActionManager actionManager, ISkillHandlerCallBack actionCallBack);
      bool CheckValid(ActionManager actionManager);
    }

    /// <summary>
    /// IsMinValue takes currentMinValue by ref, so a caller looping over candidates can pass the
    /// same variable each time, and the implementation may update it.
    /// </summary>
    public interface AllyTargetHandlerInterface
    {
      bool HasMinValue { get; }
      bool IsTargetAvailable(BattleObjectWrapper battleObject);
      bool IsMinValue(BattleObjectWrapper battleObject, ref int currentMinValue);
    }

    /// <summary>
    /// All members are read-only except LevelVar, a settable byte, so it holds 0 to 255.
    /// </summary>
    public interface IMonsterBattlePosition
    {
      int ID { get; }

      int MonsterMechaID { get; }

      // combat related
      int PositionX { get; }

      int PositionY { get; }

      Common.E_ATTR Attribute { get; }

      byte LevelVar { get; set; }

      int AbilityRate { get; }

      bool IsBoss { get; }
    }
  }
}
