/*
 * Defines Monkey with empty hooks, so this component does nothing by itself.
 */
using UnityEngine;

public class Monkey : MonoBehaviour {

	void Awake () {
	}
	
	void Update () {
	}
    public void makebanana()
    {
    }

}
