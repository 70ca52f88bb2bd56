using System;

/// <summary>
/// Parameters of an effect event kept on the effect (BaseFX.Param); nothing here reads them.
/// </summary>
[Serializable]
public class EffectEventStringParamEx
{
}
