// Stand-in for the water-reflection renderer: only holds the reflection texture.
using UnityEngine;

public class MirrorReflection : MonoBehaviour
{
	public static RenderTexture m_ReflectionTexture;
}
