/// <summary>
/// Region types, language types with explicit non-consecutive values, and a two-member StageTheme
/// enum.
/// </summary>
public enum LocalServiceType
{
  None,
  Korea,
  Japan,
  China,
  USA,
  Global,
}

public enum LocalizationLangType
{
  None = 0,
  English = 850, // 0x00000352
  Japan = 932, // 0x000003A4
  Korea = 949, // 0x000003B5
}

public enum StageTheme
{
  NONE,
  MAX,
}
