using UnityEngine;

/// <summary>
/// Scrolls the background texture sideways while the player walks. InGameScene swaps the material
/// with ChangeTex and stops or restarts the scroll through StopAni.
/// </summary>
public class UVAnimation : MonoBehaviour
{
	public float ScrollSpeed = 0.1f;
	public bool StopAni;

	/// <summary>
	/// Horizontal texture offset, 0 to 1; reset when the texture changes.
	/// </summary>
	public float Offset {get; private set;}

	private Material m_Material;

	public void ChangeTex(Material Mat)
	{
		m_Material = Mat;
		Offset = 0f;

		Renderer TargetRenderer = GetComponent<Renderer>();
		if (TargetRenderer != null)
			TargetRenderer.material = Mat;
	}

	void Update()
	{
		if (StopAni || m_Material == null)
			return;

		Offset = (Offset + ScrollSpeed * Time.deltaTime) % 1f;
	}
}
