/*
 * Turns a stage's type and its attribute or number into the ID string that selects the enemy
 * placement data. The IStage overload unpacks the stage and delegates to the explicit overload,
 * which picks the format from the stage type.
 */
namespace SrpgPacket.BattleSupport.Helper
{
    using SrpgPacket.BattleSupport;
    using SrpgPacket.Common;

    /// <summary>
    /// BattleObjectPositionHelperクラスです。
    /// </summary>
    public class BattlePositionHelper
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BattlePositionHelper"/> class.
        /// </summary>
        public BattlePositionHelper()
        {
        }

        /// <summary>
        /// ステージの種類などを考慮して敵BattleObjectの配置データのIDを取得します。
        /// </summary>
        /// <param name="stage">ステージの種類などを保持したデータです。</param>
        /// <returns>配置データのIDを表す文字列を返します。</returns>
        public static string GetBattlePositionID(IStage stage)
        {
            // Passes the stage's fields through unchanged, so both overloads always produce the
            // same ID.
            return GetBattlePositionID(stage.ID, stage.StageNumber, stage.Type, stage.AttributeCondition);
        }

        /// <summary>
        /// ステージの種類などを考慮して敵BattleObjectの配置データのIDを取得します。
        /// </summary>
        /// <param name="stageID">マスターデータのステージIDです。</param>
        /// <param name="number">安定は0。ミラーステージは1-3 ミラーボスは4を代入しています。</param>
        /// <param name="type">ステージの種類を1から4で指定しています。</param>
        /// <param name="attr">属性ステージであれば属性6種類を表すE_ATTRを代入しています。</param>
        /// <returns>配置データのIDを表す文字列を返します。</returns>
        public static string GetBattlePositionID(int stageID, int number, E_STAGE_TYPE type, E_ATTR attr)
        {
            // Attribute stages join the enum name of the type and of the attribute with an
            // underscore, so the stage number does not affect the result.
            if (type == E_STAGE_TYPE.ATTRIBUTE)
            {
                return string.Format("{0}_{1}", type.ToString(), attr.ToString());
            }
            else if (type == E_STAGE_TYPE.MIRROR)
            {
                // Mirror stages append the number. For example, MIRROR with number 2 gives
                // "MIRROR_2", so each mirror stage and the mirror boss get their own placement.
                return string.Format("{0}_{1}", type.ToString(), number);
            }
            else if (type == E_STAGE_TYPE.TUTORIAL)
            {
                // Tutorial stages reuse the COMMON placement instead of a tutorial-specific one.
                return E_STAGE_TYPE.COMMON.ToString();
            }
            // Every other type uses its enum name alone.
            return type.ToString();
        }
    }
}
