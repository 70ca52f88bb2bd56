// Stands in for NGUI's UIAtlas (a sprite atlas); the project only keeps references to atlases.
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
}
