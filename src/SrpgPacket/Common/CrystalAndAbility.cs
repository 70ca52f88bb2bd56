/*
 * Pairs a crystal ID with an ability value, both 16-bit; the only constructor requires both, so
 * there is no parameterless form.
 */
using System;

namespace SrpgPacket.Common
{
       public class CrystalAndAbility
       {
               public CrystalAndAbility(UInt16 crystalID, UInt16 ability)
               {
                       ID = crystalID;
                       Ability = ability;
               }

               public UInt16 ID
               {
                        get;
                        set;
               }

               public UInt16 Ability
               {
                        get;
                        set;
               }
       }
}
