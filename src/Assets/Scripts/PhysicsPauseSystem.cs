/*
 * Freezes and resumes a fixed list of rigidbodies. Pausing records each body's velocity and
 * angular velocity and makes it kinematic. Unpausing restores them by index.
 */
using System.Collections.Generic;
using UnityEngine;

public class PhysicsPauseSystem : MonoBehaviour {

	public static PhysicsPauseSystem instance;
	public List<Rigidbody> rigidbodies;
	void Awake () {
		instance = this;
		
	}

	void Start()
	{
		
	}
	// Update is called once per frame
	void Update () {
		
	}
	private List<RigidbodyData> rigidbodiesData;

	public void Pausing()
	{
		Debug.Log("pausing physics");
		
		// Snapshots are stored in the same order as rigidbodies, which Unpausing relies on.
		rigidbodiesData = new List<RigidbodyData>();
		foreach(Rigidbody b in rigidbodies)
		{
			RigidbodyData data = new RigidbodyData();
			data.velocity = b.velocity;
			data.angularVelocity = b.angularVelocity;
			rigidbodiesData.Add(data);
			b.isKinematic = true;
		}
	}

	public void Unpausing()
	{
		Debug.Log("unpausing physics");

		// Requires a prior Pausing call, and the rigidbodies list must not change in between,
		// because snapshots are matched by position.
		for(int i = 0; i < rigidbodies.Count; i++)
		{
			rigidbodies[i].isKinematic = false;
			rigidbodies[i].velocity = rigidbodiesData[i].velocity;
			rigidbodies[i].angularVelocity = rigidbodiesData[i].angularVelocity;
		}
	}


	[System.Serializable]
	public class RigidbodyData
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
	}
}
