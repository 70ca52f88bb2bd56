using System.Collections.Generic;

namespace SrpgPacket.BattleSupport
{
    /// <summary>
    /// Orders the units of a team (action order, AI candidates, targets); built by
    /// BattleObjectWrapperComparerBuilder and handed to List.Sort.
    /// </summary>
    public interface IBattleObjectWrapperComparer : IComparer<BattleObjectWrapper>
    {
    }
}
