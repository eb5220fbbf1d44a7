using UnityEngine;

/// <summary>
/// Feeds the light direction and tint to the ball's second material.
/// </summary>
public class BallShadowCtrl : MonoBehaviour
{
	// Variables
	public Color color = new Color(22/255f,32/255f,19/255f);
	
	//Hidden Variables
	public Vector3 lightDirection;

	private Transform directionalLight;
	private Material shadowMaterial;


	// Use this for initialization
	void Start()
	{
		// Throws if no object carries the DirectionalLight tag.
		directionalLight = GameObject.FindGameObjectWithTag("DirectionalLight").transform;
		// Read only once, so later light rotation is not followed unless lightDirection is set.
		lightDirection = directionalLight.rotation * Vector3.forward;
		// The ball mesh needs at least two materials; index 1 is the shadow.
		shadowMaterial = transform.Find("ball").GetComponent<SkinnedMeshRenderer>().materials[1];
		shadowMaterial.SetVector("_LightDirection", lightDirection);
		shadowMaterial.SetColor("_MainTint", color);
	}
	
	// Update is called once per frame
	//Setting material values here allows you to make adjustments in the Editor while the game is running
	void Update()
	{
		// Pushed every frame so inspector edits show while playing.
		shadowMaterial.SetVector("_LightDirection", lightDirection);
		shadowMaterial.SetColor("_MainTint", color);
	}
}
