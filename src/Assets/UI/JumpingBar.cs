using UnityEngine;

public class JumpingBar : MonoBehaviour
{
	/// <summary>
	/// Public, so Unity serializes it and shows it in the Inspector.
	/// </summary>
	public string marName;

	// Use this for initialization
	void Start()
	{
	}

	// Update is called once per frame
	void Update()
	{
	}

	public void Anim()
	{
	}
}
