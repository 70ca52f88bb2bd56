/// <summary>
/// Kind of asset, told from a file's extension (BaseFileSystemUtil.GetDataTypeByExtension).
/// </summary>
public enum ENUM_DATA_TYPE
{
    EDT_UNKNOWN,
    EDT_TEXTURE,
    EDT_TEXT,
    EDT_SOUND,
    EDT_MODEL,
    EDT_GO,
    EDT_MAT,
    EDT_ANIM,
    EDT_SCENE,
    EDT_FONT,
}
