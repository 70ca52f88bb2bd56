/*
 * Returns true for every material; it reads the shader name only to compare it.
 */
using UnityEngine;

public class ShaderUtil
{
    public static bool MechaShaderUsed( Material mat )
    {
        return ( mat.shader.name == "Sakura/Fighter4" ) || true;
    }
}
