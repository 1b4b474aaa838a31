using UnityEngine;
using System;

[Serializable]public class collision : MonoBehaviour 
{
	public GameObject explosion;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	void OnCollisionEnter(Collision col) 
	{
		// Only an object named exactly "ground" triggers the explosion.
		if (col.gameObject.name == "ground") 
		{
			Instantiate(explosion, transform.position , transform.rotation);
			// The explosion is spawned at this object's pose before it is removed.
			Destroy (gameObject);
		}
	}
}
